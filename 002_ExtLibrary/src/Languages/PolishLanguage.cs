using System.Globalization;

namespace ExtLibrary.Languages
{
    /// <summary>
    /// Represent a Polish language globalization
    /// </summary>
    public class PolishLanguage : LanguageBase
    {
        /// <summary>
        /// Returns the name of the language
        /// </summary>
        public override string Name
        {
            get
            {
                // Uses the neutral "pl" culture's own name, independent of the current culture,
                // e.g. "polski" becomes "Polski".
                return CultureInfo.GetCultureInfo("pl").NativeName.UppercaseFirst();
            }
        }

        /// <summary>
        /// Returns the code of the language
        /// </summary>
        public override string Code
        {
            // A specific culture code, while Name uses the neutral "pl" culture.
            get { return "pl-PL"; }
        }
    }
}
