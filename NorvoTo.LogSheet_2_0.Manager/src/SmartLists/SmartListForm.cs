using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NorvoTo.LogSheet_2_0.Manager.SmartLists
{
    /// <summary>
    /// Adds or edits a smart list: its name, whether any or all conditions must match, and one
    /// SmartListConditionControl row per condition. At least one row is kept.
    /// </summary>
    public class SmartListForm : Form
    {
        public delegate void RemoveConditionDelegate(SmartListConditionControl condition);
        public delegate void AddConditionDelegate();

        /// <summary>
        /// Opens empty for null, or loaded from the SmartList passed in.
        /// </summary>
        public SmartListForm(object list)
        {
            InitializeComponent();
            // Set before loading so that a new list defaults to "all".
            this.cbOperator.SelectedItem = "all";

            // Anything but a SmartList, null included, opens the form empty.
            if (list is SmartList)
            {
                SmartList smartList = (SmartList)list;
                this.txtName.Text = smartList.Name;
                this.cbOperator.SelectedItem = smartList.Operator;
                foreach (SmartListCondition condition in smartList.Conditions)
                {
                    AddCondition().LoadCondition(condition);
                }
            }

            // Keeps one row even when the loaded list has no conditions.
            if (this.flpConditions.Controls.Count == 0)
            {
                AddCondition();
            }
        }

        /// <summary>
        /// The smart list as edited in the form.
        /// </summary>
        public SmartList List
        {
            get
            {
                // Builds a new SmartList on each read. Conditions come in panel order, top to
                // bottom, and every control in the panel must be a condition row.
                SmartList list = new SmartList();
                list.Name = this.txtName.Text;
                list.Operator = (string)this.cbOperator.SelectedItem;
                list.Conditions = new List<SmartListCondition>();
                foreach (SmartListConditionControl row in this.flpConditions.Controls)
                {
                    list.Conditions.Add(row.GetCondition());
                }
                return list;
            }
        }

        private SmartListConditionControl AddCondition()
        {
            // The row calls back through these delegates to add a row or to remove itself.
            SmartListConditionControl row = new SmartListConditionControl(new RemoveConditionDelegate(RemoveCondition), new AddConditionDelegate(AddConditionRow));
            this.flpConditions.Controls.Add(row);
            return row;
        }

        /// <summary>
        /// Wrapper because AddConditionDelegate returns void while AddCondition returns the row.
        /// </summary>
        private void AddConditionRow()
        {
            AddCondition();
        }

        private void RemoveCondition(SmartListConditionControl row)
        {
            // The last row is never removed.
            if (this.flpConditions.Controls.Count > 1)
            {
                this.flpConditions.Controls.Remove(row);
                // Removing a control from the panel does not dispose it.
                row.Dispose();
            }
        }

        #region Windows Form Designer generated code

        private Label lblName;
        private TextBox txtName;
        private Label lblOperator;
        private ComboBox cbOperator;
        private FlowLayoutPanel flpConditions;
        private Button btnOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.lblOperator = new Label();
            this.cbOperator = new ComboBox();
            this.flpConditions = new FlowLayoutPanel();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(12, 15);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(45, 20);
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(60, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(200, 20);
            // 
            // lblOperator
            // 
            this.lblOperator.Location = new System.Drawing.Point(280, 15);
            this.lblOperator.Name = "lblOperator";
            this.lblOperator.Size = new System.Drawing.Size(40, 20);
            this.lblOperator.Text = "Match";
            // 
            // cbOperator
            // 
            this.cbOperator.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbOperator.Items.AddRange(new object[] { "any", "all" });
            this.cbOperator.Location = new System.Drawing.Point(320, 12);
            this.cbOperator.Name = "cbOperator";
            this.cbOperator.Size = new System.Drawing.Size(60, 21);
            // 
            // flpConditions
            // 
            this.flpConditions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.flpConditions.AutoScroll = true;
            this.flpConditions.FlowDirection = FlowDirection.TopDown;
            this.flpConditions.Location = new System.Drawing.Point(12, 42);
            this.flpConditions.Name = "flpConditions";
            this.flpConditions.Size = new System.Drawing.Size(700, 200);
            this.flpConditions.WrapContents = false;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(556, 252);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(637, 252);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            // 
            // SmartListForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(724, 287);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblOperator);
            this.Controls.Add(this.cbOperator);
            this.Controls.Add(this.flpConditions);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "SmartListForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Smart List";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
