/*
 * Starts the program on generated workbooks and drives the protection dialog by control name
 * through Gui.Run. Each test then reads the saved file back to check what OK wrote, or that Cancel
 * wrote nothing. The tests cover how existing protection is shown, the keep, change and remove
 * password choices for workbook and sheets, and how the allowed-actions list maps to
 * sheetProtection attributes. They also cover the input checks that show a message box and keep
 * the dialog open.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Spreadsheet;
using Control = System.Windows.Forms.Control;
using Xunit;
using Texts = Common_CompoundDocumentParser.GlobalText.Common_CompoundDocumentParserProject;

namespace SyveNor.Tests
{
    /// <summary>
    /// The protection dialog as the program opens it on a workbook, driven by control names;
    /// the choices are read back from the saved file.
    /// </summary>
    public class ProtectionDialogTests
    {
        // Legacy Excel password hash of "password".
        const string PasswordHash = "83AF";

        /// <summary>
        /// Looked up on every use, because each Gui.Start opens a new dialog, and Single demands
        /// exactly one open.
        /// </summary>
        static ExcelWorkSheetProtectionDlg Dialog
        {
            get { return Gui.Form<ExcelWorkSheetProtectionDlg>(); }
        }

        /// <summary>
        /// Searches only the tab page titled with the sheet name, because every sheet tab holds
        /// controls with the same names.
        /// </summary>
        static T OnSheet<T>(string sheetName, string controlName) where T : Control
        {
            return Gui.Find<T>(Gui.SheetTab(Dialog, sheetName), controlName);
        }

        static T OnDialog<T>(string controlName) where T : Control
        {
            return Gui.Find<T>(Dialog, controlName);
        }

        [Fact]
        public void DialogShowsCurrentWorkbookAndSheetProtection()
        {
            // Sort and AutoFilter set false mean those actions stay allowed on the protected
            // sheet, while objects and scenarios set true are locked.
            SheetProtection sheet2 = new SheetProtection { Sheet = true, Objects = true, Scenarios = true, Sort = false, AutoFilter = false, Password = PasswordHash };
            string path = Workbooks.TwoSheets(sheet2, new WorkbookProtection { LockStructure = true, WorkbookPassword = PasswordHash });
            Gui.Run(() => Gui.Start(path),
                () =>
                {
                    Assert.Equal(Texts.ExcelWorkSheetProtectionDlg27, OnDialog<Label>("labelWorkbookProtestionStatus").Text);
                    Assert.Equal(Texts.ExcelWorkSheetProtectionDlg25, OnDialog<Label>("labelDescription").Text);
                    Assert.True(OnDialog<CheckBox>("checkBoxProtectWorkbookWithPwd").Checked);
                    Assert.True(OnDialog<CheckBox>("checkBoxWkbStructureProtected").Checked);
                    Assert.False(OnDialog<CheckBox>("checkBoxWkbWindowsProtected").Checked);
                    Assert.True(OnDialog<RadioButton>("radioButtonKeepPassword").Checked);

                    Assert.True(OnSheet<CheckBox>("Sheet2", "checkBoxProtectWorksheet").Checked);
                    Assert.True(OnSheet<RadioButton>("Sheet2", "radioButtonShtKeepExistingPassword").Checked);
                    CheckedListBox actions = OnSheet<CheckedListBox>("Sheet2", "checkedListBoxAllowedAction");
                    Assert.Equal(15, actions.Items.Count);
                    // The checked items are the actions this element leaves allowed; index 10 is
                    // Sort, whose attribute is false.
                    Assert.Equal(new[] { 0, 1, 10, 11 }, actions.CheckedIndices.Cast<int>());
                    Assert.Equal(Texts.ExcelWorkSheetProtectionDlg16, actions.Items[10]);
                    // ImageIndex 0 marks a protected sheet with a password, and -1, no image,
                    // marks an unprotected one.
                    Assert.Equal(0, Gui.SheetTab(Dialog, "Sheet2").ImageIndex);
                    Assert.Equal(Texts.ExcelWorkSheetProtectionDlg6, Gui.SheetTab(Dialog, "Sheet2").ToolTipText);

                    Assert.False(OnSheet<CheckBox>("Sheet1", "checkBoxProtectWorksheet").Checked);
                    Assert.Equal(-1, Gui.SheetTab(Dialog, "Sheet1").ImageIndex);
                    Assert.Equal(Texts.ExcelWorkSheetProtectionDlg7, Gui.SheetTab(Dialog, "Sheet1").ToolTipText);

                    // Choosing no password updates the tab image to index 1 at once, before OK is
                    // pressed.
                    OnSheet<RadioButton>("Sheet2", "radioButtonShtDoNotUsePassword").Checked = true;
                    Assert.Equal(1, Gui.SheetTab(Dialog, "Sheet2").ImageIndex);
                    Gui.Click(Dialog, "buttonCancel");
                });
            // Cancel discards the changed password choice, so the file keeps the original hash.
            Assert.Equal(PasswordHash, Workbooks.SheetProtection(path, "Sheet2").Password.Value);
        }

        [Fact]
        public void WorkbookProtectionIsSetWithNewPasswordThenWithoutPasswordThenRemoved()
        {
            string path = Workbooks.TwoSheets();
            Gui.Run(() => Gui.Start(path),
                () =>
                {
                    OnDialog<CheckBox>("checkBoxProtectWorkbookWithPwd").Checked = true;
                    // Structure is checked too, because the dialog refuses protection that locks
                    // nothing, as the last test shows.
                    OnDialog<CheckBox>("checkBoxWkbStructureProtected").Checked = true;
                    OnDialog<RadioButton>("radioButtonChangePassword").Checked = true;
                    OnDialog<TextBox>("textBoxWkbPassword").Text = "password";
                    Gui.Click(Dialog, "buttonOK");
                });
            WorkbookProtection protection = Workbooks.WorkbookProtection(path);
            // The typed password is saved as its hash.
            Assert.Equal(PasswordHash, protection.WorkbookPassword.Value);
            Assert.True(protection.LockStructure.Value);
            Assert.False(protection.LockWindows.Value);

            Gui.Run(() => Gui.Start(path),
                () =>
                {
                    Assert.True(OnDialog<CheckBox>("checkBoxWkbStructureProtected").Checked);
                    // On reopening, a stored hash puts the dialog on keep-password.
                    Assert.True(OnDialog<RadioButton>("radioButtonKeepPassword").Checked);
                    OnDialog<RadioButton>("radioButtonDontUsePassword").Checked = true;
                    Gui.Click(Dialog, "buttonOK");
                });
            protection = Workbooks.WorkbookProtection(path);
            // Don't-use-password leaves the password attribute empty or absent, while the
            // structure lock stays.
            Assert.Empty(protection.WorkbookPassword.Value ?? "");
            Assert.True(protection.LockStructure.Value);

            Gui.Run(() => Gui.Start(path),
                () =>
                {
                    OnDialog<CheckBox>("checkBoxProtectWorkbookWithPwd").Checked = false;
                    Gui.Click(Dialog, "buttonOK");
                });
            protection = Workbooks.WorkbookProtection(path);
            // The element's properties are read here, so it must remain; unchecking protection
            // only clears both lock attributes.
            Assert.Null(protection.LockStructure);
            Assert.Null(protection.LockWindows);
        }

        [Fact]
        public void UntouchedOkAndCancelKeepWorkbookProtectionAndKeptPasswordStays()
        {
            string path = Workbooks.TwoSheets(null, new WorkbookProtection { LockStructure = true, WorkbookPassword = PasswordHash });
            // OuterXml covers the whole element, so any rewritten or reordered attribute fails the
            // comparisons below.
            string before = Workbooks.WorkbookProtection(path).OuterXml;
            Gui.Run(() => Gui.Start(path), () => Gui.Click(Dialog, "buttonOK"));
            Assert.Equal(before, Workbooks.WorkbookProtection(path).OuterXml);

            Gui.Run(() => Gui.Start(path),
                () =>
                {
                    OnDialog<CheckBox>("checkBoxWkbWindowsProtected").Checked = true;
                    Gui.Click(Dialog, "buttonCancel");
                });
            // Cancel discards the windows change.
            Assert.Equal(before, Workbooks.WorkbookProtection(path).OuterXml);

            Gui.Run(() => Gui.Start(path),
                () =>
                {
                    OnDialog<CheckBox>("checkBoxWkbWindowsProtected").Checked = true;
                    Gui.Click(Dialog, "buttonOK");
                });
            WorkbookProtection protection = Workbooks.WorkbookProtection(path);
            // Changing only a lock under keep-password leaves the hash as stored.
            Assert.Equal(PasswordHash, protection.WorkbookPassword.Value);
            Assert.True(protection.LockStructure.Value);
            Assert.True(protection.LockWindows.Value);
        }

        [Fact]
        public void SheetIsProtectedWithPasswordAndActionsThenKeptThenWithoutPasswordThenUnprotected()
        {
            string path = Workbooks.TwoSheets();
            Gui.Run(() => Gui.Start(path),
                () =>
                {
                    OnSheet<CheckBox>("Sheet1", "checkBoxProtectWorksheet").Checked = true;
                    OnSheet<RadioButton>("Sheet1", "radioButtonShtChangePassword").Checked = true;
                    OnSheet<TextBox>("Sheet1", "textBoxPasswordSht").Text = "password";
                    // Only items 1, 2 and 10 are checked. The expected attributes show the
                    // mapping: an unchecked action whose attribute defaults to false, such as
                    // selectLockedCells, objects and scenarios, is written true. A checked action
                    // whose attribute defaults to true, such as formatCells and sort, is written
                    // false. All other actions are left out.
                    CheckedListBox actions = OnSheet<CheckedListBox>("Sheet1", "checkedListBoxAllowedAction");
                    for (int i = 0; i < actions.Items.Count; i++)
                        actions.SetItemChecked(i, i == 1 || i == 2 || i == 10);
                    Gui.Click(Dialog, "buttonOK");
                });
            SheetProtection protection = Workbooks.SheetProtection(path, "Sheet1");
            // Attributes are compared as sorted name=value strings, so their order in the element
            // does not matter; booleans are normalised through XmlBool.
            Assert.Equal(
                new[] { "password=" + PasswordHash, "sheet=True", "selectLockedCells=True", "formatCells=False", "sort=False", "objects=True", "scenarios=True" }.OrderBy(a => a),
                protection.GetAttributes().Select(a => a.LocalName + "=" + (a.LocalName == "password" ? a.Value : XmlBool(a.Value))).OrderBy(a => a));
            // Sheet2 was not touched and gets no element.
            Assert.Null(Workbooks.SheetProtection(path, "Sheet2"));

            Gui.Run(() => Gui.Start(path),
                () =>
                {
                    Assert.True(OnSheet<RadioButton>("Sheet1", "radioButtonShtKeepExistingPassword").Checked);
                    Gui.Click(Dialog, "buttonOK");
                });
            Assert.Equal(PasswordHash, Workbooks.SheetProtection(path, "Sheet1").Password.Value);

            Gui.Run(() => Gui.Start(path),
                () =>
                {
                    OnSheet<RadioButton>("Sheet1", "radioButtonShtDoNotUsePassword").Checked = true;
                    Gui.Click(Dialog, "buttonOK");
                });
            protection = Workbooks.SheetProtection(path, "Sheet1");
            // The sheet stays protected with an empty or absent password.
            Assert.Empty(protection.Password.Value ?? "");
            Assert.True(protection.Sheet.Value);

            Gui.Run(() => Gui.Start(path),
                () =>
                {
                    OnSheet<CheckBox>("Sheet1", "checkBoxProtectWorksheet").Checked = false;
                    Gui.Click(Dialog, "buttonOK");
                });
            // Unchecking sheet protection removes the whole element, unlike the workbook case,
            // where the element stays.
            Assert.Null(Workbooks.SheetProtection(path, "Sheet1"));
            string log = System.IO.File.ReadAllText(LogServices.Log.LogPath);
            // The log must hold one entry per password choice, with each text running straight
            // into the sheet name and an ampersand.
            Assert.Contains("Change existing passwordSheet1&", log);
            Assert.Contains("Keep existing passwordSheet1&", log);
            Assert.Contains("Remove existing passwordSheet1&", log);
            Assert.Contains("Remove ProtectionSheet1&", log);
        }

        static string XmlBool(string value)
        {
            // XML booleans may be written as 1 or true; anything else, including 0 and false,
            // gives "False".
            return (value == "1" || value == "true").ToString();
        }

        [Fact]
        public void EachCheckShowsItsMessageAndKeepsDialogOpen()
        {
            string path = Workbooks.TwoSheets();
            string[] captions = new string[3];
            Gui.Run(() => Gui.Start(path),
                () =>
                {
                    // The first check refuses protection with neither structure nor windows
                    // locked.
                    OnDialog<CheckBox>("checkBoxProtectWorkbookWithPwd").Checked = true;
                    OnDialog<CheckBox>("checkBoxWkbStructureProtected").Checked = false;
                    OnDialog<CheckBox>("checkBoxWkbWindowsProtected").Checked = false;
                    Gui.Click(Dialog, "buttonOK");
                },
                () => captions[0] = Gui.CloseMessageBox(),
                () =>
                {
                    Assert.True(Dialog.Visible);
                    OnDialog<CheckBox>("checkBoxWkbStructureProtected").Checked = true;
                    OnDialog<RadioButton>("radioButtonChangePassword").Checked = true;
                    // The second check refuses a password made only of a space.
                    OnDialog<TextBox>("textBoxWkbPassword").Text = " ";
                    Gui.Click(Dialog, "buttonOK");
                },
                () => captions[1] = Gui.CloseMessageBox(),
                () =>
                {
                    Assert.True(Dialog.Visible);
                    OnDialog<TextBox>("textBoxWkbPassword").Text = "password";
                    // The third check refuses change-password on Sheet2 with an empty password
                    // box, and brings Sheet2's tab to the front.
                    OnSheet<CheckBox>("Sheet2", "checkBoxProtectWorksheet").Checked = true;
                    OnSheet<RadioButton>("Sheet2", "radioButtonShtChangePassword").Checked = true;
                    Gui.Click(Dialog, "buttonOK");
                },
                () => captions[2] = Gui.CloseMessageBox(),
                () =>
                {
                    Assert.True(Dialog.Visible);
                    Assert.Equal("Sheet2", OnDialog<TabControl>("tabControlWorksheetsProtection").SelectedTab.Text);
                    Gui.Click(Dialog, "buttonCancel");
                });
            Assert.All(captions, caption => Assert.Equal(Texts.ExcelWorkSheetProtectionDlg34, caption));
            // Cancel saved nothing, so the workbook still has no workbook protection element.
            Assert.Null(Workbooks.WorkbookProtection(path));
        }
    }
}
