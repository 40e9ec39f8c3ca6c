namespace Pelmevia.Generated
{
    using Pelmevia.DataAccess.SqlCe;
    using System.Data.SqlServerCe;
    
    
    /// <summary>
    /// Maps one row of the company table. Every field goes through the base class field store, so a
    /// property holds no value of its own apart from that store.
    /// </summary>
    public class WtCompany : WtTableObject
    {
        // variables to hold table name and column information
        public const string dbTableName = "company";
        
        /// <summary>
        /// These constants are the column names used in SQL; each must match the table exactly, and
        /// each one is also the key for its property's get and set.
        /// </summary>
        public const string cnCompanyId = "company_id";
		public const string cnLicenseId = "license_id";
		public const string cnCompany = "company";
		public const string cnEmail = "email";
		public const string cnRecordStatus = "record_status";
		public const string cnLicensedUsers = "licensed_users";
		
        #region "Class Constructor/Destructor"
        /// <summary>
        /// Creates new Pelmevia.Generated.WtCompany instance. 
        /// </summary>
        public WtCompany()
        {
			// The table name is set before the fields are added, since the retrieve SQL is built
			// from both.
			SetTableName(dbTableName);
			SetIdentity(false);
			// The second argument is 1 for the int columns and 0 for the string ones, so it must
			// agree with the getter each property uses.
			AddField(cnCompanyId, 1, false);
			AddField(cnLicenseId, 1, false);
			AddField(cnCompany, 0, false);
			AddField(cnEmail, 0, false);
			AddField(cnRecordStatus, 1, false);
			AddField(cnLicensedUsers, 1, false);
		}
 		#endregion
		#region "Public Properties"
		public int CompanyId
		{
			get { return GetFieldValueAsInt(cnCompanyId); }
			set { SetFieldValue(cnCompanyId, value); }
		}

		public int LicenseId
		{
			get { return GetFieldValueAsInt(cnLicenseId); }
			set { SetFieldValue(cnLicenseId, value); }
		}

		public string Company
		{
			get { return GetFieldValueAsString(cnCompany); }
			set { SetFieldValue(cnCompany, value); }
		}

		public string Email
		{
			get { return GetFieldValueAsString(cnEmail); }
			set { SetFieldValue(cnEmail, value); }
		}

		public int RecordStatus
		{
			get { return GetFieldValueAsInt(cnRecordStatus); }
			set { SetFieldValue(cnRecordStatus, value); }
		}

		public int LicensedUsers
		{
			get { return GetFieldValueAsInt(cnLicensedUsers); }
			set { SetFieldValue(cnLicensedUsers, value); }
		}

		#endregion
		#region "Data Tier Routines"
		/// <summary>
		/// Calls WtDbConnectionMgr.ExecuteSql with Retrieve Sql associated with this class.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtCompany[]</returns>
		public WtCompany[] RetrieveArray()
		{
			// An empty result gives an empty array, not null, because PopulateArray sizes the
			// array by RowCount.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		/// <summary>
		/// Calls WtDbConnectionMgr.ExecuteSql with Retrieve Sql on the connection and transaction that are passed in.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtCompany[]</returns>
		public WtCompany[] RetrieveArray(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
		{
			// Runs on the caller's connection and transaction, so rows not yet committed in that
			// transaction can be read.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
		}

		/// <summary>
		/// Creates new instance populated with one row of sql query results. Static call so can be accessed outside object.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtCompany</returns>
		public static WtCompany PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtCompany arrRetVal = new WtCompany();
			arrRetVal.Populate(sqlResults, nRow);
			return arrRetVal;
		}

		/// <summary>
		/// Helper function which populates array with resultant rows. Static call so can be accessed outside object.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtCompany[]</returns>
		public static WtCompany[] PopulateArray(WtSqlResults sqlResults)
		{
			// Rows are filled in result order, so index x of the array is row x of the results.
			WtCompany[] arrRetVal = new WtCompany[sqlResults.RowCount];
			for (int x=0; x<sqlResults.RowCount; x++) {
				arrRetVal[x] = new WtCompany();
				arrRetVal[x].Populate(sqlResults, x);
			}
			return arrRetVal;
		}

		/// <summary>
		/// Returns a populated duplicate of an existing object.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtCompany</returns>
		public WtCompany Clone()
		{
			WtCompany objNew = new WtCompany();
			// The copy goes into a new object, so later changes to the copy leave this one as it
			// was.
			CopyFields(objNew);
			return objNew;
		}
		#endregion
    }
}
