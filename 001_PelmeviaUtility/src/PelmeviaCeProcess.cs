using System.Collections.Generic;
using System.Diagnostics;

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
                    list.Add(new PelmeviaCeProcess { ProcessId = process.Id, ProcessName = process.ProcessName });
                }
                catch (System.InvalidOperationException)
                {
                    // The process ended while the list was read.
                }
            }
            return list.ToArray();
        }
    }
}
