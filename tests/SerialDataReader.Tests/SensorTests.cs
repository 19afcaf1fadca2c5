/*
 * Covers connecting and disconnecting, the sensor's information block, the command buttons and the
 * Receive Data box. Results are checked through the status strip, button states, balloons and the
 * sensor's record of the commands it received. Silence and Unplug make the simulated sensor mute
 * or unreachable for the failure cases.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SerialDataReader.Tests
{
    public class SensorTests
    {
        [Fact]
        public void AutoConnectionConnectsTheOnlySensorAndConnectionButtonDisconnectsAndReconnects()
        {
            using (var sensor = new SimulatedSensor())
            using (var app = new FormDriver())
            {
                var button = app.Find<Button>("ConnectionButton");
                // Auto Connection picks up the one sensor as soon as the form opens.
                Assert.StartsWith("Connected port: USB 序列裝置 (COM", app.Status());
                Assert.Equal("Disconnection", button.Text);
                Assert.Equal(Color.Red, button.BackColor);
                Assert.True(app.WaitFor(() => sensor.Commands.Contains("MR")));
                // Dropping every MG and appending the last command turns a log such as MX, I0, MR,
                // MG, MG into MX, I0, MR, MG. So the connection sends MX, I0 and MR in that order,
                // and the form ends in g values however many MG it sent.
                Assert.Equal(new[] { "MX", "I0", "MR", "MG" }, sensor.Commands.Where(c => c != "MG").Concat(new[] { sensor.Commands.Last() }));

                app.Select("SettingPage");
                app.Click("ConnectionButton");
                Assert.Equal("No Connection", app.Status());
                Assert.Equal("Connection", button.Text);
                // Chartreuse with "Connection" marks the disconnected state; red with
                // "Disconnection" marks the connected one.
                Assert.Equal(Color.Chartreuse, button.BackColor);

                app.Find<CheckBox>("AutoConnectionCheckBox").Checked = false;
                app.Click("RefreshButton");
                var ports = app.Find<ComboBox>("PortNameComboBox");
                // With Auto Connection off, the port is picked by hand, and the status then names
                // exactly that list entry.
                ports.SelectedIndex = ports.Items.Count - 1;
                app.Click("ConnectionButton");
                Assert.Equal("Connected port: " + ports.Text, app.Status());
                // Each connection asks for the information block once, so two connections give two
                // I0.
                Assert.Equal(2, sensor.Commands.Count(c => c == "I0"));
            }

            // A sensor that says nothing within 200 ms of I0 is still connected.
            using (var sensor = new SimulatedSensor())
            {
                sensor.Silence();
                using (var app = new FormDriver())
                {
                    Assert.StartsWith("Connected port: USB 序列裝置 (COM", app.Status());
                    Assert.Equal("Disconnection", app.Find<Button>("ConnectionButton").Text);
                }
            }
        }

        [Fact]
        public void APortThatCannotBeOpenedSaysSo()
        {
            using (var sensor = new SimulatedSensor())
            using (var app = new FormDriver())
            {
                app.Select("SettingPage");
                app.Click("ConnectionButton");
                sensor.Unplug();
                // Reconnecting to the unplugged port fails with a balloon naming the device path,
                // and the status falls back to "No Connection".
                app.Click("ConnectionButton");
                Assert.Contains(sensor.Port + " cannot connect", app.Balloons());
                Assert.Equal("No Connection", app.Status());
            }
        }

        [Fact]
        public void TheSensorsInformationShowsTheCommandsAndGraphModeAndFillsTheAboutPage()
        {
            using (var sensor = new SimulatedSensor())
            using (var app = new FormDriver())
            {
                var tabs = app.Find<TabControl>("MaintabControl");
                Assert.Equal("GraphModePage", tabs.SelectedTab.Name);
                // The sampling rate comes from the Fs line of the information block.
                Assert.Equal("Sampling Rate: 4000 Hz", app.Find<Label>("SamplingRateLabel").Text);
                Assert.Equal(new Size(92, 24), tabs.ItemSize);

                app.Select("AboutPage");
                // Each About label reformats one information line; for example, "PN: HV300-USB"
                // becomes "Part Number : HV300-USB".
                Assert.Equal("Part Number : HV300-USB", app.Find<Label>("PartLabel").Text);
                Assert.Equal("Sampling frequency : 4000", app.Find<Label>("FsLabel").Text);
                Assert.Equal("Serial number : VX2612-0001", app.Find<Label>("SerialLabel").Text);
                Assert.Equal("Firmware version :1.4.2", app.Find<Label>("FirmwareLabel").Text);
                Assert.True(app.Find<GroupBox>("HardwareGroupBox").Visible);

                app.Select("SettingPage");
                Assert.All(new[] { "MRButton", "MGButton", "MXButton", "MYButton", "MZButton", "InfoButton" },
                    name => Assert.True(app.Find<Button>(name).Visible));
                app.Click("MRButton");
                int asked = sensor.Commands.Length;
                app.Click("InfoButton");
                Assert.True(app.WaitFor(() => sensor.Commands.Skip(asked).Contains("MR")));
                // Info sends I0 first, then the earlier MR mode is sent again.
                Assert.Equal("I0", sensor.Commands[asked]);

                // The answer arrives while the worker still waits for the busy form with the last chunk.
                app.Select("SettingPage");
                Thread.Sleep(300);
                app.Find<Button>("InfoButton").PerformClick();
                // Once pumping resumes, the information answer moves the form to Graph Mode.
                Assert.True(app.WaitFor(() => tabs.SelectedTab.Name == "GraphModePage"));
            }
        }

        [Fact]
        public void EachCommandButtonChangesWhatTheSensorSendsAndNeedsTheSensor()
        {
            using (var sensor = new SimulatedSensor())
            using (var app = new FormDriver())
            {
                app.Select("SettingPage");
                var text = app.Find<TextBox>("ReceiveDatatextBox");
                // The MX, MY and MZ peaks sit on FFT bins of 4000/1024 = 3.90625 Hz, so bins 13,
                // 31 and 77 give 50.78, 121.09 and 300.78 Hz.
                var lines = new Dictionary<string, string>
                {
                    ["MRButton"] = @"^-?\d+,-?\d+,-?\d+$",
                    ["MGButton"] = @"^-?\d\.\d{4},-?\d\.\d{4},-?\d\.\d{4}$",
                    ["MXButton"] = @"^50\.78,\d+\.\d+$",
                    ["MYButton"] = @"^121\.09,\d+\.\d+$",
                    ["MZButton"] = @"^300\.78,\d+\.\d+$",
                };
                foreach (var command in lines)
                {
                    app.Click(command.Key);
                    // The pause lets lines from the previous mode drain before clearing.
                    app.Pump(300);
                    app.Click("ClearReceiveDataButton");
                    Assert.True(app.WaitFor(() => text.Lines.Length > 2));
                    // Lines[1] is checked because clearing can land mid-line, leaving a fragment
                    // as the first line.
                    Assert.Matches(command.Value, text.Lines[1]);
                }

                sensor.Unplug();
                app.Pump(500);
                app.Click("MRButton");
                // Once the sensor is unplugged, a command button reports the missing device in a
                // balloon.
                Assert.Contains("The device is not connected", app.Balloons());
            }
        }

        [Fact]
        public void ReceiveDataShowsWhatArrivesRestartsPast2000LinesAndClears()
        {
            using (var sensor = new SimulatedSensor())
            using (var app = new FormDriver())
            {
                app.Select("SettingPage");
                var text = app.Find<TextBox>("ReceiveDatatextBox");
                Assert.True(app.WaitFor(() => text.Lines.Length > 2000));
                // Past 2000 lines the box starts over, so the count must drop below 1000.
                Assert.True(app.WaitFor(() => text.Lines.Length < 1000));
                Assert.Matches(@"^-?\d\.\d{4},-?\d\.\d{4},-?\d\.\d{4}$", text.Lines[1]);

                app.Find<Button>("ClearReceiveDataButton").PerformClick();
                // Clearing empties the box at once, without pumping.
                Assert.Equal("", text.Text);
            }
        }
    }
}
