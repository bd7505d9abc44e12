/*
 * Covers CSV export, the update check against an application list, the event recorder with no
 * device, and the log line format. The updater tests point the AppsUrl setting at a temporary XML
 * file and restore it in finally, since Settings.Default is shared by every test in the process.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using EvReader.Properties;
using EvReader.Tools;
using ExtLibrary;
using Xunit;

namespace EvReader.Tests
{
    public class CsvExportTests
    {
        [Fact]
        public void ExportQuotesValuesLeavesEmptyCellsBareAndWritesHeaderOnlyWhenAsked()
        {
            var table = new DataTable();
            table.Columns.Add("A", typeof(string));
            table.Columns.Add("B", typeof(string));
            table.Rows.Add("x", "say \"hi\"");
            table.Rows.Add(DBNull.Value, "z");
            string path = Path.GetTempFileName();
            try
            {
                // Fields are separated by semicolons and quoted, inner quotes are doubled (say
                // "hi" becomes "say ""hi"""), and a DBNull cell is left empty without quotes.
                CSVFormat.Export(table, path, false);
                Assert.Equal(new[] { "\"x\";\"say \"\"hi\"\"\"", ";\"z\"" }, File.ReadAllLines(path));

                CSVFormat.Export(table, path, true);
                Assert.Equal("\"A\";\"B\"", File.ReadAllLines(path)[0]);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }

    public class UpdaterTests
    {
        private static bool Check(string version, string url)
        {
            string path = Path.GetTempFileName();
            object appsUrl = Settings.Default["AppsUrl"];
            try
            {
                // The other entry with version 99.0 must not count, so the check has to use the
                // entry named EvReader.
                File.WriteAllText(path,
                    "<apps><app><name>other</name><version>99.0</version><url>http://localhost/other.exe</url></app>" +
                    "<app><name>EvReader</name><version>" + version + "</version>" +
                    (url != null ? "<url>" + url + "</url>" : "") + "</app></apps>");
                Settings.Default["AppsUrl"] = path;
                return new Update.Updater().CheckForUpdates();
            }
            finally
            {
                Settings.Default["AppsUrl"] = appsUrl;
                File.Delete(path);
            }
        }

        [Fact]
        public void CheckFindsOnlyANewerVersionWithAUrl()
        {
            Version current = typeof(Update.Updater).Assembly.GetName().Version;
            Version newer = new Version(current.Major, current.Minor + 1);

            Assert.True(Check(newer.ToString(), "http://localhost/EvReaderSetup.exe"));
            Assert.False(Check(current.ToString(), "http://localhost/EvReaderSetup.exe"));
            Assert.False(Check(newer.ToString(), null));
        }

        [Fact]
        public void DownloadBeforeAnyCheckDoesNotStart()
        {
            // A fresh Updater that has run no check reports that no download started.
            Assert.False(new Update.Updater().DownloadUpdates());
        }
    }

    public class EventRecorderTests
    {
        [Fact]
        public void WithoutDeviceConnectFailsAndReceiveWritesNothing()
        {
            // A data file left by an earlier run would fail the final assertion, so it is removed
            // first.
            File.Delete(EventRecorder.DataFilePath);
            var recorder = new EventRecorder();

            Assert.False(recorder.Connect(250));
            recorder.ReceiveData();

            Assert.False(File.Exists(EventRecorder.DataFilePath));
        }
    }

    public class LoggerTests
    {
        [Fact]
        public void InformationWithDataAndWarningWithExceptionAddTheirLines()
        {
            // Built the same way Logger builds its path; the GUID marker picks this test's lines
            // out of a log that keeps growing across runs.
            string path = Path.Combine(Path.GetTempPath(), Assembly.GetEntryAssembly().GetName().Name, "log.txt");
            string marker = Guid.NewGuid().ToString();

            // A string[] converts to object[], so it becomes the params array itself and its two
            // items are written as [COM1, COM2].
            Logger.Information("Available ports " + marker, new[] { "COM1", "COM2" });
            Logger.Warning("Problem with opening port " + marker, new IOException("port busy"));

            var lines = File.ReadAllLines(path).Where(l => l.Contains(marker)).ToArray();
            Assert.Equal(2, lines.Length);
            Assert.Contains("INFO Available ports " + marker + " [COM1, COM2]", lines[0]);
            Assert.Contains("WARNING Problem with opening port " + marker + " System.IO.IOException: port busy", lines[1]);
        }
    }
}
