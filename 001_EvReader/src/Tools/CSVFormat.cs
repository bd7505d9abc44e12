/*
 * Holds a WPF converter that turns a bound value's text into an int, and an exporter that writes a
 * DataTable as semicolon-separated, quoted CSV.
 */
using System;
using System.Data;
using System.IO;
using System.Text;


namespace EvReader.Tools
{
    public class IntConverter : System.Windows.Data.IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string val = value.ToString();
            // Empty text becomes 0. Non-numeric text makes int.Parse throw.
            if (string.IsNullOrEmpty(val)) { return 0; }
            return int.Parse(val);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value.ToString();
        }
    }

    public static class CSVFormat
    {
        public static void Export(System.Data.DataTable table, string filePath, bool showColHeaders)
        {
            // Any existing file is overwritten, and text is written in the system's default
            // encoding.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Default);
            var totColumns = table.Columns.Count;

            if (showColHeaders)
            {
                for (int i = 0; i < totColumns; i++)
                {
                    // Quotes inside a value are doubled, so a"b is written as "a""b".
                    sw.Write('"' + table.Columns[i].ToString().Replace("\"", "\"\"") + '"');
                    if (i < totColumns - 1)
                        sw.Write(";");
                }
                sw.Write(sw.NewLine);
            }

            foreach (DataRow dr in table.Rows)
            {
                for (int i = 0; i < totColumns; i++)
                {
                    // A DBNull cell is written as an empty, unquoted field. Its separator is still
                    // written, so every row keeps the same column count.
                    if (!Convert.IsDBNull(dr[i]))
                        sw.Write('"' + dr[i].ToString().Replace("\"", "\"\"") + '"');
                    if (i < totColumns - 1)
                        sw.Write(";");
                }
                sw.Write(sw.NewLine);
            }
            sw.Close();
        }
    }
}
