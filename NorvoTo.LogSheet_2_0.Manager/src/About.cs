using System;
using System.Windows.Forms;

namespace NorvoTo.LogSheet_2_0.Manager
{
    /// <summary>
    /// Shows the product name and version.
    /// </summary>
    public class About : Form
    {
        public About()
        {
            InitializeComponent();
            this.lblProduct.Text = Application.ProductName + " Manager\r\nVersion " + Application.ProductVersion;
        }

        #region Windows Form Designer generated code

        private Label lblProduct;
        private Button btnOK;

        private void InitializeComponent()
        {
            this.lblProduct = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            // 
            // lblProduct
            // 
            this.lblProduct.Location = new System.Drawing.Point(12, 12);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(260, 40);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(197, 60);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            // 
            // About
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(284, 95);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About logSheet 2";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
