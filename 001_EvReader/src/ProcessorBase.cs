/*
 * Holds the shared machinery for the log processors. Msg buffers one message's lines, and
 * ProcessorBase builds an eleven-column string table and turns a buffered Msg into a row. A
 * subclass passes its date regex to the constructor, calls InitTable first, collects lines
 * accepted by ValidLine into a Msg, and calls InsertMsg to emit each row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using System.Data;

namespace EvReader
{
    class Msg
    {
        public List<string> BaseInfo;
        public string Date;
        public List<string> ExtInfo;

        public Msg()
            : this(new List<string>(), "", new List<string>())
        {
        }

        public Msg(List<string> baseInfo, string date, List<string> extInfo)
        {
            BaseInfo = baseInfo;
            Date = date;
            ExtInfo = extInfo;
        }

        public void Clear()
        {
            BaseInfo.Clear();
            Date = "";
            ExtInfo.Clear();
        }
    }
    abstract class ProcessorBase
    {
        protected delegate void MsgDateMatcher(Match mchDate, List<string> param);
        private readonly Regex rgxMsgDate;
        /// <summary>
        /// Read once per instance at construction and used to widen short years.
        /// </summary>
        private readonly string currYear = DateTime.Now.Year.ToString();

        protected ProcessorBase(Regex rgxMsgDate)
        {
            this.rgxMsgDate = rgxMsgDate;
        }

        protected void InitTable(DataTable dt)
        {
            // Creates eleven unnamed string columns. The header row labels only the first four
            // date columns.
            for (int i = 0; i < 11; i++)
                dt.Columns.Add(null, typeof(string));

            dt.Rows.Add("ROK", "MIESIĄC", "DZIEŃ", "GODZINA");
        }
        protected bool ValidLine(string line)
        {
            // Empty lines and lines starting with '-' are treated as non-data.
            if (line.Length > 0 && line[0] != '-')
                return true;
            return false;
        }

        private string GetMonth(string month)
        {
            // Accepts either a two-digit month number or a three-letter abbreviation and returns
            // the full month name. Any other value yields an empty string.
            switch (month)
            {
                case "01": case "Sty": return "Styczeń";
                case "02": case "Lut": return "Luty";
                case "03": case "Mar": return "Marzec";
                case "04": case "Kwi": return "Kwiecień";
                case "05": case "Maj": return "Maj";
                case "06": case "Cze": return "Czerwiec";
                case "07": case "Lip": return "Lipiec";
                case "08": case "Sie": return "Sierpień";
                case "09": case "Wrz": return "Wrzesień";
                case "10": case "Paz": return "Październik";
                case "11": case "Lis": return "Listopad";
                case "12": case "Gru": return "Grudzień";
                default: return "";
            }
        }
        protected void InsertMsg(Msg msg, DataTable dt, MsgDateMatcher mdm)
        {
            // Because && binds tighter than ||, this skips a Msg that has neither base lines nor a
            // date, or a null table.
            if (msg.BaseInfo.Count == 0 && msg.Date == "" || dt == null)
                return;

            List<string> param = new List<string>();

            Match match = rgxMsgDate.Match(msg.Date);
            string year = match.Groups["year"].Value;
            // Pads a short year on the left with the current year's leading digits, so "23" read
            // in 2024 becomes "20" + "23" = "2023". After a failed match the empty year is padded
            // as well, but the next line still emits an empty year.
            if(year.Length < currYear.Length)
                year = year.Insert(0, currYear.Substring(0, currYear.Length - year.Length));
            param.Add(match.Success ? year : "");
            param.Add(GetMonth(match.Groups["month"].Value));
            param.Add(match.Groups["day"].Value);
            param.Add(match.Groups["time"].Value);
            if (mdm != null)
                mdm(match, param);
            param.AddRange(msg.BaseInfo.Select(s => s.Trim()));
            param.AddRange(msg.ExtInfo.Select(s => s.Trim()));

            // Values beyond the column count are dropped, and cells without a value stay null.
            dt.Rows.Add(param.GetRange(0, Math.Min(param.Count, dt.Columns.Count)).ToArray());

            // Resets the caller's Msg in place so it can collect the next message.
            msg.Clear();
        }

        public abstract DataTable Process(string[] data);
    }
}
