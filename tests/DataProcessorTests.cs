/*
 * Checks how DataProcessor.ProcessToTable turns a text event log into a table for several panel
 * numbers. In each case row 0 is the caption row, and event rows start with year, Polish month
 * name, day and time, followed by the event text. Each test writes its lines to a temporary file
 * through Process and reads rows back through Row, which lets rows of different lengths be
 * compared with short arrays.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

namespace EvReader.Tests
{
    public class DataProcessorTests
    {
        private static DataTable Process(int centralNumber, params string[] lines)
        {
            // The file is deleted in finally, so it goes even when ProcessToTable throws.
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, lines);
            try
            {
                return DataProcessor.ProcessToTable(path, centralNumber);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// The row's cells, empty ones as null, without the empty cells at its end.
        /// </summary>
        private static string[] Row(DataTable dt, int index)
        {
            object[] cells = dt.Rows[index].ItemArray;
            int length = cells.Length;
            // Trailing DBNull cells are dropped so a row can be compared with an array of only its
            // filled cells, whatever the column count.
            while (length > 0 && cells[length - 1] is DBNull)
            {
                length--;
            }
            var row = new string[length];
            for (int i = 0; i < length; i++)
            {
                // as string maps DBNull to null, while an empty string stays empty; Smart relies
                // on that difference.
                row[i] = cells[i] as string;
            }
            return row;
        }

        /// <summary>
        /// The four cells every test expects in row 0.
        /// </summary>
        private static readonly string[] Caption = { "ROK", "MIESIĄC", "DZIEŃ", "GODZINA" };

        [Fact]
        public void Css()
        {
            // Panel 4: the time and the day/month/year date are cut out of the line, leaving the
            // rest, double space included, as the text; 01/02/2024 gives day 01 and Luty. The line
            // ok yields no row, and a line with no date gets a row whose date cells are DBNull.
            var dt = Process(4,
                "Alarm 12:34:56  01/02/2024 strefa 1",
                "ok",
                "Wejscie 23:59:58 31/12/2023 strefa 2",
                "Awaria zasilania");

            Assert.Equal(9, dt.Columns.Count);
            Assert.Equal(4, dt.Rows.Count);
            Assert.Equal(Caption, Row(dt, 0));
            Assert.Equal(new[] { "2024", "Luty", "01", "12:34:56", "Alarm  strefa 1" }, Row(dt, 1));
            Assert.Equal(new[] { "2023", "Grudzień", "31", "23:59:58", "Wejscie  strefa 2" }, Row(dt, 2));
            Assert.Equal(new[] { null, null, null, null, "Awaria zasilania" }, Row(dt, 3));
        }

        [Fact]
        public void SatCss1()
        {
            // Panel 5: a time and a day-month-year date with a two-digit year and an English or
            // Polish month abbreviation end the line; a line without them, such as Czujka 3, goes
            // into the next cell of the row before it.
            var dt = Process(5,
                "Alarm strefa 1  12:34:56 05-Mar-24",
                "Czujka 3",
                "Uzbrojenie  08:00:00 06-Kwi-24",
                "Rozbrojenie  09:15:00 07-Kwi-24");

            Assert.Equal(4, dt.Rows.Count);
            Assert.Equal(Caption, Row(dt, 0));
            Assert.Equal(new[] { "2024", "Marzec", "05", "12:34:56", "Alarm strefa 1", "Czujka 3" }, Row(dt, 1));
            Assert.Equal(new[] { "2024", "Kwiecień", "06", "08:00:00", "Uzbrojenie" }, Row(dt, 2));
            Assert.Equal(new[] { "2024", "Kwiecień", "07", "09:15:00", "Rozbrojenie" }, Row(dt, 3));
        }

        [Fact]
        public void Fp2000()
        {
            // Two-digit years are expected to get the first two digits of the current year, so the
            // expected year is built the same way.
            string century = DateTime.Now.Year.ToString().Substring(0, 2);

            // Panel 2: the dashed line yields no row; the line before a dated line becomes a cell
            // of that event, and later lines fill further cells until the 11 columns are full, so
            // Trzecia linia appears nowhere.
            var dt = Process(2,
                "------------------------",
                "Nr. :12 Strefa :3 Alarm",
                "Wlamanie 05/03/24 12:34:56 C01",
                "Linia 7",
                "Czujnik ruchu",
                "Opis dodatkowy",
                "Druga linia",
                "Trzecia linia",
                "Kasowanie 06/03/24 08:00:00 C02");

            Assert.Equal(11, dt.Columns.Count);
            Assert.Equal(3, dt.Rows.Count);
            Assert.Equal(Caption, Row(dt, 0));
            Assert.Equal(new[] { century + "24", "Marzec", "05", "12:34:56", "C01", "Wlamanie",
                                 "Nr. :12 Strefa :3 Alarm", "Linia 7", "Czujnik ruchu", "Opis dodatkowy", "Druga linia" },
                         Row(dt, 1));
            Assert.Equal(new[] { century + "24", "Marzec", "06", "08:00:00", "C02", "Kasowanie" }, Row(dt, 2));
        }

        [Fact]
        public void Smart()
        {
            // Panel 6: each line made of the escape character and a letter starts a new row; the
            // date line gives date and a minutes-only time, the line ending in U+001A adds no
            // cell, and rows without a date get empty strings rather than DBNull.
            var dt = Process(6,
                "\u001bB",
                "Alarm",
                "Strefa 1",
                "05/03/2024 - 12:34",
                "koniec\u001a",
                "\u001bN",
                "Awaria",
                "\u001bI",
                "Linia 2");

            Assert.Equal(4, dt.Rows.Count);
            Assert.Equal(Caption, Row(dt, 0));
            Assert.Equal(new[] { "2024", "Marzec", "05", "12:34", "Alarm", "Strefa 1" }, Row(dt, 1));
            Assert.Equal(new[] { "", "", "", "", "Awaria" }, Row(dt, 2));
            Assert.Equal(new[] { "", "", "", "", "Linia 2" }, Row(dt, 3));
        }

        [Fact]
        public void UnknownPanelGivesTheCaptionAloneAndAMissingFileThrows()
        {
            // With panel number 3 the same line gives only the caption row; a file that does not
            // exist makes ProcessToTable throw FileNotFoundException.
            var dt = Process(3, "Alarm 12:34:56  01/02/2024 strefa 1");

            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal(Caption, Row(dt, 0));
            Assert.Throws<FileNotFoundException>(() =>
                DataProcessor.ProcessToTable(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), 4));
        }
    }
}
