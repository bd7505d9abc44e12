namespace EvReader.ViewModel.Preferences
{
    using System.Windows;
    using System.Windows.Controls;
    using EvReader.Model.Preferences.Language;

    /// <summary>
    /// Settings ViewModel base.
    /// </summary>
    internal abstract class SettingsViewModelBase
    {
        /// <summary>
        /// Gets settings name.
        /// </summary>
        /// <value> The Name. </value>
        public abstract string Name { get; }
    }
}
