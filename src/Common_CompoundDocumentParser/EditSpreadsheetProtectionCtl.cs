/*
 * Builds a WinForms control for choosing whether a worksheet is protected, which password option
 * applies and which actions stay allowed. The protect checkbox handler is the hub: it enables or
 * disables the option controls, swaps the description labels and raises ProtectionStatusChanged
 * with a style derived from the checkbox and radio buttons. The three password radio buttons share
 * one handler that shows the password entry and then reruns the hub. The HashedPassword and
 * ProtectionStatus setters also end by rerunning it. Setting HashedPassword resets the radio
 * choice, so it belongs before any user edits.
 */
namespace Common_CompoundDocumentParser
{
    using SyveNor;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class EditSpreadsheetProtectionCtl : UserControl
    {
        private IContainer components;
        private GroupBox groupBoxProtectSpreadsheet;
        private Panel panelProtectSpreadsheet;
        private Panel panelShtPassword;
        private Label labelPasswordSht;
        private TextBox textBoxPasswordSht;
        private CheckBox checkBoxShowTextShtPassword;
        private RadioButton radioButtonShtKeepExistingPassword;
        private CheckedListBox checkedListBoxAllowedAction;
        private Label labelAllowedActions;
        private RadioButton radioButtonShtChangePassword;
        private RadioButton radioButtonShtDoNotUsePassword;
        private Label labelShtDesc2;
        private Label labelShtDesc1;
        private CheckBox checkBoxProtectWorksheet;
        private Label labelShtDesc0;
        /// <summary>
        /// Only stored and returned by HashedPassword; its emptiness decides which radio options
        /// are offered, and no hashing happens in this control.
        /// </summary>
        private string m_hashedPassword;

        [Browsable(true)]
        public event EventHandler<GenericEventArg<SpreadseetProtectionStyle>> ProtectionStatusChanged;

        public EditSpreadsheetProtectionCtl()
        {
            this.InitializeComponent();
            this.textBoxPasswordSht.UseSystemPasswordChar = this.checkBoxShowTextShtPassword.Checked;
            this.textBoxPasswordSht.PasswordChar = this.checkBoxShowTextShtPassword.Checked ? '*' : '\0';
            // Running the show-text handler here settles masking from the checkbox state:
            // unchecked gives UseSystemPasswordChar true and '*', overriding the two lines above.
            this.checkBoxShowTextShtPassword_CheckedChanged(this.checkBoxShowTextShtPassword, null);
        }

        /// <summary>
        /// Copies only layout colours, docking and event subscribers from the template, not its
        /// password, protection state or checked actions.
        /// </summary>
        public EditSpreadsheetProtectionCtl(EditSpreadsheetProtectionCtl template)
        {
            this.InitializeComponent();
            this.textBoxPasswordSht.UseSystemPasswordChar = this.checkBoxShowTextShtPassword.Checked;
            this.textBoxPasswordSht.PasswordChar = this.checkBoxShowTextShtPassword.Checked ? '*' : '\0';
            this.Dock = template.Dock;
            this.BackColor = template.BackColor;
            this.panelProtectSpreadsheet.BackColor = this.BackColor;
            // Reading the event inside the class yields the template's delegate list, so the new
            // control notifies the same handlers; a null list adds nothing.
            this.ProtectionStatusChanged += template.ProtectionStatusChanged;
            this.groupBoxProtectSpreadsheet.BackColor = this.BackColor;
            this.checkBoxShowTextShtPassword_CheckedChanged(this.checkBoxShowTextShtPassword, null);
        }

        private void checkBoxProtectWorksheet_CheckedChanged(object sender, EventArgs e)
        {
            // Only direct children are visited; disabling panelShtPassword also disables its
            // textbox and checkbox through WinForms enabled inheritance.
            foreach (Control control in this.panelProtectSpreadsheet.Controls)
            {
                // The description labels stay enabled so the explanatory text stays readable while
                // protection is off.
                if (((control != this.labelShtDesc1) && (control != this.labelShtDesc2)) && (control != this.labelShtDesc0))
                {
                    control.Enabled = this.checkBoxProtectWorksheet.Checked;
                    continue;
                }
                control.Enabled = true;
            }
            this.labelShtDesc0.Visible = !this.checkBoxProtectWorksheet.Checked;
            this.labelShtDesc1.Visible = this.checkBoxProtectWorksheet.Checked;
            this.labelShtDesc2.Visible = this.checkBoxProtectWorksheet.Checked;
            if (this.ProtectionStatusChanged != null)
            {
                // Derivation: unchecked gives NoProtection; checked with "do not use" gives
                // ProtectedButNoPassword; checked with keep or change gives ProtectedWithPassword.
                SpreadseetProtectionStyle data = SpreadseetProtectionStyle.NoProtection;
                if (this.checkBoxProtectWorksheet.Checked)
                {
                    data = !this.radioButtonShtDoNotUsePassword.Checked ? SpreadseetProtectionStyle.ProtectedWithPassword : SpreadseetProtectionStyle.ProtectedButNoPassword;
                }
                // Called with null sender and args from other members, so this handler must not
                // depend on its parameters.
                this.ProtectionStatusChanged(this, new GenericEventArg<SpreadseetProtectionStyle>(data, ""));
            }
        }

        private void checkBoxShowTextShtPassword_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = (CheckBox) sender;
            this.textBoxPasswordSht.UseSystemPasswordChar = !checkBox.Checked;
            this.textBoxPasswordSht.PasswordChar = checkBox.Checked ? '\0' : '*';
            this.textBoxPasswordSht.Focus();
            // Moves the caret to the end so toggling visibility does not select or misplace text.
            this.textBoxPasswordSht.SelectionStart = this.textBoxPasswordSht.Text.Length;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBoxProtectSpreadsheet = new GroupBox();
            this.panelProtectSpreadsheet = new Panel();
            this.labelShtDesc0 = new Label();
            this.panelShtPassword = new Panel();
            this.labelPasswordSht = new Label();
            this.textBoxPasswordSht = new TextBox();
            this.checkBoxShowTextShtPassword = new CheckBox();
            this.radioButtonShtKeepExistingPassword = new RadioButton();
            this.checkedListBoxAllowedAction = new CheckedListBox();
            this.labelAllowedActions = new Label();
            this.radioButtonShtChangePassword = new RadioButton();
            this.radioButtonShtDoNotUsePassword = new RadioButton();
            this.labelShtDesc2 = new Label();
            this.labelShtDesc1 = new Label();
            this.checkBoxProtectWorksheet = new CheckBox();
            this.groupBoxProtectSpreadsheet.SuspendLayout();
            this.panelProtectSpreadsheet.SuspendLayout();
            this.panelShtPassword.SuspendLayout();
            base.SuspendLayout();
            this.groupBoxProtectSpreadsheet.BackColor = SystemColors.ControlLightLight;
            this.groupBoxProtectSpreadsheet.Controls.Add(this.panelProtectSpreadsheet);
            this.groupBoxProtectSpreadsheet.Controls.Add(this.checkBoxProtectWorksheet);
            this.groupBoxProtectSpreadsheet.Dock = DockStyle.Fill;
            this.groupBoxProtectSpreadsheet.Location = new Point(0, 0);
            this.groupBoxProtectSpreadsheet.Name = "groupBoxProtectSpreadsheet";
            this.groupBoxProtectSpreadsheet.Size = new Size(0x18a, 0x193);
            this.groupBoxProtectSpreadsheet.TabIndex = 9;
            this.groupBoxProtectSpreadsheet.TabStop = false;
            this.groupBoxProtectSpreadsheet.Text = "Sheet &Protection";
            this.panelProtectSpreadsheet.BackColor = SystemColors.ControlLightLight;
            this.panelProtectSpreadsheet.Controls.Add(this.labelShtDesc0);
            this.panelProtectSpreadsheet.Controls.Add(this.panelShtPassword);
            this.panelProtectSpreadsheet.Controls.Add(this.radioButtonShtKeepExistingPassword);
            this.panelProtectSpreadsheet.Controls.Add(this.checkedListBoxAllowedAction);
            this.panelProtectSpreadsheet.Controls.Add(this.labelAllowedActions);
            this.panelProtectSpreadsheet.Controls.Add(this.radioButtonShtChangePassword);
            this.panelProtectSpreadsheet.Controls.Add(this.radioButtonShtDoNotUsePassword);
            this.panelProtectSpreadsheet.Controls.Add(this.labelShtDesc2);
            this.panelProtectSpreadsheet.Controls.Add(this.labelShtDesc1);
            this.panelProtectSpreadsheet.Dock = DockStyle.Fill;
            this.panelProtectSpreadsheet.Location = new Point(3, 0x10);
            this.panelProtectSpreadsheet.Name = "panelProtectSpreadsheet";
            this.panelProtectSpreadsheet.Size = new Size(0x184, 0x180);
            this.panelProtectSpreadsheet.TabIndex = 1;
            this.labelShtDesc0.AutoSize = true;
            this.labelShtDesc0.Location = new Point(11, 5);
            this.labelShtDesc0.Name = "labelShtDesc0";
            this.labelShtDesc0.Size = new Size(0x8a, 13);
            this.labelShtDesc0.TabIndex = 0x1a;
            this.labelShtDesc0.Text = "Protect worksheet so it cannot be modified";
            this.panelShtPassword.Controls.Add(this.labelPasswordSht);
            this.panelShtPassword.Controls.Add(this.textBoxPasswordSht);
            this.panelShtPassword.Controls.Add(this.checkBoxShowTextShtPassword);
            this.panelShtPassword.Location = new Point(8, 0x8b);
            this.panelShtPassword.Name = "panelShtPassword";
            this.panelShtPassword.Size = new Size(0x16d, 0x36);
            this.panelShtPassword.TabIndex = 0x19;
            this.panelShtPassword.Visible = false;
            this.labelPasswordSht.AutoSize = true;
            this.labelPasswordSht.Location = new Point(3, 8);
            this.labelPasswordSht.Name = "labelPasswordSht";
            this.labelPasswordSht.Size = new Size(0x91, 13);
            this.labelPasswordSht.TabIndex = 1;
            this.labelPasswordSht.Text = "Spreadsheet &password:";
            this.textBoxPasswordSht.Location = new Point(0x9a, 9);
            this.textBoxPasswordSht.Name = "textBoxPasswordSht";
            this.textBoxPasswordSht.Size = new Size(0xd0, 20);
            this.textBoxPasswordSht.TabIndex = 3;
            this.textBoxPasswordSht.UseSystemPasswordChar = true;
            this.checkBoxShowTextShtPassword.AutoSize = true;
            this.checkBoxShowTextShtPassword.Location = new Point(0x9a, 0x23);
            this.checkBoxShowTextShtPassword.Name = "checkBoxShowTextShtPassword";
            this.checkBoxShowTextShtPassword.Size = new Size(0x49, 0x11);
            this.checkBoxShowTextShtPassword.TabIndex = 7;
            this.checkBoxShowTextShtPassword.Text = "&Show text";
            this.checkBoxShowTextShtPassword.UseVisualStyleBackColor = true;
            this.checkBoxShowTextShtPassword.CheckedChanged += new EventHandler(this.checkBoxShowTextShtPassword_CheckedChanged);
            this.radioButtonShtKeepExistingPassword.AutoSize = true;
            this.radioButtonShtKeepExistingPassword.Checked = true;
            this.radioButtonShtKeepExistingPassword.Location = new Point(0x27, 0x6b);
            this.radioButtonShtKeepExistingPassword.Name = "radioButtonShtKeepExistingPassword";
            this.radioButtonShtKeepExistingPassword.Size = new Size(0xbb, 0x11);
            this.radioButtonShtKeepExistingPassword.TabIndex = 0x18;
            this.radioButtonShtKeepExistingPassword.TabStop = true;
            this.radioButtonShtKeepExistingPassword.Tag = "ใšᗫ";
            this.radioButtonShtKeepExistingPassword.Text = "&Keep existing password";
            this.radioButtonShtKeepExistingPassword.UseVisualStyleBackColor = true;
            this.radioButtonShtKeepExistingPassword.CheckedChanged += new EventHandler(this.radioButtonShtDoNotUsePassword_CheckedChanged);
            this.checkedListBoxAllowedAction.ColumnWidth = 0xb0;
            this.checkedListBoxAllowedAction.FormattingEnabled = true;
            this.checkedListBoxAllowedAction.Items.AddRange(new object[] { "", "Sort cells", "AutoFilter cells", "Use PivotTable reports", "Pivot Table and PivotChart work", "Objects shownat cursor height", "", "", "", "", "", "", "", "", "", "Scenarios changein a protectedsheet" });
            this.checkedListBoxAllowedAction.Location = new Point(14, 0xdb);
            this.checkedListBoxAllowedAction.MultiColumn = true;
            this.checkedListBoxAllowedAction.Name = "checkedListBoxAllowedAction";
            this.checkedListBoxAllowedAction.Size = new Size(0x167, 0x8b);
            this.checkedListBoxAllowedAction.TabIndex = 5;
            this.labelAllowedActions.AutoSize = true;
            this.labelAllowedActions.Location = new Point(10, 0xcc);
            this.labelAllowedActions.Name = "labelAllowedActions";
            this.labelAllowedActions.Size = new Size(0xab, 13);
            this.labelAllowedActions.TabIndex = 6;
            this.labelAllowedActions.Text = "Allo&w all users to change cells:";
            this.radioButtonShtChangePassword.AutoSize = true;
            this.radioButtonShtChangePassword.Location = new Point(0x27, 0x58);
            this.radioButtonShtChangePassword.Name = "radioButtonShtChangePassword";
            this.radioButtonShtChangePassword.Size = new Size(0x68, 0x11);
            this.radioButtonShtChangePassword.TabIndex = 0x17;
            this.radioButtonShtChangePassword.Tag = "ใİᗫ";
            this.radioButtonShtChangePassword.Text = "Change p&assword:";
            this.radioButtonShtChangePassword.UseVisualStyleBackColor = true;
            this.radioButtonShtChangePassword.CheckedChanged += new EventHandler(this.radioButtonShtDoNotUsePassword_CheckedChanged);
            this.radioButtonShtDoNotUsePassword.AutoSize = true;
            this.radioButtonShtDoNotUsePassword.Location = new Point(0x27, 0x45);
            this.radioButtonShtDoNotUsePassword.Name = "radioButtonShtDoNotUsePassword";
            this.radioButtonShtDoNotUsePassword.Size = new Size(0x7d, 0x11);
            this.radioButtonShtDoNotUsePassword.TabIndex = 0x16;
            this.radioButtonShtDoNotUsePassword.Tag = "ใĳᗫ";
            this.radioButtonShtDoNotUsePassword.Text = "Do not use p&assword";
            this.radioButtonShtDoNotUsePassword.UseVisualStyleBackColor = true;
            this.radioButtonShtDoNotUsePassword.CheckedChanged += new EventHandler(this.radioButtonShtDoNotUsePassword_CheckedChanged);
            this.labelShtDesc2.Location = new Point(10, 0x1c);
            this.labelShtDesc2.Name = "labelShtDesc2";
            this.labelShtDesc2.Size = new Size(360, 0x22);
            this.labelShtDesc2.TabIndex = 20;
            this.labelShtDesc2.Tag = "Ašᜳ࿡к";
            this.labelShtDesc2.Text = " optionally specify a password to prevent users from changing the protection settings.";
            this.labelShtDesc1.AutoSize = true;
            this.labelShtDesc1.Location = new Point(10, 5);
            this.labelShtDesc1.Name = "labelShtDesc1";
            this.labelShtDesc1.Size = new Size(200, 13);
            this.labelShtDesc1.TabIndex = 0x13;
            this.labelShtDesc1.Tag = "Ašᜳ࿡л";
            this.labelShtDesc1.Text = " password has been set to prevent changing this worksheet.";
            this.checkBoxProtectWorksheet.AutoSize = true;
            this.checkBoxProtectWorksheet.Location = new Point(0x10, 0);
            this.checkBoxProtectWorksheet.Name = "checkBoxProtectWorksheet";
            this.checkBoxProtectWorksheet.Size = new Size(15, 14);
            this.checkBoxProtectWorksheet.TabIndex = 2;
            this.checkBoxProtectWorksheet.UseVisualStyleBackColor = true;
            this.checkBoxProtectWorksheet.CheckedChanged += new EventHandler(this.checkBoxProtectWorksheet_CheckedChanged);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlLightLight;
            base.Controls.Add(this.groupBoxProtectSpreadsheet);
            this.Name = "EditSpreadsheetProtectionCtl";
            base.Size = new Size(0x18a, 0x193);
            this.groupBoxProtectSpreadsheet.ResumeLayout(false);
            this.groupBoxProtectSpreadsheet.PerformLayout();
            this.panelProtectSpreadsheet.ResumeLayout(false);
            this.panelProtectSpreadsheet.PerformLayout();
            this.panelShtPassword.ResumeLayout(false);
            this.panelShtPassword.PerformLayout();
            base.ResumeLayout(false);
        }

        private void radioButtonShtDoNotUsePassword_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton button = (RadioButton) sender;
            // Visibility follows which button raised the event, not its Checked value; every
            // sibling change passes through here.
            this.panelShtPassword.Visible = ReferenceEquals(button, this.radioButtonShtChangePassword);
            if (ReferenceEquals(button, this.radioButtonShtChangePassword))
            {
                this.textBoxPasswordSht.Focus();
            }
            // Reruns the hub so subscribers see the new password style, e.g. switching to "do not
            // use" reports ProtectedButNoPassword when protection is on.
            this.checkBoxProtectWorksheet_CheckedChanged(null, null);
        }

        /// <summary>
        /// Exposes the control itself, so callers read or set checked items by index directly.
        /// </summary>
        public CheckedListBox AllowedActionList
        {
            get
            {
                return this.checkedListBoxAllowedAction;
            }
        }

        public string HashedPassword
        {
            get
            {
                return this.m_hashedPassword;
            }
            set
            {
                // Null or empty hides the keep option, since there is no existing password to
                // keep.
                this.radioButtonShtKeepExistingPassword.Visible = !string.IsNullOrEmpty(value);
                if (string.IsNullOrEmpty(value))
                {
                    this.labelShtDesc1.Text = "No password has been set to prevent changing this worksheet.";
                    this.radioButtonShtChangePassword.Text = "&Set password";
                    // Changing Checked here also fires the radio handler, updating password panel
                    // visibility.
                    this.radioButtonShtDoNotUsePassword.Checked = true;
                }
                else
                {
                    this.labelShtDesc1.Text = "A password has been set to prevent changing this worksheet.";
                    this.radioButtonShtChangePassword.Text = "&Change password";
                    this.radioButtonShtKeepExistingPassword.Checked = true;
                }
                this.m_hashedPassword = value;
                this.checkBoxProtectWorksheet_CheckedChanged(null, null);
            }
        }

        public string Password
        {
            get
            {
                // Returns null for the keep and no-password choices, so callers can tell "no new
                // password" from an empty one.
                if (this.radioButtonShtChangePassword.Checked)
                {
                    return this.textBoxPasswordSht.Text;
                }
                return null;
            }
            set
            {
                this.textBoxPasswordSht.Text = value;
            }
        }

        public bool ProtectionStatus
        {
            get
            {
                return this.checkBoxProtectWorksheet.Checked;
            }
            set
            {
                this.checkBoxProtectWorksheet.Checked = value;
                // The explicit call reports the status even when the value is unchanged and
                // Checked fires nothing; a real change notifies twice.
                this.checkBoxProtectWorksheet_CheckedChanged(null, null);
            }
        }

        public CheckBox ProtectionStatusCheckBox
        {
            get
            {
                return this.checkBoxProtectWorksheet;
            }
        }
    }
}
