namespace EvReader.ViewModel.Preferences
{
    internal class UpdateSettingsViewModel : SettingsViewModelBase
    {
        /// <summary>
        /// Name of the settings set displayed to user in Preferences settings list.
        /// </summary>
        public override string Name
        {
            get
            {
                // The list caption is taken from resources, so it changes with the UI language.
                return EvReader.Properties.Resources.Update;
            }
        }
    }
}
