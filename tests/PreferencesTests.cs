/*
 * Checks the pages of the preferences dialog and the language list: its culture codes, and its
 * display names taken from the resources in the current Resources.Culture, which is restored
 * afterwards.
 */
using System.Globalization;
using System.Linq;
using EvReader.Properties;
using EvReader.ViewModel.Preferences;
using Xunit;

namespace EvReader.Tests
{
    public class PreferencesTests
    {
        [Fact]
        public void PreferencesListTheLanguagePageThenTheUpdatePage()
        {
            var settings = new PreferencesViewModel().Settings;

            // Order matters: the language page comes first, then the update page.
            Assert.Collection(settings,
                s => Assert.IsType<LanguageSettingsViewModel>(s),
                s => Assert.IsType<UpdateSettingsViewModel>(s));
        }

        [Fact]
        public void LanguagesAreNamedFromTheResourcesInTheirCulture()
        {
            var languages = new LanguageSettingsViewModel().LanguageList;
            CultureInfo saved = Resources.Culture;
            try
            {
                Assert.Equal(new[] { "pl-PL", "en-US" }, languages.Select(l => l.Value));

                // The names are read after each culture change, so they follow Resources.Culture
                // at the time of reading, not at the time the list was fetched.
                Resources.Culture = new CultureInfo("pl-PL");
                Assert.Equal(new[] { "Polski", "Angielski" }, languages.Select(l => l.Name));

                Resources.Culture = new CultureInfo("en-US");
                Assert.Equal(new[] { "Polish", "English" }, languages.Select(l => l.Name));
            }
            finally
            {
                Resources.Culture = saved;
            }
        }
    }
}
