using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;

namespace NorvoTo.LogSheet_2_0.Manager.CustomControls
{
    /// <summary>
    /// A tree node whose children mirror an IBindingList: one child per item, with its text from
    /// DisplayMember and its Tag from ValueMember, or the item itself when ValueMember is empty.
    /// </summary>
    public class BindableTreeNode : TreeNode
    {
        public int ChildeNodeSelectedImageIndex
        {
            get { return m_childeNodeSelectedImageIndex; }
            set { m_childeNodeSelectedImageIndex = value; }
        }

        public int ChildNodeImageIndex
        {
            get { return m_childNodeImageIndex; }
            set { m_childNodeImageIndex = value; }
        }

        public string ValueMember
        {
            get { return m_valueMember; }
            set
            {
                // Each setter unhooks the current list and then rebinds, so the list drives this
                // node through only one handler. DataBind subscribes to DataSource, so DataSource
                // must be non-null when it runs.
                ClearDataBindings();
                m_valueMember = value;
                DataBind();
            }
        }

        public IBindingList DataSource
        {
            get { return m_datasource; }
            set
            {
                ClearDataBindings();
                m_datasource = value;
                DataBind();
            }
        }

        public string DisplayMember
        {
            get { return m_displayMember; }
            set
            {
                ClearDataBindings();
                m_displayMember = value;
                DataBind();
            }
        }

        private IBindingList m_datasource;
        private string m_displayMember;
        private string m_valueMember;
        private int m_childNodeImageIndex;
        private int m_childeNodeSelectedImageIndex;

        #region Public Methods
        /// <summary>
        /// Default constructor
        /// </summary>
        public BindableTreeNode() : base()
        {
        }

        /// <summary>
        /// Create bindable treenode with specified node text
        /// </summary>
        /// <param name="text">treenode text</param>
        public BindableTreeNode(string text) : base(text)
        {
        }

        public BindableTreeNode(string text, int imageIndex, int selectedImageIndex)
            : base(text, imageIndex, selectedImageIndex)
        {

        }
        /// <summary>
        /// Create databindings for this treenode
        /// </summary>
        /// <param name="datasource">The IBindingList based datasource</param>
        /// <param name="displayMember">The property displayed in the Text property of the treenode</param>
        /// <param name="valueMember">The property displayed in the Value property of the treenode</param>
        public void SetDataBindings(IBindingList datasource, string displayMember, string valueMember)
        {
            // The old list is unhooked before being replaced so it no longer updates this node.
            ClearDataBindings();
            //set our values, and databind
            m_datasource = datasource;
            m_displayMember = displayMember;
            m_valueMember = valueMember;
            DataBind();
        }
        #endregion

        #region Privae Methods
        private void DataBind()
        {
            // Subscribes and then replays a Reset, which fills the children from the list's
            // current contents.
            m_datasource.ListChanged += new ListChangedEventHandler(m_datasource_ListChanged);
            m_datasource_ListChanged(this, new ListChangedEventArgs(ListChangedType.Reset,0));
        }

        void m_datasource_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (m_datasource == null)
                return;

            switch (e.ListChangedType)
            {

                case ListChangedType.ItemAdded:
                    // The new child is appended at the end, not inserted at e.NewIndex.
                    object listItemAdded = this.DataSource[e.NewIndex];
                    BindableTreeNode newItem = this.AddBoundNode(listItemAdded);
                    this.Nodes.Add(newItem);
                    break;

                case ListChangedType.ItemChanged:
                    // The changed item is matched to its child by comparing Tag with the item's
                    // ValueMember value. The first match wins.
                    object listItemChanged = this.DataSource[e.OldIndex];
                    TreeNode treeItemChanged = null;
                    foreach (TreeNode node in this.Nodes)
                    {
                        if (object.Equals(node.Tag, this.GetPropertyValue(listItemChanged, this.m_valueMember)))
                        {
                            treeItemChanged = node;
                            break;
                        }
                    }
                    if (treeItemChanged != null)
                        treeItemChanged.Text =
                            this.GetPropertyValue(listItemChanged, this.m_displayMember).ToString();
                    
                    break;
                case ListChangedType.ItemDeleted:
                    // Removal is by position, so the child order must follow the list order.
                    this.Nodes.RemoveAt(e.NewIndex);
                    break;

                case ListChangedType.Reset:
                    // Children are built before Clear, so the node is emptied and refilled in one
                    // step.
                    List<TreeNode> nodeList = new List<TreeNode>();
                    foreach (object listItem in m_datasource)
                    {
                        BindableTreeNode treeNode = this.AddBoundNode(listItem);
                        nodeList.Add(treeNode);

                    }
                    this.Nodes.Clear();
                    this.Nodes.AddRange(nodeList.ToArray());
                    break;
            }
        }

        private BindableTreeNode AddBoundNode(object listItem)
        {
            BindableTreeNode newNode = new BindableTreeNode(this.GetPropertyValue(listItem, this.m_displayMember).ToString(), m_childNodeImageIndex, m_childeNodeSelectedImageIndex);
            // Children share this node's context menu.
            newNode.ContextMenuStrip = this.ContextMenuStrip;
            if (string.IsNullOrEmpty(this.m_valueMember))
            {
                newNode.Tag = listItem;

            }
            else
            {
                newNode.Tag = this.GetPropertyValue(listItem, this.m_valueMember);
            }
            return newNode;
        }

        private object GetPropertyValue(object obj, string propName)
        {
            // A dotted path such as "Customer.Name" reads Customer, then Name on that result.
            Queue<string> propChain = new Queue<string>(propName.Split('.'));
            return GetPropertyValue(obj, propChain);
        }

        private object GetPropertyValue(object obj, Queue<string> propChain)
        {
            string curProp = propChain.Dequeue();

            // Looks up a public property by its exact name. A name that is not found at any step
            // yields null.
            PropertyInfo prop = obj.GetType().GetProperty(curProp);

            if (prop != null)
            {
                object retObj = prop.GetValue(obj, null);
                if (propChain.Count > 0)
                    retObj = GetPropertyValue(retObj, propChain);
                return retObj;
            }
            return null;
        }

        private void ClearDataBindings()
        {
            if (m_datasource != null)
            {
                m_datasource.ListChanged -= new ListChangedEventHandler(m_datasource_ListChanged);
            }
        }
        #endregion
    }
}
