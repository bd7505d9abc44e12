using System.Collections.Generic;

namespace EvReader
{
    /// <summary>
    /// Holds information about single record
    /// </summary>
    class Msg
    {
        /// <summary>
        /// Clear empties the lists in place rather than replacing them, so one instance can be
        /// reused between records.
        /// </summary>
        public List<string> BaseInfo = new List<string>();
        public string Date = string.Empty;
        public List<string> ExtInfo = new List<string>();

        public void Clear()
        {
            BaseInfo.Clear();
            Date = string.Empty;
            ExtInfo.Clear();
        }
    }
}
