/*
 * One editable row of a smart-list filter, with key and condition drop-downs, value editors and
 * +/- buttons. Choosing a key refills the condition list with string, numeric, boolean or
 * timestamp operators and shows the matching editor. For "Time Date Stamp" the chosen operator
 * then picks a number plus unit, a date picker or no editor at all. GetCondition reads the visible
 * editors into a SmartListCondition and LoadCondition writes one back; the buttons hand work to
 * delegates from the owning form. Numeric text is cut back to an integer as it is typed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Windows.Forms;

namespace NorvoTo.LogSheet_2_0.Manager.SmartLists
{
    public partial class SmartListConditionControl : UserControl
    {
        /// <summary>
        /// Supplied by the owning form: RemoveDelegate is invoked with this control as its argument
        /// so the form knows which row to drop, and AddDelegate is invoked with none.
        /// </summary>
        SmartListForm.RemoveConditionDelegate RemoveDelegate;
        SmartListForm.AddConditionDelegate AddDelegate;

        /// <summary>
        /// Keys fall into condition groups through the switch in
        /// ConditionKeyComboBox_SelectedValueChanged; any key not named there, such as "User" or
        /// "Printer", gets StringConditions.
        /// </summary>
        public readonly string[] Keys = { "Application", "Billing ID", "Colour", "Copies", "Cups ID", "Device URI", "Document Name", "Duplex", "Host Name", "Media", "Media Type", "Pages", "Pages Height", "Pages Width", "Printer", "Time Date Stamp", "User" };
        public readonly string[] StringConditions = { "Contains", "Does not contain", "Begins with", "Ends with", "Is equal to" };
        public readonly string[] NumericConditions = { "Is equal to", "Greater than", "Greater than or equal to", "Less than", "Less than or equal to" };
        public readonly string[] BooleanConditions = { "Is on", "Is off" };
        /// <summary>
        /// Only "Is in the past" and the four on/after/before comparisons take a value; the
        /// relative ones like "Is today" show no editor and GetCondition stores "" for them.
        /// </summary>
        public readonly string[] TimeStampConditions = { "Is today", "Is yesterday", "Is this week", "Is previous week", "Is this month", "Is previous month", "Is this year", "Is previous year", "Is in the past", "Is on or after", "Is on or before", "Is after", "Is before" };
        /// <summary>
        /// Units paired with a typed count for "Is in the past", giving stored values such as "3
        /// Days".
        /// </summary>
        public readonly string[] InThePastValues = { "Hours", "Days", "Weeks", "Months", "Years" };

        public SmartListConditionControl(SmartListForm.RemoveConditionDelegate RemoveDelegate, SmartListForm.AddConditionDelegate AddDelegate)
        {
            InitializeComponent();
            this.RemoveDelegate = RemoveDelegate;
            this.AddDelegate = AddDelegate;
            SuspendLayout();

            //Fill up ComboBoxes
            KeyComboBox.Items.AddRange(Keys);
            // Selecting an item raises SelectedValueChanged, so the key handler runs here and
            // fills TypeComboBox before the control is shown.
            KeyComboBox.SelectedItem = "Billing ID";
            ValueOptionComboBox.Items.AddRange(InThePastValues);
            ValueOptionComboBox.SelectedIndex = 0;

            ResumeLayout();
        }

        private void ConditionKeyComboBox_SelectedValueChanged(Object sender, EventArgs e)
        {
            SuspendLayout();
            // Cleared first so text entered for an earlier key is neither validated nor stored
            // under the new key; the text handler ignores the empty string.
            ValueTextBox.Text = "";
            switch (KeyComboBox.Text)
            {
                case "Colour":
                case "Duplex":
                    TypeComboBox.Items.Clear();
                    TypeComboBox.Items.AddRange(BooleanConditions);
                    ValueOptionComboBox.Visible = false;
                    ValueTextBox.Visible = false;
                    DateTimePicker.Visible = false;
                    // Selecting index 0 raises the type handler, which returns at once for every
                    // key except "Time Date Stamp".
                    TypeComboBox.SelectedIndex = 0;
                break;

                case "Copies":
                case "Pages":
                case "Pages Height":
                case "Pages Width":
                    TypeComboBox.Items.Clear();
                    TypeComboBox.Items.AddRange(NumericConditions);
                    ValueOptionComboBox.Visible = false;
                    ValueTextBox.Visible = true;
                    DateTimePicker.Visible = false;
                    TypeComboBox.SelectedIndex = 0;
                break;

                case "Time Date Stamp":
                    TypeComboBox.Items.Clear();
                    TypeComboBox.Items.AddRange(TimeStampConditions);
                    ValueOptionComboBox.Visible = false;
                    ValueTextBox.Visible = false;
                    DateTimePicker.Visible = true;
                    // The default operator for timestamps; assigning Text on a DropDownList
                    // selects the matching item, which runs the type handler and shows the date
                    // picker.
                    TypeComboBox.Text = "Is on or after";
                break;

                default:
                    TypeComboBox.Items.Clear();
                    TypeComboBox.Items.AddRange(StringConditions);
                    ValueOptionComboBox.Visible = false;
                    ValueTextBox.Visible = true;
                    DateTimePicker.Visible = false;
                    TypeComboBox.SelectedIndex = 0;
                break;
            }
            ResumeLayout();
        }

        private void ConditionTypeComboBox_SelectedValueChanged(Object sender, EventArgs e)
        {
            // Only the timestamp key has editors that depend on the operator.
            if (KeyComboBox.Text != "Time Date Stamp")
                return;
            if (TypeComboBox.Text.Contains("-"))
            {
                TypeComboBox.Text = "Is on or after";
                return;
            }

            SuspendLayout();
            switch (TypeComboBox.Text)
            {
                case "Is in the past":
                    ValueTextBox.Visible = true;
                    ValueOptionComboBox.Visible = true;
                    DateTimePicker.Visible = false;
                break;

                case "Is on or after":
                case "Is on or before":
                case "Is after":
                case "Is before":
                    ValueOptionComboBox.Visible = false;
                    ValueTextBox.Visible = false;
                    DateTimePicker.Visible = true;
                break;

                // Relative operators such as "Is this week" need no value, so every editor is
                // hidden.
                default:
                    ValueTextBox.Visible = false;
                    ValueOptionComboBox.Visible = false;
                    DateTimePicker.Visible = false;
                break;
            }
            ResumeLayout();
        }

        private void RemoveButton_Click(Object sender, EventArgs e)
        {
            // Invoke runs the delegate on the control's UI thread.
            Invoke(RemoveDelegate, this);
        }

        private void AddButton_Click(Object sender, EventArgs e)
        {
            Invoke(AddDelegate);
        }

        /// <summary>
        /// Example: key "Time Date Stamp", operator "Is in the past", text "3", unit "Days" yields
        /// Value "3 Days"; a comparison operator stores the picker's DateTime.ToString() in the
        /// current culture, and relative operators leave Value "".
        /// </summary>
        public SmartListCondition GetCondition()
        {
            SmartListCondition Storage = new SmartListCondition();
            Storage.Key = KeyComboBox.Text;
            Storage.Condition = TypeComboBox.Text;
            Storage.Value = "";

            //Set the value
            if (KeyComboBox.Text == "Time Date Stamp")
            {
                switch (TypeComboBox.Text)
                {
                    case "Is in the past":
                        Storage.Value = ValueTextBox.Text + " " + ValueOptionComboBox.Text;
                    break;

                    case "Is on or after":
                    case "Is on or before":
                    case "Is after":
                    case "Is before":
                        Storage.Value = DateTimePicker.Value.ToString();
                    break;
                }
            }
            else
            {
                Storage.Value = ValueTextBox.Text;
            }

            return Storage;
        }

        public void LoadCondition(SmartListCondition Storage)
        {
            SuspendLayout();
            // Key is set before Condition so the key handler has already filled TypeComboBox with
            // the right operator list; otherwise the condition text could not be selected.
            KeyComboBox.Text = Storage.Key;
            TypeComboBox.Text = Storage.Condition;
            ValueTextBox.Text = "";

            //Set the value
            switch(Storage.Condition)
            {
                case "Is in the past":
                    // "3 Days" splits into "3" for the text box and "Days" for the unit list.
                    ValueTextBox.Text = Storage.Value.Split(' ')[0];
                    ValueOptionComboBox.Text = Storage.Value.Split(' ')[1];
                break;

                case "Is on or after":
                case "Is on or before":
                case "Is after":
                case "Is before":
                    // Parsed with the current culture, matching the ToString used in GetCondition.
                    DateTimePicker.Value = DateTime.Parse(Storage.Value);
                break;

                default:
                    ValueTextBox.Text = Storage.Value;
                break;
            }
            ResumeLayout();
        }

        //InThePast & Copies & Pages Height & Pages Width value box has to be in the form of an integer
        private void ValueTextBox_TextChanged(Object sender, EventArgs e)
        {
            // An empty box is allowed while typing and is not flagged.
            if (ValueTextBox.Text == "")
                return;

            switch(KeyComboBox.Text)
            {
                case "Copies":
                case "Pages":
                case "Pages Height":
                case "Pages Width":
                    CheckValueTextBoxAsInteger();
                break;

                case "Time Date Stamp":
                if (TypeComboBox.Text == "Is in the past")
                {
                    CheckValueTextBoxAsInteger();
                }
                break;
            }
        }

        /// <summary>
        /// On failure it beeps and drops trailing characters until Int32.TryParse succeeds or
        /// nothing is left: "12a" becomes "12", "abc" becomes "" and then "1", and "99999999999"
        /// (over Int32.MaxValue) becomes "999999999". Each Text assignment raises TextChanged
        /// again, so nested calls may do part of the trimming.
        /// </summary>
        private void CheckValueTextBoxAsInteger()
        {
            int TempInt = 0;
            if (!Int32.TryParse(ValueTextBox.Text, out TempInt))
            {
                SystemSounds.Beep.Play();
                while (!Int32.TryParse(ValueTextBox.Text, out TempInt) && ValueTextBox.Text.Length > 0)
                    ValueTextBox.Text = ValueTextBox.Text.Substring(0, ValueTextBox.Text.Length - 1);
                if (ValueTextBox.Text.Trim().Length == 0)
                    ValueTextBox.Text = "1";
                // Assigning Text resets the caret, so it is moved back to the end for continued
                // typing.
                ValueTextBox.Select(ValueTextBox.Text.Length, 0);
            }
        }
    }
}
