namespace SyveNor
{
    partial class ExcelWorkSheetProtectionDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExcelWorkSheetProtectionDlg));
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBoxWorkbookProtection = new System.Windows.Forms.GroupBox();
            this.panelWkbookProtection = new System.Windows.Forms.Panel();
            this.panelChangePassword = new System.Windows.Forms.Panel();
            this.lablWkbPassword = new System.Windows.Forms.Label();
            this.textBoxWkbPassword = new System.Windows.Forms.TextBox();
            this.checkBoxShowText = new System.Windows.Forms.CheckBox();
            this.radioButtonKeepPassword = new System.Windows.Forms.RadioButton();
            this.radioButtonChangePassword = new System.Windows.Forms.RadioButton();
            this.radioButtonDontUsePassword = new System.Windows.Forms.RadioButton();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelWorkbookProtestionStatus = new System.Windows.Forms.Label();
            this.checkBoxWkbWindowsProtected = new System.Windows.Forms.CheckBox();
            this.checkBoxWkbStructureProtected = new System.Windows.Forms.CheckBox();
            this.checkBoxProtectWorkbookWithPwd = new System.Windows.Forms.CheckBox();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageWorkbookProtection = new System.Windows.Forms.TabPage();
            this.tabPageAllWorksheetsProtection = new System.Windows.Forms.TabPage();
            this.tabControlWorksheetsProtection = new System.Windows.Forms.TabControl();
            this.tabPageWorksheetProtection = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.editSpreadsheetProtectionCtl1 = new Common_CompoundDocumentParser.EditSpreadsheetProtectionCtl();
            this.panelBottom.SuspendLayout();
            this.groupBoxWorkbookProtection.SuspendLayout();
            this.panelWkbookProtection.SuspendLayout();
            this.panelChangePassword.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabPageWorkbookProtection.SuspendLayout();
            this.tabPageAllWorksheetsProtection.SuspendLayout();
            this.tabControlWorksheetsProtection.SuspendLayout();
            this.tabPageWorksheetProtection.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonCancel);
            this.panelBottom.Controls.Add(this.buttonOK);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(4, 457);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(421, 40);
            this.panelBottom.TabIndex = 0;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(332, 6);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(226, 6);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // groupBoxWorkbookProtection
            // 
            this.groupBoxWorkbookProtection.Controls.Add(this.panelWkbookProtection);
            this.groupBoxWorkbookProtection.Controls.Add(this.checkBoxProtectWorkbookWithPwd);
            this.groupBoxWorkbookProtection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxWorkbookProtection.Location = new System.Drawing.Point(8, 8);
            this.groupBoxWorkbookProtection.Name = "groupBoxWorkbookProtection";
            this.groupBoxWorkbookProtection.Size = new System.Drawing.Size(397, 411);
            this.groupBoxWorkbookProtection.TabIndex = 1;
            this.groupBoxWorkbookProtection.TabStop = false;
            this.groupBoxWorkbookProtection.Text = "Protect Workbook";
            // 
            // panelWkbookProtection
            // 
            this.panelWkbookProtection.Controls.Add(this.panelChangePassword);
            this.panelWkbookProtection.Controls.Add(this.radioButtonKeepPassword);
            this.panelWkbookProtection.Controls.Add(this.radioButtonChangePassword);
            this.panelWkbookProtection.Controls.Add(this.radioButtonDontUsePassword);
            this.panelWkbookProtection.Controls.Add(this.labelDescription);
            this.panelWkbookProtection.Controls.Add(this.labelWorkbookProtestionStatus);
            this.panelWkbookProtection.Controls.Add(this.checkBoxWkbWindowsProtected);
            this.panelWkbookProtection.Controls.Add(this.checkBoxWkbStructureProtected);
            this.panelWkbookProtection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWkbookProtection.Location = new System.Drawing.Point(3, 16);
            this.panelWkbookProtection.Name = "panelWkbookProtection";
            this.panelWkbookProtection.Size = new System.Drawing.Size(391, 392);
            this.panelWkbookProtection.TabIndex = 15;
            // 
            // panelChangePassword
            // 
            this.panelChangePassword.Controls.Add(this.lablWkbPassword);
            this.panelChangePassword.Controls.Add(this.textBoxWkbPassword);
            this.panelChangePassword.Controls.Add(this.checkBoxShowText);
            this.panelChangePassword.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelChangePassword.Location = new System.Drawing.Point(0, 317);
            this.panelChangePassword.Name = "panelChangePassword";
            this.panelChangePassword.Size = new System.Drawing.Size(391, 75);
            this.panelChangePassword.TabIndex = 22;
            this.panelChangePassword.Visible = false;
            // 
            // lablWkbPassword
            // 
            this.lablWkbPassword.AutoSize = true;
            this.lablWkbPassword.Location = new System.Drawing.Point(9, 2);
            this.lablWkbPassword.Name = "lablWkbPassword";
            this.lablWkbPassword.Size = new System.Drawing.Size(56, 13);
            this.lablWkbPassword.TabIndex = 2;
            this.lablWkbPassword.Text = "Password";
            // 
            // textBoxWkbPassword
            // 
            this.textBoxWkbPassword.Location = new System.Drawing.Point(42, 18);
            this.textBoxWkbPassword.Name = "textBoxWkbPassword";
            this.textBoxWkbPassword.PasswordChar = '*';
            this.textBoxWkbPassword.Size = new System.Drawing.Size(354, 20);
            this.textBoxWkbPassword.TabIndex = 3;
            this.textBoxWkbPassword.UseSystemPasswordChar = true;
            // 
            // checkBoxShowText
            // 
            this.checkBoxShowText.AutoSize = true;
            this.checkBoxShowText.Location = new System.Drawing.Point(12, 44);
            this.checkBoxShowText.Name = "checkBoxShowText";
            this.checkBoxShowText.Size = new System.Drawing.Size(73, 17);
            this.checkBoxShowText.TabIndex = 5;
            this.checkBoxShowText.Text = "Show Text";
            this.checkBoxShowText.UseVisualStyleBackColor = true;
            this.checkBoxShowText.CheckedChanged += new System.EventHandler(this.checkBoxShowText_CheckedChanged);
            // 
            // radioButtonKeepPassword
            // 
            this.radioButtonKeepPassword.AutoSize = true;
            this.radioButtonKeepPassword.Checked = true;
            this.radioButtonKeepPassword.Location = new System.Drawing.Point(42, 261);
            this.radioButtonKeepPassword.Name = "radioButtonKeepPassword";
            this.radioButtonKeepPassword.Size = new System.Drawing.Size(187, 17);
            this.radioButtonKeepPassword.TabIndex = 21;
            this.radioButtonKeepPassword.TabStop = true;
            this.radioButtonKeepPassword.Tag = "KeepPassword";
            this.radioButtonKeepPassword.Text = "Keep Existing Password (Not Changed)";
            this.radioButtonKeepPassword.UseVisualStyleBackColor = true;
            this.radioButtonKeepPassword.CheckedChanged += new System.EventHandler(this.radioButtonDontUsePassword_CheckedChanged);
            // 
            // radioButtonChangePassword
            // 
            this.radioButtonChangePassword.AutoSize = true;
            this.radioButtonChangePassword.Location = new System.Drawing.Point(42, 238);
            this.radioButtonChangePassword.Name = "radioButtonChangePassword";
            this.radioButtonChangePassword.Size = new System.Drawing.Size(104, 17);
            this.radioButtonChangePassword.TabIndex = 20;
            this.radioButtonChangePassword.Tag = "ChangePassword";
            this.radioButtonChangePassword.Text = "Change Password";
            this.radioButtonChangePassword.UseVisualStyleBackColor = true;
            this.radioButtonChangePassword.CheckedChanged += new System.EventHandler(this.radioButtonDontUsePassword_CheckedChanged);
            // 
            // radioButtonDontUsePassword
            // 
            this.radioButtonDontUsePassword.AutoSize = true;
            this.radioButtonDontUsePassword.Location = new System.Drawing.Point(42, 215);
            this.radioButtonDontUsePassword.Name = "radioButtonDontUsePassword";
            this.radioButtonDontUsePassword.Size = new System.Drawing.Size(125, 17);
            this.radioButtonDontUsePassword.TabIndex = 19;
            this.radioButtonDontUsePassword.Tag = "RemovePassword";
            this.radioButtonDontUsePassword.Text = "Remove Password";
            this.radioButtonDontUsePassword.UseVisualStyleBackColor = true;
            this.radioButtonDontUsePassword.CheckedChanged += new System.EventHandler(this.radioButtonDontUsePassword_CheckedChanged);
            // 
            // labelDescription
            // 
            this.labelDescription.Location = new System.Drawing.Point(6, 167);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(328, 45);
            this.labelDescription.TabIndex = 18;
            this.labelDescription.Text = "The workbook is not currently protected. The password must be entered in the dial" +
                "og box before dialog is closed with the Ok button. ";
            // 
            // labelWorkbookProtestionStatus
            // 
            this.labelWorkbookProtestionStatus.AutoSize = true;
            this.labelWorkbookProtestionStatus.Location = new System.Drawing.Point(6, 65);
            this.labelWorkbookProtestionStatus.Name = "labelWorkbookProtestionStatus";
            this.labelWorkbookProtestionStatus.Size = new System.Drawing.Size(198, 13);
            this.labelWorkbookProtestionStatus.TabIndex = 17;
            this.labelWorkbookProtestionStatus.Text = "The Workbook is Not Currently Protected";
            // 
            // checkBoxWkbWindowsProtected
            // 
            this.checkBoxWkbWindowsProtected.AutoSize = true;
            this.checkBoxWkbWindowsProtected.Location = new System.Drawing.Point(149, 15);
            this.checkBoxWkbWindowsProtected.Name = "checkBoxWkbWindowsProtected";
            this.checkBoxWkbWindowsProtected.Size = new System.Drawing.Size(70, 17);
            this.checkBoxWkbWindowsProtected.TabIndex = 16;
            this.checkBoxWkbWindowsProtected.Text = "Windows";
            this.checkBoxWkbWindowsProtected.UseVisualStyleBackColor = true;
            // 
            // checkBoxWkbStructureProtected
            // 
            this.checkBoxWkbStructureProtected.AutoSize = true;
            this.checkBoxWkbStructureProtected.Location = new System.Drawing.Point(42, 15);
            this.checkBoxWkbStructureProtected.Name = "checkBoxWkbStructureProtected";
            this.checkBoxWkbStructureProtected.Size = new System.Drawing.Size(69, 17);
            this.checkBoxWkbStructureProtected.TabIndex = 15;
            this.checkBoxWkbStructureProtected.Text = "Structure";
            this.checkBoxWkbStructureProtected.UseVisualStyleBackColor = true;
            // 
            // checkBoxProtectWorkbookWithPwd
            // 
            this.checkBoxProtectWorkbookWithPwd.AutoSize = true;
            this.checkBoxProtectWorkbookWithPwd.Location = new System.Drawing.Point(15, 0);
            this.checkBoxProtectWorkbookWithPwd.Name = "checkBoxProtectWorkbookWithPwd";
            this.checkBoxProtectWorkbookWithPwd.Size = new System.Drawing.Size(15, 14);
            this.checkBoxProtectWorkbookWithPwd.TabIndex = 4;
            this.checkBoxProtectWorkbookWithPwd.UseVisualStyleBackColor = true;
            this.checkBoxProtectWorkbookWithPwd.CheckedChanged += new System.EventHandler(this.checkBoxProtectWorkbookWithPwd_CheckedChanged);
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageWorkbookProtection);
            this.tabControlMain.Controls.Add(this.tabPageAllWorksheetsProtection);
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.Location = new System.Drawing.Point(4, 4);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(421, 453);
            this.tabControlMain.TabIndex = 2;
            // 
            // tabPageWorkbookProtection
            // 
            this.tabPageWorkbookProtection.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tabPageWorkbookProtection.Controls.Add(this.groupBoxWorkbookProtection);
            this.tabPageWorkbookProtection.Location = new System.Drawing.Point(4, 22);
            this.tabPageWorkbookProtection.Name = "tabPageWorkbookProtection";
            this.tabPageWorkbookProtection.Padding = new System.Windows.Forms.Padding(8);
            this.tabPageWorkbookProtection.Size = new System.Drawing.Size(413, 427);
            this.tabPageWorkbookProtection.TabIndex = 0;
            this.tabPageWorkbookProtection.Text = "Workbook Protection";
            // 
            // tabPageAllWorksheetsProtection
            // 
            this.tabPageAllWorksheetsProtection.Controls.Add(this.tabControlWorksheetsProtection);
            this.tabPageAllWorksheetsProtection.Location = new System.Drawing.Point(4, 22);
            this.tabPageAllWorksheetsProtection.Name = "tabPageAllWorksheetsProtection";
            this.tabPageAllWorksheetsProtection.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAllWorksheetsProtection.Size = new System.Drawing.Size(413, 427);
            this.tabPageAllWorksheetsProtection.TabIndex = 1;
            this.tabPageAllWorksheetsProtection.Text = "Worksheets Protection";
            this.tabPageAllWorksheetsProtection.UseVisualStyleBackColor = true;
            // 
            // tabControlWorksheetsProtection
            // 
            this.tabControlWorksheetsProtection.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControlWorksheetsProtection.Controls.Add(this.tabPageWorksheetProtection);
            this.tabControlWorksheetsProtection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlWorksheetsProtection.ImageList = this.imageList1;
            this.tabControlWorksheetsProtection.Location = new System.Drawing.Point(3, 3);
            this.tabControlWorksheetsProtection.Name = "tabControlWorksheetsProtection";
            this.tabControlWorksheetsProtection.SelectedIndex = 0;
            this.tabControlWorksheetsProtection.Size = new System.Drawing.Size(407, 421);
            this.tabControlWorksheetsProtection.TabIndex = 0;
            // 
            // tabPageWorksheetProtection
            // 
            this.tabPageWorksheetProtection.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tabPageWorksheetProtection.Controls.Add(this.editSpreadsheetProtectionCtl1);
            this.tabPageWorksheetProtection.Controls.Add(this.label2);
            this.tabPageWorksheetProtection.Location = new System.Drawing.Point(4, 4);
            this.tabPageWorksheetProtection.Name = "tabPageWorksheetProtection";
            this.tabPageWorksheetProtection.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageWorksheetProtection.Size = new System.Drawing.Size(399, 394);
            this.tabPageWorksheetProtection.TabIndex = 0;
            this.tabPageWorksheetProtection.Text = "Protect Worksheet";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(40, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 13);
            this.label2.TabIndex = 0;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "re-download.ico");
            this.imageList1.Images.SetKeyName(1, "Energy.ico");
            // 
            // editSpreadsheetProtectionCtl1
            // 
            this.editSpreadsheetProtectionCtl1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.editSpreadsheetProtectionCtl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editSpreadsheetProtectionCtl1.HashedPassword = null;
            this.editSpreadsheetProtectionCtl1.Location = new System.Drawing.Point(3, 3);
            this.editSpreadsheetProtectionCtl1.Name = "editSpreadsheetProtectionCtl1";
            this.editSpreadsheetProtectionCtl1.Password = null;
            this.editSpreadsheetProtectionCtl1.ProtectionStatus = false;
            this.editSpreadsheetProtectionCtl1.Size = new System.Drawing.Size(393, 388);
            this.editSpreadsheetProtectionCtl1.TabIndex = 1;
            // 
            // ExcelWorkSheetProtectionDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(429, 501);
            this.Controls.Add(this.tabControlMain);
            this.Controls.Add(this.panelBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExcelWorkSheetProtectionDlg";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Excel Workbook and Worksheets Protection";
            this.panelBottom.ResumeLayout(false);
            this.groupBoxWorkbookProtection.ResumeLayout(false);
            this.groupBoxWorkbookProtection.PerformLayout();
            this.panelWkbookProtection.ResumeLayout(false);
            this.panelWkbookProtection.PerformLayout();
            this.panelChangePassword.ResumeLayout(false);
            this.panelChangePassword.PerformLayout();
            this.tabControlMain.ResumeLayout(false);
            this.tabPageWorkbookProtection.ResumeLayout(false);
            this.tabPageAllWorksheetsProtection.ResumeLayout(false);
            this.tabControlWorksheetsProtection.ResumeLayout(false);
            this.tabPageWorksheetProtection.ResumeLayout(false);
            this.tabPageWorksheetProtection.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.GroupBox groupBoxWorkbookProtection;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageWorkbookProtection;
        private System.Windows.Forms.TabPage tabPageAllWorksheetsProtection;
        private System.Windows.Forms.TabControl tabControlWorksheetsProtection;
        private System.Windows.Forms.TabPage tabPageWorksheetProtection;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBoxProtectWorkbookWithPwd;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel panelWkbookProtection;
        private System.Windows.Forms.Panel panelChangePassword;
        private System.Windows.Forms.Label lablWkbPassword;
        private System.Windows.Forms.TextBox textBoxWkbPassword;
        private System.Windows.Forms.CheckBox checkBoxShowText;
        private System.Windows.Forms.RadioButton radioButtonKeepPassword;
        private System.Windows.Forms.RadioButton radioButtonChangePassword;
        private System.Windows.Forms.RadioButton radioButtonDontUsePassword;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Label labelWorkbookProtestionStatus;
        private System.Windows.Forms.CheckBox checkBoxWkbWindowsProtected;
        private System.Windows.Forms.CheckBox checkBoxWkbStructureProtected;
        private Common_CompoundDocumentParser.EditSpreadsheetProtectionCtl editSpreadsheetProtectionCtl1;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
