// Stand-in for the Veltrix vibration sensor, which these machines lack: it plays the sensor on one end
// of a serial line (a socat pseudo-terminal pair) for SerialDataReader at the other end.
// Commands are lines: MR (raw counts) and MG (g values) send a line "x,y,z" a sample, paced at the
// sampling rate; MX, MY and MZ send "<frequency>,<PSD>" for the spectral peak of that axis over its
// latest 1024 samples, at once and then every 1024 samples; I0 stops sending and sends the information
// block once. The samples are a known vibration: a sine of its own frequency on each axis, 1 g more on Z.
// It prints the device path when it is ready, then each command it receives.
// Usage: mono Sensor.exe <device path>
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using FftSharp;

namespace Sensor
{
    static class Program
    {
        const int SampleRate = 4000;
        const int FftPoints = 1024;
        const double CountsPerG = 4096;
        static readonly double[] Frequency = { 50, 120, 300 };
        static readonly double[] Amplitude = { 1, 0.5, 0.25 };
        static readonly string Information =
            "Veltrix Harbor HV-300 Vibration Sensor\n" +
            "PN: HV300-USB\n" +
            "Fs: " + SampleRate + "Hz\n" +
            "Basis: 3-axis MEMS accelerometer, 16 g full scale\n" +
            "Serial: VX2612-0001\n" +
            "Output: g value, raw counts, FFT peak\n" +
            "Firmware version: 1.4.2\n";

        static readonly Stopwatch Clock = Stopwatch.StartNew();
        static readonly object Line = new object();
        static FileStream output;
        static string mode = "";
        static long next;

        static void Main(string[] args)
        {
            try
            {
                using (var input = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
                using (output = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
                {
                    new Thread(SendSamples) { IsBackground = true }.Start();
                    Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
                    Console.WriteLine(args[0]);
                    var commands = new StreamReader(input, Encoding.ASCII);
                    string command;
                    while ((command = commands.ReadLine()) != null)
                    {
                        Console.WriteLine(command);
                        Obey(command.Trim());
                    }
                }
            }
            catch (IOException)
            {
                // The line is gone.
            }
        }

        static void Obey(string command)
        {
            lock (Line)
            {
                if (command == "MR" || command == "MG" || command == "MX" || command == "MY" || command == "MZ")
                {
                    mode = command;
                    next = Due();
                    if (Axis() >= 0)
                    {
                        Send(Peak(Axis(), next - 1));
                    }
                }
                else if (command == "I0")
                {
                    mode = "";
                    Send(Information);
                }
            }
        }

        static void SendSamples()
        {
            try
            {
                while (true)
                {
                    Thread.Sleep(10);
                    lock (Line)
                    {
                        long due = Due();
                        next = Math.Max(next, due - SampleRate);
                        var text = new StringBuilder();
                        for (; next < due; next++)
                        {
                            if (mode == "MG" || mode == "MR")
                            {
                                double scale = mode == "MG" ? 1 : CountsPerG;
                                text.AppendFormat(CultureInfo.InvariantCulture, mode == "MG" ? "{0:F4},{1:F4},{2:F4}\n" : "{0:F0},{1:F0},{2:F0}\n",
                                    Sample(0, next) * scale, Sample(1, next) * scale, Sample(2, next) * scale);
                            }
                            else if (Axis() >= 0 && (next + 1) % FftPoints == 0)
                            {
                                text.Append(Peak(Axis(), next));
                            }
                        }
                        Send(text.ToString());
                    }
                }
            }
            catch (IOException)
            {
                // The line is gone.
            }
        }

        static long Due()
        {
            return (long)(Clock.Elapsed.TotalSeconds * SampleRate);
        }

        static int Axis()
        {
            return mode.Length == 2 ? "XYZ".IndexOf(mode[1]) : -1;
        }

        static double Sample(int axis, long index)
        {
            return Amplitude[axis] * Math.Sin(2 * Math.PI * Frequency[axis] * index / SampleRate) + (axis == 2 ? 1 : 0);
        }

        /// <summary>"frequency,PSD" of the largest peak (leaving out DC) of the 1024 samples up to last.</summary>
        static string Peak(int axis, long last)
        {
            var samples = new double[FftPoints];
            for (int i = 0; i < FftPoints; i++)
            {
                samples[i] = Sample(axis, last - FftPoints + 1 + i);
            }
            double[] magnitude = FFT.Magnitude(FFT.Forward(samples));
            double[] frequency = FFT.FrequencyScale(magnitude.Length, SampleRate);
            int peak = 1;
            for (int i = 2; i < magnitude.Length; i++)
            {
                peak = magnitude[i] > magnitude[peak] ? i : peak;
            }
            double psd = magnitude[peak] * magnitude[peak] / (frequency[1] - frequency[0]);
            return string.Format(CultureInfo.InvariantCulture, "{0:F2},{1:F6}\n", frequency[peak], psd);
        }

        static void Send(string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            output.Write(bytes, 0, bytes.Length);
            output.Flush();
        }
    }
}
