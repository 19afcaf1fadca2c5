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
            Form.Show();
            Pump(300);
        }

        public T Find<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true).Single();
        }

        public void Click(string name)
        {
            Find<Button>(name).PerformClick();
            Pump(100);
        }

        public void Select(string page)
        {
            var tabs = Find<TabControl>("MaintabControl");
            tabs.SelectedTab = (TabPage)tabs.Controls[page];
            Pump(100);
        }

        public string Status(int item = 0)
        {
            return Find<StatusStrip>("GraphStatusStrip").Items[item].Text;
        }

        public string[] Balloons()
        {
            return Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "BalloonWindow").Select(f => f.Text).ToArray();
        }

        public void Pump(int milliseconds)
        {
            WaitFor(() => false, milliseconds);
        }

        public bool WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                if (clock.ElapsedMilliseconds > milliseconds)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public void Dispose()
        {
            foreach (Form balloon in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "BalloonWindow").ToList())
            {
                balloon.Close();
            }
            Form.Close();
            Form.Dispose();
            // Mono's NotifyIcon ignores the container that the designer hands it, so the form's Dispose
            // misses it, and its finalizer would later fail on the closed X connection.
            ((IDisposable)typeof(MainForm).GetField("AlertMessege", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form)).Dispose();
            Application.DoEvents();
        }
    }
}
