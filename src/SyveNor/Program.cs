using System;

namespace SyveNor
{
    static class Program
    {
        /// <summary>
        /// Opens the protection dialog on the workbook named by the first argument and saves the
        /// choices; any failure shows the crash dialog.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                ExcelProtection excelProtection = new ExcelProtection(args[0], true);
                excelProtection.EditExcelWorkbookProtection();
                excelProtection.Dispose();
            }
            catch (Exception ex)
            {
                ErrorDialog errorDialog = new ErrorDialog();
                errorDialog.ExceptionInfo = ex;
                errorDialog.ShowDialog();
            }
        }
    }
}
