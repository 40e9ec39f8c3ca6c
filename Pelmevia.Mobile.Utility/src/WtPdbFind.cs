/*
 * Holds search criteria as public fields: two site ids defaulting to 0, an orphan flag, location
 * and item ranges, two active-only flags defaulting to true, and a company id defaulting to 1.
 */
using System.Windows.Forms;

namespace Pelmevia.Mobile.Utility
{
    public class WtPdbFind
    {
        public int nPrimarySite;
        public int nSecondarySite;
        public bool bIncludeOrphans;
        public string strLocationFromCode = "";
        public string strLocationToCode = "";
        public string strItemFromNumber = "";
        public string strItemToNumber = "";
        public bool bOnlyActivePo = true;
        public bool bOnlyActiveInvoice = true;
        public int nCompanyId = 1;
    }
}
