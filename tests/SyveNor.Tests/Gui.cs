using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyveNor.Tests
{
    /// <summary>
    /// Drives the program's real forms: runs a call that shows a modal form while a timer takes
    /// one step a tick. A step that opens a message box leaves the next steps to run inside it.
    /// </summary>
    static class Gui
    {
        public static void Run(Action show, params Action[] steps)
        {
            Queue<Action> queue = new Queue<Action>(steps);
            Exception failure = null;
            int idleTicks = 0;
            Timer timer = new Timer { Interval = 150 };
            timer.Tick += (sender, e) =>
            {
                if (queue.Count == 0)
                {
                    if (++idleTicks == 40)
                    {
                        failure = new TimeoutException("A form stayed open after the last step.");
                        CloseAll();
                    }
                    return;
                }
                try
                {
                    queue.Dequeue()();
                }
                catch (Exception ex)
                {
                    failure = failure ?? ex;
                    queue.Clear();
                    CloseAll();
                }
            };
            timer.Start();
            try
            {
                show();
            }
            finally
            {
                timer.Dispose();
            }
            if (failure != null)
                throw new Exception("A step on the form failed: " + failure.Message, failure);
        }

        /// <summary>Runs the program's entry point as a start with these arguments does.</summary>
        public static void Start(params string[] args)
        {
            typeof(ExcelProtection).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }

        public static T Form<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Single();
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        public static TabPage SheetTab(Form dialog, string sheetName)
        {
            return Find<TabControl>(dialog, "tabControlWorksheetsProtection").TabPages.Cast<TabPage>().Single(t => t.Text == sheetName);
        }

        /// <summary>
        /// Presses the button once this step has ended, so that a message box it opens runs the
        /// next steps.
        /// </summary>
        public static void Click(Control root, string buttonName)
        {
            Button button = Find<Button>(root, buttonName);
            button.BeginInvoke((Action)button.PerformClick);
        }

        /// <summary>Closes the open message box and gives back its caption.</summary>
        public static string CloseMessageBox()
        {
            Form box = Application.OpenForms.Cast<Form>().Last();
            Assert.Contains("MessageBox", box.GetType().Name);
            string caption = box.Text;
            box.Close();
            return caption;
        }

        static void CloseAll()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList())
                form.Close();
        }
    }
}
