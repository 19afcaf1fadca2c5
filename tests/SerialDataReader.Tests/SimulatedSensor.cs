using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace SerialDataReader.Tests
{
    /// <summary>
    /// The simulated sensor of stubs/Sensor on one end of a socat pseudo-terminal pair; the port-list
    /// setting names the other end, Port, for the program.
    /// </summary>
    public sealed class SimulatedSensor : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly List<string> received = new List<string>();
        private readonly Process socat;
        private readonly Process sensor;

        public string Port => Path.Combine(folder, "port");

        public SimulatedSensor()
        {
            Directory.CreateDirectory(folder);
            string sensorEnd = Path.Combine(folder, "sensor");
            // raw,echo=0 passes bytes unchanged and keeps the commands from echoing back. Each
            // link= makes one of the two named links.
            socat = Start("socat", $"pty,raw,echo=0,link={sensorEnd} pty,raw,echo=0,link={Port}");
            // Wait gives up after about 5 s without throwing.
            Wait(() => File.Exists(sensorEnd) && File.Exists(Port));
            sensor = Start("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sensor.exe") + " " + sensorEnd);
            sensor.OutputDataReceived += (sender, e) =>
            {
                lock (received)
                {
                    received.Add(e.Data);
                }
            };
            sensor.BeginOutputReadLine();
            // The first line the sensor prints is its device path, which means it is ready.
            // Commands leaves that line out.
            Wait(() => Commands != null);
            // Set last so that the program lists the port only once the sensor listens.
            Environment.SetEnvironmentVariable("SERIALDATAREADER_PORTS", Port);
        }

        /// <summary>The commands that the sensor has received, in order; null until it is ready.</summary>
        public string[] Commands
        {
            get
            {
                lock (received)
                {
                    return received.Count > 0 ? received.Skip(1).ToArray() : null;
                }
            }
        }

        /// <summary>Takes the sensor's line away, as pulling out its USB cable does.</summary>
        public void Unplug()
        {
            socat.Kill();
            socat.WaitForExit();
            // Deleting the link means the port name no longer opens.
            File.Delete(Port);
        }

        /// <summary>Stops the sensor answering; its line stays, as a sensor that says nothing.</summary>
        public void Silence()
        {
            sensor.Kill();
            sensor.WaitForExit();
        }

        public void Dispose()
        {
            // Cleared first so that a later form does not list this port.
            Environment.SetEnvironmentVariable("SERIALDATAREADER_PORTS", null);
            foreach (Process process in new[] { sensor, socat })
            {
                if (process != null && !process.HasExited)
                {
                    process.Kill();
                    process.WaitForExit();
                }
            }
            Directory.Delete(folder, true);
        }

        private static Process Start(string program, string arguments)
        {
            // Only the sensor's output is read, and socat's is left to the console.
            return Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = program == "mono" });
        }

        private static void Wait(Func<bool> condition)
        {
            for (int i = 0; i < 500 && !condition(); i++)
            {
                Thread.Sleep(10);
            }
        }
    }
}
