/*
 * Starts the application: Main registers a process-wide handler for exceptions that escape every
 * catch, then calls PackageTrackerMobile.Launch and shows a message box if launching itself
 * throws.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Microsoft.WindowsCE.Forms;

using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.Resources;
using Pelmevia.PackageTracker.Mobile.Utility;

namespace Pelmevia.PackageTracker.Mobile 
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>

        [MTAThread()]
        static void Main()
        {
            try
            {
                AppDomain currentDomain = AppDomain.CurrentDomain;
                // Registered before Launch so that errors thrown later, outside the try below,
                // still reach the handler.
                currentDomain.UnhandledException += new UnhandledExceptionEventHandler(currentDomain_UnhandledException);
                PackageTrackerMobile.Launch();
            }
            catch (Exception loError)
            {
                MessageBox.Show(loError.Message, WtLanguageStrings.PACKAGETRACKER_MOBILE_PRODUCT_NAME);
            }
        }

        private static void currentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            var loError = (Exception)args.ExceptionObject;
            MessageBox.Show(string.Format("Error:{0}", loError.Message), WtLanguageStrings.PACKAGETRACKER_PPC_ERROR_TITLE);

            // Each shared connection is closed only if it has been created; either field may be
            // null when the handler runs.
            if (WtPpcUtility.cnData != null)
            {
                WtPpcUtility.cnData.Close();
            }
            if (WtPpcUtility.cnTr != null)
            {
                WtPpcUtility.cnTr.Close();
            }
        }
    }
}
