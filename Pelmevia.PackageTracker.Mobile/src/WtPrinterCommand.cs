using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.IO.Ports;
using System.Xml.Linq;

namespace Pelmevia.PackageTracker.Mobile
{
    /// <summary>
    /// Sends print jobs to the label printer on a serial port (a device path such as /dev/ttyS0).
    /// The port settings are kept in PrinterConfig.xml beside the program, written by the printer
    /// setup form.
    /// </summary>
    public static class WtPrinterCommand
    {
        private static FileStream m_Port;

        public static string ConfigFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrinterConfig.xml"); }
        }

        public static string PortName { get; set; } = string.Empty;
        public static int BaudRate { get; set; } = 9600;
        public static int DataBits { get; set; } = 8;
        public static Parity Parity { get; set; } = Parity.None;
        public static StopBits StopBits { get; set; } = StopBits.One;
        public static Handshake Handshake { get; set; } = Handshake.None;

        /// <summary>Reads the saved port settings, where there are any.</summary>
        public static void InitPrinting()
        {
            if (!File.Exists(ConfigFile)) return;
            XElement config = XElement.Load(ConfigFile);
            PortName = (string)config.Element("Port") ?? string.Empty;
            BaudRate = (int?)config.Element("BaudRate") ?? 9600;
            DataBits = (int?)config.Element("DataBits") ?? 8;
            Parity = (Parity)Enum.Parse(typeof(Parity), (string)config.Element("Parity") ?? "None");
            StopBits = (StopBits)Enum.Parse(typeof(StopBits), (string)config.Element("StopBits") ?? "One");
            Handshake = (Handshake)Enum.Parse(typeof(Handshake), (string)config.Element("Handshake") ?? "None");
        }

        /// <summary>Writes the current port settings to the config file.</summary>
        public static void SaveConfig()
        {
            new XElement("PrinterConfig",
                new XElement("Port", PortName),
                new XElement("BaudRate", BaudRate),
                new XElement("DataBits", DataBits),
                new XElement("Parity", Parity),
                new XElement("StopBits", StopBits),
                new XElement("Handshake", Handshake)).Save(ConfigFile);
        }

        /// <summary>True once a printer port has been set up.</summary>
        public static bool PrinterConfigAvailable()
        {
            InitPrinting();
            return PortName.Length > 0;
        }

        /// <summary>Writes a config with the default port settings where none exists yet.</summary>
        public static void CreateTestConfigFile()
        {
            if (!File.Exists(ConfigFile)) SaveConfig();
        }

        /// <summary>
        /// Opens the port: 1 when it is open, 0 when it could not be. The line is set up with stty
        /// and written as a file, which serves a serial device and a pseudo-terminal alike.
        /// </summary>
        public static int ConnectPrinter()
        {
            try
            {
                InitPrinting();
                DisconnectPrinter();
                string sParity = Parity == Parity.None ? "-parenb" : Parity == Parity.Odd ? "parenb parodd" : "parenb -parodd";
                string sHandshake = Handshake == Handshake.None ? "-crtscts -ixon -ixoff" : Handshake == Handshake.XOnXOff ? "-crtscts ixon ixoff" : "crtscts";
                string sArgs = string.Format("-F {0} {1} cs{2} {3} {4} {5} raw -echo", PortName, BaudRate, DataBits, StopBits == StopBits.Two ? "cstopb" : "-cstopb", sParity, sHandshake);
                using (Process stty = Process.Start(new ProcessStartInfo("stty", sArgs) { UseShellExecute = false }))
                {
                    stty.WaitForExit();
                    if (stty.ExitCode != 0) throw new IOException("stty " + sArgs + " failed");
                }
                m_Port = new FileStream(PortName, FileMode.Open, FileAccess.Write);
                return 1;
            }
            catch (Exception ex)
            {
                Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.Error, "WtPrinterCommand.ConnectPrinter(): " + ex.Message);
                m_Port = null;
                return 0;
            }
        }

        /// <summary>Sends the first nLen characters; returns how many were sent.</summary>
        public static int PrintWString(string sData, int nLen)
        {
            if (m_Port == null) return 0;
            byte[] bytes = Encoding.ASCII.GetBytes(sData.Substring(0, Math.Min(nLen, sData.Length)));
            m_Port.Write(bytes, 0, bytes.Length);
            m_Port.Flush();
            return bytes.Length;
        }

        public static int DisconnectPrinter()
        {
            if (m_Port != null)
            {
                m_Port.Close();
                m_Port = null;
            }
            return 0;
        }
    }
}
