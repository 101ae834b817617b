using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NorvoTo.LogSheet_2_0.Manager.CustomControls;
using Xunit;
using static LogSheet.Tests.ManagerHelper;

namespace LogSheet.Tests
{
    public class CustomControlsTests
    {
        public class Item
        {
            public string Name { get; set; }
            public Item Owner { get; set; }
        }

        [Fact]
        public void TreeNodeBindsInAnyOrderAndFollowsTheList()
        {
            var list = new BindingList<Item> { new Item { Name = "b", Owner = new Item { Name = "x" } } };
            var node = new BindableTreeNode("Lists");
            node.DataSource = list;
            // The member may be a dotted path, and setting it after DataSource still binds.
            node.DisplayMember = "Owner.Name";
            Assert.Equal("x", node.Nodes[0].Text);

            // A null owner on the member path gives an empty text; a child is inserted at its place.
            list.Insert(0, new Item { Name = "a" });
            Assert.Equal(new[] { "", "x" }, new[] { node.Nodes[0].Text, node.Nodes[1].Text });
            // Changing the member retitles the existing nodes too, so "x" becomes "b".
            node.DisplayMember = "Name";
            list.Insert(0, new Item { Name = "first" });
            Assert.Equal(new[] { "first", "a", "b" }, new[] { node.Nodes[0].Text, node.Nodes[1].Text, node.Nodes[2].Text });

            list[1].Name = "renamed";
            // Item raises no change events, so the rename shows only after ResetItem.
            list.ResetItem(1);
            Assert.Equal("renamed", node.Nodes[1].Text);
            // Removal shifts the nodes, and the renamed item moves to index 0.
            list.RemoveAt(0);
            Assert.Equal("renamed", node.Nodes[0].Text);
        }

        [Fact]
        public void ListViewShowsChangesAndWritesTheLabelToTheFirstColumn()
        {
            var table = new DataTable();
            table.Columns.Add("txt");
            table.Columns.Add("id");
            table.Rows.Add("ACC1", "1");
            var view = new BindingSourceListView();
            view.Columns.Add(new DataColumnHeader { Field = "txt" });
            view.Columns.Add(new DataColumnHeader { Field = "id" });
            view.BindingSource = new BindingSource(table, "");

            // A change to the table reaches the view through the BindingSource without a reset.
            table.Rows[0]["txt"] = "B7";
            Assert.Equal("B7", view.Items[0].Text);

            // The label is the first column's text, whatever column is shown first.
            view.Columns[1].DisplayIndex = 0;
            Assert.Equal(0, MessageBoxes(() =>
            {
                Call(view, "OnAfterLabelEdit", new LabelEditEventArgs(0, "C9"));
                // A null label is a cancelled edit and must leave the row as it is.
                Call(view, "OnAfterLabelEdit", new LabelEditEventArgs(0, null));
            }));
            Assert.Equal(new object[] { "C9", "1" }, table.Rows[0].ItemArray);

            // A null field shows as empty, and a null source clears the rows.
            view.Columns.Clear();
            view.Columns.Add(new DataColumnHeader { Field = "Name" });
            view.BindingSource = new BindingSource(new BindingList<Item> { new Item() }, "");
            Assert.Equal("", view.Items[0].Text);
            view.BindingSource = null;
            Assert.Empty(view.Items);
        }
    }
}
