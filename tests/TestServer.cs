using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;

namespace Pelmevia.Tests
{
    /// <summary>
    /// The IPSync stand-in the sync tests talk to: the one listening at IPSYNC_URL (as .ci/run
    /// starts it), or else one started here from its build output for the length of the run.
    /// </summary>
    public static class TestServer
    {
        private static readonly object m_Lock = new object();
        private static readonly System.Collections.Generic.List<Process> m_Processes = new System.Collections.Generic.List<Process>();

        public static string Url
        {
            get { return Environment.GetEnvironmentVariable("IPSYNC_URL") ?? "http://127.0.0.1:8731/"; }
        }

        /// <summary>A second stand-in, at IPSYNC_UPGRADE_URL, whose minimum app version is above the device program's.</summary>
        public static string UpgradeUrl
        {
            get { return Environment.GetEnvironmentVariable("IPSYNC_UPGRADE_URL") ?? "http://127.0.0.1:8732/"; }
        }

        private static bool Answers(string sUrl)
        {
            Uri uri = new Uri(sUrl);
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(uri.Host, uri.Port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public static void EnsureRunning()
        {
            EnsureRunning(Url, string.Empty);
        }

        public static void EnsureRunning(string sUrl, string sMinimumAppVersion)
        {
            lock (m_Lock)
            {
                if (Answers(sUrl)) return;
                string sExe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "IPSyncServer", "bin", "Debug", "IPSyncServer.exe"));
                Process process = Process.Start(new ProcessStartInfo("mono", "\"" + sExe + "\" " + new Uri(sUrl).Port + " " + sMinimumAppVersion) { UseShellExecute = false });
                if (m_Processes.Count == 0)
                {
                    // The tests run in an application domain that is unloaded when they end; a
                    // process's end is not reported under Mono.
                    EventHandler stop = (s, e) => m_Processes.Where(p => !p.HasExited).ToList().ForEach(p => p.Kill());
                    AppDomain.CurrentDomain.DomainUnload += stop;
                    AppDomain.CurrentDomain.ProcessExit += stop;
                }
                m_Processes.Add(process);
                for (int i = 0; i < 100 && !Answers(sUrl); i++) Thread.Sleep(100);
            }
        }
    }
}
