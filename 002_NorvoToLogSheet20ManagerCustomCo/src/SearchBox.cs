using System;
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
