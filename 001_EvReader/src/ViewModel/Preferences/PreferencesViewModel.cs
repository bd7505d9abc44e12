/*
 * Holds the settings view models listed in preferences. The constructor fills the list with
 * language settings and then update settings, and the property can only be set from inside the
 * class.
 */
using System.Collections.Generic;

namespace EvReader.ViewModel.Preferences
{
    internal class PreferencesViewModel
    {
        public List<SettingsViewModelBase> Settings { get; private set; }

        public PreferencesViewModel()
        {
            // we need to add every settings view here.
            Settings = new List<SettingsViewModelBase>();
            Settings.Add(new LanguageSettingsViewModel());
            Settings.Add(new UpdateSettingsViewModel());
        }
    }
}
