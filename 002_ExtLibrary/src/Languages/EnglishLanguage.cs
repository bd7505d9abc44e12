/*
 * English entry for language selection. Name is the "en" culture's native name with its first
 * letter upper-cased, and Code is the "en-US" culture code.
 */
using System.Globalization;

namespace ExtLibrary.Languages
{
    public class EnglishLanguage : LanguageBase
    {
        public override string Name
        {
            get { return ExtTool.UppercaseFirst(CultureInfo.GetCultureInfo("en").NativeName); }
        }

        public override string Code
        {
            get { return "en-US"; }
        }
    }
}
