using System;
using System.Collections.ObjectModel;

namespace NorvoTo.LogSheet_2_0.Manager.CustomControls
{
    /// <summary>
    /// The bound column definitions of a BindingSourceListView. ListChanged is raised after every
    /// change, so the list view can rebuild its own columns.
    /// </summary>
    [Serializable]
    public class DataColumnHeaderCollection : Collection<DataColumnHeader>
    {
        public event EventHandler ListChanged;

        protected override void InsertItem(int index, DataColumnHeader item)
        {
            base.InsertItem(index, item);
            OnListChanged();
        }

        protected override void SetItem(int index, DataColumnHeader item)
        {
            base.SetItem(index, item);
            OnListChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnListChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnListChanged();
        }

        private void OnListChanged()
        {
            if (ListChanged != null)
                ListChanged(this, EventArgs.Empty);
        }
    }
}
