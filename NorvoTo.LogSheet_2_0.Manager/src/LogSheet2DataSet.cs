using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;

namespace NorvoTo.LogSheet_2_0.Manager
{
    /// <summary>
    /// Typed data set over core.db's job and ids tables (schema of Manager.CreateDB).
    /// </summary>
    public class LogSheet2DataSet : DataSet
    {
        private jobDataTable tablejob;
        private idsDataTable tableids;

        public LogSheet2DataSet()
        {
            this.DataSetName = "LogSheet2DataSet";
            this.tablejob = new jobDataTable();
            this.tableids = new idsDataTable();
            this.Tables.Add(this.tablejob);
            this.Tables.Add(this.tableids);
        }

        public jobDataTable job
        {
            get { return this.tablejob; }
        }

        public idsDataTable ids
        {
            get { return this.tableids; }
        }

        /// <summary>
        /// Adds the key column "id", numbered from -1 downwards until the database gives the real id.
        /// </summary>
        private static void AddKey(DataTable table)
        {
            DataColumn id = table.Columns.Add("id", typeof(long));
            id.AutoIncrement = true;
            // Temporary ids run -1, -2, -3, so they cannot collide with the ids SQLite normally
            // hands out from 1 upward.
            id.AutoIncrementSeed = -1;
            id.AutoIncrementStep = -1;
            table.PrimaryKey = new DataColumn[] { id };
        }

        public class jobDataTable : DataTable
        {
            public jobDataTable() : base("job")
            {
                AddKey(this);
                // Fill matches columns by name. A database column not listed here is added as an
                // extra column under the adapter's default schema action.
                foreach (string name in new string[] { "cups_job_id", "page_count", "copy_count" })
                    this.Columns.Add(name, typeof(int));
                this.Columns.Add("page_size_height", typeof(double));
                this.Columns.Add("page_size_width", typeof(double));
                this.Columns.Add("colour", typeof(int));
                this.Columns.Add("job_time_stamp", typeof(string));
                this.Columns.Add("duplex", typeof(int));
                foreach (string name in new string[] { "device_uri", "media", "media_type", "device_name", "document_name", "login_name", "host_name", "app_name", "billing_id" })
                    this.Columns.Add(name, typeof(string));
            }

            protected override Type GetRowType()
            {
                return typeof(jobRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new jobRow(builder);
            }
        }

        public class jobRow : DataRow
        {
            internal jobRow(DataRowBuilder rb) : base(rb)
            {
            }

            public string billing_id { get { return Typed<string>("billing_id"); } }
            public string media { get { return Typed<string>("media"); } }
            public string media_type { get { return Typed<string>("media_type"); } }
            public int page_count { get { return Typed<int>("page_count"); } }
            public int colour { get { return Typed<int>("colour"); } }
            public int copy_count { get { return Typed<int>("copy_count"); } }

            /// <summary>
            /// Like a designer-made row, a null column throws StrongTypingException.
            /// </summary>
            private T Typed<T>(string column)
            {
                if (this.IsNull(column))
                    throw new StrongTypingException("The value for column '" + column + "' in table 'job' is DBNull.", null);
                return (T)this[column];
            }
        }

        public class idsDataTable : DataTable
        {
            public idsDataTable() : base("ids")
            {
                AddKey(this);
                this.Columns.Add("txt", typeof(string));
            }

            /// <summary>
            /// The new row takes a temporary negative id from the key column, which Update replaces
            /// with the database's id.
            /// </summary>
            public idsRow AddidsRow(string txt)
            {
                idsRow row = (idsRow)this.NewRow();
                row["txt"] = txt;
                this.Rows.Add(row);
                return row;
            }

            protected override Type GetRowType()
            {
                return typeof(idsRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new idsRow(builder);
            }
        }

        public class idsRow : DataRow
        {
            internal idsRow(DataRowBuilder rb) : base(rb)
            {
            }
        }
    }
}

namespace NorvoTo.LogSheet_2_0.Manager.LogSheet2DataSetTableAdapters
{
    /// <summary>
    /// Fills a table of the data set from the same-named table of core.db.
    /// </summary>
    public class TableAdapter : Component
    {
        private string m_select;
        protected SQLiteDataAdapter m_adapter = new SQLiteDataAdapter();

        protected TableAdapter(string select)
        {
            m_select = select;
        }

        public SQLiteConnection Connection { get; set; }

        public bool ClearBeforeFill { get; set; }

        /// <summary>
        /// With ClearBeforeFill off, rows whose primary key is already in the table are updated and
        /// the rest are appended.
        /// </summary>
        public int Fill(DataTable dataTable)
        {
            // The command is rebuilt on each call so it uses the current Connection. The adapter
            // opens and closes that connection itself when it is closed.
            m_adapter.SelectCommand = new SQLiteCommand(m_select, Connection);
            if (ClearBeforeFill)
                dataTable.Clear();
            return m_adapter.Fill(dataTable);
        }
    }

    public class jobTableAdapter : TableAdapter
    {
        public jobTableAdapter() : base("SELECT * FROM job")
        {
        }
    }

    /// <summary>
    /// Also writes added, edited and deleted billing IDs back; an added row takes the id that the database gives it.
    /// </summary>
    public class idsTableAdapter : TableAdapter
    {
        public idsTableAdapter() : base("SELECT id, txt FROM ids")
        {
        }

        public int Update(LogSheet2DataSet.idsDataTable dataTable)
        {
            // The trailing SELECT returns the inserted row, and the adapter copies it back into
            // the DataRow. A row at id -1 thus takes the real id, e.g. 7.
            m_adapter.InsertCommand = new SQLiteCommand("INSERT INTO ids (txt) VALUES (@txt); SELECT id, txt FROM ids WHERE id = last_insert_rowid();", Connection);
            m_adapter.InsertCommand.Parameters.Add("@txt", DbType.String, 0, "txt");
            m_adapter.UpdateCommand = new SQLiteCommand("UPDATE ids SET txt = @txt WHERE id = @id;", Connection);
            m_adapter.UpdateCommand.Parameters.Add("@txt", DbType.String, 0, "txt");
            // The original version finds the row by the id it was loaded with, even if the current
            // value has been edited.
            m_adapter.UpdateCommand.Parameters.Add("@id", DbType.Int64, 0, "id").SourceVersion = DataRowVersion.Original;
            m_adapter.DeleteCommand = new SQLiteCommand("DELETE FROM ids WHERE id = @id;", Connection);
            // A deleted row holds only original values, so reading the current version would
            // throw.
            m_adapter.DeleteCommand.Parameters.Add("@id", DbType.Int64, 0, "id").SourceVersion = DataRowVersion.Original;
            // Returns the number of rows written. Rows added, changed and deleted since the last
            // Fill or AcceptChanges are all sent.
            return m_adapter.Update(dataTable);
        }
    }
}
