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
        public int ChildNodeSelectedImageIndex
        {
            get { return m_childNodeSelectedImageIndex; }
            set { m_childNodeSelectedImageIndex = value; }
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
                // node through only one handler. DataBind waits until both DataSource and
                // DisplayMember are set, so the properties can be set in any order.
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
        private int m_childNodeSelectedImageIndex;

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

        #region Private Methods
        private void DataBind()
        {
            // Nothing is bound until both DataSource and DisplayMember are set.
            if (m_datasource == null || string.IsNullOrEmpty(m_displayMember))
                return;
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
                    // The new child is inserted at e.NewIndex, so the children keep the list order.
                    object listItemAdded = this.DataSource[e.NewIndex];
                    BindableTreeNode newItem = this.AddBoundNode(listItemAdded);
                    this.Nodes.Insert(e.NewIndex, newItem);
                    break;

                case ListChangedType.ItemChanged:
                    // The changed item is matched to its child by comparing Tag with the item's
                    // ValueMember value, or with the item itself when ValueMember is empty, as
                    // AddBoundNode set it. The first match wins.
                    object listItemChanged = this.DataSource[e.NewIndex];
                    TreeNode treeItemChanged = null;
                    foreach (TreeNode node in this.Nodes)
                    {
                        if (object.Equals(node.Tag, string.IsNullOrEmpty(this.m_valueMember) ? listItemChanged : this.GetPropertyValue(listItemChanged, this.m_valueMember)))
                        {
                            treeItemChanged = node;
                            break;
                        }
                    }
                    if (treeItemChanged != null)
                        treeItemChanged.Text =
                            Convert.ToString(this.GetPropertyValue(listItemChanged, this.m_displayMember));
                    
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
            BindableTreeNode newNode = new BindableTreeNode(Convert.ToString(this.GetPropertyValue(listItem, this.m_displayMember)), m_childNodeImageIndex, m_childNodeSelectedImageIndex);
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

            // Looks up a public property by its exact name. A name that is not found at any step,
            // or a null value before the last step, yields null.
            if (obj == null)
                return null;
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
