/*
 * Exercises the device program end to end. Each test builds a DeviceProgram in a using block and
 * starts it, then checks the databases, logon rules, upload queue or service settings through the
 * program's static state (Global, WtPpcUtility, PTSync). Calls that may show dialogs run inside
 * ScreenUser.Answering, which answers the dialogs and keeps their text. The nested Launcher runs
 * the program's launch in a separate application domain and hands back the messages it showed.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Pelmevia.Generated;
using Pelmevia.Mobile.Resources;
using Pelmevia.PackageTracker.Mobile;
using Pelmevia.PackageTracker.Mobile.Rules;
using Pelmevia.PackageTracker.Mobile.Utility;
using Pelmevia.Utility;
using Xunit;

namespace Pelmevia.Tests
{
    public class DeviceStartTests
    {
        [Fact]
        public void StartWithoutDataDownloadsBothDatabasesAndDownloadDataReplacesThem()
        {
            using (DeviceProgram device = new DeviceProgram())
            {
                device.Start();
                Assert.True(Global.DataDownloaded);
                // The data database must hold exactly four users. In the transaction database only
                // recipients with a positive recipient_id are counted, and at least two are
                // required.
                Assert.Equal(4, (int)TestDatabase.Scalar(WtPpcUtility.cnData, "select count(*) from users"));
                Assert.True((int)TestDatabase.Scalar(WtPpcUtility.cnTr, "select count(*) from recipient where recipient_id > 0") >= 2);

                // Tools > Download Data brings the server's data back over local changes.
                TestDatabase.Scalar(WtPpcUtility.cnData, "delete from carrier");
                Assert.Equal(PTSync.GetDataResult.Success, ScreenUser.Answering(() => PTSync.GetData(false)));
                Assert.Equal(3, (int)TestDatabase.Scalar(WtPpcUtility.cnData, "select count(*) from carrier"));
            }
        }

        [Fact]
        public void LogOnNeedsTheRightPasswordAndTheMobilityPrivilege()
        {
            using (DeviceProgram device = new DeviceProgram())
            {
                device.Start();
                WtCompanyRules rules = new WtCompanyRules(0);
                // CheckUser takes the password already encrypted with PelmeviaCrypt, so the plain
                // text is encrypted first. The next line reads WtPpcUtility.UserLoggedOn, which
                // the test expects this successful check to have set.
                Assert.True(rules.CheckUser("clerk", PelmeviaCrypt.Encrypt("clerk")));
                Assert.True(WtPpcUtility.UserLoggedOn.CanMobileLogin);
                Assert.False(rules.CheckUser("clerk", PelmeviaCrypt.Encrypt("wrong")));
                // desk's group has no mobility or admin privilege.
                Assert.False(rules.CheckUser("desk", PelmeviaCrypt.Encrypt("desk")));
            }
        }

        [Fact]
        public void ChangeSavedOnTheDeviceIsUploadedAndItsEditStatusCleared()
        {
            using (DeviceProgram device = new DeviceProgram())
            {
                device.Start();
                Assert.True(new WtCompanyRules(0).CheckUser("clerk", PelmeviaCrypt.Encrypt("clerk")));

                WtPackage package = new WtPackage();
                package.TrackNumber = "UP" + Guid.NewGuid().ToString("N").Substring(0, 10);
                package.RecipientId = 1;
                // The package is written inside a transaction on the transaction database and
                // committed before the pending-data check. The test expects Update to return 0.
                SqlCeTransaction tran = WtPpcUtility.cnTr.BeginTransaction();
                Assert.Equal(0, new WtPackageRules(WtPpcUtility.UserLoggedOn.CompanyID).Update(package, tran));
                tran.Commit();
                Assert.True(PTSync.ThereIsDataToBeSynced(WtPpcUtility.cnTr));

                // The loop waits for the push to finish. It polls every 200 ms for up to 60
                // seconds and pumps Windows Forms messages with DoEvents, so that work posted to
                // this thread can run meanwhile.
                PTSync.PushTransactions();
                DateTime deadline = DateTime.Now.AddSeconds(60);
                while (PTSync.ThereIsDataToBeSynced(WtPpcUtility.cnTr) && DateTime.Now < deadline)
                {
                    Application.DoEvents();
                    Thread.Sleep(200);
                }
                Assert.False(PTSync.ThereIsDataToBeSynced(WtPpcUtility.cnTr));
            }
        }

        [Fact]
        public void ProcessesAreListedByTheProgramTheyRun()
        {
            // The single-instance check counts the device program's processes by name; under Mono
            // each program's process is Mono's own, so the IPSync stand-in stands for such a program.
            TestServer.EnsureRunning();
            Assert.Contains(PelmeviaCeProcess.GetProcesses(), p => p.ProcessName == "IPSyncServer");
        }

        [Fact]
        public void ServiceConfigDefaultsAndMinimums()
        {
            using (new DeviceProgram())
            {
                // Without an overriding element the timeout is 100. A configured 5 comes back as
                // 20, so a smaller value is raised to that minimum.
                Assert.Equal(100, Global.ServiceTimeout);
            }
            using (new DeviceProgram(new XElement("ServiceTimeout", "5")))
            {
                Assert.Equal(20, Global.ServiceTimeout);
            }
        }

        [Fact]
        public void ServiceConfigWithoutServiceUrlShowsItsMessageAndTheProgramEnds()
        {
            using (DeviceProgram device = new DeviceProgram(new XElement("ServiceUrl")))
            {
                // Here ServiceUrl is present but empty. The shown messages must include the no-URL
                // text, and no data database may appear in the device folder.
                Assert.Contains(WtLanguageStrings.PACKAGETRACKER_MOBILE_SERVICECONFIG_NO_URL, Launcher.Start());
                Assert.False(File.Exists(Path.Combine(device.Folder, "PackageTrackerData.sdf")));
            }
        }

        public class Launcher : MarshalByRefObject
        {
            /// <summary>
            /// Starts the program in a fresh application domain, as it starts in a process of its
            /// own (its end calls Application.Exit); returns the messages it showed.
            /// </summary>
            public static string[] Start()
            {
                // Not unloaded, as the installer's domains (InstallerTests.Install) are not.
                AppDomain domain = AppDomain.CreateDomain("device", null, AppDomain.CurrentDomain.SetupInformation);
                // Launcher derives from MarshalByRefObject, so CreateInstanceAndUnwrap returns a
                // proxy. Launch then runs inside the new domain, and only the string array crosses
                // back.
                return ((Launcher)domain.CreateInstanceAndUnwrap(typeof(Launcher).Assembly.FullName, typeof(Launcher).FullName)).Launch();
            }

            /// <summary>Starts the program; returns the messages it showed.</summary>
            public string[] Launch()
            {
                // Launch returns nothing, so the lambda returns 0 to fit Answering's Func<T>.
                // Static fields belong to each application domain, so Messages here holds only
                // what this launch showed.
                ScreenUser.Answering(() => { PackageTrackerMobile.Launch(); return 0; });
                return ScreenUser.Messages.ToArray();
            }
        }
    }
}
