/*
 * Connects to a serial sensor found through WMI, sends it short text commands, and shows what
 * comes back either as a raw text log or as live three-axis time and frequency plots. The serial
 * DataReceived handler reads each burst and hands it to MainBackgroundWorker through
 * SerialPortReadData. The worker sends it to the info parser, the optional CSV log, and then,
 * depending on the selected tab, the receive text box or the sliding nextValueX/Y/Z buffers. After
 * GraphPoint lines, GraphBackgroundWorker schedules FFT spectra of those buffers, and a timer
 * re-renders all four plots while the graph runs. SendData changes ReceivedBytesThreshold for each
 * command, so the last command sent decides how large each received chunk is.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.ComponentModel;
using System.Management; // Need to add System.Management into References
using System.Diagnostics;
using FftSharp;

using ScottPlot; // https://scottplot.net/cookbook/4.1/

namespace SerialDataReader
{
    /// <summary>
    /// State here is shared between the UI thread, the serial event thread and two background
    /// workers. The only coordination is IsBusy checks and BeginInvoke/Invoke onto the UI thread.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Length of each axis buffer, and so the time plot's sample window and the FFT input size.
        /// It is also the number of received lines between spectrum updates and the serial write
        /// buffer size. Because 1024 is already a power of two, zero padding before the FFT adds no
        /// samples.
        /// </summary>
        private const int GraphPoint = 1024;
        /// <summary>
        /// Chunk handed from the serial event thread to MainBackgroundWorker. It is replaced on
        /// each hand-off, and SerialPortConnection also reads it directly.
        /// </summary>
        public string SerialPortReadData { get; set; }
        /// <summary>
        /// Text read while the worker was busy. It carries over to the next hand-off only while
        /// GetInfo is true; otherwise each new read replaces it.
        /// </summary>
        private string SerialPortPendingData = "";
        /// <summary>
        /// Default used until an Fs line from the device info is parsed in DeviceConfirm. It scales
        /// the FFT frequency axis.
        /// </summary>
        private int SAMPLE_RATE = 4000;
        /// <summary>
        /// Set when I0 is sent and cleared once the marker line is seen. While true, pending serial
        /// text accumulates instead of being replaced.
        /// </summary>
        private bool GetInfo = false;
        /// <summary>
        /// Lines seen since the last spectrum run. FrequencyDomainProgram resets it to 0.
        /// </summary>
        private int GraphPointCount = 0;
        /// <summary>
        /// Created under the application's startup folder the first time a log is saved.
        /// </summary>
        private string DefaultLogFolder = "Veltrix_Log";
        /// <summary>
        /// Caption substring that a WMI port must contain to be listed when auto connection is
        /// checked; otherwise "COM" is used.
        /// </summary>
        private string DefaultDevicesCaption = "USB 序列裝置";
        /// <summary>
        /// Assembly version, shown in the window title and on the About page.
        /// </summary>
        private System.Version NowVersion =
            System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        /// <summary>
        /// Info text passed to DeviceInitialization. It is only ever appended to here, so each
        /// parse also sees earlier info text.
        /// </summary>
        private string tempInfo = "";
        /// <summary>
        /// Last command written by SendData. The Info button resends it after I0 so the device
        /// returns to its previous mode.
        /// </summary>
        private string TempCommand = "";
        /// <summary>
        /// Line that contained the device marker. Non-empty means a device was identified, which
        /// DeviceConfirm uses to show the tab strip and mode buttons. It is cleared on disconnect.
        /// </summary>
        private string SolutionMsg = "";
        /// <summary>
        /// PNMsg through FWVersion hold raw info lines until DeviceConfirm cuts each down to the
        /// text after its last colon.
        /// </summary>
        private string PNMsg = "";
        private string FsMsg = "";
        private string BasisMsg = "";
        private string SerialNoMsg = "";
        private string OutputModeMsg = "";
        private string FWVersion = "";

        /// <summary>
        /// Log writer opened from the save dialog. The worker writes every received chunk to it
        /// while the graph runs.
        /// </summary>
        private System.IO.StreamWriter out_file;

        private SerialPort serialPort = new SerialPort();
        /// <summary>
        /// Matching WMI ports, kept in the same order as PortNameComboBox items so that
        /// SelectedIndex indexes this list.
        /// </summary>
        private List<SerialPortItem> serials = new List<SerialPortItem>();
        /// <summary>
        /// Last complete line of the newest graph chunk, shown in the status bar by the refresh
        /// timer.
        /// </summary>
        private string LastData = "";

        Stopwatch sw = Stopwatch.StartNew();
        /// <summary>
        /// Gates sample parsing, CSV logging and status updates. GraphStartButton toggles it.
        /// </summary>
        bool GraphRun = false;
        /// <summary>
        /// Sliding windows with the newest sample at the end. The time plot holds references to
        /// these same arrays, so they must be changed in place, never reassigned.
        /// </summary>
        double[] nextValueX = new double[GraphPoint];
        double[] nextValueY = new double[GraphPoint];
        double[] nextValueZ = new double[GraphPoint];

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl MaintabControl;
        private System.Windows.Forms.TabPage GraphModePage;
        private System.Windows.Forms.TabPage SettingPage;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox ReceiveDataGroupBox;
        private System.Windows.Forms.Button ClearReceiveDataButton;
        private System.Windows.Forms.GroupBox SendDataGroupBox;
        private System.Windows.Forms.Button SendDataButton;
        private System.Windows.Forms.TextBox SendDatatextBox;
        private System.Windows.Forms.Button MRButton;
        private System.Windows.Forms.Button MZButton;
        private System.Windows.Forms.Button MYButton;
        private System.Windows.Forms.Button MXButton;
        private System.Windows.Forms.Button MGButton;
        private System.Windows.Forms.Button ConnectionButton;
        private System.Windows.Forms.Timer GrapRefreshTimer;
        private System.ComponentModel.BackgroundWorker MainBackgroundWorker;
        private System.Windows.Forms.TextBox ReceiveDatatextBox;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer GraphSplitContainer;
        private ScottPlot.FormsPlot FrequencyDomainXFormsPlot;
        private ScottPlot.FormsPlot FrequencyDomainYFormsPlot;
        private ScottPlot.FormsPlot FrequencyDomainZFormsPlot;
        private ScottPlot.FormsPlot TimeDomainFormsPlot;
        private System.Windows.Forms.Button GraphStartButton;
        private System.Windows.Forms.Label SamplingRateLabel;
        private System.Windows.Forms.SaveFileDialog GraphSaveFileDialog;
        private System.Windows.Forms.CheckBox AutoConnectionCheckBox;
        private System.Windows.Forms.GroupBox SerialPortgroupBox;
        private System.Windows.Forms.ComboBox PortNameComboBox;
        private System.Windows.Forms.Button RefreshButton;
        private System.Windows.Forms.Label labelPortName;
        private System.Windows.Forms.CheckBox GraphSaveLogCheckBox;
        private System.Windows.Forms.NotifyIcon AlertMessege;
        private System.ComponentModel.BackgroundWorker GraphBackgroundWorker;
        private System.Windows.Forms.StatusStrip GraphStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusReceivedData;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusInformation;
        private System.Windows.Forms.Button InfoButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox GraphTimeYcomboBox;
        private System.Windows.Forms.TabPage AboutPage;
        private System.Windows.Forms.PictureBox LogoPictureBox;
        private System.Windows.Forms.GroupBox HardwareGroupBox;
        private System.Windows.Forms.GroupBox SoftwareGroupBox;
        private System.Windows.Forms.Label VersionLabel;
        private System.Windows.Forms.LinkLabel CompanyLinkLabel;
        private System.Windows.Forms.Label CopyrightLabel;
        private System.Windows.Forms.Label BusinessPhilosophyLabel;
        private System.Windows.Forms.Label FirmwareLabel;
        private System.Windows.Forms.Label SerialLabel;
        private System.Windows.Forms.Label FsLabel;
        private System.Windows.Forms.Label PartLabel;

        public MainForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so this title replaces the designer's text.
            this.Text = "Veltrix AI Sensing System. Version: " + NowVersion?.ToString();
        }

        /// <summary>
        /// Order matters. DeviceConfirm runs first with no device info, so it hides the tab strip
        /// and mode buttons. Port, plot and worker setup follow. GetSerialPort comes last because
        /// it may auto-connect, which needs the workers wired and the plots bound to their buffers.
        /// </summary>
        void MainForm_Load(object sender, EventArgs e)
        {
            // For the AsyncOperation problem(cross thread).
            Control.CheckForIllegalCrossThreadCalls = false;
            // Preset Form Position
            int screenX = (SystemInformation.WorkingArea.Width - this.Size.Width) / 2;
            // Centres the form in the working area. For example, a 1920-pixel-wide area and a
            // 1083-pixel form give (1920 - 1083) / 2 = 418.
            int screenY = (SystemInformation.WorkingArea.Height - this.Size.Height) / 2;
            // Without Manual, the Location set on the next line would be overridden by the start
            // position.
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(screenX, screenY);

            DeviceConfirm();

            // Item order must match the indices 0 to 3 handled in
            // GraphTimeYcomboBox_SelectedIndexChanged. Selecting index 0 fires that handler and
            // sets the ±2.2 range.
            GraphTimeYcomboBox.Items.AddRange(new object[] { "-2 ~ 2", "-4 ~ 4", "-8 ~ 8", "-16 ~ 16" });
            GraphTimeYcomboBox.SelectedIndex = 0;
            SerialPortInitialization(serialPort);
            ScottPlotInitialization();
            VersionLabel.Text =
                $"Software Version {NowVersion.Major}.{NowVersion.Minor}.{NowVersion.Build} (r{NowVersion.Revision})";
            // Needed so that CancelAsync on close or disconnect sets CancellationPending instead
            // of throwing.
            MainBackgroundWorker.WorkerSupportsCancellation = true;
            MainBackgroundWorker.DoWork += ReceivedDataProgram;
            GraphBackgroundWorker.WorkerSupportsCancellation = true;
            GraphBackgroundWorker.DoWork += FrequencyDomainProgram;
            GetSerialPort(sender, e);
        }

        /// <summary>
        /// Called at load and after each info parse; from the worker, it touches controls directly.
        /// When a device was identified, it shows the tab strip and buttons, jumps to the graph
        /// tab, and reduces each info line to its value. Because a reduced value has no colon, a
        /// second call leaves it as it is.
        /// </summary>
        private void DeviceConfirm()
        {
            if (SolutionMsg.Length > 0)
            {
                MaintabControl.ItemSize = new Size(92, 24);
                // Changing the tab fires MaintabControl_SelectedIndexChanged, which sends MG if
                // the port is open.
                MaintabControl.SelectedTab = GraphModePage;
                MRButton.Visible = true;
                MGButton.Visible = true;
                InfoButton.Visible = true;
                MXButton.Visible = true;
                MYButton.Visible = true;
                MZButton.Visible = true;

                if (PNMsg.Length > 0)
                {
                    try
                    {
                        // Split always returns at least one element, so taking the last one is
                        // safe even without a colon.
                        string[] tempmsg = PNMsg.Split(':');
                        PNMsg = tempmsg[tempmsg.Length - 1].Trim();
                    }
                    catch (Exception) { }
                }
                if (FsMsg.Length > 0)
                {
                    try
                    {
                        string[] tempmsg = FsMsg.Split(':');
                        // Example: "Fs: 4000Hz" splits to " 4000Hz", loses "Hz" and spaces to
                        // become "4000", and sets SAMPLE_RATE to 4000. Non-numeric text makes
                        // Parse throw; the catch keeps the old rate and label.
                        FsMsg = tempmsg[tempmsg.Length - 1].Replace("Hz", "").Trim();
                        SAMPLE_RATE = Int32.Parse(FsMsg);
                        SamplingRateLabel.Text = "Sampling Rate: " + SAMPLE_RATE.ToString() + " Hz";
                    }
                    catch (Exception) { }
                }
                if (SerialNoMsg.Length > 0)
                {
                    try
                    {
                        string[] tempmsg = SerialNoMsg.Split(':');
                        // Trim also drops a trailing '\r' left over from splitting on '\n' only.
                        SerialNoMsg = tempmsg[tempmsg.Length - 1].Trim();
                    }
                    catch (Exception) { }
                }
                if (FWVersion.Length > 0)
                {
                    try
                    {
                        string[] tempmsg = FWVersion.Split(':');
                        FWVersion = tempmsg[tempmsg.Length - 1].Trim();
                    }
                    catch (Exception) { }
                }
            }
            else
            {
                // A 1×1 item size shrinks the tab headers to almost nothing, so the user cannot
                // switch pages until a device is identified.
                MaintabControl.ItemSize = new Size(1, 1);
                MRButton.Visible = false;
                MGButton.Visible = false;
                InfoButton.Visible = false;
                MXButton.Visible = false;
                MYButton.Visible = false;
                MZButton.Visible = false;
            }
        }
        /// <summary>
        /// Tiles the four plots as a 2×2 grid of Panel2, only while the graph tab is shown: time
        /// top-left, X bottom-left, Y top-right, Z bottom-right. Example: a 1053×600 panel gives
        /// 526×300 cells, with Y at (526, 0) and Z at (526, 300).
        /// </summary>
        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            if (MaintabControl.SelectedTab == GraphModePage)
            {
                Size panel2Size = GraphSplitContainer.Panel2.ClientSize;
                TimeDomainFormsPlot.Location = new Point(0, 0);
                TimeDomainFormsPlot.Size = new Size(panel2Size.Width / 2, panel2Size.Height / 2);
                FrequencyDomainXFormsPlot.Location = new Point(0, panel2Size.Height / 2);
                FrequencyDomainXFormsPlot.Size = new Size(panel2Size.Width / 2, panel2Size.Height / 2);
                FrequencyDomainYFormsPlot.Location = new Point(panel2Size.Width / 2, 0);
                FrequencyDomainYFormsPlot.Size = new Size(panel2Size.Width / 2, panel2Size.Height / 2);
                FrequencyDomainZFormsPlot.Location = new Point(panel2Size.Width / 2, panel2Size.Height / 2);
                FrequencyDomainZFormsPlot.Size = new Size(panel2Size.Width / 2, panel2Size.Height / 2);
            }
        }

        /// <summary>
        /// Stops reading and plotting first, then closes the log so buffered text is flushed, then
        /// releases the port.
        /// </summary>
        void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            MainBackgroundWorker.CancelAsync();
            GrapRefreshTimer.Enabled = false;
            if (out_file != null)
            {
                out_file.Close();
            }
            if (serialPort.IsOpen)
            {
                serialPort.Close();
            }
        }

        /// <summary>
        /// Setting clears the receive box. The graph tab resumes streaming if connected, otherwise
        /// blanks the plots. About fills the hardware labels from the reduced info values.
        /// </summary>
        private void MaintabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (MaintabControl.SelectedTab == SettingPage)
            {
                ReceiveDatatextBox.Text = "";
            }
            else if (MaintabControl.SelectedTab == GraphModePage)
            {
                if (serialPort.IsOpen)
                {
                    // The command travels through the text box because SendData reads its command
                    // from there.
                    SendDatatextBox.Text = "MG";
                    this.SendData(sender, e);
                }
                else
                {
                    // Zeroed in place because the time plot's signals hold these arrays.
                    // Reallocating them would leave the plot drawing the old ones.
                    for (int i = 0; i < nextValueX.Length; i++)
                    {
                        nextValueX[i] = 0;
                        nextValueY[i] = 0;
                        nextValueZ[i] = 0;
                    }

                    TimeDomainFormsPlot.Render(skipIfCurrentlyRendering: false, lowQuality: false);
                    FrequencyDomainXFormsPlot.Plot.Clear();
                    FrequencyDomainXFormsPlot.Render(skipIfCurrentlyRendering: false, lowQuality: false);
                    FrequencyDomainYFormsPlot.Plot.Clear();
                    FrequencyDomainYFormsPlot.Render(skipIfCurrentlyRendering: false, lowQuality: false);
                    FrequencyDomainZFormsPlot.Plot.Clear();
                    FrequencyDomainZFormsPlot.Render(skipIfCurrentlyRendering: false, lowQuality: false);
                }
            }
            else if (MaintabControl.SelectedTab == AboutPage)
            {
                if (SolutionMsg.Length > 0)
                {
                    if (PNMsg.Length > 0)
                    {
                        PartLabel.Text = "Part Number : " + PNMsg;
                    }
                    else
                    {
                        PartLabel.Text = "";
                    }
                    if (FsMsg.Length > 0)
                    {
                        FsLabel.Text = "Sampling frequency : " + FsMsg;
                    }
                    else
                    {
                        FsLabel.Text = "";
                    }
                    if (SerialNoMsg.Length > 0)
                    {
                        SerialLabel.Text = "Serial number : " + SerialNoMsg;
                    }
                    else
                    {
                        SerialLabel.Text = "";
                    }
                    if (FWVersion.Length > 0)
                    {
                        FirmwareLabel.Text = "Firmware version :" + FWVersion;
                    }
                    else
                    {
                        FirmwareLabel.Text = "";
                    }
                }
                else
                {
                    // With no identified device, the hardware box is hidden rather than shown with
                    // empty labels.
                    HardwareGroupBox.Visible = false;
                }
            }
        }

        /// <summary>
        /// The balloon shows for 5000 ms, using the form's icon so the tray icon has an image.
        /// </summary>
        private void alert(string msg, ToolTipIcon icon)
        {
            AlertMessege.Icon = this.Icon;
            AlertMessege.Visible = true;
            AlertMessege.ShowBalloonTip(5000, "Serial Port Data Reader", msg, icon);
        }

        /// <summary>
        /// Sets 115200 baud, 8 data bits, no parity, one stop bit, with 500 ms read and write
        /// timeouts. The port stays closed until SerialPortConnection opens it. The connection
        /// button stays disabled until GetSerialPort finds a port.
        /// </summary>
        private void SerialPortInitialization(SerialPort serialPort)
        {
            serialPort.BaudRate = 115200;
            serialPort.DataBits = 8;
            serialPort.Parity = System.IO.Ports.Parity.None;
            serialPort.StopBits = System.IO.Ports.StopBits.One;
            // Starts at 1 byte; SendData later raises or lowers it per command.
            serialPort.ReceivedBytesThreshold = 1;
            serialPort.DtrEnable = true;        // Local Pin 20. 
            serialPort.RtsEnable = true;        // Local Pin 4.
            serialPort.ReadTimeout = 500;
            serialPort.WriteTimeout = 500;
            // 10000 bytes is more than the 9010-byte threshold used for streaming commands, so a
            // full threshold's worth of data fits in the buffer.
            serialPort.ReadBufferSize = 10000;
            serialPort.WriteBufferSize = GraphPoint;
            // DataReceived is raised on a secondary thread, not the UI thread.
            serialPort.DataReceived += ReceivedData;
            ConnectionButton.Enabled = false;
            serialPort.Close();
        }

        /// <summary>
        /// AddSignal binds each buffer by reference, so later in-place shifts appear on the next
        /// Render without re-adding anything. All four plots have pan, zoom and axis changes
        /// disabled, so only code sets their limits.
        /// </summary>
        private void ScottPlotInitialization()
        {
            // Preseting
            for (int i = 0; i < nextValueX.Length; i++)
            {
                nextValueX[i] = 0;
                nextValueY[i] = 0;
                nextValueZ[i] = 0;
            }

            TimeDomainFormsPlot.Plot.AddSignal(nextValueX).Label = "X";
            TimeDomainFormsPlot.Plot.AddSignal(nextValueY).Label = "Y";
            TimeDomainFormsPlot.Plot.AddSignal(nextValueZ).Label = "Z";
            TimeDomainFormsPlot.Plot.Legend(location: Alignment.LowerRight).FontSize = 9;

            TimeDomainFormsPlot.Plot.Title("Time Domain Strip Chart");
            TimeDomainFormsPlot.Plot.YLabel("g");
            TimeDomainFormsPlot.Plot.XLabel("Time");
            TimeDomainFormsPlot.Plot.Grid(false);

            // Fits X to the data with no margin, so the axis spans sample indices 0 to 1023.
            TimeDomainFormsPlot.Plot.AxisAutoX(0);
            // Matches combo index 0, which Load selects.
            TimeDomainFormsPlot.Plot.SetAxisLimits(yMin: -2.2, yMax: 2.2);
            TimeDomainFormsPlot.Configuration.LockHorizontalAxis = true;
            TimeDomainFormsPlot.Configuration.LockVerticalAxis = true;
            TimeDomainFormsPlot.Configuration.LeftClickDragPan = false;
            TimeDomainFormsPlot.Configuration.ScrollWheelZoom = false;
            TimeDomainFormsPlot.Configuration.DoubleClickBenchmark = false;
            TimeDomainFormsPlot.Configuration.Quality = ScottPlot.Control.QualityMode.LowWhileDragging;
            
            FrequencyDomainXFormsPlot.Plot.Title("Frequency Domain X Chart");
            FrequencyDomainXFormsPlot.Plot.XLabel("Frequency (Hz)");
            FrequencyDomainXFormsPlot.Plot.Grid(false);
            // A fixed 42-pixel Y axis keeps the three spectrum plots' left edges aligned whatever
            // their tick labels are.
            FrequencyDomainXFormsPlot.Plot.YAxis.SetSizeLimit(min: 42, max: 42);
            FrequencyDomainXFormsPlot.Configuration.LockHorizontalAxis = true;
            FrequencyDomainXFormsPlot.Configuration.LockVerticalAxis = true;
            FrequencyDomainXFormsPlot.Configuration.LeftClickDragPan = false;
            FrequencyDomainXFormsPlot.Configuration.ScrollWheelZoom = false;
            FrequencyDomainXFormsPlot.Configuration.DoubleClickBenchmark = false;
            FrequencyDomainXFormsPlot.Configuration.Quality = ScottPlot.Control.QualityMode.LowWhileDragging;

            FrequencyDomainYFormsPlot.Plot.Title("Frequency Domain Y Chart");
            FrequencyDomainYFormsPlot.Plot.XLabel("Frequency (Hz)");
            FrequencyDomainYFormsPlot.Plot.Grid(false);
            FrequencyDomainYFormsPlot.Plot.YAxis.SetSizeLimit(min: 42, max: 42);
            FrequencyDomainYFormsPlot.Configuration.LockHorizontalAxis = true;
            FrequencyDomainYFormsPlot.Configuration.LockVerticalAxis = true;
            FrequencyDomainYFormsPlot.Configuration.LeftClickDragPan = false;
            FrequencyDomainYFormsPlot.Configuration.ScrollWheelZoom = false;
            FrequencyDomainYFormsPlot.Configuration.DoubleClickBenchmark = false;
            FrequencyDomainYFormsPlot.Configuration.Quality = ScottPlot.Control.QualityMode.LowWhileDragging;

            FrequencyDomainZFormsPlot.Plot.Title("Frequency Domain Z Chart");
            FrequencyDomainZFormsPlot.Plot.XLabel("Frequency (Hz)");
            FrequencyDomainZFormsPlot.Plot.Grid(false);
            FrequencyDomainZFormsPlot.Plot.YAxis.SetSizeLimit(min: 42, max: 42);
            FrequencyDomainZFormsPlot.Configuration.LockHorizontalAxis = true;
            FrequencyDomainZFormsPlot.Configuration.LockVerticalAxis = true;
            FrequencyDomainZFormsPlot.Configuration.LeftClickDragPan = false;
            FrequencyDomainZFormsPlot.Configuration.ScrollWheelZoom = false;
            FrequencyDomainZFormsPlot.Configuration.DoubleClickBenchmark = false;
            FrequencyDomainZFormsPlot.Configuration.Quality = ScottPlot.Control.QualityMode.LowWhileDragging;

        }

        /// <summary>
        /// Splits the info text on '\n' and files each line under the first keyword it contains,
        /// tested in this order and case-sensitively. A line holding both "Serial" and "version"
        /// therefore lands in SerialNoMsg. Later lines with the same keyword overwrite earlier
        /// ones, and lines with no keyword are ignored.
        /// </summary>
        private void DeviceInitialization(string Info)
        {
            string[] tempmsg = Info.Split('\n');
            for (int i = 0; i < tempmsg.Length; i++)
            {
                // This marker line is what sets SolutionMsg, which DeviceConfirm treats as proof a
                // device answered.
                if (tempmsg[i].IndexOf("Harbor") > (-1))
                {
                    SolutionMsg = tempmsg[i];
                }
                else if (tempmsg[i].IndexOf("PN") > (-1))
                {
                    PNMsg = tempmsg[i];
                }
                else if (tempmsg[i].IndexOf("Fs") > (-1))
                {
                    FsMsg = tempmsg[i];
                }
                else if (tempmsg[i].IndexOf("Basis") > (-1))
                {
                    BasisMsg = tempmsg[i];
                }
                else if (tempmsg[i].IndexOf("Serial") > (-1))
                {
                    SerialNoMsg = tempmsg[i];
                }
                else if (tempmsg[i].IndexOf("Output") > (-1))
                {
                    OutputModeMsg = tempmsg[i];
                }
                else if (tempmsg[i].IndexOf("version") > (-1))
                {
                    FWVersion = tempmsg[i];
                }
            }
            // Reapplies visibility and parses the values just stored.
            DeviceConfirm();
        }

        private void RefreshButton_Click(object sender, EventArgs e)
        {
            GetSerialPort(sender, e);
        }

        /// <summary>
        /// Rebuilds the port list from WMI Win32_SerialPort, keeping ports whose Caption contains
        /// the filter. It fills the combo in the same order as serials and returns to the Setting
        /// page disconnected. With exactly one match and auto connection checked, it connects
        /// immediately.
        /// </summary>
        private void GetSerialPort(object sender, EventArgs e)
        {
            PortNameComboBox.Text = "";
            PortNameComboBox.Items.Clear();
            serials.Clear();
            ConnectionButton.Enabled = false;
            string DeviceCaption = DefaultDevicesCaption;
            // Manual mode lists any port whose caption contains "COM", not just captions with the
            // default device text.
            if (AutoConnectionCheckBox.Checked == false)
            {
                DeviceCaption = "COM";
            }

            using (var search =
                new ManagementObjectSearcher("SELECT * FROM WIN32_SerialPort"))
            {
                List<ManagementBaseObject> tempList = search.Get().Cast<ManagementBaseObject>().ToList();
                for (int i = 0; i < tempList.Count; i++)
                {
                    if (((string)tempList[i]["Caption"]).Contains(DeviceCaption) == true)
                    {
                        serials.Add(
                            new SerialPortItem()
                            {
                                Caption = (string)tempList[i]["Caption"],
                                Description = (string)tempList[i]["Description"],
                                DeviceID = (string)tempList[i]["DeviceID"],
                                PNPDeviceID = (string)tempList[i]["PNPDeviceID"]
                            }
                            );
                    }
                }
            }
            for (int i = 0; i < serials.Count; i++)
            {
                PortNameComboBox.Items.Add(serials[i].Caption);
            }
            MaintabControl.SelectedTab = SettingPage;
            // Mono: InvokeRequired is false during Load, so a worker thread could create the command buttons' windows.
            foreach (Button button in SendDataGroupBox.Controls.OfType<Button>()) button.Handle.ToInt64();
            // Port selection is enabled and command sending disabled until a connection opens.
            SerialPortgroupBox.Enabled = true;
            SendDataGroupBox.Enabled = false;

            // With no match, the connection button stays disabled, as set above, and only a
            // balloon reports it.
            if (PortNameComboBox.Items.Count < 1)
            {
                PortNameComboBox.SelectedIndex = -1;
                this.alert("No device detected!!", ToolTipIcon.Info);
            }
            else
            {
                PortNameComboBox.SelectedIndex = 0;
                ConnectionButton.Enabled = true;
                // Auto-connects only when the choice is unambiguous.
                if ((PortNameComboBox.Items.Count == 1) && (AutoConnectionCheckBox.Checked))
                {
                    SerialPortConnection(sender, e);
                }
            }
        }

        private void ConnectionButton_Click(object sender, EventArgs e)
        {
            SerialPortConnection(sender, e);
        }

        /// <summary>
        /// Toggles the connection. Opening uses the WMI DeviceID of the selected entry as the port
        /// name, then runs a fixed handshake. Closing cancels reading, ends any log and restores
        /// the disconnected UI. A SelectedIndex of -1 makes the serials lookup throw, and the outer
        /// catch turns that into a balloon.
        /// </summary>
        private void SerialPortConnection(object sender, EventArgs e)
        {
            if (serialPort.IsOpen == false)
            {
                try
                {
                    serialPort.PortName = serials[PortNameComboBox.SelectedIndex].DeviceID;
                    try
                    {
                        // On failure, only the alert runs, so the UI stays in its disconnected
                        // state.
                        serialPort.Open();
                    }
                    catch
                    {
                        this.alert(serialPort.PortName + " cannot connect", ToolTipIcon.Error);
                        return;
                    }

                    ReceiveDatatextBox.Text = "";
                    SerialPortgroupBox.Enabled = false;
                    SendDataGroupBox.Enabled = true;
                    ConnectionButton.Text = "Disconnection";
                    ConnectionButton.BackColor = System.Drawing.Color.Red;

                    // Handshake: MX, then I0 to request info, then MR and finally MG, so the
                    // device ends up streaming g values with a 9010-byte threshold. The 200 ms
                    // sleeps block the UI thread while DataReceived keeps running on its own
                    // thread.
                    SendDatatextBox.Text = "MX";
                    this.SendData(sender, e);
                    Thread.Sleep(200);
                    SendDatatextBox.Text = "I0";
                    this.SendData(sender, e);
                    Thread.Sleep(200);
                    // The worker may still be busy, leaving the info in the pending buffer.
                    // Checking both strings catches the marker wherever it currently sits.
                    if (GetInfo)
                    {
                        if ((SerialPortReadData + SerialPortPendingData).IndexOf("Harbor") > (-1))
                        {
                            tempInfo += SerialPortReadData + SerialPortPendingData;
                            GetInfo = false;
                            this.DeviceInitialization(tempInfo);
                        }
                    }

                    SendDatatextBox.Text = "MR";
                    this.SendData(sender, e);
                    Thread.Sleep(200);
                    SendDatatextBox.Text = "MG";
                    this.SendData(sender, e);

                    toolStripStatusReceivedData.Text = "Connected port: " + serials[PortNameComboBox.SelectedIndex].Caption;
                }
                catch (Exception ex)
                {
                    this.alert(ex.Message, ToolTipIcon.Error);
                }
            }
            else
            {
                // Unchecking the log box fires GraphSaveLogCheckBox_CheckedChanged, which restores
                // its text. Clearing SolutionMsg lets the next device identification start fresh.
                MainBackgroundWorker.CancelAsync();
                if (GraphSaveLogCheckBox.Checked)
                {
                    try
                    {
                        // The writer is disposed before the checkbox handler runs its own Close on
                        // it.
                        out_file.Dispose();
                    }
                    catch { }
                    GraphSaveLogCheckBox.Checked = false;
                }

                serialPort.Close();
                SerialPortgroupBox.Enabled = true;
                SendDataGroupBox.Enabled = false;
                ConnectionButton.Text = "Connection";
                ConnectionButton.BackColor = System.Drawing.Color.Chartreuse;
                toolStripStatusReceivedData.Text = "No Connection";
                SolutionMsg = "";
            }
        }

        /// <summary>
        /// Maps the clicked button's Name to a command. Info sends I0, waits 100 ms, then resends
        /// the command captured before I0 replaced TempCommand. Example: after MG, Info sends I0
        /// then MG again.
        /// </summary>
        private void ButtonClickSendData(object sender, EventArgs e)
        {
            string button_name = ((System.Windows.Forms.Button)sender).Name;
            string sendCommand = "";
            if (button_name == "SendDataButton")
            {
                sendCommand = SendDatatextBox.Text;
            }
            else if (button_name == "MRButton")
            {
                sendCommand = "MR";
            }
            else if (button_name == "MGButton")
            {
                sendCommand = "MG";
            }
            else if (button_name == "MXButton")
            {
                sendCommand = "MX";
            }
            else if (button_name == "MYButton")
            {
                sendCommand = "MY";
            }
            else if (button_name == "MZButton")
            {
                sendCommand = "MZ";
            }
            else if (button_name == "InfoButton")
            {
                string backupCommand = TempCommand;
                SendDatatextBox.Text = "I0";
                this.SendData(sender, e);
                Thread.Sleep(100);
                sendCommand = backupCommand;
            }
            // Goes through the text box because SendData takes its command from there.
            SendDatatextBox.Text = sendCommand;
            this.SendData(sender, e);
        }

        /// <summary>
        /// Chooses a ReceivedBytesThreshold for the command before writing it. MR and MG get 9010
        /// bytes, MX, MY and MZ get 2, and I0 gets 150 and starts info collection. Any other text
        /// keeps the previous threshold. WriteLine appends the port's NewLine, and the box is
        /// cleared afterwards.
        /// </summary>
        private void SendData(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                TempCommand = SendDatatextBox.Text;

                // The threshold is how many bytes must be buffered before DataReceived fires.
                // Streaming modes therefore arrive in large chunks, and short replies arrive
                // almost at once.
                if (TempCommand == "MR")
                {
                    serialPort.ReceivedBytesThreshold = 9010;
                }
                else if (TempCommand == "MG")
                {
                    serialPort.ReceivedBytesThreshold = 9010;
                }
                else if (TempCommand == "MX")
                {
                    serialPort.ReceivedBytesThreshold = 2;
                }
                else if (TempCommand == "MY")
                {
                    serialPort.ReceivedBytesThreshold = 2;
                }
                else if (TempCommand == "MZ")
                {
                    serialPort.ReceivedBytesThreshold = 2;
                }
                else if (TempCommand == "I0")
                {
                    serialPort.ReceivedBytesThreshold = 150;
                    GetInfo = true;
                }
                serialPort.WriteLine(TempCommand);
                SendDatatextBox.Text = "";
                Thread.Sleep(10);
            }
            else
            {
                this.alert("The device is not connected", ToolTipIcon.Error);
            }
        }

        /// <summary>
        /// Runs on the serial event thread. It reads everything buffered and, if the worker is
        /// idle, hands the text over and starts it. While the worker is busy, info text accumulates
        /// but other text is replaced.
        /// </summary>
        private void ReceivedData(object sender, SerialDataReceivedEventArgs e)
        {
            if (serialPort.IsOpen)
            {
                try
                {
                    // Example: with GetInfo false and the worker busy, reading "A" and then "B"
                    // leaves "B" only; with GetInfo true it leaves "AB".
                    SerialPortPendingData = (GetInfo ? SerialPortPendingData : "") + serialPort.ReadExisting();
                    if (MainBackgroundWorker.IsBusy != true)
                    {
                        SerialPortReadData = SerialPortPendingData;
                        SerialPortPendingData = "";
                        MainBackgroundWorker.RunWorkerAsync();
                    }
                }
                catch (Exception ex)
                {
                    this.alert("Receive data error: " + ex.Message, ToolTipIcon.Error);
                }
            }
            else
            {
                this.alert("The device is not connected", ToolTipIcon.Error);
            }
        }

        /// <summary>
        /// Worker body for one chunk. It logs the chunk, checks for the info marker, then routes it
        /// by the current tab: append to the text box on Setting, parse samples on Graph. On any
        /// other tab, only logging and info detection happen.
        /// </summary>
        private void ReceivedDataProgram(object sender, DoWorkEventArgs e)
        {
            if (GraphSaveLogCheckBox.Checked)
            {
                if ((GraphRun == true) && (out_file != null))
                {
                    try
                    {
                        // The raw chunk is written as received, so the file holds exactly the
                        // device's output lines.
                        out_file.Write(SerialPortReadData);
                    }
                    catch { }
                }
            }

            if (GetInfo)
            {
                if (SerialPortReadData.IndexOf("Harbor") > (-1))
                {
                    tempInfo += SerialPortReadData;
                    GetInfo = false;
                    this.DeviceInitialization(tempInfo);
                }
            }
            if (MaintabControl.SelectedTab == SettingPage)
            {
                // Cancellation is checked only here; a cancelled chunk is shown nowhere.
                if (MainBackgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                }
                else
                {
                    try
                    {
                        // Invoke blocks until the UI thread has updated the box, so the next chunk
                        // cannot overtake this one.
                        this.Invoke(new Action(() =>
                        {
                            // Once the box holds more than 2000 lines, it is replaced with only
                            // the newest chunk instead of growing further.
                            if (ReceiveDatatextBox.Lines.Count() > 2000)
                            {
                                // TextBox needs "\r\n" for a line break; a bare "\n" would not
                                // start a new line.
                                ReceiveDatatextBox.Text = SerialPortReadData.Replace("\n", "\r\n");
                            }
                            else
                            {
                                ReceiveDatatextBox.Text += SerialPortReadData.Replace("\n", "\r\n");
                                ReceiveDatatextBox.SelectionStart = ReceiveDatatextBox.Text.Length;
                                ReceiveDatatextBox.ScrollToCaret();
                                ReceiveDatatextBox.Refresh();
                            }
                        }));
                    }
                    catch (Exception) { }
                }
            }
            else if (MaintabControl.SelectedTab == GraphModePage)
            {
                if (MainBackgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                }
                else
                {
                    // Each chunk gets its own array captured by the closure. BeginInvoke returns
                    // at once, so the worker can finish and the next chunk start while the UI
                    // thread still processes this one.
                    string[] tempmsg = SerialPortReadData.Split('\n');
                    this.BeginInvoke(new Action(() =>
                    {
                        for (int tempmsg_point = 0; tempmsg_point < tempmsg.Length; tempmsg_point++)
                        {
                            // Every line counts, including unparsable ones and those received
                            // while the graph is stopped. Once the count reaches GraphPoint, each
                            // further line starts the spectrum worker if it is idle.
                            if (GraphPointCount < GraphPoint)
                            {
                                GraphPointCount += 1;
                            }
                            else
                            {
                                if (GraphBackgroundWorker.IsBusy != true)
                                {
                                    GraphBackgroundWorker.RunWorkerAsync();
                                }
                            }
                            string[] eachPoint = tempmsg[tempmsg_point].Split(',');
                            // Only lines with exactly three comma-separated fields become samples.
                            // All three are parsed before any buffer shifts, so a parse failure
                            // skips the line and the X, Y and Z buffers stay aligned.
                            if ((GraphRun == true) && (eachPoint.Length == 3))
                            {
                                try
                                {
                                    double valueX = Double.Parse(eachPoint[0]);
                                    double valueY = Double.Parse(eachPoint[1]);
                                    double valueZ = Double.Parse(eachPoint[2]);
                                    // Shifts the window left by one and writes the new value last.
                                    // For example, [a, b, c, d] becomes [b, c, d, v]. Array.Copy
                                    // handles the overlap within one array correctly.
                                    Array.Copy(nextValueX, 1, nextValueX, 0, nextValueX.Length - 1);
                                    nextValueX[nextValueX.Length - 1] = valueX;
                                    Array.Copy(nextValueY, 1, nextValueY, 0, nextValueY.Length - 1);
                                    nextValueY[nextValueY.Length - 1] = valueY;
                                    Array.Copy(nextValueZ, 1, nextValueZ, 0, nextValueZ.Length - 1);
                                    nextValueZ[nextValueZ.Length - 1] = valueZ;
                                }
                                catch (Exception) { }
                            }
                        }
                        // Takes the second-to-last piece because the text after the final '\n' is
                        // empty or incomplete. Example: "1,2,3\n4,5,6\n" gives LastData "4,5,6".
                        if (tempmsg.Length > 1)
                        {
                            LastData = tempmsg[tempmsg.Length - 2];
                        }
                    }));
                }
            }
        }

        private void ClearReceiveDataButton_Click(object sender, EventArgs e)
        {
            ReceiveDatatextBox.Text = "";
        }

        private void AutoConnectionCheckBox_MouseHover(object sender, EventArgs e)
        {
            toolStripStatusInformation.Text =
                "Automatically connect to Veltrix sensor (only one is connected)";
        }
        /// <summary>
        /// Status text is chosen by the control's Name, so renaming a button in the designer
        /// silently blanks its hint.
        /// </summary>
        private void ButtonMouseHover(object sender, EventArgs e)
        {
            string button_name = ((System.Windows.Forms.Button)sender).Name;
            string hoverString = "";
            if (button_name == "ConnectionButton")
            {
                hoverString = "Connection/Disconnection Veltrix sensor";
            }
            else if (button_name == "MRButton")
            {
                hoverString = "Output of the raw data";
            }
            else if (button_name == "MGButton")
            {
                hoverString = "Output of the g value";
            }
            else if (button_name == "MXButton")
            {
                hoverString = "Output the maximum frequency and PSD value of the X axis after FFT conversion";
            }
            else if (button_name == "MYButton")
            {
                hoverString = "Output the maximum frequency and PSD value of the Y axis after FFT conversion";
            }
            else if (button_name == "MZButton")
            {
                hoverString = "Output the maximum frequency and PSD value of the Z axis after FFT conversion";
            }
            toolStripStatusInformation.Text = hoverString;
        }
        private void MouseLeaveInfoClear(object sender, EventArgs e)
        {
            toolStripStatusInformation.Text = "";
        }

        /// <summary>
        /// Resets the line count, then moves all work to the UI thread with BeginInvoke, so the
        /// worker finishes almost at once. For each axis it takes the FFT magnitude of the
        /// 1024-sample buffer and maps bins onto 0 Hz to half of SAMPLE_RATE. It plots the spectrum
        /// and puts a dashed crosshair on its largest bin. At 4000 Hz this gives bins about 3.9 Hz
        /// apart.
        /// </summary>
        private void FrequencyDomainProgram(object sender, DoWorkEventArgs e)
        {
            GraphPointCount = 0;
            this.BeginInvoke(new Action(() =>
            {
                FrequencyDomainXFormsPlot.Plot.Clear();
                double[] psdX = Transform.FFTmagnitude(Pad.ZeroPad(nextValueX));
                // Zeroing the DC bin stops a constant offset, such as a steady 1 g on one axis,
                // from being picked as the peak.
                psdX[0] = 0;
                double[] freqX = Transform.FFTfreq(SAMPLE_RATE, psdX.Length);

                FrequencyDomainXFormsPlot.Plot.AddScatterLines(freqX, psdX);
                // Peak bin index; the same index selects the matching frequency from freqX.
                int maxPsdIndex = FindMaxY(psdX);

                var crosshairX = FrequencyDomainXFormsPlot.Plot.AddCrosshair(freqX[maxPsdIndex], psdX[maxPsdIndex]);
                crosshairX.LineStyle = LineStyle.Dash;
                crosshairX.HorizontalLine.PositionFormatter = position =>
                {
                    // Crosshair labels show the position rounded to five decimals.
                    return Math.Round(position, 5).ToString();
                };
                crosshairX.VerticalLine.PositionFormatter = position =>
                {
                    return Math.Round(position, 5).ToString();
                };

                FrequencyDomainYFormsPlot.Plot.Clear();
                double[] psdY = Transform.FFTmagnitude(Pad.ZeroPad(nextValueY));
                psdY[0] = 0;
                double[] freqY = Transform.FFTfreq(SAMPLE_RATE, psdY.Length);
                FrequencyDomainYFormsPlot.Plot.AddScatterLines(freqY, psdY);
                maxPsdIndex = FindMaxY(psdY);

                var crosshairY = FrequencyDomainYFormsPlot.Plot.AddCrosshair(freqY[maxPsdIndex], psdY[maxPsdIndex]);
                crosshairY.LineStyle = LineStyle.Dash;
                crosshairY.HorizontalLine.PositionFormatter = position =>
                {
                    return Math.Round(position, 5).ToString();
                };
                crosshairY.VerticalLine.PositionFormatter = position =>
                {
                    return Math.Round(position, 5).ToString();
                };

                FrequencyDomainZFormsPlot.Plot.Clear();
                double[] psdZ = Transform.FFTmagnitude(Pad.ZeroPad(nextValueZ));
                psdZ[0] = 0;
                double[] freqZ = Transform.FFTfreq(SAMPLE_RATE, psdZ.Length);
                FrequencyDomainZFormsPlot.Plot.AddScatterLines(freqZ, psdZ);
                maxPsdIndex = FindMaxY(psdZ);

                var crosshairZ = FrequencyDomainZFormsPlot.Plot.AddCrosshair(freqZ[maxPsdIndex], psdZ[maxPsdIndex]);
                crosshairZ.LineStyle = LineStyle.Dash;
                crosshairZ.HorizontalLine.PositionFormatter = position =>
                {
                    return Math.Round(position, 5).ToString();
                };
                crosshairZ.VerticalLine.PositionFormatter = position =>
                {
                    return Math.Round(position, 5).ToString();
                };
            }));
        }
        /// <summary>
        /// Returns the index of the largest value, starting from 0 and using strict &gt;. Ties keep
        /// the first index, and an all-zero array returns 0. Example: [0, 3, 5, 5, 2] returns 2.
        /// </summary>
        private int FindMaxY(double[] psd)
        {
            int maxIndex = 0;
            double maxValue = 0;
            for (int i = 0; i < psd.Length; i++)
            {
                if (psd[i] > maxValue)
                {
                    maxValue = psd[i];
                    maxIndex = i;
                }
            }
            return maxIndex;
        }
        /// <summary>
        /// Checking opens a save dialog, defaulting to the log folder. The file name is the
        /// part-number value, "Log_" and a yyyyMMdd_HHmmss timestamp; with no part number it begins
        /// "Log_". On OK, a writer is created, replacing any existing file. Cancelling unchecks the
        /// box, which re-enters this handler's unchecked branch.
        /// </summary>
        private void GraphSaveLogCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (GraphSaveLogCheckBox.Checked)
            {
                string p = Application.StartupPath;
                if (Directory.Exists(p + "\\" + DefaultLogFolder) != true)
                {
                    Directory.CreateDirectory(p + "\\" + DefaultLogFolder);
                }

                this.GraphSaveFileDialog.Title = "Export in CSV format";
                this.GraphSaveFileDialog.Filter = "csv files (*.csv)|*.csv";
                this.GraphSaveFileDialog.InitialDirectory = Application.StartupPath + "\\" + DefaultLogFolder;
                this.GraphSaveFileDialog.FileName =
                    PNMsg + "Log" + "_" +
                    DateTime.Now.ToString("yyyyMMdd_HHmmss");
                if (GraphSaveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The checkbox shows only the last path segment, the bare file name.
                    string[] Fname = GraphSaveFileDialog.FileName.Split('\\');
                    GraphSaveLogCheckBox.Text = Fname[Fname.Length - 1];
                    out_file = new StreamWriter(GraphSaveFileDialog.FileName);
                }
                else
                {
                    GraphSaveLogCheckBox.Checked = false;
                }
            }
            else
            {
                GraphSaveLogCheckBox.Text = "Save Log to CSV";
                if (out_file != null)
                {
                    // Close flushes buffered text to disk.
                    out_file.Close();
                }
            }
        }

        /// <summary>
        /// Toggles live plotting. Stopping freezes the plots by stopping the timer and restores the
        /// port status text; serials is indexed only while the port is open.
        /// </summary>
        private void GraphStartButton_Click(object sender, EventArgs e)
        {
            if (GraphRun)
            {
                GraphRun = false;
                GraphStartButton.Image = SerialDataReader.Properties.Resources.start32L;
                sw.Stop();
                GrapRefreshTimer.Stop();
                toolStripStatusReceivedData.Text = serialPort.IsOpen ? "Connected port: " + serials[PortNameComboBox.SelectedIndex].Caption : "No Connection";
            }
            else
            {
                GraphRun = true;
                GraphStartButton.Image = SerialDataReader.Properties.Resources.stop32L;
                sw.Start();
                GrapRefreshTimer.Start();
            }
        }

        /// <summary>
        /// Fires every 150 ms while the graph runs. It shows the latest line and redraws all four
        /// plots at full quality, even if a render is already in progress.
        /// </summary>
        private void GrapRefreshTimer_Tick(object sender, EventArgs e)
        {
            if (GraphRun)
            {
                toolStripStatusReceivedData.Text = LastData;
            }

            TimeDomainFormsPlot.Render(skipIfCurrentlyRendering: false, lowQuality: false);
            FrequencyDomainXFormsPlot.Render(skipIfCurrentlyRendering: false, lowQuality: false);
            FrequencyDomainYFormsPlot.Render(skipIfCurrentlyRendering: false, lowQuality: false);
            FrequencyDomainZFormsPlot.Render(skipIfCurrentlyRendering: false, lowQuality: false);
        }

        /// <summary>
        /// Each range has 0.2 of headroom beyond the nominal value; for example, index 2 gives -8.2
        /// to 8.2.
        /// </summary>
        private void GraphTimeYcomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(GraphTimeYcomboBox.SelectedIndex == 0)
            {
                TimeDomainFormsPlot.Plot.SetAxisLimits(yMin: -2.2, yMax: 2.2);
            }
            else if (GraphTimeYcomboBox.SelectedIndex == 1)
            {
                TimeDomainFormsPlot.Plot.SetAxisLimits(yMin: -4.2, yMax: 4.2);
            }
            else if (GraphTimeYcomboBox.SelectedIndex == 2)
            {
                TimeDomainFormsPlot.Plot.SetAxisLimits(yMin: -8.2, yMax: 8.2);
            }
            else if (GraphTimeYcomboBox.SelectedIndex == 3)
            {
                TimeDomainFormsPlot.Plot.SetAxisLimits(yMin: -16.2, yMax: 16.2);
            }
        }

        private void CompanyLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HttpLink();
        }

        private void LogoPictureBox_Click(object sender, EventArgs e)
        {
            HttpLink();
        }
        /// <summary>
        /// Shared by the link label and the logo. Process.Start with a URL hands it to the shell's
        /// default browser; any failure shows a message box instead.
        /// </summary>
        private void HttpLink()
        {
            try
            {
                this.CompanyLinkLabel.LinkVisited = true;
                System.Diagnostics.Process.Start("https://www.veltrix-sensing.example/");
            }
            catch (Exception)
            {
                MessageBox.Show("Unable to open link that was clicked.");
            }
        }

        /// <summary>
        /// components holds the refresh timer and the notify icon, so both are disposed with the
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree and wires every event handler used above, including Load,
        /// FormClosing and SizeChanged. Layout is suspended during construction and resumed at the
        /// end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.MaintabControl = new System.Windows.Forms.TabControl();
            this.GraphModePage = new System.Windows.Forms.TabPage();
            this.GraphSplitContainer = new System.Windows.Forms.SplitContainer();
            this.label1 = new System.Windows.Forms.Label();
            this.GraphTimeYcomboBox = new System.Windows.Forms.ComboBox();
            this.GraphSaveLogCheckBox = new System.Windows.Forms.CheckBox();
            this.GraphStartButton = new System.Windows.Forms.Button();
            this.SamplingRateLabel = new System.Windows.Forms.Label();
            this.TimeDomainFormsPlot = new ScottPlot.FormsPlot();
            this.FrequencyDomainXFormsPlot = new ScottPlot.FormsPlot();
            this.FrequencyDomainYFormsPlot = new ScottPlot.FormsPlot();
            this.FrequencyDomainZFormsPlot = new ScottPlot.FormsPlot();
            this.SettingPage = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ReceiveDataGroupBox = new System.Windows.Forms.GroupBox();
            this.ReceiveDatatextBox = new System.Windows.Forms.TextBox();
            this.ClearReceiveDataButton = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.ConnectionButton = new System.Windows.Forms.Button();
            this.SerialPortgroupBox = new System.Windows.Forms.GroupBox();
            this.AutoConnectionCheckBox = new System.Windows.Forms.CheckBox();
            this.PortNameComboBox = new System.Windows.Forms.ComboBox();
            this.RefreshButton = new System.Windows.Forms.Button();
            this.labelPortName = new System.Windows.Forms.Label();
            this.SendDataGroupBox = new System.Windows.Forms.GroupBox();
            this.InfoButton = new System.Windows.Forms.Button();
            this.MGButton = new System.Windows.Forms.Button();
            this.MZButton = new System.Windows.Forms.Button();
            this.SendDataButton = new System.Windows.Forms.Button();
            this.MYButton = new System.Windows.Forms.Button();
            this.SendDatatextBox = new System.Windows.Forms.TextBox();
            this.MXButton = new System.Windows.Forms.Button();
            this.MRButton = new System.Windows.Forms.Button();
            this.AboutPage = new System.Windows.Forms.TabPage();
            this.BusinessPhilosophyLabel = new System.Windows.Forms.Label();
            this.CompanyLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SoftwareGroupBox = new System.Windows.Forms.GroupBox();
            this.CopyrightLabel = new System.Windows.Forms.Label();
            this.VersionLabel = new System.Windows.Forms.Label();
            this.HardwareGroupBox = new System.Windows.Forms.GroupBox();
            this.FirmwareLabel = new System.Windows.Forms.Label();
            this.SerialLabel = new System.Windows.Forms.Label();
            this.FsLabel = new System.Windows.Forms.Label();
            this.PartLabel = new System.Windows.Forms.Label();
            this.LogoPictureBox = new System.Windows.Forms.PictureBox();
            this.GrapRefreshTimer = new System.Windows.Forms.Timer(this.components);
            this.MainBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.GraphSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.AlertMessege = new System.Windows.Forms.NotifyIcon(this.components);
            this.GraphBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.GraphStatusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusReceivedData = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusInformation = new System.Windows.Forms.ToolStripStatusLabel();
            this.MaintabControl.SuspendLayout();
            this.GraphModePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GraphSplitContainer)).BeginInit();
            this.GraphSplitContainer.Panel1.SuspendLayout();
            this.GraphSplitContainer.Panel2.SuspendLayout();
            this.GraphSplitContainer.SuspendLayout();
            this.SettingPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.ReceiveDataGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SerialPortgroupBox.SuspendLayout();
            this.SendDataGroupBox.SuspendLayout();
            this.AboutPage.SuspendLayout();
            this.SoftwareGroupBox.SuspendLayout();
            this.HardwareGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).BeginInit();
            this.GraphStatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // MaintabControl
            // 
            this.MaintabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MaintabControl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.MaintabControl.Controls.Add(this.GraphModePage);
            this.MaintabControl.Controls.Add(this.SettingPage);
            this.MaintabControl.Controls.Add(this.AboutPage);
            this.MaintabControl.Location = new System.Drawing.Point(0, -1);
            this.MaintabControl.Name = "MaintabControl";
            this.MaintabControl.SelectedIndex = 0;
            this.MaintabControl.Size = new System.Drawing.Size(1067, 687);
            this.MaintabControl.TabIndex = 1;
            this.MaintabControl.SelectedIndexChanged += new System.EventHandler(this.MaintabControl_SelectedIndexChanged);
            // 
            // GraphModePage
            // 
            this.GraphModePage.Controls.Add(this.GraphSplitContainer);
            this.GraphModePage.Location = new System.Drawing.Point(4, 31);
            this.GraphModePage.Name = "GraphModePage";
            this.GraphModePage.Padding = new System.Windows.Forms.Padding(3);
            this.GraphModePage.Size = new System.Drawing.Size(1059, 652);
            this.GraphModePage.TabIndex = 0;
            this.GraphModePage.Text = "Graph Mode";
            this.GraphModePage.UseVisualStyleBackColor = true;
            // 
            // GraphSplitContainer
            // 
            this.GraphSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GraphSplitContainer.IsSplitterFixed = true;
            this.GraphSplitContainer.Location = new System.Drawing.Point(3, 3);
            this.GraphSplitContainer.Name = "GraphSplitContainer";
            this.GraphSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.GraphSplitContainer.Panel1.Controls.Add(this.label1);
            this.GraphSplitContainer.Panel1.Controls.Add(this.GraphTimeYcomboBox);
            this.GraphSplitContainer.Panel1.Controls.Add(this.GraphSaveLogCheckBox);
            this.GraphSplitContainer.Panel1.Controls.Add(this.GraphStartButton);
            this.GraphSplitContainer.Panel1.Controls.Add(this.SamplingRateLabel);
            this.GraphSplitContainer.Panel2.Controls.Add(this.TimeDomainFormsPlot);
            this.GraphSplitContainer.Panel2.Controls.Add(this.FrequencyDomainXFormsPlot);
            this.GraphSplitContainer.Panel2.Controls.Add(this.FrequencyDomainYFormsPlot);
            this.GraphSplitContainer.Panel2.Controls.Add(this.FrequencyDomainZFormsPlot);
            this.GraphSplitContainer.Size = new System.Drawing.Size(1053, 646);
            this.GraphSplitContainer.SplitterDistance = 42;
            this.GraphSplitContainer.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 19);
            this.label1.TabIndex = 5;
            this.label1.Text = "Time Domain Y range:";
            // 
            // GraphTimeYcomboBox
            // 
            this.GraphTimeYcomboBox.BackColor = System.Drawing.SystemColors.Window;
            this.GraphTimeYcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.GraphTimeYcomboBox.FormattingEnabled = true;
            this.GraphTimeYcomboBox.Location = new System.Drawing.Point(159, 8);
            this.GraphTimeYcomboBox.Name = "GraphTimeYcomboBox";
            this.GraphTimeYcomboBox.Size = new System.Drawing.Size(77, 27);
            this.GraphTimeYcomboBox.TabIndex = 4;
            this.GraphTimeYcomboBox.SelectedIndexChanged += new System.EventHandler(this.GraphTimeYcomboBox_SelectedIndexChanged);
            // 
            // GraphSaveLogCheckBox
            // 
            this.GraphSaveLogCheckBox.AutoSize = true;
            this.GraphSaveLogCheckBox.Font = new System.Drawing.Font("Calibri", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GraphSaveLogCheckBox.Location = new System.Drawing.Point(586, 5);
            this.GraphSaveLogCheckBox.Name = "GraphSaveLogCheckBox";
            this.GraphSaveLogCheckBox.Size = new System.Drawing.Size(222, 33);
            this.GraphSaveLogCheckBox.TabIndex = 3;
            this.GraphSaveLogCheckBox.Text = "Save Log to CSV file";
            this.GraphSaveLogCheckBox.UseVisualStyleBackColor = true;
            this.GraphSaveLogCheckBox.CheckedChanged += new System.EventHandler(this.GraphSaveLogCheckBox_CheckedChanged);
            // 
            // GraphStartButton
            // 
            this.GraphStartButton.Font = new System.Drawing.Font("Calibri", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GraphStartButton.Image = SerialDataReader.Properties.Resources.start32L;
            this.GraphStartButton.Location = new System.Drawing.Point(493, 0);
            this.GraphStartButton.Name = "GraphStartButton";
            this.GraphStartButton.Size = new System.Drawing.Size(87, 40);
            this.GraphStartButton.TabIndex = 2;
            this.GraphStartButton.UseVisualStyleBackColor = true;
            this.GraphStartButton.Click += new System.EventHandler(this.GraphStartButton_Click);
            // 
            // SamplingRateLabel
            // 
            this.SamplingRateLabel.AutoSize = true;
            this.SamplingRateLabel.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SamplingRateLabel.Location = new System.Drawing.Point(275, 10);
            this.SamplingRateLabel.Name = "SamplingRateLabel";
            this.SamplingRateLabel.Size = new System.Drawing.Size(155, 23);
            this.SamplingRateLabel.TabIndex = 0;
            this.SamplingRateLabel.Text = "Sampling Rate: null";
            // 
            // TimeDomainFormsPlot
            // 
            this.TimeDomainFormsPlot.BackColor = System.Drawing.Color.Transparent;
            this.TimeDomainFormsPlot.Location = new System.Drawing.Point(0, 0);
            this.TimeDomainFormsPlot.Name = "TimeDomainFormsPlot";
            this.TimeDomainFormsPlot.Size = new System.Drawing.Size(525, 302);
            this.TimeDomainFormsPlot.TabIndex = 11;
            // 
            // FrequencyDomainXFormsPlot
            // 
            this.FrequencyDomainXFormsPlot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.FrequencyDomainXFormsPlot.BackColor = System.Drawing.Color.Transparent;
            this.FrequencyDomainXFormsPlot.Location = new System.Drawing.Point(0, 298);
            this.FrequencyDomainXFormsPlot.Name = "FrequencyDomainXFormsPlot";
            this.FrequencyDomainXFormsPlot.Size = new System.Drawing.Size(525, 302);
            this.FrequencyDomainXFormsPlot.TabIndex = 10;
            // 
            // FrequencyDomainYFormsPlot
            // 
            this.FrequencyDomainYFormsPlot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FrequencyDomainYFormsPlot.BackColor = System.Drawing.Color.Transparent;
            this.FrequencyDomainYFormsPlot.Location = new System.Drawing.Point(525, 0);
            this.FrequencyDomainYFormsPlot.Name = "FrequencyDomainYFormsPlot";
            this.FrequencyDomainYFormsPlot.Size = new System.Drawing.Size(525, 302);
            this.FrequencyDomainYFormsPlot.TabIndex = 9;
            // 
            // FrequencyDomainZFormsPlot
            // 
            this.FrequencyDomainZFormsPlot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.FrequencyDomainZFormsPlot.BackColor = System.Drawing.Color.Transparent;
            this.FrequencyDomainZFormsPlot.Location = new System.Drawing.Point(525, 298);
            this.FrequencyDomainZFormsPlot.Name = "FrequencyDomainZFormsPlot";
            this.FrequencyDomainZFormsPlot.Size = new System.Drawing.Size(525, 302);
            this.FrequencyDomainZFormsPlot.TabIndex = 8;
            // 
            // SettingPage
            // 
            this.SettingPage.Controls.Add(this.splitContainer1);
            this.SettingPage.Location = new System.Drawing.Point(4, 31);
            this.SettingPage.Name = "SettingPage";
            this.SettingPage.Padding = new System.Windows.Forms.Padding(3);
            this.SettingPage.Size = new System.Drawing.Size(1059, 652);
            this.SettingPage.TabIndex = 1;
            this.SettingPage.Text = "Setting";
            this.SettingPage.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.ReceiveDataGroupBox);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1053, 646);
            this.splitContainer1.SplitterDistance = 788;
            this.splitContainer1.TabIndex = 0;
            // 
            // ReceiveDataGroupBox
            // 
            this.ReceiveDataGroupBox.Controls.Add(this.ReceiveDatatextBox);
            this.ReceiveDataGroupBox.Controls.Add(this.ClearReceiveDataButton);
            this.ReceiveDataGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ReceiveDataGroupBox.Location = new System.Drawing.Point(0, 0);
            this.ReceiveDataGroupBox.Name = "ReceiveDataGroupBox";
            this.ReceiveDataGroupBox.Size = new System.Drawing.Size(788, 646);
            this.ReceiveDataGroupBox.TabIndex = 8;
            this.ReceiveDataGroupBox.TabStop = false;
            this.ReceiveDataGroupBox.Text = "Receive Data";
            // 
            // ReceiveDatatextBox
            // 
            this.ReceiveDatatextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ReceiveDatatextBox.Location = new System.Drawing.Point(3, 23);
            this.ReceiveDatatextBox.Multiline = true;
            this.ReceiveDatatextBox.Name = "ReceiveDatatextBox";
            this.ReceiveDatatextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ReceiveDatatextBox.Size = new System.Drawing.Size(782, 579);
            this.ReceiveDatatextBox.TabIndex = 2;
            // 
            // ClearReceiveDataButton
            // 
            this.ClearReceiveDataButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ClearReceiveDataButton.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ClearReceiveDataButton.Location = new System.Drawing.Point(3, 602);
            this.ClearReceiveDataButton.Name = "ClearReceiveDataButton";
            this.ClearReceiveDataButton.Size = new System.Drawing.Size(782, 41);
            this.ClearReceiveDataButton.TabIndex = 1;
            this.ClearReceiveDataButton.Text = "Clear Receive Data";
            this.ClearReceiveDataButton.UseVisualStyleBackColor = true;
            this.ClearReceiveDataButton.Click += new System.EventHandler(this.ClearReceiveDataButton_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.ConnectionButton);
            this.splitContainer2.Panel2.Controls.Add(this.SerialPortgroupBox);
            this.splitContainer2.Panel2.Controls.Add(this.SendDataGroupBox);
            this.splitContainer2.Size = new System.Drawing.Size(261, 646);
            this.splitContainer2.SplitterDistance = 67;
            this.splitContainer2.TabIndex = 10;
            // 
            // ConnectionButton
            // 
            this.ConnectionButton.BackColor = System.Drawing.Color.Chartreuse;
            this.ConnectionButton.Enabled = false;
            this.ConnectionButton.Font = new System.Drawing.Font("Calibri", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ConnectionButton.Location = new System.Drawing.Point(8, 6);
            this.ConnectionButton.Name = "ConnectionButton";
            this.ConnectionButton.Size = new System.Drawing.Size(247, 56);
            this.ConnectionButton.TabIndex = 4;
            this.ConnectionButton.Text = "Connection";
            this.ConnectionButton.UseVisualStyleBackColor = false;
            this.ConnectionButton.Click += new System.EventHandler(this.ConnectionButton_Click);
            this.ConnectionButton.MouseLeave += new System.EventHandler(this.MouseLeaveInfoClear);
            this.ConnectionButton.MouseHover += new System.EventHandler(this.ButtonMouseHover);
            // 
            // SerialPortgroupBox
            // 
            this.SerialPortgroupBox.Controls.Add(this.AutoConnectionCheckBox);
            this.SerialPortgroupBox.Controls.Add(this.PortNameComboBox);
            this.SerialPortgroupBox.Controls.Add(this.RefreshButton);
            this.SerialPortgroupBox.Controls.Add(this.labelPortName);
            this.SerialPortgroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.SerialPortgroupBox.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SerialPortgroupBox.Location = new System.Drawing.Point(0, 0);
            this.SerialPortgroupBox.Name = "SerialPortgroupBox";
            this.SerialPortgroupBox.Size = new System.Drawing.Size(261, 387);
            this.SerialPortgroupBox.TabIndex = 10;
            this.SerialPortgroupBox.TabStop = false;
            this.SerialPortgroupBox.Text = "Connection settings";
            // 
            // AutoConnectionCheckBox
            // 
            this.AutoConnectionCheckBox.AutoSize = true;
            this.AutoConnectionCheckBox.Checked = true;
            this.AutoConnectionCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AutoConnectionCheckBox.Location = new System.Drawing.Point(11, 120);
            this.AutoConnectionCheckBox.Name = "AutoConnectionCheckBox";
            this.AutoConnectionCheckBox.Size = new System.Drawing.Size(135, 23);
            this.AutoConnectionCheckBox.TabIndex = 2;
            this.AutoConnectionCheckBox.Text = "Auto Connection";
            this.AutoConnectionCheckBox.UseVisualStyleBackColor = true;
            this.AutoConnectionCheckBox.MouseLeave += new System.EventHandler(this.MouseLeaveInfoClear);
            this.AutoConnectionCheckBox.MouseHover += new System.EventHandler(this.AutoConnectionCheckBox_MouseHover);
            // 
            // PortNameComboBox
            // 
            this.PortNameComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.PortNameComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.PortNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PortNameComboBox.FormattingEnabled = true;
            this.PortNameComboBox.Location = new System.Drawing.Point(11, 75);
            this.PortNameComboBox.MaxDropDownItems = 20;
            this.PortNameComboBox.Name = "PortNameComboBox";
            this.PortNameComboBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PortNameComboBox.Size = new System.Drawing.Size(244, 27);
            this.PortNameComboBox.TabIndex = 10;
            // 
            // RefreshButton
            // 
            this.RefreshButton.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RefreshButton.Location = new System.Drawing.Point(90, 26);
            this.RefreshButton.Name = "RefreshButton";
            this.RefreshButton.Size = new System.Drawing.Size(165, 39);
            this.RefreshButton.TabIndex = 10;
            this.RefreshButton.Text = "Refresh Port List";
            this.RefreshButton.UseVisualStyleBackColor = true;
            this.RefreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
            // 
            // labelPortName
            // 
            this.labelPortName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.labelPortName.AutoSize = true;
            this.labelPortName.Location = new System.Drawing.Point(7, 37);
            this.labelPortName.Name = "labelPortName";
            this.labelPortName.Size = new System.Drawing.Size(77, 19);
            this.labelPortName.TabIndex = 0;
            this.labelPortName.Text = "Port Name";
            this.labelPortName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SendDataGroupBox
            // 
            this.SendDataGroupBox.Controls.Add(this.InfoButton);
            this.SendDataGroupBox.Controls.Add(this.MGButton);
            this.SendDataGroupBox.Controls.Add(this.MZButton);
            this.SendDataGroupBox.Controls.Add(this.SendDataButton);
            this.SendDataGroupBox.Controls.Add(this.MYButton);
            this.SendDataGroupBox.Controls.Add(this.SendDatatextBox);
            this.SendDataGroupBox.Controls.Add(this.MXButton);
            this.SendDataGroupBox.Controls.Add(this.MRButton);
            this.SendDataGroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.SendDataGroupBox.Location = new System.Drawing.Point(0, 391);
            this.SendDataGroupBox.Name = "SendDataGroupBox";
            this.SendDataGroupBox.Size = new System.Drawing.Size(261, 184);
            this.SendDataGroupBox.TabIndex = 9;
            this.SendDataGroupBox.TabStop = false;
            this.SendDataGroupBox.Text = "Send Data";
            // 
            // InfoButton
            // 
            this.InfoButton.Location = new System.Drawing.Point(180, 26);
            this.InfoButton.Name = "InfoButton";
            this.InfoButton.Size = new System.Drawing.Size(75, 32);
            this.InfoButton.TabIndex = 5;
            this.InfoButton.Text = "Info";
            this.InfoButton.UseVisualStyleBackColor = true;
            this.InfoButton.Click += new System.EventHandler(this.ButtonClickSendData);
            // 
            // MGButton
            // 
            this.MGButton.Location = new System.Drawing.Point(94, 26);
            this.MGButton.Name = "MGButton";
            this.MGButton.Size = new System.Drawing.Size(75, 32);
            this.MGButton.TabIndex = 1;
            this.MGButton.Text = "G value";
            this.MGButton.UseVisualStyleBackColor = true;
            this.MGButton.Click += new System.EventHandler(this.ButtonClickSendData);
            this.MGButton.MouseLeave += new System.EventHandler(this.MouseLeaveInfoClear);
            this.MGButton.MouseHover += new System.EventHandler(this.ButtonMouseHover);
            // 
            // MZButton
            // 
            this.MZButton.Location = new System.Drawing.Point(180, 64);
            this.MZButton.Name = "MZButton";
            this.MZButton.Size = new System.Drawing.Size(75, 32);
            this.MZButton.TabIndex = 4;
            this.MZButton.Text = "Z axis";
            this.MZButton.UseVisualStyleBackColor = true;
            this.MZButton.Click += new System.EventHandler(this.ButtonClickSendData);
            this.MZButton.MouseLeave += new System.EventHandler(this.MouseLeaveInfoClear);
            this.MZButton.MouseHover += new System.EventHandler(this.ButtonMouseHover);
            // 
            // SendDataButton
            // 
            this.SendDataButton.Enabled = false;
            this.SendDataButton.Location = new System.Drawing.Point(8, 135);
            this.SendDataButton.Name = "SendDataButton";
            this.SendDataButton.Size = new System.Drawing.Size(247, 41);
            this.SendDataButton.TabIndex = 1;
            this.SendDataButton.Text = "Send";
            this.SendDataButton.UseVisualStyleBackColor = true;
            this.SendDataButton.Click += new System.EventHandler(this.ButtonClickSendData);
            // 
            // MYButton
            // 
            this.MYButton.Location = new System.Drawing.Point(94, 64);
            this.MYButton.Name = "MYButton";
            this.MYButton.Size = new System.Drawing.Size(75, 32);
            this.MYButton.TabIndex = 3;
            this.MYButton.Text = "Y axis";
            this.MYButton.UseVisualStyleBackColor = true;
            this.MYButton.Click += new System.EventHandler(this.ButtonClickSendData);
            this.MYButton.MouseLeave += new System.EventHandler(this.MouseLeaveInfoClear);
            this.MYButton.MouseHover += new System.EventHandler(this.ButtonMouseHover);
            // 
            // SendDatatextBox
            // 
            this.SendDatatextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SendDatatextBox.Location = new System.Drawing.Point(8, 102);
            this.SendDatatextBox.Name = "SendDatatextBox";
            this.SendDatatextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.SendDatatextBox.Size = new System.Drawing.Size(247, 27);
            this.SendDatatextBox.TabIndex = 0;
            // 
            // MXButton
            // 
            this.MXButton.Location = new System.Drawing.Point(8, 64);
            this.MXButton.Name = "MXButton";
            this.MXButton.Size = new System.Drawing.Size(75, 32);
            this.MXButton.TabIndex = 2;
            this.MXButton.Text = "X axis";
            this.MXButton.UseVisualStyleBackColor = true;
            this.MXButton.Click += new System.EventHandler(this.ButtonClickSendData);
            this.MXButton.MouseLeave += new System.EventHandler(this.MouseLeaveInfoClear);
            this.MXButton.MouseHover += new System.EventHandler(this.ButtonMouseHover);
            // 
            // MRButton
            // 
            this.MRButton.Location = new System.Drawing.Point(8, 26);
            this.MRButton.Name = "MRButton";
            this.MRButton.Size = new System.Drawing.Size(75, 32);
            this.MRButton.TabIndex = 0;
            this.MRButton.Text = "Raw";
            this.MRButton.UseVisualStyleBackColor = true;
            this.MRButton.Click += new System.EventHandler(this.ButtonClickSendData);
            this.MRButton.MouseLeave += new System.EventHandler(this.MouseLeaveInfoClear);
            this.MRButton.MouseHover += new System.EventHandler(this.ButtonMouseHover);
            // 
            // AboutPage
            // 
            this.AboutPage.Controls.Add(this.BusinessPhilosophyLabel);
            this.AboutPage.Controls.Add(this.CompanyLinkLabel);
            this.AboutPage.Controls.Add(this.SoftwareGroupBox);
            this.AboutPage.Controls.Add(this.HardwareGroupBox);
            this.AboutPage.Controls.Add(this.LogoPictureBox);
            this.AboutPage.Location = new System.Drawing.Point(4, 31);
            this.AboutPage.Name = "AboutPage";
            this.AboutPage.Size = new System.Drawing.Size(1059, 652);
            this.AboutPage.TabIndex = 2;
            this.AboutPage.Text = "About";
            this.AboutPage.UseVisualStyleBackColor = true;
            // 
            // BusinessPhilosophyLabel
            // 
            this.BusinessPhilosophyLabel.AutoSize = true;
            this.BusinessPhilosophyLabel.Font = new System.Drawing.Font("Calibri", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BusinessPhilosophyLabel.Location = new System.Drawing.Point(64, 143);
            this.BusinessPhilosophyLabel.Name = "BusinessPhilosophyLabel";
            this.BusinessPhilosophyLabel.Size = new System.Drawing.Size(305, 36);
            this.BusinessPhilosophyLabel.TabIndex = 4;
            this.BusinessPhilosophyLabel.Text = "尊重  誠信  效率  創新";
            // 
            // CompanyLinkLabel
            // 
            this.CompanyLinkLabel.AutoSize = true;
            this.CompanyLinkLabel.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CompanyLinkLabel.Location = new System.Drawing.Point(134, 195);
            this.CompanyLinkLabel.Name = "CompanyLinkLabel";
            this.CompanyLinkLabel.Size = new System.Drawing.Size(157, 23);
            this.CompanyLinkLabel.TabIndex = 3;
            this.CompanyLinkLabel.TabStop = true;
            this.CompanyLinkLabel.Text = "Veltrix Technology";
            this.CompanyLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CompanyLinkLabel_LinkClicked);
            // 
            // SoftwareGroupBox
            // 
            this.SoftwareGroupBox.Controls.Add(this.CopyrightLabel);
            this.SoftwareGroupBox.Controls.Add(this.VersionLabel);
            this.SoftwareGroupBox.Location = new System.Drawing.Point(8, 244);
            this.SoftwareGroupBox.Name = "SoftwareGroupBox";
            this.SoftwareGroupBox.Size = new System.Drawing.Size(440, 120);
            this.SoftwareGroupBox.TabIndex = 2;
            this.SoftwareGroupBox.TabStop = false;
            this.SoftwareGroupBox.Text = "Software Information";
            // 
            // CopyrightLabel
            // 
            this.CopyrightLabel.AutoSize = true;
            this.CopyrightLabel.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CopyrightLabel.Location = new System.Drawing.Point(13, 78);
            this.CopyrightLabel.Name = "CopyrightLabel";
            this.CopyrightLabel.Size = new System.Drawing.Size(319, 23);
            this.CopyrightLabel.TabIndex = 2;
            this.CopyrightLabel.Text = "Copyright : Veltrix Technology Solutions";
            // 
            // VersionLabel
            // 
            this.VersionLabel.AutoSize = true;
            this.VersionLabel.Font = new System.Drawing.Font("Calibri", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VersionLabel.Location = new System.Drawing.Point(12, 34);
            this.VersionLabel.Name = "VersionLabel";
            this.VersionLabel.Size = new System.Drawing.Size(75, 26);
            this.VersionLabel.TabIndex = 1;
            this.VersionLabel.Text = "Version";
            // 
            // HardwareGroupBox
            // 
            this.HardwareGroupBox.Controls.Add(this.FirmwareLabel);
            this.HardwareGroupBox.Controls.Add(this.SerialLabel);
            this.HardwareGroupBox.Controls.Add(this.FsLabel);
            this.HardwareGroupBox.Controls.Add(this.PartLabel);
            this.HardwareGroupBox.Location = new System.Drawing.Point(8, 382);
            this.HardwareGroupBox.Name = "HardwareGroupBox";
            this.HardwareGroupBox.Size = new System.Drawing.Size(440, 221);
            this.HardwareGroupBox.TabIndex = 1;
            this.HardwareGroupBox.TabStop = false;
            this.HardwareGroupBox.Text = "Hardware Information";
            // 
            // FirmwareLabel
            // 
            this.FirmwareLabel.AutoSize = true;
            this.FirmwareLabel.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FirmwareLabel.Location = new System.Drawing.Point(13, 175);
            this.FirmwareLabel.Name = "FirmwareLabel";
            this.FirmwareLabel.Size = new System.Drawing.Size(150, 23);
            this.FirmwareLabel.TabIndex = 3;
            this.FirmwareLabel.Text = "Firmware version:";
            // 
            // SerialLabel
            // 
            this.SerialLabel.AutoSize = true;
            this.SerialLabel.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SerialLabel.Location = new System.Drawing.Point(13, 129);
            this.SerialLabel.Name = "SerialLabel";
            this.SerialLabel.Size = new System.Drawing.Size(126, 23);
            this.SerialLabel.TabIndex = 2;
            this.SerialLabel.Text = "Serial number :";
            // 
            // FsLabel
            // 
            this.FsLabel.AutoSize = true;
            this.FsLabel.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FsLabel.Location = new System.Drawing.Point(13, 83);
            this.FsLabel.Name = "FsLabel";
            this.FsLabel.Size = new System.Drawing.Size(171, 23);
            this.FsLabel.TabIndex = 1;
            this.FsLabel.Text = "Sampling frequency :";
            // 
            // PartLabel
            // 
            this.PartLabel.AutoSize = true;
            this.PartLabel.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PartLabel.Location = new System.Drawing.Point(13, 37);
            this.PartLabel.Name = "PartLabel";
            this.PartLabel.Size = new System.Drawing.Size(118, 23);
            this.PartLabel.TabIndex = 0;
            this.PartLabel.Text = "Part Number :";
            // 
            // LogoPictureBox
            // 
            this.LogoPictureBox.ErrorImage = SerialDataReader.Properties.Resources.LOGO;
            this.LogoPictureBox.Image = SerialDataReader.Properties.Resources.LOGO;
            this.LogoPictureBox.InitialImage = SerialDataReader.Properties.Resources.LOGO;
            this.LogoPictureBox.Location = new System.Drawing.Point(8, 8);
            this.LogoPictureBox.Name = "LogoPictureBox";
            this.LogoPictureBox.Size = new System.Drawing.Size(440, 120);
            this.LogoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.LogoPictureBox.TabIndex = 0;
            this.LogoPictureBox.TabStop = false;
            this.LogoPictureBox.Click += new System.EventHandler(this.LogoPictureBox_Click);
            // 
            // GrapRefreshTimer
            // 
            this.GrapRefreshTimer.Interval = 150;
            this.GrapRefreshTimer.Tick += new System.EventHandler(this.GrapRefreshTimer_Tick);
            // 
            // GraphSaveFileDialog
            // 
            this.GraphSaveFileDialog.InitialDirectory = "./LOG";
            // 
            // AlertMessege
            // 
            this.AlertMessege.Text = "notifyIcon";
            this.AlertMessege.Visible = true;
            // 
            // GraphStatusStrip
            // 
            this.GraphStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusReceivedData,
            this.toolStripStatusInformation});
            this.GraphStatusStrip.Location = new System.Drawing.Point(0, 684);
            this.GraphStatusStrip.Name = "GraphStatusStrip";
            this.GraphStatusStrip.Size = new System.Drawing.Size(1067, 28);
            this.GraphStatusStrip.TabIndex = 5;
            this.GraphStatusStrip.Text = "GraphStatusStrip";
            // 
            // toolStripStatusReceivedData
            // 
            this.toolStripStatusReceivedData.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusReceivedData.Name = "toolStripStatusReceivedData";
            this.toolStripStatusReceivedData.Size = new System.Drawing.Size(124, 23);
            this.toolStripStatusReceivedData.Text = "No Connection";
            // 
            // toolStripStatusInformation
            // 
            this.toolStripStatusInformation.Font = new System.Drawing.Font("Corbel", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusInformation.ForeColor = System.Drawing.SystemColors.Highlight;
            this.toolStripStatusInformation.Name = "toolStripStatusInformation";
            this.toolStripStatusInformation.Size = new System.Drawing.Size(0, 23);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1067, 712);
            this.Controls.Add(this.GraphStatusStrip);
            this.Controls.Add(this.MaintabControl);
            this.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "MainForm";
            this.Text = "Veltrix";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
            this.MaintabControl.ResumeLayout(false);
            this.GraphModePage.ResumeLayout(false);
            this.GraphSplitContainer.Panel1.ResumeLayout(false);
            this.GraphSplitContainer.Panel1.PerformLayout();
            this.GraphSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GraphSplitContainer)).EndInit();
            this.GraphSplitContainer.ResumeLayout(false);
            this.SettingPage.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ReceiveDataGroupBox.ResumeLayout(false);
            this.ReceiveDataGroupBox.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.SerialPortgroupBox.ResumeLayout(false);
            this.SerialPortgroupBox.PerformLayout();
            this.SendDataGroupBox.ResumeLayout(false);
            this.SendDataGroupBox.PerformLayout();
            this.AboutPage.ResumeLayout(false);
            this.AboutPage.PerformLayout();
            this.SoftwareGroupBox.ResumeLayout(false);
            this.SoftwareGroupBox.PerformLayout();
            this.HardwareGroupBox.ResumeLayout(false);
            this.HardwareGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).EndInit();
            this.GraphStatusStrip.ResumeLayout(false);
            this.GraphStatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
