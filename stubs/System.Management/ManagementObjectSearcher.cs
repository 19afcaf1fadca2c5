// Stand-in for System.Management's ManagementObjectSearcher, whose Get() Mono does not implement.
// It answers "SELECT * FROM WIN32_SerialPort" with this machine's serial devices, found in /dev
// (ttyS*, ttyUSB*, ttyACM*) and in the setting SERIALDATAREADER_PORTS (device paths separated by ':'),
// described as a Traditional-Chinese Windows describes them.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        public ManagementObjectSearcher(string queryString)
        {
        }

        public List<ManagementBaseObject> Get()
        {
            string setting = Environment.GetEnvironmentVariable("SERIALDATAREADER_PORTS") ?? "";
            IEnumerable<string> named = setting.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            IEnumerable<string> devices = new[] { "ttyS*", "ttyUSB*", "ttyACM*" }
                .SelectMany(pattern => Directory.GetFiles("/dev", pattern).OrderBy(path => path.Length).ThenBy(path => path));
            var ports = new List<ManagementBaseObject>();
            foreach (string path in devices.Concat(named.Where(File.Exists)).Distinct())
            {
                bool usb = !Path.GetFileName(path).StartsWith("ttyS") || named.Contains(path);
                string description = usb ? "USB 序列裝置" : "通訊連接埠";
                ports.Add(new ManagementBaseObject(new Dictionary<string, object>
                {
                    ["Caption"] = description + " (COM" + (ports.Count + 1) + ")",
                    ["Description"] = description,
                    ["DeviceID"] = path,
                    ["PNPDeviceID"] = (usb ? "USB\\" : "ACPI\\") + Path.GetFileName(path).ToUpperInvariant()
                }));
            }
            return ports;
        }

        public void Dispose()
        {
        }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties;

        public ManagementBaseObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName] => properties[propertyName];
    }
}
