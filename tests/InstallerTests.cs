using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Pelmevia.PackageTracker.MobileInstaller;
using Xunit;

namespace Pelmevia.Tests
{
    /// <summary>
    /// The desktop installer's Install Program, through its main form's own steps, against the
    /// IPSync stand-in and a stand-in device folder.
    /// </summary>
    public class InstallerTests
    {
        private const string ProgramFolder = "Program Files/Pelmevia.PackageTracker.Mobile";

        private static string NewDevice()
        {
            string sDevice = Path.Combine(Path.GetTempPath(), "device-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sDevice);
            Environment.SetEnvironmentVariable("RAPI_DEVICE", sDevice);
            return sDevice;
        }

        /// <summary>
        /// Types the service and login into the installer and clicks Install Program. It runs in an
        /// application domain of its own, as the installer runs in a process of its own: once the
        /// device program's SOAP client has run in a process, Mono no longer reads the WCF binding
        /// from the process's config file.
        /// </summary>
        private static void Install(string sLogin, string sPassword)
        {
            TestServer.EnsureRunning();
            AppDomainSetup setup = new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile
            };
            AppDomain domain = AppDomain.CreateDomain("installer", null, setup);
            try
            {
                InstallerRun run = (InstallerRun)domain.CreateInstanceAndUnwrap(typeof(InstallerRun).Assembly.FullName, typeof(InstallerRun).FullName);
                ScreenUser.Messages.Clear();
                ScreenUser.Messages.AddRange(run.Install(TestServer.Url, sLogin, sPassword));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        public class InstallerRun : MarshalByRefObject
        {
            public string[] Install(string sUrl, string sLogin, string sPassword)
            {
                MainForm form = new MainForm();
                Type type = typeof(MainForm);
                BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                // As the form's Load does; the files to install lie beside the installer, here the test's folder.
                type.GetField("m_sWorkingPath", flags).SetValue(form, form.GetDefaultWorkingPath());
                type.GetField("m_sSourcePath", flags).SetValue(form, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PocketPC") + "\\");
                ((TextBox)type.GetField("txtService", flags).GetValue(form)).Text = sUrl;
                ((TextBox)type.GetField("txtLogin", flags).GetValue(form)).Text = sLogin;
                ((TextBox)type.GetField("txtPassword", flags).GetValue(form)).Text = sPassword;
                ScreenUser.Answering(() => type.GetMethod("btnInstallAll_Click", flags).Invoke(form, new object[] { null, EventArgs.Empty }));
                form.Dispose();
                return ScreenUser.Messages.ToArray();
            }
        }

        [Fact]
        public void ValidServerLoginInstallsProgramDatabasesAndServiceConfig()
        {
            string sDevice = NewDevice();
            Install("admin", "admin");

            Assert.True(ScreenUser.Messages.Contains("Successfully installed Pelmevia Package Tracker mobile device application."), string.Join(" / ", ScreenUser.Messages));
            string sProgram = Path.Combine(sDevice, ProgramFolder);
            Assert.True(File.Exists(Path.Combine(sProgram, "Pelmevia.PackageTracker.Mobile.exe")));
            Assert.True(File.Exists(Path.Combine(sProgram, "SDF", "PackageTrackerData.sdf")));
            XElement config = XElement.Load(Path.Combine(sProgram, "Service.Config"));
            Assert.Equal(TestServer.Url, (string)config.Element("ServiceUrl"));
            Assert.Equal("device1", (string)config.Element("ServiceLogin"));
            Assert.Equal(Pelmevia.Utility.PelmeviaCrypt.Encrypt("sync1"), (string)config.Element("ServicePassword"));
            Assert.Equal("\\Program Files\\Pelmevia.PackageTracker.Mobile\\SDF\\PackageTrackerTr.sdf", (string)config.Element("SDF").Element("PackageTrackerTr"));
        }

        [Fact]
        public void WrongServerLoginIsRefused()
        {
            string sDevice = NewDevice();
            Install("admin", "wrong");

            Assert.Contains(ScreenUser.Messages, m => m.StartsWith("Failed to verify service connection information. Please make sure your login name and password are correct."));
            Assert.False(Directory.Exists(Path.Combine(sDevice, ProgramFolder)));
        }

        [Fact]
        public void DeviceStillHoldingTransactionsIsRefused()
        {
            string sDevice = NewDevice();
            Directory.CreateDirectory(Path.Combine(sDevice, ProgramFolder));
            new XElement("PTServiceM", new XElement("IsTransactionSdfDirty", "true")).Save(Path.Combine(sDevice, ProgramFolder, "Service.Config"));
            Install("admin", "admin");

            Assert.Contains("Transactions exist on the mobile device.  Please retrieve back these transactions before you reinstall the application to the mobile device.", ScreenUser.Messages);
            Assert.False(File.Exists(Path.Combine(sDevice, ProgramFolder, "Pelmevia.PackageTracker.Mobile.exe")));
        }
    }
}
