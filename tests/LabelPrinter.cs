using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Pelmevia.Tests
{
    /// <summary>The label printer stand-in (stubs/LabelPrinter) on a port of the test's own.</summary>
    public sealed class LabelPrinter : IDisposable
    {
        private readonly Process m_Process;
        private readonly string m_sReceived;

        public LabelPrinter(string sPort, string sReceived)
        {
            m_sReceived = sReceived;
            string sScript = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "LabelPrinter", "label-printer.sh"));
            m_Process = Process.Start(new ProcessStartInfo("bash", "\"" + sScript + "\" \"" + sPort + "\" \"" + sReceived + "\"") { UseShellExecute = false });
            // Waits at most 50 × 100 ms = 5 s for the port file, then 200 ms more. A port still
            // missing after that is not reported.
            for (int i = 0; i < 50 && !File.Exists(sPort); i++) Thread.Sleep(100);
            Thread.Sleep(200);
        }

        public string Received()
        {
            Thread.Sleep(300);
            return File.Exists(m_sReceived) ? File.ReadAllText(m_sReceived) : string.Empty;
        }

        public void Dispose()
        {
            if (!m_Process.HasExited) Process.Start("pkill", "-P " + m_Process.Id).WaitForExit();
            m_Process.WaitForExit(2000);
        }
    }
}
