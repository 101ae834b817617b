/*
 * Turns one user-chosen rule, made of a display key, a condition phrase and a value, into a text
 * fragment of a SQL-style where-clause. It also holds the lookup table that both this struct and
 * SmartList read. GetFilter fills the static table once and maps the key to a column name. It then
 * takes one of three paths: on/off flags for colour and duplex, a date range for the time stamp,
 * or a template whose placeholder is filled with the value as a number or quoted text. SmartList
 * joins the fragments with the " OR " or " AND " entry from the same table, so a condition's
 * GetFilter must build the table before the list reads those entries.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace NorvoTo.LogSheet_2_0.Manager.SmartLists
{
    [Serializable]
    public struct SmartListCondition
    {
        /// <summary>
        /// Bounds are written in this layout inside quoted literals, so they compare as text
        /// against the stored stamps.
        /// </summary>
        private const String DateFormat = "yyyy-MM-dd HH:mm:ss zzz";
        /// <summary>
        /// Holds three kinds of entry: display field name to column, condition phrase to an
        /// expression template whose slot is the word placeholder, and "any"/"all" to the joiner.
        /// Because it is static, every instance and SmartList share it.
        /// </summary>
        public static Dictionary<String, String> ConversionTable = new Dictionary<string, string>();
        /// <summary>
        /// Set only at the end of BuildConversionTable, so every later call returns at once.
        /// </summary>
        private static bool BuiltTable = false;
        /// <summary>
        /// Key and Condition must match the table's phrases exactly, including case, because the
        /// dictionary uses its default ordinal comparer.
        /// </summary>
        public String Key;
        public String Condition;
        public String Value;

        private static void BuildConversionTable()
        {
            if (BuiltTable) return;
            ConversionTable["Application"]               = "app_name";
            ConversionTable["Billing ID"]                = "billing_id";
            ConversionTable["Colour"]                    = "colour";
            ConversionTable["Copies"]                    = "copy_count";
            ConversionTable["Cups ID"]                   = "cups_job_id";
            ConversionTable["Device URI"]                = "device_uri";
            ConversionTable["Document Name"]             = "document_name";
            ConversionTable["Duplex"]                    = "duplex";
            ConversionTable["Host Name"]                 = "host_name";
            ConversionTable["Media"]                     = "media";
            ConversionTable["Media Type"]                = "media_type";
            ConversionTable["Pages"]                     = "page_count";
            ConversionTable["Pages Height"]              = "page_size_height";
            ConversionTable["Pages Width"]               = "page_size_width";
            ConversionTable["Printer"]                   = "device_name";
            ConversionTable["Time Date Stamp"]           = "job_time_stamp";
            ConversionTable["User"]                      = "login_name";
            // The LIKE templates already carry quotes around the slot, so the value is only
            // quote-doubled and not passed through ToLiteral.
            ConversionTable["Contains"]                  = " LIKE '%placeholder%' ";
            ConversionTable["Does not contain"]          = " NOT LIKE '%placeholder%' ";
            ConversionTable["Begins with"]               = " LIKE 'placeholder%' ";
            ConversionTable["Ends with"]                 = " LIKE '%placeholder' ";
            // Templates without quotes take their value from ToLiteral, so numbers stay bare and
            // text gets quoted.
            ConversionTable["Is equal to"]               = " = placeholder ";
            ConversionTable["Greater than"]              = " > placeholder ";
            ConversionTable["Greater than or equal to"]  = " >= placeholder ";
            ConversionTable["Less than"]                 = " < placeholder ";
            ConversionTable["Less than or equal to"]     = " <= placeholder ";
            // Flag conditions compare the column with zero and use no value.
            ConversionTable["Is on"]                     = " <> 0 ";
            ConversionTable["Is off"]                    = " = 0 ";
            ConversionTable["any"]                       = " OR ";
            ConversionTable["all"]                       = " AND ";
            BuiltTable = true;
        }

        public string GetFilter()
        {
            BuildConversionTable();
            // Key must be one of the field names in ConversionTable; any other key throws
            // KeyNotFoundException, as does an unknown Condition below.
            String filter = ConversionTable[Key];
            switch (Key)
            {
                case "Colour":
                case "Duplex":
                    // For example, Key "Duplex" with Condition "Is off" gives "duplex = 0 ", and
                    // Value is ignored.
                    filter += ConversionTable[Condition];
                    break;
                case "Time Date Stamp":
                    // The time stamp builds its whole expression itself, replacing the column name
                    // taken from ConversionTable above.
                    filter = GetFilterTime();
                    break;
                default:
                    String template = ConversionTable[Condition];
                    // Worked traces: Key "Document Name", "Contains", Value O'Brien gives
                    // "document_name LIKE '%O''Brien%' ", while "Pages", "Greater than", "5" gives
                    // "page_count > 5 ". A null Value makes Replace remove the placeholder word.
                    String literal = this.Value == null ? null : this.Value.Replace("'", "''");
                    if (this.Value != null && !template.Contains("'"))
                        literal = ToLiteral(this.Value);
                    filter += template;
                    filter = filter.Replace(@"placeholder", literal);
                    break;
            }
            return filter;
        }

        private static string ToLiteral(string value)
        {
            decimal number;
            // NumberStyles.Float accepts surrounding spaces, a sign, a decimal point and an
            // exponent, read with '.' whatever the machine culture. So " 2.50 " becomes 2.50 and
            // "1e3" becomes 1000, but "1,000" falls through to a quoted string.
            if (decimal.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return number.ToString(CultureInfo.InvariantCulture);
            // Any other text is wrapped in single quotes with inner quotes doubled, so HP 4
            // becomes 'HP 4'.
            return "'" + value.Replace("'", "''") + "'";
        }

        private string GetFilterTime()
        {
            // The day bounds are local times; they are turned into UTC when written below.
            DateTime start = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0, DateTimeKind.Local);
            DateTime end = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59, DateTimeKind.Local);
            // This is the default two-bound pattern. The single-value cases below swap in a
            // pattern with only {0}, and Format then ignores the end argument.
            String filter_string = @"(job_time_stamp >= '{0}' AND job_time_stamp <= '{1}')";
            switch (this.Condition)
            {
                // Keeps the midnight to 23:59:59 bounds of today, as does any unknown condition
                // through the default case.
                case "Is today":
                    break;
                case "Is yesterday":
                    start = start.AddDays(-1);
                    end = end.AddDays(-1);
                    break;
                case "Is this week":
                    // Walks back to Sunday and forward to Saturday, so a week runs Sunday to
                    // Saturday inclusive. On a Wednesday that is three days back and three
                    // forward.
                    while (start.DayOfWeek != DayOfWeek.Sunday)
                        start = start.AddDays(-1);
                    while (end.DayOfWeek != DayOfWeek.Saturday)
                        end = end.AddDays(1);
                    break;
                case "Is previous week":
                    while (start.DayOfWeek != DayOfWeek.Sunday)
                        start = start.AddDays(-1);
                    while (end.DayOfWeek != DayOfWeek.Saturday)
                        end = end.AddDays(1);
                    // Shifts the whole Sunday to Saturday window back one week.
                    start = start.AddDays(-7);
                    end = end.AddDays(-7);
                    break;
                case "Is this month":
                    start = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    // The start of next month minus one second gives the last second of this
                    // month, whatever its length.
                    end = start.AddMonths(1).AddSeconds(-1);
                    break;
                case "Is previous month":
                    start = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    // In March, start becomes 1 February and end the last second of February. In
                    // January, AddMonths rolls back into December of the year before.
                    start = start.AddMonths(-1);
                    end = start.AddMonths(1).AddSeconds(-1);
                    break;
                case "Is this year":
                    start = new DateTime(DateTime.Now.Year, 1, 1);
                    end = start.AddYears(1).AddSeconds(-1);
                    break;
                case "Is previous year":
                    start = new DateTime(DateTime.Now.Year, 1, 1);
                    start = start.AddYears(-1);
                    end = start.AddYears(1).AddSeconds(-1);
                    break;
                case "Is in the past":
                    // Value must read "<number> <unit>" with one space. A non-integer number
                    // throws FormatException, a missing unit throws IndexOutOfRangeException, and
                    // an unknown unit keeps today's bounds.
                    int amount = int.Parse(this.Value.Split(' ')[0]);
                    String denomination = this.Value.Split(' ')[1];
                    switch (denomination)
                    {
                        case "Hours":
                            end = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, 59, 59, DateTimeKind.Local);
                            // At 14:20 with 3 Hours, end is 14:59:59 and start is 12:00:00, so the
                            // current hour counts as one of the three.
                            start = end.AddHours(-1 * amount).AddSeconds(1);
                            break;
                        case "Days":
                            // The window ends today at 23:59:59 and reaches back a whole number of
                            // days before today. 2 Days covers the day before yesterday through
                            // today, three days in all.
                            start = end.AddDays(-1 * amount - 1).AddSeconds(1);
                            break;
                        case "Weeks":
                            while (start.DayOfWeek != DayOfWeek.Sunday)
                                start = start.AddDays(-1);
                            while (end.DayOfWeek != DayOfWeek.Saturday)
                                end = end.AddDays(1);
                            // 1 Week, or 0 since that skips the shift, is this week alone. 3 Weeks
                            // adds the two weeks before it.
                            if (amount > 0)
                                start = start.AddDays(-7 * (amount - 1));
                            break;
                        case "Months":
                            end = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1).AddSeconds(-1);
                            // The current month counts as one, so 3 Months in May starts on 1
                            // March.
                            start = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1, 0, 0, 0).AddMonths(-1 * amount + 1);
                            break;
                        case "Years":
                            end = new DateTime(DateTime.Now.Year, 1, 1).AddYears(1).AddSeconds(-1);
                            // Covers whole calendar years ending this 31 December. 2 Years begins
                            // on 1 January of last year.
                            start = end.AddYears(-1 * amount).AddSeconds(1);
                            break;
                    }
                    break;
                case "Is on or after":
                    filter_string = @"(job_time_stamp >= '{0}')";
                    // Parsed with the current culture, so text that does not parse throws
                    // FormatException. Only start is written for these single-bound cases.
                    start = DateTime.Parse(this.Value);
                    break;
                case "Is on or before":
                    filter_string = @"(job_time_stamp <= '{0}')";
                    start = DateTime.Parse(this.Value);
                    break;
                case "Is after":
                    filter_string = @"(job_time_stamp > '{0}')";
                    start = DateTime.Parse(this.Value);
                    break;
                case "Is before":
                    filter_string = @"(job_time_stamp < '{0}')";
                    start = DateTime.Parse(this.Value);
                    break;
                case "Is equal to":
                    filter_string = @"(job_time_stamp = '{0}')";
                    start = DateTime.Parse(this.Value);
                    break;
                default:
                    break;
            }

            // Both bounds are turned from local time into UTC and written with the UTC offset, so
            // the text compares consistently with stored stamps.
            return String.Format(filter_string, start.ToUniversalTime().ToString(SmartListCondition.DateFormat), end.ToUniversalTime().ToString(SmartListCondition.DateFormat));
        }
    }
}
