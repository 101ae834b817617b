using System;
using System.Windows.Forms;
using NorvoTo.LogSheet_2_0.Preferences;

namespace DeAuth
{
    /// <summary>
    /// Takes the stored licence off this machine: clears it from the common preferences and saves them.
    /// </summary>
    public class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void btnDeAuth_Click(object sender, EventArgs e)
        {
            // The constructor loads the saved files first, so SaveCommon writes every other common
            // setting back unchanged.
            LogSheetPreferences prefs = new LogSheetPreferences();
            // Only LicenseData reaches the file; License is XmlIgnore, so clearing it affects just
            // this in-memory copy.
            prefs.Common.LicenseData = null;
            prefs.Common.License = null;
            prefs.SaveCommon();

            lblStatus.Text = "The licence has been removed from this computer.";
        }

        #region Windows Form Designer generated code

        private Button btnDeAuth;
        private Label lblStatus;

        private void InitializeComponent()
        {
            this.btnDeAuth = new Button();
            this.lblStatus = new Label();
            this.SuspendLayout();
            // 
            // btnDeAuth
            // 
            this.btnDeAuth.Location = new System.Drawing.Point(12, 12);
            this.btnDeAuth.Name = "btnDeAuth";
            this.btnDeAuth.Size = new System.Drawing.Size(260, 30);
            this.btnDeAuth.Text = "Remove licence from this computer";
            this.btnDeAuth.Click += new EventHandler(this.btnDeAuth_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 52);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(260, 40);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(284, 101);
            this.Controls.Add(this.btnDeAuth);
            this.Controls.Add(this.lblStatus);
            this.Name = "Form1";
            this.Text = "DeAuth";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
