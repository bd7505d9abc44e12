/*
 * Application class that logs start and exit, and sets the culture for resource strings from the
 * saved UI language before any window is created.
 */
namespace EvReader
{
    using System.Windows;
    using System.Windows.Threading;
    using ExtLibrary;
    using Properties;
    using System.Globalization;

    /// <summary>
    /// App class
    /// </summary>
    public partial class App : Application
    {
        public App()
            : base()
        {
            Logger.Information("Application started");
            // Doing this in the constructor means every window built afterwards reads its
            // localized strings in the chosen language.
            EvReader.Properties.Resources.Culture = new System.Globalization.CultureInfo(EvReader.Properties.Settings.Default.UILanguage);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            Logger.Information("Application exited");
            base.OnExit(e);
        }
    }
}
