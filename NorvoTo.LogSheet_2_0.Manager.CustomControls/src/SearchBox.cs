using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorvoTo.LogSheet_2_0.Manager.CustomControls
{
    /// <summary>
    /// The search field that ToolStripSearchBox hosts: a text box on a control that may sit on a
    /// transparent tool strip. SearchTextChanged is raised as the text changes.
    /// </summary>
    public class SearchBox : UserControl
    {
        private TextBox m_textBox = new TextBox();

        public SearchBox()
        {
            m_textBox.Dock = DockStyle.Fill;
            m_textBox.TextChanged += new EventHandler(m_textBox_TextChanged);
            this.Controls.Add(m_textBox);
            this.Height = m_textBox.PreferredHeight;
        }

        /// <summary>
        /// The box keeps the size it is given: the docked text box asks for no width of its own, so
        /// a host that sizes the box from its preferred size would otherwise make it 0 wide.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            return this.Size;
        }

        /// <summary>
        /// Behind the transparent box only the tool strip's background is drawn: Mono would also
        /// draw the strip's buttons there, at their own places rather than the box's.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            e.Graphics.TranslateTransform(-this.Left, -this.Top);
            this.InvokePaintBackground(this.Parent, e);
            e.Graphics.ResetTransform();
        }

        public string SearchText
        {
            get { return m_textBox.Text; }
        }

        public event EventHandler SearchTextChanged;

        private void m_textBox_TextChanged(object sender, EventArgs e)
        {
            if (SearchTextChanged != null)
                SearchTextChanged(this, e);
        }

        public void ClearText()
        {
            m_textBox.Clear();
        }
    }
}
