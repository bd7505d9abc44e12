using System.Globalization;
using System.Threading;
using System.Windows.Markup;
using ExtLibrary.Localization;

namespace ExtLibrary
{
    /// <summary>
    /// Holds the language that every ExtWindow binds to.
    /// </summary>
    public class WindowManager : ObservableObject
    {
        private static readonly WindowManager instance = new WindowManager();

        private XmlLanguage language = XmlLanguage.GetLanguage(CultureInfo.CurrentUICulture.IetfLanguageTag);

        private WindowManager() { }

        public static WindowManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Gets or sets the language of the windows. Setting it also sets the UI culture of the
        /// current thread and updates the localized values.
        /// </summary>
        public XmlLanguage Language
        {
            get { return language; }
            set
            {
                language = value;
                Thread.CurrentThread.CurrentUICulture = value.GetSpecificCulture();
                LocalizationManager.UpdateLocalizations();
                OnPropertyChanged("Language");
            }
        }
    }
}
