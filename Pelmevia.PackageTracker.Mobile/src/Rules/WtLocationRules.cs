 /*
  * Looks up location and site records through WtSqlSelect queries, mostly on the shared
  * WtPpcUtility.cnData connection, while the recipient lookup also reads WtPpcUtility.cnTr. Each
  * public method builds its own query, runs it and turns the rows into a WtDualObject, a site id,
  * an id list or a DataTable. The company id given to the constructor limits the single-record
  * lookups to that company. Exceptions are caught and logged, and the caller gets a fallback value
  * instead. Free-text search terms go into LIKE clauses only after EscapeSqlLiteral doubles their
  * single quotes.
  */
 using System;
 using System.Collections.Generic;
 using System.Data.SqlServerCe;
 using System.Data;
 using System.Linq;

 using Pelmevia.DataAccess.SqlCe;
 using Pelmevia.Mobile.Utility;
 using Pelmevia.PackageTracker.Mobile.Utility;
 using Pelmevia.Utility;
 
 namespace Pelmevia.PackageTracker.Mobile.Rules
 {
    public class WtLocationRules
    {
        /// <summary>
        /// Named result codes taken from WtRulesResultCodes, for a location code that matches
        /// several rows or no rows.
        /// </summary>
        public enum ReturnCode
        {
            MultipleMatches = WtRulesResultCodes.LocationCodeHasMultipleMatches,
            NoLocation = WtRulesResultCodes.LocationCodeHasNoMatches
        }

        /// <summary>
        /// Set once by the constructor and used as a filter in GetLocation, GetLocationForRecipient
        /// and GetSiteIdFromLocation.
        /// </summary>
        private int m_nCompanyId;

        /// <summary>
        /// Construction.
        /// </summary>
        public WtLocationRules(int nCompanyId)
        {
            m_nCompanyId = nCompanyId;
        }

        /// <summary>
        /// Doubles single quotes so a value can be placed inside a SQL string literal.
        /// </summary>
        private static string EscapeSqlLiteral(string sValue)
        {
            // A null value becomes an empty string, so a null term yields LIKE '%%'; for example
            // it's becomes it''s and stays one SQL literal instead of ending the string early.
            return (sValue ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// This method returns the location details for a given location code.
        /// </summary>
        public WtDualObject GetLocation(string sCode)
        {
            WtDualObject loLocation = new WtDualObject();
            // Every path below replaces this -1: a unique match, a row-count code or the catch.
            loLocation.Id = -1;

            try
            {
                WtSqlSelect loSelect = new WtSqlSelect();
                // Two rows are enough to tell a unique code from a duplicated one, so no more are
                // fetched.
                loSelect.MaxRows = 2;
                loSelect.AddSelectColumn("location_id");
                loSelect.AddSelectColumn("code");
                loSelect.AddFromTable("location");
                loSelect.AddWhereCriteria("code", "=", sCode);
                loSelect.AddWhereCriteria("company_id", "=", m_nCompanyId);
                loSelect.AddWhereCriteria("record_status", "=", 1);
                loSelect.AddWhereCriteria("location_id", ">", 0);

                WtSqlResults loResults = loSelect.ExecuteSql(WtPpcUtility.cnData);
                // Exactly one active row for this company returns its id and code; more than one
                // sets Id to -51104, none sets -51103, and an exception sets -51100, so callers
                // tell the cases apart by the value of Id.
                if (loResults.GetRowCount() == 1)
                {
                    loLocation.Id = (int)loResults.GetValueAsObject("location_id", 0);
                    loLocation.Name = loResults.GetValueAsString("code", 0);
                }
                else if (loResults.RowCount > 1)
                {
                    loLocation.Id = -51104;
                }
                else if (loResults.RowCount == 0)
                {
                    loLocation.Id = -51103;
                }
            }
            catch (Exception loError)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "WtLocationRules.GetLocation(): " + loError.ToString());
                loLocation.Id = -51100;
            }

            return loLocation;
        }

        public WtDualObject GetLocationForRecipient(int nRecipientId)
        {
            WtDualObject loLocation = new WtDualObject();
            // Unlike GetLocation, every failure here (no recipient row, no usable location, no
            // location row, or an exception) leaves Id at -1.
            loLocation.Id = -1;

            try
            {
            WtSqlSelect loSelect = new WtSqlSelect();
            loSelect.AddSelectColumn("location_id");
                loSelect.AddFromTable("recipient");
                loSelect.AddWhereCriteria("recipient_id", "=", nRecipientId);
                loSelect.AddWhereCriteria("recipient.company_id", "=", m_nCompanyId);
                loSelect.AddWhereCriteria("recipient.record_status", "=", 1);
                // The recipient row is read from cnTr, while the location row below is read from
                // cnData, so this method uses both shared connections.
                WtSqlResults loResults = loSelect.ExecuteSql(WtPpcUtility.cnTr);
                
                if (loResults.RowCount == 1)
                {
                    int nLocationId = loResults.GetValueAsInt(0, 0);
                    // A location id of 0 or less means the recipient has no usable location, and
                    // the second query is skipped.
                    if (nLocationId > 0)
                    {
                        loSelect = new WtSqlSelect();
                        loSelect.AddSelectColumn("location.location_id");
                        loSelect.AddSelectColumn("location.code");
                        loSelect.AddFromTable("location");
                        loSelect.AddWhereCriteria("location_id", "=", nLocationId);
                        loSelect.AddWhereCriteria("location.company_id", "=", m_nCompanyId);
                        loSelect.AddWhereCriteria("location.record_status", "=", 1);

                        WtSqlResults loLocationResults = loSelect.ExecuteSql(WtPpcUtility.cnData);

                        // A location that is inactive or belongs to another company returns no row
                        // here, and Id stays -1.
                        if (loLocationResults.RowCount == 1)
                        {
                            loLocation.Id = loLocationResults.GetValueAsInt("location_id", 0);
                            loLocation.Name = loLocationResults.GetValueAsString("code", 0);
                        }
                    }
                }
            }
            catch (Exception loError)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "WtLocationRules.GetLocationForRecipient(): " + loError.ToString());
                loLocation.Id = -1;
            }

            return loLocation;
        }

        /// <summary>
        /// This method returns the site id for the given location id.
        /// </summary>
        /// <param name="nLocationId">Location Id</param>        
        /// <returns>Site Id, or 0 if not found</returns>
        public int GetSiteIdFromLocation(int nLocationId)
        {
            int nSiteId = 0;

            // Only 0 short-circuits; any other value, negative ones included, goes on to the
            // query.
            if (nLocationId == 0)
            {
                return nSiteId;
            }

            try
            {
                WtSqlSelect loSelect = new WtSqlSelect();
                loSelect.AddFromTable("location");
                loSelect.AddSelectColumn("site_id");
                loSelect.AddWhereCriteria("location_id", "=", nLocationId);
                loSelect.AddWhereCriteria("record_status", "=", 1);
                loSelect.AddWhereCriteria("company_id", "=", m_nCompanyId);

                WtSqlResults loResults = loSelect.ExecuteSql(WtPpcUtility.cnData);
                // Any row count other than one, and any exception, leaves the result at 0.
                if (loResults.RowCount == 1)
                {
                    nSiteId = loResults.GetValueAsInt(0, 0);
                }
            }
            catch (Exception loError)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "WtLocationRules.GetSiteIdFromLocation(): " + loError.ToString());
            }
             
             return nSiteId;
        }

        /// <summary>
        /// Get a list of site Id's based on given input value
        /// </summary>
        /// <param name="sSearchTerm">Search Term</param>
        /// <returns>Site Id list</returns>
        public List<int> GetSiteIdList(string sSearchTerm)
        {
            try
            {
                List<int> loSiteIdList = new List<int>();

                WtSqlSelect loSelect = new WtSqlSelect();
                loSelect.AddFromTable("sites");
                loSelect.AddSelectColumn("site_id");
                loSelect.AddWhereCriteria("record_status","=",1);
                // Matches active sites whose name contains the term anywhere; the term is escaped
                // because it is concatenated into the SQL text rather than passed as a value.
                loSelect.AddWhereCriteria("site_name Like '%" + EscapeSqlLiteral(sSearchTerm) + "%'");

                WtSqlResults loResults = loSelect.ExecuteSql(WtPpcUtility.cnData);
                for (int i = 0; i < loResults.RowCount; ++i)
                {
                    loSiteIdList.Add(loResults.GetValueAsInt(0, i));
                }

                // Distinct drops repeated ids and keeps first-seen order; an exception returns an
                // empty list, so callers cannot tell an error from no match.
                return loSiteIdList.Distinct().ToList();
            }
            catch (Exception loError)
            {
                PelmeviaLogger.Log(WtLogLevel.error, loError.ToString());
            }

            return new List<int>();
        }

        /// <summary>
        /// Get a list of location Id's based on given input value
        /// </summary>
        /// <param name="sSearchTerm">Search Term</param>
        /// <returns>Location Id list</returns>
        public List<int> GetLocationIdList(string sSearchTerm)
        {
            try
            {
                List<int> loLocIdList = new List<int>();

                WtSqlSelect loSelect = new WtSqlSelect();
                loSelect.AddFromTable("location");
                loSelect.AddSelectColumn("location_id");
                loSelect.AddWhereCriteria("record_status", "=", 1);
                // Same pattern as GetSiteIdList, applied to location codes: contains-anywhere
                // match on active rows, escaped term, duplicates removed.
                loSelect.AddWhereCriteria("code Like '%" + EscapeSqlLiteral(sSearchTerm) + "%'");

                WtSqlResults loResults = loSelect.ExecuteSql(WtPpcUtility.cnData);
                for (int i = 0; i < loResults.RowCount; ++i)
                {
                    loLocIdList.Add(loResults.GetValueAsInt(0, i));
                }

                return loLocIdList.Distinct().ToList();
            }
            catch (Exception loError)
            {
                PelmeviaLogger.Log(WtLogLevel.error, loError.ToString());
            }

            return new List<int>();
        }
        
        /// <summary>
        /// Search for location from given serach value
        /// </summary>
        public DataTable SearchLocation(string sSearchVal)
        {
            // Returned even on error, so callers always get a table, though it may lack columns or
            // rows.
            DataTable loTable = new DataTable("location");

            try
            {
                WtSqlSelect loSelect = new WtSqlSelect();
                loSelect.AddFromTable("sites");
                loSelect.AddFromTable("location");
                loSelect.AddSelectColumn("location_id");
                loSelect.AddSelectColumn("site_name");
                loSelect.AddSelectColumn("code");
                // Joins each location to its site by site_id so the site name can be returned with
                // the location.
                loSelect.AddWhereCriteria("sites.site_id", "=", "location.site_id", false);
                // A null or empty search value adds no filter, so every location with a site id
                // above 0 is listed, sorted by code.
                if (!string.IsNullOrEmpty(sSearchVal))
                {
                    loSelect.AddWhereCriteria("code LIKE '%" + EscapeSqlLiteral(sSearchVal) + "%'");
                }

                loSelect.AddWhereCriteria("sites.site_id", " > ", 0);
                loSelect.SetOrderBy("location.code");

                WtSqlResults loResults = loSelect.ExecuteSql(WtPpcUtility.cnData);
                // Columns are created only after the query succeeds, so if ExecuteSql throws the
                // returned table has no columns at all.
                DataColumn loIdColumn = new DataColumn("location_id", typeof(int));
                DataColumn loCodeColumn = new DataColumn("code", typeof(string));
                DataColumn loSiteNameColumn = new DataColumn("site_name", typeof(string));
                loTable.Columns.Add(loIdColumn);
                loTable.Columns.Add(loCodeColumn);
                loTable.Columns.Add(loSiteNameColumn);
                // location_id is the primary key; a repeated id makes Rows.Add throw, and the
                // catch then returns the rows added so far.
                loTable.PrimaryKey = new DataColumn[] { loIdColumn };

                for (int i = 0; i < loResults.RowCount; i++)
                {
                    DataRow loRow = loTable.NewRow();
                    loRow["location_id"] = loResults.GetValueAsInt("location_id", i);
                    loRow["code"] = loResults.GetValueAsString("code", i);
                    loRow["site_name"] = loResults.GetValueAsString("site_name", i);
                    loTable.Rows.Add(loRow);
                }
            }
            catch (Exception loError)
            {
                PelmeviaLogger.Log(WtLogLevel.error, loError.ToString());
            }

            return loTable;
        }

        public DataTable SearchSite(string sSearchVal)
        {
            // Follows SearchLocation: errors are logged and an empty or partly filled table is
            // returned instead of an exception.
            DataTable loTable = new DataTable("sites");

            try
            {
                WtSqlSelect loSelect = new WtSqlSelect();
                loSelect.AddFromTable("sites");
                loSelect.AddSelectColumn("site_name");
                // A null or empty search value lists every site with a site id above 0, ordered by
                // name.
                if (!string.IsNullOrEmpty(sSearchVal))
                {
                    loSelect.AddWhereCriteria("site_name LIKE '%" + EscapeSqlLiteral(sSearchVal) + "%'");
                }
                loSelect.AddWhereCriteria("site_id", " > ", 0);
                loSelect.SetOrderBy("site_name");

                WtSqlResults loResults = loSelect.ExecuteSql(WtPpcUtility.cnData);
                DataColumn loSiteColumn = new DataColumn("site_name", typeof(string));
                loTable.Columns.Add(loSiteColumn);
                // site_name is the primary key, so a name already in the table is listed once
                // and later sites with the same name are skipped.
                loTable.PrimaryKey = new DataColumn[] { loSiteColumn };

                // For query rows named Dock, Yard, Dock in that order the table ends up with Dock
                // and Yard, still in the order the query returned them.
                for (int i = 0; i < loResults.RowCount; i++)
                {
                    string sSiteName = loResults.GetValueAsString("site_name", i);
                    if (loTable.Rows.Contains(sSiteName))
                    {
                        continue;
                    }
                    DataRow loRow = loTable.NewRow();
                    loRow["site_name"] = sSiteName;
                    loTable.Rows.Add(loRow);
                }
            }
            catch (Exception loError)
            {
                PelmeviaLogger.Log(WtLogLevel.error, loError.ToString());
            }

            return loTable;
        }
    }
 }
