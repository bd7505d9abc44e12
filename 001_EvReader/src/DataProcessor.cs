/*
 * Reads a central's event log and turns each line into a row of a nine-column string table holding
 * year, Polish month name, day, time and message. ProcessToTable reads the whole file, adds a
 * header row, then chooses a parser by central number. For 2 and 6 the lines go to separate
 * processor classes, whose table replaces the one built here. For 4 and 5 the lines are parsed in
 * place, with j tracking the current data row. Any other number returns just the header row.
 */
using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using EvReader.Data;

namespace EvReader
{
    /// <summary>
    /// Processess file basing on the central type number and puts the results
    /// to the one-rowed table, where cell holds one message extended with
    /// full date, e.g. year, month, day.
    /// 
    /// Follows base pattern.
    /// </summary>
    static class DataProcessor
    {
        /// <summary>
        /// Translates 2-character month number to Polish full month name.
        /// </summary>
        /// <param name="month">2-character month.</param>
        /// <returns>Translated month name.</returns>
        static string GetMonth(string month)
        {
            // Takes either the two-digit form or the three-letter Polish abbreviation, so "03" and
            // "Mar" both give "Marzec". Matching is case-sensitive, so "mar" matches nothing.
            switch (month)
            {
                case "01":
                case "Sty":
                    return "Styczeń";
                case "02":
                case "Lut":
                    return "Luty";
                case "03":
                case "Mar":
                    return "Marzec";
                case "04":
                case "Kwi":
                    return "Kwiecień";
                case "05":
                case "Maj":
                    return "Maj";
                case "06":
                case "Cze":
                    return "Czerwiec";
                case "07":
                case "Lip":
                    return "Lipiec";
                case "08":
                case "Sie":
                    return "Sierpień";
                case "09":
                case "Wrz":
                    return "Wrzesień";
                case "10":
                case "Paz":
                    return "Październik";
                case "11":
                case "Lis":
                    return "Listopad";
                case "12":
                case "Gru":
                    return "Grudzień";
            }

            // Input that matches no case, such as "13", returns an empty string, so the month cell
            // is left blank.
            return "";
        }

        /// <summary>
        /// Reads the file and processes its records depending on the central type.
        /// </summary>
        /// <param name="filePath">Source file path.</param>
        /// <param name="centralNumber">Cental type.</param>
        /// <returns>Table with processed records.</returns>
        public static DataTable ProcessToTable(string filePath, int centralNumber)
        {
            DataTable dt = new DataTable();
            // Columns are reached only by index. The inline parsers fill columns 0 to 4, and
            // central 5 also fills column 5.
            for (int i = 0; i < 9; i++)
            {
                dt.Columns.Add(null, typeof(string));
            }
            // The header takes row 0, so data rows start at j = 1.
            dt.Rows.Add("ROK", "MIESIĄC", "DZIEŃ", "GODZINA");
            int j = 1;
            string[] lines;
            // The file is read before the switch, so a missing file fails here for every central
            // number. For 2 and 6, the table built above is then thrown away.
            lines = File.ReadAllLines(filePath); // najpierw czytamy plik
			switch (centralNumber)
            {
                case 2: // FP2000
                    // This case discards the local table and returns the processor's own table.
                    dt = new FP2000Processor().Process(lines);
                    break;
                case 4: // CSS
                    for (int i = 0; i < lines.Length; i++)
                    {
                        // Lines of two characters or fewer add no row and leave j unchanged, so j
                        // still points at the last added row.
                        if (lines[i].Length > 2)
                        {
                            dt.Rows.Add();
                            bool contDateTime = false;
                            // k starts at 19 because the checks reach back to k-17 and the time is
                            // read from k-19. At each k both layouts are tried, and the first k
                            // that matches stops the scan.
                            for (int k = 19; k < lines[i].Length; k++)
                            {
                                // The first layout has two characters between time and date, and
                                // the year ends at k. For "12:30:45  05/03/2024" it matches at k =
                                // 19 and gives year "2024", month "Marzec", day "05" and time
                                // "12:30:45". The message is the text before the time plus any
                                // text after k, which is empty here.
                                if (lines[i][k - 4] == '/' && lines[i][k - 7] == '/' && lines[i][k - 14] == ':' &&
                                    lines[i][k - 17] == ':')
                                {
                                    contDateTime = true;
                                    dt.Rows[j][0] = lines[i].Substring(k - 3, 4);
                                    dt.Rows[j][1] = GetMonth(lines[i].Substring(k - 6, 2));
                                    dt.Rows[j][2] = lines[i].Substring(k - 9, 2);
                                    dt.Rows[j][3] = lines[i].Substring(k - 19, 8);
                                    // When the year is the line's last character there is no
                                    // trailing text, so only the text before the time is kept.
                                    if ((k + 1) < lines[i].Length)
                                    {
                                        dt.Rows[j][4] =
                                            (lines[i].Substring(0, k - 19) + lines[i].Substring(k + 1))
                                                .Trim();
                                    }
                                    else
                                    {
                                        dt.Rows[j][4] = lines[i].Substring(0, k - 19).Trim();
                                    }
                                    break;
                                }
                                // The second layout, "HH:MM:SS DD/MM/YYYY", puts its slashes at k-8
                                // and k-5, with the year ending just before k. The message resumes at k.
                                if (lines[i][k - 5] == '/' && lines[i][k - 8] == '/' && lines[i][k - 14] == ':' &&
                                    lines[i][k - 17] == ':')
                                {
                                    contDateTime = true;
                                    dt.Rows[j][0] = lines[i].Substring(k - 4, 4);
                                    dt.Rows[j][1] = GetMonth(lines[i].Substring(k - 7, 2));
                                    dt.Rows[j][2] = lines[i].Substring(k - 10, 2);
                                    dt.Rows[j][3] = lines[i].Substring(k - 19, 8);
                                    dt.Rows[j][4] =
                                        (lines[i].Substring(0, k - 19) + lines[i].Substring(k)).Trim();
                                    break;
                                }
                            }
                            // A line with no date in either layout keeps its whole trimmed text as
                            // the message, and its date cells stay empty.
                            if (!contDateTime)
                            {
                                dt.Rows[j][4] = lines[i].Trim();
                            }
                            j++;
                        }
                    }
                    break;
                case 5: // SAT CSS1
                    // True means the current row has no date header yet, so the next date line
                    // fills that row instead of adding a new one.
                    bool noHeader = true;
                    // Matches a time, then one or two whitespace characters, then a date such as
                    // "12:30:45 05-Mar-24".
                    Regex r =
                        new Regex(
                            "(?<hour>(\\d{2}:){2}\\d{2})\\s{1,2}(?<day>\\d{2})\\-(?<month>[A-Za-z]{3})\\-(?<year>\\d{2})",
                            RegexOptions.Compiled);
                    // The first data row is added in advance so that j = 1 already points at it.
                    dt.Rows.Add();
                    for (int i = 0; i < lines.Length; i++)
                    {
                        if (lines[i].Length > 0)
                        {
                            if (r.IsMatch(lines[i]))
                            {
                                // A date line right after another date line starts a new row, so
                                // the earlier header is not overwritten.
                                if (!noHeader)
                                {
                                    dt.Rows.Add();
                                    j++;
                                }
                                Match m = r.Match(lines[i]);
                                // The two-digit year gets the prefix "20", so "24" becomes "2024".
                                dt.Rows[j][0] = "20" + m.Groups["year"].Value;
                                dt.Rows[j][1] = GetMonth(m.Groups["month"].Value);
                                dt.Rows[j][2] = m.Groups["day"].Value;
                                dt.Rows[j][3] = m.Groups["hour"].Value;
                                // The message is the text ending two characters before the time,
                                // trimmed.
                                dt.Rows[j][4] = lines[i].Substring(0, m.Groups["hour"].Index - 2).Trim();
                                noHeader = false;
                                continue;
                            }
                            // A line with no date is stored as the current record's detail in
                            // column 5, and a new row is started. After header, detail, header,
                            // the second header fills the new row, and a final detail leaves one
                            // empty trailing row.
                            dt.Rows[j][5] = lines[i].Trim();
                            // Resetting the flag lets the next date line fill the row just added
                            // instead of adding another.
                            noHeader = true;
                            dt.Rows.Add();
                            j++;
                        }
                    }
                    break;
                case 6: // SMART
                    dt = new SMARTProcessor().Process(lines);
                    break;
            }
            return dt;
        }
    }
}
