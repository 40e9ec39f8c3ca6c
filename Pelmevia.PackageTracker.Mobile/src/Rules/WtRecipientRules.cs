/*
 * Looks up, searches, validates, creates and updates recipient records for one company in a local
 * SQL Server CE store. Most methods build a WtSqlSelect that keeps only active rows of the
 * company, run it on WtPpcUtility.cnTr or cnData, and turn the rows into ids, id/name pairs,
 * string lists or a DataTable. Other methods load or save WtRecipient entities through key fields.
 * Results are mostly integer codes: 0 means success and negative values mean a conflict or
 * failure. Exceptions are logged and not rethrown. New rows get ids from Global.GetNewId and a
 * pending edit status.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using System.Data.SqlServerCe;

using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;
using Pelmevia.Mobile.Utility;
using Pelmevia.Utility;
using Pelmevia.PackageTracker.Mobile.Utility;

#endregion

namespace Pelmevia.PackageTracker.Mobile.Rules
{
    public class WtRecipientRules
    {
        /// <summary>
        /// Ties the recipient match outcomes to shared result codes in WtRulesResultCodes.
        /// </summary>
        public enum ReturnCode
        {
            MultipleMatches = WtRulesResultCodes.RecipientHasMultipleMatches,
            NoRecipient = WtRulesResultCodes.RecipientHasNoMatches
        }

        /// <summary>
        /// Company that scopes the queries built from this instance. GetRecipient by id and
        /// SearchRecipient read the logged-on user's company instead. GetRecipientIdList applies no
        /// company filter.
        /// </summary>
        private Int32 m_nCompanyId;

        public WtRecipientRules(Int32 nCompanyId)
        {
            m_nCompanyId = nCompanyId;
        }

        /// <summary>
        /// Resolves a full name to one active recipient of the company and fills recipient with its
        /// id and the given name. Returns 0 on a single match, -52404 when several rows match,
        /// -52403 when none match, and -51100 on an exception. The recipient object is changed only
        /// when the result is 0.
        /// </summary>
        public Int32 GetRecipient(String sName, WtDualObject recipient)
        {
            Int32 nRet = -1;

            try
            {
                WtSqlSelect sqlSelect = new WtSqlSelect();
                // Two rows are enough to tell one match apart from many, so the query never
                // fetches more than that.
                sqlSelect.MaxRows = 2;
                sqlSelect.AddSelectColumn("recipient_id");
                sqlSelect.AddFromTable("recipient");

                // The name must equal first_name, a single space and last_name exactly. For
                // example, "Ana Lopez" matches first "Ana" and last "Lopez", but "Lopez, Ana"
                // matches nothing.
                sqlSelect.AddWhereCriteria("first_name + ' ' + last_name", "=", sName);
                sqlSelect.AddWhereCriteria("company_id", "=", m_nCompanyId);
                sqlSelect.AddWhereCriteria("record_status", "=", (Int32)WtEnum.eRecordStatus.Active);
                // Rows whose recipient_id is 0 are never returned as a match.
                sqlSelect.AddWhereCriteria("recipient_id", "<>", 0);

                WtSqlResults results = sqlSelect.ExecuteSql(WtPpcUtility.cnTr);

                if (results.GetRowCount() == 1)
                {
                    recipient.Id = (Int32)results.GetValueAsObject("recipient_id", 0);
                    recipient.Name = sName;
                    nRet = 0;
                }
                else if (results.RowCount > 1)
                {
                    nRet = -52404;
                }
                else if (results.RowCount == 0)
                {
                    nRet = -52403;
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "WtRecipientRules.GetRecipient(): " + ex.ToString());
                nRet = -51100;
            }

            return nRet;
        }

        /// <summary>
        /// Loads the active recipient with this id for the logged-on user's company. Returns null
        /// when no row matches or when loading throws.
        /// </summary>
        public WtRecipient GetRecipient(Int32 recipientId)
        {
            WtRecipient recipient = null;

            try
            {
                recipient = new WtRecipient();
                // The fields registered with AddKeyField, together with the values set beside
                // them, decide which row Retrieve loads.
                recipient.AddKeyField("company_id");                recipient.CompanyId = WtPpcUtility.UserLoggedOn.CompanyID;
                recipient.AddKeyField("record_status");             recipient.RecordStatus = (Int32)WtEnum.eRecordStatus.Active;
                recipient.AddKeyField("recipient_id");              recipient.RecipientId = recipientId;

                if (!recipient.Retrieve(WtPpcUtility.cnTr))
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, ex.ToString());
                recipient = null;
            }

            return recipient;
        }

        /// <summary>
        /// Finds active Guest recipients of the logged-on user's company whose full name contains
        /// the search term. It returns a table with recipient_id, full_name, site_name and code.
        /// Recipients are read from cnTr and locations from cnData, then joined in memory on
        /// location_id. On an exception the error is logged and the table is returned as far as it
        /// was built, which can mean no columns or only some rows.
        /// </summary>
        public DataTable SearchRecipient(String sSearchTerm)
        {
            DataTable dtRecipient = new DataTable();

            try
            {
                String sFullName = "full_name";

                WtSqlSelect sqlSelect = new WtSqlSelect();
                // At most 1000 recipients are read. The list is ordered by full name, so the rows
                // that are cut off come from the end of that order.
                sqlSelect.MaxRows = 1000;
                sqlSelect.AddFromTable("recipient");
                sqlSelect.AddSelectColumn("recipient_id");
                sqlSelect.AddSelectColumn("location_id");
                sqlSelect.AddSelectColumn("first_name + ' ' + last_name AS " + sFullName);

                // A blank or whitespace-only term adds no filter, so every active Guest recipient
                // is listed.
                if (sSearchTerm.Trim().Length > 0)
                {
                    // Single quotes are doubled before the term goes inside the quoted LIKE
                    // pattern. For example, O'Neil becomes O''Neil, and the pattern is
                    // '%O''Neil%'.
                    sqlSelect.AddWhereCriteria("(first_name + ' ' + last_name) LIKE '%" + sSearchTerm.Replace("'", "''") + "%'");
                }

                sqlSelect.AddWhereCriteria("recipient.company_id", "=", WtPpcUtility.UserLoggedOn.CompanyID);
                sqlSelect.AddWhereCriteria("recipient.record_status", "=", (Int32)WtEnum.eRecordStatus.Active);
                sqlSelect.AddWhereCriteria("recipient.recipient_type", "=", (Int32)WtEnum.eRecipientType.Guest);
                sqlSelect.SetOrderBy(sFullName);

                WtSqlResults resultsRecipient = sqlSelect.ExecuteSql(WtPpcUtility.cnTr);

                List<Int32> nLocationIdList = new List<int>();

                // Recipient

                DataTable tableRecipient = new DataTable("recipient");
                DataColumn colRecipientId = new DataColumn("recipient_id", typeof(Int32));
                DataColumn colLocationId = new DataColumn("location_id", typeof(Int32));
                DataColumn colFullName = new DataColumn(sFullName, typeof(String));

                tableRecipient.Columns.Add(colRecipientId);
                tableRecipient.Columns.Add(colLocationId);
                tableRecipient.Columns.Add(colFullName);
                // With recipient_id as the primary key, adding a second row with the same id
                // throws, and the catch block ends the search.
                tableRecipient.PrimaryKey = new DataColumn[] { colRecipientId };

                for (Int32 i = 0; i < resultsRecipient.RowCount; i++)
                {
                    DataRow row = tableRecipient.NewRow();
                    row["recipient_id"] = resultsRecipient.GetValueAsInt("recipient_id", i);
                    row["location_id"] = resultsRecipient.GetValueAsInt("location_id", i);
                    row[sFullName] = resultsRecipient.GetValueAsString(sFullName, i);
                    tableRecipient.Rows.Add(row);

                    nLocationIdList.Add(resultsRecipient.GetValueAsInt("location_id", i));
                }

                // Each location is requested only once in the IN list, even when several
                // recipients share it.
                nLocationIdList = nLocationIdList.Distinct().ToList();

                // Location

                sqlSelect = new WtSqlSelect();
                sqlSelect.AddFromTable("sites");
                sqlSelect.AddFromTable("location");
                sqlSelect.AddSelectColumn("location_id");
                sqlSelect.AddSelectColumn("code");
                sqlSelect.AddSelectColumn("site_name");
                // Joins sites to location on site_id. The final false appears to pass
                // "location.site_id" as a column reference rather than as a value.
                sqlSelect.AddWhereCriteria("sites.site_id", "=", "location.site_id", false);
                sqlSelect.AddWhereCriteria("sites.site_id", " > ", 0);
                sqlSelect.AddWhereCriteria("location.company_id", "=", WtPpcUtility.UserLoggedOn.CompanyID);
                sqlSelect.AddWhereCriteria("location.record_status", "=", (Int32)WtEnum.eRecordStatus.Active);
                // Builds the IN list from the recipients' location ids. For example, ids 4, 9 and
                // 4 become "( 4,9 )" after Distinct.
                sqlSelect.AddWhereCriteria("location_id", "in", String.Format("( {0} )", String.Join(",", nLocationIdList.Select(n => n.ToString()).ToArray())), false);

                WtSqlResults resultsLocation = sqlSelect.ExecuteSql(WtPpcUtility.cnData);

                DataTable tableLocation = new DataTable("location");
                DataColumn colNewId = new DataColumn("location_id", typeof(Int32));
                DataColumn colName = new DataColumn("code", typeof(String));
                DataColumn colSiteName = new DataColumn("site_name", typeof(String));

                tableLocation.Columns.Add(colNewId);
                tableLocation.Columns.Add(colSiteName);
                tableLocation.Columns.Add(colName);
                // Keys the location table by location_id, so each location row can be matched by
                // id in the join below.
                tableLocation.PrimaryKey = new DataColumn[] { colNewId };

                for (Int32 i = 0; i < resultsLocation.RowCount; i++)
                {
                    DataRow row = tableLocation.NewRow();
                    row["location_id"] = resultsLocation.GetValueAsInt("location_id", i);
                    row["code"] = resultsLocation.GetValueAsString("code", i);
                    row["site_name"] = resultsLocation.GetValueAsString("site_name", i);
                    tableLocation.Rows.Add(row);
                }

                // Join

                var query =
                    from table1 in tableRecipient.AsEnumerable()
                    join table2 in tableLocation.AsEnumerable()
                    on (int)table1["location_id"] equals (int)table2["location_id"]
                    select new { recipient_id = (Int32)table1["recipient_id"], recipient_name = (String)table1[sFullName], site_name = (String)table2["site_name"], code = (String)table2["code"] };

                // Columns added by name only are string typed, so recipient_id comes back as text
                // in the returned table.
                dtRecipient.Columns.Add("recipient_id");
                dtRecipient.Columns.Add(sFullName);
                dtRecipient.Columns.Add("site_name");
                dtRecipient.Columns.Add("code");

                foreach (var rec in query)
                {
                    DataRow row = dtRecipient.NewRow();
                    row["recipient_id"] = rec.recipient_id;
                    row[sFullName] = rec.recipient_name;
                    row["site_name"] = rec.site_name;
                    row["code"] = rec.code;
                    dtRecipient.Rows.Add(row);
                }

            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "WtRecipientRules.SearchRecipient(): " + ex.ToString());
            }

            return dtRecipient;
        }

        /// <summary>
        /// Saves a recipient. A non-zero RecipientId updates the existing row, and 0 inserts a new
        /// Guest recipient. Returns 0 on success and -1 on an exception. If no active row of the
        /// company has the given id, nothing is written and the method still returns 0.
        /// </summary>
        public Int32 Update(WtRecipient recipient)
        {
            Int32 nRet = -1;
            SqlCeTransaction sqlTran = null;

            try
            {
                if (recipient.RecipientId != 0)
                {
                    WtRecipient existingRecipient = new WtRecipient();
                    existingRecipient.AddKeyField("recipient_id");      existingRecipient.RecipientId = recipient.RecipientId;
                    existingRecipient.AddKeyField("record_status");     existingRecipient.RecordStatus = (Int32)WtEnum.eRecordStatus.Active;
                    existingRecipient.AddKeyField("company_id");        existingRecipient.CompanyId = m_nCompanyId;

                    // The stored copy is loaded before any write, because its email is compared
                    // with the new one below.
                    if (existingRecipient.Retrieve(WtPpcUtility.cnTr))
                    {
                        // The update and any email change record share one transaction, so they
                        // are committed together or rolled back together from the catch block.
                        sqlTran = WtPpcUtility.cnTr.BeginTransaction();

                        // Key fields make the update target the row with the same recipient_id,
                        // record_status and company_id.
                        recipient.AddKeyField("recipient_id");
                        recipient.AddKeyField("record_status");
                        recipient.AddKeyField("company_id");
                        recipient.RecordStatus = (Int32)WtEnum.eRecordStatus.Active;
                        recipient.CompanyId = m_nCompanyId;
                        recipient.UpdatedDate = DateTime.Now;
                        // Marks the row as changed locally so it is picked up as pending upload.
                        recipient.EditStatus = (Int32)WtEnum.eEditStatus.UploadPending;                        
                        recipient.Update(WtPpcUtility.cnTr, sqlTran);

                        // Email Edit
                        if (existingRecipient.Email.Trim().ToUpper() != recipient.Email.Trim().ToUpper())
                        {
                            WtEditValue editValue = new WtEditValue();
                            // The id for the edit row is drawn inside the same transaction as the
                            // writes.
                            editValue.EditValueId = Global.GetNewId("edit_value", sqlTran);
                            editValue.RecordId = recipient.RecipientId;
                            editValue.EditValue = recipient.Email;
                            editValue.EditValuePrev = existingRecipient.Email;
                            editValue.EditValueType = (Int32)WtEnum.eEditValueType.Email;
                            editValue.EditStatus = (Int32)WtEnum.eEditStatus.AddPending;
                            editValue.CompanyId = WtPpcUtility.UserLoggedOn.CompanyID;
                            editValue.Insert(WtPpcUtility.cnTr, sqlTran);
                        }

                        sqlTran.Commit();
                    }
                }
                else
                {
                    recipient.RecordStatus = (Int32)WtEnum.eRecordStatus.Active;
                    recipient.CompanyId = m_nCompanyId;
                    recipient.UpdatedDate = DateTime.Now;
                    // A new recipient gets a fresh id, is typed Guest and is marked AddPending.
                    // The insert runs without a transaction.
                    recipient.RecipientId = Global.GetNewId("recipient");
                    recipient.RecipientType = (Int32)WtEnum.eRecipientType.Guest;
                    recipient.EditStatus = (Int32)WtEnum.eEditStatus.AddPending;
                    recipient.Insert(WtPpcUtility.cnTr);
                }

                nRet = 0;
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "WtRecipientRules.Update(): " + ex.ToString());

                // sqlTran is set only in the update branch, so a failure during an insert has
                // nothing to roll back.
                if (sqlTran != null)
                {
                    sqlTran.Rollback();
                }

                nRet = -1;
            }

            return nRet;
        }

        /// <summary>
        /// Returns the distinct non-empty departments of active recipients, filtered by the prefix
        /// q when it is given. Returns an empty list on an exception.
        /// </summary>
        public List<String> GetAllDepartments(String q)
        {
            List<String> departments = new List<String>();

            try
            {
                departments = GetValueList("department", q, true);
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, ex.ToString());
            }

            return departments;
        }

        /// <summary>
        /// Same as GetAllDepartments, but it reads the manager column.
        /// </summary>
        public List<String> GetAllManagers(String q)
        {
            List<String> managers = new List<String>();

            try
            {
                managers = GetValueList("manager", q, true);
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, ex.ToString());
            }

            return managers;
        }

        /// <summary>
        /// Same as GetAllDepartments, but it reads the title column.
        /// </summary>
        public List<String> GetAllTitles(String q)
        {
            List<String> titles = new List<String>();

            try
            {
                titles = GetValueList("title", q, true);
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, ex.ToString());
            }

            return titles;
        }

        /// <summary>
        /// Lists the company's active sites as id/name pairs ordered by name, filtered by the
        /// prefix q when it is given. The list always starts with an entry of Id -1 and an empty
        /// Name, so it is never empty, even after an exception.
        /// </summary>
        public List<WtDualObject> GetAllSites(String q)
        {
            List<WtDualObject> sites = new List<WtDualObject>() 
            { 
                new WtDualObject() { Id = -1, Name = "" } 
            };

            WtSqlSelect sqlSelect = new WtSqlSelect();

            try
            {
                sqlSelect.Distinct = true;
                sqlSelect.AddFromTable("sites");
                sqlSelect.AddSelectColumn("site_id");
                sqlSelect.AddSelectColumn("site_name");
                sqlSelect.AddWhereCriteria("record_status", "=", (Int32)WtEnum.eRecordStatus.Active);
                sqlSelect.AddWhereCriteria("company_id", "=", m_nCompanyId);

                if (!String.IsNullOrEmpty(q))
                {
                    // The pattern is q followed by %, so only names that start with q match. For
                    // example, "Ea" matches "East Wing" but not "Near East".
                    sqlSelect.AddWhereCriteria("site_name", "like", String.Format("{0}%", q), true);
                }

                sqlSelect.SetOrderBy("site_name ASC");

                WtSqlResults results = sqlSelect.ExecuteSql(WtPpcUtility.cnData);

                if (results.RowCount > 0)
                {
                    for (Int32 i = 0; i < results.RowCount; i++)
                    {
                        WtDualObject site = new WtDualObject();
                        site.Id = results.GetValueAsInt("site_id", i);
                        site.Name = results.GetValueAsString("site_name", i);
                        sites.Add(site);
                    }
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, ex.ToString());
            }

            return sites;
        }

        /// <summary>
        /// Lists the company's active locations at one site as id/code pairs ordered by code. Like
        /// GetAllSites, the list starts with an Id -1 entry that has an empty Name.
        /// </summary>
        public List<WtDualObject> GetAllLocationsBySite(Int32 siteId)
        {
            List<WtDualObject> locations = new List<WtDualObject>() 
            { 
                new WtDualObject() { Id = -1, Name = "" } 
            };

            WtSqlSelect sqlSelect = new WtSqlSelect();

            try
            {
                sqlSelect.Distinct = true;
                sqlSelect.AddFromTable("location");
                sqlSelect.AddSelectColumn("location_id");
                sqlSelect.AddSelectColumn("code");
                sqlSelect.AddWhereCriteria("site_id", "=", siteId);
                sqlSelect.AddWhereCriteria("record_status", "=", (Int32)WtEnum.eRecordStatus.Active);
                sqlSelect.AddWhereCriteria("company_id", "=", m_nCompanyId);
                sqlSelect.SetOrderBy("code ASC");

                WtSqlResults results = sqlSelect.ExecuteSql(WtPpcUtility.cnData);

                if (results.RowCount > 0)
                {
                    for (Int32 i = 0; i < results.RowCount; i++)
                    {
                        WtDualObject location = new WtDualObject();
                        location.Id = results.GetValueAsInt("location_id", i);
                        location.Name = results.GetValueAsString("code", i);
                        locations.Add(location);
                    }
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, ex.ToString());
            }

            return locations;
        }

        /// <summary>
        /// Shared query behind the department, manager and title lists. It reads one column of
        /// active company recipients and skips rows whose value has zero length. Exceptions are not
        /// caught here but by the public callers. No ordering is set.
        /// </summary>
        private List<String> GetValueList(String column, String q, Boolean unique)
        {
            List<String> departments = new List<String>();

            WtSqlSelect sqlSelect = new WtSqlSelect();
            if (unique) { sqlSelect.Distinct = true; }
            sqlSelect.AddFromTable("recipient");
            sqlSelect.AddSelectColumn(column);
            sqlSelect.AddWhereCriteria("record_status", "=", (Int32)WtEnum.eRecordStatus.Active);
            sqlSelect.AddWhereCriteria("company_id", "=", m_nCompanyId);
            // The column name is placed directly into the SQL text, so only fixed column names
            // from the callers reach this point.
            sqlSelect.AddWhereCriteria("len(" + column + ") > 0");

            if (!String.IsNullOrEmpty(q))
            {
                sqlSelect.AddWhereCriteria(column, "like", String.Format("{0}%", q), true);
            }

            WtSqlResults results = sqlSelect.ExecuteSql(WtPpcUtility.cnTr);

            if (results.RowCount > 0)
            {
                for (Int32 i = 0; i < results.RowCount; i++)
                {
                    // Reads the first column by position, which is the only column selected.
                    departments.Add(results.GetValueAsString(0, i));
                }
            }

            return departments;
        }

        /// <summary>
        /// Checks a recipient before saving. A new recipient without an email must not match an
        /// active row on first name, last name and department (-52406). A new recipient with an
        /// email must not share it with any active row (-52405). An existing recipient with an
        /// email must not share it with another row (-52405). An existing recipient without an
        /// email always passes. Returns 0 when valid and -1 on an exception.
        /// </summary>
        public Int32 ValidateGeneralData(WtRecipient recipient)
        {
            Int32 nRet = -1;

            try
            {
                String sEmail = recipient.Email;

                if (recipient.RecipientId == 0)
                {
                    if (String.IsNullOrEmpty(sEmail))
                    {
                        nRet = IsUniqueWithoutEmail(recipient);
                    }
                    else
                    {
                        nRet = IsUniqueWithEmail(sEmail);
                    }
                }
                else
                {
                    if (!String.IsNullOrEmpty(sEmail))
                    {
                        nRet = IsUniqueWithEmail(sEmail, recipient.RecipientId);
                    }
                    else
                    {
                        nRet = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "WtRecipientRules.ValidateGeneralData(): " + ex.ToString());
                nRet = -1;
            }

            return nRet;
        }

        /// <summary>
        /// Checks whether the email is used by another active recipient of the company. The
        /// recipient's own row is left out through recipient_id &lt;&gt;, so keeping the current
        /// email is not counted as a duplicate.
        /// </summary>
        private Int32 IsUniqueWithEmail(String sEmail, Int32 nRecipientId)
        {
            WtSqlSelect sqlSelect = new WtSqlSelect();
            sqlSelect.AddFromTable("recipient");
            sqlSelect.AddSelectColumn("recipient_id");
            sqlSelect.AddWhereCriteria("email", "=", sEmail);
            sqlSelect.AddWhereCriteria("recipient_id", "<>", nRecipientId);
            sqlSelect.AddWhereCriteria("record_status", "=", (Int32)WtEnum.eRecordStatus.Active);
            sqlSelect.AddWhereCriteria("company_id", "=", m_nCompanyId);

            WtSqlResults results = sqlSelect.ExecuteSql(WtPpcUtility.cnTr);

            if (results.RowCount > 0)
            {
                return -52405;
            }

            return 0;
        }

        /// <summary>
        /// For new recipients: any active row of the company that already has this email counts as
        /// a clash, because there is no own row to exclude yet.
        /// </summary>
        private Int32 IsUniqueWithEmail(String email)
        {
            WtRecipient recipient = new WtRecipient();
            recipient.AddKeyField("email");             recipient.Email = email;
            recipient.AddKeyField("record_status");     recipient.RecordStatus = (Int32)WtEnum.eRecordStatus.Active;
            recipient.AddKeyField("company_id");        recipient.CompanyId = m_nCompanyId;

            if (recipient.Retrieve(WtPpcUtility.cnTr))
            {
                return -52405;
            }

            return 0;
        }

        /// <summary>
        /// Without an email, a duplicate is an active recipient of the company with the same first
        /// name, last name and department. A matching name in another department is allowed.
        /// </summary>
        private Int32 IsUniqueWithoutEmail(WtRecipient recipient)
        {
            WtRecipient existingRecipient = new WtRecipient();

            existingRecipient.AddKeyField("first_name");    existingRecipient.FirstName = recipient.FirstName;
            existingRecipient.AddKeyField("last_name");     existingRecipient.LastName = recipient.LastName;
            existingRecipient.AddKeyField("department");    existingRecipient.Department = recipient.Department;
            existingRecipient.AddKeyField("record_status"); existingRecipient.RecordStatus = (Int32)WtEnum.eRecordStatus.Active;
            existingRecipient.AddKeyField("company_id");    existingRecipient.CompanyId = m_nCompanyId;

            if (existingRecipient.Retrieve(WtPpcUtility.cnTr))
            {
                return -52406;
            }

            return 0;            
        }

        /// <summary>
        /// Returns the distinct ids of active recipients whose first or last name contains the
        /// term. A null term is treated as empty, which matches every active recipient through LIKE
        /// '%%'. Returns an empty list on an exception.
        /// </summary>
        public List<Int32> GetRecipientIdList(String sSearchTerm)
        {
            try
            {
                List<Int32> nRecipientId = new List<int>();
                // Single quotes are doubled because the term is placed inside quoted LIKE patterns
                // below.
                String sTerm = (sSearchTerm ?? String.Empty).Replace("'", "''");

                WtSqlSelect sqlSelect = new WtSqlSelect();
                sqlSelect.AddFromTable("recipient");
                sqlSelect.AddSelectColumn("recipient_id");
                sqlSelect.AddWhereCriteria("record_status", "=", (Int32)WtEnum.eRecordStatus.Active);
                sqlSelect.AddWhereCriteria("first_name Like '%" + sTerm + "%' OR last_name LIKE '%" + sTerm + "%'");
                WtSqlResults results = sqlSelect.ExecuteSql(WtPpcUtility.cnTr);

                for (int i = 0; i < results.RowCount; i++)
                {
                    nRecipientId.Add(results.GetValueAsInt(0, i));
                }

                return nRecipientId.Distinct().ToList();
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, ex.ToString());
            }

            return new List<Int32>();
        }

        /// <summary>
        /// Creates a Temp recipient from free-text name input inside the caller's transaction and
        /// returns its new id. Returns 0 for a null or empty name, and 0 on an exception after
        /// logging it. This method does not commit, so the caller owns the commit or rollback.
        /// </summary>
        public Int32 CreateGuestRecipient(String sName, Int32 nSiteId, Int32 nLocationId, SqlCeTransaction sqlTran)
        {
            if (String.IsNullOrEmpty(sName))
            {
                return 0;
            }

            try
            {
                WtRecipient recipient = new WtRecipient();
                sName = sName.Trim();

                Int32 nSpace = sName.IndexOf(' ');
                Int32 nComma = sName.IndexOf(',');

                // Without a comma, the first space splits the name. For example, "Ana Maria Lopez"
                // gives first name "Ana" and last name "Maria Lopez".
                if (nSpace > 0 && nComma < 0)
                {
                    recipient.FirstName = sName.Substring(0, nSpace).Trim();

                    if (nSpace < sName.Length)
                    {
                        recipient.LastName = sName.Substring(nSpace).Trim();
                    }
                }
                else if (nComma > 0)
                {
                    recipient.LastName = sName.Substring(0, nComma).Trim();

                    if (nComma < sName.Length)
                    {
                        recipient.FirstName = sName.Substring(nComma + 1).Trim();
                    }
                }
                else 
                {
                    recipient.FirstName = sName;
                    recipient.LastName = String.Empty;                
                }

                // Site and location are stored only when both are positive. If either is missing,
                // both are left unset.
                if (nSiteId > 0 && nLocationId > 0)
                {
                    recipient.SiteId = nSiteId;
                    recipient.LocationId = nLocationId;
                }

                recipient.RecordStatus = (Int32)WtEnum.eRecordStatus.Active;
                recipient.CompanyId = m_nCompanyId;
                recipient.UpdatedDate = DateTime.Now;
                recipient.RecipientId = Global.GetNewId("recipient");
                recipient.RecipientType = (Int32)WtEnum.eRecipientType.Temp;
                recipient.EditStatus = (Int32)WtEnum.eEditStatus.AddPending;
                recipient.Insert(WtPpcUtility.cnTr, sqlTran);

                return recipient.RecipientId;
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "WtRecipientRules.CreateGuestRecipient(): " + ex.ToString());
            }

            return 0;
        }

    }
}
