/*
 * Loads one company's active carriers from the local database as id/name pairs, sorted by name.
 */
using System;
using System.Collections.Generic;
using Pelmevia.Mobile.Utility;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Utility;
using Pelmevia.PackageTracker.Mobile.Utility;

namespace Pelmevia.PackageTracker.Mobile.Rules
{
    public class WtCarrierRules
    {
        private int m_nCompanyId;

        public WtCarrierRules(int nCompanyId)
        {
            m_nCompanyId = nCompanyId;
        }

        public List<WtDualObject> LoadCarriers()
        {
            List<WtDualObject> listData = new List<WtDualObject>();
            try
            {
                WtSqlSelect select = new WtSqlSelect();
                select.AddFromTable("carrier");
                select.AddSelectColumn("carrier_id");
                select.AddSelectColumn("carrier_name");
                // Only rows with record_status 1 for the constructor's company are returned.
                // Column 0 is the id and column 1 the name, as read below.
                select.AddWhereCriteria("record_status", "=", 1);
                select.AddWhereCriteria("company_id", "=", m_nCompanyId);
                select.SetOrderBy("carrier_name");
                WtSqlResults results = select.ExecuteSql(WtPpcUtility.cnData, null);
                for (int i = 0; i < results.RowCount; i++)
                    listData.Add(new WtDualObject(results.GetValueAsInt(0, i), results.GetValueAsString(1, i)));
            }
            catch (Exception e)
            {
                // Errors are logged but not rethrown, so the caller gets an empty or partly filled
                // list and cannot tell a failure from having no carriers.
                PelmeviaLogger.Log(WtLogLevel.error, "WtCarrierRules.LoadCarriers(): " + e.ToString());
            }
            return listData;
        }
    }
}
