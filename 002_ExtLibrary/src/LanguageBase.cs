using System.Globalization;

namespace ExtLibrary
{
    /// <summary>
    /// Represent the base class for a language globalization
    /// </summary>
    public abstract class LanguageBase
    {
        /// <summary>
        /// Returns the name of the language
        /// </summary>
        public virtual string Name
        {
            get
            {
                // Read on every call, so the value follows a later change of CurrentCulture.
                return CultureInfo.CurrentCulture.DisplayName.UppercaseFirst();
            }
        }

        /// <summary>
        /// Returns the code of the language
        /// </summary>
        public virtual string Code
        {
            // A full culture name such as "en-US", not a two-letter code.
            get { return CultureInfo.CurrentCulture.Name; }
        }
    }
}
