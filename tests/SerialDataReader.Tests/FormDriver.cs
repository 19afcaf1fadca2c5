extern alias ScottPlot5;
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace SerialDataReader.Tests
{
    /// <summary>Opens MainForm as Program does, finds its controls by name and pumps its events.</summary>
    public sealed class FormDriver : IDisposable
    {
        public MainForm Form { get; } = new MainForm();

        public FormDriver()
        {
            // Shown and pumped so that startup work such as auto connection has run before a test
            // looks.
            Form.Show();
            Pump(300);
        }

        public T Find<T>(string name) where T : Control
        {
            // Searches every nested control, so a name must be unique in the whole form or Single
            // throws.
            return (T)Form.Controls.Find(name, true).Single();
        }

        public void Click(string name)
        {
            // Pumped so that what the click sets off is handled before the test checks.
            Find<Button>(name).PerformClick();
            Pump(100);
        }

        public void Select(string page)
        {
            var tabs = Find<TabControl>("MaintabControl");
            // The collection's string indexer finds the page by its Name.
            tabs.SelectedTab = (TabPage)tabs.Controls[page];
            Pump(100);
        }

        /// <summary>The ScottPlot 5 plot that draws the chart of that name.</summary>
        public ScottPlot5::ScottPlot.Plot Chart(string name)
        {
            return Find<ScottPlot.FormsPlot>(name).Plot.Plot5;
        }

        /// <summary>Raises an event of a control as Windows does, through its protected On... method.</summary>
        public void Raise(string name, string method, EventArgs e)
        {
            Control control = Form.Controls.Find(name, true).Single();
            // The method is looked up by the exact type of e. A wrong name or type gives null here
            // and then a NullReferenceException.
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        /// <summary>Hands the next modal dialog that opens to handle, from within its own message loop.</summary>
        public void WhenDialogOpens(Action<Form> handle)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // The timer's ticks are dispatched by the dialog's own modal loop, which lets the
                // handler reach the dialog while ShowDialog has not returned.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog != null)
                {
                    // Disposed before handle, so a tick during handle cannot hand the same dialog
                    // over twice.
                    timer.Dispose();
                    handle(dialog);
                }
            };
            timer.Start();
        }

        /// <summary>Checks Save Log to CSV and answers its dialog with file; returns the name that it proposed.</summary>
        public string StartLog(string file)
        {
            string proposed = null;
            WhenDialogOpens(dialog =>
            {
                ComboBox name = Controls(dialog).OfType<ComboBox>().Single(box => box.Text.Contains("Log_"));
                proposed = name.Text;
                name.Text = file;
                Controls(dialog).OfType<Button>().Single(button => button.Text == "Save").PerformClick();
            });
            // Checking the box opens the dialog modally, so this returns only after the handler
            // has clicked Save and set proposed.
            Find<CheckBox>("GraphSaveLogCheckBox").Checked = true;
            return proposed;
        }

        public static Control[] Controls(Control parent)
        {
            // Depth first, with each control before its own children.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c))).ToArray();
        }

        public string Status(int item = 0)
        {
            return Find<StatusStrip>("GraphStatusStrip").Items[item].Text;
        }

        public string[] Balloons()
        {
            return BalloonWindows().Select(f => f.Text).ToArray();
        }

        private static Form[] BalloonWindows()
        {
            return Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "BalloonWindow").ToArray();
        }

        public void Pump(int milliseconds)
        {
            // The condition never holds, so this pumps for the whole time.
            WaitFor(() => false, milliseconds);
        }

        public bool WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                // The condition is always tried once, and on timeout this returns false rather
                // than throwing.
                if (clock.ElapsedMilliseconds > milliseconds)
                {
                    return false;
                }
                // Tests run on the form's thread, so no click, timer or other message is handled
                // unless it is pumped here.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public void Dispose()
        {
            foreach (Form balloon in BalloonWindows())
            {
                balloon.Close();
            }
            // A test may already have closed the form, which disposes it.
            if (!Form.IsDisposed)
            {
                Form.Close();
                Form.Dispose();
            }
            // Mono's NotifyIcon ignores the container that the designer hands it, so the form's Dispose
            // misses it, and its finalizer would later fail on the closed X connection.
            ((IDisposable)typeof(MainForm).GetField("AlertMessege", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form)).Dispose();
            Application.DoEvents();
        }
    }
}
