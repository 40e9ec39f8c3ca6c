using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
        /// Starts the installer and, once its form shows, types the service and login and clicks
        /// Install Program once for each password. It runs in an application domain of its own, as
        /// the installer runs in a process of its own: once the device program's SOAP client has
        /// run in a process, Mono no longer reads the WCF binding from the process's config file.
        /// Returns the type of the synchronization context the form's thread had, if any.
        /// </summary>
        private static string Install(string sLogin, params string[] passwords)
        {
            TestServer.EnsureRunning();
            AppDomainSetup setup = new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile
            };
            // Not unloaded: WinForms hands Xlib, for the whole process, an error handler in the
            // domain that last started it, and an X error after the unload would run freed code.
            AppDomain domain = AppDomain.CreateDomain("installer", null, setup);
            InstallerRun run = (InstallerRun)domain.CreateInstanceAndUnwrap(typeof(InstallerRun).Assembly.FullName, typeof(InstallerRun).FullName);
            ScreenUser.Messages.Clear();
            ScreenUser.Messages.AddRange(run.Install(TestServer.Url, sLogin, passwords));
            return run.FormThreadContext;
        }

        public class InstallerRun : MarshalByRefObject
        {
            public string FormThreadContext { get; private set; }

            public string[] Install(string sUrl, string sLogin, string[] passwords)
            {
                List<string> messages = new List<string>();
                Timer user = new Timer { Interval = 100 };
                user.Tick += (s, e) =>
                {
                    user.Stop();
                    FormThreadContext = System.Threading.SynchronizationContext.Current?.GetType().Name;
                    MainForm form = Application.OpenForms.OfType<MainForm>().Single();
                    Type type = typeof(MainForm);
                    BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                    try
                    {
                        ((TextBox)type.GetField("txtService", flags).GetValue(form)).Text = sUrl;
                        ((TextBox)type.GetField("txtLogin", flags).GetValue(form)).Text = sLogin;
                        foreach (string sPassword in passwords)
                        {
                            ((TextBox)type.GetField("txtPassword", flags).GetValue(form)).Text = sPassword;
                            ScreenUser.Answering(() => type.GetMethod("btnInstallAll_Click", flags).Invoke(form, new object[] { null, EventArgs.Empty }));
                            messages.AddRange(ScreenUser.Messages);
                        }
                    }
                    finally
                    {
                        form.Close();
                    }
                };
                user.Start();
                // The installer's Main, which runs its form until it closes; the files to install lie
                // beside it, here the tests' folder.
                AppDomain.CurrentDomain.ExecuteAssembly(typeof(MainForm).Assembly.Location);
                return messages.ToArray();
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
        public void WrongServerLoginIsRefusedAndTheRightOneThenInstalls()
        {
            string sDevice = NewDevice();
            Install("admin", "wrong");

            Assert.Contains(ScreenUser.Messages, m => m.StartsWith("Failed to verify service connection information. Please make sure your login name and password are correct."));
            Assert.False(Directory.Exists(Path.Combine(sDevice, ProgramFolder)));

            // Tries one after the other in one run. Mono's HTTP client at times hands a step of a
            // call to the calling thread's synchronization context, and the form's thread, which
            // waits for the call, then runs it only after the call's time-out: a race no test can
            // force, so the form's thread is checked to have no context that posts to it.
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
            Assert.NotEqual("WindowsFormsSynchronizationContext", Install("admin", "wrong", "wrong", "admin"));
            Assert.Equal(2, ScreenUser.Messages.Count(m => m.StartsWith("Failed to verify service connection information. Please make sure your login name and password are correct.")));
            Assert.Contains("Successfully installed Pelmevia Package Tracker mobile device application.", ScreenUser.Messages);
            Assert.True(watch.Elapsed.TotalSeconds < 30, watch.Elapsed.ToString());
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
