/*
 * Maps rows of the users table onto WtUser objects. The constructor registers the table name,
 * calls SetIdentity(false) and adds thirteen typed columns. Each property reads or writes one of
 * those columns by its cn constant through the base class helpers. Retrieval executes the SQL from
 * GetRetrieveSql through WtDbConnectionMgr, and PopulateArray turns each result row into a new
 * WtUser. Unlike WtSignature and WtSite, it adds a RetrieveArray overload that takes only a
 * connection and forwards to the two-argument form.
 */
namespace Pelmevia.Generated
{
    using System;
    using System.Data.SqlTypes;
    using System.Data.SqlServerCe;

    using Pelmevia.DataAccess;
    using Pelmevia.DataAccess.SqlCe;

    public class WtUser : WtTableObject
    {
        public const string dbTableName = "users";

        public const string cnUserId = "user_id";
        public const string cnLastName = "last_name";
        public const string cnFirstName = "first_name";
        public const string cnTitle = "title";
        public const string cnDepartment = "department";
        /// <summary>
        /// manager is registered as VarChar, so the Manager property holds text rather than a
        /// number.
        /// </summary>
        public const string cnManager = "manager";
        public const string cnUserLogon = "user_logon";
        public const string cnUserPassword = "user_password";
        public const string cnEmail = "email";
        public const string cnGroupId = "group_id";
        public const string cnDateUpdated = "date_updated";
        public const string cnRecordStatus = "record_status";
        public const string cnCompanyId = "company_id";

        public WtUser() : base()
        {
            SetTableName(dbTableName);
            SetIdentity(false);

            AddField(cnUserId, (int)WtDbType.Int, false);
            AddField(cnLastName, (int)WtDbType.VarChar, false);
            AddField(cnFirstName, (int)WtDbType.VarChar, false);
            AddField(cnTitle, (int)WtDbType.VarChar, false);
            AddField(cnDepartment, (int)WtDbType.VarChar, false);
            AddField(cnManager, (int)WtDbType.VarChar, false);
            AddField(cnUserLogon, (int)WtDbType.VarChar, false);
            AddField(cnUserPassword, (int)WtDbType.VarChar, false);
            AddField(cnEmail, (int)WtDbType.VarChar, false);
            AddField(cnGroupId, (int)WtDbType.Int, false);
            // date_updated is the only DateTime column here. It is set through the DateUpdated
            // property like any other field, and nothing in this class stamps it.
            AddField(cnDateUpdated, (int)WtDbType.DateTime, false);
            AddField(cnRecordStatus, (int)WtDbType.Int, false);
            AddField(cnCompanyId, (int)WtDbType.Int, false);
        }

        public int UserId
        {
            get { return GetFieldValueAsInt(cnUserId); }
            set { SetFieldValue(cnUserId, value); }
        }

        public string LastName
        {
            get { return GetFieldValueAsString(cnLastName); }
            set { SetFieldValue(cnLastName, value); }
        }

        public string FirstName
        {
            get { return GetFieldValueAsString(cnFirstName); }
            set { SetFieldValue(cnFirstName, value); }
        }

        public string Title
        {
            get { return GetFieldValueAsString(cnTitle); }
            set { SetFieldValue(cnTitle, value); }
        }

        public string Department
        {
            get { return GetFieldValueAsString(cnDepartment); }
            set { SetFieldValue(cnDepartment, value); }
        }

        public string Manager
        {
            get { return GetFieldValueAsString(cnManager); }
            set { SetFieldValue(cnManager, value); }
        }

        public string UserLogon
        {
            get { return GetFieldValueAsString(cnUserLogon); }
            set { SetFieldValue(cnUserLogon, value); }
        }

        public string UserPassword
        {
            get { return GetFieldValueAsString(cnUserPassword); }
            set { SetFieldValue(cnUserPassword, value); }
        }

        public string Email
        {
            get { return GetFieldValueAsString(cnEmail); }
            set { SetFieldValue(cnEmail, value); }
        }

        public int GroupId
        {
            get { return GetFieldValueAsInt(cnGroupId); }
            set { SetFieldValue(cnGroupId, value); }
        }

        public DateTime DateUpdated
        {
            get { return GetFieldValueAsDateTime(cnDateUpdated); }
            set { SetFieldValue(cnDateUpdated, value); }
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

        public WtUser[] RetrieveArray()
        {
            return PopulateArray(WtDbConnectionMgr.ExecuteSql((WtSqlBase)GetRetrieveSql()));
        }

        public WtUser[] RetrieveArray(SqlCeConnection sqlConn)
        {
            // Forwards null as the transaction, so the query runs on sqlConn with no transaction
            // passed. How a null transaction is handled is left to WtDbConnectionMgr.ExecuteSql.
            return RetrieveArray(sqlConn, null);
        }

        public WtUser[] RetrieveArray(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
        {
            // The SQL comes from GetRetrieveSql on this instance, cast to WtSqlBase, so a
            // different type throws InvalidCastException before anything executes.
            return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, (WtSqlBase)GetRetrieveSql()));
        }

        public static WtUser PopulateObject(WtSqlResults sqlResults, int nRow)
        {
            WtUser dbObj = new WtUser();
            // nRow is passed straight to Populate, so it should lie between 0 and
            // sqlResults.RowCount - 1.
            dbObj.Populate(sqlResults, nRow);

            return dbObj;
        }

        public static WtUser[] PopulateArray(WtSqlResults sqlResults)
        {
            WtUser[] arrObj = new WtUser[sqlResults.RowCount];
            // RowCount is read on every pass of the loop. For 0 rows the loop never runs and an
            // empty array is returned, while for 4 rows indexes 0 to 3 are filled in order.
            for (int i=0; i < sqlResults.RowCount; i++)
            {
                arrObj[i] = new WtUser();
                arrObj[i].Populate(sqlResults, i);
            }

            return arrObj;
        }

        public WtUser Clone()
        {
            WtUser dbCopy = new WtUser();
            // The new WtUser already has the thirteen columns from its constructor, and CopyFields
            // then writes this instance's values into it.
            CopyFields(dbCopy);
			
            return dbCopy;
        }
    }
}
