namespace SerialDataReader
{
    /// <summary>
    /// One serial port as WMI's Win32_SerialPort describes it.
    /// </summary>
    public class SerialPortItem
    {
        public string Caption { get; set; }
        public string Description { get; set; }
        public string DeviceID { get; set; }
        public string PNPDeviceID { get; set; }
    }
}
