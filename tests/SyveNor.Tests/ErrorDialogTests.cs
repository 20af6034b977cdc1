/*
 * Tests the crash dialog on its own. One test checks that each exception field and the system info
 * land in the named text boxes and that Continue closes the dialog. The other sends the report and
 * reads back the mail written to a folder named by an environment variable. Both use an exception
 * that was really thrown, so every compared field is set.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Common_Globalization;
using Xunit;

namespace SyveNor.Tests
{
    public class ErrorDialogTests
    {
        /// <summary>
        /// Throwing and catching fills StackTrace, TargetSite and Source, which stay null on an
        /// exception that was only constructed.
        /// </summary>
        static Exception Thrown()
        {
            try
            {
                throw new InvalidOperationException("Workbook could not be read");
            }
            catch (Exception ex)
            {
                return ex;
            }
        }

        [Fact]
        public void ErrorDialogShowsExceptionAndSystemInfoAndContinueClosesIt()
        {
            Exception ex = Thrown();
            ErrorDialog dialog = new ErrorDialog();
            dialog.ExceptionInfo = ex;
            DialogResult result = DialogResult.None;
            Gui.Run(() => result = dialog.ShowDialog(),
                () =>
                {
                    Assert.Equal(ex.Message, Gui.Find<RichTextBox>(dialog, "richTextBoxErrorMessage").Text);
                    Assert.Equal(ex.Source, Gui.Find<RichTextBox>(dialog, "richTextBoxSource").Text);
                    Assert.Equal(ex.TargetSite.ToString(), Gui.Find<RichTextBox>(dialog, "richTextBoxTargerSite").Text);
                    Assert.Equal(ex.StackTrace, Gui.Find<RichTextBox>(dialog, "richTextBoxStackTrace").Text);
                    Assert.StartsWith("System Version: ", Gui.Find<RichTextBox>(dialog, "richTextBoxSystemInfo").Text);
                    Assert.Equal(CommonGlobalization.Instance.Translate("We Are Sorry"), Gui.Find<Label>(dialog, "labelSorry1").Text);
                    Gui.Click(dialog, "buttonContinue");
                });
            // Continue closes the dialog with DialogResult.Cancel, not OK.
            Assert.Equal(DialogResult.Cancel, result);
        }

        [Fact]
        public void SendErrorReportMailsReportToSupportThroughMapi()
        {
            string outbox = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(outbox);
            // The test relies on the mail being written under the folder named by
            // SYVENOR_MAIL_DIR, here a fresh temporary folder; the variable stays set for later
            // tests in the same process.
            Environment.SetEnvironmentVariable("SYVENOR_MAIL_DIR", outbox);
            string logLine = "report check " + Guid.NewGuid();
            // A unique line is logged first, so the report must carry the log file's current
            // content and not only its name.
            LogServices.Log.LogThis(logLine, LogServices.eloglevel.trace);
            Exception ex = Thrown();
            ErrorDialog dialog = new ErrorDialog();
            dialog.ExceptionInfo = ex;
            dialog.AddtLinfo = "Opened from the tests";
            // Send runs in one timer tick and Continue in a later one, which closes the dialog.
            Gui.Run(() => dialog.ShowDialog(),
                () => Gui.Click(dialog, "buttonSendEmail"),
                () => Gui.Click(dialog, "buttonContinue"));

            string mail = File.ReadAllText(Directory.GetFiles(outbox, "mail-*.txt")[0]);
            Assert.StartsWith("To: support@errorreports.example\nSubject: Serious Error\n\n", mail);
            string[] inOrder = { "OS: ", "Architecture: ", ex.Message, ex.StackTrace, "System Version: ", "More: Opened from the tests", "Log File Name:" + LogServices.Log.LogPath, logLine };
            int at = 0;
            foreach (string part in inOrder)
            {
                // Each part is searched from the end of the previous match, which enforces the
                // order: if "OS: " is found at 40, "Architecture: " is searched only from 44 on.
                int found = mail.IndexOf(part, at, StringComparison.Ordinal);
                Assert.True(found >= 0, "Missing or out of order: " + part);
                at = found + part.Length;
            }
        }
    }
}
