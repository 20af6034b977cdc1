using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Common_CompoundDocumentParser;

namespace SyveNor
{
    public partial class ExcelWorkSheetProtectionDlg : System.Windows.Forms.Form
    {
        private CheckedListBox[] SpreadsheetProtectionCheckBoxes = null;
        private CheckBox[] isProected = null;
        private string[] Passwords = null;
        private Dictionary<string, KeyValuePair<string, SpreadsheetProtectionFlag>> m_SpreasheetProtectionInfo = null;
        private workbookProtectionInfo m_workbookProtectionInfo;
        [Flags]
        enum WkbStatusFlag
        {
            protectWorkbokFlagChecked = 0x1,
            protectStructureChecked = 0x02,
            protectWindowChecked = 0x04,
            doNotUsePasswordSelected = 0x08,
            changePasswordSelected = 0x10,
            keepExistingPasswordSelected = 0x20
        };
        private WkbStatusFlag m_WkbChangeInitialStatus;
		public ExcelWorkSheetProtectionDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            editSpreadsheetProtectionCtl1.ProtectionStatusChanged +=new EventHandler<GenericEventArg<SpreadseetProtectionStyle>>(editSpreadsheetProtectionCtl1_ProtectionStatusChanged);
        }

        void editSpreadsheetProtectionCtl1_ProtectionStatusChanged(object sender, GenericEventArg<SpreadseetProtectionStyle> e)
        {
            TabPage tpg = GetTabPageParent((Control)sender);
            if (tpg != null)
            {
                switch (e.Data)
                {
                    case SpreadseetProtectionStyle.NoProtection:
                        tpg.ToolTipText = GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg7;
                        tpg.ImageIndex = -1; 
                        break;
                    case SpreadseetProtectionStyle.ProtectedWithPassword:
                        tpg.ToolTipText = GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg6;
                        tpg.ImageIndex = 0;  
                        break;
                    case SpreadseetProtectionStyle.ProtectedButNoPassword:
                        tpg.ToolTipText = "";
                        tpg.ImageIndex = 1; 
                        break;
                }
            }
        }
        public Dictionary<string, KeyValuePair<string, SpreadsheetProtectionFlag>> SpreasheetProtectionInfo
        {
            get
            {
                for (int i = 0; i < SpreadsheetProtectionCheckBoxes.Length; i++)
                {
                    SpreadsheetProtectionFlag flag = SpreadsheetProtectionFlag.NotSelected;
                    if (isProected[i].Checked)
                    {
                        CheckedListBox clb = SpreadsheetProtectionCheckBoxes[i] ;
                        bool itemChecked = clb.GetItemChecked(0);
                        if (itemChecked)
                            flag |= (SpreadsheetProtectionFlag)0x1;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(1);
                        if (itemChecked)
                            flag |= (SpreadsheetProtectionFlag)0x2;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(2);
                        if (itemChecked)
                            flag |= (SpreadsheetProtectionFlag)0x4;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(3);
                        if (itemChecked)
                            flag |= (SpreadsheetProtectionFlag)0x8;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(4);
                        if (itemChecked)
                            flag |= (SpreadsheetProtectionFlag)0x10;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(5);
                        if (itemChecked)
                            flag |= SpreadsheetProtectionFlag.InsertColumns;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(6);
                        if (itemChecked)
                            flag |= SpreadsheetProtectionFlag.InsertRows;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(7);
                        if (itemChecked)
                            flag |= (SpreadsheetProtectionFlag)0x80;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(8);
                        if (itemChecked)
                            flag |= (SpreadsheetProtectionFlag)0x100;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(9);
                        if (itemChecked)
                            flag |= SpreadsheetProtectionFlag.DeleteRows;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(10);
                        if (itemChecked)
                            flag |= (SpreadsheetProtectionFlag)0x400;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(11);
                        if (itemChecked)
                            flag |= (SpreadsheetProtectionFlag)0x800;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(12);
                        if (itemChecked)
                            flag |= (SpreadsheetProtectionFlag)0x1000;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(13);
                        if (itemChecked)
                            flag |= (SpreadsheetProtectionFlag)0x2000;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(14);
                        if (itemChecked)
                            flag |= (SpreadsheetProtectionFlag)0x4000; 
                        flag |= SpreadsheetProtectionFlag.Sheet;
                    }
                    else
                        flag = SpreadsheetProtectionFlag.NoProtection; // In this case it does not matter if some or all the checkboxes are checked, if the sheet is not protected flag must be NoProtection

                    string key = null;
                    TabPage tbPg = GetTabPageParent(SpreadsheetProtectionCheckBoxes[i]);
                    if (tbPg != null)
                        key = tbPg.Text;
                    if ((flag & (SpreadsheetProtectionFlag)0x10000) == (SpreadsheetProtectionFlag)0x10000)
                            m_SpreasheetProtectionInfo[key] = new KeyValuePair<string, SpreadsheetProtectionFlag>(null, flag);
                    else
                    {
                        if (tbPg != null)
                        {
                            RadioButton ab;
                            ab = GetSelectedRadioButton(tbPg);
                            if (ab.Name == "radioButtonShtDoNotUsePassword")
                                flag |= (SpreadsheetProtectionFlag)0x20000;
                            else if (ab.Name == "radioButtonShtKeepExistingPassword")
                                flag |= (SpreadsheetProtectionFlag)0x40000;
                            TextBox tb = GetChildTextBox(tbPg);
                            if (ab.Name == "radioButtonShtChangePassword")
                                m_SpreasheetProtectionInfo[key] = new KeyValuePair<string, SpreadsheetProtectionFlag>(tb.Text, flag);
                            else
                                m_SpreasheetProtectionInfo[key] = new KeyValuePair<string, SpreadsheetProtectionFlag>(Passwords[i], flag);
                        }
                    }
                }
                return m_SpreasheetProtectionInfo;
            }
            set
            {
                this.m_SpreasheetProtectionInfo = value;
                CheckedListBox wpp = null;
                string pass = null;
                SpreadsheetProtectionCheckBoxes = new CheckedListBox[value.Count];
                isProected = new CheckBox[value.Count];
                Passwords = new string[value.Count];
                int i = 0;
                foreach (string key in value.Keys)
                {
                    #region "Create Work Sheet Tab Pages"
                    EditSpreadsheetProtectionCtl es = null;
                    if (i == 0)
                    {
                        es = editSpreadsheetProtectionCtl1;  
                        this.tabPageWorksheetProtection.Text = key;
                    }
                    else
                    {
                        TabPage tbp = new TabPage();
                        tbp.Padding = this.tabPageWorksheetProtection.Padding; ;
                        tbp.BackColor = tabPageWorksheetProtection.BackColor;
                        tbp.Text = key;
                        tabControlWorksheetsProtection.Controls.Add(tbp);
                        es = new EditSpreadsheetProtectionCtl(editSpreadsheetProtectionCtl1);
                       tbp.Controls.Add(es);
                    }
                    #endregion
                    wpp = es.AllowedActionList;
                    this.SpreadsheetProtectionCheckBoxes[i] = wpp;
                    wpp.Items.Clear();
                    KeyValuePair<string, SpreadsheetProtectionFlag> kV = value[key];
                    pass = kV.Key;
                    SpreadsheetProtectionFlag fgs = (SpreadsheetProtectionFlag)kV.Value;
                    Passwords[i] = pass;
                    es.ProtectionStatus = fgs == SpreadsheetProtectionFlag.NoProtection ? false : true;
                    es.HashedPassword = kV.Key;
                    isProected[i] = es.ProtectionStatusCheckBox;
                    int k;
                    k = wpp.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg1);
                    if ((fgs & (SpreadsheetProtectionFlag)0x1) != SpreadsheetProtectionFlag.NotSelected)
                        wpp.SetItemChecked(k, true);
                    k = wpp.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg2);
                    if ((fgs & (SpreadsheetProtectionFlag)0x2) != SpreadsheetProtectionFlag.NotSelected) wpp.SetItemChecked(k, true);
                    k = wpp.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg3);
                    if ((fgs & (SpreadsheetProtectionFlag)0x4) != SpreadsheetProtectionFlag.NotSelected) wpp.SetItemChecked(k, true);
                    k = wpp.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg4);
                    if ((fgs & (SpreadsheetProtectionFlag)0x8) != SpreadsheetProtectionFlag.NotSelected) wpp.SetItemChecked(k, true);
                    k = wpp.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg10);
                    if ((fgs & (SpreadsheetProtectionFlag)0x10) != SpreadsheetProtectionFlag.NotSelected) wpp.SetItemChecked(k, true);
                    k = wpp.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg11);
                    if ((fgs & (SpreadsheetProtectionFlag)0x20) != SpreadsheetProtectionFlag.NotSelected) wpp.SetItemChecked(k, true);
                    k = wpp.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg12);
                    if ((fgs & (SpreadsheetProtectionFlag)0x40) != SpreadsheetProtectionFlag.NotSelected) wpp.SetItemChecked(k, true);
                    k = wpp.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg13);
                    if ((fgs & (SpreadsheetProtectionFlag)0x80) != SpreadsheetProtectionFlag.NotSelected) wpp.SetItemChecked(k, true);
                    k = wpp.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg14);
                    if ((fgs & (SpreadsheetProtectionFlag)0x100) != SpreadsheetProtectionFlag.NotSelected) wpp.SetItemChecked(k, true);
                    k = wpp.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg15);
                    if ((fgs & (SpreadsheetProtectionFlag)0x200) != SpreadsheetProtectionFlag.NotSelected) wpp.SetItemChecked(k, true);
                    k = wpp.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg16);
                    if ((fgs & (SpreadsheetProtectionFlag)0x400) != SpreadsheetProtectionFlag.NotSelected) wpp.SetItemChecked(k, true);
                    k = wpp.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg17);
                    if ((fgs & (SpreadsheetProtectionFlag)0x800) != SpreadsheetProtectionFlag.NotSelected) wpp.SetItemChecked(k, true);
                    k = wpp.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg18);
                    if ((fgs & (SpreadsheetProtectionFlag)0x1000) != SpreadsheetProtectionFlag.NotSelected) wpp.SetItemChecked(k, true);
                    k = wpp.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg19);
                    if ((fgs & (SpreadsheetProtectionFlag)0x2000) != SpreadsheetProtectionFlag.NotSelected) wpp.SetItemChecked(k, true);
                    k = wpp.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg20);
                    if ((fgs & (SpreadsheetProtectionFlag)0x4000) != SpreadsheetProtectionFlag.NotSelected) wpp.SetItemChecked(k, true);
                    i++;
                }
            }
        }
        private TabPage GetTabPageParent(Control ct)
        {
            if (ct != null)
            {
                if (ct.Parent == null)
                    return null;
                if (ct.Parent is TabPage)
                    return (TabPage)ct.Parent;
                else
                    return GetTabPageParent(ct.Parent);
            }
            return null;
        }
        /// <summary>
        ///  Gets or sets the flags that indicate the workbook protection status vs changes made by user through the dialog
        /// </summary>
        public workbookProtectionInfo WorkbookProtectionInfo
        {
            get
            {
                if (this.checkBoxProtectWorkbookWithPwd.Checked)
                {
                    bool wkbStructureProtection;
                    wkbStructureProtection = checkBoxWkbStructureProtected.Checked;
                    m_workbookProtectionInfo.wkbStructureProtection = wkbStructureProtection;
                    m_workbookProtectionInfo.wkbWindowsProtection = this.checkBoxWkbWindowsProtected.Checked;
                    m_workbookProtectionInfo.NewPassword = "";
                    if (this.radioButtonChangePassword.Checked)
                    {
                        m_workbookProtectionInfo.worksheetPasswordAction = WorksheetPasswordAction.ChangePassword;
                        m_workbookProtectionInfo.NewPassword = this.textBoxWkbPassword.Text;
                    }
                    else if (this.radioButtonDontUsePassword.Checked)
                        m_workbookProtectionInfo.worksheetPasswordAction = WorksheetPasswordAction.RemovePassword;
                    else
                        m_workbookProtectionInfo.worksheetPasswordAction = WorksheetPasswordAction.KeepExistingPassword;
                }
                else
                {
                    m_workbookProtectionInfo.wkbStructureProtection = false;
                    m_workbookProtectionInfo.wkbWindowsProtection = false;
                    m_workbookProtectionInfo.NewPassword = "";
                    m_workbookProtectionInfo.worksheetPasswordAction = WorksheetPasswordAction.RemovePassword;
                }
                return m_workbookProtectionInfo;
            }
            set
            {
                m_workbookProtectionInfo = value;
                checkBoxProtectWorkbookWithPwd.Checked = value.isCurrentlyPwdProtected;
                checkBoxProtectWorkbookWithPwd_CheckedChanged(this.checkBoxProtectWorkbookWithPwd, null);
                if (value.isCurrentlyPwdProtected)
                {
                    labelWorkbookProtestionStatus.Text = GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg27;
                    labelDescription.Text = GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg25;
                    radioButtonKeepPassword.Visible = true;
                    this.radioButtonKeepPassword.Checked = true;
                    radioButtonChangePassword.Text = GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg29;
                }
                else
                {
                    labelWorkbookProtestionStatus.Text = GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg28;
                    labelDescription.Text = GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg26;
                    radioButtonKeepPassword.Visible = false;
                    this.radioButtonDontUsePassword.Checked = true;
                    radioButtonChangePassword.Text = GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg30;
                }
                checkBoxWkbStructureProtected.Checked = this.m_workbookProtectionInfo.wkbStructureProtection;
                checkBoxWkbWindowsProtected.Checked = this.m_workbookProtectionInfo.wkbWindowsProtection;
                if (!m_workbookProtectionInfo.wkbWindowsProtection)
                {
                    if (!m_workbookProtectionInfo.wkbStructureProtection)
                        this.checkBoxProtectWorkbookWithPwd.Checked = false;
                    else
                        this.checkBoxProtectWorkbookWithPwd.Checked = true;
                }
                else
                    this.checkBoxProtectWorkbookWithPwd.Checked = true; ;
            }
        }
        /// <summary>
        /// Responds to change in the dialog box controls regadrding protecting the workbook
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxProtectWorkbookWithPwd_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            this.panelWkbookProtection.Enabled = cb.Checked;
            if (cb.Checked)
            {
                if (!this.checkBoxWkbStructureProtected.Checked)
                {
                    if (!checkBoxWkbWindowsProtected.Checked)
                        this.checkBoxWkbStructureProtected.Checked = true;
                }
            }
        }

        private void radioButtonDontUsePassword_CheckedChanged(object sender, EventArgs e)
        {
            this.panelChangePassword.Visible = radioButtonChangePassword.Checked;
            if (radioButtonChangePassword.Checked)
                textBoxWkbPassword.Focus();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (this.checkBoxProtectWorkbookWithPwd.Checked)
            {
                if (!this.checkBoxWkbStructureProtected.Checked && !this.checkBoxWkbWindowsProtected.Checked)
                {
                    tabControlMain.SelectedTab = tabPageWorkbookProtection;
                    tabPageWorkbookProtection.Select();
                    MessageBox.Show(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg31, GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg34, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.DialogResult = DialogResult.None;
                    return;                  
                }
            }
            if (this.checkBoxProtectWorkbookWithPwd.Checked && this.radioButtonChangePassword.Checked)
            {
                string Password = this.textBoxWkbPassword.Text.Trim();
                if (Password == "")
                {
                    tabControlMain.SelectedTab = tabPageWorkbookProtection;
                    tabPageWorkbookProtection.Select();
                    MessageBox.Show(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg32, GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg34, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.textBoxWkbPassword.Focus();
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }
            for (int i = 0; i < SpreadsheetProtectionCheckBoxes.Length; i++)
            {
                if (isProected[i].Checked)
                {
                    TabPage tb = GetTabPageParent(SpreadsheetProtectionCheckBoxes[i]);
                    RadioButton rb = GetSelectedRadioButton(tb);

                    if (rb.Name == "radioButtonShtChangePassword")
                    {
                        TextBox tx = GetChildTextBox(tb);
                        if (tx.Text.Trim() == "")
                        {
                            this.tabControlMain.SelectedTab = tabPageAllWorksheetsProtection;
                            this.tabControlWorksheetsProtection.SelectedTab = tb;
                            tx.Select();
                            MessageBox.Show(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg33, GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg34, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            this.DialogResult = DialogResult.None;
                            return;
                        }
                    }
                }
            }
            this.DialogResult = DialogResult.OK;
        }
        private RadioButton GetSelectedRadioButton(Control ct)
        {
            if (ct.HasChildren)
            {
                foreach (Control c in ct.Controls)
                {
                    if (c as RadioButton != null)
                    {
                        if (((RadioButton)c).Checked)
                            return (RadioButton)c;
                    }
                    RadioButton rb = GetSelectedRadioButton(c);
                    if (rb != null)
                        return rb;
                    else
                        continue;
                }
                return null;
            }
            return null;
        }
        private TextBox GetChildTextBox(Control ct)
        {
            if (ct.HasChildren)
            {
                foreach (Control c in ct.Controls)
                {
                    if (c as TextBox != null)
                        return (TextBox)c;
                    else
                    {
                        TextBox rb = GetChildTextBox(c);
                        if (rb != null)
                            return rb;
                        else
                            continue;
                    }
                }
                return null;
            }
            return null;
        }
        private void checkBoxShowText_CheckedChanged(object sender, EventArgs e)
        {
            this.textBoxWkbPassword.UseSystemPasswordChar = !this.checkBoxShowText.Checked;
            this.textBoxWkbPassword.PasswordChar = checkBoxShowText.Checked ? '\0' : '*';
            this.textBoxWkbPassword.Focus();
            this.textBoxWkbPassword.SelectionStart = textBoxWkbPassword.Text.Length;
        }

        private void textBoxWkbPassword_TextChanged(object sender, EventArgs e)
        {

        }

        public void FreezeStatus()
        {
              m_WkbChangeInitialStatus = GetWkbGUISelectionsStatus();
        }
        /// <summary>
        /// returns true if the workbook protection selections in the dialog differ from those recorded by FreezeStatus
        /// </summary>
        public bool WorkbookProtectionChanged
        {
            get
            {
                WkbStatusFlag f =GetWkbGUISelectionsStatus();
                return f != m_WkbChangeInitialStatus;
            }
        }

        private WkbStatusFlag GetWkbGUISelectionsStatus()
        {
            WkbStatusFlag f = (WkbStatusFlag)0x0;
            if (checkBoxProtectWorkbookWithPwd.Checked)
                f |= WkbStatusFlag.protectWorkbokFlagChecked;
            if (checkBoxWkbStructureProtected.Checked)
                f |= WkbStatusFlag.protectStructureChecked;
            if (checkBoxWkbWindowsProtected.Checked)
                f |= WkbStatusFlag.protectWindowChecked;
            if (radioButtonDontUsePassword.Checked)
                f |= WkbStatusFlag.doNotUsePasswordSelected;
            if (radioButtonChangePassword.Checked)
                f |= WkbStatusFlag.changePasswordSelected;
            if (radioButtonKeepPassword.Checked)
                f |= WkbStatusFlag.keepExistingPasswordSelected;
            return f;
        }
    }
		
}
