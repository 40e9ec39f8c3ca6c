using System;
using System.Diagnostics;
using System.IO;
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
        private static Process m_Process;

        public static string Url
        {
            get { return Environment.GetEnvironmentVariable("IPSYNC_URL") ?? "http://127.0.0.1:8731/"; }
        }

        private static bool Answers()
        {
            Uri uri = new Uri(Url);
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
            lock (m_Lock)
            {
                if (m_Process != null || Answers()) return;
                string sExe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "IPSyncServer", "bin", "Debug", "IPSyncServer.exe"));
                m_Process = Process.Start(new ProcessStartInfo("mono", "\"" + sExe + "\" " + new Uri(Url).Port) { UseShellExecute = false });
                AppDomain.CurrentDomain.ProcessExit += (s, e) => m_Process.Kill();
                for (int i = 0; i < 100 && !Answers(); i++) Thread.Sleep(100);
            }
        }
    }
}
