using System.Linq;

namespace EvReader.Model.Preferences.Language
{
    /// <summary>
    /// Each supported language needs a subclass here providing its display name and stored setting
    /// value.
    /// </summary>
    internal abstract class LanguageBase
    {
        /// <summary>
        /// Name of the language displayed to user in 
        /// LanguageSettings view.
        /// Preferrable in its national language, 
        /// e.g. for Polish this should be: 'Polski'.
        /// </summary>
        abstract public string Name { get; }

        /// <summary>
        /// Returns value for given language.
        /// Value is taken from app.config file (localappdata).
        /// </summary>
        abstract public string Value { get; }
    }

    internal class EnglishLanguage : LanguageBase
    {
        public override string Name
        {
            // Comes from localised resources, so the shown name follows the current UI culture.
            get { return EvReader.Properties.Resources.English; }
        }

        public override string Value
        {
            // Read from the application settings rather than hard-coded.
            get { return EvReader.Properties.Settings.Default.LanguageEN; }
        }
    }
}
