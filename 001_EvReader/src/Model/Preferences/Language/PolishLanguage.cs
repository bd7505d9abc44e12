/*
 * Polish language option: the display name comes from resources and the culture code from the
 * LanguagePL setting (default pl-PL).
 */
namespace EvReader.Model.Preferences.Language
{
    class PolishLanguage : LanguageBase
    {
        public override string Name { get { return Properties.Resources.Polish; } }

        public override string Value { get { return Properties.Settings.Default.LanguagePL; } }
    }
}
