/*
 * Runs the program through its entry point, as a launch with these arguments would. On a two-sheet
 * workbook it expects one dialog tab per sheet and, after Cancel, an unchanged sheet count. On
 * missing or bad input it expects the crash dialog that Main's catch shows.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SyveNor.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartOnWorkbookOpensProtectionDialogWithOneTabPerSheet()
        {
            string path = Workbooks.TwoSheets();
            int sheetTabs = 0;
            Gui.Run(() => Gui.Start(path),
                () =>
                {
                    ExcelWorkSheetProtectionDlg dialog = Gui.Form<ExcelWorkSheetProtectionDlg>();
                    sheetTabs = Gui.Find<TabControl>(dialog, "tabControlWorksheetsProtection").TabPages.Count;
                    Gui.Click(dialog, "buttonCancel");
                });
            Assert.Equal(2, sheetTabs);
            // Cancel must leave both worksheet parts in the file.
            Assert.Equal(2, Workbooks.Read(path, workbook => workbook.WorksheetParts.Count()));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void StartWithoutWorkbookShowsCrashDialog(bool notAWorkbook)
        {
            // With no arguments, Main's read of args[0] throws, and its catch shows the crash
            // dialog.
            string[] args = new string[0];
            if (notAWorkbook)
            {
                args = new[] { System.IO.Path.GetTempFileName() };
                // A file that exists but is not a workbook fails when ExcelProtection opens it.
                System.IO.File.WriteAllText(args[0], "plain text");
            }
            string shownMessage = null, shownTargetSite = null;
            Gui.Run(() => Gui.Start(args),
                () =>
                {
                    ErrorDialog dialog = Gui.Form<ErrorDialog>();
                    shownMessage = Gui.Find<RichTextBox>(dialog, "richTextBoxErrorMessage").Text;
                    shownTargetSite = Gui.Find<RichTextBox>(dialog, "richTextBoxTargerSite").Text;
                    Gui.Click(dialog, "buttonContinue");
                });
            // The exact texts are not compared, only that the dialog filled them.
            Assert.NotEmpty(shownMessage);
            Assert.NotEmpty(shownTargetSite);
        }
    }
}
