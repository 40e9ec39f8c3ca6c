/*
 * Drives application startup and shutdown. Launch refuses a second running instance, starts
 * logging, checks the service settings, optionally runs a sync test form, downloads data on first
 * use, opens the database connections and pushes pending transactions before calling StartApp.
 * StartApp shows the logon dialog and then MainForm; when MainForm closes with
 * ShowLogonScreenAfterClose set, it clears the user and calls itself again for the next logon.
 * CloseApp stops the sync objects, closes the database connections, optionally starts a downloaded
 * CAB installer and exits the application.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Microsoft.WindowsMobile.Forms;
using Microsoft.WindowsMobile.Status;
using Microsoft.WindowsCE.Forms;
using Pelmevia.Mobile.Utility;
using Pelmevia.PackageTracker.Mobile.Utility;
using Pelmevia.Utility;
using Pelmevia.IPSyncMobile;
using Pelmevia.Mobile.Resources;

namespace Pelmevia.PackageTracker.Mobile
{
    public class PackageTrackerMobile
    {
        public static void Launch()
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            System.Windows.Forms.Cursor.Show();

            try
            {
                bool launchApp = true;

                //disable launching multiple package tracker at the same time
                if (IsPackageTrackerRunning())
                {
                    launchApp = false;
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    Application.Exit();
                }

                InitializeLogging();

                if (launchApp)
                {
                    // Runs before the IPSyncTest check, so missing-setting messages appear even in
                    // test mode.
                    bool validConfig = ValidateServiceConfile();

                    // Test mode shows only the IPSyncTest dialog and returns without calling
                    // StartApp or CloseApp; an OK result also calls Application.Exit.
                    if (Global.IPSyncTest)
                    {
                        IPSyncTest form = new IPSyncTest();
                        DialogResult result = form.ShowDialog();

                        if (result == DialogResult.OK)
                        {
                            Application.Exit();
                        }

                        return;
                    }

                    if (validConfig)
                    {
                        PTSync.Init();

                        // The initial download happens only when no data has been downloaded yet,
                        // and any result other than Success stops the launch.
                        if (!Global.DataDownloaded)
                        {
                            launchApp = PTSync.GetData(true) == PTSync.GetDataResult.Success;
                        }
                    }
                    else
                    {
                        //invalid config file
                        launchApp = false;
                    }
                }

                // Because of the short-circuit, database connections are opened only when launch
                // checks have passed.
                if (launchApp && WtPpcUtility.InitializeSdfConnections())
                {
                    // Pending transactions are pushed before the logon screen appears.
                    if (PTSync.IsDirtyTransactionFile())
                    {
                        PTSync.PushTransactions();
                    }

                    // Launch application
                    StartApp();
                }
                else
                {
                    //no license or could not initialize db.
                    CloseApp();
                }
            }
            catch (Exception ex)
            {
                WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.PACKAGETRACKER_MOBILE_ERROR_TITLE);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Each logoff calls StartApp again from inside the previous call, so the call stack grows
        /// by one StartApp frame per logoff. Any exception is reported and then closes the app.
        /// </summary>
        private static void StartApp()
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                System.Windows.Forms.Cursor.Show();

                Global.InitDeviceInfo();

                //this is a licensed device. check customer license to see if needed to download data from server
                if (WtPpcUtility.NeedToValidateUserLicense)
                {
                    PTSync.GetDataResult result = PTSync.GetData(true);

                    if (result == PTSync.GetDataResult.Fail)
                    {
                        MessageBox.Show(WtLanguageStrings.USER_LICENSE_INVALID_MUST_DNLD, WtLanguageStrings.PACKAGETRACKER_MOBILE_MAIN_TITLE);
                        CloseApp();
                        return;
                    }
                    else if (result == PTSync.GetDataResult.InstallCAB)
                    {
                        CloseApp();
                        return;
                    }
                }

                LogonForm objLogon = new LogonForm(false);
                bool showMainForm = (objLogon.ShowDialog() == DialogResult.OK);
                if (showMainForm)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    System.Windows.Forms.Cursor.Show();

                    if (WtPpcUtility.UserLoggedOn != null)
                    {
                        MainForm frmMain = new MainForm();
                        frmMain.ShowDialog();

                        // Clears the user and disposes both forms before restarting, so the next
                        // pass starts from the logon dialog with no user set.
                        if (frmMain.ShowLogonScreenAfterClose)
                        {
                            WtPpcUtility.UserLoggedOn = null;
                            frmMain.Dispose();
                            objLogon.Dispose();
                            StartApp(); // logoff
                        }
                        else
                        {
                            CloseApp();
                        }
                    }
                    else
                    {
                        CloseApp();
                    }
                }
                else
                {
                    CloseApp();
                }

            }
            catch (Exception ex)
            {
                WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.PACKAGETRACKER_MOBILE_ERROR_TITLE);
                CloseApp();
            }
        }

        /// <summary>
        /// Shuts down in order: hides the icon, stops whichever sync objects were created, closes
        /// the database connections, starts the CAB installer through the shell if one is pending
        /// and its file exists, then exits. Errors are reported, not rethrown.
        /// </summary>
        public static void CloseApp()
        {
            try
            {
                Global.HidePelmeviaIcon();

                if (PTSync.mobiSync != null)
                {
                    PTSync.mobiSync.Shutdown();
                }

                if (PTSync.opMan != null)
                {
                    PTSync.opMan.ShutDown();
                    // stop IP sync
                }

                // free sdf connection
                WtPpcUtility.CloseSdfConnections();

                if (Global.InstallNewCAB)
                {
                    //update to new version
                    if (File.Exists(WtPpcUtility.PPC_CAB_FILE_PATH))
                    {
                        Process p = new Process();
                        p.StartInfo.FileName = WtPpcUtility.PPC_CAB_FILE_PATH;
                        p.StartInfo.UseShellExecute = true;
                        p.Start();
                    }
                }

                Application.Exit();
            }
            catch (Exception ex)
            {
                WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.PACKAGETRACKER_MOBILE_ERROR_TITLE);
            }
        }

        /// <summary>
        /// Logs into PTMobileLog.txt in the application folder at Verbose level; the start marker
        /// is written at Fatal level.
        /// </summary>
        private static void InitializeLogging()
        {
            PelmeviaLogger.LogFileName = Path.Combine(Global.AppPath, "PTMobileLog.txt");
            PelmeviaLogger.LogLevel = WtLogLevel.Verbose;
            PelmeviaLogger.Log(WtLogLevel.Fatal, "== Start of PackageTrackerMobile ==");
        }

        /// <summary>
        /// Counts processes whose name starts with the app prefix. More than one means another
        /// instance is running, because the current process matches too. If process enumeration
        /// throws, the app is treated as already running and does not launch.
        /// </summary>
        private static bool IsPackageTrackerRunning()
        {
            bool res = false;

            try
            {
                PelmeviaCeProcess[] processes = PelmeviaCeProcess.GetProcesses();
                var processCount = processes.Where(p => p.ProcessName.StartsWith("Pelmevia.PackageTracker")).ToList().Count;

                if (processCount > 1)
                {
                    res = true;
                    MessageBox.Show(
                        WtLanguageStrings.PACKAGETRACKER_MOBILE_ALREADY_RUNNING,
                        WtLanguageStrings.PACKAGETRACKER_MOBILE_PRODUCT_NAME,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception)
            {
                res = true;
            }

            return res;
        }

        /// <summary>
        /// Checks URL, login and password in that order. The first empty or null value shows its
        /// own message and returns false, so at most one message appears per launch.
        /// </summary>
        private static bool ValidateServiceConfile()
        {
            if (String.IsNullOrEmpty(Global.ServiceUrl))
            {
                MessageBox.Show(WtLanguageStrings.PACKAGETRACKER_MOBILE_SERVICECONFIG_NO_URL);
                return false;
            }

            if (String.IsNullOrEmpty(Global.ServiceLogin))
            {
                MessageBox.Show(WtLanguageStrings.PACKAGETRACKER_MOBILE_SERVICECONFIG_NO_LOGIN);
                return false;
            }

            if (String.IsNullOrEmpty(Global.ServicePassword))
            {
                MessageBox.Show(WtLanguageStrings.PACKAGETRACKER_MOBILE_SERVICECONFIG_NO_PASSWORD);
                return false;
            }

            return true;
        }
    }
}
