/*
 * Runs a one-shot check of the sync service from the device. The constructor shows the configured
 * service URL and login in a read-only box. btnRun_Click copies the Global service settings into
 * an IPSyncMobileConfiguration and runs two operations through a synchronous manager: first a
 * connect, then a download into IPSyncTest.sdf under Global.SDFPath. It then appends either every
 * reported error or the downloaded size and MD5 to the box. Each run adds to the box, so the
 * results of earlier runs stay visible.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Pelmevia.IPSyncMobile;
using Pelmevia.IPSyncMobile.IPSyncService;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;

namespace Pelmevia.PackageTracker.Mobile
{
    /// <summary>
    /// Sync test mode (IPSyncTest in Service.Config): connects to the service with the configured
    /// login and downloads the data file to a test file, then shows what came back.
    /// </summary>
    public class IPSyncTest : Form
    {
        private TextBox txtResult;
        private Button btnRun, btnClose;

        public IPSyncTest()
        {
            Text = "IPSync Test";
            WtMobileUtility.InitializeForm(this);
            // Multiline with a vertical scroll bar, because every run appends more lines and the
            // text can outgrow the 244-pixel height.
            txtResult = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Location = new Point(4, 4), Size = new Size(228, 244) };
            btnRun = new Button { Text = "Run Test", Location = new Point(80, 254), Size = new Size(72, 24) };
            // A button with DialogResult set closes a modally shown form with OK when clicked, so
            // no click handler is needed.
            btnClose = new Button { Text = WtLanguageStrings.CLOSE_BUTTON, Location = new Point(160, 254), Size = new Size(72, 24), DialogResult = DialogResult.OK };
            btnRun.Click += new EventHandler(btnRun_Click);
            Controls.AddRange(new Control[] { txtResult, btnRun, btnClose });
            // Only the URL and login are shown; the password is passed to the configuration in
            // btnRun_Click but is never displayed.
            txtResult.Text = "Service: " + Global.ServiceUrl + "\r\nLogin: " + Global.ServiceLogin;
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            // Fixed name, so each run overwrites the target of the previous run. Only the success
            // branch below deletes it.
            string sTestFile = Path.Combine(Global.SDFPath, "IPSyncTest.sdf");
            IPSyncMobileConfiguration config = new IPSyncMobileConfiguration();
            config.ServiceURL = Global.ServiceUrl;
            config.ServiceLogin = Global.ServiceLogin;
            config.ServicePassword = Global.ServicePassword;
            config.ServiceTimeout = Global.ServiceTimeout;
            config.ThreadLoopWait = 200;
            IPSyncMobileSynchronousOperationManager opMan = new IPSyncMobileSynchronousOperationManager(config);
            opMan.Title = Text;

            IPSyncOperation connect = new IPSyncOperation();
            // Connect is queued first; the manager runs the list in order, so the download below
            // can use the connection it opens.
            connect.Command = (int)IPSyncMobile.IPSyncMobile.IPSyncInternalFunc.ConnectService;
            connect.CommandSpecified = true;
            connect.OperationName = WtLanguageStrings.IPSYNC_PROGRESS_CONNECTING;
            IPSyncOperation download = new IPSyncOperation();
            download.Command = (int)PTSync.PTCommands.GET_DATA;
            download.CommandSpecified = true;
            download.DataTransferDirection = IPSyncOperationIPSyncDataTransferDirection.Incomming;
            download.DataTransferDirectionSpecified = true;
            download.DeviceFileName = sTestFile;
            // The client version goes to the service as the command bytes of the download request.
            download.InCommandBytes = Global.Version;
            download.OperationName = WtLanguageStrings.IPSYNC_DOWNLOAD_DATA_FILE;
            // Blocks until both operations finish or fail; the results are read afterwards from
            // HasErrors and OperationResult.
            opMan.DoOperation(new List<IPSyncOperation> { connect, download });

            if (opMan.HasErrors())
            {
                foreach (PelmeviaError error in opMan.OperationResult.ErrorList)
                {
                    // With ErrorCodeSpecified true, code 5 and description "Timeout" give "Error
                    // 5: Timeout". Without a code, the same error gives "Error : Timeout".
                    txtResult.Text += "\r\nError " + (error.ErrorCodeSpecified ? error.ErrorCode + ": " : ": ") + error.ErrorDesc;
                }
            }
            else
            {
                // The length is read before File.Delete on the next line; in the opposite order
                // FileInfo.Length would throw FileNotFoundException.
                txtResult.Text += string.Format("\r\nConnected and downloaded {0} bytes (MD5 {1}).", new FileInfo(sTestFile).Length, opMan.OperationResult.ServiceFileMD5);
                File.Delete(sTestFile);
            }
            // Reached after both branches, so the manager is shut down whether or not errors were
            // reported.
            opMan.ShutDown();
        }
    }
}
