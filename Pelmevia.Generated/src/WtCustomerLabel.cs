namespace Pelmevia.Generated
{
    using Pelmevia.DataAccess.SqlCe;
    using System.Data.SqlServerCe;
    
    
    /// <summary>
    /// Maps one row of the customer_label table, keyed on the customer_label_id and label_id
    /// columns together with company_id.
    /// </summary>
    public class WtCustomerLabel : WtTableObject
    {
        // variables to hold table name and column information
        public const string dbTableName = "customer_label";
        /// <summary>The column names callers build SQL from.</summary>
        public static class FN
        {
            public const string RecordStatus = cnRecordStatus;
        }
        
        /// <summary>
        /// Column names used in SQL and as field keys; renaming one here without changing the table
        /// breaks both reads and writes.
        /// </summary>
        public const string cnCustomerLabelId = "customer_label_id";
		public const string cnLabelId = "label_id";
		public const string cnCustomerLabel = "customer_label";
		public const string cnCompanyId = "company_id";
		public const string cnRecordStatus = "record_status";
		
        #region "Class Constructor/Destructor"
        /// <summary>
        /// Creates new Pelmevia.Generated.WtCustomerLabel instance. 
        /// </summary>
        public WtCustomerLabel()
        {
			SetTableName(dbTableName);
			SetIdentity(false);
			// The type code must match the getter, 1 for the int columns and 0 for customer_label,
			// which is read as a string.
			AddField(cnCustomerLabelId, 1, false);
			AddField(cnLabelId, 1, false);
			AddField(cnCustomerLabel, 0, false);
			AddField(cnCompanyId, 1, false);
			AddField(cnRecordStatus, 1, false);
		}
 		#endregion
		#region "Public Properties"
		public int CustomerLabelId
		{
			get { return GetFieldValueAsInt(cnCustomerLabelId); }
			set { SetFieldValue(cnCustomerLabelId, value); }
		}

		public int LabelId
		{
			get { return GetFieldValueAsInt(cnLabelId); }
			set { SetFieldValue(cnLabelId, value); }
		}

		public string CustomerLabel
		{
			get { return GetFieldValueAsString(cnCustomerLabel); }
			set { SetFieldValue(cnCustomerLabel, value); }
		}

		public int CompanyId
		{
			get { return GetFieldValueAsInt(cnCompanyId); }
			set { SetFieldValue(cnCompanyId, value); }
		}

		public int RecordStatus
		{
			get { return GetFieldValueAsInt(cnRecordStatus); }
			set { SetFieldValue(cnRecordStatus, value); }
		}

		#endregion
		#region "Data Tier Routines"
		/// <summary>
		/// Calls WtDbConnectionMgr.ExecuteSql with Retrieve Sql associated with this class.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtCustomerLabel[]</returns>
		public WtCustomerLabel[] RetrieveArray()
		{
			// An empty table gives a zero-length array, so callers can loop over the result
			// without checking it for null.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		/// <summary>
		/// Calls WtDbConnectionMgr.ExecuteSql with Retrieve Sql on the connection and transaction that are passed in.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtCustomerLabel[]</returns>
		public WtCustomerLabel[] RetrieveArray(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
		{
			// Uses the caller's open transaction rather than a connection of its own.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
		}

		/// <summary>
		/// Creates new instance populated with one row of sql query results. Static call so can be accessed outside object.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtCustomerLabel</returns>
		public static WtCustomerLabel PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtCustomerLabel arrRetVal = new WtCustomerLabel();
			arrRetVal.Populate(sqlResults, nRow);
			return arrRetVal;
		}

		/// <summary>
		/// Helper function which populates array with resultant rows. Static call so can be accessed outside object.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtCustomerLabel[]</returns>
		public static WtCustomerLabel[] PopulateArray(WtSqlResults sqlResults)
		{
			// The array is sized from RowCount before the loop, so every slot is filled with a
			// populated object.
			WtCustomerLabel[] arrRetVal = new WtCustomerLabel[sqlResults.RowCount];
			for (int x=0; x<sqlResults.RowCount; x++) {
				arrRetVal[x] = new WtCustomerLabel();
				arrRetVal[x].Populate(sqlResults, x);
			}
			return arrRetVal;
		}

		/// <summary>
		/// Returns a populated duplicate of an existing object.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtCustomerLabel</returns>
		public WtCustomerLabel Clone()
		{
			WtCustomerLabel objNew = new WtCustomerLabel();
			// The fields are copied into a fresh instance, so the clone and the source can be
			// edited separately.
			CopyFields(objNew);
			return objNew;
		}
		#endregion
    }
}
