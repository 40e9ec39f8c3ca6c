using System;
using System.Windows.Forms;

namespace Pelmevia.PackageTracker.MobileInstaller
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // The form's thread waits for each call to the IPSync service. Mono's HTTP client at
            // times hands a step of such a call to the calling thread's synchronization context,
            // which then waits out the call's time-out; without one, that step runs at once.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            Application.Run(new MainForm());
        }
    }
}
