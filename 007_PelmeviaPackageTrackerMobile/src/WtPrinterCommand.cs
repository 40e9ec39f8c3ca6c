using System;
using System.IO;
using System.IO.Ports;
using System.Xml.Linq;

namespace Pelmevia.PackageTracker.Mobile
{
    /// <summary>
    /// Sends print jobs to the label printer on a serial port. The port settings are kept in
    /// PrinterConfig.xml beside the program, written by the printer setup form.
    /// </summary>
    public static class WtPrinterCommand
    {
        private static SerialPort m_Port;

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

        /// <summary>Opens the port: 1 when it is open, 0 when it could not be.</summary>
        public static int ConnectPrinter()
        {
            try
            {
                InitPrinting();
                DisconnectPrinter();
                m_Port = new SerialPort(PortName, BaudRate, Parity, DataBits, StopBits) { Handshake = Handshake, WriteTimeout = 5000 };
                m_Port.Open();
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
            if (m_Port == null || !m_Port.IsOpen) return 0;
            string sText = sData.Substring(0, Math.Min(nLen, sData.Length));
            m_Port.Write(sText);
            return sText.Length;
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
