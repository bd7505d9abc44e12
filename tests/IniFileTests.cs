/*
 * Checks that IniFile writes values into sections, that writing a key again replaces its value,
 * and that reading a key never written returns an empty string.
 */
using System.IO;
using ExtLibrary;
using Xunit;

namespace EvReader.Tests
{
    public class IniFileTests
    {
        [Fact]
        public void WritesOverwritesAndReadsValues()
        {
            // A random name makes it unlikely that a file from another run is read.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ini");
            try
            {
                var ini = new IniFile(path);
                ini.WriteValue("Port", "Name", "COM1");
                ini.WriteValue("Window", "Left", "10");
                ini.WriteValue("Port", "Name", "COM3");

                Assert.Equal("COM3", ini.ReadValue("Port", "Name"));
                Assert.Equal("10", ini.ReadValue("Window", "Left"));
                Assert.Equal("", ini.ReadValue("Window", "Top"));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
