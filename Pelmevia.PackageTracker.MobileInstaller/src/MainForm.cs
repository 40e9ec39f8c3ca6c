/*
 * Installs the mobile application onto a connected device from a form where the user enters a
 * service URL, login name and password. On load the form works out a local working folder and a
 * source folder, both ending in a backslash. The install button then runs a fixed sequence: open
 * the device connection, read the device's own Service.Config to refuse reinstall while unsent
 * transactions remain, check the credentials against the web service, write a fresh Service.Config
 * into the working folder, and finally run the installer. Any early return still disconnects the
 * device and restores the cursor.
 */
using Pelmevia.Mobile.AppInstaller;
using System;
using System.IO;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.Threading;
using System.Runtime.InteropServices;
using System.Reflection;
using System.ServiceModel;
using System.Net.Security;

namespace Pelmevia.PackageTracker.MobileInstaller
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Local folder for files exchanged with the device. It is filled in by MainForm_Load and
        /// ends with a backslash, so file names are appended directly. Before Load runs it is
        /// empty, which would make those paths relative.
        /// </summary>
        private string m_sWorkingPath = "";
        /// <summary>
        /// Folder beside the running executable that holds the install source files, including an
        /// optional Service.Config template. It also ends with a backslash.
        /// </summary>
        private string m_sSourcePath = "";

        public MainForm()
        {
            InitializeComponent();
        }

        #region Form-level event
        private void MainForm_Load(object sender, EventArgs e)
        {
            m_sWorkingPath = GetDefaultWorkingPath();
            m_sSourcePath = GetDefaultSourcePath();

            // Puts the cursor in the service URL box, the first field the user must fill.
            this.ActiveControl = txtService;
        }
        #endregion

        #region Button Events

        /// <summary>
        /// Runs the whole install in a fixed order. Each check that fails shows its own message and
        /// returns before Install is reached, and the finally block runs on every path.
        /// </summary>
        private void btnInstallAll_Click(object sender, EventArgs e)
        {
            // Return code shared by ConnectRAPI and Install; zero means success for both.
            int iRC = 0;

            //Create installer parameters
            List<string> CABList = new List<string>();
            CABList.Add("PackageTrackerMobile.CAB");

            List<string> DBList = new List<string>();
            DBList.Add("PackageTrackerData.sdf");
            DBList.Add("PackageTrackerTr.sdf");

            List<string> ProgramConfigFiles = new List<string>();
            // Points at the working-folder copy of Service.Config. That file is replaced twice
            // before Install reads it: ReadyToInstall puts the device copy there, then
            // CreateServiceConfigFile overwrites it with the new settings.
            ProgramConfigFiles.Add(m_sWorkingPath + "Service.Config");

            AppInstaller installer = new AppInstaller("Pelmevia.PackageTracker.Mobile.exe", CABList, DBList, ProgramConfigFiles);

            installer.SourcePath = m_sSourcePath;
            installer.WorkingPath = m_sWorkingPath;
            // These values are passed to the installer exactly as given: the database folder name,
            // the config file name that holds the connection, and the registry key under which the
            // device records the app.
            installer.DBInstallPath = "SDF";
            installer.DBConnectionConfigFile = "Service.Config";
            installer.DeviceAppRootRegKey = "SOFTWARE\\Apps\\Pelmevia Package Tracker";

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The device must be connected before ReadyToInstall, because that step copies a
                // file off the device.
                iRC = installer.ConnectRAPI();

                if (iRC != 0)
                {
                    MessageBox.Show("Your device is not connecting to the computer, please connect your device to the computer and try again.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!ReadyToInstall(installer))
                {
                    string sMessage = "Transactions exist on the mobile device.  Please retrieve back these transactions before you reinstall the application to the mobile device.";

                    MessageBox.Show(sMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return;
                }

                // CreateServiceConfigFile shows its own error message, so a false result simply
                // stops the install here.
                if (CreateServiceConfigFile() == false)
                    return;

                iRC = installer.Install();

                if (iRC == 0)
                {
                    MessageBox.Show("Successfully installed Pelmevia Package Tracker mobile device application.", "Done", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    string sMessage = "Failed to install Pelmevia Package Tracker mobile device application.";

                    // Return code 3 gets a hint to close the program and retry. Every other
                    // nonzero code shows the installer's text as a reason.
                    if (iRC == 3)
                    {
                        sMessage = String.Format("{0} \n\n{1}. Please close the program and try again.", sMessage, installer.GetErrorMessage(iRC));
                    }
                    else
                    {
                        sMessage = String.Format("{0} \n\nReason: {1}", sMessage, installer.GetErrorMessage(iRC));
                    }

                    MessageBox.Show(sMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                
            }
            catch (Exception ex)
            {
                // The message shows the entered URL, the login name, the password only after
                // passing it through Encrypt, and the exception message and stack trace.
                string sMessage = "Exception has occurred. \r\n\r\nService URL: {0}\r\nLogin Name: {1}\r\nPassword:{2} \r\n\r\n{3} \r\n\r\n{4}";

                sMessage = string.Format(sMessage, txtService.Text.Trim(), txtLogin.Text.Trim(), Pelmevia.Utility.PelmeviaCrypt.Encrypt(txtPassword.Text.Trim()), ex.Message, ex.StackTrace);

                MessageBox.Show(sMessage, "Exception Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs even after the early returns above, so the device connection is released
                // and the wait cursor cleared on every path.
                installer.DisconnectRAPI();

                this.Cursor = Cursors.Default;
            }
        }

        //For upgrading if the transaction sdf file has been used after the last download, can't upgrade, ask user to retrieve back their transactions
        private bool ReadyToInstall(AppInstaller installer)
        {
            // Defaults to ready, so a device with no Service.Config, or a config without the
            // IsTransactionSdfDirty element, counts as a fresh install.
            bool bReady = true;

            FileInfo fiConfig = new FileInfo(m_sWorkingPath + "Service.Config");

            if (fiConfig.Exists)
            {
                // Removes any stale local copy first. Without this, a file from an earlier run
                // could be read as if it came from the device.
                fiConfig.Delete();
            }

            string sRemoteInstallPath = installer.GetAppRemoteInstallPath();

            List<string> sFileList = new List<string>();
            sFileList.Add("Service.Config");

            // Copies only Service.Config from the app's install folder on the device into the
            // working folder. If the app is not on the device, no file arrives and the check below
            // is skipped.
            installer.CopyFilesFromDevice(m_sWorkingPath, sRemoteInstallPath, sFileList.ToArray(), true, false);

            FileInfo fiDeviceConfig = new FileInfo(m_sWorkingPath + "Service.Config");

            if (fiDeviceConfig.Exists)
            {
                XElement oXMLConfig = XElement.Load(m_sWorkingPath + "Service.Config");

                if (oXMLConfig.Element("IsTransactionSdfDirty") != null)
                {
                    string sIsTransactionSdfDirty = oXMLConfig.Element("IsTransactionSdfDirty").Value;

                    // Any value other than "false", ignoring case, blocks the install. For
                    // example, "False" passes, while "true" or an empty value fails.
                    if (sIsTransactionSdfDirty.ToLower() != "false")
                    {
                        bReady = false;
                    }
                }
            }

            return bReady;
        }


        /// <summary>
        /// Returns true only when the credentials are confirmed by VerifyServiceConfig and the new
        /// working-folder Service.Config is saved. Any exception is reported here and turns into
        /// false.
        /// </summary>
        private bool CreateServiceConfigFile()
        {
            bool bReady = true;

            try
            {
                string sIPSyncUserLogon = "";
                string sPassword = "";

                // On success the two ref strings hold the logon and password returned by the
                // service's GetIPSyncUser call. These, not the typed values, go into the template
                // branch below.
                bReady = VerifyServiceConfig(ref sIPSyncUserLogon, ref sPassword);

                if (bReady == false)
                    return false;

                FileInfo fiConfig = new FileInfo(m_sWorkingPath + "Service.Config");

                if (fiConfig.Exists)
                {
                    fiConfig.Delete();
                }

                // If a template ships in the source folder, its existing elements are updated and
                // missing elements are not added. Otherwise a minimal file with only the URL,
                // typed login and encrypted password is built.
                if (File.Exists(m_sSourcePath + "Service.Config"))
                {
                    XElement oXMLConfig = XElement.Load(m_sSourcePath + "Service.Config");

                    if (oXMLConfig.Element("ServiceUrl") != null)
                    {
                        oXMLConfig.Element("ServiceUrl").Value = txtService.Text.Trim();
                    }

                    if (oXMLConfig.Element("ServiceLogin") != null)
                    {
                        oXMLConfig.Element("ServiceLogin").Value = sIPSyncUserLogon;
                    }

                    if (oXMLConfig.Element("ServicePassword") != null)
                    {
                        oXMLConfig.Element("ServicePassword").Value = sPassword;
                    }
                    
                    if (oXMLConfig.Element("DataDownloaded") != null)
                    {
                        oXMLConfig.Element("DataDownloaded").Value = "false";
                    }

                    if (oXMLConfig.Element("LastDataDownloadTime") != null)
                    {
                        // The format gives the full month name, the day, the four-digit year, then
                        // 24-hour time followed by the AM/PM designator, so 14:05 becomes
                        // "14:05PM".
                        oXMLConfig.Element("LastDataDownloadTime").Value = string.Format("{0:MMMM d yyyy HH:mmtt}", DateTime.Now);
                    }

                    if (oXMLConfig.Element("TransactionDownloaded") != null)
                    {
                        oXMLConfig.Element("TransactionDownloaded").Value = "false";
                    }

                    if (oXMLConfig.Element("LastTransactionDownlodTime") != null)
                    {
                        oXMLConfig.Element("LastTransactionDownlodTime").Value = string.Format("{0:MMMM d yyyy HH:mmtt}", DateTime.Now);
                    }

                    if (oXMLConfig.Element("IsTransactionSdfDirty") != null)
                    {
                        // Resets the dirty flag that ReadyToInstall checks, so a later reinstall
                        // is not blocked until the device marks it again.
                        oXMLConfig.Element("IsTransactionSdfDirty").Value = "false";
                    }

                    oXMLConfig.Save(m_sWorkingPath + "Service.Config");
                }
                else
                {
                    XElement oXMLConfig = new XElement("PTServiceM",
                                                    new XElement("ServiceUrl", txtService.Text.Trim()),
                                                    new XElement("ServiceLogin", txtLogin.Text.Trim()),
                                                    new XElement("ServicePassword", Pelmevia.Utility.PelmeviaCrypt.Encrypt(txtPassword.Text.Trim())));

                    oXMLConfig.Save(m_sWorkingPath + "Service.Config");
                }
            }
            catch (Exception ex)
            {
                string sMessage = string.Format("Service URL: {0}\r\nLogin Name: {1}\r\nPassword: {2}", txtService.Text.Trim(), txtLogin.Text.Trim(), Pelmevia.Utility.PelmeviaCrypt.Encrypt(txtPassword.Text.Trim()));

                MessageBox.Show(string.Format("Failed to create service configuration file. \r\n\r\n{0} \r\n\r\nReason: {1}", sMessage, ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                bReady = false;
            }

            return bReady;
        }

        /// <summary>
        /// Checks the three fields, logs in to the web service, then fetches the logon details
        /// through the ref parameters. Each failure shows a message, selects the field to correct,
        /// and returns false.
        /// </summary>
        private bool VerifyServiceConfig(ref string sIPSyncUserLogon, ref string sPassword)
        {
            bool bReady = true;

            if (string.IsNullOrEmpty(txtService.Text.Trim()) || string.IsNullOrEmpty(txtLogin.Text.Trim()) || string.IsNullOrEmpty(txtPassword.Text.Trim()))
            {
                bReady = false;

                MessageBox.Show("Please enter service connection information.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                string sMessage = string.Format("Service URL: {0}\r\nLogin Name: {1}\r\nPassword: {2}", txtService.Text.Trim(), txtLogin.Text.Trim(), Pelmevia.Utility.PelmeviaCrypt.Encrypt(txtPassword.Text.Trim()));

                try
                {
                    // The binding is built from the named binding entry in the application's
                    // configuration. If that entry is missing, the constructor throws and the
                    // catch below reports it as a service URL problem.
                    System.ServiceModel.BasicHttpBinding httpBinding = new System.ServiceModel.BasicHttpBinding("BasicHttpBinding_IIPSync");

                    // Uses transport security only when the trimmed URL begins with "https"; any
                    // other URL is sent without security.
                    if (txtService.Text.Trim().StartsWith("https"))
                    {
                        httpBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                    }
                    else
                    {
                        httpBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.None;
                    }

                    System.ServiceModel.EndpointAddress httpEndpointAddress = new System.ServiceModel.EndpointAddress(txtService.Text.Trim());

                    MobileDeviceAppInstaller.PTServiceM.IPSyncClient ptMockClient = new MobileDeviceAppInstaller.PTServiceM.IPSyncClient(httpBinding, httpEndpointAddress);

                    MobileDeviceAppInstaller.PTServiceM.PelmeviaError oServiceError = new MobileDeviceAppInstaller.PTServiceM.PelmeviaError();

                    // A new GUID with its dashes removed gives a 32-character hex id. The same id
                    // is passed to Login and then to GetIPSyncUser.
                    string sConnectionID = Guid.NewGuid().ToString().Replace("-", "");

                    int iRC = ptMockClient.Login(out oServiceError, sConnectionID, txtLogin.Text.Trim(), Pelmevia.Utility.PelmeviaCrypt.Encrypt(txtPassword.Text.Trim()));

                    // Login returns a positive value on success. Zero or a negative value is
                    // treated as bad credentials.
                    if (iRC > 0)
                    {
                        int iValidIPSyncUser = ptMockClient.GetIPSyncUser(out sIPSyncUserLogon, out sPassword, out oServiceError, sConnectionID);

                        // A positive return means the out parameters hold usable logon details.
                        // Otherwise any error text from the service is added to the message.
                        if (iValidIPSyncUser <= 0)
                        {
                            bReady = false;

                            string sErrorMessage = "Failed to retrieve IPSync user logon information. Please contact your system administrator for solution.";

                            if ((oServiceError != null) && (!string.IsNullOrEmpty(oServiceError.ErrorDesc)))
                            {
                                sErrorMessage = string.Format("{0}\r\n\r\n{1}", sErrorMessage, oServiceError.ErrorDesc);
                            }

                            MessageBox.Show(sErrorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            txtLogin.SelectAll();

                            this.ActiveControl = txtLogin;
                        }
                    }
                    else
                    {
                        bReady = false;

                        MessageBox.Show(string.Format("Failed to verify service connection information. Please make sure your login name and password are correct.\r\n\r\n{0}", sMessage), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        txtLogin.SelectAll();

                        this.ActiveControl = txtLogin;
                    }
                }
                catch (Exception ex)
                {
                    string sDetailErrMessage = ex.Message;

                    MessageBox.Show(string.Format("Failed to verify service connection information. Please make sure your service URL is correct and you are allowed to remote access to the service. \r\n\r\n{0} \r\n\r\nDetail Error: {1}", sMessage, sDetailErrMessage), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    txtService.SelectAll();

                    this.ActiveControl = txtService;

                    bReady = false;
                }
            }

            return bReady;
        }

        /// <summary>
        /// Builds the common application data path followed by "PocketPC\", for example "C:\Data"
        /// becomes "C:\Data\PocketPC\". The folder is created if missing.
        /// </summary>
        public string GetDefaultWorkingPath()
        {
            string path = "";

            StringBuilder builder = new StringBuilder(Application.CommonAppDataPath);

            // Appends the separator only when it is missing, so the path never gets a doubled
            // backslash.
            if (!builder.ToString().EndsWith("\\"))
                builder.Append("\\");

            builder.Append("PocketPC\\");

            if (!Directory.Exists(builder.ToString()))
            {
                Directory.CreateDirectory(builder.ToString());

                // The access rule is applied only when this call creates the folder; a folder that
                // already exists keeps its current permissions.
                var security = new System.Security.AccessControl.DirectorySecurity();
                var securityRule = new System.Security.AccessControl.FileSystemAccessRule("Everyone", System.Security.AccessControl.FileSystemRights.FullControl,
                                                                                                      System.Security.AccessControl.InheritanceFlags.ContainerInherit |
                                                                                                      System.Security.AccessControl.InheritanceFlags.ObjectInherit,
                                                                                                      System.Security.AccessControl.PropagationFlags.InheritOnly,
                                                                                                      System.Security.AccessControl.AccessControlType.Allow);
                security.SetAccessRule(securityRule);

                try
                {
                    Directory.SetAccessControl(builder.ToString(), security);
                }
                catch (PlatformNotSupportedException)
                {
                    // Mono has no Windows access lists: the folder keeps its owner's permissions.
                }
            }

            path = builder.ToString();

            return path;
        }

        /// <summary>
        /// Returns the entry executable's folder plus "PocketPC\", for example "C:\App" becomes
        /// "C:\App\PocketPC\". It does not check whether the folder exists.
        /// </summary>
        public string GetDefaultSourcePath()
        {
            string path = "";

            StringBuilder builder = new StringBuilder("");

            builder.Append(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));

            if (!builder.ToString().EndsWith("\\"))
                builder.Append("\\");

            builder.Append("PocketPC");

            // The builder always ends in "PocketPC" at this point, so this check always appends
            // the trailing backslash.
            if (!builder.ToString().EndsWith("\\"))
                builder.Append("\\");

            path = builder.ToString();

            return path;
        }

        #endregion

    }
}
