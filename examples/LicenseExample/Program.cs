using System;
using System.Collections.Generic;
using Pelmevia.Utility;
using Pelmevia.Utility.PelmeviaLicenseKey;

// Calls the library's key, trial and help checks as a desktop product would:
//   mono LicenseExample.exe [product key]
static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        string sKey = args.Length > 0 ? args[0] : string.Empty;

        // The product key's own check digits, for algorithm 7 and product ids 1 and 2.
        Console.WriteLine("PelmeviaKey valid: " + new PelmeviaKey(sKey).Validate(new List<int> { 7 }));

        // The trial: each start is recorded, then the check says how many days the grace period
        // has left, counted from the first recorded start.
        PelmeviaKeyProcessor processor = new PelmeviaKeyProcessor();
        processor.SetValidProductIds(7, 1, 2);
        processor.SetLicRegKey("Software\\Pelmevia\\LicenseExample");
        processor.SetRegKeyValueName("License");
        processor.SetTimeoutLocation("Software\\Pelmevia\\LicenseExample\\Trial");
        processor.SetDemoDaysGracePeriod(30);
        Console.WriteLine("Trial start recorded: " + processor.UpdateTimeout());
        Console.WriteLine("Trial check: " + processor.KeyTimedOut() + ", days left " + processor.DaysLeft);

        // The whole check: asks for a key in the licence dialog until one is valid or it is cancelled.
        bool bLicensed = processor.ProcessKey();
        Console.WriteLine("ProcessKey: " + (bLicensed ? "licensed" : "refused"));

        // The licence DLL's check and the feature flags it sets.
        PelmeviaMembers.LicenseKey = sKey;
        Console.WriteLine("WtBcKey.ValidateKey: " + WtBcKey.ValidateKey(WtBcKey.ALGO_ID8)
            + " (demo " + WtBcKey.WtDemoMode + ", mobile users " + WtBcKey.WtMobileUsers + ", professional " + WtBcKey.WtProfessional + ")");

        // Help: topic, keyword, index, search and contents of the product's help file.
        PelmeviaHelp.Initialize("LicenseExample.chm");
        // A topic asked for within a second of the last request (or of the first use of
        // PelmeviaHelp) is dropped, as a second click on a help button would be.
        System.Threading.Thread.Sleep(1100);
        PelmeviaHelp.ShowHelpTopic(1);
        PelmeviaHelp.ShowHelpKeyword(null, "license");
        PelmeviaHelp.ShowHelpIndex(null);
        PelmeviaHelp.ShowHelpSearch(null);
        PelmeviaHelp.ShowHelpTableOfContents(null);
        Console.WriteLine("Help requests sent");
        return bLicensed ? 0 : 1;
    }
}
