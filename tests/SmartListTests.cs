using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorvoTo.LogSheet_2_0.Manager;
using NorvoTo.LogSheet_2_0.Manager.SmartLists;
using Xunit;
using static LogSheet.Tests.ManagerHelper;

namespace LogSheet.Tests
{
    public class SmartListTests
    {
        /// <summary>
        /// Selects the smart list at that index under the logs node and returns how many jobs are
        /// then shown.
        /// </summary>
        static int Shown(NorvoTo.LogSheet_2_0.Manager.Manager manager, int node)
        {
            Call(manager, "NodeSelected", Get<TreeNode>(manager, "m_logsNode").Nodes[node]);
            return Get<BindingSource>(manager, "bsLogs").Count;
        }

        [Fact]
        public void SmartListsFilterTheJobList()
        {
            // Stamps are stored in UTC.
            string now = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss") + " +00:00";
            // 08:00 local time two days ago, converted to UTC like the stored stamps.
            string twoDaysAgo = DateTime.Today.AddDays(-2).AddHours(8).ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss") + " +00:00";
            // The seeded jobs plus these two give six jobs in all.
            var manager = Start(Jobs + "INSERT INTO job (page_count, copy_count, job_time_stamp) VALUES (1,1,'" + now + "'),(1,1,'" + twoDaysAgo + "');",
                List("Big A", "all", "Pages", "Greater than", "2", "Billing ID", "Begins with", "A"),
                List("Big or B", "any", "Pages", "Greater than", "2", "Billing ID", "Begins with", "B"),
                List("Today", "all", "Time Date Stamp", "Is today", ""),
                List("Past", "all", "Time Date Stamp", "Is in the past", "3 Days"),
                List("Since", "all", "Time Date Stamp", "Is on or after", "2025-06-13"),
                List("Month", "all", "Time Date Stamp", "Is this month", ""));

            Assert.Equal(1, Shown(manager, 0));
            Assert.Equal(2, Shown(manager, 1));
            Assert.Equal(1, Shown(manager, 2));
            Assert.Equal(2, Shown(manager, 3));
            Assert.Equal(4, Shown(manager, 4));
            // The job from two days ago is in this month only when that day is; on the 1st or 2nd
            // it falls in the previous month.
            Assert.Equal(DateTime.Now.AddDays(-2).Month == DateTime.Now.Month ? 2 : 1, Shown(manager, 5));

            // Today is the local day: where it starts at 10:00 UTC the day before, a job at 10:01 UTC then is shown.
            Environment.SetEnvironmentVariable("TZ", "Pacific/Kiritimati");
            // Without clearing the cache, the local time zone would not be reread from TZ.
            TimeZoneInfo.ClearCachedData();
            try
            {
                // Kiritimati is UTC+14, so one minute past local midnight is 10:01 UTC on the day
                // before.
                string start = DateTime.Today.AddMinutes(1).ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss") + " +00:00";
                Exec(UserDb, "DELETE FROM job; INSERT INTO job (page_count, copy_count, job_time_stamp) VALUES (1,1,'" + start + "');");
                // Reloading makes the form read the changed job table.
                Call(manager, "reloadDBToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(1, Shown(manager, 2));
            }
            finally
            {
                // Restored in finally so later tests run in the usual time zone.
                Environment.SetEnvironmentVariable("TZ", null);
                TimeZoneInfo.ClearCachedData();
            }

            // A smart list without conditions filters nothing.
            Assert.Equal("", List("Empty", "all").GetFilter());

            // Deleting a smart list shows all jobs again; Delete is then off until another list is clicked.
            TreeNode first = Get<TreeNode>(manager, "m_logsNode").Nodes[0];
            Get<TreeView>(manager, "tvCriteria").SelectedNode = first;
            // The click on a smart list is what enables deleting it.
            Call(manager, "tvCriteria_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(first, MouseButtons.Left, 1, 0, 0));
            Call(manager, "btnRemove_Click", null, EventArgs.Empty);
            // Only the one job inserted above is left, and with no list applied it is shown.
            Assert.Single(Get<BindingSource>(manager, "bsLogs"));
            Assert.Equal(5, Get<TreeNode>(manager, "m_logsNode").Nodes.Count);
            Assert.False(Get<ToolStripMenuItem>(manager, "deleteSmartListToolStripMenuItem").Enabled);
        }

        [Fact]
        public void SmartListFormEditsConditionsAndKeepsOneRow()
        {
            var form = new SmartListForm(List("Big A", "any", "Pages", "Greater than", "2", "Time Date Stamp", "Is in the past", "3 Days"));
            form.Show();
            var rows = form.Controls.Find("flpConditions", false)[0].Controls.Cast<SmartListConditionControl>().ToList();

            SmartList list = form.List;
            Assert.Equal("Big A", list.Name);
            Assert.Equal("any", list.Operator);
            Assert.Equal("Pages Greater than 2;Time Date Stamp Is in the past 3 Days",
                string.Join(";", list.Conditions.Select(c => c.Key + " " + c.Condition + " " + c.Value)));

            // A non-number in a number field is trimmed back to a number.
            var value = (TextBox)rows[0].Controls.Find("ValueTextBox", false)[0];
            value.Text = "12a";
            Assert.Equal("12", value.Text);

            rows[0].Controls.Find("RemoveButton", false)[0].Select();
            Call(rows[0], "RemoveButton_Click", null, EventArgs.Empty);
            Call(rows[1], "RemoveButton_Click", null, EventArgs.Empty);
            // Removing the last condition still leaves one row, as a form opened with null does.
            Assert.Single(form.List.Conditions);
            Assert.Single(new SmartListForm(null).List.Conditions);
            form.Close();
        }

        [Fact]
        public void SummaryReportCountsPagesTimesCopies()
        {
            // The report reads its template from beside the running executable, so it is copied
            // there from the build output.
            string template = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "summaryReport.html");
            File.Copy(Path.Combine(Shared.Bin, "summaryReport.html"), template, true);
            var manager = Start(Jobs, List("None", "all", "Billing ID", "Is equal to", "nobody"));

            Call(manager, "ShowSummary", Get<TreeNode>(manager, "m_logsNode"));
            string html = Report("Logs");
            // ACC1: A4 Plain 3 x 2 mono, A4 Glossy 1 colour; B7: 5 mono; no billing ID: 2 x 3 colour.
            Assert.Contains("ACC1</span></div></td><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">A4", html);
            // ACC1's Total row: 3 x 2 = 6 mono pages, 1 colour, 7 together.
            Assert.Contains(">Total:</span></div></td><td class=\"tableCellStyle\"><div class=\"style17\"><span class=\"tableRowStyle\">6</span></div></td><td class=\"tableCellStyle\"><div class=\"style17\"><span class=\"tableRowStyle\">1</span></div></td><td class=\"tableCellStyle\"><div class=\"style17\"><span class=\"tableRowStyle\">7<", html);
            // Pages across all IDs: mono 6 + 5 = 11, colour 1 + 2 x 3 = 7, 18 in all.
            Assert.Contains(">Pages:</span></div></td><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">11</span></div></td><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">7</span></div></td><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">18<", html);
            Assert.Contains(">Jobs:</span></div></td><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">2</span></div></td><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">2</span></div></td><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">4<", html);

            Call(manager, "ShowSummary", Get<TreeNode>(manager, "m_logsNode").Nodes[0]);
            // A smart list that matches nothing gives this message, with its name HTML-encoded.
            Assert.Contains("The smart list &quot;None&quot; has no data to summarize.", Report("None"));
        }

        [Fact]
        public void ReportKeepsBillingIdsApartAndReadsTheSameTwice()
        {
            string template = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "summaryReport.html");
            File.Copy(Path.Combine(Shared.Bin, "summaryReport.html"), template, true);
            // ReportGenerator is not public, so it is created by reflection.
            object generator = Activator.CreateInstance(typeof(NorvoTo.LogSheet_2_0.Manager.Manager).Assembly.GetType("NorvoTo.LogSheet_2_0.Manager.ReportGenerator"));
            // "A" + "BC" and "AB" + "C" are two rows; A's rows stay together around AB.
            Call(generator, "AddDataRow", "A", "BC", "Plain", 1u, 1u, false);
            Call(generator, "AddDataRow", "AB", "C", "Plain", 2u, 1u, false);
            Call(generator, "AddDataRow", "A", "Letter", "Plain", 4u, 1u, false);

            // Each read gives one Total row for each billing ID.
            for (int read = 0; read < 2; read++)
            {
                string html = (string)generator.GetType().GetProperty("HTML").GetValue(generator);
                Assert.Equal(2, html.Split(new[] { ">Total:<" }, StringSplitOptions.None).Length - 1);
            }
        }

        static string Report(string title)
        {
            // Last takes the newest viewer with that title.
            var viewer = Application.OpenForms.OfType<ReportViewer>().Last(f => f.Text == title);
            string html = viewer.Html;
            viewer.Close();
            return html;
        }
    }
}
