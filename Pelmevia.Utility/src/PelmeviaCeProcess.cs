using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Pelmevia.Utility
{
    /// <summary>
    /// A process running on the device, by the name of its program.
    /// </summary>
    public class PelmeviaCeProcess
    {
        public int ProcessId { get; private set; }
        public string ProcessName { get; private set; }

        /// <summary>Every process the system lists whose name can be read.</summary>
        public static PelmeviaCeProcess[] GetProcesses()
        {
            List<PelmeviaCeProcess> list = new List<PelmeviaCeProcess>();
            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    list.Add(new PelmeviaCeProcess { ProcessId = process.Id, ProcessName = ProgramName(process) });
                }
                catch (System.Exception ex) when (ex is System.InvalidOperationException || ex is IOException)
                {
                    // The process ended while the list was read.
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// The name of the process's program. Mono names each program it runs after itself, so a
        /// Mono process is named after the .exe on its command line.
        /// </summary>
        private static string ProgramName(Process process)
        {
            string sCommandLine = "/proc/" + process.Id + "/cmdline";
            if (!process.ProcessName.StartsWith("mono") || !File.Exists(sCommandLine))
                return process.ProcessName;
            string sExe = File.ReadAllText(sCommandLine).Split('\0').FirstOrDefault(a => a.EndsWith(".exe", System.StringComparison.OrdinalIgnoreCase));
            return sExe == null ? process.ProcessName : Path.GetFileNameWithoutExtension(sExe);
        }
    }
}
