using System.Runtime.InteropServices;
using System.Text;

namespace ExtLibrary
{
    /// <summary>
    /// Every call reads or writes the file through the Win32 profile API. Nothing is cached between
    /// calls.
    /// </summary>
    public class IniFile
    {
        private string path;

        /// <summary>
        /// No CharSet is given, so strings are marshalled as ANSI.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Tworzy nową instancję klasy <see cref="IniFile"/> z podaną nazwą pliku INI
        /// </summary>
        /// <param name="path">Nazwa pliku INI</param>
        public IniFile(string path)
        {
            // A path without a directory part is looked up by Windows in the Windows directory,
            // not the working directory.
            this.path = path;
        }

        /// <summary>
        /// Zapisuje wartość do podanego klucza w podanej sekcji
        /// </summary>
        /// <param name="section">Nazwa sekcji w pliku INI</param>
        /// <param name="key">Nazwa klucza w pliku INI</param>
        /// <param name="value">Wartość klucza</param>
        public void WriteValue(string section, string key, string value)
        {
            // The return value is not checked. Per the Win32 API, a null value deletes the key and
            // a null key deletes the section.
            WritePrivateProfileString(section, key, value, this.path);
        }

        /// <summary>
        /// Odczytuje wartość z klucza w podanej sekcji
        /// </summary>
        /// <param name="section">Nazwa sekcji w pliku INI</param>
        /// <param name="key">Nazwa klucza w pliku INI</param>
        /// <returns>Znajdująca się wartość</returns>
        public string ReadValue(string section, string key)
        {
            StringBuilder temp = new StringBuilder(255);
            // A missing section or key yields "". The buffer holds 255 characters including the
            // terminator, so at most 254 come back.
            GetPrivateProfileString(section, key, "", temp, 255, this.path);
            return temp.ToString();
        }
    }
}
