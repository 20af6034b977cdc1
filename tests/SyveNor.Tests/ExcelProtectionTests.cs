/*
 * Exercises ExcelProtection without the dialog. It reads, removes and sets workbook protection,
 * and adds, replaces and sets passwords on sheet protection. It then reopens the file through
 * Workbooks to check what was saved. Saved values are read only after Dispose, so each test relies
 * on Dispose writing the changes.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml.Spreadsheet;
using Xunit;

namespace SyveNor.Tests
{
    public class ExcelProtectionTests
    {
        [Fact]
        public void WorkbookProtectionIsReadProtectedHashedAndRemoved()
        {
            string path = Workbooks.TwoSheets(null, new WorkbookProtection { LockStructure = true, LockWindows = true, WorkbookPassword = "83AF" });
            ExcelProtection protection = new ExcelProtection(path, true);
            bool isProtected, structure, windows;
            string hash;
            Assert.True(protection.HasWorkbookProtection);
            protection.WorkbookProtectionState(out isProtected, out hash, out structure, out windows);
            // The hash comes back exactly as stored in the file.
            Assert.Equal(new object[] { true, "83AF", true, true }, new object[] { isProtected, hash, structure, windows });

            protection.RemoveWorkbookProtection();
            Assert.False(protection.HasWorkbookProtection);
            protection.WorkbookProtectionState(out isProtected, out hash, out structure, out windows);
            // After removal only the three flags are compared, not the hash.
            Assert.Equal(new object[] { false, false, false }, new object[] { isProtected, structure, windows });

            // A plain password given right after removal; the saved file shows DAA7, and the
            // second and third flags end up in LockStructure and LockWindows.
            protection.ProtectWorkbook("secret", false, true, false);
            Assert.True(protection.HasWorkbookProtection);
            protection.Dispose();
            WorkbookProtection saved = Workbooks.WorkbookProtection(path);
            Assert.Equal("DAA7", saved.WorkbookPassword.Value);
            Assert.False(saved.LockStructure.Value);
            Assert.True(saved.LockWindows.Value);

            protection = new ExcelProtection(path, true);
            // With the last flag set, the value DAA7 is stored as given, as the assertion below
            // checks.
            protection.ProtectWorkbook("DAA7", true, false, true);
            protection.Dispose();
            Assert.Equal("DAA7", Workbooks.WorkbookProtection(path).WorkbookPassword.Value);
        }

        [Fact]
        public void SheetProtectionIsAddedWithDefaultsReplacedAndPasswordHashedOrRemoved()
        {
            string path = Workbooks.TwoSheets();
            ExcelProtection protection = new ExcelProtection(path, true);
            Assert.False(protection.HasSpradsheetProtection);
            var sheets = protection.SheetsProtectionState;
            Assert.Equal(new[] { "Sheet1", "Sheet2" }, sheets.Keys);
            // Value is null for a sheet with no SheetProtection element; Key is the worksheet
            // itself.
            Assert.Null(sheets["Sheet1"].Value);

            Worksheet sheet1 = sheets["Sheet1"].Key;
            SheetProtection defaults = protection.AddProtectionToWorksheet(sheet1);
            // With the last flag true the plain text is hashed, and the saved file shows 83AF for
            // Sheet1.
            protection.ProtectSheet(defaults, "password", true);
            Assert.True(protection.HasSpradsheetProtection);
            // Assert.Same proves that the state hands back the very element placed in the sheet.
            Assert.Same(defaults, protection.SheetsProtectionState["Sheet1"].Value);

            SheetProtection given = new SheetProtection { Sheet = true, Sort = false };
            // With the flag false the text is stored as given, here already a hash, and the
            // element then goes to Sheet2.
            protection.ProtectSheet(given, "83AF", false);
            protection.AddProtectionToWorksheet(sheets["Sheet2"].Key, given);
            protection.Dispose();

            SheetProtection saved = Workbooks.SheetProtection(path, "Sheet1");
            Assert.Equal("83AF", saved.Password.Value);
            // The defaults set sheet, objects, scenarios and both select flags, and leave
            // formatCells absent.
            Assert.True(saved.Sheet.Value && saved.Objects.Value && saved.Scenarios.Value && saved.SelectLockedCells.Value && saved.SelectUnlockedCells.Value);
            Assert.Null(saved.FormatCells);
            Assert.Equal("83AF", Workbooks.SheetProtection(path, "Sheet2").Password.Value);

            protection = new ExcelProtection(path, true);
            sheets = protection.SheetsProtectionState;
            SheetProtection replacement = new SheetProtection { Sheet = true };
            protection.ProtectSheet(replacement, null, false);
            protection.AddProtectionToWorksheet(sheets["Sheet1"].Key, replacement);
            // Adding to a sheet that already has protection replaces its element instead of adding
            // a second one, and puts it right after SheetData.
            Assert.Single(sheets["Sheet1"].Key.Elements<SheetProtection>());
            Assert.IsType<SheetData>(replacement.PreviousSibling());
            protection.Dispose();
            // A null password may leave the attribute empty or absent; the ?? "" accepts either.
            Assert.Empty(Workbooks.SheetProtection(path, "Sheet1").Password.Value ?? "");
        }
    }
}
