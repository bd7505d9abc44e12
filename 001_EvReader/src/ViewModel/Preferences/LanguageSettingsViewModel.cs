namespace EvReader.ViewModel.Preferences
{
    using System.Collections.Generic;
    using EvReader.Model.Preferences.Language;

    /// <summary>
    /// Language Settings Viewmodel.
    /// </summary>
    internal class LanguageSettingsViewModel : SettingsViewModelBase
    {
        /// <summary>
        /// Gets name.
        /// </summary>
        /// <value> The Name. </value>
        public override string Name
        {
            get
            {
                // The name is read from resources on each access, so it follows the culture
                // current at that moment.
                return Properties.Resources.Language;
            }
        }

        /// <summary>
        /// Gets language list.
        /// </summary>
        /// <value> The Language List.</value>
        public List<LanguageBase> LanguageList { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LanguageSettingsViewModel" /> class.
        /// </summary>
        public LanguageSettingsViewModel()
        {
            // List order is the order shown. New language instances are created for each view
            // model.
            LanguageList = new List<LanguageBase> { new PolishLanguage(), new EnglishLanguage() };
        }
    }
}
