using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace NorvoTo.LogSheet_2_0.Manager
{
    /// <summary>
    /// Collects per-row page counts through AddDataRow, then fills the summaryReport.html template
    /// when HTML is read. Call Clear between reports, because the counters and row buffers
    /// otherwise keep accumulating.
    /// </summary>
    class ReportGenerator
    {
        /// <summary>
        /// One report line per distinct BillingID + Media + MediaType key, holding that line's page
        /// sums.
        /// </summary>
        public class BillingIDValues
        {
            public string BillingID;
            public string Media;
            public string MediaType;
            public uint ColorPages;
            public uint MonoPages;
        }
        /// <summary>
        /// Running page sums for a whole billing ID across all its media rows. These feed the Total
        /// row that closes each group.
        /// </summary>
        public class BillingIDCounter
        {
            public uint TotalMono;
            public uint TotalColor;
        }
        /// <summary>
        /// The placeholders are mono, colour and combined totals for pages {0}-{2}, documents
        /// {3}-{5} and jobs {6}-{8}. The order must match the AppendFormat arguments in BuildHTML.
        /// </summary>
        static readonly string TotalsTableString = "<tr class=\"tableRowStyle\"><td colspan=\"2\" style=\"background-color: white;\">&nbsp</td><td class=\"tableCellStyle\"><div class=\"style17\"><span class=\"tableRowStyle\">Pages:</span></div></td><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">{0}</span></div></td><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">{1}</span></div></td><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">{2}</span></div></td></tr>"
                + "<tr class=\"tableRowStyle\"><td colspan=\"2\" style=\"background-color: white;\">&nbsp</td><td class=\"tableCellStyle\"><div class=\"style17\"><span class=\"tableRowStyle\">Documents:</span></div></td><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">{3}</span></div></td><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">{4}</span></div></td><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">{5}</span></div></td></tr>"
                + "<tr class=\"tableRowStyle\"><td colspan=\"2\" style=\"background-color: white;\">&nbsp</td><td class=\"tableCellStyle\"><div class=\"style17\"><span class=\"tableRowStyle\">Jobs:</span></div></td><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">{6}</span></div></td><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">{7}</span></div></td><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">{8}</span></div></td></tr>";

        static readonly string BillingIDTotalRow = "<tr class=\"tableRowStyle\"><td class=\"tableCellStyle\" colspan=\"6\"><div class=\"style17\"><span class=\"tableRowStyle\">&nbsp;</span></div></td></tr>"
                        + "<tr class=\"tableRowStyle\"><td></td><td></td><td class=\"tableCellStyle\"><div class=\"style17\"><span class=\"tableRowStyle\">Total:</span></div></td><td class=\"tableCellStyle\"><div class=\"style17\"><span class=\"tableRowStyle\">{0}</span></div></td><td class=\"tableCellStyle\"><div class=\"style17\"><span class=\"tableRowStyle\">{1}</span></div></td><td class=\"tableCellStyle\"><div class=\"style17\"><span class=\"tableRowStyle\">{2}</span></div></td></tr>"
                        + "<tr class=\"tableHRStyle\"><td>&nbsp;</td></tr>";
        /// <summary>
        /// {0} is the pre-joined cells from BillingID through colour pages, and {1} is the row
        /// total. The separator closes one cell and opens the next, so {0} expands into several
        /// cells.
        /// </summary>
        static readonly string BillingIDDataRow = "<tr class=\"tableRowStyle\"><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">{0}</span></div></td><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">{1}</span></div></td></tr>";
        static readonly string BillingIDDataRowSeparator = "</span></div></td><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">";
        /// <summary>
        /// {0} is the smart list name. It is inserted as is, with no HTML encoding.
        /// </summary>
        static readonly string EmptyListString = "<html><body><center><h3 style=\"color: #666666;\">The smart list &quot;{0}&quot; has no data to summarize.</h3></center></body></html>";

        string ReportTemplate;

        private string _SmartListName = "";
        private string _Logo = "";

        private uint _TotalMono = 0;
        private uint _TotalColor = 0;
        private uint _DocumentMono = 0;
        private uint _DocumentColor = 0;
        private uint _JobMono = 0;
        private uint _JobColor = 0;
        private StringBuilder _HTML;

        public string SmartListName
        {
            get
            {
                return _SmartListName;
            }
            set
            {
                _SmartListName = value;
            }
        }
        public string Logo
        {
            get
            {
                return _Logo;
            }
            set
            {
                // The field is assigned before SetLogo runs because SetLogo may set it back to
                // null when the file does not exist.
                _Logo = value;
                SetLogo(value);
            }
        }

        private uint TotalMono
        {
            get
            {
                return _TotalMono;
            }
            set
            {
                _TotalMono = value;
            }
        }
        private uint TotalColor
        {
            get
            {
                return _TotalColor;
            }
            set
            {
                _TotalColor = value;
            }
        }
        private uint DocumentMono
        {
            get
            {
                return _DocumentMono;
            }
            set
            {
                _DocumentMono = value;
            }
        }
        private uint DocumentColor
        {
            get
            {
                return _DocumentColor;
            }
            set
            {
                _DocumentColor = value;
            }
        }
        private uint JobMono
        {
            get
            {
                return _JobMono;
            }
            set
            {
                _JobMono = value;
            }
        }
        private uint JobColor
        {
            get
            {
                return _JobColor;
            }
            set
            {
                _JobColor = value;
            }
        }
        public string HTML
        {
            get
            {
                // Every read rebuilds the document from the current data, so reading this property
                // is not free.
                BuildHTML();
                return _HTML.ToString();
            }
        }

        /// <summary>
        /// SortedDictionary enumerates keys in order. Because each key starts with the billing ID
        /// and a "\0" that sorts ordinally before any other character, rows for the same billing ID
        /// come out next to each other, and BuildHTML relies on that to close each group.
        /// </summary>
        private SortedDictionary<string, BillingIDValues> BillingIDData = new SortedDictionary<string, BillingIDValues>(StringComparer.Ordinal);
        private SortedDictionary<string, BillingIDCounter> BillingIDPageCount = new SortedDictionary<string, BillingIDCounter>();
        private StringBuilder DataTableRows = new StringBuilder();
        private StringBuilder SummaryLogo = new StringBuilder();
        private StringBuilder TotalsTableRows = new StringBuilder();
        private StringBuilder QueryString = new StringBuilder();

        public ReportGenerator()
        {
            // The template is loaded once per instance from the executable's folder. Construction
            // throws if summaryReport.html is not there.
            using (TextReader htmlReader = new StreamReader(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\summaryReport.html"))
            {
                ReportTemplate = htmlReader.ReadToEnd(); // Get our HTML Template
            }
        }

        public void Clear()
        {
            // Reset report info.
            SmartListName = "";
            DataTableRows = new StringBuilder();
            TotalsTableRows = new StringBuilder();
            SummaryLogo = new StringBuilder();
            BillingIDData.Clear();
            BillingIDPageCount.Clear();
            QueryString = new StringBuilder();

            // Reset totals info 
            TotalColor = 0;
            TotalMono = 0;
            DocumentColor = 0;
            DocumentMono = 0;
            JobColor = 0;
            JobMono = 0;
        }

        public void AddDataRow(string BillingID, string Media, string MediaType, uint Pages, uint Copies, bool Color)
        {
            // The three strings are joined with "\0", so each distinct combination of them forms
            // one row, and "A" + "BC" stays apart from "AB" + "C".
            string DictKey = BillingID + "\0" + Media + "\0" + MediaType;
            BillingIDValues newRow;
            if (BillingIDData.ContainsKey(DictKey))
            {
                // Get a reference to our dict row if it's there.
                newRow = BillingIDData[DictKey];
            }
            else
            {
                // Otherwise make a new row.
                newRow = new BillingIDValues();
                // The stored object is a reference, so the counter updates further down change the
                // entry inside the dictionary directly.
                BillingIDData[DictKey] = newRow;
                // We use that same key for storage in the future.
                // Also set up our basic row info. Media, MediaType, BillingID, etc.
                newRow.BillingID = BillingID;
                newRow.Media = Media;
                newRow.MediaType = MediaType;
            }

            // Add a counter for the billing ID if one doesn't exist. We use this to count total pages per billing ID, and show a total in the UI. Yeah, a real table would be easier, but too late now -- not without a lot of refactoring ;P
            BillingIDCounter billingIDCount; 
            // The per-billing-ID counter is keyed on BillingID alone, so it sums every media row
            // for that billing ID.
            if (BillingIDPageCount.ContainsKey(BillingID))
            {
                billingIDCount = BillingIDPageCount[BillingID];
            }
            else
            {
                billingIDCount = new BillingIDCounter();
                BillingIDPageCount[BillingID] = billingIDCount;
            }

            // We need to count mono and color differently.
            if (!Color)
            {
                // Mono rows.
                billingIDCount.TotalMono += Pages * Copies;
                // Pages are counted as Pages * Copies. For example, 3 pages times 4 copies adds 12
                // pages. Documents add Copies (4), and jobs add 1.
                newRow.MonoPages += Pages * Copies;
                TotalMono += Pages * Copies;
                JobMono += 1;
                DocumentMono += Copies;
            }
            else
            {
                // Do the same thing, but in color.
                billingIDCount.TotalColor += Pages * Copies;
                newRow.ColorPages += Pages * Copies;
                TotalColor += Pages * Copies;
                JobColor += 1;
                DocumentColor += Copies;
            }
        }

        public void Query(string MatchType, IEnumerable<string> Conditions)
        {

            // Copy & paste from our UI, slightly modified for HTML, and versions of queries. This only gets used if there was an update to our query.
            StringBuilder ConditionString = new StringBuilder();
            foreach (string condition in Conditions)
            {
                // Only date conditions are rewritten into concrete dates. All other conditions are
                // listed exactly as given.
                if (!condition.Contains("Time Date Stamp")) // If the condition doesn't contain the Time Date Stamp we don't need to do any extra work.
                {
                    ConditionString.Append("<li>");
                    ConditionString.Append(condition);
                    ConditionString.Append("</li>");
                    continue;
                }

                // Otherwise we need to parse the condition string, get our dates and such.
                string NewCondition = condition;
                DateTime now = DateTime.Now;
                // The checks are case-sensitive substring tests taken in this order, and the first
                // match wins. A date condition that matches none of them is listed unchanged.
                if (condition.Contains("today"))
                {
                    // 29/06/2017 6:42:19 AM
                    // Time Date Stamp is in '<today>'
                    NewCondition = "Time Date Stamp is in '" + now.ToString("D") + "'"; // "D" confirm with Date.Date("2012-08-21") in case formatting ever needs changing.
                }
                else if (condition.Contains("yesterday"))
                {
                    NewCondition = "Time Date Stamp is in '" + now.AddDays(-1).ToString("D") + "'";
                }
                else if (condition.Contains("this week"))
                {
                    // Between <start of this week> and <end of this week>
                    DateTime start = now;
                    while (start.DayOfWeek != DayOfWeek.Sunday) start = start.AddDays(-1);
                    // The week runs Sunday to Saturday and includes today. If today is Sunday,
                    // start stays on today, and if today is Saturday, end stays on today.
                    DateTime end = now;
                    while (end.DayOfWeek != DayOfWeek.Saturday) end = end.AddDays(1);
                    NewCondition = "Time Date Stamp is between '" + start.ToString("D") + "' and '" + end.ToString("D") + "'";
                }
                else if (condition.Contains("previous week"))
                {
                    DateTime start = now;
                    while (start.DayOfWeek != DayOfWeek.Sunday) start = start.AddDays(-1);
                    DateTime end = now;
                    while (end.DayOfWeek != DayOfWeek.Saturday) end = end.AddDays(1);

                    // Shifting both ends back seven days gives the full week before the current
                    // one.
                    start = start.AddDays(-7);
                    end = end.AddDays(-7);

                    NewCondition = "Time Date Stamp is between '" + start.ToString("D") + "' and '" + end.ToString("D") + "'";
                }
                else if (condition.Contains("this month"))
                {
                    // The "y" format gives the month and year in the current culture, so the text
                    // depends on the user's regional settings.
                    NewCondition = "Time Date Stamp is in '" + now.ToString("y") + "'"; // "y" Month and year confirm with DateTime.Parse("December, 2008") if format string needs to be changed.
                }
                else if (condition.Contains("previous month"))
                {
                    NewCondition = "Time Date Stamp is in '" + now.AddMonths(-1).ToString("y") + "'";
                }
                else if (condition.Contains("this year"))
                {
                    // Only the four-digit year is shown for whole-year conditions.
                    NewCondition = "Time Date Stamp is in '" + now.Year.ToString() + "'"; // yyyy
                }
                else if (condition.Contains("previous year"))
                {
                    NewCondition = "Time Date Stamp is in '" + now.AddYears(-1).Year.ToString() + "'";
                }
                ConditionString.Append("<li>");
                ConditionString.Append(NewCondition);
                ConditionString.Append("</li>");

            }
            // The query summary is replaced, not appended to, so only the most recent call to
            // Query appears in the report.
            QueryString = new StringBuilder();
            QueryString.AppendFormat("Matches {0} of:<ul>{1}</ul>", MatchType, ConditionString.ToString());
        }

        private void SetLogo(string LogoPath)
        {
            System.Drawing.Bitmap img;
            if (File.Exists(LogoPath))
            {
                img = new System.Drawing.Bitmap(LogoPath);
            }
            else
            {
                // If the path does not exist, the logo is dropped entirely, both the stored path
                // and the markup, and the [summaryLogo] placeholder becomes empty.
                _Logo = null;
                SummaryLogo = new StringBuilder();
                return;
            }
            double maxWidth = 350;
            double maxHeight = 350;
            double width = img.Width;
            double height = img.Height;
            // Only the size is needed, so the image is released and the file is not kept locked.
            img.Dispose();

            // The image is scaled to fit within 350x350 with its aspect ratio kept. For example,
            // 700x200 becomes 350x100 here. Width is checked first, so a tall image is narrowed
            // again in the second check.
            if (width > maxWidth)
            {
                height = height / width * maxWidth;
                width = maxWidth;
            }
            if (height > maxHeight)
            {
                width = width / height * maxHeight;
                height = maxHeight;
            }
            SummaryLogo = new StringBuilder();
            SummaryLogo.AppendFormat("<img src=\"file://{0}\" style=\"width: {1}px;height: {2}px;\"/>", LogoPath, (int)width, (int)height);
        }

        private void BuildHTML()
        {

            // An empty report returns a simple message page instead of the template, so none of
            // the template placeholders are filled.
            if (BillingIDData.Count == 0)
            {
                // We need to handle when there are no pages for a report (common with empty smart lists, or null searches.)
                _HTML = new StringBuilder();
                _HTML.AppendFormat(EmptyListString, SmartListName);
                return;
            }

            // The rows are built afresh on every read, so reading HTML again does not repeat them.
            DataTableRows = new StringBuilder();

            // lastRow tracks the previous row so the code can detect when the billing ID changes,
            // which is when a group ends.
            BillingIDValues lastRow = null; // Keep a refernce to be able to detect differences in billing IDs.
            foreach (KeyValuePair<string, BillingIDValues> pair in BillingIDData)
            {
                BillingIDValues thisRow = pair.Value;
                StringBuilder RowCells = new StringBuilder();

                // Check billing ID for separation / totaling.
                bool DifferentBillingIDs = false;
                if (lastRow != null)
                    if (lastRow.BillingID != thisRow.BillingID)
                        DifferentBillingIDs = true;

                // When the billing ID changes, the previous group's Total row is written before
                // the first row of the new group.
                if (DifferentBillingIDs)
                {
                    // We need to close out the last Billing group with the sum of all pages.
                    // Rows: 0: black and white; 1: color; 2: total
                    BillingIDCounter counter = BillingIDPageCount[lastRow.BillingID];
                    DataTableRows.AppendFormat(BillingIDTotalRow, counter.TotalMono, counter.TotalColor, counter.TotalMono + counter.TotalColor);

                    
                }

                // Build this table's row --
                // Lots of weirdness here to get around only showing a Billing ID column once, and to prove to the user that pages are getting grouped by Billing ID.
                if (lastRow != null && lastRow.BillingID == thisRow.BillingID)
                {
                    // Leave the BillingID column empty if the billing ID doesn't change between two rows.
                    RowCells.Append("");
                }
                else
                {
                    // Otherwise print the first column as normal with a normal <td> tag.
                    RowCells.Append(thisRow.BillingID); // First column is a <td> itself.
                }
                // The first cell's opening td tag comes from BillingIDDataRow, so every later
                // column only needs the separator in front of it.
                RowCells.Append(BillingIDDataRowSeparator); // This shouldn't need changing often.
                RowCells.Append(thisRow.Media);
                RowCells.Append(BillingIDDataRowSeparator);
                RowCells.Append(thisRow.MediaType);
                RowCells.Append(BillingIDDataRowSeparator);
                RowCells.Append(thisRow.MonoPages);
                RowCells.Append(BillingIDDataRowSeparator);
                RowCells.Append(thisRow.ColorPages);

                // Assemble & add our table row data before moving on to the next row.
                DataTableRows.AppendFormat(BillingIDDataRow, RowCells.ToString(), thisRow.ColorPages + thisRow.MonoPages);

                // lastRow is set only after the row is written, so the next iteration compares
                // against this row's billing ID.
                lastRow = thisRow;
            }

            // Do one last check of the billing ID. (This will probably be the leftbehind anonymous group).
            if (lastRow != null)
            {
                // The last group has no following row to trigger its Total row, so it is closed
                // here. lastRow is never null at this point because the empty case already
                // returned.
                BillingIDCounter counter = BillingIDPageCount[lastRow.BillingID];
                DataTableRows.AppendFormat(BillingIDTotalRow, counter.TotalMono, counter.TotalColor, counter.TotalMono + counter.TotalColor); // Moved the constant total row down to the same function as the other totals to coalesce the rows.
            }

            // Build the HTML doc. This is really just a bunch of let's-replace-things-in-the-template work.
            _HTML = new StringBuilder(ReportTemplate);
            // Each placeholder is replaced wherever it appears in the template. A placeholder the
            // template lacks is simply skipped.
            _HTML.Replace("[hostname]", Environment.MachineName);
            _HTML.Replace("[username]", Environment.UserName);
            // The date is written day-first with a fixed pattern, while the time uses the current
            // culture's short time format.
            _HTML.Replace("[date]", DateTime.Now.ToString("dd/M/yy") + " " + DateTime.Now.ToShortTimeString());
            _HTML.Replace("[smartListName]", SmartListName);
            _HTML.Replace("[summaryLogo]", SummaryLogo.ToString());
            _HTML.Replace("[querySummary]", QueryString.ToString());
            // Which gets replaced with our dynamically generated rows.
            _HTML.Replace("[summaryDataTableRows]", DataTableRows.ToString());

            // Generate our Totals table.
            TotalsTableRows = new StringBuilder();
            // Totals are built from the counters that AddDataRow accumulated since the last Clear.
            TotalsTableRows.AppendFormat(TotalsTableString, TotalMono, TotalColor, TotalMono + TotalColor,
                                                            DocumentMono, DocumentColor, DocumentColor + DocumentMono,
                                                            JobMono, JobColor, JobColor + JobMono);
            _HTML.Replace("[summaryGeneralTableRows]", TotalsTableRows.ToString());
        }
    }
}
