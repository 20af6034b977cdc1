/*
 * Lets the user edit protection settings for a workbook and for each of its worksheets, then hands
 * the edited settings back through two properties. The sheet-settings setter builds one tab page
 * per dictionary key and fills a 15-item checked list from each sheet's flags. It also records, in
 * three parallel arrays indexed by the order of the keys, the list, the protection checkbox and
 * the incoming password. The getter and the OK handler read those arrays back, so the setter must
 * run before either is used. FreezeStatus records a bitmask of the workbook-tab controls, which
 * WorkbookProtectionChanged later compares against the current bitmask.
 */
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
        /// <summary>
        /// Index i in this array, isProtected and Passwords always refers to the same sheet: the
        /// i-th key in the dictionary given to the SpreasheetProtectionInfo setter. All three stay
        /// null until that setter runs.
        /// </summary>
        private CheckedListBox[] SpreadsheetProtectionCheckBoxes = null;
        /// <summary>
        /// Each entry is the ProtectionStatusCheckBox of that sheet's EditSpreadsheetProtectionCtl,
        /// so reading Checked gives the user's live choice.
        /// </summary>
        private CheckBox[] isProtected = null;
        /// <summary>
        /// The Key of each incoming pair, kept so it can be returned unchanged when the user does
        /// not choose to change that sheet's password.
        /// </summary>
        private string[] Passwords = null;
        /// <summary>
        /// The very dictionary passed to the setter. The getter overwrites its entries in place and
        /// returns it, so the caller's dictionary reflects the user's edits.
        /// </summary>
        private Dictionary<string, KeyValuePair<string, SpreadsheetProtectionFlag>> m_SpreasheetProtectionInfo = null;
        /// <summary>
        /// Holds the value given to the WorkbookProtectionInfo setter; the getter overwrites its
        /// fields from the controls before returning it.
        /// </summary>
        private workbookProtectionInfo m_workbookProtectionInfo;
        /// <summary>
        /// One bit per workbook-tab checkbox or radio button; OR-ing the bits gives a snapshot that
        /// can be compared with a single equality test.
        /// </summary>
        [Flags]
        enum WkbStatusFlag
        {
            protectWorkbookFlagChecked = 0x1,
            protectStructureChecked = 0x02,
            protectWindowChecked = 0x04,
            doNotUsePasswordSelected = 0x08,
            changePasswordSelected = 0x10,
            keepExistingPasswordSelected = 0x20
        };
        /// <summary>
        /// Snapshot taken by FreezeStatus; it stays zero until FreezeStatus is called.
        /// </summary>
        private WkbStatusFlag m_WkbChangeInitialStatus;
		public ExcelWorkSheetProtectionDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Subscribed after InitializeComponent so that the designer-created control exists;
            // the handler updates the icon of the tab that hosts the sender.
            editSpreadsheetProtectionCtl1.ProtectionStatusChanged +=new EventHandler<GenericEventArg<SpreadseetProtectionStyle>>(editSpreadsheetProtectionCtl1_ProtectionStatusChanged);
        }

        /// <summary>
        /// Maps the new protection style to a tooltip and an imageList1 index on the sender's tab
        /// page: 0 for protected with password, 1 for protected without one, and -1, which shows no
        /// image, for unprotected.
        /// </summary>
        void editSpreadsheetProtectionCtl1_ProtectionStatusChanged(object sender, GenericEventArg<SpreadseetProtectionStyle> e)
        {
            TabPage tpg = GetTabPageParent((Control)sender);
            // A sender that has no TabPage ancestor is ignored.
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
        /// <summary>
        /// Exchanges per-sheet settings keyed by sheet name; each value pairs a password string
        /// with the sheet's SpreadsheetProtectionFlag bits.
        /// </summary>
        public Dictionary<string, KeyValuePair<string, SpreadsheetProtectionFlag>> SpreasheetProtectionInfo
        {
            get
            {
                // Walks the sheets in the same order the setter used, so index i matches the right
                // list, checkbox and stored password.
                for (int i = 0; i < SpreadsheetProtectionCheckBoxes.Length; i++)
                {
                    SpreadsheetProtectionFlag flag = SpreadsheetProtectionFlag.NotSelected;
                    // For an unprotected sheet the checked items are ignored and the flag becomes
                    // exactly NoProtection.
                    if (isProtected[i].Checked)
                    {
                        // Item indexes 0 to 14 follow the order in which the setter adds the
                        // items; changing the order in one place without the other maps the checks
                        // to the wrong flags.
                        bool itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(0);
                        if (itemChecked)
                            flag |= SpreadsheetProtectionFlag.SelectLockedCells;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(1);
                        if (itemChecked)
                            flag |= SpreadsheetProtectionFlag.SelectUnlockedCells;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(2);
                        if (itemChecked)
                            flag |= SpreadsheetProtectionFlag.FormatCells;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(3);
                        if (itemChecked)
                            flag |= SpreadsheetProtectionFlag.FormatColumns;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(4);
                        if (itemChecked)
                            flag |= SpreadsheetProtectionFlag.FormatRows;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(5);
                        if (itemChecked)
                            flag |= SpreadsheetProtectionFlag.InsertColumns;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(6);
                        if (itemChecked)
                            flag |= SpreadsheetProtectionFlag.InsertRows;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(7);
                        if (itemChecked)
                            flag |= SpreadsheetProtectionFlag.InsertHyperlinks;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(8);
                        if (itemChecked)
                            flag |= SpreadsheetProtectionFlag.DeleteColumns;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(9);
                        if (itemChecked)
                            flag |= SpreadsheetProtectionFlag.DeleteRows;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(10);
                        if (itemChecked)
                            flag |= SpreadsheetProtectionFlag.Sort;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(11);
                        if (itemChecked)
                            flag |= SpreadsheetProtectionFlag.AutoFilter;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(12);
                        if (itemChecked)
                            flag |= SpreadsheetProtectionFlag.PivotTables;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(13);
                        if (itemChecked)
                            flag |= SpreadsheetProtectionFlag.Objects;
                        itemChecked = SpreadsheetProtectionCheckBoxes[i].GetItemChecked(14);
                        if (itemChecked)
                            flag |= SpreadsheetProtectionFlag.Scenarios; 
                        // The Sheet bit marks the sheet as protected, on top of whichever actions
                        // were allowed.
                        flag |= SpreadsheetProtectionFlag.Sheet;
                    }
                    else
                        flag = SpreadsheetProtectionFlag.NoProtection; // In this case it does not matter if some or all the checkboxes are checked, if the sheet is not protected flag must be NoProtection

                    // The tab text was set to the dictionary key by the setter, so the write-back
                    // replaces the original entry under the same key.
                    string key = null;
                    TabPage tbPg = GetTabPageParent(SpreadsheetProtectionCheckBoxes[i]);
                    if (tbPg != null)
                        key = tbPg.Text;
                    // Unprotected sheets are stored with a null password, which drops whatever
                    // password came in.
                    if ((flag & SpreadsheetProtectionFlag.NoProtection) == SpreadsheetProtectionFlag.NoProtection)
                            m_SpreasheetProtectionInfo[key] = new KeyValuePair<string, SpreadsheetProtectionFlag>(null, flag);
                    else
                    {
                        if (tbPg != null)
                        {
                            // Finds the sheet's chosen password option by control Name. Remove and
                            // keep add their own flag bit and return the stored password; only
                            // change returns the text the user typed.
                            RadioButton rb = GetSelectedRadioButton(tbPg);
                            if (rb.Name == "radioButtonShtDoNotUsePassword")
                                flag |= SpreadsheetProtectionFlag.RemoveExistingPassword;
                            else if (rb.Name == "radioButtonShtKeepExistingPassword")
                                flag |= SpreadsheetProtectionFlag.KeepExistingPassword;
                            // Takes the first TextBox found depth-first under the tab page, which
                            // is the sheet's password box.
                            TextBox tb = GetChildTextBox(tbPg);
                            if (rb.Name == "radioButtonShtChangePassword")
                                m_SpreasheetProtectionInfo[key] = new KeyValuePair<string, SpreadsheetProtectionFlag>(tb.Text, flag);
                            else
                                m_SpreasheetProtectionInfo[key] = new KeyValuePair<string, SpreadsheetProtectionFlag>(Passwords[i], flag);
                        }
                    }
                }
                // Returns the same dictionary instance the setter stored, now updated.
                return m_SpreasheetProtectionInfo;
            }
            set
            {
                // Only the reference is kept; the getter later writes into this same dictionary.
                this.m_SpreasheetProtectionInfo = value;
                // The arrays are sized to the sheet count and filled in key-enumeration order
                // below.
                SpreadsheetProtectionCheckBoxes = new CheckedListBox[value.Count];
                isProtected = new CheckBox[value.Count];
                Passwords = new string[value.Count];
                int i = 0;
                foreach (string key in value.Keys)
                {
                    #region "Create Work Sheet Tab Pages"
                    EditSpreadsheetProtectionCtl protectionCtl = null;
                    // The first sheet reuses the designer's tab page and control. Each later sheet
                    // gets a new tab page with the same padding and colour, and a control built
                    // from the first one.
                    if (i == 0)
                    {
                        protectionCtl = editSpreadsheetProtectionCtl1;  
                        this.tabPageWorksheetProtection.Text = key;
                    }
                    else
                    {
                        TabPage tbp = new TabPage();
                        tbp.Padding = this.tabPageWorksheetProtection.Padding;
                        tbp.BackColor = tabPageWorksheetProtection.BackColor;
                        tbp.Text = key;
                        tabControlWorksheetsProtection.Controls.Add(tbp);
                        protectionCtl = new EditSpreadsheetProtectionCtl(editSpreadsheetProtectionCtl1);
                       tbp.Controls.Add(protectionCtl);
                    }
                    #endregion
                    CheckedListBox allowedActions = protectionCtl.AllowedActionList;
                    this.SpreadsheetProtectionCheckBoxes[i] = allowedActions;
                    // The list is emptied and refilled with the 15 actions in a fixed order that
                    // the getter depends on.
                    allowedActions.Items.Clear();
                    KeyValuePair<string, SpreadsheetProtectionFlag> sheetInfo = value[key];
                    SpreadsheetProtectionFlag flags = sheetInfo.Value;
                    // The pair's Key serves as the sheet's password; it is stored for the getter
                    // and also handed to the control as HashedPassword.
                    Passwords[i] = sheetInfo.Key;
                    // The control shows the sheet as protected whenever flags is anything other
                    // than exactly NoProtection.
                    protectionCtl.ProtectionStatus = flags != SpreadsheetProtectionFlag.NoProtection;
                    protectionCtl.HashedPassword = sheetInfo.Key;
                    // Keeps the control's own checkbox rather than a copy of its state, so later
                    // reads see the user's changes.
                    isProtected[i] = protectionCtl.ProtectionStatusCheckBox;
                    int k;
                    // Each Add returns the new item's index k. The item is checked when flags
                    // shares the matching bit, that is when the masked value differs from
                    // NotSelected.
                    k = allowedActions.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg1);
                    if ((flags & SpreadsheetProtectionFlag.SelectLockedCells) != SpreadsheetProtectionFlag.NotSelected)
                        allowedActions.SetItemChecked(k, true);
                    k = allowedActions.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg2);
                    if ((flags & SpreadsheetProtectionFlag.SelectUnlockedCells) != SpreadsheetProtectionFlag.NotSelected) allowedActions.SetItemChecked(k, true);
                    k = allowedActions.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg3);
                    if ((flags & SpreadsheetProtectionFlag.FormatCells) != SpreadsheetProtectionFlag.NotSelected) allowedActions.SetItemChecked(k, true);
                    k = allowedActions.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg4);
                    if ((flags & SpreadsheetProtectionFlag.FormatColumns) != SpreadsheetProtectionFlag.NotSelected) allowedActions.SetItemChecked(k, true);
                    k = allowedActions.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg10);
                    if ((flags & SpreadsheetProtectionFlag.FormatRows) != SpreadsheetProtectionFlag.NotSelected) allowedActions.SetItemChecked(k, true);
                    k = allowedActions.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg11);
                    if ((flags & SpreadsheetProtectionFlag.InsertColumns) != SpreadsheetProtectionFlag.NotSelected) allowedActions.SetItemChecked(k, true);
                    k = allowedActions.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg12);
                    if ((flags & SpreadsheetProtectionFlag.InsertRows) != SpreadsheetProtectionFlag.NotSelected) allowedActions.SetItemChecked(k, true);
                    k = allowedActions.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg13);
                    if ((flags & SpreadsheetProtectionFlag.InsertHyperlinks) != SpreadsheetProtectionFlag.NotSelected) allowedActions.SetItemChecked(k, true);
                    k = allowedActions.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg14);
                    if ((flags & SpreadsheetProtectionFlag.DeleteColumns) != SpreadsheetProtectionFlag.NotSelected) allowedActions.SetItemChecked(k, true);
                    k = allowedActions.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg15);
                    if ((flags & SpreadsheetProtectionFlag.DeleteRows) != SpreadsheetProtectionFlag.NotSelected) allowedActions.SetItemChecked(k, true);
                    k = allowedActions.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg16);
                    if ((flags & SpreadsheetProtectionFlag.Sort) != SpreadsheetProtectionFlag.NotSelected) allowedActions.SetItemChecked(k, true);
                    k = allowedActions.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg17);
                    if ((flags & SpreadsheetProtectionFlag.AutoFilter) != SpreadsheetProtectionFlag.NotSelected) allowedActions.SetItemChecked(k, true);
                    k = allowedActions.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg18);
                    if ((flags & SpreadsheetProtectionFlag.PivotTables) != SpreadsheetProtectionFlag.NotSelected) allowedActions.SetItemChecked(k, true);
                    k = allowedActions.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg19);
                    if ((flags & SpreadsheetProtectionFlag.Objects) != SpreadsheetProtectionFlag.NotSelected) allowedActions.SetItemChecked(k, true);
                    k = allowedActions.Items.Add(GlobalText.Common_CompoundDocumentParserProject.ExcelWorkSheetProtectionDlg20);
                    if ((flags & SpreadsheetProtectionFlag.Scenarios) != SpreadsheetProtectionFlag.NotSelected) allowedActions.SetItemChecked(k, true);
                    // i advances once per key, keeping the three arrays aligned with the
                    // dictionary's enumeration order.
                    i++;
                }
            }
        }
        /// <summary>
        /// Climbs the Parent chain recursively and returns the nearest TabPage ancestor, or null
        /// when ct is null or the top is reached. For example, a sheet's checked list sits inside
        /// its protection control, so this returns the tab page that holds that control.
        /// </summary>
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
            // Reads the workbook tab into the stored info and returns it.
            get
            {
                // When workbook protection is unchecked, both protections are cleared and the
                // action is RemovePassword, whatever the other controls show.
                if (this.checkBoxProtectWorkbookWithPwd.Checked)
                {
                    m_workbookProtectionInfo.wkbStructureProtection = checkBoxWkbStructureProtected.Checked;
                    m_workbookProtectionInfo.wkbWindowsProtection = this.checkBoxWkbWindowsProtected.Checked;
                    // NewPassword is reset so that it is non-empty only when the change-password
                    // option is chosen.
                    m_workbookProtectionInfo.NewPassword = "";
                    if (this.radioButtonChangePassword.Checked)
                    {
                        m_workbookProtectionInfo.worksheetPasswordAction = WorksheetPasswordAction.ChangePassword;
                        // The text is returned untrimmed; the OK handler only checks its trimmed
                        // form for emptiness.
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
                // Setting Checked raises CheckedChanged only when the value actually changes, so
                // the handler is also called directly to sync the panel's Enabled state in every
                // case.
                m_workbookProtectionInfo = value;
                checkBoxProtectWorkbookWithPwd.Checked = value.isCurrentlyPwdProtected;
                checkBoxProtectWorkbookWithPwd_CheckedChanged(this.checkBoxProtectWorkbookWithPwd, null);
                // A currently protected workbook shows the keep-existing option and selects it.
                // Otherwise that option is hidden and remove is selected, since there is no
                // password to keep.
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
                // These run after the direct handler call, so any default the handler set on the
                // structure box is overwritten by the incoming values.
                checkBoxWkbStructureProtected.Checked = this.m_workbookProtectionInfo.wkbStructureProtection;
                checkBoxWkbWindowsProtected.Checked = this.m_workbookProtectionInfo.wkbWindowsProtection;
                // The main checkbox finally follows the two protections: it is checked if either
                // is set. For example, isCurrentlyPwdProtected true with both protections false
                // leaves it unchecked.
                if (!m_workbookProtectionInfo.wkbWindowsProtection)
                {
                    if (!m_workbookProtectionInfo.wkbStructureProtection)
                        this.checkBoxProtectWorkbookWithPwd.Checked = false;
                    else
                        this.checkBoxProtectWorkbookWithPwd.Checked = true;
                }
                else
                    this.checkBoxProtectWorkbookWithPwd.Checked = true;
            }
        }
        /// <summary>
        /// Responds to change in the dialog box controls regarding protecting the workbook
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxProtectWorkbookWithPwd_CheckedChanged(object sender, System.EventArgs e)
        {
            // Also called from the WorkbookProtectionInfo setter with the checkbox as sender and
            // null event args.
            CheckBox cb = (CheckBox)sender;
            // Disabling the panel greys out both protection checkboxes and all password options
            // together.
            this.panelWkbookProtection.Enabled = cb.Checked;
            if (cb.Checked)
            {
                // Keeps at least one protection selected when workbook protection is on,
                // defaulting to structure.
                if (!this.checkBoxWkbStructureProtected.Checked)
                {
                    if (!checkBoxWkbWindowsProtected.Checked)
                        this.checkBoxWkbStructureProtected.Checked = true;
                }
            }
        }

        /// <summary>
        /// Shared by all three workbook radio buttons and raised for both the one unchecked and the
        /// one checked. The password panel is shown only while change is selected.
        /// </summary>
        private void radioButtonDontUsePassword_CheckedChanged(object sender, EventArgs e)
        {
            this.panelChangePassword.Visible = radioButtonChangePassword.Checked;
            if (radioButtonChangePassword.Checked)
                textBoxWkbPassword.Focus();
        }

        /// <summary>
        /// Validates the dialog before it closes. Setting DialogResult to None keeps the modal form
        /// open, and OK closes it.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (this.checkBoxProtectWorkbookWithPwd.Checked)
            {
                // Workbook protection with neither structure nor windows chosen is rejected, and
                // the workbook tab is brought forward.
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
                // Trim makes a whitespace-only password count as empty.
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
            // Each protected sheet set to change its password must have non-blank text. The
            // failing sheet's tab and text box are brought into view.
            for (int i = 0; i < SpreadsheetProtectionCheckBoxes.Length; i++)
            {
                if (isProtected[i].Checked)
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
        /// <summary>
        /// Depth-first search in Controls order that returns the first checked RadioButton, testing
        /// each child before descending into it. It returns null when none is checked.
        /// </summary>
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
        /// <summary>
        /// Depth-first search in Controls order that returns the first TextBox found, or null if
        /// there is none.
        /// </summary>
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
                        TextBox tb = GetChildTextBox(c);
                        if (tb != null)
                            return tb;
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
            // UseSystemPasswordChar overrides PasswordChar, so both are switched; '\0' with the
            // system setting off shows plain text.
            this.textBoxWkbPassword.UseSystemPasswordChar = !this.checkBoxShowText.Checked;
            this.textBoxWkbPassword.PasswordChar = checkBoxShowText.Checked ? '\0' : '*';
            this.textBoxWkbPassword.Focus();
            // Focusing the box and placing the caret at the end lets the user keep typing after
            // toggling.
            this.textBoxWkbPassword.SelectionStart = textBoxWkbPassword.Text.Length;
        }

        private void textBoxWkbPassword_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Call after the WorkbookProtectionInfo setter has filled the controls, so
        /// WorkbookProtectionChanged reports only the user's edits.
        /// </summary>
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
                // Any toggled control makes the masks differ. For example, a snapshot of protect,
                // structure and keep is 0x01|0x02|0x20 = 0x23. Checking windows gives 0x27, so
                // this returns true, and unchecking windows again returns false.
                return GetWkbGUISelectionsStatus() != m_WkbChangeInitialStatus;
            }
        }

        /// <summary>
        /// The three radio buttons share one panel, so at most one of the last three bits is set.
        /// </summary>
        private WkbStatusFlag GetWkbGUISelectionsStatus()
        {
            WkbStatusFlag f = (WkbStatusFlag)0x0;
            if (checkBoxProtectWorkbookWithPwd.Checked)
                f |= WkbStatusFlag.protectWorkbookFlagChecked;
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
