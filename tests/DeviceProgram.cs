using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Pelmevia.IPSyncMobile;
using Pelmevia.PackageTracker.Mobile;
using Pelmevia.PackageTracker.Mobile.Utility;
using Pelmevia.Utility;

namespace Pelmevia.Tests
{
    /// <summary>
    /// The device program's surroundings for a test: a Service.Config beside it that points at
    /// the IPSync stand-in and at database files in a folder of the test's own, and the program's
    /// user-licence lock-out (a registry value) as the machine had it before the test.
    /// </summary>
    public sealed class DeviceProgram : IDisposable
    {
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "device-" + Guid.NewGuid().ToString("N"));
        private readonly SavedRegistryValue m_LicenseLockOut = new SavedRegistryValue(Microsoft.Win32.Registry.LocalMachine, WtPpcUtility.APP_REGISTRY_KEY.TrimStart('\\'), "CheckUserLicense");

        public DeviceProgram(params XElement[] settings)
        {
            TestServer.EnsureRunning();
            Directory.CreateDirectory(Folder);
            XElement config = new XElement("PTServiceM",
                new XElement("ServiceUrl", TestServer.Url),
                new XElement("ServiceLogin", "device1"),
                new XElement("ServicePassword", PelmeviaCrypt.Encrypt("sync1")),
                new XElement("DataDownloaded", "false"),
                new XElement("SDF",
                    new XElement("PackageTrackerData", Path.Combine(Folder, "PackageTrackerData.sdf")),
                    new XElement("PackageTrackerTr", Path.Combine(Folder, "PackageTrackerTr.sdf"))));
            foreach (XElement setting in settings)
            {
                config.Elements(setting.Name).Remove();
                if (!setting.IsEmpty || setting.HasAttributes) config.Add(setting);
            }
            config.Save(Path.Combine(Global.AppPath, "Service.Config"));
        }

        /// <summary>Start-up as the program does it: sync engines, first download, databases, device info.</summary>
        public void Start()
        {
            PTSync.Init();
            if (!Global.DataDownloaded)
            {
                if (ScreenUser.Answering(() => PTSync.GetData(true)) != PTSync.GetDataResult.Success)
                {
                    throw new InvalidOperationException("The first download failed: " + string.Join(" / ", ScreenUser.Messages));
                }
            }
            WtPpcUtility.InitializeSdfConnections();
            Global.InitDeviceInfo();
        }

        /// <summary>Waits for a sync engine's thread to end, so it writes nothing into the next test.</summary>
        private static void Join(IPSyncMobile.IPSyncMobile engine)
        {
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            Thread thread = engine == null ? null : (Thread)typeof(IPSyncMobile.IPSyncMobile).GetField("m_IPSyncThread", flags).GetValue(engine);
            if (thread != null) thread.Join(10000);
        }

        public void Dispose()
        {
            if (PTSync.mobiSync != null) PTSync.mobiSync.Shutdown();
            if (PTSync.opMan != null) PTSync.opMan.ShutDown();
            Join(PTSync.mobiSync);
            if (PTSync.opMan != null) Join((IPSyncMobile.IPSyncMobile)typeof(IPSyncMobileSynchronousOperationManager).GetField("m_mobiSync", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(PTSync.opMan));
            PTSync.mobiSync = null;
            PTSync.opMan = null;
            WtPpcUtility.CloseSdfConnections();
            WtPpcUtility.UserLoggedOn = null;
            m_LicenseLockOut.Dispose();
        }
    }
}
