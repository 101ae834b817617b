/*
 * Shows the records of a BindingSource as ListView rows, with one column per DataColumnHeader in
 * its own Columns collection, and writes a label edit on the first column back to a DataRowView
 * record. Changes from the source arrive through ListChanged and are applied by DataBind on the UI
 * thread. Added, deleted and changed records update one row, ItemMoved is ignored, and any other
 * change rebuilds every row. Each row's Tag holds its record, and each cell is read through the
 * source's property descriptors. Edits to the Columns collection rebuild the ListView's own
 * headers in the same order.
 */
using System;
using System.Security.Permissions;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

namespace NorvoTo.LogSheet_2_0.Manager.CustomControls
{
    /// <summary>
    /// A simple ListView control class to allow for Binding Source
    /// Based Bindings instead of DataTable only.  This class provides 
    /// two way binding.
    /// </summary>
    public partial class BindingSourceListView : ListView
    {

        /// <summary>
        /// Lets DataBind hand itself to Control.Invoke when a list change arrives on another
        /// thread.
        /// </summary>
        private delegate void DataBindDelegate(ListChangedEventArgs e);

        private BindingSource m_source = null;
        [Description("A BindingSource object to bind the List View to"), DefaultValue((string)null), Browsable(true)]
        public BindingSource BindingSource
        {
            get { return m_source; }
            set
            {
                // Assigning the same source does nothing. Otherwise the old source's handler is
                // removed first, so a list that has been swapped out no longer drives these rows.
                if (m_source != value)
                {
                    if (m_source != null)
                    {
                        m_source.ListChanged -= new ListChangedEventHandler(m_source_ListChanged);
                    }
                    m_source = value;
                    // A null source clears the binding and its rows.
                    if (m_source == null)
                    {
                        this.Items.Clear();
                        return;
                    }
                    m_source.ListChanged += new ListChangedEventHandler(m_source_ListChanged);
                    // A synthetic Reset fills the rows from the new source at once, rather than
                    // waiting for the source's next change.
                    ListChangedEventArgs e = new ListChangedEventArgs(ListChangedType.Reset, 0);
                    DataBind(e);
                }
            }
        }
        /// <summary>
        /// Hides the ListView's Columns, so designers and callers work with DataColumnHeader
        /// entries. The real headers in base.Columns are rebuilt from this collection whenever it
        /// reports a change.
        /// </summary>
        private DataColumnHeaderCollection m_columns = new DataColumnHeaderCollection();

        public BindingSourceListView()
        {
            InitializeComponent();
            m_columns.ListChanged += new EventHandler(m_columns_ListChanged);
        }

        public void SuspendBinding()
        {
        }

        public void ResumeBinding()
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DataColumnHeaderCollection Columns
        {
            get { return m_columns; }

            // Needed for design time support
            set
            {
                if (m_columns != null)
                {
                    m_columns.ListChanged -= new EventHandler(m_columns_ListChanged);
                }
                m_columns = value;
                m_columns.ListChanged += new EventHandler(m_columns_ListChanged);
                ResetBaseColumnCollection();
            }
        }

        private void m_columns_ListChanged(object sender, EventArgs e)
        {
            ResetBaseColumnCollection();
        }

        private void m_source_ListChanged(object sender, ListChangedEventArgs e)
        {
            DataBind(e);
        }

        /// <summary>
        /// Headers are added in m_columns order, which gives each one its Index. CreateListViewItem
        /// and OnAfterLabelEdit rely on column i matching cell i.
        /// </summary>
        private void ResetBaseColumnCollection()
        {
            base.Columns.Clear();
            foreach (DataColumnHeader c in m_columns)
            {
                base.Columns.Add(c);
            }
        }

        private void DataBind(ListChangedEventArgs e)
        {
            // Invoke makes the calling thread wait until the UI thread has applied the change to
            // the rows.
            if (this.InvokeRequired)
            {
                DataBindDelegate callback = new DataBindDelegate(DataBind);
                this.Invoke(callback, e);
                return;
            }

            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    {
                        if (e.NewIndex < 0 || e.NewIndex >= m_source.Count)
                            return;

                        AddListViewItem(e.NewIndex);
                    }
                    break;
                case ListChangedType.ItemDeleted:
                    {
                        // Deletions are checked against the rows because the record is already
                        // gone from the source, and the row at that index is the one to drop.
                        if (e.NewIndex < 0 || e.NewIndex >= this.Items.Count)
                            return;
                        this.Items.RemoveAt(e.NewIndex);
                    }
                    break;
                // Moved records leave the existing rows untouched.
                case ListChangedType.ItemMoved:
                    break;
                case ListChangedType.ItemChanged:
                    {
                        // The row's texts are rebuilt from the record in place, so the row keeps
                        // its selection.
                        if (e.NewIndex < 0 || e.NewIndex >= this.Items.Count)
                            return;
                        // A throwaway item is built from the record only to reuse
                        // CreateListViewItem's formatting. Its Tag and texts are then copied onto
                        // the existing row.
                        ListViewItem changed = CreateListViewItem(m_source[e.NewIndex]);
                        ListViewItem item = this.Items[e.NewIndex];
                        item.Tag = changed.Tag;
                        for (int i = 0; i < changed.SubItems.Count; i++)
                            item.SubItems[i].Text = changed.SubItems[i].Text;
                    }
                    break;
                default:
                    {
                        // Reset, and every change type not listed above, rebuilds all rows from
                        // m_source.List. The new items are collected first and added in one
                        // AddRange call.
                        this.Items.Clear();
                        List<ListViewItem> newItems = new List<ListViewItem>();
                        foreach (object record in m_source.List)
                        {
                            ListViewItem item = CreateListViewItem(record);
                            newItems.Add(item);
                        }
                        this.Items.AddRange(newItems.ToArray());
                    }
                    break;
            }
        }

        /// <summary>
        /// Inserts the row for a newly added record at its list index, appending it when the index
        /// is past the end. The first row added while nothing is selected becomes selected. A row
        /// whose text is the literal "New Billing ID" opens for label editing at once.
        /// </summary>
        private void AddListViewItem(int newIndex)
        {
            ListViewItem item = CreateListViewItem(m_source[newIndex]);
            if (newIndex > this.Items.Count)
            {
                this.Items.Add(item);
            }
            else
            {
                this.Items.Insert(newIndex, item);
            }
            if (SelectedIndices.Count == 0)
                item.Selected = true;

            if (item.Text == "New Billing ID")
            {
                item.BeginEdit();
            }
        }

        /// <summary>
        /// Builds one row. The first column fills the item's Text and each later column appends a
        /// subitem, so subitem i matches column i. A non-empty Format is spliced into a composite
        /// format: Format "N2" and value 3.5 give "{0:N2}" and "3.50" under a culture that uses a
        /// dot as the decimal separator. A null value gives an empty string.
        /// </summary>
        private ListViewItem CreateListViewItem(object record)
        {
            ListViewItem item = new ListViewItem();
            //Use the item tag as the reference to the original
            //object in the datasource
            item.Tag = record;

            for (int i = 0; i < m_columns.Count; i++)
            {
                DataColumnHeader dc = m_columns[i];
                object o = GetRecordField(dc.Field, record);

                //0 is the Text subitem in a listview item
                if (i == 0)
                {
                    // Format Text portion of the listview item
                    if (dc.Format != null && dc.Format != "")
                    {
                        item.Text = string.Format("{0:" + dc.Format + "}", o);
                    }
                    else
                    {
                        item.Text = Convert.ToString(o);
                    }
                }
                else // Format subitem
                {
                    if (dc.Format != null && dc.Format != "")
                    {
                        item.SubItems.Add(
                          string.Format("{0:" + dc.Format + "}", o));
                    }
                    else
                    {
                        item.SubItems.Add(Convert.ToString(o));
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Reads a field through the source's property descriptors, so one call serves both
        /// DataRowView columns and plain object properties. Any failure, including a name the list
        /// does not expose, is shown in a message box and leaves the value null.
        /// </summary>
        private object GetRecordField(string field, object record)
        {
            object retObject = null;
            // Handle the general case of an object bound to the datasource
            // through reflection.
            try
            {
                retObject =
                   m_source.GetItemProperties(null)[field].GetValue(record);
                return retObject;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ListView Binding Error",
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return retObject;
        }

        // Write the edited label back to the record in the datasource.
        protected override void OnAfterLabelEdit(LabelEditEventArgs e)
        {
            // The base call raises AfterLabelEdit first, so a handler can set CancelEdit and stop
            // the write-back below.
            base.OnAfterLabelEdit(e);

            // A null label means the text was left as it was, so nothing is written.
            if (e.CancelEdit == false && e.Label != null)
            {
                // obj is the record tagged to the item
                object obj = Items[e.Item].Tag;
                DataColumnHeader dc = null;

                // The label is the item's Text, which CreateListViewItem fills from the first
                // column in m_columns, wherever that column is shown on screen.
                foreach (DataColumnHeader dch in m_columns)
                {
                    if (dch.Index == 0)
                    {
                        dc = dch;
                        break;
                    }
                }

                try
                {
                    // Only DataRowView records are written. For any other record type, the label
                    // changes on screen but the record keeps its value.
                    System.Data.DataRowView drv = (obj as DataRowView);
                    if (drv != null)
                    {
                        drv.Row[dc.Field] = e.Label;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "ListView Binding Error",
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
