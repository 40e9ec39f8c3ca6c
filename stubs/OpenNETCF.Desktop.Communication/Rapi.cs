// Stand-in for OpenNETCF.Desktop.Communication, the desktop side of ActiveSync (RAPI). The device
// is a local folder, named by the environment variable RAPI_DEVICE (default: Device beside the
// program); it is connected while the folder exists. Its registry is the file <folder>.registry.xml
// beside it, made from device.registry.xml the first time. What device programs do when started
// there is done from the files present: \Temp\installcabs.exe installs the CABs that
// \Temp\cablist.txt names, as each placeholder CAB's lines say ("file <device path>" or
// "registry <key>|<value name>|<value>"), and writes \Temp\cabinstall.log; any other program is
// listed in \Windows\running.txt while it runs, which is what WtRapiServer.dll's Running answers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace OpenNETCF.Desktop.Communication
{
    public class RAPIException : Exception
    {
        public RAPIException(string sMessage) : base(sMessage) { }
    }

    public enum PlatformType
    {
        VER_PLATFORM_WIN32s = 0,
        VER_PLATFORM_WIN32_WINDOWS = 1,
        VER_PLATFORM_WIN32_NT = 2,
        VER_PLATFORM_WIN32_CE = 3
    }

    public struct CEOSVERSIONINFO
    {
        public int dwOSVersionInfoSize;
        public int dwMajorVersion;
        public int dwMinorVersion;
        public int dwBuildNumber;
        public PlatformType dwPlatformId;
    }

    public struct SYSTEM_INFO
    {
        public int dwNumberOfProcessors;
        public int dwPageSize;
    }

    public struct STORE_INFORMATION
    {
        public int dwStoreSize;
        public int dwFreeSize;
    }

    public class RAPI : IDisposable
    {
        public static string DeviceFolder
        {
            get { return Environment.GetEnvironmentVariable("RAPI_DEVICE") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Device"); }
        }

        /// <summary>The local path of a device path such as \Temp\cablist.txt.</summary>
        public static string LocalPath(string sDevicePath)
        {
            string sRelative = sDevicePath.Replace('\\', '/').TrimStart('/');
            return Path.Combine(DeviceFolder, sRelative);
        }

        public bool Connected { get; private set; }

        /// <summary>Connected while the device folder exists; it then has a CE device's folders.</summary>
        public void Connect(bool bSync, int nTimeout)
        {
            Connected = Directory.Exists(DeviceFolder);
            if (!Connected) return;
            foreach (string sFolder in new[] { "\\Windows", "\\Temp", "\\Program Files", "\\My Documents" })
            {
                Directory.CreateDirectory(LocalPath(sFolder));
            }
        }

        public void Disconnect()
        {
            Connected = false;
        }

        public void Dispose()
        {
            Disconnect();
        }

        private string Checked(string sDevicePath)
        {
            if (!Directory.Exists(DeviceFolder)) throw new RAPIException("No connected device.");
            return LocalPath(sDevicePath);
        }

        public bool DeviceFileExists(string sDevicePath)
        {
            string sPath = Checked(sDevicePath);
            return File.Exists(sPath) || Directory.Exists(sPath);
        }

        public void CreateDeviceDirectory(string sDevicePath)
        {
            Directory.CreateDirectory(Checked(sDevicePath));
        }

        public void DeleteDeviceFile(string sDevicePath)
        {
            File.Delete(Checked(sDevicePath));
        }

        public void CopyFileToDevice(string sLocalFile, string sDevicePath)
        {
            CopyFileToDevice(sLocalFile, sDevicePath, false);
        }

        public void CopyFileToDevice(string sLocalFile, string sDevicePath, bool bOverwrite)
        {
            string sTarget = Checked(sDevicePath);
            if (!Directory.Exists(Path.GetDirectoryName(sTarget))) throw new RAPIException("Could not create the device file " + sDevicePath);
            if (File.Exists(sTarget) && !bOverwrite) throw new RAPIException("The device file " + sDevicePath + " exists");
            File.Copy(sLocalFile, sTarget, true);
        }

        public void CopyFileFromDevice(string sLocalFile, string sDevicePath, bool bOverwrite)
        {
            string sSource = Checked(sDevicePath);
            if (!File.Exists(sSource)) throw new RAPIException("Could not open the device file " + sDevicePath);
            File.Copy(sSource, sLocalFile, bOverwrite);
        }

        public void GetDeviceStoreInformation(ref STORE_INFORMATION info)
        {
            // Sizes come from the host drive holding the device folder, capped at int.MaxValue,
            // not from the device's object store as in the real library.
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(Checked("\\"))));
            info.dwStoreSize = (int)Math.Min(int.MaxValue, drive.TotalSize);
            info.dwFreeSize = (int)Math.Min(int.MaxValue, drive.AvailableFreeSpace);
        }

        public void GetDeviceVersion(ref CEOSVERSIONINFO version)
        {
            XElement root = CERegistry.Load();
            version.dwOSVersionInfoSize = 20;
            version.dwMajorVersion = (int)root.Attribute("major");
            version.dwMinorVersion = (int)root.Attribute("minor");
            version.dwBuildNumber = (int)root.Attribute("build");
            version.dwPlatformId = (PlatformType)Enum.Parse(typeof(PlatformType), (string)root.Attribute("platform"));
        }

        public void GetDeviceSystemInfo(ref SYSTEM_INFO info)
        {
            // Fixed values, whereas the real call reports the device's own processor count and
            // page size.
            info.dwNumberOfProcessors = 1;
            info.dwPageSize = 4096;
        }

        public void CreateProcess(string sDevicePath, string sArguments)
        {
            // No program is started on any device; the effect is acted out from the files present.
            if (!File.Exists(Checked(sDevicePath))) throw new RAPIException("Could not start " + sDevicePath);
            string sName = Path.GetFileName(sDevicePath.Replace('\\', '/'));
            if (string.Equals(sName, "installcabs.exe", StringComparison.OrdinalIgnoreCase))
            {
                InstallCabs();
            }
            else
            {
                File.AppendAllText(LocalPath("\\Windows\\running.txt"), sName + Environment.NewLine);
            }
        }

        /// <summary>Calls a function of a device DLL; a DLL the device does not hold gives no output.</summary>
        public void Invoke(string sDllPath, string sFunction, byte[] inBuffer, ref byte[] outBuffer)
        {
            // Only "Running" is answered, and a DLL missing from the folder gives a null output
            // instead of an error; the real call runs the named function inside the device DLL.
            outBuffer = null;
            if (!File.Exists(Checked(sDllPath))) return;
            if (sFunction == "Running")
            {
                string sRunning = LocalPath("\\Windows\\running.txt");
                string sList = File.Exists(sRunning) ? string.Concat(File.ReadAllLines(sRunning).Where(l => l.Trim().Length > 0)) : string.Empty;
                outBuffer = Encoding.Unicode.GetBytes(sList);
            }
            else
            {
                throw new RAPIException(sDllPath + " has no function " + sFunction);
            }
        }

        /// <summary>What installcabs.exe does on the device.</summary>
        private void InstallCabs()
        {
            StringBuilder log = new StringBuilder();
            bool bSuccess = true;
            string sList = LocalPath("\\Temp\\cablist.txt");
            string[] cabs = File.Exists(sList) ? File.ReadAllText(sList).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
            foreach (string sCab in cabs.Select(c => c.Trim()).Where(c => c.Length > 0))
            {
                string sLocalCab = LocalPath(sCab);
                if (!File.Exists(sLocalCab))
                {
                    bSuccess = false;
                    log.AppendLine("missing " + sCab);
                    continue;
                }
                foreach (string sLine in File.ReadAllLines(sLocalCab).Select(l => l.Trim()))
                {
                    if (sLine.StartsWith("file "))
                    {
                        string sTarget = LocalPath(sLine.Substring(5));
                        Directory.CreateDirectory(Path.GetDirectoryName(sTarget));
                        File.WriteAllText(sTarget, "Installed from " + sCab + Environment.NewLine);
                    }
                    else if (sLine.StartsWith("registry "))
                    {
                        string[] parts = sLine.Substring(9).Split('|');
                        CERegistry.LocalMachine.CreateSubKey(parts[0]).SetValue(parts[1], parts[2]);
                    }
                }
                log.AppendLine("installed " + sCab);
            }
            File.WriteAllText(LocalPath("\\Temp\\cabinstall.log"), (bSuccess ? "SUCCESS" : "FAILED") + Environment.NewLine + log, Encoding.ASCII);
        }
    }

    public static class CERegistry
    {
        public static string File
        {
            get { return RAPI.DeviceFolder.TrimEnd('/', '\\') + ".registry.xml"; }
        }

        internal static XElement Load()
        {
            if (!System.IO.File.Exists(File))
            {
                System.IO.File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "device.registry.xml"), File);
            }
            return XElement.Load(File);
        }

        public static CERegistryKey LocalMachine
        {
            get { return new CERegistryKey(string.Empty); }
        }
    }

    /// <summary>A key of the device's registry file, read and written through on each call.</summary>
    public class CERegistryKey
    {
        private readonly string m_sPath;

        internal CERegistryKey(string sPath)
        {
            m_sPath = sPath;
        }

        private static XElement Find(XElement root, string sPath, bool bCreate)
        {
            XElement key = root;
            foreach (string sName in sPath.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                XElement child = key.Elements("Key").FirstOrDefault(k => string.Equals((string)k.Attribute("name"), sName, StringComparison.OrdinalIgnoreCase));
                if (child == null)
                {
                    if (!bCreate) return null;
                    child = new XElement("Key", new XAttribute("name", sName));
                    key.Add(child);
                }
                key = child;
            }
            return key;
        }

        private string Join(string sSubKey)
        {
            return m_sPath.Length == 0 ? sSubKey : m_sPath + "\\" + sSubKey;
        }

        public CERegistryKey OpenSubKey(string sSubKey)
        {
            return Find(CERegistry.Load(), Join(sSubKey), false) == null ? null : new CERegistryKey(Join(sSubKey));
        }

        public CERegistryKey CreateSubKey(string sSubKey)
        {
            XElement root = CERegistry.Load();
            Find(root, Join(sSubKey), true);
            root.Save(CERegistry.File);
            return new CERegistryKey(Join(sSubKey));
        }

        public object GetValue(string sName)
        {
            XElement key = Find(CERegistry.Load(), m_sPath, false);
            XElement value = key == null ? null : key.Elements("Value").FirstOrDefault(v => string.Equals((string)v.Attribute("name"), sName, StringComparison.OrdinalIgnoreCase));
            // Every value comes back as a string, since values are kept as element text, unlike
            // the real registry key, which returns numbers for DWORD values.
            return value == null ? null : value.Value;
        }

        public string[] GetSubKeyNames()
        {
            XElement key = Find(CERegistry.Load(), m_sPath, false);
            return key == null ? new string[0] : key.Elements("Key").Select(k => (string)k.Attribute("name")).ToArray();
        }

        public string[] GetValueNames()
        {
            XElement key = Find(CERegistry.Load(), m_sPath, false);
            return key == null ? new string[0] : key.Elements("Value").Select(v => (string)v.Attribute("name")).ToArray();
        }

        public void SetValue(string sName, object value)
        {
            XElement root = CERegistry.Load();
            XElement key = Find(root, m_sPath, true);
            key.Elements("Value").Where(v => string.Equals((string)v.Attribute("name"), sName, StringComparison.OrdinalIgnoreCase)).Remove();
            // The value is stored as its text form, so the type of the value passed in is lost.
            key.Add(new XElement("Value", new XAttribute("name", sName), Convert.ToString(value)));
            root.Save(CERegistry.File);
        }

        /// <summary>
        /// Empty, because nothing is held open between calls; the real key closes its registry
        /// handle here.
        /// </summary>
        public void Close()
        {
        }
    }
}
