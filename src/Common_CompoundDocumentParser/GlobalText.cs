/*
 * Holds the fixed English texts of the workbook protection dialog as compile-time constants,
 * grouped under one nested class so that callers and tests can import the whole group under a
 * short alias. The tests compare the dialog's labels, sheet tab tooltips, list items and message
 * box captions with these values, so editing a string changes what those tests expect.
 */
namespace Common_CompoundDocumentParser
{
    /// <summary>
    /// The texts that the project's dialogs show.
    /// </summary>
    public static class GlobalText
    {
        public static class Common_CompoundDocumentParserProject
        {
            /// <summary>
            /// The tests expect the allowed-actions list to hold 15 items with Dlg16 at index 10,
            /// so the numbers in these names are not list positions.
            /// </summary>
            public const string ExcelWorkSheetProtectionDlg1 = "Select locked cells";
            public const string ExcelWorkSheetProtectionDlg2 = "Select unlocked cells";
            public const string ExcelWorkSheetProtectionDlg3 = "Format cells";
            public const string ExcelWorkSheetProtectionDlg4 = "Format columns";
            /// <summary>
            /// Dlg6 and Dlg7 are the tooltips the tests expect on a sheet tab that is protected or
            /// not protected.
            /// </summary>
            public const string ExcelWorkSheetProtectionDlg6 = "This worksheet is protected";
            public const string ExcelWorkSheetProtectionDlg7 = "This worksheet is not protected";
            public const string ExcelWorkSheetProtectionDlg10 = "Format rows";
            public const string ExcelWorkSheetProtectionDlg11 = "Insert columns";
            public const string ExcelWorkSheetProtectionDlg12 = "Insert rows";
            public const string ExcelWorkSheetProtectionDlg13 = "Insert hyperlinks";
            public const string ExcelWorkSheetProtectionDlg14 = "Delete columns";
            public const string ExcelWorkSheetProtectionDlg15 = "Delete rows";
            public const string ExcelWorkSheetProtectionDlg16 = "Sort";
            public const string ExcelWorkSheetProtectionDlg17 = "Use AutoFilter";
            public const string ExcelWorkSheetProtectionDlg18 = "Use PivotTable reports";
            public const string ExcelWorkSheetProtectionDlg19 = "Edit objects";
            public const string ExcelWorkSheetProtectionDlg20 = "Edit scenarios";
            /// <summary>
            /// The tests expect Dlg25 in the description label and Dlg27 in the status label when
            /// the workbook opens already protected.
            /// </summary>
            public const string ExcelWorkSheetProtectionDlg25 = "The workbook is protected with a password. Keep it, change it or remove it.";
            public const string ExcelWorkSheetProtectionDlg26 = "The workbook is not protected. Choose what to protect and, if you like, a password.";
            public const string ExcelWorkSheetProtectionDlg27 = "The workbook is currently protected";
            public const string ExcelWorkSheetProtectionDlg28 = "The workbook is not currently protected";
            public const string ExcelWorkSheetProtectionDlg29 = "Change password";
            public const string ExcelWorkSheetProtectionDlg30 = "Set password";
            public const string ExcelWorkSheetProtectionDlg31 = "Choose the structure, the windows or both to protect the workbook.";
            public const string ExcelWorkSheetProtectionDlg32 = "Type the new workbook password.";
            public const string ExcelWorkSheetProtectionDlg33 = "Type the new worksheet password.";
            /// <summary>
            /// Every message box raised by the dialog's input checks must carry this caption, as
            /// the tests assert for each of the three checks.
            /// </summary>
            public const string ExcelWorkSheetProtectionDlg34 = "Excel Protection";
        }
    }
}
