/*
 * Installs a device program and its prerequisites onto a Windows CE or Windows Mobile device over
 * RAPI from a desktop host. A caller first runs ConnectRAPI, which also reads the device OS
 * version that later picks the platform CAB set. Install then checks for a running copy, resolves
 * the source and working folders, builds and validates m_lstFilesToInstallToDevice, checks free
 * space, copies the files and a cab list to the device, runs an installer there and polls for its
 * log, deploys SDF databases with an XML config, and copies extra files. Every step returns an int
 * code, 0 for success, and the first nonzero code ends the run. GetErrorMessage turns a code into
 * text, reading message fields that the failing step filled, and several lists and path fields are
 * shared between steps, so their order inside Install matters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Reflection;
using System.Xml.Linq;
using OpenNETCF.Desktop.Communication;


namespace Pelmevia.Mobile.AppInstaller
{
    /// <summary>
    /// Holds one install session: settings come through the constructor and write-only properties,
    /// while the RAPI connection, resolved paths and file lists are filled during ConnectRAPI and
    /// Install. Install overwrites fields such as the source, working and database paths with their
    /// resolved values, so a second run on the same instance starts from those values.
    /// </summary>
    public class AppInstaller
    {
        #region member variables

        /// <summary>
        /// Started from \Windows\ on the device before files are copied, and only when it is
        /// already present there; nothing here copies it to the device.
        /// </summary>
        const string CERT_OFF_EXE = "CertOff.exe";
        const string WCELOAD_EXE = "WCELOAD.EXE";
        /// <summary>
        /// Name used both locally and in the device \Temp\ folder for the semicolon-separated list
        /// of staged CAB paths that CopyCABsToDevice writes for the device-side installer.
        /// </summary>
        const string CABLIST_TXT = "cablist.txt";
        /// <summary>
        /// Device-side program read from the source folder, staged in \Temp\ and started by
        /// InstallCABs.
        /// </summary>
        const string INSTALLCAB_EXE = "installcabs.exe";
        /// <summary>
        /// Log the device installer leaves in \Temp\; CheckPlatformInstallSuccess treats a first
        /// line starting with S, in any case, as success.
        /// </summary>
        const string CABINSTALL_LOG = "cabinstall.log";
        const string SEND_FILE = "send.txt";
        /// <summary>
        /// While DBConnectionConfigFile keeps this default name, InstallDatabase writes a fresh
        /// config under this name and copies it to the device.
        /// </summary>
        const string DB_CONFIG_FILE = "connection.cfg";
        /// <summary>
        /// Version that the .NET Compact Framework registry value names are compared against; the
        /// default check needs an entry strictly greater than this.
        /// </summary>
        const string NETCF_VERSION = "3.5.7283.00";

        /// <summary>
        /// Helper DLL kept in \Windows\ on the device; its GetDeviceID and Running functions are
        /// called through RAPI.Invoke, and the running-process check is skipped while it is absent
        /// there.
        /// </summary>
        const string RAPI_SERVER_DLL = "WtRapiServer.dll";

        /// <summary>
        /// Device staging folder for CABs, the cab list, the installer and its log; every file
        /// staged here is put on the delete list that InstallCABs clears at its end.
        /// </summary>
        const string PPC_TEMP_PATH = "\\Temp\\";

        const string WINDOWS_PATH = "\\Windows\\";

        /// <summary>
        /// Null until ConnectRAPI; almost every step dereferences it, so without a successful
        /// ConnectRAPI the first device call in Install throws and the run ends with code 8.
        /// </summary>
        private RAPI m_rapi;
        /// <summary>
        /// Filled by GetDeviceEssentials; PlatformCABsExist picks the CAB set from its major and
        /// minor version.
        /// </summary>
        private CEOSVERSIONINFO m_RapiOsVersionInfo = new CEOSVERSIONINFO();
        private SYSTEM_INFO m_RapiSystemInfo = new SYSTEM_INFO();

        private bool m_bOverwriteExisten = false;
        public bool OverwriteExisten
        {
            set { m_bOverwriteExisten = value; }
        }

        private string m_sDeviceName = "";
        public string DeviceName
        {
            get { return m_sDeviceName; }
        }

        private string m_sProgramName = "";
        public string ProgarmName
        {
            set { m_sProgramName = value; }
        }

        private string m_sDeviceAppRootRegKey = "";
        public string DeviceAppRootRegKey
        {
            set { m_sDeviceAppRootRegKey = value; }
        }

        /// <summary>
        /// Registry value name looked up under DeviceAppRootRegKey to find the app's install folder
        /// on the device.
        /// </summary>
        private string m_sDeviceAppInstallRegValue = "InstallDir";
        public string DeviceAppInstallRegValue
        {
            set { m_sDeviceAppInstallRegValue = value; }
        }

        /// <summary>
        /// Program CABs as the caller gave them; ProgramFilesExist resolves bare names against the
        /// source folder.
        /// </summary>
        private List<string> m_lstCabFilesToInstall = new List<string>();
        /// <summary>
        /// Files copied into the app install folder after installation; CopyCABsToDevice never sees
        /// them, and bare names resolve against the working folder.
        /// </summary>
        private List<string> m_lstFilesToCopyPostInstall = new List<string>();
        /// <summary>
        /// Rebuilt by FilesExist in copy order: helper DLL first, then platform CABs not yet on the
        /// device, then program CABs. GetInstallFilesSize sizes it and CopyCABsToDevice copies it.
        /// </summary>
        private List<string> m_lstFilesToInstallToDevice = new List<string>();
        /// <summary>
        /// Device temp paths created in this run; InstallCABs deletes each that still exists before
        /// it returns.
        /// </summary>
        private List<string> m_lstFileToBeDeleteFromDevice = new List<string>();
        /// <summary>
        /// Database files deployed by InstallDatabase; they are left out of the free-space check.
        /// </summary>
        private List<string> m_lstSDFFiles = new List<string>();
        /// <summary>
        /// Local folder holding the CABs, the helper DLL and installcabs.exe; GetSourcePath makes
        /// it end in a backslash so names can be appended directly.
        /// </summary>
        string m_sSourcePath = "";
        public string SourcePath
        {
            set { m_sSourcePath = value; }
        }
        /// <summary>
        /// Writable local folder for the cab list, the copied install log and the generated config;
        /// GetWorkingPath makes it end in a backslash.
        /// </summary>
        string m_sWorkingPath = "";
        public string WorkingPath
        {
            set { m_sWorkingPath = value; }
        }

        /// <summary>
        /// When false, FilesExist checks and queues no platform CABs at all.
        /// </summary>
        private bool m_bToInstallPlatform = true;
        public bool ToInstallPlatform
        {
            set { m_bToInstallPlatform = value; }
        }

        /// <summary>
        /// When false, every platform CAB whose name starts with sql is skipped, which covers both
        /// the sql and the sqlce entries.
        /// </summary>
        private bool m_bToInstallSQLPlatform = true;
        public bool ToInstallSQLPlatform
        {
            set { m_bToInstallSQLPlatform = value; }
        }

        /// <summary>
        /// Holds the default name, a bare file name in the working folder, or a path with a
        /// backslash; any value other than the default switches InstallDatabase to appending into
        /// an existing local file.
        /// </summary>
        string m_sDBConnectionConfigFile = DB_CONFIG_FILE;
        public string DBConnectionConfigFile
        {
            set { m_sDBConnectionConfigFile = value; }
        }

        /// <summary>
        /// Device folder for databases: absolute when it starts with a backslash, else relative to
        /// the app install folder. GetDataInstallPath replaces it with the resolved path.
        /// </summary>
        string m_sDBInstallPath = "";
        public string DBInstallPath
        {
            set { m_sDBInstallPath = value; }
        }

        /// <summary>
        /// When true, even a configured DBInstallPath goes through the storage-card prompt in
        /// GetDefaultDataInstallPath, and is used only as the fallback there.
        /// </summary>
        bool m_bAllowInstallDBToStorageCard = true;
        public bool AllowInstallDBToStorageCard
        {
            set { m_bAllowInstallDBToStorageCard = value; }
        }

        bool m_bKickOffAppAfterInstall = true;
        public bool KickOffAppAfterInstall
        {
            set { m_bKickOffAppAfterInstall = value; }
        }

        /// <summary>
        /// Texts returned for codes 4, 5 and 8 by GetErrorMessage; each keeps the latest failure of
        /// its kind.
        /// </summary>
        string m_sPathNotFoundErrMsg = "";
        string m_sFileNotFoundErrMsg = "";

        string m_sExceptionErrMsg = "";

        #region platform file names
        /// <summary>
        /// Platform CAB sets per device OS version, in the order they are copied and listed:
        /// runtime, runtime messages, then two sql-prefixed CABs. IsInstalled and the SQL skip both
        /// key on these name prefixes, so a renamed entry changes which files are skipped.
        /// </summary>
        string[] sCev4Platform =
        {
            "NETCFv35.wce.ARMV4.cab",
            "NETCFv35.Messages.EN.cab",
            "sql.ppc.wce4.armv4.CAB",
            "sqlce.ppc.wce4.armv4.CAB"
        };
        string[] sCev50Platform =
        {
            "NETCFv35.wce.armv4.cab",
            "NETCFv35.Messages.EN.cab",
            "sql.wce5.armv4i.CAB",
            "sqlce.wce5.armv4i.CAB"
        };
        string[] sCev51Platform =
        {
            "NETCFv35.wm.armv4i.cab",
            "NETCFv35.Messages.EN.wm.cab",
            "sql.wce5.armv4i.CAB",
            "sqlce.wce5.armv4i.CAB"
        };
        string[] sCev52Platform =
        {
            "NETCFv35.wm.armv4i.cab",
            "NETCFv35.Messages.EN.wm.cab",
            "sql.wce5.armv4i.CAB",
            "sqlce.wce5.armv4i.CAB"
        };
        string[] sCev6Platform =
        {
            "NETCFv35.wce.armv4.cab",
            "NETCFv35.Messages.EN.cab",
            "sql.wce5.armv4i.CAB",
            "sqlce.wce5.armv4i.CAB"
        };

        #endregion

        #endregion member variables

        /// <summary>
        /// Copies the given lists into the instance's own lists, so later changes to the caller's
        /// lists do not reach this installer; a null argument leaves that list empty. No device
        /// access happens here.
        /// </summary>
        public AppInstaller(string sProgramName
                            , List<string> lstCabFilesToInstall
                            , List<string> lstSDFFiles
                            , List<string> lstFilesToCopyPostInstall
                          )
        {
            m_sProgramName = sProgramName;

            m_lstCabFilesToInstall.Clear();
            if( null != lstCabFilesToInstall )
            {
                m_lstCabFilesToInstall.AddRange(lstCabFilesToInstall);
            }

            m_lstFilesToCopyPostInstall.Clear();
            if( null != lstFilesToCopyPostInstall )
            {
                m_lstFilesToCopyPostInstall.AddRange(lstFilesToCopyPostInstall);
            }

            m_lstSDFFiles.Clear();
            if( null != lstSDFFiles )
            {
                m_lstSDFFiles.AddRange(lstSDFFiles);
            }
        }

        #region installation process

        /// <summary>
        /// Runs the whole installation and returns 0 or the first error code a step produces. An
        /// exception escaping any step, including one from a missing RAPI connection, is turned
        /// into code 8 with its message kept for GetErrorMessage.
        /// </summary>
        public int Install()
        {
            int nErrorCode = 0;

            try
            {
                // Done before anything is copied so files of a running program aren't replaced; a
                // match returns 3.
                if ((nErrorCode = IsProgramRunning(m_sProgramName)) != 0)
                {
                    return nErrorCode;
                }

                // Both paths must be resolved before FilesExist, which appends file names directly
                // onto them.
                GetSourcePath();
                GetWorkingPath();

                // Fills m_lstFilesToInstallToDevice, which the size check and the copy step both
                // read, so it has to run first.
                if ((nErrorCode = FilesExist()) != 0)
                {
                    return nErrorCode;
                }

                // Only the queued device files are counted; SDF files and post-install files are
                // not included in the size.
                if ((nErrorCode = IsSpaceEnough(GetInstallFilesSize())) != 0)
                {
                    return nErrorCode;
                }

                if ((nErrorCode = CopyCABsToDevice()) != 0)
                {
                    return nErrorCode;
                }

                if ((nErrorCode = InstallCABs()) != 0)
                {
                    return nErrorCode;
                }

                // Returns 0 straight away when no SDF files were given.
                if ((nErrorCode = InstallDatabase()) != 0)
                {
                    return nErrorCode;
                }

                if ((nErrorCode = CopyFilesPostInstall()) != 0)
                {
                    return nErrorCode;
                }

                // The program is launched only after every earlier step returned 0.
                if (m_bKickOffAppAfterInstall)
                {
                    KickOffApp();
                }
            }
            catch (Exception e)
            {
                m_sExceptionErrMsg = e.Message;

                nErrorCode = 8;
            }
            return nErrorCode;
        }

        /// <summary>
        /// After the first call m_rapi is null, so repeated calls do nothing; the next ConnectRAPI
        /// builds a fresh RAPI object.
        /// </summary>
        public void DisconnectRAPI()
        {
            if (null != m_rapi)
            {
                m_rapi.Disconnect();
                m_rapi.Dispose();
                m_rapi = null;
            }
        }

        #endregion installation process

        #region installation steps

        /// <summary>
        /// Copies every queued file to the device, writes the cab list naming those staged in
        /// \Temp\, then stages that list and installcabs.exe beside them. Each staged path goes on
        /// the delete list used by InstallCABs. Returns 8 on any exception, with the dialog and
        /// file handles closed in finally.
        /// </summary>
        private int CopyCABsToDevice()
        {
            int nErrorCode = 0;

            FileStream fs = null;
            StreamWriter sw = null;

            // The dialog runs on the calling thread; the Application.DoEvents calls let it repaint
            // between the blocking RAPI copies.
            Progress pgDialog = new Progress();
            pgDialog.StartPosition = FormStartPosition.CenterScreen;
            pgDialog.DisableCancelButton();
            pgDialog.ProgressTitle = "Sending files to mobile device, please wait...";
            pgDialog.ProgressMax = 100;
            pgDialog.ProgressInit();

            try
            {
                // The one-second sleep gives the started program time to run before any file is
                // copied.
                if (m_rapi.DeviceFileExists(WINDOWS_PATH + CERT_OFF_EXE))
                {
                    m_rapi.CreateProcess(WINDOWS_PATH + CERT_OFF_EXE, "");
                    Thread.Sleep(1000);
                }

                pgDialog.ProgressSetValue(5, RAPI_SERVER_DLL);
                Application.DoEvents();

                // Created fresh each run, so no entries from an earlier run remain in the list.
                fs = new FileStream(string.Format("{0}\\{1}", m_sWorkingPath, CABLIST_TXT), FileMode.Create, FileAccess.Write, FileShare.None);
                sw = new StreamWriter(fs, Encoding.ASCII);

                m_lstFileToBeDeleteFromDevice.Clear();
                int counter = 0;
                foreach (string cabfile in m_lstFilesToInstallToDevice)
                {
                    counter++;
                    // Only the name part is used on the device, so two sources sharing a file name
                    // map to the same \Temp\ path and the later copy replaces the earlier.
                    int index = cabfile.LastIndexOf("\\");
                    string filename = cabfile;
                    if (index > 0)
                    {
                        filename = cabfile.Substring(index + 1);
                    }

                    // With n files each one moves the bar twice: before its copy to 10 +
                    // 2k·90/(2(n+1)) and after it to 10 + (2k+1)·90/(2(n+1)). For n = 3 and k = 1
                    // that is 10 + 180/8 = 32, then 10 + 270/8 = 43, with integer division
                    // truncating.
                    pgDialog.ProgressSetValue(10 + counter * 2 * 90 / ((m_lstFilesToInstallToDevice.Count + 1)
                                                                       * 2), filename);
                    Application.DoEvents();

                    // Any path containing the helper DLL name goes to \Windows\ under that fixed
                    // name and is kept off both the cab list and the delete list, so it stays on
                    // the device for later Invoke calls.
                    if (cabfile.IndexOf(RAPI_SERVER_DLL) >= 0)
                    {
                        m_rapi.CopyFileToDevice(cabfile, WINDOWS_PATH + RAPI_SERVER_DLL, true);
                        Thread.Sleep(10);
                    }
                    else
                    {
                        // Other files are staged in \Temp\ with overwrite, listed for the device
                        // installer and queued for deletion.
                        m_rapi.CopyFileToDevice(cabfile, PPC_TEMP_PATH + filename, true);

                        // Entries are written back to back with a trailing semicolon and no line
                        // breaks, e.g. \Temp\a.cab;\Temp\b.cab;.
                        sw.Write(string.Format("{0};", PPC_TEMP_PATH + filename));

                        m_lstFileToBeDeleteFromDevice.Add(PPC_TEMP_PATH + filename);
                    }

                    pgDialog.ProgressSetValue(10 + (counter * 2 + 1) * 90 / ((m_lstFilesToInstallToDevice.Count + 1)
                                                                             * 2), filename);
                    Application.DoEvents();
                }

                // The writer has to be closed, and so flushed, before the list is copied to the
                // device; nulling the references keeps finally from closing them a second time.
                if (sw != null)
                {
                    sw.Close();
                    fs.Close();
                    fs = null;
                    sw = null;
                }

                // The list is placed in \Temp\ next to the CABs, where installcabs.exe is later
                // started.
                m_rapi.CopyFileToDevice(m_sWorkingPath + CABLIST_TXT, PPC_TEMP_PATH + CABLIST_TXT, true);
                m_lstFileToBeDeleteFromDevice.Add(PPC_TEMP_PATH + CABLIST_TXT);

                // installcabs.exe comes from the source folder; FilesExist does not check for it.
                m_rapi.CopyFileToDevice(m_sSourcePath + INSTALLCAB_EXE, PPC_TEMP_PATH + INSTALLCAB_EXE, true);
                m_lstFileToBeDeleteFromDevice.Add(PPC_TEMP_PATH + INSTALLCAB_EXE);
            }
            catch (Exception e)
            {
                nErrorCode = 8;
                m_sExceptionErrMsg = e.Message;
            }
            finally
            {
                pgDialog.ProgressSetValue(pgDialog.ProgressMax);
                pgDialog.Close();

                if (sw != null)
                {
                    sw.Close();
                    fs.Close();
                    fs = null;
                    sw = null;
                }
            }

            return nErrorCode;
        }

        /// <summary>
        /// Starts installcabs.exe on the device and waits for its log, then judges the result from
        /// the log's first line. Returns 6 when no log appeared within the poll limit, 7 when a log
        /// was found but does not mark success, and 8 on an exception. Staged temp files are
        /// deleted before returning unless an exception was thrown.
        /// </summary>
        private int InstallCABs()
        {
            int nErrorCode = 0;

            Progress pgDialog = new Progress();
            pgDialog.StartPosition = FormStartPosition.CenterScreen;
            pgDialog.DisableCancelButton();
            pgDialog.ProgressTitle = "Installing Program";
            pgDialog.ProgressMax = 100;
            pgDialog.ProgressInit();

            try
            {
                // Old logs on both sides are removed first so a log from an earlier run can't be
                // read as this run's result.
                if (m_rapi.DeviceFileExists(PPC_TEMP_PATH + CABINSTALL_LOG))
                {
                    m_rapi.DeleteDeviceFile(PPC_TEMP_PATH + CABINSTALL_LOG);
                }

                if (File.Exists(m_sWorkingPath + CABINSTALL_LOG))
                {
                    File.Delete(m_sWorkingPath + CABINSTALL_LOG);
                }

                string sInfo = "Application platform programs are about to start installing on the device."
                              + " \n\nPlease do not install any of the programs to Flash Storage. "
                              + " \n\nIf the installation of .NET Compact Framework says 'You must restart the device"
                              + " to complete installation.', please select 'Cancel' on the device to continue at this"
                              + " moment. \n\nPlease click the OK button to continue and check your mobile device "
                              + "screen to see if additional steps are necessary to complete this installation. ";
                // The modal box blocks until the user confirms, so the installer starts only after
                // the instructions were shown.
                MessageBox.Show(sInfo, "Installing Program", MessageBoxButtons.OK, MessageBoxIcon.Information);

                Thread.Sleep(1000);
                // Completion is detected only by the log file appearing on the device, not through
                // the process handle.
                m_rapi.CreateProcess(PPC_TEMP_PATH + INSTALLCAB_EXE, "");

                bool bTimeOut = false;

                int counter = 0;

                // Polls once a second, up to 600 times, about ten minutes. Finding the log breaks
                // out before counter is incremented, so counter reaches 600 only when the log
                // never appeared.
                do
                {
                    if (m_rapi.DeviceFileExists(PPC_TEMP_PATH + CABINSTALL_LOG))
                    {
                        m_lstFileToBeDeleteFromDevice.Add(PPC_TEMP_PATH + CABINSTALL_LOG);

                        // Arguments are the local destination then the device source;
                        // CheckPlatformInstallSuccess reads this local copy.
                        m_rapi.CopyFileFromDevice(m_sWorkingPath + CABINSTALL_LOG, PPC_TEMP_PATH + CABINSTALL_LOG, true);

                        break;
                    }

                    Thread.Sleep(1000);
                    // The bar advances half a unit per poll, so 20 polls show 10.
                    pgDialog.ProgressSetValue(counter / 2, "Installing Program - please check your mobile device screen ... ");
                    Application.DoEvents();

                    counter++;
                } while (counter != 600);

                if (counter == 600)
                {
                    bTimeOut = true;          // to show a different message
                }

                // On timeout the local log was deleted above, so this read fails all three tries
                // and returns false, which yields code 6.
                bool bSuccess = CheckPlatformInstallSuccess(m_sWorkingPath + CABINSTALL_LOG);

                if (!bSuccess)
                {
                    if (bTimeOut)
                    {
                        nErrorCode = 6;
                    }
                    else
                    {
                        nErrorCode = 7;
                    }
                }

                // Cleanup failures are swallowed so they cannot replace the install result already
                // held in nErrorCode.
                try
                {
                    foreach (string file in m_lstFileToBeDeleteFromDevice)
                    {
                        if (m_rapi.DeviceFileExists(file))
                        {
                            m_rapi.DeleteDeviceFile(file);
                        }
                    }
                }
                catch
                {
                    //Ignore
                }
            }
            catch (Exception e)
            {
                nErrorCode = 8;
                m_sExceptionErrMsg = e.Message;
            }
            finally
            {
                pgDialog.ProgressSetValue(pgDialog.ProgressMax);
                pgDialog.Close();
            }

            return nErrorCode;
        }

        /// <summary>
        /// Copies each SDF file into the resolved database folder on the device and records their
        /// device paths in an XML element named SDF. With the default config name this element
        /// becomes a new config file copied into the app install folder; otherwise it is appended
        /// to an existing local config file. Returns 5 for a missing SDF or config file, 9 when no
        /// folder was resolved, a code from CopyFilesToDevice, or 0 when there are no SDF files.
        /// </summary>
        private int InstallDatabase()
        {
            int nErrorCode = 0;
            if ((m_lstSDFFiles.Count > 0) && ((nErrorCode = SDFFilesExist()) != 0))
            {
                return nErrorCode;
            }
            // GetDataInstallPath may open a dialog, so it runs only when databases are actually
            // being installed.
            if (m_lstSDFFiles.Count > 0)
            {
                GetDataInstallPath();

                // unable to get data installation directory, user cancelled
                if (string.IsNullOrEmpty(m_sDBInstallPath))
                {
                    nErrorCode = 9;

                    return nErrorCode;
                }

                // Removes a leftover send.txt from the database folder before the new databases
                // are placed there.
                if (m_rapi.DeviceFileExists(m_sDBInstallPath + SEND_FILE))
                {
                    m_rapi.DeleteDeviceFile(m_sDBInstallPath + SEND_FILE);
                }

                bool bWriteDataPathToConfig = true;

                // The default config is built in the working folder, then copied to the device.
                string sDevDBConfigFilePath = m_sWorkingPath + DB_CONFIG_FILE;
                // A custom config name means an existing file is extended locally and not sent to
                // the device, so bWriteDataPathToConfig turns false.
                if (m_sDBConnectionConfigFile != DB_CONFIG_FILE)
                {
                    if (m_sDBConnectionConfigFile.IndexOf("\\") == -1)
                    {
                        sDevDBConfigFilePath = m_sWorkingPath + m_sDBConnectionConfigFile;
                    }
                    else
                    {
                        sDevDBConfigFilePath = m_sDBConnectionConfigFile;
                    }

                    bWriteDataPathToConfig = false;
                }

                // Create  xml for connection config
                XElement xConfig = new XElement("SDF");

                // For each entry, a backslash after the first character splits it into a local
                // folder and a file name; a bare name is read from the source folder.
                int nCount = m_lstSDFFiles.Count;
                for (int i = 0; i < nCount; i++)
                {
                    string sFilename = m_lstSDFFiles[i];
                    string sLocalPath = m_sSourcePath;
                    int index = sFilename.LastIndexOf("\\");
                    if (index > 0)
                    {
                        sLocalPath = sFilename.Substring(0, index);
                        sFilename = sFilename.Substring(index + 1);
                    }

                    // The database folder is created on the device when missing. A failed copy
                    // ends the loop, and the config step below still runs with the elements
                    // collected so far.
                    if ((nErrorCode = CopyFilesToDevice(sLocalPath, m_sDBInstallPath, new string[] { sFilename }, true))
                        != 0)
                    {
                        break;
                    }

                    // The element is named after the file without its extension and holds its
                    // device path, e.g. orders.sdf in \Storage Card\MyApp\ gives <orders>\Storage
                    // Card\MyApp\orders.sdf</orders>. XElement throws for a base name that is not
                    // a valid XML name, and Install's catch turns that into code 8.
                    XElement xNode = new XElement(RemoveFileExtension(sFilename), m_sDBInstallPath + sFilename);
                    xConfig.Add(xNode);
                }

                // if not overwrite config file (i.e. SQLServerCE campaign)
                if (bWriteDataPathToConfig)
                {
                    // Saved under the default name in the working folder and copied into the app
                    // install folder with overwrite.
                    xConfig.Save(sDevDBConfigFilePath);

                    string sRemoteDBConfigFilePath = GetAppRemoteInstallPath();

                    m_rapi.CopyFileToDevice(m_sWorkingPath + DB_CONFIG_FILE, sRemoteDBConfigFilePath + DB_CONFIG_FILE, true);
                }
                else
                {
                    // Try to add it to config file
                    if (File.Exists(sDevDBConfigFilePath))
                    {
                        // The SDF element is added under the existing root and saved back to the
                        // same local file; nothing is sent to the device in this branch.
                        XElement xFile = XElement.Load(sDevDBConfigFilePath);

                        xFile.Add(xConfig);

                        xFile.Save(sDevDBConfigFilePath);
                    }
                    else
                    {
                        nErrorCode = 5;

                        m_sFileNotFoundErrMsg = string.Format("Could not find the config file to store database sdf location. file: {0}", sDevDBConfigFilePath);
                    }
                }
            }

            return nErrorCode;
        }

        /// <summary>
        /// Copies the extra files into the app install folder after checking that all of them exist
        /// locally. A missing file gives code 5 and nothing is copied; a failing copy records code
        /// 8 with the file name and the loop goes on, so the stored message names the last failure.
        /// </summary>
        private int CopyFilesPostInstall()
        {
            int nErrorCode = 0;

            try
            {
                List<string> lstLocalFilePath = new List<string>();

                // also do some checking
                foreach (string file in m_lstFilesToCopyPostInstall)
                {
                    string sLocalFilePath = file;
                    // Bare names resolve against the working folder, not the source folder used
                    // for CABs.
                    if (file.IndexOf("\\") == -1)
                    {
                        sLocalFilePath = m_sWorkingPath + file;
                    }

                    FileInfo fi = new FileInfo(sLocalFilePath);
                    if (fi.Exists)
                    {
                        lstLocalFilePath.Add(sLocalFilePath);
                    }
                    else
                    {
                        m_sFileNotFoundErrMsg = string.Format("Could not find the required file: {0}", sLocalFilePath);
                        nErrorCode = 5;

                        break;
                    }
                }

                if (nErrorCode == 0)
                {
                    string sRemoteFilePath = GetAppRemoteInstallPath();
                    foreach (string file in lstLocalFilePath)
                    {
                        int index = file.LastIndexOf("\\");
                        // Every entry contains a backslash here, since bare names were prefixed
                        // with the working folder, which ends in one.
                        string filename = file.Substring(index + 1);
                        try
                        {
                            // Any existing device copy is removed before the new one is copied.
                            if (m_rapi.DeviceFileExists(sRemoteFilePath + filename))
                            {
                                m_rapi.DeleteDeviceFile(sRemoteFilePath + filename);
                            }
                            m_rapi.CopyFileToDevice(file, sRemoteFilePath + filename);
                        }
                        catch (Exception e)
                        {
                            m_sExceptionErrMsg = string.Format("Failed to copy file. Error: {0}. File: {1}", e.Message, filename);

                            nErrorCode = 8;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                m_sExceptionErrMsg = string.Format("Failed to copy file. Error: {0}", e.Message);

                nErrorCode = 8;
            }
            return nErrorCode;
        }

        /// <summary>
        /// Read the installation status file copied from the device
        /// </summary>
        private bool CheckPlatformInstallSuccess(string sStatusFile)
        {
            bool bSucceed = false;
            int counter = 0;
            FileStream fs = null;
            StreamReader sr = null;
            while (counter < 3)
            {
                try
                {
                    // FileShare.None makes the open fail while any other handle is open on the
                    // file; that failure counts as one retry.
                    fs = new FileStream(sStatusFile, FileMode.Open, FileAccess.Read, FileShare.None);
                    sr = new StreamReader(fs, Encoding.ASCII);

                    string sStatus = sr.ReadLine().ToUpper();
                    if (sStatus[0] == 'S')
                    {
                        bSucceed = true;
                    }
                    // Any readable first line ends the loop whatever its content; only exceptions
                    // lead to a retry.
                    break;
                }
                catch
                {
                    Thread.Sleep(1000);
                    counter++;
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Close();
                    }
                    if (sr != null)
                    {
                        sr.Close();
                    }
                }
            }

            return bSucceed;
        }

        #endregion installation steps

        #region files, path, version stuff

        /// <summary>
        /// Uses the folder of the entry assembly and adds a trailing backslash when missing, so
        /// file names can be appended directly.
        /// </summary>
        public void GetDefaultSourcePath()
        {
            // Default path is where the executable is running from
            StringBuilder sb = new StringBuilder(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));

            if (!sb.ToString().EndsWith("\\"))
            {
                sb.Append("\\");
            }

            m_sSourcePath = sb.ToString();
        }

        /// <summary>
        /// Uses the common application data folder; only when it has to be created here is an
        /// access rule for Everyone added.
        /// </summary>
        public void GetDefaultWorkingPath()
        {
            // Default path is a writeable spot with All users, Read/Write/Create/Delete/Modify
            StringBuilder sb = new StringBuilder(Application.CommonAppDataPath);
            if (!Directory.Exists(sb.ToString()))
            {
                Directory.CreateDirectory(sb.ToString());

                DirectorySecurity directorySecurity = new DirectorySecurity();

                // InheritOnly with object and container inheritance makes the full-control rule
                // apply to files and subfolders created inside, not to the folder itself.
                FileSystemAccessRule fileSystemAccessRule =
                    new FileSystemAccessRule(
                        "Everyone",
                        FileSystemRights.FullControl,
                        InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit,
                        PropagationFlags.InheritOnly,
                        AccessControlType.Allow);

                directorySecurity.SetAccessRule(fileSystemAccessRule);
                Directory.SetAccessControl(sb.ToString(), directorySecurity);
            }
            if (!sb.ToString().EndsWith("\\"))
            {
                sb.Append("\\");
            }

            m_sWorkingPath = sb.ToString();
        }

        /// <summary>
        /// A caller-set path is kept and only given a trailing backslash; an empty one falls back
        /// to the executable's folder.
        /// </summary>
        private void GetSourcePath()
        {
            if (string.IsNullOrEmpty(m_sSourcePath))
            {
                GetDefaultSourcePath();
            }
            else
            {
                if (!m_sSourcePath.EndsWith("\\"))
                {
                    m_sSourcePath += "\\";
                }
            }
        }

        /// <summary>
        /// A caller-set path is kept and only given a trailing backslash; an empty one falls back
        /// to the common application data folder.
        /// </summary>
        private void GetWorkingPath()
        {
            if (string.IsNullOrEmpty(m_sWorkingPath))
            {
                GetDefaultWorkingPath();
            }
            else
            {
                if (!m_sWorkingPath.EndsWith("\\"))
                {
                    m_sWorkingPath += "\\";
                }
            }
        }

        /// <summary>
        /// Reads the install folder from the device registry when a root key is set; an empty or
        /// missing value falls back to \Program Files\ plus the program name without extension,
        /// e.g. MyApp.exe gives \Program Files\MyApp\. Both branches end the result in a backslash.
        /// </summary>
        public string GetAppRemoteInstallPath()
        {
            string sPath = "";
            if (!string.IsNullOrEmpty(m_sDeviceAppRootRegKey))
            {
                sPath = GetDeviceRegStringValue(m_sDeviceAppRootRegKey, m_sDeviceAppInstallRegValue);
            }
            if (sPath == "")
            {
                sPath = "\\Program Files\\" + RemoveFileExtension(m_sProgramName) + "\\";
            }
            else
            {
                if (!sPath.EndsWith("\\"))
                {
                    sPath += "\\";
                }
            }

            return sPath;
        }

        /// <summary>
        /// Cuts at the last dot: a.b.cab gives a.b, a name without a dot comes back unchanged, and
        /// .cfg gives an empty string.
        /// </summary>
        private string RemoveFileExtension(string filename)
        {
            string rfilename = filename;

            int index = filename.LastIndexOf(".");
            if (index >= 0)
            {
                rfilename = filename.Substring(0, index);
            }

            return rfilename;
        }

        /// <summary>
        /// When a storage card folder is found, offers \&lt;card&gt;\&lt;program&gt;\ in a dialog,
        /// e.g. \Storage Card\MyApp\ for MyApp.exe, and returns the path as accepted on OK. With no
        /// card or on cancel, it falls back to the configured DBInstallPath, resolved against the
        /// app install folder unless it starts with a backslash, and made to end in a backslash.
        /// </summary>
        private string GetDefaultDataInstallPath()
        {
            string sStorageFolderName = GetDeviceStorageCardFolderName();
            if( "" != sStorageFolderName)
            {
                DeviceDataInstallPath devPath = new DeviceDataInstallPath();
                devPath.DataInstallPath
                    = "\\" + sStorageFolderName + "\\" + RemoveFileExtension(m_sProgramName) + "\\";

                DialogResult dr = devPath.ShowDialog();
                if( DialogResult.OK == dr)
                {
                    sStorageFolderName = devPath.DataInstallPath;
                }
                else
                {
                    sStorageFolderName = "";
                }
            }
            if (sStorageFolderName == "")
            {
                // Database path is relative to current application .exe
                // Or is absolute path
                if (!m_sDBInstallPath.StartsWith("\\"))
                {
                    // not allow to install to storage card
                    sStorageFolderName = GetAppRemoteInstallPath() + m_sDBInstallPath;
                }
                else
                {
                    sStorageFolderName = m_sDBInstallPath;
                }
                // make sure it ends with \
                if (!sStorageFolderName.EndsWith("\\"))
                {
                    sStorageFolderName += "\\";
                }
            }

            return sStorageFolderName;
        }

        /// <summary>
        /// An empty DBInstallPath or AllowInstallDBToStorageCard both route to the storage-card
        /// prompt; otherwise the configured path is resolved without looking at the card. Example:
        /// with the card disallowed, DBInstallPath Data and no registry install folder, MyApp.exe
        /// gets \Program Files\MyApp\Data\.
        /// </summary>
        private void GetDataInstallPath()
        {
            if (string.IsNullOrEmpty(m_sDBInstallPath))
            {
                m_sDBInstallPath = GetDefaultDataInstallPath();
            }
            else if (m_bAllowInstallDBToStorageCard)
            {
                m_sDBInstallPath = GetDefaultDataInstallPath();
            }
            else
            {
                if (!m_sDBInstallPath.StartsWith("\\"))
                {
                    m_sDBInstallPath = GetAppRemoteInstallPath() + m_sDBInstallPath;
                }

                // make sure it ends with \
                if (!m_sDBInstallPath.EndsWith("\\"))
                {
                    m_sDBInstallPath += "\\";
                }
            }
        }

        /// <summary>
        /// Finds the mount folder of a removable disk in the device registry. Each active driver
        /// under Drivers\Active whose Name starts with DSK and whose Key is not under
        /// Drivers\BuildIn or Drivers\BuiltIn leads through its Profile value to
        /// System\StorageManager\Profiles\&lt;profile&gt;, where the Folder value under FATFS, or
        /// on the profile key itself, is the result. Returns an empty string when nothing is found
        /// or any exception occurs.
        /// </summary>
        public string GetDeviceStorageCardFolderName()
        {
            string strFolderName = "";

            CERegistryKey rkDrivers = null;
            CERegistryKey rkDriversActive = null;
            CERegistryKey rkDriversSpecific = null;
            CERegistryKey rkStorageManager = null;
            CERegistryKey rkFatFs = null;

            try
            {
                string sDriversActive = "Drivers\\Active";
                string sName = "Name";
                string sKey = "Key";

                rkDrivers = CERegistry.LocalMachine.OpenSubKey(sDriversActive);
                if (rkDrivers != null)
                {
                    string[] active_drivers_folder_names = rkDrivers.GetSubKeyNames();
                    // Scanned from the last subkey backwards; the first driver that yields a
                    // folder stops the scan, so with two cards the later-listed one wins.
                    for (int drivers_count = active_drivers_folder_names.Length - 1; drivers_count >= 0; drivers_count--)
                    {
                        rkDriversActive = CERegistry.LocalMachine.OpenSubKey(sDriversActive + "\\" + active_drivers_folder_names[drivers_count]);

                        if (rkDriversActive != null)
                        {
                            string[] value_names = rkDriversActive.GetValueNames();
                            for (int i = 0; i < value_names.Length; i++)
                            {
                                // Value names are matched case-insensitively, so NAME and Name
                                // both count.
                                if (string.Compare(value_names[i], sName, true) == 0)
                                {
                                    string sValue = (string)rkDriversActive.GetValue(value_names[i]);
                                    // A Name not starting with DSK, in any case, belongs to a
                                    // non-disk driver; the break moves on to the next driver.
                                    if (string.Compare(sValue.Substring(0, 3), "DSK", true) != 0)
                                    {
                                        // Current driver is not for disk drive
                                        break;
                                    }

                                    for (int j = 0; j < value_names.Length; j++)
                                    {
                                        if (string.Compare(value_names[j], sKey, true) == 0)
                                        {
                                            string sDriverSpecificPath = (string)rkDriversActive.GetValue(value_names[j]);
                                            // A Key starting with either spelling, Drivers\BuildIn
                                            // or Drivers\BuiltIn, marks a built-in drive, which is
                                            // skipped.
                                            bool bIsBuildInDrive = false;
                                            bool bIsBuiltInDrive = false;
                                            string sBuildIn = "Drivers\\BuildIn";
                                            if (string.Compare(sDriverSpecificPath.Substring(0, sBuildIn.Length), sBuildIn, true) == 0)
                                            {
                                                bIsBuildInDrive = true;
                                            }
                                            string sBuiltIn = "Drivers\\BuiltIn";
                                            if (string.Compare(sDriverSpecificPath.Substring(0, sBuiltIn.Length), sBuiltIn, true) == 0)
                                            {
                                                bIsBuiltInDrive = true;
                                            }

                                            if ((!bIsBuildInDrive) && (!bIsBuiltInDrive))
                                            {
                                                rkDriversSpecific = CERegistry.LocalMachine.OpenSubKey(sDriverSpecificPath);

                                                if (rkDriversSpecific != null)
                                                {
                                                    // A driver without a Profile value leaves the folder
                                                    // empty, so the scan continues with the next driver.
                                                    string sProfile = (string)rkDriversSpecific.GetValue("Profile");
                                                    if ((sProfile != null) && (sProfile != ""))
                                                    {
                                                        string sStorageManagerProfilesFATFS = "System\\StorageManager\\Profiles\\" + sProfile;

                                                        rkStorageManager = CERegistry.LocalMachine.OpenSubKey(sStorageManagerProfilesFATFS);

                                                        if (rkStorageManager != null)
                                                        {
                                                            rkFatFs = rkStorageManager.OpenSubKey("FATFS");
                                                            if (rkFatFs != null)
                                                            {
                                                                // The FATFS subkey's Folder takes priority; the
                                                                // profile's own Folder is read when that one is
                                                                // empty or the subkey is missing.
                                                                strFolderName = (string)rkFatFs.GetValue("Folder");
                                                                try
                                                                {
                                                                    rkFatFs.Close();
                                                                }
                                                                catch (Exception rc)
                                                                {
                                                                }
                                                                if (string.IsNullOrEmpty(strFolderName))
                                                                {
                                                                    strFolderName = (string)rkStorageManager.GetValue("Folder");
                                                                }
                                                            }
                                                            else
                                                            {
                                                                strFolderName = (string)rkStorageManager.GetValue("Folder");
                                                            }

                                                            try
                                                            {
                                                                rkStorageManager.Close();
                                                            }
                                                            catch (Exception rc)
                                                            {
                                                            }
                                                        }
                                                    }

                                                    try
                                                    {
                                                        rkDriversSpecific.Close();
                                                    }
                                                    catch (Exception e)
                                                    {
                                                    }
                                                }
                                            }

                                            // Only the first Key value found is handled for a
                                            // driver.
                                            break;
                                        }
                                    }

                                    break;
                                }
                            }
                            try
                            {
                                rkDriversActive.Close();
                            }
                            catch (Exception e)
                            {
                            }
                        }
                        if (strFolderName != "")
                        {
                            // Find it!!
                            break;
                        }
                    }
                }
                else
                {
                    // Without Drivers\Active the result stays empty.
                    System.Console.WriteLine("GetDeviceStorageCardFolderName() - Failed to get storage card folder name");
                }
            }
            catch (Exception e)
            {
            }
            finally
            {
                // Keys closed inside the loop may be closed again here; each Close has its own try
                // so one failure does not stop the others.
                if (rkDrivers != null)
                {
                    try
                    {
                        rkDrivers.Close();
                    }
                    catch (Exception e)
                    {
                    }
                }
                if (rkDriversActive != null)
                {
                    try
                    {
                        rkDriversActive.Close();
                    }
                    catch (Exception e)
                    {
                    }
                }
                if (rkDriversSpecific != null)
                {
                    try
                    {
                        rkDriversSpecific.Close();
                    }
                    catch (Exception e)
                    {
                    }
                }
                if (rkStorageManager != null)
                {
                    try
                    {
                        rkStorageManager.Close();
                    }
                    catch (Exception e)
                    {
                    }
                }
                if (rkFatFs != null)
                {
                    try
                    {
                        rkFatFs.Close();
                    }
                    catch (Exception e)
                    {
                    }
                }
            }

            return strFolderName;
        }

        /// <summary>
        /// Calls GetDeviceID in the helper DLL and reads offset and byte-count pairs at bytes 4, 8,
        /// 12 and 16 of the reply for two ID blocks. Both blocks are hex-encoded into one string
        /// joined by a dash, then decoded back two digits at a time with zero bytes dropped. The
        /// decoded second block is returned, or an empty string when the reply is null.
        /// </summary>
        private string GetDevicePlatformName()
        {
            string sName = "";
            byte[] InBuf = new byte[0];
            byte[] OutBuf = new byte[0];
            m_rapi.Invoke(WINDOWS_PATH + RAPI_SERVER_DLL, "GetDeviceID", InBuf, ref OutBuf);
            if (OutBuf != null)
            {
                // DEVICE_ID
                int i;
                int dwPresetIDOffset = BitConverter.ToInt32(OutBuf, 4);
                int cbPresetIDBytes = BitConverter.ToInt32(OutBuf, 8);
                int dwPlatformIDOffset = BitConverter.ToInt32(OutBuf, 12);
                int cbPlatformIDBytes = BitConverter.ToInt32(OutBuf, 16);

                StringBuilder sbPlatformID = new StringBuilder();
                for (i = dwPresetIDOffset; i < cbPresetIDBytes + dwPresetIDOffset; i++)
                {
                    sbPlatformID.Append(String.Format("{0:X2}", OutBuf[i]));
                }

                sbPlatformID.Append("-");

                for (i = dwPlatformIDOffset; i < cbPlatformIDBytes + dwPlatformIDOffset; i++)
                {
                    sbPlatformID.Append(String.Format("{0:X2}", OutBuf[i]));
                }


                string str = sbPlatformID.ToString();
                // Hex digits never contain a dash, so the first dash is always the one added
                // between the two blocks.
                char[] str1 = str.Substring(0, str.IndexOf('-')).ToCharArray();
                string sValue = string.Empty;
                // Deviceplatform string
                for (i = 0; i < str1.Length - 1; i += 2)
                {
                    char ch = (char)System.Convert.ToInt32(str1[i].ToString() + str1[i + 1].ToString(), 16);
                    if (ch != 0)
                    {
                        sValue = sValue + ch;
                    }
                }

                // Devicename string
                char[] str2 = str.Substring(str.IndexOf('-') + 1).ToCharArray();
                string str4 = string.Empty;
                // Each hex pair becomes one char and zero bytes are dropped, so UTF-16 text stored
                // as 41 00 42 00 decodes to AB.
                for (i = 0; i < str2.Length - 1; i += 2)
                {
                    char ch2 = (char)System.Convert.ToInt32(str2[i].ToString() + str2[i + 1].ToString(), 16);
                    if (ch2 != 0)
                    {
                        str4 = str4 + ch2;
                    }
                }
                sName = str4;
            }

            return sName;
        }

        #endregion fils, path, version stuff

        #region validation

        /// <summary>
        /// Rebuilds the device file list from scratch: checks the source folder (code 4), the
        /// helper DLL (code 5), then platform CABs when enabled, then program CABs. Each later
        /// check runs only while the earlier ones returned 0.
        /// </summary>
        private int FilesExist()
        {
            int nErrorCode = 0;

            m_lstFilesToInstallToDevice.Clear();

            // Check required file
            if (!Directory.Exists(m_sSourcePath))
            {
                m_sPathNotFoundErrMsg = string.Format("Cannot find diectory with CAB files. Path {0}", m_sSourcePath);
                nErrorCode = 4;
            }
            else
            {
                FileInfo fi = new FileInfo(m_sSourcePath + RAPI_SERVER_DLL);
                if (!fi.Exists)
                {
                    m_sFileNotFoundErrMsg = string.Format("Could not find the required file: {0}", m_sSourcePath + RAPI_SERVER_DLL);
                    nErrorCode = 5;
                }
                else
                {
                    // The helper DLL is queued first, so it reaches the device before any CAB.
                    m_lstFilesToInstallToDevice.Add(m_sSourcePath + RAPI_SERVER_DLL);
                }

                if ((0 == nErrorCode) && m_bToInstallPlatform)
                {
                    nErrorCode = PlatformCABsExist();
                }

                if (0 == nErrorCode)
                {
                    nErrorCode = ProgramFilesExist();
                }
            }

            return nErrorCode;
        }

        #region check platform cabs

        /// <summary>
        /// Picks a CAB set from the device OS version: 4.x from 4.20 up, 5.0, 5.1, 5.2, or any 6.x;
        /// any other version matches no branch, queues nothing and returns 0. In a set, a CAB is
        /// skipped when SQL CABs are disabled or IsInstalled finds it on the device. A missing
        /// local file gives code 5 and stops the scan, keeping entries queued before it.
        /// </summary>
        private int PlatformCABsExist()
        {
            int nErrorCode = 0;

            // Example: a 4.21 device uses sCev4Platform, while a 4.10 device matches none of the
            // branches.
            if ((m_RapiOsVersionInfo.dwMajorVersion == 4) && (m_RapiOsVersionInfo.dwMinorVersion >= 20))
            {
                for (int i = 0; i <= sCev4Platform.GetUpperBound(0); i++)
                {
                    if (!m_bToInstallSQLPlatform && sCev4Platform[i].StartsWith("sql"))
                        continue;

                    if (IsInstalled(sCev4Platform[i]))
                    {
                        continue;
                    }

                    FileInfo fi = new FileInfo(m_sSourcePath + sCev4Platform[i]);
                    if (!fi.Exists)
                    {
                        m_sFileNotFoundErrMsg = string.Format("Could not find the required file: {0}", m_sSourcePath + sCev4Platform[i]);
                        nErrorCode = 5;

                        break;
                    }
                    else
                    {
                        m_lstFilesToInstallToDevice.Add(m_sSourcePath + sCev4Platform[i]);
                    }
                }
            }
            else if ((m_RapiOsVersionInfo.dwMajorVersion == 5) && (m_RapiOsVersionInfo.dwMinorVersion == 0))
            {
                for (int i = 0; i <= sCev50Platform.GetUpperBound(0); i++)
                {
                    if (!m_bToInstallSQLPlatform && sCev50Platform[i].StartsWith("sql"))
                        continue;

                    if (IsInstalled(sCev50Platform[i]))
                    {
                        continue;
                    }

                    FileInfo fi = new FileInfo(m_sSourcePath + sCev50Platform[i]);
                    if (!fi.Exists)
                    {
                        m_sFileNotFoundErrMsg = string.Format("Could not find the required file: {0}", m_sSourcePath + sCev50Platform[i]);
                        nErrorCode = 5;

                        break;
                    }
                    else
                    {
                        m_lstFilesToInstallToDevice.Add(m_sSourcePath + sCev50Platform[i]);
                    }
                }
            }
            else if ((m_RapiOsVersionInfo.dwMajorVersion == 5) && (m_RapiOsVersionInfo.dwMinorVersion == 1))
            {
                for (int i = 0; i <= sCev51Platform.GetUpperBound(0); i++)
                {
                    if (!m_bToInstallSQLPlatform && sCev51Platform[i].StartsWith("sql"))
                        continue;

                    if (IsInstalled(sCev51Platform[i]))
                    {
                        continue;
                    }

                    FileInfo fi = new FileInfo(m_sSourcePath + sCev51Platform[i]);
                    if (!fi.Exists)
                    {
                        m_sFileNotFoundErrMsg = string.Format("Could not find the required file: {0}", m_sSourcePath + sCev51Platform[i]);

                        nErrorCode = 5;

                        break;
                    }
                    else
                    {
                        m_lstFilesToInstallToDevice.Add(m_sSourcePath + sCev51Platform[i]);
                    }
                }
            }
            else if ((m_RapiOsVersionInfo.dwMajorVersion == 5) && (m_RapiOsVersionInfo.dwMinorVersion == 2))
            {
                for (int i = 0; i <= sCev52Platform.GetUpperBound(0); i++)
                {
                    if (!m_bToInstallSQLPlatform && sCev52Platform[i].StartsWith("sql"))
                        continue;

                    if (IsInstalled(sCev52Platform[i]))
                    {
                        continue;
                    }

                    FileInfo fi = new FileInfo(m_sSourcePath + sCev52Platform[i]);
                    if (!fi.Exists)
                    {
                        m_sFileNotFoundErrMsg = string.Format("Could not find the required file: {0}", m_sSourcePath + sCev52Platform[i]);

                        nErrorCode = 5;

                        break;
                    }
                    else
                    {
                        m_lstFilesToInstallToDevice.Add(m_sSourcePath + sCev52Platform[i]);
                    }
                }
            }
            else if (m_RapiOsVersionInfo.dwMajorVersion == 6)
            {
                for (int i = 0; i <= sCev6Platform.GetUpperBound(0); i++)
                {
                    if (!m_bToInstallSQLPlatform && sCev6Platform[i].StartsWith("sql"))
                        continue;

                    if (IsInstalled(sCev6Platform[i]))
                    {
                        continue;
                    }

                    FileInfo fi = new FileInfo(m_sSourcePath + sCev6Platform[i]);
                    if (!fi.Exists)
                    {
                        m_sFileNotFoundErrMsg = string.Format("Could not find the required file: {0}", m_sSourcePath + sCev6Platform[i]);

                        nErrorCode = 5;

                        break;
                    }
                    else
                    {
                        m_lstFilesToInstallToDevice.Add(m_sSourcePath + sCev6Platform[i]);
                    }
                }
            }

            return nErrorCode;
        }

        /// <summary>
        /// Maps a CAB name to a device registry check by prefix. The runtime CABs start with
        /// NETCFv35.w, while the messages CABs start with NETCFv35.M, so these are never reported
        /// as installed. sqlce is tested before sql because every sqlce name also starts with sql.
        /// </summary>
        private bool IsInstalled(string sCABFileName)
        {
            bool bInstalled = false;

            if (sCABFileName.StartsWith("NETCFv35.w"))
            {
                if (IsDotNetCompactFrameworkInstalled())
                {
                    bInstalled = true;
                }
            }
            else if (sCABFileName.StartsWith("sqlce"))
            {
                if (IsSqlClientInstalled())
                {
                    bInstalled = true;
                }
            }
            else if (sCABFileName.StartsWith("sql"))
            {
                if (IsSqlServerCompactFrameworkInstalled())
                {
                    bInstalled = true;
                }
            }

            return bInstalled;
        }
        #endregion check platform cabs

        #region check program cabs

        /// <summary>
        /// Resolves each program CAB, a bare name against the source folder and any name with a
        /// backslash as given, and queues it for the device. The first missing file gives code 5
        /// and stops, keeping the entries queued before it.
        /// </summary>
        private int ProgramFilesExist()
        {
            int nErrorCode = 0;

            foreach (string sOrigFile in m_lstCabFilesToInstall)
            {
                string filelocalpath = "";

                if (sOrigFile.IndexOf("\\") != -1)
                {
                    filelocalpath = sOrigFile;
                }
                else
                {
                    filelocalpath = m_sSourcePath + sOrigFile;
                }

                FileInfo fi = new FileInfo(filelocalpath);
                if (!fi.Exists)
                {
                    m_sFileNotFoundErrMsg = string.Format("Could not find the required file: {0}", filelocalpath);

                    nErrorCode = 5;

                    break;
                }
                else
                {
                    m_lstFilesToInstallToDevice.Add(filelocalpath);
                }
            }

            return nErrorCode;
        }

        /// <summary>
        /// Resolves names the same way as ProgramFilesExist but only checks that they exist;
        /// InstallDatabase copies the SDF files later.
        /// </summary>
        private int SDFFilesExist()
        {
            int nErrorCode = 0;
            foreach (string sOrigFile in m_lstSDFFiles)
            {
                string filelocalpath = sOrigFile;

                if (filelocalpath.IndexOf("\\") == -1)
                {
                    filelocalpath = m_sSourcePath + filelocalpath;
                }

                FileInfo fi = new FileInfo(filelocalpath);
                if (!fi.Exists)
                {
                    m_sFileNotFoundErrMsg = string.Format("Could not find the required file: {0}", filelocalpath);

                    nErrorCode = 5;

                    break;
                }
            }

            return nErrorCode;
        }
        #endregion  check program cabs

        #region general checking

        /// <summary>
        /// Returns 1 when the device store's free bytes are at or below lSize, so an exact fit
        /// counts as too little: 500000 free and 500000 needed gives 1.
        /// </summary>
        public int IsSpaceEnough(long lSize)
        {
            int nErrorCode = 0;

            STORE_INFORMATION si;
            si = new STORE_INFORMATION();
            m_rapi.GetDeviceStoreInformation(ref si);
            int nFreeSize = si.dwFreeSize;

            if (nFreeSize <= lSize)
            {
                nErrorCode = 1;
            }

            return nErrorCode;
        }

        /// <summary>
        /// Sums the local sizes of the queued device files; FileInfo.Length throws for a file that
        /// vanished after validation.
        /// </summary>
        public long GetInstallFilesSize()
        {
            long lFileSize = 0;
            foreach (string file in m_lstFilesToInstallToDevice)
            {
                FileInfo fi = new FileInfo(file);
                lFileSize += fi.Length;
            }

            return lFileSize;
        }

        /// <summary>
        /// Sums the post-install entries as given; a bare name here resolves against the process
        /// current directory, while CopyFilesPostInstall resolves it against the working folder.
        /// </summary>
        public long GetCopyFilesSize()
        {
            long lFileSize = 0;
            foreach (string file in m_lstFilesToCopyPostInstall)
            {
                FileInfo fi = new FileInfo(file);
                lFileSize += fi.Length;
            }

            return lFileSize;
        }

        #endregion general checking

        #endregion validation

        #region RAPI specific functions

        /// <summary>
        /// Creates the RAPI object on first use, starts a connection, then polls Connected up to
        /// eight times 500 ms apart, about four seconds. On success it reads the OS version, system
        /// info and device name; it returns 2 when still not connected.
        /// </summary>
        public int ConnectRAPI()
        {
            int nErrorCode = 0;
            if (m_rapi == null)
            {
                m_rapi = new RAPI();
            }

            m_rapi.Connect(false, 4);
            for (int i = 0; i < 8; i++)
            {
                if (m_rapi.Connected == true)
                {
                    break;
                }
                Thread.Sleep(500);
            }

            if (m_rapi.Connected)
            {
                GetDeviceEssentials();
            }

            nErrorCode = m_rapi.Connected ? 0 : 2;

            return nErrorCode;
        }

        public void KickOffApp()
        {
            string sAppInstallPath = GetAppRemoteInstallPath();
            // The program name is used as given, with its extension, while GetAppRemoteInstallPath
            // strips the extension for the folder name: MyApp.exe starts \Program
            // Files\MyApp\MyApp.exe.
            m_rapi.CreateProcess(sAppInstallPath + m_sProgramName, "");
        }

        /// <summary>
        /// Fills the version and system info structures, then takes the device name from
        /// HKLM\Ident\Name. When that value is empty, the name comes from the major version: 4
        /// gives Windows CE 4.x, 5 gives Windows CE 5.x, anything else Windows CE.
        /// </summary>
        private void GetDeviceEssentials()
        {
            m_rapi.GetDeviceVersion(ref m_RapiOsVersionInfo);
            m_rapi.GetDeviceSystemInfo(ref m_RapiSystemInfo);

            CERegistryKey rkIdent = CERegistry.LocalMachine.OpenSubKey("Ident");
            string sDeviceName = rkIdent.GetValue("Name").ToString();
            if (sDeviceName.Length > 0)
            {
                m_sDeviceName = sDeviceName;
            }
            else if (m_RapiOsVersionInfo.dwPlatformId == PlatformType.VER_PLATFORM_WIN32_CE)
            {
                if (m_RapiOsVersionInfo.dwMajorVersion == 4)
                {
                    m_sDeviceName = "Windows CE 4.x";
                }
                else if (m_RapiOsVersionInfo.dwMajorVersion == 5)
                {
                    m_sDeviceName = "Windows CE 5.x";
                }
                else
                {
                    m_sDeviceName = "Windows CE";
                }
            }
            else
            {
                if (m_RapiOsVersionInfo.dwMajorVersion == 4)
                {
                    m_sDeviceName = "Windows CE 4.x";
                }
                else if (m_RapiOsVersionInfo.dwMajorVersion == 5)
                {
                    m_sDeviceName = "Windows CE 5.x";
                }
                else
                {
                    m_sDeviceName = "Windows CE";
                }
            }
        }

        /// <summary>
        /// Returns 3 when any running process name contains the program name, lower-cased and
        /// without .exe. Matching is by substring, so MyApp.exe also matches a process named
        /// myapp2. Without the helper DLL on the device the list is null and 0 is returned.
        /// </summary>
        private int IsProgramRunning(string sProgramName)
        {
            int nErrorCode = 0;

            string[] runningProcess = ListCERunningProcesses();
            if (null != runningProcess)
            {
                sProgramName = sProgramName.ToLower();
                if (sProgramName.EndsWith(".exe"))
                {
                    sProgramName = sProgramName.Substring(0, sProgramName.Length - 4);
                }

                for (int i = 0; i <= runningProcess.GetUpperBound(0); i++)
                {
                    if (runningProcess[i].Contains(sProgramName))
                    {
                        nErrorCode = 3;
                    }
                }
            }

            return nErrorCode;
        }

        /// <summary>
        /// The helper's Running reply is decoded as UTF-16, lower-cased and split on .exe, so a
        /// reply such as pimg.exemyapp.exe gives pimg and myapp. Returns null when the helper DLL
        /// is absent or the reply is null.
        /// </summary>
        private string[] ListCERunningProcesses()
        {
            string[] sProcessList = null;

            byte[] InBuf = new byte[0];
            byte[] OutBuf = new byte[0];

            if (!m_rapi.DeviceFileExists(WINDOWS_PATH + RAPI_SERVER_DLL))
            {
                return sProcessList;
            }

            m_rapi.Invoke(WINDOWS_PATH + RAPI_SERVER_DLL, "Running", InBuf, ref OutBuf);

            if (OutBuf != null)
            {
                string str = System.Text.UnicodeEncoding.Unicode.GetString(OutBuf);
                string strLower = str.ToLower();
                sProcessList = strLower.Split(new string[] { ".exe" }, StringSplitOptions.RemoveEmptyEntries);
            }

            return sProcessList;
        }

        /// <summary>
        /// The presence of the registry key alone counts as installed; no version is compared.
        /// </summary>
        private bool IsSqlServerCompactFrameworkInstalled()
        {
            bool bFound = false;

            CERegistryKey rk = CERegistry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Microsoft SQL Server Compact Edition");
            if (rk != null)
            {
                bFound = true;
            }

            return bFound;
        }

        /// <summary>
        /// The presence of the registry key alone counts as installed; no version is compared.
        /// </summary>
        private bool IsSqlClientInstalled()
        {
            bool bFound = false;

            CERegistryKey rk = CERegistry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\SQL Client 2.0");
            if (rk != null)
            {
                bFound = true;
            }

            return bFound;
        }

        private bool IsDotNetCompactFrameworkInstalled()
        {
            return IsDotNetCompactFrameworkInstalled(false);
        }

        /// <summary>
        /// Reads the value names under the .NETCompactFramework key as version strings and compares
        /// each with NETCF_VERSION, strictly greater by default and greater or equal when
        /// bCheckEqualTo is true. Any exception, including a missing key or a non-numeric version
        /// part, gives false.
        /// </summary>
        private bool IsDotNetCompactFrameworkInstalled(bool bCheckEqualTo)
        {
            // make sure that NETCF version is at least the version we have

            bool bFound = false;

            try
            {
                CERegistryKey rk = CERegistry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\.NETCompactFramework");
                string[] saSubKeys = rk.GetValueNames();
                for (int iCount = 0; iCount <= saSubKeys.GetUpperBound(0); iCount++)
                {
                    if (bCheckEqualTo)
                    {
                        if (IsAGreaterThanEqToB(saSubKeys[iCount], NETCF_VERSION))
                        {
                            bFound = true;
                            break;
                        }
                        else
                        {
                            continue;
                        }
                    }

                    if (IsAGreaterThanB(saSubKeys[iCount], NETCF_VERSION))
                    {
                        bFound = true;
                        break;
                    }

                }
            }
            catch
            {
                //Ignore
            }

            return bFound;
        }

        /// <summary>
        /// Compares dot-separated numeric parts from left to right, and the first differing part
        /// decides. Against 3.5.7283.00, 3.5.9198.0 is greater, 2.0.7045.0 is not, and an identical
        /// string is not. When A has more parts, it is greater only if its next part is above zero;
        /// when A has fewer, it is not greater while B's next part is non-negative. Convert.ToInt32
        /// throws on a non-numeric part.
        /// </summary>
        private bool IsAGreaterThanB(string A, string B)
        {
            string[] saA = A.Split(new char[] { '.' });
            string[] saB = B.Split(new char[] { '.' });
            if (saA.Length > 0 && saB.Length > 0)
            {
                int iIndex = 0;
                while (saA.Length > iIndex && saB.Length > iIndex)
                {
                    if (Convert.ToInt32(saA[iIndex]) < Convert.ToInt32(saB[iIndex]))
                    {
                        return false;
                    }
                    else if (Convert.ToInt32(saA[iIndex]) == Convert.ToInt32(saB[iIndex]))
                    {
                        iIndex++;
                        continue;
                    }
                    else
                    {
                        return true;
                    }
                }
                if (saA.Length == iIndex)
                {
                    if (saB.Length == iIndex)
                    {
                        // v3.5.7283.00 = 3.5.7283.00
                        return false;
                    }
                    else if (Convert.ToInt32(saB[iIndex]) >= 0)
                    {
                        return false;
                    }
                    else
                    {
                        // saA has 000
                        // saB has 0004
                        return true;
                    }
                }
                else
                {
                    // saA = v1.0.3512
                    // saB = v1.0.3512.0
                    // saA = v1.0.0
                    // saB = v1.0
                    if (Convert.ToInt32(saA[iIndex]) > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
            {
                if (saA.Length > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Same walk as IsAGreaterThanB, but equal strings give true, and a shorter A still counts
        /// when B's next part is zero: 3.5.7283 against 3.5.7283.00 gives true, against 3.5.7283.1
        /// false.
        /// </summary>
        private bool IsAGreaterThanEqToB(string A, string B)
        {
            string[] saA = A.Split(new char[] { '.' });
            string[] saB = B.Split(new char[] { '.' });
            if (saA.Length > 0 && saB.Length > 0)
            {
                int iIndex = 0;
                while (saA.Length > iIndex && saB.Length > iIndex)
                {
                    if (Convert.ToInt32(saA[iIndex]) < Convert.ToInt32(saB[iIndex]))
                    {
                        // less than
                        return false;
                    }
                    else if (Convert.ToInt32(saA[iIndex]) == Convert.ToInt32(saB[iIndex]))
                    {
                        iIndex++;
                        continue;
                    }
                    else
                    {
                        return true;
                    }
                }
                if (saA.Length == iIndex)
                {
                    if (saB.Length == iIndex)
                    {
                        // v3.5.7283.00 = 3.5.7283.00
                        return true;
                    }
                    else if (Convert.ToInt32(saB[iIndex]) > 0)
                    {
                        return false;
                    }
                    else
                    {
                        // saA has 000
                        // saB has 0004
                        return true;
                    }
                }
                else
                {
                    // saA = v1.0.3512
                    // saB = v1.0.3512.0
                    // saA = v1.0.0
                    // saB = v1.0
                    if (Convert.ToInt32(saA[iIndex]) > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
            {
                if (saA.Length > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// With bCreateRemotePath set, creates each missing level of the remote path, e.g. \Storage
        /// Card\MyApp\ checks \Storage Card, then \Storage Card\MyApp. Then each listed file is
        /// copied from sLocalPath with overwrite, and a file missing locally is skipped without
        /// error. RAPI error messages get the file or folder being handled appended, except the
        /// no-device message, and any exception gives code 8.
        /// </summary>
        public int CopyFilesToDevice(string sLocalPath, string sRemotePath, string[] arFile, bool bCreateRemotePath)
        {
            int nErrorCode = 0;

            string sFile = "";

            try
            {
                if (bCreateRemotePath)
                {
                    string[] saRemotePath = sRemotePath.Split('\\');
                    sFile = "";
                    for (int i = 0; i <= saRemotePath.GetUpperBound(0); i++)
                    {
                        if (saRemotePath[i] != "")
                        {
                            sFile = sFile + "\\" + saRemotePath[i];
                            if (!m_rapi.DeviceFileExists(sFile))
                            {
                                m_rapi.CreateDeviceDirectory(sFile);
                            }
                        }
                    }
                }

                if (!sRemotePath.EndsWith("\\"))
                {
                    sRemotePath = sRemotePath + "\\";
                }

                if (!sLocalPath.EndsWith("\\"))
                {
                    sLocalPath = sLocalPath + "\\";
                }

                for (int i = 0; i <= arFile.GetUpperBound(0); i++)
                {
                    sFile = arFile[i];

                    int nProgress = (i + 1) * 100 / (arFile.GetUpperBound(0) + 1);

                    FileInfo fi = new FileInfo(sLocalPath.ToString() + sFile);
                    if (fi.Exists)
                    {
                        m_rapi.CopyFileToDevice(sLocalPath.ToString() + sFile, sRemotePath + sFile, true);
                    }
                }
            }
            catch (RAPIException re)
            {
                string strErr = re.Message;
                if (re.Message.Trim() != "No connected device.")
                {
                    strErr += (sFile != "") ? " : " + sFile : "";
                }

                m_sExceptionErrMsg = strErr;

                nErrorCode = 8;
            }
            catch (Exception e)
            {
                m_sExceptionErrMsg = e.Message;

                nErrorCode = 8;
            }

            return nErrorCode;
        }

        /// <summary>
        /// Works like CopyFilesToDevice in the other direction: the optional local folder creation
        /// rebuilds the path one backslash-prefixed segment at a time. Then each listed file that
        /// exists on the device is copied down with overwrite, and files absent on the device are
        /// skipped. Errors are reported as code 8 in the same way.
        /// </summary>
        public int CopyFilesFromDevice(string sLocalPath, string sRemotePath, string[] arFile, bool bOverwrite, bool bCreateLocalPath)
        {
            int nErrorCode = 0;
            string sFile = "";

            try
            {
                if (bCreateLocalPath)
                {
                    string[] saLocalPath = sLocalPath.Split('\\');
                    sFile = "";
                    for (int i = 0; i <= saLocalPath.GetUpperBound(0); i++)
                    {
                        if (saLocalPath[i] != "")
                        {
                            sFile = sFile + "\\" + saLocalPath[i];
                            if (!Directory.Exists(sFile))
                            {
                                Directory.CreateDirectory(sFile);
                            }
                        }
                    }
                }

                if (!sRemotePath.EndsWith("\\"))
                {
                    sRemotePath = sRemotePath + "\\";
                }

                if (!sLocalPath.EndsWith("\\"))
                {
                    sLocalPath = sLocalPath + "\\";
                }

                for (int i = 0; i <= arFile.GetUpperBound(0); i++)
                {
                    sFile = arFile[i];

                    if (m_rapi.DeviceFileExists(sRemotePath + sFile))
                    {
                        m_rapi.CopyFileFromDevice(sLocalPath.ToString() + sFile, sRemotePath + sFile, true);
                    }
                }
            }
            catch (RAPIException re)
            {
                string strErr = re.Message;
                if (re.Message.Trim() != "No connected device.")
                {
                    strErr += (sFile != "") ? " : " + sFile : "";
                }

                m_sExceptionErrMsg = strErr;

                nErrorCode = 8;
            }
            catch (Exception e)
            {
                m_sExceptionErrMsg = e.Message;

                nErrorCode = 8;
            }
            return nErrorCode;
        }

        /// <summary>
        /// Opens the key under HKLM on the device, finds the value name case-insensitively and
        /// converts its data with Convert.ToString. Returns an empty string for null or empty
        /// arguments, a missing key or value, or any exception; the key is closed in finally.
        /// </summary>
        public string GetDeviceRegStringValue(string strRegKey, string strRegValue)
        {
            string strResult = "";

            CERegistryKey rk = null;

            try
            {
                if ((strRegKey != null) && (strRegValue != null))
                {
                    if ((strRegKey != "") && (strRegValue != ""))
                    {
                        rk = CERegistry.LocalMachine.OpenSubKey(strRegKey);
                        if (rk != null)
                        {
                            string[] value_names = rk.GetValueNames();
                            for (int i = 0; i < value_names.Length; i++)
                            {
                                if (string.Compare(value_names[i], strRegValue, true) == 0)
                                {
                                    strResult = System.Convert.ToString(rk.GetValue(value_names[i]));
                                    break;
                                }
                            }
                        }
                        else
                        {
                            System.Console.WriteLine("GetDeviceRegStringValue() - Failed to open registry");
                        }
                    }
                }
            }
            catch (Exception e)
            {
            }
            finally
            {
                if (rk != null)
                {
                    try
                    {
                        rk.Close();
                    }
                    catch (Exception e)
                    {
                    }
                }
            }

            return strResult;
        }

        #endregion RAPI specific functions

        #region error code
        /// <summary>
        /// Codes 4, 5 and 8 return the text stored by the latest step that failed that way, so the
        /// message has to be read before another run replaces it. The other known codes have fixed
        /// text, and an unknown code gives an empty string.
        /// </summary>
        public string GetErrorMessage(int nErrorCode)
        {
            switch (nErrorCode)
            {
                case 1:
                    return "There is not enough space on the mobile device to install the program";
                case 2:
                    return "Device does not connect to the computer";
                case 3:
                    return "Program is running on the mobile device";
                case 4:
                    return m_sPathNotFoundErrMsg;
                case 5:
                    return m_sFileNotFoundErrMsg;
                case 6:
                    return "Install process time out. User could have forgotten to check on the mobile device screen to perform additional steps to complete the installation";
                case 7:
                    return "Failed to install device application";
                case 8:
                    return m_sExceptionErrMsg;
                case 9:
                    return "Not database install directory is specified";
                case 10:
                    return "Database install directory does not exist";
                default:
                    return "";
            }
        }
        #endregion error code
    }
}
