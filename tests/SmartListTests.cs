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
        static int Shown(NorvoTo.LogSheet_2_0.Manager.Manager manager, int node)
        {
            Call(manager, "NodeSelected", Get<TreeNode>(manager, "m_logsNode").Nodes[node]);
            return Get<BindingSource>(manager, "bsLogs").Count;
        }

        [Fact]
        public void SmartListsFilterTheJobList()
        {
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " +00:00";
            string twoDaysAgo = DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd") + " 08:00:00 +00:00";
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
            Assert.Equal(DateTime.Now.AddDays(-2).Month == DateTime.Now.Month ? 2 : 1, Shown(manager, 5));

            // Deleting a smart list shows all jobs again.
            Call(manager, "tvCriteria_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(Get<TreeNode>(manager, "m_logsNode").Nodes[0], MouseButtons.Left, 1, 0, 0));
            Call(manager, "btnRemove_Click", null, EventArgs.Empty);
            Assert.Equal(6, Get<BindingSource>(manager, "bsLogs").Count);
            Assert.Equal(5, Get<TreeNode>(manager, "m_logsNode").Nodes.Count);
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
            Assert.Single(form.List.Conditions);
            Assert.Single(new SmartListForm(null).List.Conditions);
            form.Close();
        }

        [Fact]
        public void SummaryReportCountsPagesTimesCopies()
        {
            string template = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "summaryReport.html");
            File.Copy(Path.Combine(Shared.Bin, "summaryReport.html"), template, true);
            var manager = Start(Jobs, List("None", "all", "Billing ID", "Is equal to", "nobody"));

            Call(manager, "ShowSummary", Get<TreeNode>(manager, "m_logsNode"));
            string html = Report("Logs");
            // ACC1: A4 Plain 3 x 2 mono, A4 Glossy 1 colour; B7: 5 mono; no billing ID: 2 x 3 colour.
            Assert.Contains("ACC1</span></div></td><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">A4", html);
            Assert.Contains(">Total:</span></div></td><td class=\"tableCellStyle\"><div class=\"style17\"><span class=\"tableRowStyle\">6</span></div></td><td class=\"tableCellStyle\"><div class=\"style17\"><span class=\"tableRowStyle\">1</span></div></td><td class=\"tableCellStyle\"><div class=\"style17\"><span class=\"tableRowStyle\">7<", html);
            Assert.Contains(">Pages:</span></div></td><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">11</span></div></td><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">7</span></div></td><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">18<", html);
            Assert.Contains(">Jobs:</span></div></td><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">2</span></div></td><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">2</span></div></td><td class=\"tableCellStyle\"><div class=\"style16\"><span class=\"tableRowStyle\">4<", html);

            Call(manager, "ShowSummary", Get<TreeNode>(manager, "m_logsNode").Nodes[0]);
            Assert.Contains("The smart list &quot;None&quot; has no data to summarize.", Report("None"));
        }

        static string Report(string title)
        {
            var viewer = Application.OpenForms.OfType<ReportViewer>().Last(f => f.Text == title);
            string html = viewer.Html;
            viewer.Close();
            return html;
        }
    }
}
