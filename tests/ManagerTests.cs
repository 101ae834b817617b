using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NorvoTo.LogSheet_2_0.Manager;
using NorvoTo.LogSheet_2_0.Manager.CustomControls;
using Xunit;
using static LogSheet.Tests.ManagerHelper;

namespace LogSheet.Tests
{
    /// <summary>
    /// Each test builds the form through Start with seed SQL and reaches private fields and
    /// handlers by name through Get and Call, so renaming one of them in the form breaks a test
    /// only at run time.
    /// </summary>
    public class ManagerTests
    {
        [Fact]
        public void FirstStartOfTheProgramCreatesDatabaseAndDefaultSmartLists()
        {
            // A user of its own: the per-user folders are under a new home.
            string home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // This must match where the program puts its per-user files, which follows from the
            // HOME given to the child process below.
            string user = Path.Combine(home, ".config", "NorvoTo", "logSheet 2.0", "2.0.0.0");

            // UseShellExecute must be false, or the EnvironmentVariables set below are not passed
            // to the child.
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(Shared.Bin, "Manager.exe") + "\"") { UseShellExecute = false };
            // Lets Mono map Windows-style paths and file-name case.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["HOME"] = home;
            using (var manager = Process.Start(info))
            {
                // Polls for up to 100 x 100 ms = 10 s; if core.db never appears the loop just
                // ends, and the file reads below fail instead.
                for (int i = 0; i < 100 && !File.Exists(Path.Combine(user, "core.db")); i++)
                    Thread.Sleep(100);
                // core.db existing does not mean the other files are written yet, so the program
                // gets more time before it is killed.
                Thread.Sleep(2000);
                // Kill gives no orderly shutdown, so only what is already on disk can be asserted.
                manager.Kill();
            }

            string lists = File.ReadAllText(Path.Combine(user, "SmartLists.xml"));
            Assert.Contains("<Name>Today</Name>", lists);
            Assert.Contains("<Condition>Is this month</Condition>", lists);
            Assert.Contains("<Condition>Is previous month</Condition>", lists);
            Assert.Equal(0L, Shared.Scalar(Path.Combine(user, "core.db"), "SELECT COUNT(*) FROM job;"));
            // The first 10 characters of the stamp are the yyyy-MM-dd date, compared with today's
            // UTC date.
            Assert.Equal(DateTime.UtcNow.ToString("yyyy-MM-dd"), Shared.Scalar(Path.Combine(user, "core.db"), "SELECT substr(ids_changed_time_stamp, 1, 10) FROM ids_timestamp;"));
        }

        [Fact]
        public void JobsAndBillingIdsLoadWithTotalPages()
        {
            var manager = Start(Jobs);
            var ds = Get<LogSheet2DataSet>(manager, "dsLS2");

            Assert.Equal("logSheet 2 Manager", manager.Text);
            Assert.Equal(4, ds.job.Rows.Count);
            Assert.Equal(6, ds.job.Select("cups_job_id = 11")[0]["total_pages"]);
            Assert.Equal(3, ds.ids.Rows.Count);
            // Nothing is filtered at start, so the binding source shows every job row.
            Assert.Equal(4, Get<BindingSource>(manager, "bsLogs").Count);
        }

        [Fact]
        public void CommonDatabaseIsOpenedInServerModeAndOpenDbSwitches()
        {
            var manager = Start("");
            manager.CreateDB(CommonDb);
            Exec(CommonDb, "INSERT INTO job (page_count, copy_count) VALUES (9, 1);");
            // An empty DataPath is what makes the next form open the common database and take the
            // server title.
            Settings["DataPath"] = "";

            var server = new NorvoTo.LogSheet_2_0.Manager.Manager();
            Assert.Equal("logSheet 2 Server Manager", server.Text);
            Assert.Equal(1, Get<LogSheet2DataSet>(server, "dsLS2").job.Rows.Count);

            // File > Open DB stores the chosen file and loads it.
            Settings["DataPath"] = UserDb;
            // LoadData rereads DataPath, so the title and rows switch to the user database.
            Call(server, "LoadData");
            Assert.Equal("logSheet 2 Manager", server.Text);
            Assert.Equal(0, Get<LogSheet2DataSet>(server, "dsLS2").job.Rows.Count);
            File.Delete(CommonDb);

            // A file without the tables is not loaded, and the user is told.
            string empty = Path.GetTempFileName();
            Settings["DataPath"] = empty;
            // MessageBoxes counts the boxes shown while the action runs.
            Assert.Equal(1, MessageBoxes(() => Call(server, "LoadData")));
        }

        [Fact]
        public void BillingIdChangesReachTheDatabaseOnClose()
        {
            var manager = Start(Jobs);
            var ds = Get<LogSheet2DataSet>(manager, "dsLS2");

            Call(manager, "tsbNew_Click", null, EventArgs.Empty);
            Call(manager, "tsbNew_Click", null, EventArgs.Empty);
            // A second New click must not add a second default name.
            Assert.Single(ds.ids.Select("txt = 'New Billing ID'"));

            // Dropped lines are trimmed and blank ones skipped, as Import does.
            string file = Path.Combine(Path.GetTempPath(), "dropped ids.txt");
            // ACC1 already exists and the blank lines are skipped, so only Z1 and Z2 are added: 3
            // seeded + 1 new + 2 = 6.
            File.WriteAllText(file, "Z1\nACC1\n Z2 \n\n");
            var data = new DataObject(DataFormats.FileDrop, new[] { file });
            Call(manager, "OnBillingIDDragDrop", null, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            Assert.Equal(6, ds.ids.Rows.Count);
            Assert.Single(ds.ids.Select("txt = 'Z2'"));

            // Dragging selected IDs out writes their names.
            var list = Get<NorvoTo.LogSheet_2_0.Manager.CustomControls.BindingSourceListView>(manager, "dlvBillingIDs");
            // Reading Handle creates the native list view, so that setting Selected on items takes
            // effect.
            Assert.NotEqual(IntPtr.Zero, list.Handle);
            foreach (ListViewItem item in list.Items)
                item.Selected = item.Text == "ACC1";
            // The drag writes "selected ids.txt" into the current directory.
            Directory.SetCurrentDirectory(Path.GetTempPath());
            Call(manager, "dlvBillingIDs_ItemDrag", null, new ItemDragEventArgs(MouseButtons.None));
            Assert.Equal("ACC1", File.ReadAllText(Path.Combine(Path.GetTempPath(), "selected ids.txt")).Trim());

            ds.ids.Select("txt = 'B7'")[0].Delete();
            // Saving happens in OnClosing; calling it directly writes the changes to the database.
            Call(manager, "OnClosing", new System.ComponentModel.CancelEventArgs());

            // 6 rows less the deleted B7 gives 5.
            Assert.Equal(5L, Shared.Scalar(UserDb, "SELECT COUNT(*) FROM ids;"));
            Assert.Equal(1L, Shared.Scalar(UserDb, "SELECT COUNT(*) FROM ids WHERE txt IN ('Z1');"));
            Assert.Equal(0L, Shared.Scalar(UserDb, "SELECT COUNT(*) FROM ids WHERE txt = 'B7';"));
        }

        [Fact]
        public void EmptyOrDuplicateBillingIdNamesAreRefused()
        {
            var manager = Start(Jobs);
            foreach (string text in new[] { "", "B7", "O'Neil" })
            {
                var args = new CustomControls.ValidateTextEventArgs(text);
                Call(manager, "billingIDDialog_ValidateText", null, args);
                // Empty and existing names are refused; the quote in O'Neil must not break the
                // duplicate lookup.
                Assert.Equal(text == "O'Neil", args.Valid);
            }

            // A null label (no change), whitespace and an existing name all cancel the edit.
            foreach (string label in new[] { null, "  ", "ACC1" })
            {
                var edit = new LabelEditEventArgs(0, label);
                Call(manager, "dlvBillingIDs_AfterLabelEdit", null, edit);
                Assert.True(edit.CancelEdit);
            }
        }

        [Fact]
        public void SearchBoxFiltersAndColumnClickSortsBillingIds()
        {
            var manager = Start(Jobs);
            var ids = Get<BindingSource>(manager, "bsBillingIDs");
            var search = Get<NorvoTo.LogSheet_2_0.Manager.CustomControls.ToolStripSearchBox>(manager, "toolStripSearchBox1");

            // The search reacts to the text of its inner box and builds a prefix LIKE filter; ACC1
            // and AX9 match.
            search.SearchBox.Controls[0].Text = "A";
            Assert.Equal("txt LIKE 'A%'", ids.Filter);
            Assert.Equal(2, ids.Count);

            // The first click sorts ascending and the second reverses it.
            Call(manager, "dlvBillingIDs_ColumnClick", null, new ColumnClickEventArgs(0));
            Call(manager, "dlvBillingIDs_ColumnClick", null, new ColumnClickEventArgs(0));
            Assert.Equal("txt DESC", ids.Sort);
            Assert.Equal("AX9", ((DataRowView)ids[0])["txt"]);
            Assert.Equal("txt DESC", Settings["BillingIDSortOrder"]);

            // The next start applies the saved sort.
            var next = new NorvoTo.LogSheet_2_0.Manager.Manager();
            // Only the sort is saved, not the filter, so the next form shows all IDs with B7
            // first.
            Assert.Equal("B7", ((DataRowView)Get<BindingSource>(next, "bsBillingIDs")[0])["txt"]);
        }

        [Fact]
        public void ToolbarGivesSearchBoxRoomAndPutsNewRightOfSplitterWhichIsKept()
        {
            var manager = Start(Jobs);
            manager.Show();
            // The form must be shown and its messages handled before toolbar layout gives real
            // bounds.
            Application.DoEvents();
            var search = Get<NorvoTo.LogSheet_2_0.Manager.CustomControls.ToolStripSearchBox>(manager, "toolStripSearchBox1");
            var split = Get<SplitContainer>(manager, "splitContainer");
            var tsbNew = Get<ToolStripButton>(manager, "tsbNew");
            var bar = Get<ToolStrip>(manager, "toolStrip1");

            // The search box keeps its designer width (208, scaled with the form) at the toolbar's right.
            Assert.InRange(search.Width, 208, bar.Width / 2);
            // Right is X + Width, so the box ends one pixel short of the toolbar's edge.
            Assert.Equal(bar.Width, search.Bounds.Right + 1);
            // New starts at the splitter, not over Import and Export.
            Assert.Equal(split.Panel1.Width, tsbNew.Bounds.X);

            // A moved splitter is kept for the next start.
            split.SplitterDistance = 300;
            manager.Close();
            Assert.Equal(300, Get<SplitContainer>(new NorvoTo.LogSheet_2_0.Manager.Manager(), "splitContainer").SplitterDistance);
        }

        [Fact]
        public void LogColumnsSortAndKeepWidthsInSettings()
        {
            var manager = Start(Jobs);
            var logs = Get<BindingSource>(manager, "bsLogs");
            // The most recently clicked column becomes the first sort key and earlier ones stay
            // behind it; clicking the same column again reverses it.
            Call(manager, "dlvJobs_ColumnClick", null, new ColumnClickEventArgs(4));
            Call(manager, "dlvJobs_ColumnClick", null, new ColumnClickEventArgs(0));
            Call(manager, "dlvJobs_ColumnClick", null, new ColumnClickEventArgs(0));
            Assert.Equal("id DESC,page_count ASC", logs.Sort);
            Assert.Equal("id DESC,page_count ASC", Settings["ColumnSortOrder"]);

            // The next start applies the saved sort.
            var next = new NorvoTo.LogSheet_2_0.Manager.Manager();
            // With id DESC the newest job comes first.
            Assert.Equal(14, ((DataRowView)Get<BindingSource>(next, "bsLogs")[0])["cups_job_id"]);

            var list = Get<NorvoTo.LogSheet_2_0.Manager.CustomControls.BindingSourceListView>(manager, "dlvJobs");
            list.Columns[2].Width = 0;
            // A width change is saved at once, not on close.
            Assert.Equal(0, Settings["LogsDocumentColumnWidth"]);

            // Media after Media Type adds a sort of its own.
            Func<string, int> column = field => list.Columns.Cast<DataColumnHeader>().First(c => c.Field == field).Index;
            Call(manager, "dlvJobs_ColumnClick", null, new ColumnClickEventArgs(column("media_type")));
            Call(manager, "dlvJobs_ColumnClick", null, new ColumnClickEventArgs(column("media")));
            Assert.StartsWith("media ASC,media_type ASC,", logs.Sort);

            // Total Pages keeps its width and place like the other columns.
            DataColumnHeader total = list.Columns[column("total_pages")];
            total.Width = 0;
            Assert.Equal(0, Settings["LogsTotalPagesWidth"]);
            Call(manager, "dlvJobs_ColumnReordered", list, new ColumnReorderedEventArgs(total.DisplayIndex, 0, total));
            Assert.Equal(0, Settings["LogsTotalPagesColumnDisplayOrder"]);
        }

        [Fact]
        public void CheckForUpdatesTellsTheUserWhenTheFeedCannotBeReached()
        {
            var manager = Start("");
            Assert.Equal(1, MessageBoxes(() => Call(manager, "checkForUpdatesToolStripMenuItem_Click", null, EventArgs.Empty)));
        }

        [Fact]
        public void DraggingLogsWritesVisibleColumnsOfTheList()
        {
            var manager = Start(Jobs);
            var list = Get<NorvoTo.LogSheet_2_0.Manager.CustomControls.BindingSourceListView>(manager, "dlvJobs");
            // Only the first three columns stay visible, so only they are written.
            for (int i = 3; i < list.Columns.Count; i++)
                list.Columns[i].Width = 0;
            Directory.SetCurrentDirectory(Path.GetTempPath());

            Call(manager, "tvCriteria_ItemDrag", null, new ItemDragEventArgs(MouseButtons.None, Get<TreeNode>(manager, "m_logsNode")));

            string[] lines = File.ReadAllLines(Path.Combine(Path.GetTempPath(), "logs.csv"));
            // One line per job with no header row.
            Assert.Equal(4, lines.Length);
            Assert.Equal("\"1\",\"11\",\"report.pdf\"", lines[0]);
        }
    }
}
