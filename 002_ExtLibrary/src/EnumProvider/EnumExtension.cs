/*
 * Markup extension that returns every value of EnumType through Enum.GetValues, for use as a list
 * source in XAML. It throws when EnumType was never set.
 */
using System;
using System.Windows.Markup;

namespace ExtLibrary.EnumProvider
{
    public class EnumExtension : MarkupExtension
    {
        public Type EnumType { get; set; }

        public EnumExtension() { }

        public EnumExtension(Type enumType)
        {
            EnumType = enumType;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (EnumType == null)
            {
                throw new ArgumentNullException("EnumType");
            }
            return Enum.GetValues(EnumType);
        }
    }
}
