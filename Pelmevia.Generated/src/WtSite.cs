/*
 * Maps rows of the sites table onto WtSite objects for SQL Server Compact access. The constructor
 * sets the table name and registers twenty-six columns, each with a WtDbType code. Each property
 * reads or writes one registered column through the base class's typed get and set helpers, keyed
 * by the matching cn constant. RetrieveArray takes its SQL from this instance and executes it
 * through WtDbConnectionMgr, either on its default path or on a supplied connection and
 * transaction. PopulateArray then builds one new WtSite per result row. DBField and ObjectName
 * repeat names already held in the cn constants and dbTableName.
 */
namespace Pelmevia.Generated
{
    using System;
    using System.Data.SqlTypes;
    using System.Data.SqlServerCe;

    using Pelmevia.DataAccess;
    using Pelmevia.DataAccess.SqlCe;

    public class WtSite : WtTableObject
    {
        public const string dbTableName = "sites";
        /// <summary>
        /// ObjectName is the same string as dbTableName, so changing dbTableName changes both.
        /// </summary>
        public const string ObjectName = dbTableName;
        /// <summary>The column names callers build SQL from.</summary>
        public static class DBField
        {
            /// <summary>
            /// These alias cnSiteId and cnSiteName, so renaming a column constant also renames what
            /// DBField hands out. Only these two columns are listed here.
            /// </summary>
            public const string SiteId = cnSiteId;
            public const string SiteName = cnSiteName;
        }

        public const string cnSiteId = "site_id";
        public const string cnSiteName = "site_name";
        public const string cnDescription = "description";
        /// <summary>
        /// The user-defined columns come in three fixed groups: five dates, five numbers and ten
        /// texts. The numeric suffix is part of the column name, so a sixth date would need its own
        /// constant, AddField call and property.
        /// </summary>
        public const string cnUsrdefdate1 = "usrdefdate1";
        public const string cnUsrdefdate2 = "usrdefdate2";
        public const string cnUsrdefdate3 = "usrdefdate3";
        public const string cnUsrdefdate4 = "usrdefdate4";
        public const string cnUsrdefdate5 = "usrdefdate5";
        public const string cnUsrdefnumber1 = "usrdefnumber1";
        public const string cnUsrdefnumber2 = "usrdefnumber2";
        public const string cnUsrdefnumber3 = "usrdefnumber3";
        public const string cnUsrdefnumber4 = "usrdefnumber4";
        public const string cnUsrdefnumber5 = "usrdefnumber5";
        public const string cnUsrdeftext1 = "usrdeftext1";
        public const string cnUsrdeftext2 = "usrdeftext2";
        public const string cnUsrdeftext3 = "usrdeftext3";
        public const string cnUsrdeftext4 = "usrdeftext4";
        public const string cnUsrdeftext5 = "usrdeftext5";
        public const string cnUsrdeftext6 = "usrdeftext6";
        public const string cnUsrdeftext7 = "usrdeftext7";
        public const string cnUsrdeftext8 = "usrdeftext8";
        public const string cnUsrdeftext9 = "usrdeftext9";
        public const string cnUsrdeftext10 = "usrdeftext10";
        public const string cnRecordStatus = "record_status";
        public const string cnCompanyId = "company_id";
        public const string cnUpdateUserId = "update_user_id";

        public WtSite() : base()
        {
            SetTableName(dbTableName);
            // Setup runs in the same order as in WtSignature and WtUser: the table name first,
            // then SetIdentity(false), then the columns.
            SetIdentity(false);

            // All 26 columns are registered with the third argument false. Each property below
            // reads a column registered here under the same constant.
            AddField(cnSiteId, (int)WtDbType.Int, false);
            AddField(cnSiteName, (int)WtDbType.VarChar, false);
            AddField(cnDescription, (int)WtDbType.VarChar, false);
            // The Usrdefdate columns use the DateTime code and are read with
            // GetFieldValueAsDateTime, so each property's DateTime type matches the registered
            // type.
            AddField(cnUsrdefdate1, (int)WtDbType.DateTime, false);
            AddField(cnUsrdefdate2, (int)WtDbType.DateTime, false);
            AddField(cnUsrdefdate3, (int)WtDbType.DateTime, false);
            AddField(cnUsrdefdate4, (int)WtDbType.DateTime, false);
            AddField(cnUsrdefdate5, (int)WtDbType.DateTime, false);
            // The Usrdefnumber columns use the Decimal code and are read back as C# decimal
            // through GetFieldValueAsDecimal.
            AddField(cnUsrdefnumber1, (int)WtDbType.Decimal, false);
            AddField(cnUsrdefnumber2, (int)WtDbType.Decimal, false);
            AddField(cnUsrdefnumber3, (int)WtDbType.Decimal, false);
            AddField(cnUsrdefnumber4, (int)WtDbType.Decimal, false);
            AddField(cnUsrdefnumber5, (int)WtDbType.Decimal, false);
            AddField(cnUsrdeftext1, (int)WtDbType.VarChar, false);
            AddField(cnUsrdeftext2, (int)WtDbType.VarChar, false);
            AddField(cnUsrdeftext3, (int)WtDbType.VarChar, false);
            AddField(cnUsrdeftext4, (int)WtDbType.VarChar, false);
            AddField(cnUsrdeftext5, (int)WtDbType.VarChar, false);
            AddField(cnUsrdeftext6, (int)WtDbType.VarChar, false);
            AddField(cnUsrdeftext7, (int)WtDbType.VarChar, false);
            AddField(cnUsrdeftext8, (int)WtDbType.VarChar, false);
            AddField(cnUsrdeftext9, (int)WtDbType.VarChar, false);
            AddField(cnUsrdeftext10, (int)WtDbType.VarChar, false);
            AddField(cnRecordStatus, (int)WtDbType.Int, false);
            AddField(cnCompanyId, (int)WtDbType.Int, false);
            AddField(cnUpdateUserId, (int)WtDbType.Int, false);
        }

        /// <summary>
        /// SiteId is one of the two columns exposed through DBField. The setter passes any int
        /// straight to SetFieldValue with no range or uniqueness check.
        /// </summary>
        public int SiteId
        {
            get { return GetFieldValueAsInt(cnSiteId); }
            set { SetFieldValue(cnSiteId, value); }
        }

        public string SiteName
        {
            get { return GetFieldValueAsString(cnSiteName); }
            set { SetFieldValue(cnSiteName, value); }
        }

        public string Description
        {
            get { return GetFieldValueAsString(cnDescription); }
            set { SetFieldValue(cnDescription, value); }
        }

        /// <summary>
        /// DateTime is a value type, so this getter cannot return null. Any mapping of a database
        /// NULL has to happen inside GetFieldValueAsDateTime.
        /// </summary>
        public DateTime Usrdefdate1
        {
            get { return GetFieldValueAsDateTime(cnUsrdefdate1); }
            set { SetFieldValue(cnUsrdefdate1, value); }
        }

        public DateTime Usrdefdate2
        {
            get { return GetFieldValueAsDateTime(cnUsrdefdate2); }
            set { SetFieldValue(cnUsrdefdate2, value); }
        }

        public DateTime Usrdefdate3
        {
            get { return GetFieldValueAsDateTime(cnUsrdefdate3); }
            set { SetFieldValue(cnUsrdefdate3, value); }
        }

        public DateTime Usrdefdate4
        {
            get { return GetFieldValueAsDateTime(cnUsrdefdate4); }
            set { SetFieldValue(cnUsrdefdate4, value); }
        }

        public DateTime Usrdefdate5
        {
            get { return GetFieldValueAsDateTime(cnUsrdefdate5); }
            set { SetFieldValue(cnUsrdefdate5, value); }
        }

        /// <summary>
        /// As with the dates, decimal cannot be null, so any NULL handling is done inside
        /// GetFieldValueAsDecimal, not here.
        /// </summary>
        public decimal Usrdefnumber1
        {
            get { return GetFieldValueAsDecimal(cnUsrdefnumber1); }
            set { SetFieldValue(cnUsrdefnumber1, value); }
        }

        public decimal Usrdefnumber2
        {
            get { return GetFieldValueAsDecimal(cnUsrdefnumber2); }
            set { SetFieldValue(cnUsrdefnumber2, value); }
        }

        public decimal Usrdefnumber3
        {
            get { return GetFieldValueAsDecimal(cnUsrdefnumber3); }
            set { SetFieldValue(cnUsrdefnumber3, value); }
        }

        public decimal Usrdefnumber4
        {
            get { return GetFieldValueAsDecimal(cnUsrdefnumber4); }
            set { SetFieldValue(cnUsrdefnumber4, value); }
        }

        public decimal Usrdefnumber5
        {
            get { return GetFieldValueAsDecimal(cnUsrdefnumber5); }
            set { SetFieldValue(cnUsrdefnumber5, value); }
        }

        /// <summary>
        /// The ten text properties are strings read with GetFieldValueAsString. That helper decides
        /// whether an empty column comes back as null or as an empty string.
        /// </summary>
        public string Usrdeftext1
        {
            get { return GetFieldValueAsString(cnUsrdeftext1); }
            set { SetFieldValue(cnUsrdeftext1, value); }
        }

        public string Usrdeftext2
        {
            get { return GetFieldValueAsString(cnUsrdeftext2); }
            set { SetFieldValue(cnUsrdeftext2, value); }
        }

        public string Usrdeftext3
        {
            get { return GetFieldValueAsString(cnUsrdeftext3); }
            set { SetFieldValue(cnUsrdeftext3, value); }
        }

        public string Usrdeftext4
        {
            get { return GetFieldValueAsString(cnUsrdeftext4); }
            set { SetFieldValue(cnUsrdeftext4, value); }
        }

        public string Usrdeftext5
        {
            get { return GetFieldValueAsString(cnUsrdeftext5); }
            set { SetFieldValue(cnUsrdeftext5, value); }
        }

        public string Usrdeftext6
        {
            get { return GetFieldValueAsString(cnUsrdeftext6); }
            set { SetFieldValue(cnUsrdeftext6, value); }
        }

        public string Usrdeftext7
        {
            get { return GetFieldValueAsString(cnUsrdeftext7); }
            set { SetFieldValue(cnUsrdeftext7, value); }
        }

        public string Usrdeftext8
        {
            get { return GetFieldValueAsString(cnUsrdeftext8); }
            set { SetFieldValue(cnUsrdeftext8, value); }
        }

        public string Usrdeftext9
        {
            get { return GetFieldValueAsString(cnUsrdeftext9); }
            set { SetFieldValue(cnUsrdeftext9, value); }
        }

        public string Usrdeftext10
        {
            get { return GetFieldValueAsString(cnUsrdeftext10); }
            set { SetFieldValue(cnUsrdeftext10, value); }
        }

        public int RecordStatus
        {
            get { return GetFieldValueAsInt(cnRecordStatus); }
            set { SetFieldValue(cnRecordStatus, value); }
        }

        public int CompanyId
        {
            get { return GetFieldValueAsInt(cnCompanyId); }
            set { SetFieldValue(cnCompanyId, value); }
        }

        public int UpdateUserId
        {
            get { return GetFieldValueAsInt(cnUpdateUserId); }
            set { SetFieldValue(cnUpdateUserId, value); }
        }

        public WtSite[] RetrieveArray()
        {
            // Takes its SQL from GetRetrieveSql on this instance and casts it to WtSqlBase, which
            // throws InvalidCastException if another type comes back.
            return PopulateArray(WtDbConnectionMgr.ExecuteSql((WtSqlBase)GetRetrieveSql()));
        }

        public WtSite[] RetrieveArray(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
        {
            // Runs the same SQL as the parameterless overload, passing the caller's connection and
            // transaction to WtDbConnectionMgr.ExecuteSql.
            return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, (WtSqlBase)GetRetrieveSql()));
        }

        /// <summary>
        /// Builds one WtSite from row nRow of an existing result set. The index goes unchecked to
        /// Populate, so valid values are 0 to RowCount - 1, the same range PopulateArray uses.
        /// </summary>
        public static WtSite PopulateObject(WtSqlResults sqlResults, int nRow)
        {
            WtSite dbObj = new WtSite();
            dbObj.Populate(sqlResults, nRow);

            return dbObj;
        }

        public static WtSite[] PopulateArray(WtSqlResults sqlResults)
        {
            // The array is sized from RowCount before the loop, so a result with 0 rows returns an
            // empty array rather than null. With RowCount 2, slots 0 and 1 get new objects filled
            // from rows 0 and 1.
            WtSite[] arrObj = new WtSite[sqlResults.RowCount];
            for (int i=0; i < sqlResults.RowCount; i++)
            {
                arrObj[i] = new WtSite();
                arrObj[i].Populate(sqlResults, i);
            }

            return arrObj;
        }

        /// <summary>
        /// The copy comes from the constructor, so it already has the same 26 registered columns
        /// before CopyFields moves this instance's values into it.
        /// </summary>
        public WtSite Clone()
        {
            WtSite dbCopy = new WtSite();
            CopyFields(dbCopy);
			
            return dbCopy;
        }
    }
}
