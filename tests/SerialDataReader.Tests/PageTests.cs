/*
 * Exercises the form's tab pages, About page, hover help, CSV logging and closing through
 * FormDriver, with a simulated sensor where a connection is needed. The closing test resolves this
 * process's /proc/self/fd links through libc readlink to see which files stay open. MessageText
 * reads a Mono message box's text from its private msgbox_text field.
 */
extern alias ScottPlot5;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;
using Plottables = ScottPlot5::ScottPlot.Plottables;

namespace SerialDataReader.Tests
{
    public class PageTests
    {
        /// <summary>
        /// One MG line: three signed values, each with one digit and four decimals.
        /// </summary>
        private const string GValues = @"^-?\d\.\d{4},-?\d\.\d{4},-?\d\.\d{4}$";

        [Fact]
        public void TabsClearReceiveDataAskForGValuesAndClearTheChartsWhenNotConnected()
        {
            using (var sensor = new SimulatedSensor())
            using (var app = new FormDriver())
            {
                var tabs = app.Find<TabControl>("MaintabControl");
                var text = app.Find<TextBox>("ReceiveDatatextBox");
                app.Select("SettingPage");
                app.Click("MRButton");
                // MR output must reach the box before the tab change is tested.
                Assert.True(app.WaitFor(() => text.Text.Length > 0));
                app.Select("GraphModePage");
                // Entering Graph Mode switches the sensor to g values.
                Assert.Equal("MG", sensor.Commands.Last());
                // The tab is set without pumping, so the box must already be empty from within the
                // tab change itself.
                tabs.SelectedTab = (TabPage)tabs.Controls["SettingPage"];
                Assert.Equal("", text.Text);

                app.Select("GraphModePage");
                app.Click("GraphStartButton");
                var strip = app.Chart("TimeDomainFormsPlot").GetPlottables<Plottables.Signal>().ToArray();
                // Waits for real samples in the strip and a plot on the Z spectrum, so the
                // clearing below has something to clear.
                Assert.True(app.WaitFor(() => strip[0].Data.GetYs().Any(y => y != 0) && app.Chart("FrequencyDomainZFormsPlot").PlottableList.Count > 0));
                app.Select("SettingPage");
                app.Click("ConnectionButton");
                app.Pump(300);
                app.Select("GraphModePage");
                // Disconnecting zeroes every strip signal and empties all three spectra.
                Assert.All(strip, signal => Assert.All(signal.Data.GetYs(), y => Assert.Equal(0, y)));
                Assert.All(new[] { "X", "Y", "Z" }, axis => Assert.Empty(app.Chart("FrequencyDomain" + axis + "FormsPlot").PlottableList));
            }
        }

        [Fact]
        public void AboutShowsTheSoftwareVersionHidesTheHardwareWithoutSensorAndTheLinkAndLogoTryTheCompanysPage()
        {
            using (var app = new FormDriver())
            {
                app.Select("AboutPage");
                Version version = typeof(MainForm).Assembly.GetName().Version;
                Assert.Equal($"Software Version {version.Major}.{version.Minor}.{version.Build} (r{version.Revision})", app.Find<Label>("VersionLabel").Text);
                // Without a sensor's information block, the hardware group stays hidden.
                Assert.False(app.Find<GroupBox>("HardwareGroupBox").Visible);

                // Mono 6.8 cannot hand a web address to a browser (Process.Start throws), so both say so.
                var link = app.Find<LinkLabel>("CompanyLinkLabel");
                var shown = new List<string>();
                // The box is modal, so the handler is set before the raise. Its timer closes the
                // box from inside the box's own loop, which lets Raise return.
                app.WhenDialogOpens(box => { shown.Add(MessageText(box)); box.Close(); });
                app.Raise("CompanyLinkLabel", "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
                // The link is marked visited even though opening it failed.
                Assert.True(link.LinkVisited);
                app.WhenDialogOpens(box => { shown.Add(MessageText(box)); box.Close(); });
                app.Raise("LogoPictureBox", "OnClick", EventArgs.Empty);
                Assert.Equal(new[] { "Unable to open link that was clicked.", "Unable to open link that was clicked." }, shown);
            }
        }

        [Fact]
        public void HoveringExplainsEachButtonInTheStatusStripAndLeavingClearsIt()
        {
            var help = new Dictionary<string, string>
            {
                ["ConnectionButton"] = "Connection/Disconnection Veltrix sensor",
                ["MRButton"] = "Output of the raw data",
                ["MGButton"] = "Output of the g value",
                ["MXButton"] = "Output the maximum frequency and PSD value of the X axis after FFT conversion",
                ["MYButton"] = "Output the maximum frequency and PSD value of the Y axis after FFT conversion",
                ["MZButton"] = "Output the maximum frequency and PSD value of the Z axis after FFT conversion",
                ["AutoConnectionCheckBox"] = "Automatically connect to Veltrix sensor (only one is connected)",
            };
            using (var app = new FormDriver())
            {
                foreach (var control in help)
                {
                    app.Raise(control.Key, "OnMouseHover", EventArgs.Empty);
                    // Status item 1 holds the hover help; item 0 holds the connection status.
                    Assert.Equal(control.Value, app.Status(1));
                    app.Raise(control.Key, "OnMouseLeave", EventArgs.Empty);
                    Assert.Equal("", app.Status(1));
                }
            }
        }

        [Fact]
        public void SaveLogToCsvWritesWhatArrivesWhileTheChartsRunAndCancelLeavesItUnchecked()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
            using (var sensor = new SimulatedSensor())
            using (var app = new FormDriver())
            {
                var box = app.Find<CheckBox>("GraphSaveLogCheckBox");
                // The proposed name is the sensor's part number, then Log_, then eight digits, an
                // underscore and six digits.
                Assert.Matches(@"^HV300-USBLog_\d{8}_\d{6}$", app.StartLog(file));
                Assert.EndsWith(Path.GetFileName(file), box.Text);
                app.Pump(500);
                // Samples stream in, but nothing is written until the charts start.
                Assert.Equal(0, new FileInfo(file).Length);
                app.Click("GraphStartButton");
                app.Pump(1500);
                box.Checked = false;
                Assert.Equal("Save Log to CSV", box.Text);
                // 1500 ms at 4000 samples a second is about 6000 lines, so requiring more than
                // 1000 leaves wide slack for start-up and pacing.
                Assert.True(File.ReadLines(file).Count(line => Regex.IsMatch(line, GValues)) > 1000);

                // Started from another folder, the dialog still opens in the log folder beside the program.
                string folder = Application.StartupPath + "\\Veltrix_Log", started = Directory.GetCurrentDirectory();
                // The folder is deleted first, so the assertion below shows that it is made when
                // the dialog opens.
                if (Directory.Exists(folder)) Directory.Delete(folder);
                Directory.SetCurrentDirectory(Path.GetTempPath());
                app.WhenDialogOpens(dialog => FormDriver.Controls(dialog).OfType<Button>().Single(button => button.Text == "Cancel").PerformClick());
                box.Checked = true;
                // The modal dialog ran inside the Checked setter, so Cancel has already unchecked
                // the box.
                Assert.False(box.Checked);
                Directory.SetCurrentDirectory(started);
                Assert.True(Directory.Exists(folder));
                Assert.Equal("Save Log to CSV", box.Text);

                File.Delete(file);
                app.StartLog(file);
                app.Select("SettingPage");
                app.Click("ConnectionButton");
                // Disconnecting stops an active log and unchecks the box.
                Assert.False(box.Checked);
                Assert.Equal("Save Log to CSV", box.Text);
            }
            // The file is deleted only after the app is disposed, by which point the form has
            // closed the log, as the closing test shows.
            File.Delete(file);
        }

        [Fact]
        public void ClosingClosesThePortAndTheLogFile()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
            using (var sensor = new SimulatedSensor())
            using (var app = new FormDriver())
            {
                // sensor.Port is resolved as a link, so it can be compared with the descriptor
                // targets.
                string port = Target(sensor.Port);
                app.StartLog(file);
                app.Click("GraphStartButton");
                string[] open = Directory.GetFiles("/proc/self/fd").Select(Target).ToArray();
                // With the charts running, both the port and the log are among this process's open
                // descriptors.
                Assert.Contains(port, open);
                Assert.Contains(file, open);

                app.Form.Close();
                open = Directory.GetFiles("/proc/self/fd").Select(Target).ToArray();
                Assert.DoesNotContain(port, open);
                Assert.DoesNotContain(file, open);
            }
            File.Delete(file);
        }

        private static string MessageText(Form messageBox)
        {
            return (string)messageBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(messageBox);
        }

        private static string Target(string link)
        {
            // readlink writes no terminating NUL and returns the byte count, or -1 on failure,
            // which yields an empty string.
            var buffer = new byte[4096];
            long length = readlink(link, buffer, buffer.Length);
            return length > 0 ? Encoding.UTF8.GetString(buffer, 0, (int)length) : "";
        }

        [DllImport("libc")]
        private static extern long readlink(string path, byte[] buffer, long size);
    }
}
