/*
 * Starts the program's main form with no serial ports configured and checks that it lists none,
 * reports no device and disables the connection button; then names a temporary file as the only
 * port, refreshes, and checks the listed captions, the selection and the status. The port variable
 * is cleared before and after, so other tests in the process don't see it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SerialDataReader.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartListsTheSerialPortsOfEachFilterAndSaysWhenNoSensorIsFound()
        {
            Environment.SetEnvironmentVariable("SERIALDATAREADER_PORTS", null);
            string device = Path.GetTempFileName();
            try
            {
                using (var app = new FormDriver())
                {
                    Assert.StartsWith("Veltrix AI Sensing System. Version: ", app.Form.Text);
                    var ports = app.Find<ComboBox>("PortNameComboBox");
                    Assert.Empty(ports.Items);
                    Assert.Contains("No device detected!!", app.Balloons());
                    Assert.False(app.Find<Button>("ConnectionButton").Enabled);

                    Environment.SetEnvironmentVariable("SERIALDATAREADER_PORTS", device);
                    app.Find<CheckBox>("AutoConnectionCheckBox").Checked = false;
                    app.Click("RefreshButton");
                    string[] listed = ports.Items.Cast<string>().ToArray();
                    Assert.All(listed, caption => Assert.Contains("COM", caption));
                    // The last caption's COM number equals the count, so with three entries it
                    // reads "USB 序列裝置 (COM3)".
                    Assert.Equal("USB 序列裝置 (COM" + listed.Length + ")", listed.Last());
                    Assert.Equal(0, ports.SelectedIndex);
                    Assert.True(app.Find<Button>("ConnectionButton").Enabled);
                    Assert.Equal("No Connection", app.Status());
                }
            }
            finally
            {
                // This runs even when an assertion fails.
                Environment.SetEnvironmentVariable("SERIALDATAREADER_PORTS", null);
                File.Delete(device);
            }
        }
    }
}
