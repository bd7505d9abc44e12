using System;
using System.ComponentModel;
using System.Globalization;
using ExtLibrary.Localization;

namespace ExtLibrary.EnumProvider
{
    /// <summary>
    /// Provides culture-aware conversion for an Enum.
    /// </summary>
    public class EnumTypeConverter : EnumConverter
    {
         public EnumTypeConverter(Type enumType) : base(enumType) { }
         

        /// <summary>
        /// Converts the given value object from enum to the string representation.
        /// </summary>
        /// <returns>
        ///     The converted <see cref="string"/> representation.
        /// </returns>
        /// <param name="context">
        ///     An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides
        ///     a format context. (not used)
        /// </param>
        /// <param name="culture">
        ///     An optional <see cref="T:System.Globalization.CultureInfo"/>. If not supplied, 
        ///     the current culture is assumed.
        /// </param>
        /// <param name="value">
        ///     The value to convert to the <see cref="string"/> representation.
        /// </param>
        /// <param name="destinationType">
        ///     The <see cref="T:System.Type"/> to convert the <paramref name="value"/> parameter to.
        /// </param>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Only enum-to-string conversion goes through the localized lookup. A null value and
            // every other target type fall back to EnumConverter.
            if (destinationType == typeof(string)
                && value != null)
            {
                Type valueType = value.GetType();
                if (valueType.IsEnum)
                {
                    return GetDisplayName(value);
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        private string GetDisplayName(object enumValue)
        {
            // The resource key is the enum type name joined directly to the member name, so
            // Color.Red is looked up as "ColorRed".
            string name = LocalizationManager.ResourceManager.GetString(EnumType.Name + enumValue.ToString());
            if (name != null)
            {
                return name;
            } 
            // Without a resource entry the plain member name is used, as the base converter gives
            // it: names joined by commas for combined flags, the number where no member is named.
            return enumValue.ToString();
        }
    }
}
