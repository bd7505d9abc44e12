/*
 * Parses event log lines into a DataTable in which each message starts with a header line and
 * carries a date line that also holds a function text and a central identifier. Process
 * accumulates lines in one reused Msg and flushes it through ProcessorBase.InsertMsg. It passes
 * MatchMsgDate so those two extra fields fill the columns right after the four date columns.
 */
using System.Text.RegularExpressions;

using System.Data;
using System.Collections.Generic;

namespace EvReader
{
    class FP2000Processor : ProcessorBase
    {
        static readonly Regex rgxMsgBegin = new Regex(@"^[A-Z][a-z]+\.?\s+:\d+\s+[A-Z][a-z]+\s+:\d+\s+[A-Z][a-z]+\s*$",
            RegexOptions.Compiled);
        static readonly Regex rgxMsgDate = new Regex(@"^(?<func>.*?)\s+(?<day>\d{2})/(?<month>\d{2})/(?<year>\d{2})\s+(?<time>(?:\d{2}:){2}\d{2})\s+(?<central>\S+)\s*$",
            RegexOptions.Compiled);

        private readonly MsgDateMatcher msgDateMch;

        public FP2000Processor()
            : base(rgxMsgDate)
        {
            msgDateMch = new MsgDateMatcher(MatchMsgDate);
        }

        public override DataTable Process(string[] data)
        {
            Msg msg = new Msg();
            DataTable dt = new DataTable();

            InitTable(dt);

            for (int i = 0; i < data.Length; i++)
            {
                if (ValidLine(data[i]))
                {
                    if (rgxMsgBegin.IsMatch(data[i]))
                    {
                        // Closes the previous message. On the first header InsertMsg returns
                        // without adding a row because nothing is pending. The header itself then
                        // becomes the new message's first base line.
                        InsertMsg(msg, dt, msgDateMch);

                        msg.BaseInfo.Add(data[i]);
                    }
                    else if(rgxMsgDate.IsMatch(data[i]))
                    {
                        // A second date line before a new header closes the current message, so
                        // each row carries a single date.
                        if (msg.Date != "")
                            InsertMsg(msg, dt, msgDateMch);

                        msg.Date = data[i];
                    }
                    else
                    {
                        // Keeps up to three base lines, then up to two extra lines once a date is
                        // known, and drops any further lines. Four date, two matcher, three base
                        // and two extra values exactly fill the eleven table columns.
                        if (msg.BaseInfo.Count < 3)
                            msg.BaseInfo.Add(data[i]);
                        else if (msg.Date != "" && msg.ExtInfo.Count < 2)
                            msg.ExtInfo.Add(data[i]);
                    }
                }
            }

            InsertMsg(msg, dt, msgDateMch);

            return dt;
        }

        /// <summary>
        /// InsertMsg calls this after adding the four date values, so central lands in the fifth
        /// column and the trimmed function text in the sixth. A failed match contributes two empty
        /// strings, because its group values are empty.
        /// </summary>
        private void MatchMsgDate(Match mchDate, List<string> param)
        {
            if (mchDate == null || param == null)
                return;

            param.Add(mchDate.Groups["central"].Value);
            param.Add(mchDate.Groups["func"].Value.Trim());
        }
    }
}
