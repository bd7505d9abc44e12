/*
 * A single shared converter lets one radio button per UpdateSpan value show and set a TimeSpan
 * setting. The binding's ConverterParameter names the enum member, whose value is used as a number
 * of days.
 */
using System;
using System.Windows.Data;

namespace EvReader.ViewModel.Preferences.Update
{
    class UpdateSpanConverter : IValueConverter //Konwerter używany przez stronę preferencji związanych z aktualizacjami, umożliwiający zarówno zaznaczenie jak i odznaczenie częstotliwości sprawdzania aktualizacji
    {

        private static UpdateSpanConverter instance = new UpdateSpanConverter();

        public static UpdateSpanConverter Instance
        {
            get { return instance; }
        }
        private UpdateSpanConverter() { }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            TimeSpan updateSpan = (TimeSpan)value;
            UpdateSpan param = (UpdateSpan)Enum.Parse(typeof(UpdateSpan), parameter.ToString());
            // With parameter "Weekly", the value is 7, so the button is checked only when the
            // setting equals seven days. "Never" matches TimeSpan.Zero.
            if (updateSpan == TimeSpan.FromDays((byte)param)) { return true; } else { return false; }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Boolean isChecked = (Boolean)value;
            UpdateSpan param = (UpdateSpan)Enum.Parse(typeof(UpdateSpan), parameter.ToString());
            // Only a checked button produces a TimeSpan. An unchecked one returns null.
            if (isChecked == true) { return TimeSpan.FromDays((byte)param); } else { return null; }
        }
    }
}
