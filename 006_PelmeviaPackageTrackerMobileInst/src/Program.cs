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
            Application.Run(new MainForm());
        }
    }
}
