/*
 * Exercises the device program's jobs end to end against its local databases. Each test starts a
 * DeviceProgram and logs a user on through WtCompanyRules.CheckUser, then drives the same rules
 * classes, forms and PTSync calls a screen would. The helpers share state through WtPpcUtility,
 * namely the transaction connection cnTr and the logged-on user, so StartAs must run before
 * Receive, Scalar or UploadAll. Receive wraps each save in its own transaction, and UploadAll
 * pushes queued transactions and then polls until nothing is left. Prompts are answered and their
 * text recorded through ScreenUser.Answering.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Pelmevia.Generated;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Pelmevia.PackageTracker.Mobile;
using Pelmevia.PackageTracker.Mobile.Common;
using Pelmevia.PackageTracker.Mobile.Rules;
using Pelmevia.PackageTracker.Mobile.Utility;
using Pelmevia.Utility;
using Xunit;

namespace Pelmevia.Tests
{
    /// <summary>
    /// The device program's jobs, each through the rules and sync calls its form makes.
    /// </summary>
    public class DeviceJobTests
    {
        private static object Scalar(string sSql, params object[] values)
        {
            return TestDatabase.Scalar(WtPpcUtility.cnTr, sSql, values);
        }

        /// <summary>
        /// Starts a fresh device program and logs on with the user name as password, encrypted as
        /// CheckUser takes it, so a refused log-on fails the test at once. The caller owns the
        /// returned program and disposes it through a using block.
        /// </summary>
        private static DeviceProgram StartAs(string sUser)
        {
            DeviceProgram device = new DeviceProgram();
            device.Start();
            Assert.True(new WtCompanyRules(0).CheckUser(sUser, PelmeviaCrypt.Encrypt(sUser)));
            return device;
        }

        /// <summary>Saves a package as the Receive form does; returns the rules' result.</summary>
        private static int Receive(WtPackage package, byte[] picture = null)
        {
            // The rules are built for the logged-on user's company, so a user must be logged on
            // before this is called.
            WtPackageRules rules = new WtPackageRules(WtPpcUtility.UserLoggedOn.CompanyID);
            // The package row and the picture share one transaction, so a failed picture insert
            // also takes back the package.
            SqlCeTransaction tran = WtPpcUtility.cnTr.BeginTransaction();
            int nRet = rules.Update(package, tran);
            // The picture is stored only after the package saved, under package.PackageId, which
            // the tests read after Update and never set themselves.
            if (nRet == 0 && picture != null) nRet = rules.InsertPicture(package.PackageId, 0, "camera.jpg", picture, tran);
            // Any nonzero code rolls the whole save back, so a refused package leaves no row
            // behind, and that code is what the test compares.
            if (nRet == 0) tran.Commit(); else tran.Rollback();
            return nRet;
        }

        /// <summary>
        /// The tracking number is 1Z plus twelve upper-case hex digits from a new Guid, so runs
        /// never reuse one and the duplicate check only fires where a test asks for it; the fixed
        /// carrier, recipient, site and location ids are what later asserts rely on.
        /// </summary>
        private static WtPackage NewPackage()
        {
            WtPackage package = new WtPackage();
            package.TrackNumber = "1Z" + Guid.NewGuid().ToString("N").Substring(0, 12).ToUpperInvariant();
            package.CarrierId = 1;
            package.RecipientId = 1;
            package.SiteId = 1;
            package.LocationId = 2;
            return package;
        }

        private static void UploadAll()
        {
            PTSync.PushTransactions();
            DateTime deadline = DateTime.Now.AddSeconds(60);
            while (PTSync.ThereIsDataToBeSynced(WtPpcUtility.cnTr) && DateTime.Now < deadline)
            {
                Application.DoEvents();
                Thread.Sleep(200);
            }
        }

        [Fact]
        public void ReceivedPackageWithCustomFieldAndCameraPictureIsSavedAndUploadedAndDuplicateRefused()
        {
            // The camera dialog below is pointed through CAMERA_FOLDER at a fresh temp folder
            // holding one 8 by 8 PNG, so the capture has a picture to return.
            string sCamera = Path.Combine(Path.GetTempPath(), "camera-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sCamera);
            new Bitmap(8, 8).Save(Path.Combine(sCamera, "shot.png"), System.Drawing.Imaging.ImageFormat.Png);
            Environment.SetEnvironmentVariable("CAMERA_FOLDER", sCamera);
            using (StartAs("clerk"))
            {
                // Custom fields are checked first: the clerk's licence must be professional and
                // definition list 10 must contain usrdeftext1 before that field is filled.
                Assert.True(WtPpcUtility.UserLoggedOn.IsProfessioanl);
                Assert.Contains(new CustomFieldRules().GetCustomFieldDefList(10), d => d.Field == "usrdeftext1");

                Microsoft.WindowsMobile.Forms.CameraCaptureDialog camera = new Microsoft.WindowsMobile.Forms.CameraCaptureDialog { DefaultFileName = "PackagePicture_test.jpg" };
                Assert.Equal(DialogResult.OK, camera.ShowDialog());
                WtPackage package = NewPackage();
                package.Usrdeftext1 = "CC-200";
                // The picture bytes come from whatever file the dialog reports in FileName after
                // returning OK.
                Assert.Equal(0, Receive(package, File.ReadAllBytes(camera.FileName)));

                // One receive must leave exactly one transaction of type 100, one picture row and
                // the custom field value on the package.
                Assert.Equal(1, (int)Scalar("select count(*) from transactions where trans_type = 100 and package_id = @p0", package.PackageId));
                Assert.Equal(1, (int)Scalar("select count(*) from package_picture where package_id = @p0", package.PackageId));
                Assert.Equal("CC-200", Scalar("select usrdeftext1 from package where package_id = @p0", package.PackageId));

                // The second package differs only in the case of its tracking number, so the rules
                // must compare without case to refuse it; Receive then rolls it back.
                WtPackage again = NewPackage();
                again.TrackNumber = package.TrackNumber.ToLowerInvariant();
                Assert.Equal((int)WtPackageRules.ReturnCode.DupTrackNumber, Receive(again));

                // Only the first package was committed, so that is all the upload has to send
                // before the queue reads empty.
                UploadAll();
                Assert.False(PTSync.ThereIsDataToBeSynced(WtPpcUtility.cnTr));
            }
        }

        [Fact]
        public void BarcodeLabelGoesToTheSerialPrinterSetUpForIt()
        {
            // The port is a temp path with a random six-character suffix; LabelPrinter keeps what
            // arrives there in the .txt file beside it, which Received reads.
            string sPort = Path.Combine(Path.GetTempPath(), "ttyLABEL-" + Guid.NewGuid().ToString("N").Substring(0, 6));
            string sReceived = sPort + ".txt";
            using (LabelPrinter printer = new LabelPrinter(sPort, sReceived))
            {
                // Deleting the config first makes availability go from false to true only because
                // of the port saved here.
                File.Delete(WtPrinterCommand.ConfigFile);
                Assert.False(WtPrinterCommand.PrinterConfigAvailable());
                WtPrinterCommand.PortName = sPort;
                WtPrinterCommand.SaveConfig();
                Assert.True(WtPrinterCommand.PrinterConfigAvailable());

                // As Receive.PrintLabel does it.
                Assert.True(WtPrinterCommand.ConnectPrinter() > 0);
                WtPrinterZPLTemplate zpl = new WtPrinterZPLTemplate();
                zpl.PrintTemplateFile = WtPrinterZPLTemplate.ITEMLABELTEMPLATEFILE;
                zpl.LoadTemplate();
                zpl.Reload();
                zpl.SetValue("#TRACKINGNUMBER#", "1Z4711");
                // The filled template is sent with its own length and must reach the port before
                // DisconnectPrinter so that Received sees it.
                WtPrinterCommand.PrintWString(zpl.GetString(), zpl.GetString().Length);
                WtPrinterCommand.DisconnectPrinter();

                // The tracking number has to arrive as the field that closes the label.
                Assert.Contains("^FD1Z4711^XZ", printer.Received());
            }
            // The add-transaction label has a file of its own; without it, its built-in template.
            WtPrinterZPLTemplate tranLabel = new WtPrinterZPLTemplate();
            // No printer connection is needed here; the test only fills the template and checks
            // the resulting string.
            tranLabel.PrintTemplateFile = WtPrinterZPLTemplate.ADDTRANLABELTEMPLATEFILE;
            tranLabel.LoadTemplate();
            tranLabel.SetValue("#ITEMNUMBER#", "1Z4711");
            Assert.Contains("^FD>:1Z4711^FS", tranLabel.GetString());
            // The config is removed again so that later tests start with no printer set up.
            File.Delete(WtPrinterCommand.ConfigFile);
        }

        [Fact]
        public void PackageListFindsThePackageAndDetailShowsItsHistory()
        {
            using (StartAs("clerk"))
            {
                WtPackage package = NewPackage();
                Assert.Equal(0, Receive(package));
                WtPackageRules rules = new WtPackageRules(WtPpcUtility.UserLoggedOn.CompanyID);
                // Single fails the test on zero or several matches, which the unique tracking
                // number rules out; the recipient's first name comes from recipient 1 set by
                // NewPackage.
                Package found = rules.SearchPackages(package.TrackNumber, false).Single();
                Assert.Equal("Ann", found.FirstName);
                // The received list joins the transactions, which have the same column names.
                Assert.Contains(rules.SearchPackages(package.TrackNumber, true), p => p.PackageId == package.PackageId);

                // IncludeTransactions must be set before LoadPackage for Transactions to be
                // filled; a package just received has one, with status 100.
                rules.IncludeTransactions = true;
                Package detail = rules.LoadPackage(found.PackageId);
                // Location 2 from NewPackage is expected to load as BA.
                Assert.Equal("BA", detail.Location);
                Assert.Equal(100, detail.Transactions.Single().StatusId);
            }
        }

        [Fact]
        public void EnrouteHoldAndDeliverWriteStatusTransactionsAndNotes()
        {
            using (StartAs("admin"))
            {
                WtPackage package = NewPackage();
                Assert.Equal(0, Receive(package));
                // The packages a job acts on are passed as id and tracking number pairs.
                List<WtDualObject> chosen = new List<WtDualObject> { new WtDualObject(package.PackageId, package.TrackNumber) };
                WtTransactionRules rules = new WtTransactionRules(WtPpcUtility.UserLoggedOn.CompanyID);

                // Enroute on its screen: a tracking number no package has is refused there, the package's is added.
                using (TransactionBaseForm form = new TransactionBaseForm(PackageStatus.Enroute))
                {
                    // Showing the form creates its controls; the test takes the first text box as
                    // the tracking number and the second as the note.
                    form.Show();
                    TextBox[] boxes = form.Controls.OfType<TextBox>().ToArray();
                    Button add = form.Controls.OfType<Button>().Single(b => b.Text == "Add");
                    boxes[0].Text = "NOPE123";
                    // The click is made inside Answering so the refusal's message box is answered
                    // and its text can be read from Messages.
                    ScreenUser.Answering(() => { add.PerformClick(); return 0; });
                    Assert.Contains("A Package with this Tracking No. was not found.", ScreenUser.Messages);
                    boxes[0].Text = package.TrackNumber;
                    add.PerformClick();
                    boxes[1].Text = "on the cart";
                    // OK applies the job to the listed packages with the note;
                    // TransactionHasBeenDone confirms that step ran before the form is disposed.
                    form.Controls.OfType<Button>().Single(b => b.Text == WtLanguageStrings.OK_BUTTON).PerformClick();
                    Assert.True(form.TransactionHasBeenDone);
                }
                // The stored status is 200 after the Enroute form and 300 after hold; the empty
                // string passes no note to SetPackagesToHold.
                Assert.Equal(200, (int)Scalar("select package_status_id from package where package_id = @p0", package.PackageId));
                Assert.Equal(0, rules.SetPackagesToHold(chosen, string.Empty));
                Assert.Equal(300, (int)Scalar("select package_status_id from package where package_id = @p0", package.PackageId));

                // The note typed on the form must be linked through transaction_to_note to exactly
                // one transaction of this package.
                Assert.Equal(1, (int)Scalar("select count(*) from transactions t, transaction_to_note tn, notes n where t.transaction_id = tn.transaction_id and tn.note_id = n.note_id and n.note_text = 'on the cart' and t.package_id = @p0", package.PackageId));
                UploadAll();
                Assert.False(PTSync.ThereIsDataToBeSynced(WtPpcUtility.cnTr));
            }
        }

        [Fact]
        public void DeliveryByRouteStoresTheSignatureAndLinksItToTheDelivery()
        {
            using (StartAs("admin"))
            {
                WtPackage package = NewPackage();
                package.LocationId = 3;
                Assert.Equal(0, Receive(package));
                WtTransactionRules rules = new WtTransactionRules(WtPpcUtility.UserLoggedOn.CompanyID);
                // The package is set enroute before the wizard steps, with no note.
                Assert.Equal(0, rules.SetPackagesEnroute(new List<WtDualObject> { new WtDualObject(package.PackageId, package.TrackNumber) }, string.Empty));

                // DeliveryWizard: the route, its stop, the packages there.
                WtDualObject route = new WtRouteRules(WtPpcUtility.UserLoggedOn.CompanyID).GetRoutes().Single(r => r.Name == "Morning Route");
                // Each lookup uses Single, so the route name and location 3 must each match
                // exactly one row.
                RouteStopInfo stop = new WtRouteRules(WtPpcUtility.UserLoggedOn.CompanyID).GetRouteStops(route.Id).Single(s => s.LocationId == 3);
                List<PackageRecipient> atStop = new WtPackageRules(WtPpcUtility.UserLoggedOn.CompanyID).GetPackagesAtLocation(stop.LocationId);
                Assert.Contains(atStop, p => p.PackageId == package.PackageId);

                // TransactionBaseForm with the captured signature: SignatureCapture.Save stores the pad as temporary.
                using (Panel pad = new Panel { Size = new Size(232, 58) })
                {
                    // The capture control is built on a 232 by 58 panel.
                    SignatureCapture signature = new SignatureCapture(pad);
                    // A mouse moved across the pad draws only while its button is down.
                    Control surface = signature.Controls.Find("pictureBoxSignature", true)[0];
                    // OnMouseMove is protected, so reflection calls it on the drawing surface; the
                    // pass with no button must leave IsSignatureDrawn false and the pass with Left
                    // must set it, which holds only in this order.
                    MethodInfo move = typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance);
                    foreach (MouseButtons button in new[] { MouseButtons.None, MouseButtons.Left })
                    {
                        move.Invoke(surface, new object[] { new MouseEventArgs(button, 0, 10, 10, 0) });
                        move.Invoke(surface, new object[] { new MouseEventArgs(button, 0, 40, 30, 0) });
                        Assert.Equal(button == MouseButtons.Left, signature.IsSignatureDrawn);
                    }
                    // A non-negative result counts as success; the delivery call below is expected
                    // to link the saved signature to its transaction.
                    Assert.True(signature.Save(true) >= 0);
                }
                // Every package at the stop is delivered, not only this one, with the signer's
                // name.
                Assert.Equal(0, rules.SetPackagesDelivered(atStop.Select(p => new WtDualObject(p.PackageId, p.TrackNumber)).ToList(), string.Empty, "Bob Ray"));

                // The transaction of type 400 for this package is the one whose signature is
                // looked up, and its stored signer must match the name given above.
                int nTransactionId = (int)Scalar("select transaction_id from transactions where trans_type = 400 and package_id = @p0", package.PackageId);
                int nSignatureId = new WtSignatureRules(WtPpcUtility.UserLoggedOn.CompanyID).DoesTransactionHaveSignature(nTransactionId);
                Assert.NotEqual(0, nSignatureId);
                Assert.NotEmpty(new WtSignatureRules(WtPpcUtility.UserLoggedOn.CompanyID).GetSignature(nSignatureId));
                Assert.Equal("Bob Ray", Scalar("select signed_by from signature where signature_id = @p0", nSignatureId));
            }
        }

        [Fact]
        public void PackageRulesRefuseDeliveryWithoutSignatureAndStatusChangesTheUserMayNotMake()
        {
            using (StartAs("courier"))
            {
                WtPackage package = NewPackage();
                Assert.Equal(0, Receive(package));

                // Each bare package carries only the id, tracking number and a new status, and
                // goes through Receive so that every refusal is rolled back.
                WtPackage delivered = new WtPackage();
                delivered.PackageId = package.PackageId;
                delivered.TrackNumber = package.TrackNumber;
                delivered.PackageStatusId = (int)PackageStatus.delivered;
                // SignatureRequired is compared as it stands, without the enum cast used for the
                // other return codes.
                Assert.Equal(WtPackageRules.SignatureRequired, Receive(delivered));

                WtPackage held = new WtPackage();
                held.PackageId = package.PackageId;
                held.TrackNumber = package.TrackNumber;
                held.PackageStatusId = (int)PackageStatus.hold;
                // The courier may not set hold, and after both refusals the stored status is still
                // 100 from the receive.
                Assert.Equal((int)WtPackageRules.ReturnCode.PackageStatusNotAllowed, Receive(held));
                Assert.Equal(100, (int)Scalar("select package_status_id from package where package_id = @p0", package.PackageId));
            }
        }

        [Fact]
        public void RecipientIsAddedAndEditedAndADuplicateNameOrEmailRefused()
        {
            using (StartAs("clerk"))
            {
                WtRecipientRules rules = new WtRecipientRules(WtPpcUtility.UserLoggedOn.CompanyID);
                WtRecipient added = new WtRecipient();
                added.FirstName = "Eve";
                added.LastName = "Stone";
                added.Department = "Sales";
                // Validation runs before Update; Update fills RecipientId, which the lookups below
                // use.
                Assert.Equal(0, rules.ValidateGeneralData(added));
                Assert.Equal(0, rules.Update(added));

                WtRecipient twin = new WtRecipient();
                twin.FirstName = "Eve";
                twin.LastName = "Stone";
                twin.Department = "Sales";
                // A recipient with the same first name, last name and department is refused as
                // existing, and one whose only field is an email already in use is refused for the
                // email.
                Assert.Equal(WtRulesResultCodes.RecipientExisted, rules.ValidateGeneralData(twin));
                WtRecipient sameEmail = new WtRecipient();
                sameEmail.Email = "ann.lee@example.org";
                Assert.Equal(WtRulesResultCodes.RecipientEmailExisted, rules.ValidateGeneralData(sameEmail));

                WtRecipient edit = rules.GetRecipient(added.RecipientId);
                edit.Email = "eve.stone@example.org";
                Assert.Equal(0, rules.Update(edit));
                Assert.Equal("eve.stone@example.org", rules.GetRecipient(added.RecipientId).Email);
                // The email edit must leave one edit_value row under the recipient's id.
                Assert.Equal(1, (int)Scalar("select count(*) from edit_value where record_id = @p0", added.RecipientId));
            }
        }

        [Fact]
        public void OldVersionIsOfferedTheUpgradeAndItsCabIsDownloaded()
        {
            // The upgrade server reports 9.0, and the cab is deleted first so that File.Exists can
            // only pass if it was downloaded.
            TestServer.EnsureRunning(TestServer.UpgradeUrl, "9.0");
            string sCab = WtPpcUtility.PPC_CAB_FILE_PATH;
            File.Delete(sCab);
            using (DeviceProgram device = new DeviceProgram(new XElement("ServiceUrl", TestServer.UpgradeUrl)))
            {
                try
                {
                    PTSync.Init();
                    // GetData runs with the upgrade question answered; on any result but
                    // InstallCAB the assert message lists the recorded prompts.
                    PTSync.GetDataResult result = ScreenUser.Answering(() => PTSync.GetData(true));
                    Assert.True(result == PTSync.GetDataResult.InstallCAB, result + ": " + string.Join(" / ", ScreenUser.Messages));
                    Assert.Contains(WtLanguageStrings.MOBILE_UPGRADE_AVAILABLE_ASK_UPGRADE.Trim(), ScreenUser.Messages);
                    Assert.True(Global.InstallNewCAB);
                    Assert.True(File.Exists(sCab));
                }
                finally
                {
                    // The finally clears the install flag and the cab even when an assert fails,
                    // so later tests see no pending install.
                    Global.InstallNewCAB = false;
                    File.Delete(sCab);
                }
            }
        }

        [Fact]
        public void AboutShowsTheLicenceAndDeviceInfoTheMachinesValues()
        {
            using (StartAs("clerk"))
            {
                Assert.Equal("Professional", Global.LicenseName);
                // The professional licence is expected to cover four users.
                Assert.Equal(4, new WtCompanyRules(WtPpcUtility.UserLoggedOn.CompanyID).GetLicensedUsers());
                // The device name is compared without regard to case.
                Assert.Equal(Environment.MachineName, Global.DeviceName, StringComparer.OrdinalIgnoreCase);
                // The preset id of the device id is the machine's id.
                Assert.StartsWith(File.ReadAllText("/etc/machine-id").Trim().ToUpperInvariant() + "-", DeviceInfo.GetDeviceID());
            }
        }

        [Fact]
        public void SyncTestModeConnectsAndDownloads()
        {
            // IPSyncTest in the program's config turns on the test mode that the form below needs.
            using (new DeviceProgram(new XElement("IPSyncTest", "true")))
            {
                Assert.True(Global.IPSyncTest);
                IPSyncTest form = new IPSyncTest();
                form.Show();
                Button run = form.Controls.OfType<Button>().First(b => b.Text == "Run Test");
                // Run Test is clicked with prompts answered; the form's single text box reports
                // the outcome.
                ScreenUser.Answering(() => { run.PerformClick(); return 0; });
                TextBox result = form.Controls.OfType<TextBox>().Single();
                Assert.True(result.Text.Contains("Connected and downloaded"), result.Text);
            }
        }

        [Fact]
        public void DeviceOutsideTheUserLicenceIsLockedOutAndForcedToDownloadAtNextStart()
        {
            string sData, sTr;
            // A licensed device first creates the two databases, and their paths are kept after it
            // is disposed so that device2 can start from copies.
            using (DeviceProgram licensed = new DeviceProgram())
            {
                licensed.Start();
                sData = Path.Combine(licensed.Folder, "PackageTrackerData.sdf");
                sTr = Path.Combine(licensed.Folder, "PackageTrackerTr.sdf");
            }
            // The same databases on device2, which the company's licence does not cover.
            using (DeviceProgram device = new DeviceProgram(new XElement("ServiceLogin", "device2"), new XElement("ServicePassword", PelmeviaCrypt.Encrypt("sync2")), new XElement("DataDownloaded", "true")))
            {
                // The copies must be in place before Start, so device2 opens data already
                // downloaded, as its DataDownloaded setting says.
                File.Copy(sData, Path.Combine(device.Folder, "PackageTrackerData.sdf"));
                File.Copy(sTr, Path.Combine(device.Folder, "PackageTrackerTr.sdf"));
                device.Start();
                Assert.True(new WtCompanyRules(0).CheckUser("clerk", PelmeviaCrypt.Encrypt("clerk")));
                WtPackage package = NewPackage();
                Assert.Equal(0, Receive(package));

                // The push runs with prompts answered and then polls for up to 30 seconds, pumping
                // messages, until the licence is flagged as needing validation.
                ScreenUser.Answering(() =>
                {
                    PTSync.PushTransactions();
                    DateTime deadline = DateTime.Now.AddSeconds(30);
                    while (!WtPpcUtility.NeedToValidateUserLicense && DateTime.Now < deadline)
                    {
                        Application.DoEvents();
                        Thread.Sleep(100);
                    }
                    return 0;
                });
                Assert.True(WtPpcUtility.NeedToValidateUserLicense);

                // Next start: the download it forces is refused too, so the program ends.
                device.Dispose();
                // The flag is set before the next start so that it forces a download; device2 is
                // refused that as well, and the launcher's output must show the must-download
                // message.
                WtPpcUtility.NeedToValidateUserLicense = true;
                Assert.Contains(WtLanguageStrings.USER_LICENSE_INVALID_MUST_DNLD, DeviceStartTests.Launcher.Start());
            }
        }
    }
}
