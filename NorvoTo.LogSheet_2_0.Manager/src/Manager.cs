/*
 * Runs a desktop manager over a SQLite database of print job records and billing IDs. The
 * constructor picks the database file, creating the per-user one if needed. It then fills a typed
 * dataset, loads saved smart-list filters from XML and builds the navigation tree. Selecting a
 * tree node goes through NodeSelected and SetState, which swap the right-hand panel, set the job
 * BindingSource filter and switch toolbar and menu items. Billing IDs are added, imported, edited
 * and deleted in memory and written back through the ids adapter, while this form never writes job
 * rows back. Exports, drags and summaries read the visible columns and the current filtered view,
 * and column, sort and splitter choices go into settings that the designer code reads back at
 * start.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Data.SQLite;
using System.IO;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml.Serialization;
using NorvoTo.LogSheet_2_0.Manager.CustomControls;
using NorvoTo.LogSheet_2_0.Manager.Properties;
using NorvoTo.LogSheet_2_0.Manager.SmartLists;
using System.Text;
using CustomControls;
using System.ComponentModel;

using System.Drawing;
using NetSparkleUpdater;
using NetSparkleUpdater.SignatureVerifiers;
using NetSparkleUpdater.UI.WPF;

namespace NorvoTo.LogSheet_2_0.Manager
{
    /// <summary>
    /// Main window. It switches between the job list with smart-list filters and the billing ID
    /// list, and keeps column, sort and splitter choices in settings.
    /// </summary>
    public class Manager : Form
    {
        /// <summary>
        /// Chooses which right-hand panel and which toolbar and menu items are active.
        /// </summary>
        private enum State
        {
            /// <summary>
            /// Job list with the smart-list tree; set by NodeSelected for the Logs root and every
            /// smart list node.
            /// </summary>
            Logs,
            /// <summary>
            /// Billing ID list; set when the Billing IDs node is chosen or the billing list gains
            /// or loses focus.
            /// </summary>
            BillingIDs
        }

        /// <summary>
        /// Created by SetupTreeViewNodes and compared by reference in NodeSelected, SetState,
        /// csSmartLists_Opening and the drag handlers to tell the Logs root from smart list nodes.
        /// </summary>
        private BindableTreeNode m_logsNode;
        /// <summary>
        /// Compared by reference to pick out the Billing IDs node; it has no Tag and no context
        /// menu, and ShowSummary and the drop target checks test against it.
        /// </summary>
        private TreeNode m_billingIDsNode;
        /// <summary>
        /// Loaded from SmartLists.xml in the constructor and written back by SaveSmartLists; add,
        /// edit and remove change it together with the tree.
        /// </summary>
        private List<SmartList> m_smartLists;
        /// <summary>
        /// Set by mouse clicks, key-up and form load. Summary, edit and delete act on this node.
        /// </summary>
        private TreeNode m_lastNodeClicked;
        /// <summary>
        /// Read by the import, export, select-all, delete and summary menu handlers to decide which
        /// list they act on.
        /// </summary>
        private State m_state = State.BillingIDs;

        /// <summary>
        /// Null until LoadData reaches its updater setup; later LoadData runs repoint this one
        /// instance instead of creating another.
        /// </summary>
        private SparkleUpdater _sparkle;

        /// <summary>
        /// The order of steps here is fixed by their dependencies: controls, computed column,
        /// database path, data, smart lists, tree, then toolbar sizing.
        /// </summary>
        public Manager()
        {
            // Creates the controls, dataset and adapters, and applies saved widths, display
            // indices, splitter distance and sorts from settings; every step below needs these
            // objects.
            InitializeComponent();

            // Computed column for the job table: with 3 pages and 2 copies, total_pages is 6. It
            // is added before LoadData fills the table, so every loaded row gets the value. The
            // TotalPages header binds to this name.
            dsLS2.job.Columns.Add("total_pages",typeof(int),"page_count * copy_count");

            // Must run before LoadData, because LoadData reads the path this call stores in
            // Settings.Default.DataPath.
            this.GetDatabasePath();
            // LoadData catches its own exceptions, so construction goes on with empty tables if
            // the database cannot be read.
            this.LoadData();

            using (TextReader reader = new StreamReader(Application.UserAppDataPath.Replace("\\" + Application.ProductVersion, "") + "\\SmartLists.xml"))
            {
                m_smartLists = new List<SmartList>();
                // The serializer type is taken from the empty list. The deserialized list then
                // replaces it.
                XmlSerializer serializer = new XmlSerializer(m_smartLists.GetType());
                m_smartLists = (List<SmartList>)serializer.Deserialize(reader);
            }

            // Needs m_smartLists filled, since it builds one child node per saved list.
            this.SetupTreeView();

            // ToolStripManager.Renderer is process-wide, so this affects every tool strip that
            // uses the manager render mode, not only this form's.
            ToolStripManager.Renderer = new ToolStripProfessionalRenderer()
            {
                RoundedEdges = false
            };

            // Each width counts the button plus its left and right margins, the same sums
            // ResizeToolbar uses for these three buttons.
            var import_width = tsbImport.Width + tsbImport.Margin.Left + tsbImport.Margin.Right;
            var export_width = tsbExport.Width + tsbExport.Margin.Left + tsbExport.Margin.Right;
            var summary_width = tsbSummary.Width + tsbSummary.Margin.Left + tsbSummary.Margin.Right;
            // The left pane cannot shrink below the Import, Export and Summary buttons that sit
            // above it, margins included. With the designer sizes that is 47 + 45 + 62 = 154
            // pixels plus margins.
            splitContainer.Panel1MinSize = import_width + export_width + summary_width;
            
            // Runs after the minimum size is set, so the spacer is sized against the final pane
            // width.
            this.ResizeToolbar();
        }

        /// <summary>
        /// Reads the saved path, points both adapters at it, sets the title and update feed for
        /// server or per-user mode, then refills both tables. Called from the constructor, Open DB
        /// and Reload DB, so every step must cope with running again.
        /// </summary>
        private void LoadData()
        {
            // Any exception from the steps below, including the updater setup, ends the method
            // with a message; later steps are then skipped.
            try
            {
                // First set up the databse paths
                string path = Settings.Default.DataPath;
                // The all-users data folder with the version segment removed, made absolute so it
                // can be compared with the database's folder below.
                String common_data_path = Path.GetFullPath(Application.CommonAppDataPath.Replace("\\" + Application.ProductVersion, ""));
                // Connections are replaced before the Fill calls, so Open DB and Reload DB read
                // from the newly chosen file.
                this.SetConnectionStrings(path);

                //Now setup the update check
                string last_folder_in_file_path = Path.GetFullPath(Path.GetDirectoryName(path));
                // The entry assembly's own icon is handed to the WPF update dialogs.
                Icon ico = System.Drawing.Icon.ExtractAssociatedIcon(System.Reflection.Assembly.GetEntryAssembly().ManifestModule.FullyQualifiedName);
                

                // A database whose folder is the all-users product data folder means server mode.
                // The title and update feed are chosen from that. Both sides go through
                // Path.GetFullPath so they compare in the same form. The comparison is an exact,
                // case-sensitive string match.
                if (last_folder_in_file_path == common_data_path)
                {
                    // Overrides whatever title GetDatabasePath set, so the title always follows
                    // the folder of the file actually loaded.
                    this.Text = "logSheet 2 Server Manager";

                    // Server-mode feed; the "server" test below depends on this URL containing
                    // that word.
                    string feedURL = "https://updates.example/logsheet2_server_win_appcast/appcast.xml";

                    // LoadData runs again on Open DB and Reload DB. An existing updater is only
                    // repointed when it is on the other feed. The two feeds are told apart by
                    // "server" appearing in the URL.
                    if (_sparkle != null && !_sparkle.AppCastUrl.Contains("server"))
                    {
                        // The loop is stopped, repointed and restarted, so the next immediate
                        // check reads the server feed.
                        _sparkle.StopLoop();
                        _sparkle.AppCastUrl = feedURL;
                        _sparkle.StartLoop(true);
                    }
                    else if (_sparkle == null)
                    {
                        // Created only once per form. With OnlyVerifySoftwareDownloads, downloaded
                        // installers are checked against the Ed25519 public key. The appcast
                        // itself is not checked.
                        _sparkle = new SparkleUpdater(feedURL, new Ed25519Checker(NetSparkleUpdater.Enums.SecurityMode.OnlyVerifySoftwareDownloads, "ApX7CfbaDk6fRmUjmP4YJBD442sLF5tsl93PG4K1AW4=", "NetSparkle_Ed25519.pub"))
                        {
                            UIFactory = new NetSparkleUpdater.UI.WPF.UIFactory(ico.ToImageSource()),// default is Windows Forms UI
                            RelaunchAfterUpdate = false,
                            CustomInstallerArguments = ""
                        };
                        // StartLoop(true) runs a first check immediately, then keeps checking in
                        // the background.
                        _sparkle.StartLoop(true);
                    }
                }
                else
                {
                    // Any file outside the all-users folder, including one chosen with Open DB,
                    // counts as per-user mode.
                    this.Text = "logSheet 2 Manager";

                    // Per-user feed; it must not contain "server", or the repoint test would treat
                    // it as the server feed.
                    string feedURL = "https://updates.example/logsheet2_win_appcast/appcast.xml";
                    // Mirror of the server branch: an updater still on the server feed is moved to
                    // this feed; one already on it is left running.
                    if (_sparkle != null && _sparkle.AppCastUrl.Contains("server"))
                    {
                        _sparkle.StopLoop();
                        _sparkle.AppCastUrl = feedURL;
                        _sparkle.StartLoop(true);
                    }
                    else if (_sparkle == null)
                    {
                        //Startup the software updater
                        _sparkle = new SparkleUpdater(feedURL, new Ed25519Checker(NetSparkleUpdater.Enums.SecurityMode.OnlyVerifySoftwareDownloads, "ApX7CfbaDk6fRmUjmP4YJBD442sLF5tsl93PG4K1AW4=", "NetSparkle_Ed25519.pub"))
                        {
                            UIFactory = new NetSparkleUpdater.UI.WPF.UIFactory(ico.ToImageSource()),// default is Windows Forms UI
                            RelaunchAfterUpdate = false,
                            CustomInstallerArguments = ""
                        };
                        // As in the server branch, the first check runs immediately.
                        _sparkle.StartLoop(true);
                    }
                }

                // BeginLoadData turns off notifications, index upkeep and constraints while rows
                // load. EndLoadData turns constraints back on and throws if loaded rows break
                // them.
                dsLS2.job.BeginLoadData();
                // ClearBeforeFill is set in the designer, so a reload replaces rows instead of
                // appending them.
                this.jobTableAdapter.Fill(this.dsLS2.job);
                // The computed total_pages column is evaluated for the rows loaded here because it
                // was added before this call.
                dsLS2.job.EndLoadData();

                // The ids table loads after job, so a failure while filling job leaves ids
                // unchanged.
                this.dsLS2.ids.BeginLoadData();
                this.idsTableAdapter.Fill(this.dsLS2.ids);
                this.dsLS2.ids.EndLoadData();
            }
            catch (Exception e)
            {
                // Only the exception message is shown; the form stays open.
                MessageBox.Show("Failed to load the database. (" + e.Message + ").");
                return;
            }
        }

        /// <summary>
        /// Builds one connection string from the given path and hands each adapter a new connection
        /// on it.
        /// </summary>
        private void SetConnectionStrings(string path)
        {
            // The path is quoted so a path containing spaces or ';' stays one value in the
            // connection string.
            string connection_string = "data source=\"" + path + "\"";

            // Each adapter gets its own connection on the same file. Both must be set before Fill
            // or Update.
            this.jobTableAdapter.Connection = new SQLiteConnection(connection_string);
            this.idsTableAdapter.Connection = new SQLiteConnection(connection_string);
        }

        /// <summary>
        /// Looks up the database file path.
        /// </summary>
        private void GetDatabasePath()
        {
            // The database file path.
            string preferred_path = Application.UserAppDataPath.Replace("\\"+Application.ProductVersion, "") + "\\core.db";
            // Neither default path goes through Path.GetFullPath here, so the comparisons below
            // are plain string matches against the saved value.
            String common_data_path = Application.CommonAppDataPath.Replace("\\" + Application.ProductVersion, "") + "\\core.db";

            // A per-user database is always created if missing, even when another path ends up
            // being used.
            if (!File.Exists(preferred_path))
            {
                // If the database doesn't exist, create one.
                CreateDB(preferred_path);
            }

            // Precedence: the saved path if that file exists, then the shared database if present,
            // then the per-user one.
            string path = "";

            // If the path is already set to a valid file path.
            if (Settings.Default.DataPath.Length > 0 && File.Exists(Settings.Default.DataPath))
            {
                path = Settings.Default.DataPath;
                // A saved path that is neither default, such as one picked with Open DB, keeps the
                // designer title until LoadData sets it from the folder.
                if (path == common_data_path)
                {
                    this.Text = "logSheet 2 Server Manager";
                }
                else if (path== preferred_path)
                {
                    this.Text = "logSheet 2 Manager";
                }
            }
            else if (File.Exists(common_data_path))
            {
                // Reached only when the saved path is empty or its file is gone.
                this.Text = "logSheet 2 Server Manager";
                path = common_data_path;
            }
            else
            {
                this.Text = "logSheet 2 Manager";
                // The per-user file exists at this point, since it was created above if missing.
                path = preferred_path;
            }

            // Sets the setting to the database file path.
            Settings.Default.DataPath = path;
            // Persisted so LoadData and later runs open the same file.
            Settings.Default.Save();
        }

        /// <summary>
        /// Creates a new database file.
        /// </summary>
        /// <param name="filePath"></param>
        public void CreateDB(string filePath)
        {
            // Unlike SetConnectionStrings, the path goes into the connection string unquoted.
            var connectionString = "Data Source=" + filePath;
            // CreateFile creates an empty file and replaces any existing one. It is only called
            // here after File.Exists has returned false.
            SQLiteConnection.CreateFile(filePath);

            // A separate, short-lived connection only for building the schema; the adapters get
            // their own connections later.
            SQLiteConnection connection = new SQLiteConnection(connectionString);

            // Opening the connection on the empty file lets the three commands below run in order:
            // ids, job, then the timestamp table with its triggers.
            connection.Open();

            // txt is UNIQUE, so a duplicate billing ID is rejected when the dataset is written
            // back, not only by the in-memory checks.
            new SQLiteCommand("CREATE TABLE ids (id INTEGER PRIMARY KEY AUTOINCREMENT, txt TEXT UNIQUE);", connection).ExecuteNonQuery();
            // Column names match those the job adapter fills and the list view headers bind to;
            // page_count and copy_count feed the computed total_pages column.
            new SQLiteCommand("CREATE TABLE job (id INTEGER PRIMARY KEY AUTOINCREMENT, cups_job_id int, page_count int, copy_count int, page_size_height float, page_size_width float, colour int, job_time_stamp TEXT, duplex int DEFAULT 0, device_uri TEXT, media TEXT, media_type TEXT, device_name TEXT, document_name TEXT, login_name TEXT,  host_name TEXT, app_name TEXT, billing_id TEXT)", connection).ExecuteNonQuery();
            // ids_timestamp holds a single row. The three triggers rewrite it on every insert, txt
            // update or delete in ids, so it records when the billing list last changed.
            new SQLiteCommand("CREATE TABLE ids_timestamp (ids_changed_time_stamp TIMESTAMP); INSERT INTO \"ids_timestamp\" VALUES(strftime(\"%Y-%m-%d %H:%M:%S +0000\",'now')); CREATE TRIGGER update_ids AFTER UPDATE OF txt ON ids BEGIN UPDATE ids_timestamp SET ids_changed_time_stamp = strftime(\"%Y-%m-%d %H:%M:%S +0\",'now'); END; CREATE TRIGGER insert_ids AFTER INSERT ON ids BEGIN UPDATE ids_timestamp SET ids_changed_time_stamp = strftime(\"%Y-%m-%d %H:%M:%S +0\",'now'); END; CREATE TRIGGER delete_ids AFTER DELETE ON ids BEGIN UPDATE ids_timestamp SET ids_changed_time_stamp = strftime(\"%Y-%m-%d %H:%M:%S +0\",'now'); END;", connection).ExecuteNonQuery();

            // Closing releases the file before LoadData opens its own connections on it.
            connection.Close();
        }

        /// <summary>
        /// Reads current sizes, so it must run whenever the left pane width may have changed; the
        /// constructor, Manager_Load and splitContainer_SplitterMoved call it.
        /// </summary>
        private void ResizeToolbar()
        {
            int import_width = this.tsbImport.Width + this.tsbImport.Margin.Left + this.tsbImport.Margin.Right;
            int export_width = this.tsbExport.Width + this.tsbExport.Margin.Left + this.tsbExport.Margin.Right;
            int summary_width = this.tsbSummary.Width + this.tsbSummary.Margin.Left + this.tsbSummary.Margin.Right;
            // The spacer's own width and margins are part of the sum, which is what lets delta
            // settle at 0 once the spacer fills the gap.
            int blank_width = this.tsbBlank.Width + this.tsbBlank.Margin.Left + this.tsbBlank.Margin.Right;

            int btnWidth = import_width +  export_width  + summary_width + blank_width;

            // delta is the room left in the left pane after the four left-hand buttons. It is
            // added to the spacer's left margin so the buttons after it start at the splitter.
            // Example: pane 214, buttons 177 wide including margins, gives delta 37. Because the
            // spacer's current margin is part of the sum, calling this again with no change gives
            // delta 0. A narrower pane gives a negative delta and shrinks the margin.
            int delta = this.splitContainer.Panel1.Width - btnWidth;
            
            // Only the left margin changes; the top, right and bottom margins are kept.
            this.tsbBlank.Margin = new Padding(this.tsbBlank.Margin.Left + delta, this.tsbBlank.Margin.Top, this.tsbBlank.Margin.Right, this.tsbBlank.Margin.Bottom);
        }

        /// <summary>
        /// Runs for every way the form closes, including the Application.Exit in miExit_Click.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // The save below runs even if a Closing handler has set e.Cancel.
            base.OnClosing(e);

            // HasChanges covers the whole dataset, but only the ids table is written back.
            if (dsLS2.HasChanges())
            {
                this.idsTableAdapter.Update(dsLS2.ids);
            }

            // Writes the smart lists in their current tree order.
            this.SaveSmartLists();
            // Persists the widths, display order, sorts and splitter distance that the handlers
            // below keep in Settings.Default without saving.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Serializes the whole list over the file read in the constructor, replacing its contents.
        /// </summary>
        private void SaveSmartLists()
        {
            using (TextWriter writer = new StreamWriter(Application.UserAppDataPath.Replace("\\" + Application.ProductVersion, "") + "\\SmartLists.xml"))
            {
                // The serializer is built from the list's runtime type, the same type the
                // constructor reads back.
                XmlSerializer serializer = new XmlSerializer(m_smartLists.GetType());
                serializer.Serialize(writer, m_smartLists);
            }
        }

        /// <summary>
        /// Images are added before nodes so the indices set on the nodes already point to loaded
        /// images.
        /// </summary>
        private void SetupTreeView()
        {
            this.SetupTreeViewImages();
            this.SetupTreeViewNodes();
        }

        /// <summary>
        /// The tree's default image index 0, set in the designer, relies on this first image being
        /// present.
        /// </summary>
        private void SetupTreeViewImages()
        {
            // Order sets the image indices: 0 is the tree default, 1 is used for smart lists, 2
            // for Billing IDs. Adding or reordering images breaks those indices.
            ilNavi.Images.Add(LS2Manager.SmartFolderSmall);
            ilNavi.Images.Add(LS2Manager.MBiTunesSmartPlaylist);
            ilNavi.Images.Add(LS2Manager.billing_ids);
        }

        private void SetupTreeViewNodes()
        {
            m_logsNode = new BindableTreeNode("Logs");
            // Children get image 1 through these BindableTreeNode properties, as the smart list
            // nodes below do.
            m_logsNode.ChildNodeSelectedImageIndex = 1;
            m_logsNode.ChildNodeImageIndex = 1;
            // The root shares the smart list context menu, so Show Summary works on it; edit and
            // delete are disabled for it when the menu opens.
            m_logsNode.ContextMenuStrip = csSmartLists;
            // Each node's Tag holds its SmartList. Handlers treat a null Tag as the Logs root.
            // Tree children and m_smartLists are kept in the same order.
            foreach (SmartList smartList in m_smartLists)
            {
                // The node text is the list's Name, which EditSmartList updates after an edit.
                BindableTreeNode treeNode = new BindableTreeNode(smartList.Name);
                treeNode.ChildNodeSelectedImageIndex = 1;
                treeNode.ChildNodeImageIndex = 1;
                treeNode.ContextMenuStrip = csSmartLists;
                treeNode.Tag = smartList;
                m_logsNode.Nodes.Add(treeNode);
            }
            // Billing IDs gets no ContextMenuStrip and no Tag.
            m_billingIDsNode = new TreeNode("Billing IDs");
            m_billingIDsNode.SelectedImageIndex = 2;
            m_billingIDsNode.ImageIndex = 2;

            // Logs is added first so it is the first root node.
            this.tvCriteria.Nodes.Add(m_logsNode);
            // Billing IDs is the second root node.
            this.tvCriteria.Nodes.Add(m_billingIDsNode);
        }

        /// <summary>
        /// Wired to File, Exit.
        /// </summary>
        private void miExit_Click(object sender, EventArgs e)
        {
            
            // HasChanges covers every table, but only ids is written back, the same rule as
            // OnClosing.
            if (dsLS2.HasChanges())
            {
                this.idsTableAdapter.Update(dsLS2.ids);
            }

            this.SaveSmartLists();
            Properties.Settings.Default.Save();

            // Runs the same save steps as OnClosing before exiting.
            DialogResult = DialogResult.Cancel;
            // Application.Exit closes the open forms, so the save steps above run before the
            // process ends.
            Application.Exit();
        }

        private void miImport_Click(object sender, EventArgs e)
        {
            // Import only acts in billing state; in Logs state SetState disables the Import button
            // and this does nothing.
            if (m_state == State.BillingIDs) { this.ImportBillingIDs(); return; }
        }

        // Imports the billing ids from a billing ids file.
        private void ImportBillingIDs()
        {
            // If the file to read, was selected
            if (this.openBillingIDsDialog.ShowDialog(this) == DialogResult.OK)
            {
                // New StreamReader to read from the file.
                StreamReader reader = new StreamReader(openBillingIDsDialog.OpenFile());
                // While it hasn't reached the end of the stream.
                while (!reader.EndOfStream)
                {
                    // Reads the next line.
                    string line = reader.ReadLine().Trim();

                    // Lines are trimmed first, so whitespace-only lines are skipped too.
                    // Duplicates are dropped by AddBillingID.
                    if (!String.IsNullOrEmpty(line))
                    {
                        // Add it to the billing ids table.
                        this.AddBillingID(line);
                    }
                }
                // Closing the reader also closes the stream from OpenFile.
                reader.Close();
            }
        }

        // Adds a billing id to the table.
        private void AddBillingID(string line)
        {
            // Create a safe string
            string q = String.Copy(line);
            // If there is a quote, add another quote to emulate an escape character.
            if (q.Contains("'"))
            {
                // DataTable.Select literals are single-quoted, so quotes are doubled: O'Neil
                // becomes 'O''Neil'.
                q = q.Replace("'", "''");
            }

            // An empty result means no current row holds the text, counting rows added but not yet
            // written and not counting rows deleted but not yet written.
            if (dsLS2.ids.Select("txt = '" + q + "'").Length == 0)
            {
                // The unescaped text is stored. The row stays in memory until
                // idsTableAdapter.Update runs on delete, exit or close.
                dsLS2.ids.AddidsRow(line);
            }
        }

        /// <summary>
        /// The same handler serves the File Save item and the Export button.
        /// </summary>
        private void miExport_Click(object sender, EventArgs e)
        {
            if (m_state == State.BillingIDs) { this.ExportBillingIDs(); return; }
            // In Logs state the current filtered view is exported.
            if (m_state == State.Logs) { this.ExportLogs(); return; }
        }

        /// <summary>
        /// Adds the fixed text "New Billing ID", which the user then renames through label edit.
        /// </summary>
        private void tsbNew_Click(object sender, EventArgs e)
        {
            this.AddBillingID();
       }

        #region Billing
        /// <summary>
        /// Sets Valid to false for rejected text and otherwise leaves the argument as it came.
        /// </summary>
        private void billingIDDialog_ValidateText(object sender, ValidateTextEventArgs e)
        {
            // Rejects empty text and text already in the table, with quotes doubled for the Select
            // literal.
            if (e.Text.Length < 1 || (dsLS2.ids.Select("txt = '" + e.Text.Replace("'", "''") + "'").Length != 0))
            {
                e.Valid = false;
            }
        }
        #endregion

        #region Logs
        /// <summary>
        /// Wired to Add Smart List. SmartListForm is given null to start an empty list, and its
        /// List is only read after a non-cancel result.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            SmartListForm listForm = new SmartListForm(null);
            listForm.ShowDialog();

            // A cancelled dialog leaves the lists and the filter unchanged.
            if (listForm.DialogResult == DialogResult.Cancel) { return; }

            // The list and the tree are both appended to, so the new node's index under m_logsNode
            // equals i.
            m_smartLists.Add(listForm.List);
            int i = m_smartLists.Count - 1;

            BindableTreeNode treeNode = new BindableTreeNode(m_smartLists[i].Name);
            treeNode.ChildNodeSelectedImageIndex = 1;
            treeNode.ChildNodeImageIndex = 1;
            treeNode.ContextMenuStrip = csSmartLists;
            // The Tag holds the same list that was just added, which btnRemove and EditSmartList
            // later look up by IndexOf.
            treeNode.Tag = m_smartLists[i];
            m_logsNode.Nodes.Add(treeNode);

            // Selecting the new last node also raises AfterSelect, which applies the same filter
            // through NodeSelected.
            bsLogs.RemoveFilter();
            bsLogs.Filter = m_smartLists[i].GetFilter();
            tvCriteria.SelectedNode = m_logsNode.LastNode;
        }

        /// <summary>
        /// Wired to both Delete Smart List and the context Delete item.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Requires m_lastNodeClicked to be a smart list node. SetState and
            // csSmartLists_Opening disable the delete items for the Logs root.
            m_smartLists.RemoveAt(m_smartLists.IndexOf((SmartList)m_lastNodeClicked.Tag));
            // The list entry goes first, then the node, so list and tree stay the same length.
            m_logsNode.Nodes.Remove(m_lastNodeClicked);
            // After removal the Logs root is the selected and last clicked node, and all jobs are
            // shown again.
            this.tvCriteria.SelectedNode = this.m_logsNode;
            this.m_lastNodeClicked = this.m_logsNode;
            // NodeSelected with the root clears the filter and switches to Logs state.
            this.NodeSelected(m_logsNode);
        }

        #region TreeView
        /// <summary>
        /// Fires for mouse, keyboard and code selection, such as btnAdd setting SelectedNode.
        /// </summary>
        private void tvCriteria_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            this.NodeSelected(node);
        }

        /// <summary>
        /// Central switch between the two panels; summary, context menu, key-up, load and remove
        /// all route through it.
        /// </summary>
        private void NodeSelected(TreeNode node)
        {
            // Billing IDs only swaps the panel, so it returns before the wait cursor is set.
            if (node == m_billingIDsNode)
            {
                this.SetState(State.BillingIDs);
                return;
            }

            // Changing the filter can take a while on a large job table, so the wait cursor covers
            // it.
            Cursor.Current = Cursors.WaitCursor;

            // SetState runs before the filter change, so panel and buttons switch first.
            this.SetState(State.Logs);

            if (node == m_logsNode)
            {
                // RemoveFilter shows every job row.
                bsLogs.RemoveFilter();
            }
            else
            {
                // The Tag cast and GetFilter are guarded; a failure shows a message and keeps the
                // previous filter.
                try
                {
                    SmartList list = (SmartList)node.Tag;
                    // A smart list's filter replaces the previous one outright; filters are not
                    // combined.
                    bsLogs.Filter = list.GetFilter();
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error finding smart list position!" + e.Message);
                }
            }

            // Restored to the arrow, not to the cursor that was showing before.
            Cursor.Current = Cursors.Arrow;
        }
        #endregion

        /// <summary>
        /// Recomputes every state-dependent control from scratch, so calling it again with the same
        /// state just refreshes the enablement.
        /// </summary>
        private void SetState(State state)
        {
            m_state = state;

            // Both panels fill Panel2, and exactly one of them is visible.
            this.pnlBillingID.Visible = (m_state == State.BillingIDs);
            this.pnlLog.Visible = (m_state == State.Logs);

            // Delete depends on focus and selection in the billing list. That is why Enter, Leave
            // and selection changes there all re-run SetState.
            this.tsbDelete.Enabled = (m_state == State.BillingIDs && this.dlvBillingIDs.Focused && this.dlvBillingIDs.SelectedIndices.Count > 0);
            // New, Import and the search box only act on billing IDs, so they are off in Logs
            // state.
            this.tsbNew.Enabled = (m_state == State.BillingIDs);
            this.tsbImport.Enabled = (m_state == State.BillingIDs);
            this.toolStripSearchBox1.Enabled = (m_state == State.BillingIDs);

            // Export only needs some node selected, so it is on in both states.
            this.tsbExport.Enabled = (this.tvCriteria.SelectedNode != null);
            this.miExport.Enabled = this.tsbExport.Enabled;

            // Editing and deleting are only offered for smart list nodes, never for the Logs root.
            this.editSmartListToolStripMenuItem.Enabled = (m_state == State.Logs && this.tvCriteria.SelectedNode != m_logsNode);
            // With the Logs root selected, both smart list items are off even in Logs state.
            this.deleteSmartListToolStripMenuItem.Enabled = (m_state == State.Logs && this.tvCriteria.SelectedNode != m_logsNode);

            // Summary is off in billing state, since ShowSummary does nothing for the Billing IDs
            // node.
            this.tsbSummary.Enabled = (m_state == State.Logs);

            // The File menu shows the disabled log New and Import items or the billing ones,
            // depending on state.
            this.newToolStripMenuItem.Visible = (m_state == State.Logs);
            this.importToolStripMenuItem.Visible = (m_state == State.Logs);
            this.miBillingIDNew.Visible = (m_state == State.BillingIDs);
            this.miBillingIDImport.Visible = (m_state == State.BillingIDs);

            // The File menu summary item follows the toolbar button.
            this.miLogsSummary.Enabled = this.tsbSummary.Enabled;
        }

        /// <summary>
        /// Edits the list on m_lastNodeClicked through SmartListForm and swaps the result into the
        /// list, the node and the filter.
        /// </summary>
        private void EditSmartList(TreeNode node)
        {
            // Acts on m_lastNodeClicked. Returns for nodes without a SmartList tag, such as the
            // Logs root and Billing IDs.
            if( !(m_lastNodeClicked.Tag is SmartList)) { return; }

            // The dialog gets the node's current SmartList to prefill its fields.
            SmartListForm listForm = new SmartListForm(m_lastNodeClicked.Tag);
            listForm.ShowDialog();
            if (listForm.DialogResult == DialogResult.Cancel) { return; }

            // The index must be found before the list entry is replaced, since the Tag still holds
            // the old list.
            int index = m_smartLists.IndexOf((SmartList)m_lastNodeClicked.Tag);
            // Replaced at the same index, so tree order and list order stay matched.
            m_smartLists[index] = listForm.List;

            // Text and Tag are updated so the tree, the list and the filter all show the edited
            // version.
            m_lastNodeClicked.Text = m_smartLists[index].Name;
            m_lastNodeClicked.Tag = m_smartLists[index];
            bsLogs.RemoveFilter();
            bsLogs.Filter = m_smartLists[index].GetFilter();
        }
        #endregion

        #region State
        #region Billing IDs
        private void dlvBillingIDs_Enter(object sender, EventArgs e)
        {
            this.SetState(State.BillingIDs);
        }

        /// <summary>
        /// Leaving the list turns Delete off, since SetState requires the list to have focus.
        /// </summary>
        private void dlvBillingIDs_Leave(object sender, EventArgs e)
        {
            this.SetState(State.BillingIDs);
        }

        private void dlvBillingIDs_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            this.SetState(State.BillingIDs);
        }

        private void bsBillingIDs_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Re-applies the current state so button enablement follows row changes.
            this.SetState(m_state);
        }
        #endregion

        #region Logs
        /// <summary>
        /// Row, filter or sort changes in the job view re-run SetState, for example after a reload.
        /// </summary>
        private void bsLogs_ListChanged(object sender, ListChangedEventArgs e)
        {
            this.SetState(m_state);
        }
        #endregion
        #endregion

        #region Drag Drop
        // Billing IDs (drags to text file)
        private void dlvBillingIDs_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The file is written to the current working directory under a fixed name and replaced
            // on every drag. The drop list gets its full path.
            string dPath = "selected ids";
            // Each selected billing ID becomes one line of the text file.
            StringBuilder sb = new StringBuilder();

            foreach (ListViewItem t in this.dlvBillingIDs.SelectedItems)
            {
                // Sub-item 0 is the billing ID; sub-item 1 is the hidden id column.
                sb.AppendLine(t.SubItems[0].Text);
            }

            // The name becomes "selected ids.txt".
            dPath += ".txt";

            // FileMode.Create truncates an existing file of that name.
            StreamWriter writer = new StreamWriter(new FileStream(dPath, FileMode.Create));
            writer.Write(sb.ToString());
            writer.Close();

            DataObject dataObject = new DataObject();
            StringCollection col = new StringCollection();
            // The relative name is joined to the working directory, which is where FileStream
            // wrote it.
            col.Add(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + dPath);
            dataObject.SetFileDropList(col);
            // Only a left-button drag starts drag-and-drop. The file is written either way.
            if (e.Button == MouseButtons.Left)
            {
                // Move is offered as the effect; the drop target receives the file path from the
                // drop list.
                this.DoDragDrop(dataObject, DragDropEffects.Move);
            }
        }

        // Logs (drags to csv/tsv)
        private void dlvJobs_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Becomes "selected jobs.csv", or "selected jobs.csv.tsv" for tab-separated output.
            string dPath = "selected jobs";
            StringBuilder sb = new StringBuilder();

            // Keyed by DisplayIndex so fields come out in on-screen order. Zero-width columns
            // count as hidden and are left out.
            SortedList<int, string> sl = new SortedList<int, string>();
            foreach (DataColumnHeader header in dlvJobs.Columns)
            {
                if (header.Width > 0)
                {
                    // Display indices in a ListView are distinct, so each visible header gets its
                    // own key.
                    sl.Add(header.DisplayIndex, header.Field);
                }
            }
            char delim = ',';
            dPath += ".csv";

            // Tab-separated only when the last log save used a ".tsv" name. The file is then named
            // "selected jobs.csv.tsv".
            if (!String.IsNullOrEmpty(this.saveLogsDialog.FileName) && this.saveLogsDialog.FileName.EndsWith(".tsv"))
            {
                dPath += ".tsv";
                delim = '\t';
            }

            // Only selected rows are written, in the list view's current order.
            foreach (ListViewItem item in this.dlvJobs.SelectedItems)
            {
                // Items whose Tag is not a DataRowView are skipped.
                DataRowView rowView = item.Tag as DataRowView;
                if (rowView != null)
                {
                    StringBuilder sbl = new StringBuilder();

                    foreach (String field in sl.Values)
                    {
                        sbl.Append("\"");
                        // Values are appended with ToString, so a header's Format, such as the
                        // timestamp's, is not applied.
                        sbl.Append(rowView[field]);
                        sbl.Append("\"");
                        sbl.Append(delim);
                    }

                    // Drops the trailing delimiter, e.g. "\"7\",\"3\"," becomes "\"7\",\"3\"".
                    // This assumes at least one visible column.
                    sbl.Remove(sbl.Length - 1, 1);

                    sb.AppendLine(sbl.ToString());
                }
            }

            // Written to the working directory, replacing the file from any earlier drag.
            StreamWriter writer = new StreamWriter(new FileStream(dPath, FileMode.Create));
            writer.Write(sb.ToString());
            writer.Close();

            DataObject dataObject = new DataObject();
            StringCollection col = new StringCollection();
            col.Add(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + dPath);
            dataObject.SetFileDropList(col);
            if (e.Button == MouseButtons.Left)
            {
                this.DoDragDrop(dataObject, DragDropEffects.Move);
            }
        }

        // Edit Criteria (drags to billing id)
        private void tvCriteria_DragOver(object sender, DragEventArgs e)
        {
            // Files are only accepted over the Billing IDs node. Other data leaves the effect as
            // it was.
            if (e.Data.GetDataPresent("FileDrop"))
            {
                TreeView t = (TreeView)sender;
                // DragEventArgs X and Y are screen coordinates, so they are converted before the
                // hit test.
                Point p = t.PointToClient(new Point(e.X, e.Y));
                if (t.GetNodeAt(p) == m_billingIDsNode) { e.Effect = DragDropEffects.Copy; return; }

                // Files over any other node, or over empty space, are refused.
                e.Effect = DragDropEffects.None;
            }
            return;
        }

        // Billing IDs (drags from text file)
        private void dlvBillingIDs_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("FileDrop"))
            {
                // Any file drop over the list is accepted here; OnBillingIDDragDrop then keeps
                // only .txt files.
                e.Effect = DragDropEffects.Copy;
            }

            return;
        }

        // Billing IDs (drags from text file)
        private void OnBillingIDDragDrop(object sender, DragEventArgs e)
        {
            // Copy is only set by the DragOver handlers, so drops they did not accept are ignored.
            if (e.Effect == DragDropEffects.Copy)
            {
                // Each accepted path is read line by line into AddBillingID, so duplicates within
                // and across files are dropped.
                string[] files = (string[])e.Data.GetData("FileDrop");
                foreach (string path in files)
                {
                    // Only existing files whose names end in lowercase ".txt" are read.
                    if (File.Exists(path) && path.EndsWith(".txt"))
                    {
                        StreamReader reader = new StreamReader(File.OpenRead(path));
                        while (!reader.EndOfStream)
                        {
                            // Trimmed and blank lines skipped, as Import does.
                            string line = reader.ReadLine().Trim();
                            if (!String.IsNullOrEmpty(line))
                                this.AddBillingID(line);
                        }
                        reader.Close();
                    }
                }
            }
        }

        // Edit Criteria (drags to csv/tsv)
        private void tvCriteria_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // A separate BindingSource is used, so the list view's filter and sort are not
            // disturbed. Its rows come in table order.
            string dPath = "ids.txt";
            BindingSource bs = new BindingSource();
            bs.DataSource = this.dsLS2;
            // Dragging the Billing IDs node writes every id, unfiltered, to "ids.txt".
            if (e.Item == m_billingIDsNode) { bs.DataMember = "ids"; }
            else
            {
                // For the Logs root the file is "logs.csv" with every job row.
                dPath = "logs";
                bs.DataMember = "job";
                // The Logs root has a null Tag, so its file is "logs.csv" and has no filter.
                SmartList? smartList = (SmartList?)((TreeNode)e.Item).Tag;
                // Unboxing the Tag into a nullable struct gives null for the root.
                if (smartList != null)
                {
                    // The smart list's name becomes the file name, so a list named Color gives
                    // "Color.csv".
                    dPath = smartList.Value.Name;
                    // The list's own filter is applied to this separate source, whatever node is
                    // selected in the tree.
                    bs.Filter = smartList.Value.GetFilter();
                }
            }

            StringBuilder sb = new StringBuilder();

            if (e.Item == m_billingIDsNode)
            {
                // Rows come in table order, not the billing list's search filter or sort.
                foreach (System.Data.DataRowView view in bs.List)
                {
                    // Index 1 of the ids table is txt.
                    sb.AppendLine(view[1].ToString());
                }
            }
            else
            {
                // Same column choice as the job drag: visible headers in on-screen order.
                SortedList<int, string> sl = new SortedList<int, string>();
                foreach (DataColumnHeader header in dlvJobs.Columns)
                {
                    if (header.Width > 0)
                    {
                        sl.Add(header.DisplayIndex, header.Field);
                    }
                }

                char delim = ',';
                dPath += ".csv";

                // A name ending in "tsv", with or without the dot, switches to tabs here.
                if (!String.IsNullOrEmpty(this.saveLogsDialog.FileName) && this.saveLogsDialog.FileName.EndsWith("tsv"))
                {
                    delim = '\t';
                    dPath += ".tsv";
                }

                foreach (DataRowView view in bs.List)
                {
                    StringBuilder sbl = new StringBuilder();

                    foreach (String field in sl.Values)
                    {
                        sbl.Append("\"");
                        sbl.Append(view[field]);
                        sbl.Append("\"");
                        sbl.Append(delim);
                    }

                    // Drops the trailing delimiter from each row.
                    sbl.Remove(sbl.Length - 1, 1);

                    sb.AppendLine(sbl.ToString());
                }
            }

            // Written to the working directory, replacing any file of the same name.
            StreamWriter writer = new StreamWriter(new FileStream(dPath, FileMode.Create));
            writer.Write(sb.ToString());
            writer.Close();

            DataObject dataObject = new DataObject();
            StringCollection col = new StringCollection();
            col.Add(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + dPath);
            dataObject.SetFileDropList(col);
            if (e.Button == MouseButtons.Left)
            {
                this.DoDragDrop(dataObject, DragDropEffects.Move);
            }
        }

        private void miLogsExport_Click(object sender, EventArgs e)
        {
            this.ExportLogs();
        }
        #endregion

        #region Context Menus
        private void miBillingIDNew_Click(object sender, EventArgs e)
        {
            this.AddBillingID();
        }

        private void miLogsSummary_Click(object sender, EventArgs e)
        {
            // Uses the last clicked node, which can differ from the selected node.
            this.ShowSummary(m_lastNodeClicked);
        }

        private void miBillingIDDelete_Click(object sender, EventArgs e)
        {
            this.DeleteBillingID();
        }

        private void miBillingIDImport_Click(object sender, EventArgs e)
        {
            this.ImportBillingIDs();
        }

        private void miBillingIDExport_Click(object sender, EventArgs e)
        {
            this.ExportBillingIDs();
        }

        #endregion

        #region Global Menu Strip

        /// <summary>
        /// Wired to File, Open DB.
        /// </summary>
        private void miOpen_Click(object sender, EventArgs e)
        {
            //Open a database to work on.
            if(this.openDBDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Stored before LoadData, which reads the path from settings and switches title
                // and feed to match.
                Settings.Default.DataPath = this.openDBDialog.FileName;
                // Saved before LoadData, so the chosen file is also the default on the next start.
                Settings.Default.Save();
                this.LoadData();
            }
        }
        #endregion

        #region Search Box
        private void toolStripSearchBox1_SearchTextChanged(object sender, EventArgs e)
        {
            string filter = this.toolStripSearchBox1.SearchBox.SearchText;
            // Wraps LIKE wildcards and brackets in brackets so they match literally: "50%" becomes
            // "50[%]".
            filter = System.Text.RegularExpressions.Regex.Replace(filter, @"([[\]%*])", "[$1]");
            // Quotes are doubled after bracket escaping, so both rules apply to one input: "a'%"
            // becomes "a''[%]".
            if (filter.Contains("'"))
            {
                filter = filter.Replace("'", "''");
            }
            // Prefix match, e.g. typing "ab" gives "txt LIKE 'ab%'".
            filter = "txt LIKE '" + filter + "%'";
            // An empty search gives "txt LIKE '%'", which matches every non-null txt.
            this.bsBillingIDs.Filter = filter;
        }

        #endregion

        #region ToolStrips
        private void tsbDelete_Click(object sender, EventArgs e)
        {
            this.DeleteBillingID();
        }

        private void tsbSummary_Click(object sender, EventArgs e)
        {
            this.ShowSummary(m_lastNodeClicked);
        }

        private void summaryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowSummary(m_lastNodeClicked);
        }

        /// <summary>
        /// Opens on right-click over any node that carries this menu, that is the Logs root and
        /// every smart list.
        /// </summary>
        private void csSmartLists_Opening(object sender, CancelEventArgs e)
        {
            // A right-click does not change the TreeView selection, so the clicked node is
            // selected here and the menu acts on it.
            this.tvCriteria.SelectedNode = this.m_lastNodeClicked;
            this.NodeSelected(this.m_lastNodeClicked);

            ContextMenuStrip context = (ContextMenuStrip)sender;
            // Same rule as SetState, but checked against the clicked node rather than the
            // selection.
            editToolStripMenuItem.Enabled = (this.m_lastNodeClicked != m_logsNode);
            deleteToolStripMenuItem.Enabled = (this.m_lastNodeClicked != m_logsNode);
        }

        /// <summary>
        /// Set for every mouse button, so a right-click records the node that csSmartLists_Opening
        /// then selects.
        /// </summary>
        private void tvCriteria_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            m_lastNodeClicked = e.Node;
            // A null Tag means the Logs root or Billing IDs, so edit and delete stay off for both.
            this.deleteSmartListToolStripMenuItem.Enabled = m_lastNodeClicked.Tag != null;
            this.editSmartListToolStripMenuItem.Enabled = m_lastNodeClicked.Tag != null;
        }

        private void tvCriteria_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // ShowSummary does nothing for the Billing IDs node.
            this.ShowSummary(e.Node);
        }

        private void tvCriteria_KeyUp(object sender, KeyEventArgs e)
        {
            // Keyboard moves update m_lastNodeClicked so summary, edit and delete follow the
            // keyboard as well.
            this.m_lastNodeClicked = this.tvCriteria.SelectedNode;
            // Runs on every key release, including keys that leave the selection where it was.
            this.NodeSelected(this.m_lastNodeClicked);
        }

        /// <summary>
        /// Wired to both the Edit Smart List item and the context Edit item.
        /// </summary>
        private void btnInfo_Click(object sender, EventArgs e)
        {
            this.deleteSmartListToolStripMenuItem.Enabled = m_lastNodeClicked.Tag != null;
            this.editSmartListToolStripMenuItem.Enabled = m_lastNodeClicked.Tag != null;
            // EditSmartList returns at once for nodes without a SmartList, so the root and Billing
            // IDs are no-ops.
            this.EditSmartList(m_lastNodeClicked);
        }
        #endregion

        #region ListViews
        private void dlvJobs_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // ColumnSortOrder is a comma list used directly as the BindingSource sort, e.g.
            // "page_count ASC,id DESC".
            List<string> columns = new List<string>(Settings.Default.ColumnSortOrder.Split(new char[] { ','}, StringSplitOptions.RemoveEmptyEntries));

            // e.Column is the header's index in the Columns collection, not its display position.
            DataColumnHeader header = dlvJobs.Columns[e.Column];

            // Clicking the column that already sorts first flips its direction. Any other column
            // moves to the front as ASC and its older entry is dropped. Example: "id
            // DESC,page_count ASC" plus a click on Pages gives "page_count ASC,id DESC". A second
            // click gives "page_count DESC,id DESC".
            int index = 0;
            bool is_first = false;
            // Stops at the first entry for the clicked field.
            for ( ; index < columns.Count; index++ )
            {
                // The field is matched with the space before its direction, so "media" does not
                // match "media_type ASC".
                if(columns[index].StartsWith(header.Field + " "))
                {
                    if (index == 0)
                    {
                        if (columns[index].EndsWith("ASC"))
                        {
                            columns[index] = header.Field + " DESC";
                        }
                        else if (columns[index].EndsWith("DESC"))
                        {
                            columns[index] = header.Field + " ASC";
                        }
                        // A first entry with neither suffix is left as it is but still counts as
                        // first, so no second entry is inserted.
                        is_first = true;
                    }
                    else
                    {
                        // The later entry is removed before the ASC entry is put at the front, so
                        // each field appears at most once.
                        columns.RemoveAt(index);
                    }
                    break;
                }
            }

            if (!is_first)
            {
                columns.Insert(0, header.Field + " ASC");
            }

            // sb to build the sort string
            StringBuilder sb = new StringBuilder();
            // Entries are joined with commas and no spaces, the form BindingSource.Sort accepts.
            foreach(string s in columns)
            {
                if(sb.Length > 0)
                {
                    sb.Append(",");
                }
                sb.Append(s);
            }

            if(sb.Length > 0){
                // Setting Sort re-orders bsLogs, which the job list, exports and summaries all
                // read.
                this.bsLogs.Sort = sb.ToString();
            }
            else
            {
                this.bsLogs.RemoveSort();
            }

            // Saved so the designer restores it into bsLogs.Sort on the next start.
            Settings.Default.ColumnSortOrder = sb.ToString();
        }

        /// <summary>
        /// Rebuilds the header order by hand from the old positions and the moved header, then
        /// stores each header's final position in its own setting.
        /// </summary>
        private void dlvJobs_ColumnReordered(object sender, ColumnReorderedEventArgs e)
        {
            // ColumnReordered is raised before the headers take their new places, so every
            // DisplayIndex read here is still the old order. The handler therefore rebuilds the
            // new order by hand and saves that.
            ColumnHeader[] columns = new ColumnHeader[((BindingSourceListView)sender).Columns.Count];
            // Get the current column header order.
            foreach (DataColumnHeader c in ((BindingSourceListView)sender).Columns)
            {
                // Example: moving a header from position 1 to 3 shifts the headers at 2 and 3 down
                // to 1 and 2, then puts the moved header at 3.
                columns[c.DisplayIndex] = c;
            }

            // Swap the display indexes around
            if (e.NewDisplayIndex > e.OldDisplayIndex)
            {
                // Left
                for (int i = e.OldDisplayIndex; i < e.NewDisplayIndex; i++)
                {
                    // Set the old header to the next column
                    columns[i] = columns[i + 1];
                }
            }
            else
            {
                // Right
                for (int i = e.OldDisplayIndex; i > e.NewDisplayIndex; i--)
                {
                    // Set the old header to the prev
                    columns[i] = columns[i - 1];
                }
            }

            // Set the new header 
            columns[e.NewDisplayIndex] = (DataColumnHeader)e.Header;

            // Update the settings
            for (int i = 0; i < columns.Length; i++)
            {
                // Each header's final position goes to its own setting. The designer reads these
                // back as DisplayIndex at startup, so a header left out here keeps its old saved
                // position.
                if (columns[i] == ApplicationColumn)
                {
                    // Every one of the 18 job headers has a branch, so each new position is
                    // stored; the setting names are used as they stand.
                    Settings.Default.LogsApplicationColumnDisplayOrder = i;
                }
                else if (columns[i] == BillingIDLogsColumn)
                {
                    Settings.Default.LogsBillingIDLogsColumnDisplayIndex = i;
                }
                else if (columns[i] == ColourColumn)
                {
                    Settings.Default.LogsColourColumnDisplayOrder = i;
                }
                else if (columns[i] == CopiesColumn)
                {
                    Settings.Default.LogsCopiesColumnDisplayOrder = i;
                }
                else if (columns[i] == DocumentColumn)
                {
                    Settings.Default.LogsDocumentColumnDisplayOrder = i;
                }
                else if (columns[i] == DuplexColumn)
                {
                    Settings.Default.LogsDuplexColumnDisplayOrder = i;
                }
                else if (columns[i] == HostColumn)
                {
                    Settings.Default.LogsHostColumnDisplayOrder = i;
                }
                else if (columns[i] == IDColumn)
                {
                    Settings.Default.LogsIDColumnDisplayOrder = i;
                }
                else if (columns[i] == JobIDColumn)
                {
                    Settings.Default.LogsJobIDColumnDisplayOrder = i;
                }
                else if (columns[i] == LoginColumn)
                {
                    Settings.Default.LogsLoginColumnDisplayOrder = i;
                }
                else if (columns[i] == MediaColumn)
                {
                    Settings.Default.LogsMediaColumnDisplayOrder = i;
                }
                else if (columns[i] == MediaTypeColumn)
                {
                    Settings.Default.LogsMediaTypeColumnDisplayOrder = i;
                }
                else if (columns[i] == PageHeightColumn)
                {
                    Settings.Default.LogsPageHeightColumnDisplayOrder = i;
                }
                else if (columns[i] == PagesColumn)
                {
                    Settings.Default.LogsPagesColumnDisplayOrder = i;
                }
                else if (columns[i] == PageWidthColumn)
                {
                    Settings.Default.LogsPageWidthColumnDisplayOrder = i;
                }
                else if (columns[i] == PrinterColumn)
                {
                    Settings.Default.LogsPrinterColumnDisplayOrder = i;
                }
                else if (columns[i] == TimestampColumn)
                {
                    Settings.Default.LogsTimestampColumnDisplayOrder = i;
                }
                else if (columns[i] == TotalPages)
                {
                    Settings.Default.LogsTotalPagesColumnDisplayOrder = i;
                }
            }
        }

        /// <summary>
        /// Stores the new width of the changed job header in its own setting; OnClosing and miExit
        /// save the settings to disk.
        /// </summary>
        private void dlvJobs_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            // Store the width.
            DataColumnHeader column = ((BindingSourceListView)sender).Columns[e.ColumnIndex];
            // A width of 0 is saved too, which keeps that column out of exports and drags.
            if (column == ApplicationColumn)
            {
                // The designer reads these widths back at start, so a column saved at width 0
                // starts hidden.
                Settings.Default.LogsApplicationColumnWidth = column.Width;
            }
            else if (column == BillingIDLogsColumn)
            {
                Settings.Default.LogsBillingIDLogsColumnWidth = column.Width;
            }
            else if (column == ColourColumn)
            {
                Settings.Default.LogsColourColumnWidth = column.Width;
            }
            else if (column == CopiesColumn)
            {
                Settings.Default.LogsCopiesColumnWidth = column.Width;
            }
            else if (column == DocumentColumn)
            {
                Settings.Default.LogsDocumentColumnWidth = column.Width;
            }
            else if (column == DuplexColumn)
            {
                Settings.Default.LogsDuplexColumnWidth = column.Width;
            }
            else if (column == HostColumn)
            {
                Settings.Default.LogsHostColumnWidth = column.Width;
            }
            else if (column == IDColumn)
            {
                Settings.Default.LogsIDColumnWidth = column.Width;
            }
            else if (column == JobIDColumn)
            {
                Settings.Default.LogsJobIDColumnWidth = column.Width;
            }
            else if (column == LoginColumn)
            {
                Settings.Default.LogsLoginColumnWidth = column.Width;
            }
            else if (column == MediaColumn)
            {
                Settings.Default.LogsMediaColumnWidth = column.Width;
            }
            else if (column == MediaTypeColumn)
            {
                Settings.Default.LogsMediaTypeColumnWidth = column.Width;
            }
            else if (column == PageHeightColumn)
            {
                Settings.Default.LogsPageHeightColumnWidth = column.Width;
            }
            else if (column == PagesColumn)
            {
                Settings.Default.LogsPagesColumnWidth = column.Width;
            }
            else if (column == PageWidthColumn)
            {
                Settings.Default.LogsPageWidthColumnWidth = column.Width;
            }
            else if (column == PrinterColumn)
            {
                Settings.Default.LogsPrinterColumnWidth = column.Width;
            }
            else if (column == TimestampColumn)
            {
                Settings.Default.LogsTimestampColumnWidth = column.Width;
            }
            else if (column == TotalPages)
            {
                Settings.Default.LogsTotalPagesWidth = column.Width;
            }
        }

        /// <summary>
        /// Fires after the user drags the splitter.
        /// </summary>
        private void splitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Keeps the right-hand buttons aligned with the splitter.
            this.ResizeToolbar();
            // The designer's binding does not write the setting under Mono.
            Settings.Default.SplitterDistance = this.splitContainer.SplitterDistance;
        }
        #endregion

        #region Export and Import

        #region Logs
        // Export the logs based on parameters.
        private void ExportLogs()
        {
            // Wired to the export button and File Save in Logs state.
            if (this.saveLogsDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Sort list columns in the order in which they appear in the column headers.
                SortedList<int, string> sl = new SortedList<int, string>();
                // Same column choice as dragging: visible columns in on-screen order.
                foreach (DataColumnHeader header in dlvJobs.Columns)
                {
                    // Columns at width 0 are left out, as in the drag handlers.
                    if (header.Width > 0)
                    {
                        sl.Add(header.DisplayIndex, header.Field);
                    }
                }

                // OpenFile on a SaveFileDialog creates or overwrites the chosen file.
                StreamWriter writer = new StreamWriter(this.saveLogsDialog.OpenFile());
                char delim = ',';
                // .tsv and .txt names get tabs; any other name gets commas.
                if (this.saveLogsDialog.FileName.EndsWith("tsv") || this.saveLogsDialog.FileName.EndsWith("txt"))
                {
                    delim = '\t';
                }

                // Exports the current filtered and sorted view, not the whole table.
                foreach (DataRowView view in this.bsLogs.List)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (String field in sl.Values)
                    {
                        sb.Append("\"");
                        sb.Append(view[field]);
                        sb.Append("\"");
                        sb.Append(delim);
                    }

                    sb.Remove(sb.Length - 1, 1);
                    // WriteLine with a StringBuilder writes the built row followed by a newline.
                    writer.WriteLine(sb);
                }

                writer.Close();
            }
        }
        #endregion

        #region Billing IDs
        private void AddBillingID()
        {
            // Added only if no row holds the text yet, since txt is UNIQUE in the database.
            this.AddBillingID("New Billing ID");
        }

        /// <summary>
        /// Asks first, then deletes every selected billing ID and writes the ids table back
        /// straight away.
        /// </summary>
        private void DeleteBillingID()
        {
            if (MessageBox.Show(this, "Do you really wish to delete the selected billing IDs?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                // Layout is suspended while rows are removed and resumed after the database write.
                this.dlvBillingIDs.SuspendLayout();

                // SelectedItems reflects the list's live selection, so it is copied into rows
                // before any delete.
                ListView.SelectedListViewItemCollection billingids = this.dlvBillingIDs.SelectedItems;
                List<LogSheet2DataSet.idsRow> rows = new List<LogSheet2DataSet.idsRow>();

                // Delete the selections from the database if updated.
                foreach (object o in billingids)
                {
                    // Each list item's Tag is the DataRowView it shows; its Row is cast to the
                    // typed ids row.
                    LogSheet2DataSet.idsRow row = (LogSheet2DataSet.idsRow)((DataRowView)((ListViewItem)o).Tag).Row;
                    rows.Add(row);
                }

                // Rows are gathered before any delete, because deleting changes the bound list
                // behind SelectedItems.
                foreach (LogSheet2DataSet.idsRow row in rows)
                {
                    // Delete detaches a row that was added and never written, and marks any other
                    // row Deleted for Update.
                    row.Delete();
                }
                // Try to update the database
                try
                {
                    // Update also writes earlier pending adds and edits to ids. On failure a
                    // message is shown and the rows stay pending in the dataset.
                    this.idsTableAdapter.Update(dsLS2.ids);
                }
                catch (Exception e)
                {
                    // The full exception text is shown, not only the message.
                    MessageBox.Show("Failed to update data base. (" + e.ToString() + ").");
                }

                this.dlvBillingIDs.ResumeLayout();
            }
        }

        // Export the billing ids from the table.
        private void ExportBillingIDs()
        {
            // Wired to billing export from the toolbar and File Save in billing state.
            SaveFileDialog sd = new SaveFileDialog();
            sd.DefaultExt = "txt";
            sd.Filter = "Text (*.txt)|*.txt";
            sd.RestoreDirectory = true;
            // A fresh dialog is used each time, but it starts in the designer dialog's folder.
            sd.InitialDirectory = this.saveBillingIDsDialog.InitialDirectory;
            sd.Title = "Save Billing IDs as";
            if (sd.ShowDialog(this) == DialogResult.OK)
            {
                StreamWriter writer = new StreamWriter(sd.OpenFile());
                // Rows come in the billing list's current sort, within the search filter.
                foreach (DataRowView view in this.bsBillingIDs.List)
                {
                    // Writes txt for the rows the search filter currently shows.
                    writer.WriteLine(view[1]);
                }
                // Closing the writer also closes the stream from OpenFile.
                writer.Close();
            }
        }
        #endregion

        #endregion

        #region BillingIDs Events
        // This happens when the user finishes editing the label.
        private void dlvBillingIDs_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // If the new label is null, the editing should be aborted.
            if (e.Label == null)
            {
                // Label is null when the edit is cancelled.
                e.CancelEdit = true;
                return;
            }

            // If the new label trims to empty, the editing should be aborted.
            if (e.Label.Trim().Length == 0)
            {
                // A label of only spaces is refused, although a label with surrounding spaces is
                // kept as typed.
                e.CancelEdit = true;
                return;
            }

            // Create a safe string
            string q = String.Copy(e.Label);
            // If there is a quote, add another quote to emulate an escape character.
            if (q.Contains("'"))
            {
                // Escaped the same way as in AddBillingID, so both checks treat quotes alike.
                q = q.Replace("'", "''");
            }

            // If the label already exists.
            if (this.dsLS2.ids.Select("txt = '" + q + "'").Length > 0)
            {
                // They might not have changed the label.
                e.CancelEdit = true;
                return;
            }
            
            // Otherwise they did change it and we'll allow it.
        }

        // If the user double clicks an item.
        private void dlvBillingIDs_ItemActivate(object sender, EventArgs e)
        {
            // The sender is the billing list, the only list wired to this handler.
            ListView lv = sender as ListView;

            // If it is a single selection list view, then begin editing.
            if (lv.SelectedItems.Count == 1)
            {
                // Only a single selection starts an edit.
                lv.SelectedItems[0].BeginEdit();
            }
        }

        // If edit should be clicked.
        private void editToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Same single-selection rule as double-click editing.
            if (this.dlvBillingIDs.SelectedItems.Count == 1)
            {
                this.dlvBillingIDs.SelectedItems[0].BeginEdit();
            }
        }

        // if delete should be clicked.
        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
            this.DeleteBillingID();
        }

        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.AddBillingID();
        }

        private void cmEditBillingID_Opening(object sender, CancelEventArgs e)
        {
            // Delete works on any selection; edit needs exactly one item.
            this.deleteIDToolStripMenuItem.Enabled = this.dlvBillingIDs.SelectedItems.Count > 0;
            // Runs each time the billing context menu opens, so the enablement follows the current
            // selection.
            this.editIDToolStripMenuItem.Enabled = this.dlvBillingIDs.SelectedItems.Count == 1;
        }

        private void dlvBillingIDs_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Only the visible name column sorts; clicks on the hidden id column are ignored.
            if (e.Column == BillingIDNameColumn.Index)
            {
                // Clicks cycle through no sort, then txt ASC, txt DESC, txt ASC again. The result
                // is saved and restored into bsBillingIDs.Sort at startup.
                if(bsBillingIDs.Sort == null || bsBillingIDs.Sort.Length == 0)
                {
                    bsBillingIDs.Sort = "txt ASC";
                }
                else if(bsBillingIDs.Sort == "txt ASC")
                {
                    bsBillingIDs.Sort = "txt DESC";
                }
                else
                {
                    // Any other sort, including one from an older setting, goes back to ascending.
                    bsBillingIDs.Sort = "txt ASC";
                }
                // Kept only in memory here; OnClosing and miExit save it to disk.
                Settings.Default.BillingIDSortOrder = bsBillingIDs.Sort;

            }
        }
        #endregion

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About aboutDialog = new About();
            aboutDialog.ShowDialog();
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Select all acts on the list in front: billing IDs or the filtered jobs.
            if (m_state == State.BillingIDs)
            {
                foreach (ListViewItem item in dlvBillingIDs.Items)
                {
                    // Each selection change raises ItemSelectionChanged, which re-runs SetState.
                    item.Selected = true;
                }
            }
            else
            {
                foreach (ListViewItem item in dlvJobs.Items)
                {
                    item.Selected = true;
                }
            }
        }

        private void deleteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Delete only acts on billing IDs; in Logs state the key does nothing.
            if (m_state == State.BillingIDs)
            {
                this.DeleteBillingID();
            }
        }

        /// <summary>
        /// This is meant to paste new billing IDs into the table.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Builds a summary report for one tree node: applies its filter, feeds every job in the
        /// view to ReportGenerator, adds the smart list conditions, then opens the HTML in a
        /// viewer.
        /// </summary>
        private void ShowSummary(TreeNode node)
        {
            // Billing IDs has no jobs to summarise, so nothing happens for it.
            if (node != this.m_billingIDsNode)
            {
                // Applies the node's filter, so bsLogs.List holds exactly that node's jobs.
                this.NodeSelected(node);

                // Fed one row at a time, then given the list name and conditions before its HTML
                // is read.
                ReportGenerator generator = new ReportGenerator();

                string billing_id = null;
                string media = null;
                string media_type = null;
                uint pages = 0;
                uint copies = 0;
                int is_color = 0;

                // Iterates the view after NodeSelected has applied the filter, in bsLogs's current
                // sort order.
                foreach (System.Data.DataRowView view in bsLogs.List)
                {
                    try
                    {
                        // Typed row properties throw on null columns, so each field falls back to
                        // a default. Defaults: billing ID "", media "Letter", media type
                        // "Unspecified", pages 1, copies 1, is_color 1.
                        billing_id = view.Row.GetType().GetProperty("billing_id").GetValue(view.Row, null) as String ?? "None";
                    }
                    catch
                    {
                        // A failure to read the column gives the empty string, while a value that
                        // is not a string gives "None".
                        billing_id = "";
                    }

                    try{
                        media = view.Row.GetType().GetProperty("media").GetValue(view.Row, null) as String;
                    }
                    catch
                    {
                        media = "Letter";
                    }

                    try
                    {
                        media_type = view.Row.GetType().GetProperty("media_type").GetValue(view.Row, null) as String;
                    }
                    catch
                    {
                        media_type = "Unspecified";
                    }

                    try
                    {
                        // The value is unboxed as Int32 and then cast to uint.
                        pages = (uint)(Int32)view.Row.GetType().GetProperty("page_count").GetValue(view.Row, null);
                    }
                    catch
                    {
                        pages = 1;
                    }

                    try
                    {
                        // A colour value of 1 gives true and any other value false. A null colour
                        // counts as true.
                        is_color = ((Int32)view.Row.GetType().GetProperty("colour").GetValue(view.Row, null)) == 1 ? 1 : 0;
                    }
                    catch
                    {
                        is_color = 1;
                    }

                    try
                    {
                        // Same unboxing as pages.
                        copies = (uint)((Int32)view.Row.GetType().GetProperty("copy_count").GetValue(view.Row, null));
                    }
                    catch
                    {
                        copies = 1;
                    }

                    // Convert.ToBoolean turns 1 into true and 0 into false.
                    generator.AddDataRow(billing_id, media, media_type, pages, copies, Convert.ToBoolean(is_color));
                }

                // The report title is the node text, "Logs" for the root.
                generator.SmartListName = node.Text;

                // The root has no Tag, so its report gets a name but no query.
                if (node.Tag != null)
                {
                    SmartList list = (SmartList)node.Tag;
                    List<string> filters = new List<string>();

                    foreach (SmartListCondition condition in list.Conditions)
                    {
                        // Condition and value are lowercased, e.g. key "media", condition "Is",
                        // value "A4" gives "media is a4".
                        filters.Add(condition.Key + " " + condition.Condition.ToLower() + " " + condition.Value.ToLower());
                    }

                    // The list's Operator is passed as it is, together with the lowercased
                    // condition strings.
                    generator.Query(list.Operator, filters);
                }

                // The viewer is shown modeless, so several reports can be open at once.
                ReportViewer viewer = new ReportViewer(generator.HTML, node.Text);
                viewer.Show();
            }
        }

        /// <summary>
        /// Wired to File, Show Summary. It uses the tree's selection, while the toolbar button uses
        /// the last clicked node.
        /// </summary>
        private void miLogsSummary_Click_1(object sender, EventArgs e)
        {
            if(this.m_state == State.Logs)
                this.ShowSummary(this.tvCriteria.SelectedNode);
        }

        private void reloadDBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Re-reads the saved path, so the same file is refilled and the title and feed are
            // worked out again.
            this.LoadData();
        }

        private void Manager_Load(object sender, EventArgs e)
        {
            // m_state starts as BillingIDs; this switches to Logs with no filter. It also makes
            // m_lastNodeClicked non-null for the handlers that read it.
            this.tvCriteria.SelectedNode = this.m_logsNode;
            // Set before NodeSelected because SetState and the summary handlers read it.
            this.m_lastNodeClicked = this.m_logsNode;
            this.NodeSelected(m_lastNodeClicked);

            // Under Mono the left pane has no width yet in the constructor, so the spacer is sized
            // again once the form is laid out.
            this.ResizeToolbar();
        }

        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The manual is looked up next to the executable.
            try
            {
                // Any error opening the manual is ignored.
                Help.ShowHelp(ActiveForm, Application.StartupPath + "\\logSheet 2 User Manual.pdf");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Wired to Help, Check for Updates.
        /// </summary>
        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // _sparkle is still null if LoadData failed before creating it. The error is
                // then shown to the user.
                _sparkle.CheckForUpdatesAtUserRequest();
            }
            catch (Exception ex)
            {
                // Only the exception message is shown.
                MessageBox.Show(ex.Message);
            }
        }
        #region Windows Form Designer
        /// <summary>
        /// Holds components created with this container, such as the image list, context menus and
        /// binding sources, so Dispose can release them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing is false when called from a finalizer, and managed components are then
            // left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Manager));
            this.msMainMenu = new System.Windows.Forms.MenuStrip();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem();
            this.openDBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reloadDBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miBillingIDNew = new System.Windows.Forms.ToolStripMenuItem();
            this.miBillingIDImport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.miLogsSummary = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.miExit = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbImport = new System.Windows.Forms.ToolStripButton();
            this.tsbExport = new System.Windows.Forms.ToolStripButton();
            this.tsbSummary = new System.Windows.Forms.ToolStripButton();
            this.tsbBlank = new System.Windows.Forms.ToolStripButton();
            this.tsbNew = new System.Windows.Forms.ToolStripButton();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSearchBox1 = new NorvoTo.LogSheet_2_0.Manager.CustomControls.ToolStripSearchBox();
            this.ilNavi = new System.Windows.Forms.ImageList(this.components);
            this.cmEditBillingID = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.editIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveBillingIDsDialog = new System.Windows.Forms.SaveFileDialog();
            this.openBillingIDsDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveLogsDialog = new System.Windows.Forms.SaveFileDialog();
            this.csSmartLists = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.summaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDBDialog = new System.Windows.Forms.OpenFileDialog();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.addSmartListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editSmartListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteSmartListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tvCriteria = new System.Windows.Forms.TreeView();
            this.pnlLog = new System.Windows.Forms.Panel();
            this.dlvJobs = new NorvoTo.LogSheet_2_0.Manager.CustomControls.BindingSourceListView();
            this.bsLogs = new System.Windows.Forms.BindingSource(this.components);
            this.dsLS2 = new NorvoTo.LogSheet_2_0.Manager.LogSheet2DataSet();
            this.IDColumn = new NorvoTo.LogSheet_2_0.Manager.CustomControls.DataColumnHeader();
            this.JobIDColumn = new NorvoTo.LogSheet_2_0.Manager.CustomControls.DataColumnHeader();
            this.DocumentColumn = new NorvoTo.LogSheet_2_0.Manager.CustomControls.DataColumnHeader();
            this.PrinterColumn = new NorvoTo.LogSheet_2_0.Manager.CustomControls.DataColumnHeader();
            this.PagesColumn = new NorvoTo.LogSheet_2_0.Manager.CustomControls.DataColumnHeader();
            this.CopiesColumn = new NorvoTo.LogSheet_2_0.Manager.CustomControls.DataColumnHeader();
            this.TotalPages = new NorvoTo.LogSheet_2_0.Manager.CustomControls.DataColumnHeader();
            this.PageHeightColumn = new NorvoTo.LogSheet_2_0.Manager.CustomControls.DataColumnHeader();
            this.PageWidthColumn = new NorvoTo.LogSheet_2_0.Manager.CustomControls.DataColumnHeader();
            this.ColourColumn = new NorvoTo.LogSheet_2_0.Manager.CustomControls.DataColumnHeader();
            this.DuplexColumn = new NorvoTo.LogSheet_2_0.Manager.CustomControls.DataColumnHeader();
            this.BillingIDLogsColumn = new NorvoTo.LogSheet_2_0.Manager.CustomControls.DataColumnHeader();
            this.TimestampColumn = new NorvoTo.LogSheet_2_0.Manager.CustomControls.DataColumnHeader();
            this.MediaColumn = new NorvoTo.LogSheet_2_0.Manager.CustomControls.DataColumnHeader();
            this.MediaTypeColumn = new NorvoTo.LogSheet_2_0.Manager.CustomControls.DataColumnHeader();
            this.LoginColumn = new NorvoTo.LogSheet_2_0.Manager.CustomControls.DataColumnHeader();
            this.HostColumn = new NorvoTo.LogSheet_2_0.Manager.CustomControls.DataColumnHeader();
            this.ApplicationColumn = new NorvoTo.LogSheet_2_0.Manager.CustomControls.DataColumnHeader();
            this.pnlBillingID = new System.Windows.Forms.Panel();
            this.dlvBillingIDs = new NorvoTo.LogSheet_2_0.Manager.CustomControls.BindingSourceListView();
            this.bsBillingIDs = new System.Windows.Forms.BindingSource(this.components);
            this.BillingIDNameColumn = new NorvoTo.LogSheet_2_0.Manager.CustomControls.DataColumnHeader();
            this.BillingIDColumn = new NorvoTo.LogSheet_2_0.Manager.CustomControls.DataColumnHeader();
            this.idsTableAdapter = new NorvoTo.LogSheet_2_0.Manager.LogSheet2DataSetTableAdapters.idsTableAdapter();
            this.jobTableAdapter = new NorvoTo.LogSheet_2_0.Manager.LogSheet2DataSetTableAdapters.jobTableAdapter();
            this.msMainMenu.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.cmEditBillingID.SuspendLayout();
            this.csSmartLists.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.pnlLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsLogs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsLS2)).BeginInit();
            this.pnlBillingID.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsBillingIDs)).BeginInit();
            this.SuspendLayout();
            // 
            // msMainMenu
            // 
            this.msMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.editToolStripMenuItem1,
            this.helpToolStripMenuItem});
            this.msMainMenu.Location = new System.Drawing.Point(0, 0);
            this.msMainMenu.Name = "msMainMenu";
            this.msMainMenu.Size = new System.Drawing.Size(957, 24);
            this.msMainMenu.TabIndex = 0;
            this.msMainMenu.Text = "menuStrip1";
            // 
            // miFile
            // 
            this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openDBToolStripMenuItem,
            this.reloadDBToolStripMenuItem,
            this.toolStripSeparator1,
            this.miExport,
            this.toolStripMenuItem5,
            this.newToolStripMenuItem,
            this.importToolStripMenuItem,
            this.miBillingIDNew,
            this.miBillingIDImport,
            this.toolStripMenuItem6,
            this.miLogsSummary,
            this.toolStripMenuItem1,
            this.miExit});
            this.miFile.Name = "miFile";
            this.miFile.Size = new System.Drawing.Size(37, 20);
            this.miFile.Text = "&File";
            // 
            // openDBToolStripMenuItem
            // 
            this.openDBToolStripMenuItem.Name = "openDBToolStripMenuItem";
            this.openDBToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openDBToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.openDBToolStripMenuItem.Text = "&Open DB";
            this.openDBToolStripMenuItem.Click += new System.EventHandler(this.miOpen_Click);
            // 
            // reloadDBToolStripMenuItem
            // 
            this.reloadDBToolStripMenuItem.Name = "reloadDBToolStripMenuItem";
            this.reloadDBToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.reloadDBToolStripMenuItem.Text = "&Reload DB";
            this.reloadDBToolStripMenuItem.Click += new System.EventHandler(this.reloadDBToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(195, 6);
            // 
            // miExport
            // 
            this.miExport.Name = "miExport";
            this.miExport.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.miExport.Size = new System.Drawing.Size(198, 22);
            this.miExport.Text = "&Save";
            this.miExport.Click += new System.EventHandler(this.miExport_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(195, 6);
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Enabled = false;
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.newToolStripMenuItem.Text = "&New";
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.Enabled = false;
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.importToolStripMenuItem.Text = "&Import";
            // 
            // miBillingIDNew
            // 
            this.miBillingIDNew.Name = "miBillingIDNew";
            this.miBillingIDNew.Size = new System.Drawing.Size(198, 22);
            this.miBillingIDNew.Text = "&New Billing ID...";
            this.miBillingIDNew.Click += new System.EventHandler(this.miBillingIDNew_Click);
            // 
            // miBillingIDImport
            // 
            this.miBillingIDImport.Name = "miBillingIDImport";
            this.miBillingIDImport.Size = new System.Drawing.Size(198, 22);
            this.miBillingIDImport.Text = "&Import Billing IDs...";
            this.miBillingIDImport.Click += new System.EventHandler(this.miBillingIDImport_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(195, 6);
            // 
            // miLogsSummary
            // 
            this.miLogsSummary.Name = "miLogsSummary";
            this.miLogsSummary.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.miLogsSummary.Size = new System.Drawing.Size(198, 22);
            this.miLogsSummary.Text = "&Show Summary";
            this.miLogsSummary.Click += new System.EventHandler(this.miLogsSummary_Click_1);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(195, 6);
            // 
            // miExit
            // 
            this.miExit.Name = "miExit";
            this.miExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.miExit.Size = new System.Drawing.Size(198, 22);
            this.miExit.Text = "E&xit";
            this.miExit.Click += new System.EventHandler(this.miExit_Click);
            // 
            // editToolStripMenuItem1
            // 
            this.editToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem1,
            this.toolStripSeparator2,
            this.selectAllToolStripMenuItem});
            this.editToolStripMenuItem1.Name = "editToolStripMenuItem1";
            this.editToolStripMenuItem1.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem1.Text = "Edit";
            // 
            // deleteToolStripMenuItem1
            // 
            this.deleteToolStripMenuItem1.Name = "deleteToolStripMenuItem1";
            this.deleteToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.deleteToolStripMenuItem1.Size = new System.Drawing.Size(164, 22);
            this.deleteToolStripMenuItem1.Text = "Delete";
            this.deleteToolStripMenuItem1.Click += new System.EventHandler(this.deleteToolStripMenuItem1_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(161, 6);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.selectAllToolStripMenuItem.Text = "Select All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentsToolStripMenuItem,
            this.toolStripMenuItem4,
            this.aboutToolStripMenuItem,
            this.checkForUpdatesToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // contentsToolStripMenuItem
            // 
            this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
            this.contentsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.contentsToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.contentsToolStripMenuItem.Text = "Contents";
            this.contentsToolStripMenuItem.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(208, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F1)));
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.aboutToolStripMenuItem.Text = "&About logSheet 2";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            this.checkForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.checkForUpdatesToolStripMenuItem.Text = "Check for Updates...";
            this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbImport,
            this.tsbExport,
            this.tsbSummary,
            this.tsbBlank,
            this.tsbNew,
            this.tsbDelete,
            this.toolStripSearchBox1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(957, 54);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbImport
            // 
            this.tsbImport.Image = global::NorvoTo.LogSheet_2_0.Manager.LS2Manager.import1;
            this.tsbImport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbImport.Name = "tsbImport";
            this.tsbImport.Size = new System.Drawing.Size(47, 51);
            this.tsbImport.Text = "Import";
            this.tsbImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbImport.ToolTipText = "Import";
            this.tsbImport.Click += new System.EventHandler(this.miImport_Click);
            // 
            // tsbExport
            // 
            this.tsbExport.Image = global::NorvoTo.LogSheet_2_0.Manager.LS2Manager.export;
            this.tsbExport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new System.Drawing.Size(45, 51);
            this.tsbExport.Text = "Export";
            this.tsbExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbExport.Click += new System.EventHandler(this.miExport_Click);
            // 
            // tsbSummary
            // 
            this.tsbSummary.Image = global::NorvoTo.LogSheet_2_0.Manager.LS2Manager.insp_chart_popup_pie;
            this.tsbSummary.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbSummary.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSummary.Name = "tsbSummary";
            this.tsbSummary.Size = new System.Drawing.Size(62, 51);
            this.tsbSummary.Text = "Summary";
            this.tsbSummary.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsbSummary.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbSummary.Click += new System.EventHandler(this.tsbSummary_Click);
            // 
            // tsbBlank
            // 
            this.tsbBlank.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbBlank.Enabled = false;
            this.tsbBlank.Image = ((System.Drawing.Image)(resources.GetObject("tsbBlank.Image")));
            this.tsbBlank.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBlank.Name = "tsbBlank";
            this.tsbBlank.Size = new System.Drawing.Size(23, 51);
            // 
            // tsbNew
            // 
            this.tsbNew.Image = global::NorvoTo.LogSheet_2_0.Manager.LS2Manager.Add;
            this.tsbNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.Size = new System.Drawing.Size(36, 51);
            this.tsbNew.Text = "New";
            this.tsbNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbNew.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // tsbDelete
            // 
            this.tsbDelete.Image = global::NorvoTo.LogSheet_2_0.Manager.LS2Manager.Remove;
            this.tsbDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(44, 51);
            this.tsbDelete.Text = "Delete";
            this.tsbDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbDelete.Click += new System.EventHandler(this.tsbDelete_Click);
            // 
            // toolStripSearchBox1
            // 
            this.toolStripSearchBox1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSearchBox1.BackColor = System.Drawing.Color.Transparent;
            this.toolStripSearchBox1.Name = "toolStripSearchBox1";
            this.toolStripSearchBox1.Size = new System.Drawing.Size(208, 51);
            this.toolStripSearchBox1.Text = "toolStripSearchBox1";
            this.toolStripSearchBox1.SearchTextChanged += new System.EventHandler(this.toolStripSearchBox1_SearchTextChanged);
            // 
            // ilNavi
            // 
            this.ilNavi.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.ilNavi.ImageSize = new System.Drawing.Size(16, 16);
            this.ilNavi.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // cmEditBillingID
            // 
            this.cmEditBillingID.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.toolStripMenuItem7,
            this.editIDToolStripMenuItem,
            this.deleteIDToolStripMenuItem});
            this.cmEditBillingID.Name = "cmEditBillingID";
            this.cmEditBillingID.Size = new System.Drawing.Size(108, 76);
            this.cmEditBillingID.Opening += new System.ComponentModel.CancelEventHandler(this.cmEditBillingID_Opening);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.addToolStripMenuItem.Text = "&New";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(104, 6);
            // 
            // editIDToolStripMenuItem
            // 
            this.editIDToolStripMenuItem.Name = "editIDToolStripMenuItem";
            this.editIDToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.editIDToolStripMenuItem.Text = "&Edit";
            this.editIDToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem1_Click);
            // 
            // deleteIDToolStripMenuItem
            // 
            this.deleteIDToolStripMenuItem.Name = "deleteIDToolStripMenuItem";
            this.deleteIDToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.deleteIDToolStripMenuItem.Text = "&Delete";
            this.deleteIDToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem8_Click);
            // 
            // saveBillingIDsDialog
            // 
            this.saveBillingIDsDialog.DefaultExt = "txt";
            this.saveBillingIDsDialog.Filter = "Text (*.txt)|*.txt";
            this.saveBillingIDsDialog.RestoreDirectory = true;
            this.saveBillingIDsDialog.Title = "Save Text File";
            // 
            // openBillingIDsDialog
            // 
            this.openBillingIDsDialog.DefaultExt = "*.txt";
            this.openBillingIDsDialog.Filter = "Text (*.txt)|*.txt";
            this.openBillingIDsDialog.RestoreDirectory = true;
            // 
            // saveLogsDialog
            // 
            this.saveLogsDialog.Filter = "Comma Separated Values (*.csv)|*.csv|Tab Separated Values (.tsv)|*.tsv";
            this.saveLogsDialog.RestoreDirectory = true;
            // 
            // csSmartLists
            // 
            this.csSmartLists.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.summaryToolStripMenuItem,
            this.editToolStripMenuItem,
            this.toolStripMenuItem3,
            this.deleteToolStripMenuItem});
            this.csSmartLists.Name = "csSmartLists";
            this.csSmartLists.Size = new System.Drawing.Size(158, 76);
            this.csSmartLists.Opening += new System.ComponentModel.CancelEventHandler(this.csSmartLists_Opening);
            // 
            // summaryToolStripMenuItem
            // 
            this.summaryToolStripMenuItem.Name = "summaryToolStripMenuItem";
            this.summaryToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.summaryToolStripMenuItem.Text = "&Show Summary";
            this.summaryToolStripMenuItem.Click += new System.EventHandler(this.summaryToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.editToolStripMenuItem.Text = "&Edit...";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(154, 6);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.deleteToolStripMenuItem.Text = "&Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // openDBDialog
            // 
            this.openDBDialog.Filter = "SQLite Databases|*.db";
            this.openDBDialog.RestoreDirectory = true;
            // 
            // splitContainer
            // 
            this.splitContainer.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer.DataBindings.Add(new System.Windows.Forms.Binding("SplitterDistance", global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default, "SplitterDistance", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Location = new System.Drawing.Point(0, 78);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.AutoScroll = true;
            this.splitContainer.Panel1.Controls.Add(this.toolStrip2);
            this.splitContainer.Panel1.Controls.Add(this.tvCriteria);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.pnlLog);
            this.splitContainer.Panel2.Controls.Add(this.pnlBillingID);
            this.splitContainer.Size = new System.Drawing.Size(957, 492);
            this.splitContainer.SplitterDistance = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.SplitterDistance;
            this.splitContainer.SplitterWidth = 1;
            this.splitContainer.TabIndex = 2;
            this.splitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer_SplitterMoved);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1});
            this.toolStrip2.Location = new System.Drawing.Point(0, 465);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(214, 25);
            this.toolStrip2.TabIndex = 1;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addSmartListToolStripMenuItem,
            this.editSmartListToolStripMenuItem,
            this.toolStripMenuItem2,
            this.deleteSmartListToolStripMenuItem});
            this.toolStripDropDownButton1.Image = global::NorvoTo.LogSheet_2_0.Manager.LS2Manager.gerar;
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(29, 22);
            this.toolStripDropDownButton1.Text = "toolStripDropDownButton1";
            // 
            // addSmartListToolStripMenuItem
            // 
            this.addSmartListToolStripMenuItem.Name = "addSmartListToolStripMenuItem";
            this.addSmartListToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.addSmartListToolStripMenuItem.Text = "&Add Smart List...";
            this.addSmartListToolStripMenuItem.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // editSmartListToolStripMenuItem
            // 
            this.editSmartListToolStripMenuItem.Name = "editSmartListToolStripMenuItem";
            this.editSmartListToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.editSmartListToolStripMenuItem.Text = "&Edit Smart List...";
            this.editSmartListToolStripMenuItem.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(159, 6);
            // 
            // deleteSmartListToolStripMenuItem
            // 
            this.deleteSmartListToolStripMenuItem.Name = "deleteSmartListToolStripMenuItem";
            this.deleteSmartListToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.deleteSmartListToolStripMenuItem.Text = "&Delete Smart List";
            this.deleteSmartListToolStripMenuItem.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // tvCriteria
            // 
            this.tvCriteria.AllowDrop = true;
            this.tvCriteria.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvCriteria.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvCriteria.FullRowSelect = true;
            this.tvCriteria.HideSelection = false;
            this.tvCriteria.ImageIndex = 0;
            this.tvCriteria.ImageList = this.ilNavi;
            this.tvCriteria.LineColor = System.Drawing.Color.RoyalBlue;
            this.tvCriteria.Location = new System.Drawing.Point(0, 0);
            this.tvCriteria.Margin = new System.Windows.Forms.Padding(0);
            this.tvCriteria.Name = "tvCriteria";
            this.tvCriteria.SelectedImageIndex = 0;
            this.tvCriteria.ShowLines = false;
            this.tvCriteria.Size = new System.Drawing.Size(214, 490);
            this.tvCriteria.TabIndex = 0;
            this.tvCriteria.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvCriteria_ItemDrag);
            this.tvCriteria.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvCriteria_AfterSelect);
            this.tvCriteria.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvCriteria_NodeMouseClick);
            this.tvCriteria.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvCriteria_NodeMouseDoubleClick);
            this.tvCriteria.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnBillingIDDragDrop);
            this.tvCriteria.DragOver += new System.Windows.Forms.DragEventHandler(this.tvCriteria_DragOver);
            this.tvCriteria.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tvCriteria_KeyUp);
            // 
            // pnlLog
            // 
            this.pnlLog.Controls.Add(this.dlvJobs);
            this.pnlLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLog.Location = new System.Drawing.Point(0, 0);
            this.pnlLog.Name = "pnlLog";
            this.pnlLog.Size = new System.Drawing.Size(738, 490);
            this.pnlLog.TabIndex = 0;
            // 
            // dlvJobs
            // 
            this.dlvJobs.AllowColumnReorder = true;
            this.dlvJobs.BindingSource = this.bsLogs;
            this.dlvJobs.Columns.Add(this.IDColumn);
            this.dlvJobs.Columns.Add(this.JobIDColumn);
            this.dlvJobs.Columns.Add(this.DocumentColumn);
            this.dlvJobs.Columns.Add(this.PrinterColumn);
            this.dlvJobs.Columns.Add(this.PagesColumn);
            this.dlvJobs.Columns.Add(this.CopiesColumn);
            this.dlvJobs.Columns.Add(this.TotalPages);
            this.dlvJobs.Columns.Add(this.PageHeightColumn);
            this.dlvJobs.Columns.Add(this.PageWidthColumn);
            this.dlvJobs.Columns.Add(this.ColourColumn);
            this.dlvJobs.Columns.Add(this.DuplexColumn);
            this.dlvJobs.Columns.Add(this.BillingIDLogsColumn);
            this.dlvJobs.Columns.Add(this.TimestampColumn);
            this.dlvJobs.Columns.Add(this.MediaColumn);
            this.dlvJobs.Columns.Add(this.MediaTypeColumn);
            this.dlvJobs.Columns.Add(this.LoginColumn);
            this.dlvJobs.Columns.Add(this.HostColumn);
            this.dlvJobs.Columns.Add(this.ApplicationColumn);
            this.dlvJobs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlvJobs.FullRowSelect = true;
            this.dlvJobs.HideSelection = false;
            this.dlvJobs.Location = new System.Drawing.Point(0, 0);
            this.dlvJobs.Name = "dlvJobs";
            this.dlvJobs.Size = new System.Drawing.Size(738, 490);
            this.dlvJobs.TabIndex = 0;
            this.dlvJobs.UseCompatibleStateImageBehavior = false;
            this.dlvJobs.View = System.Windows.Forms.View.Details;
            this.dlvJobs.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.dlvJobs_ColumnClick);
            this.dlvJobs.ColumnReordered += new System.Windows.Forms.ColumnReorderedEventHandler(this.dlvJobs_ColumnReordered);
            this.dlvJobs.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.dlvJobs_ColumnWidthChanged);
            this.dlvJobs.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.dlvJobs_ItemDrag);
            // 
            // bsLogs
            // 
            this.bsLogs.DataMember = "job";
            this.bsLogs.DataSource = this.dsLS2;
            this.bsLogs.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.bsLogs_ListChanged);
            // 
            // dsLS2
            // 
            this.dsLS2.DataSetName = "LogSheet2DataSet";
            this.dsLS2.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // IDColumn
            // 
            this.IDColumn.DisplayIndex = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsIDColumnDisplayOrder;
            this.IDColumn.Field = "id";
            this.IDColumn.Format = null;
            this.IDColumn.Text = "ID";
            this.IDColumn.Width = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsIDColumnWidth;
            // 
            // JobIDColumn
            // 
            this.JobIDColumn.DisplayIndex = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsJobIDColumnDisplayOrder;
            this.JobIDColumn.Field = "cups_job_id";
            this.JobIDColumn.Format = null;
            this.JobIDColumn.Text = "Job ID";
            this.JobIDColumn.Width = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsJobIDColumnWidth;
            // 
            // DocumentColumn
            // 
            this.DocumentColumn.DisplayIndex = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsDocumentColumnDisplayOrder;
            this.DocumentColumn.Field = "document_name";
            this.DocumentColumn.Format = null;
            this.DocumentColumn.Text = "Document";
            this.DocumentColumn.Width = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsDocumentColumnWidth;
            // 
            // PrinterColumn
            // 
            this.PrinterColumn.DisplayIndex = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsPrinterColumnDisplayOrder;
            this.PrinterColumn.Field = "device_name";
            this.PrinterColumn.Format = null;
            this.PrinterColumn.Text = "Printer";
            this.PrinterColumn.Width = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsPrinterColumnWidth;
            // 
            // PagesColumn
            // 
            this.PagesColumn.DisplayIndex = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsPagesColumnDisplayOrder;
            this.PagesColumn.Field = "page_count";
            this.PagesColumn.Format = null;
            this.PagesColumn.Text = "Pages";
            this.PagesColumn.Width = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsPagesColumnWidth;
            // 
            // CopiesColumn
            // 
            this.CopiesColumn.DisplayIndex = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsCopiesColumnDisplayOrder;
            this.CopiesColumn.Field = "copy_count";
            this.CopiesColumn.Format = null;
            this.CopiesColumn.Text = "Copies";
            this.CopiesColumn.Width = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsCopiesColumnWidth;
            // 
            // TotalPages
            // 
            this.TotalPages.DisplayIndex = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsTotalPagesColumnDisplayOrder;
            this.TotalPages.Field = "total_pages";
            this.TotalPages.Format = null;
            this.TotalPages.Text = "Total Pages";
            this.TotalPages.Width = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsTotalPagesWidth;
            // 
            // PageHeightColumn
            // 
            this.PageHeightColumn.DisplayIndex = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsPageHeightColumnDisplayOrder;
            this.PageHeightColumn.Field = "page_size_height";
            this.PageHeightColumn.Format = null;
            this.PageHeightColumn.Text = "Page Height";
            this.PageHeightColumn.Width = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsPageHeightColumnWidth;
            // 
            // PageWidthColumn
            // 
            this.PageWidthColumn.DisplayIndex = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsPageWidthColumnDisplayOrder;
            this.PageWidthColumn.Field = "page_size_width";
            this.PageWidthColumn.Format = null;
            this.PageWidthColumn.Text = "Page Width";
            this.PageWidthColumn.Width = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsPageWidthColumnWidth;
            // 
            // ColourColumn
            // 
            this.ColourColumn.DisplayIndex = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsColourColumnDisplayOrder;
            this.ColourColumn.Field = "colour";
            this.ColourColumn.Format = null;
            this.ColourColumn.Text = "Color";
            this.ColourColumn.Width = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsColourColumnWidth;
            // 
            // DuplexColumn
            // 
            this.DuplexColumn.DisplayIndex = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsDuplexColumnDisplayOrder;
            this.DuplexColumn.Field = "duplex";
            this.DuplexColumn.Format = null;
            this.DuplexColumn.Text = "Duplex";
            this.DuplexColumn.Width = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsDuplexColumnWidth;
            // 
            // BillingIDLogsColumn
            // 
            this.BillingIDLogsColumn.DisplayIndex = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsBillingIDLogsColumnDisplayIndex;
            this.BillingIDLogsColumn.Field = "billing_id";
            this.BillingIDLogsColumn.Format = null;
            this.BillingIDLogsColumn.Text = "Billing ID";
            this.BillingIDLogsColumn.Width = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsBillingIDLogsColumnWidth;
            // 
            // TimestampColumn
            // 
            this.TimestampColumn.DisplayIndex = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsTimestampColumnDisplayOrder;
            this.TimestampColumn.Field = "job_time_stamp";
            this.TimestampColumn.Format = "dd/MM/yyyy HH:mm:ss zzz";
            this.TimestampColumn.Text = "Timestamp";
            this.TimestampColumn.Width = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsTimestampColumnWidth;
            // 
            // MediaColumn
            // 
            this.MediaColumn.DisplayIndex = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsMediaColumnDisplayOrder;
            this.MediaColumn.Field = "media";
            this.MediaColumn.Format = null;
            this.MediaColumn.Text = "Media";
            this.MediaColumn.Width = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsMediaColumnWidth;
            // 
            // MediaTypeColumn
            // 
            this.MediaTypeColumn.DisplayIndex = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsMediaTypeColumnDisplayOrder;
            this.MediaTypeColumn.Field = "media_type";
            this.MediaTypeColumn.Format = null;
            this.MediaTypeColumn.Text = "Media Type";
            this.MediaTypeColumn.Width = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsMediaTypeColumnWidth;
            // 
            // LoginColumn
            // 
            this.LoginColumn.DisplayIndex = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsLoginColumnDisplayOrder;
            this.LoginColumn.Field = "login_name";
            this.LoginColumn.Format = null;
            this.LoginColumn.Text = "Login Name";
            this.LoginColumn.Width = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsLoginColumnWidth;
            // 
            // HostColumn
            // 
            this.HostColumn.DisplayIndex = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsHostColumnDisplayOrder;
            this.HostColumn.Field = "host_name";
            this.HostColumn.Format = null;
            this.HostColumn.Text = "Host";
            this.HostColumn.Width = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsHostColumnWidth;
            // 
            // ApplicationColumn
            // 
            this.ApplicationColumn.DisplayIndex = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsApplicationColumnDisplayOrder;
            this.ApplicationColumn.Field = "app_name";
            this.ApplicationColumn.Format = null;
            this.ApplicationColumn.Text = "Application";
            this.ApplicationColumn.Width = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.LogsApplicationColumnWidth;
            // 
            // pnlBillingID
            // 
            this.pnlBillingID.Controls.Add(this.dlvBillingIDs);
            this.pnlBillingID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBillingID.Location = new System.Drawing.Point(0, 0);
            this.pnlBillingID.Name = "pnlBillingID";
            this.pnlBillingID.Size = new System.Drawing.Size(738, 490);
            this.pnlBillingID.TabIndex = 0;
            // 
            // dlvBillingIDs
            // 
            this.dlvBillingIDs.AllowDrop = true;
            this.dlvBillingIDs.BindingSource = this.bsBillingIDs;
            this.dlvBillingIDs.Columns.Add(this.BillingIDNameColumn);
            this.dlvBillingIDs.Columns.Add(this.BillingIDColumn);
            this.dlvBillingIDs.ContextMenuStrip = this.cmEditBillingID;
            this.dlvBillingIDs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlvBillingIDs.FullRowSelect = true;
            this.dlvBillingIDs.HideSelection = false;
            this.dlvBillingIDs.LabelEdit = true;
            this.dlvBillingIDs.Location = new System.Drawing.Point(0, 0);
            this.dlvBillingIDs.Name = "dlvBillingIDs";
            this.dlvBillingIDs.Size = new System.Drawing.Size(738, 490);
            this.dlvBillingIDs.TabIndex = 0;
            this.dlvBillingIDs.UseCompatibleStateImageBehavior = false;
            this.dlvBillingIDs.View = System.Windows.Forms.View.Details;
            this.dlvBillingIDs.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.dlvBillingIDs_AfterLabelEdit);
            this.dlvBillingIDs.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.dlvBillingIDs_ColumnClick);
            this.dlvBillingIDs.ItemActivate += new System.EventHandler(this.dlvBillingIDs_ItemActivate);
            this.dlvBillingIDs.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.dlvBillingIDs_ItemDrag);
            this.dlvBillingIDs.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.dlvBillingIDs_ItemSelectionChanged);
            this.dlvBillingIDs.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnBillingIDDragDrop);
            this.dlvBillingIDs.DragOver += new System.Windows.Forms.DragEventHandler(this.dlvBillingIDs_DragOver);
            this.dlvBillingIDs.Enter += new System.EventHandler(this.dlvBillingIDs_Enter);
            this.dlvBillingIDs.Leave += new System.EventHandler(this.dlvBillingIDs_Leave);
            // 
            // bsBillingIDs
            // 
            this.bsBillingIDs.DataMember = "ids";
            this.bsBillingIDs.DataSource = this.dsLS2;
            this.bsBillingIDs.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.bsBillingIDs_ListChanged);
            // 
            // BillingIDNameColumn
            // 
            this.BillingIDNameColumn.Field = "txt";
            this.BillingIDNameColumn.Format = null;
            this.BillingIDNameColumn.Text = "Billing ID";
            this.BillingIDNameColumn.Width = 256;
            // 
            // BillingIDColumn
            // 
            this.BillingIDColumn.Field = "id";
            this.BillingIDColumn.Format = null;
            this.BillingIDColumn.Text = "Billing ID";
            this.BillingIDColumn.Width = 0;
            // 
            // idsTableAdapter
            // 
            this.idsTableAdapter.ClearBeforeFill = true;
            // 
            // jobTableAdapter
            // 
            this.jobTableAdapter.ClearBeforeFill = true;
            // 
            // Manager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(957, 570);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.msMainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.msMainMenu;
            this.Name = "Manager";
            this.Text = "logSheet 2 Manager";
            this.Load += new System.EventHandler(this.Manager_Load);
            this.msMainMenu.ResumeLayout(false);
            this.msMainMenu.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.cmEditBillingID.ResumeLayout(false);
            this.csSmartLists.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.pnlLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsLogs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsLS2)).EndInit();
            this.pnlBillingID.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsBillingIDs)).EndInit();
            // The saved sorts are set once the binding sources and their data set have ended their
            // initialisation: Mono's BindingSource has no list to sort before then and refuses a non-empty sort.
            this.bsLogs.Sort = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.ColumnSortOrder;
            this.bsBillingIDs.Sort = global::NorvoTo.LogSheet_2_0.Manager.Properties.Settings.Default.BillingIDSortOrder;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion
        private MenuStrip msMainMenu;
        private ToolStripMenuItem miFile;
        private ToolStripMenuItem miExport;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem miExit;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbImport;
        private ToolStripButton tsbExport;
        private ToolStripButton tsbNew;
        private ToolStripButton tsbDelete;
        private SplitContainer splitContainer;
        private TreeView tvCriteria;
        private Panel pnlLog;
        private Panel pnlBillingID;
        /// <summary>
        /// Custom search box whose SearchTextChanged sets the billing filter; enabled only in
        /// billing state.
        /// </summary>
        private CustomControls.ToolStripSearchBox toolStripSearchBox1;
        /// <summary>
        /// Filled in SetupTreeViewImages; the tree and its nodes refer to it by index.
        /// </summary>
        private ImageList ilNavi;
        /// <summary>
        /// Typed dataset with the job and ids tables; job also carries the total_pages column added
        /// in the constructor.
        /// </summary>
        private LogSheet2DataSet dsLS2;
        /// <summary>
        /// Filtered by the search box and sorted by column clicks; ExportBillingIDs writes its
        /// rows.
        /// </summary>
        private BindingSource bsBillingIDs;
        /// <summary>
        /// The only adapter whose Update is called, from delete, exit and close.
        /// </summary>
        private LogSheet2DataSetTableAdapters.idsTableAdapter idsTableAdapter;
        private BindingSourceListView dlvBillingIDs;
        /// <summary>
        /// Zero-width header bound to id, so the billing list shows one visible column.
        /// </summary>
        private DataColumnHeader BillingIDColumn;
        private DataColumnHeader BillingIDNameColumn;
        private BindingSourceListView dlvJobs;
        private DataColumnHeader DocumentColumn;
        private DataColumnHeader PrinterColumn;
        private DataColumnHeader PagesColumn;
        private DataColumnHeader CopiesColumn;
        private DataColumnHeader PageHeightColumn;
        private DataColumnHeader PageWidthColumn;
        private DataColumnHeader ColourColumn;
        private DataColumnHeader DuplexColumn;
        private DataColumnHeader BillingIDLogsColumn;
        private DataColumnHeader IDColumn;
        private DataColumnHeader JobIDColumn;
        private DataColumnHeader TimestampColumn;
        private DataColumnHeader MediaColumn;
        private DataColumnHeader MediaTypeColumn;
        private DataColumnHeader LoginColumn;
        private DataColumnHeader HostColumn;
        private DataColumnHeader ApplicationColumn;
        /// <summary>
        /// Its filter and sort decide what the job list, exports and summaries see.
        /// </summary>
        private BindingSource bsLogs;
        private LogSheet2DataSetTableAdapters.jobTableAdapter jobTableAdapter;
        /// <summary>
        /// Only its InitialDirectory is read, by ExportBillingIDs.
        /// </summary>
        private SaveFileDialog saveBillingIDsDialog;
        private OpenFileDialog openBillingIDsDialog;
        /// <summary>
        /// Besides export, its last FileName picks comma or tab for the job drags.
        /// </summary>
        private SaveFileDialog saveLogsDialog;
        private ToolStrip toolStrip2;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem addSmartListToolStripMenuItem;
        private ToolStripMenuItem editSmartListToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem deleteSmartListToolStripMenuItem;
        private ContextMenuStrip csSmartLists;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem summaryToolStripMenuItem;
        /// <summary>
        /// Disabled spacer whose left margin ResizeToolbar adjusts to line the later buttons up
        /// with the splitter.
        /// </summary>
        private ToolStripButton tsbBlank;
        private ToolStripMenuItem openDBToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem contentsToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem aboutToolStripMenuItem;
        /// <summary>
        /// Limited to .db files and used by Open DB.
        /// </summary>
        private OpenFileDialog openDBDialog;
        private ToolStripButton tsbSummary;
        /// <summary>
        /// Header bound to the computed total_pages column.
        /// </summary>
        private DataColumnHeader TotalPages;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem importToolStripMenuItem;
        private ToolStripMenuItem miBillingIDNew;
        private ToolStripMenuItem miBillingIDImport;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem miLogsSummary;
        private ContextMenuStrip cmEditBillingID;
        private ToolStripMenuItem editIDToolStripMenuItem;
        private ToolStripMenuItem deleteIDToolStripMenuItem;
        private ToolStripMenuItem addToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItem editToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem1;
        private ToolStripMenuItem reloadDBToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem checkForUpdatesToolStripMenuItem;
    }
}
