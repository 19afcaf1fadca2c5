// Stand-in for System.dll's SerialPort, compiled into the program so that it takes precedence over
// Mono's (warning CS0436), which cannot set ReceivedBytesThreshold, never raises DataReceived and
// cannot open a pseudo-terminal. It opens PortName as a device file; only the members MainForm uses.
// The line settings are kept, having nothing to act on in a pseudo-terminal.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace System.IO.Ports
{
    public class SerialPort
    {
        private readonly List<byte> received = new List<byte>();
        private FileStream reader;
        private FileStream writer;
        private Thread readerThread;

        public int BaudRate { get; set; } = 9600;
        public int DataBits { get; set; } = 8;
        public Parity Parity { get; set; } = Parity.None;
        public StopBits StopBits { get; set; } = StopBits.One;
        public bool DtrEnable { get; set; }
        public bool RtsEnable { get; set; }
        public int ReadTimeout { get; set; } = -1;
        public int WriteTimeout { get; set; } = -1;
        public int ReadBufferSize { get; set; } = 4096;
        public int WriteBufferSize { get; set; } = 2048;
        public int ReceivedBytesThreshold { get; set; } = 1;
        public string PortName { get; set; } = "COM1";
        /// <summary>False too once the device is gone, as for a USB serial device pulled out.</summary>
        public bool IsOpen => reader != null && readerThread.IsAlive;

        /// <summary>Raised on the reader thread whenever at least ReceivedBytesThreshold bytes wait.</summary>
        public event SerialDataReceivedEventHandler DataReceived;

        public void Open()
        {
            if (IsOpen)
            {
                throw new InvalidOperationException("The port is already open.");
            }
            Close();
            var input = new FileStream(PortName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            try
            {
                writer = new FileStream(PortName, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            }
            catch
            {
                input.Dispose();
                throw;
            }
            reader = input;
            readerThread = new Thread(() => ReadLoop(input)) { IsBackground = true, Name = "SerialPort " + PortName };
            readerThread.Start();
        }

        public void Close()
        {
            if (reader == null)
            {
                return;
            }
            FileStream input = reader;
            reader = null;
            if (readerThread != Thread.CurrentThread)
            {
                readerThread.Join();
            }
            try
            {
                input.Dispose();
                writer.Dispose();
            }
            catch (IOException)
            {
                // The device is gone already.
            }
            lock (received)
            {
                received.Clear();
                Monitor.PulseAll(received);
            }
        }

        public void WriteLine(string text)
        {
            if (!IsOpen)
            {
                throw new InvalidOperationException("The port is closed.");
            }
            // The line ending here is always "\n" and the encoding always ASCII, which are the
            // .NET defaults; in .NET, the NewLine and Encoding properties can change them, but
            // this stub has neither.
            byte[] bytes = Encoding.ASCII.GetBytes(text + "\n");
            writer.Write(bytes, 0, bytes.Length);
            writer.Flush();
        }

        public string ReadExisting()
        {
            if (!IsOpen)
            {
                throw new InvalidOperationException("The port is closed.");
            }
            lock (received)
            {
                string text = Encoding.ASCII.GetString(received.ToArray());
                received.Clear();
                Monitor.PulseAll(received);
                return text;
            }
        }

        private void ReadLoop(FileStream input)
        {
            var chunk = new byte[4096];
            var poll = new PollFd { Fd = (int)input.SafeFileHandle.DangerousGetHandle(), Events = 1 };
            while (reader == input)
            {
                int room;
                lock (received)
                {
                    room = ReadBufferSize - received.Count;
                    if (room <= 0)
                    {
                        Monitor.Wait(received, 100);
                        continue;
                    }
                }
                if (Poll(ref poll, 1, 100) <= 0)
                {
                    continue;
                }
                int count;
                try
                {
                    count = input.Read(chunk, 0, Math.Min(room, chunk.Length));
                }
                catch (IOException)
                {
                    return;
                }
                if (count <= 0)
                {
                    return;
                }
                bool enough;
                lock (received)
                {
                    for (int i = 0; i < count; i++)
                    {
                        received.Add(chunk[i]);
                    }
                    enough = received.Count >= ReceivedBytesThreshold;
                }
                if (enough && reader == input)
                {
                    // The event arguments are null in this stub, unlike .NET, which passes a
                    // SerialDataReceivedEventArgs whose EventType is Chars or Eof.
                    DataReceived?.Invoke(this, null);
                }
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int Fd;
            public short Events;
            public short Revents;
        }

        [DllImport("libc", EntryPoint = "poll")]
        private static extern int Poll(ref PollFd fds, uint count, int timeoutMilliseconds);
    }
}
