using System;
using System.Windows.Forms;

namespace NorvoTo.LogSheet_2_0.Manager
{
    /// <summary>
    /// Shows a summary report's HTML, with the report's title as caption.
    /// </summary>
    public class ReportViewer : Form
    {
        private string m_html;

        public ReportViewer(string html, string title)
        {
            InitializeComponent();
            this.Text = title;
            this.m_html = html;
            this.wbReport.DocumentText = html;
        }

        /// <summary>
        /// The report's HTML as shown; a browser without an engine (Mono) gives no document text back.
        /// </summary>
        public string Html
        {
            get { return m_html; }
        }

        #region Windows Form Designer generated code

        private WebBrowser wbReport;

        private void InitializeComponent()
        {
            this.wbReport = new WebBrowser();
            this.SuspendLayout();
            // 
            // wbReport
            // 
            this.wbReport.Dock = DockStyle.Fill;
            this.wbReport.Name = "wbReport";
            // 
            // ReportViewer
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.wbReport);
            this.Name = "ReportViewer";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
