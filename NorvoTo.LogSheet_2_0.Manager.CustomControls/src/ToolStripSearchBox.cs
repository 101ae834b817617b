/*
 * Hosts a SearchBox control on a ToolStrip or StatusStrip and re-raises its SearchTextChanged
 * event from this tool strip item. The base class calls OnSubscribeControlEvents and
 * OnUnsubscribeControlEvents for the hosted control, so the forwarding handler is attached and
 * detached together with it.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace NorvoTo.LogSheet_2_0.Manager.CustomControls
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip |
                               ToolStripItemDesignerAvailability.StatusStrip)]
    public partial class ToolStripSearchBox : ToolStripControlHost
    {
        public ToolStripSearchBox()
            : base(new SearchBox())
        {

        }

        /// <summary>
        /// Returns null if the hosted control is not a SearchBox. The constructor always hosts one.
        /// </summary>
        public SearchBox SearchBox
        {
            get { return Control as SearchBox; }
        }

        protected override void OnSubscribeControlEvents(Control control)
        {
            base.OnSubscribeControlEvents(control);
            var searchBox = control as SearchBox;
            searchBox.SearchTextChanged += sb_TextChanged;
        }

        private void sb_TextChanged(object sender, EventArgs e)
        {
            OnSearchTextChanged(e);
        }


        protected override void OnUnsubscribeControlEvents(Control control)
        {
            base.OnUnsubscribeControlEvents(control);
            var searchBox = control as SearchBox;
            searchBox.SearchTextChanged -= sb_TextChanged;
        }

        public event EventHandler SearchTextChanged;

        /// <summary>
        /// Subscribers receive this item as sender, not the inner control. Nothing happens when no
        /// one is subscribed.
        /// </summary>
        protected void OnSearchTextChanged(EventArgs e)
        {
            if (SearchTextChanged != null)
                SearchTextChanged(this, e);
        }

        public void ClearText()
        {
            var searchBox = Control as SearchBox;
            searchBox.ClearText();
        }
    }
}
