using System.Data;
using System.IO;
using Xunit;

namespace EvReader.Tests
{
    public class DataProcessorTests
    {
        private static DataTable Process(int centralNumber, params string[] lines)
        {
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

        private static string[] Row(DataTable dt, int index)
        {
            var row = dt.Rows[index];
            var cells = new string[dt.Columns.Count];
            for (int i = 0; i < cells.Length; i++)
            {
                cells[i] = row.IsNull(i) ? null : (string)row[i];
            }
            return cells;
        }

        [Fact]
        public void Css()
        {
            var dt = Process(4,
                "Alarm 12:34:56  01/02/2024 strefa 1",
                "ok",
                "Awaria zasilania");

            Assert.Equal(3, dt.Rows.Count);
            Assert.Equal(new[] { "ROK", "MIESIĄC", "DZIEŃ", "GODZINA", null, null, null, null, null }, Row(dt, 0));
            Assert.Equal(new[] { "2024", "Luty", "01", "12:34:56", "Alarm  strefa 1", null, null, null, null }, Row(dt, 1));
            Assert.Equal(new[] { null, null, null, null, "Awaria zasilania", null, null, null, null }, Row(dt, 2));
        }
    }
}
