/*
 * Converts event log lines into a DataTable with one row per message. Each line passes ValidLine
 * and must not contain the eof character. A begin marker or a date line closes the pending Msg,
 * which ProcessorBase.InsertMsg formats, appends and clears so the same Msg collects the next
 * message.
 */
using System.Linq;
using System.Data;
using System.Text.RegularExpressions;

namespace EvReader.Data
{
    class SMARTProcessor : ProcessorBase
    {
        /// <summary>
        /// Matches a line holding only an escape character followed by B, N or I, plus optional
        /// trailing whitespace.
        /// </summary>
        static readonly Regex rgxMsgBegin = new Regex(@"^\e[BNI]\s*$",
            RegexOptions.Compiled);
        static readonly Regex rgxMsgDate = new Regex(@"^(?<day>\d{2})/(?<month>\d{2})/(?<year>\d{4})\s+-\s+(?<time>\d{2}:\d{2})\s*$",
            RegexOptions.Compiled);
        
        private const char eof = (char)26;

        public SMARTProcessor()
            : base(rgxMsgDate)
        {
        }

        public override DataTable Process(string[] data)
        {
            Msg msg = new Msg();
            DataTable dt = new DataTable();

            InitTable(dt);

            for (int i = 0; i < data.Length; i++)
            {
                if (ValidLine(data[i]) && !data[i].Contains(eof))
                {
                    if (rgxMsgBegin.IsMatch(data[i]))
                    {
                        // A begin marker only flushes when base lines are pending, so consecutive
                        // markers produce no empty rows.
                        if (msg.BaseInfo.Count > 0)
                            InsertMsg(msg, dt, null);
                    }
                    else if (rgxMsgDate.IsMatch(data[i]))
                    {
                        // The date line closes a message here, so the date is paired with the base
                        // lines gathered before it and the row is written at once.
                        msg.Date = data[i];
                        InsertMsg(msg, dt, null);
                    }
                    else
                    {
                        if (msg.BaseInfo.Count < 3)
                            msg.BaseInfo.Add(data[i]);
                    }
                }
            }

            // Flushes a message left without a closing date; InsertMsg skips it when nothing was
            // gathered.
            InsertMsg(msg, dt, null);

            return dt;
        }
    }
}
