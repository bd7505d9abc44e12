using System;
using System.IO;
using System.Reflection;

namespace ExtLibrary
{
    /// <summary>
    /// Appends one line per call to log.txt in the folder named after the entry assembly under the
    /// user's temp folder. Writes from several threads are serialised.
    /// </summary>
    public static class Logger
    {
        private static readonly object sync = new object();
        private static readonly string filePath = Path.Combine(
            Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Assembly.GetEntryAssembly().GetName().Name)).FullName,
            "log.txt");

        /// <summary>
        /// Logs an information, followed by the given data items.
        /// </summary>
        public static void Information(string message, params object[] data)
        {
            Write("INFO", message, data, null);
        }

        /// <summary>
        /// Logs a warning, followed by the exception that caused it, if any.
        /// </summary>
        public static void Warning(string message, Exception exception = null)
        {
            Write("WARNING", message, null, exception);
        }

        private static void Write(string level, string message, object[] data, Exception exception)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + level + " " + message;
            if (data != null && data.Length > 0)
            {
                line += " [" + string.Join(", ", data) + "]";
            }
            if (exception != null)
            {
                line += " " + exception.GetType().FullName + ": " + exception.Message;
            }
            lock (sync)
            {
                File.AppendAllText(filePath, line + Environment.NewLine);
            }
        }
    }
}
