/*
 * Builds a two-sheet .xlsx in the temp folder with the Open XML SDK, optionally with sheet and
 * workbook protection. Files are opened read-only to pull out one value, and protection elements
 * are returned as detached copies so they stay usable after the file closes.
 */
using System;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace SyveNor.Tests
{
    /// <summary>
    /// Makes small workbooks as Excel writes them, and reads them back.
    /// </summary>
    static class Workbooks
    {
        /// <summary>
        /// Sheet1 and Sheet2, each with a value in A1. Sheet2 gets sheet2Protection; the workbook
        /// gets workbookProtection.
        /// </summary>
        public static string TwoSheets(SheetProtection sheet2Protection = null, WorkbookProtection workbookProtection = null)
        {
            // A unique name on each call, so tests never share a file.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            using (SpreadsheetDocument document = SpreadsheetDocument.Create(path, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbookPart = document.AddWorkbookPart();
                workbookPart.Workbook = new Workbook();
                // Appended before Sheets, because the spreadsheet schema puts workbookProtection
                // ahead of sheets in the workbook element.
                if (workbookProtection != null)
                    workbookPart.Workbook.Append(workbookProtection);
                workbookPart.Workbook.Append(new Sheets());
                for (int i = 1; i <= 2; i++)
                {
                    // The relationship id given to the part must match the Sheet's Id, or
                    // GetPartById cannot find the part.
                    WorksheetPart sheetPart = workbookPart.AddNewPart<WorksheetPart>("rId" + i);
                    Cell cell = new Cell { CellReference = "A1", DataType = CellValues.InlineString, InlineString = new InlineString(new Text("Value " + i)) };
                    sheetPart.Worksheet = new Worksheet(new SheetData(new Row(cell) { RowIndex = 1 }));
                    // Appended after SheetData, where the schema places sheetProtection.
                    if (i == 2 && sheet2Protection != null)
                        sheetPart.Worksheet.Append(sheet2Protection);
                    workbookPart.Workbook.Sheets.Append(new Sheet { Id = "rId" + i, SheetId = (uint)i, Name = "Sheet" + i });
                }
            }
            return path;
        }

        public static T Read<T>(string path, Func<WorkbookPart, T> read)
        {
            // Opens the file without write access; the document closes when read returns, so read
            // must not hand back live elements.
            using (SpreadsheetDocument document = SpreadsheetDocument.Open(path, false))
                return read(document.WorkbookPart);
        }

        public static SheetProtection SheetProtection(string path, string sheetName)
        {
            return Read(path, workbook =>
            {
                foreach (Sheet sheet in workbook.Workbook.Sheets.Elements<Sheet>())
                    if (sheet.Name == sheetName)
                    {
                        SheetProtection protection = ((WorksheetPart)workbook.GetPartById(sheet.Id)).Worksheet.GetFirstChild<SheetProtection>();
                        // Returns a deep copy detached from the document, so callers can read it
                        // after the file closes; returns null when the sheet has no protection.
                        return protection == null ? null : (SheetProtection)protection.CloneNode(true);
                    }
                // A name that is not in the workbook throws, rather than returning null and
                // looking like an unprotected sheet.
                throw new ArgumentException(sheetName);
            });
        }

        public static WorkbookProtection WorkbookProtection(string path)
        {
            return Read(path, workbook => workbook.Workbook.WorkbookProtection == null ? null : (WorkbookProtection)workbook.Workbook.WorkbookProtection.CloneNode(true));
        }
    }
}
