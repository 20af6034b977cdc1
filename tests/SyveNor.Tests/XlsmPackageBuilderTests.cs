/*
 * Turns a generated workbook into a macro-enabled one with XlsmPackageBuilder on an open package.
 * It then reopens the file to check the document type, the VBA part's bytes, and that both sheets
 * kept their values.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Xunit;

namespace SyveNor.Tests
{
    public class XlsmPackageBuilderTests
    {
        [Fact]
        public void WorkbookBecomesMacroEnabledWithVbaProjectAndSheetsKept()
        {
            string xlsm = Path.ChangeExtension(Workbooks.TwoSheets(), ".xlsm");
            // TwoSheets returned the .xlsx path; this moves that file to the .xlsm name.
            File.Move(Path.ChangeExtension(xlsm, ".xlsx"), xlsm);
            string vbaFile = Path.GetTempFileName();
            // 5000 bytes of varied content, compared byte for byte after the round trip.
            byte[] vba = Enumerable.Range(0, 5000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(vbaFile, vba);

            // The README's example.
            using (Package package = Package.Open(xlsm, FileMode.Open, FileAccess.ReadWrite))
            {
                // The package is disposed at the end of the block, which writes the changes before
                // the file is opened again.
                XlsmPackageBuilder builder = new XlsmPackageBuilder();
                builder.ConvertToXLSM(package);
                builder.AddPackagePart(new Uri("/xl/vbaProject.bin", UriKind.Relative), vbaFile,
                    "application/vnd.ms-office.vbaProject", CompressionOption.Normal, package);
                builder.AddVBARelationship(package);
            }

            using (SpreadsheetDocument document = SpreadsheetDocument.Open(xlsm, false))
            {
                Assert.Equal(DocumentFormat.OpenXml.SpreadsheetDocumentType.MacroEnabledWorkbook, document.DocumentType);
                MemoryStream copy = new MemoryStream();
                using (Stream stream = document.WorkbookPart.VbaProjectPart.GetStream())
                    stream.CopyTo(copy);
                Assert.Equal(vba, copy.ToArray());
                // InnerText joins each sheet's cell text, which here is only the value in A1.
                Assert.Equal(new[] { "Sheet1:Value 1", "Sheet2:Value 2" },
                    document.WorkbookPart.Workbook.Sheets.Elements<Sheet>().Select(s => s.Name + ":" + ((WorksheetPart)document.WorkbookPart.GetPartById(s.Id)).Worksheet.InnerText));
            }
        }
    }
}
