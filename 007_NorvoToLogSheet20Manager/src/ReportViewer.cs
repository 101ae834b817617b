using System;
using System.Windows.Forms;

namespace NorvoTo.LogSheet_2_0.Manager
{
    /// <summary>
    /// Shows a summary report's HTML, with the report's title as caption.
    /// </summary>
    public class ReportViewer : Form
    {
        public ReportViewer(string html, string title)
        {
            InitializeComponent();
            this.Text = title;
            this.wbReport.DocumentText = html;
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
