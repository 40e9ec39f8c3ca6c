/*
 * Prints item labels on a mobile printer. It fills a ZPL template's #ITEMNUMBER# placeholder with
 * the first column of a list-view row and sends the resulting string once per copy. Each
 * construction first calls WtPrinterCommand.CreateTestConfigFile.
 */
using Pelmevia.Generated;
using Pelmevia.PackageTracker.Mobile;
using Pelmevia.PackageTracker.Mobile.Rules;
using Pelmevia.PackageTracker.Mobile.Utility;
using System.Windows.Forms;
using Pelmevia.Mobile.Utility;
using Pelmevia.Utility;
using Pelmevia.PackageTracker.Mobile.Common;
using System.Threading;

namespace Pelmevia.PackageTracker.Mobile.Common
{
    public class PelmeviaPrint
    {
        public PelmeviaPrint()
        {
            WtPrinterCommand.CreateTestConfigFile();
        }

        public void TestPrint()
        {
            // Builds a second instance, so the config-file call runs again, then prints one label
            // for a fixed number.
            PelmeviaPrint waspprint = new PelmeviaPrint();
            ListViewItem item = new ListViewItem();
            item.SubItems[0].Text = "12345678";
            waspprint.PrintLabelFromMobilePrinter(item, 1);
        }
        public void PrintLabelFromMobilePrinter(ListViewItem lviItem, int nCopy)
        {
            WtPrinterZPLTemplate wasppprintformat = new WtPrinterZPLTemplate();
            wasppprintformat.PrintTemplateFile = WtPrinterZPLTemplate.ITEMLABELTEMPLATEFILE;

            wasppprintformat.LoadTemplate();
            wasppprintformat.Reload();

            string sItemNumber = lviItem.SubItems[0].Text;           
            wasppprintformat.SetValue("#ITEMNUMBER#", sItemNumber);   

            // A copy count of zero or less prints nothing. Each copy blocks the calling thread for
            // three seconds after sending, so n copies take about 3n seconds.
            for (int i = 0; i < nCopy; i++)
            {
                // Even for 400, doesn't print the second element on line ,so high sleep number =3000
                WtPrinterCommand.PrintWString(wasppprintformat.GetString(), wasppprintformat.GetString().Length);
                Thread.Sleep(3000);
            }
        }

    }
}
