namespace Pelmevia.Generated
{
    using Pelmevia.DataAccess.SqlCe;
    using System.Data.SqlServerCe;
    
    
    /// <summary>
    /// Maps one row of the carrier table.
    /// </summary>
    public class WtCarrier : WtTableObject
    {
        
        // variables to hold table name and column information
        public const string dbTableName = "carrier";
        public const string ObjectName = dbTableName;
        /// <summary>The column names callers build SQL from.</summary>
        public static class DBField
        {
            public const string CarrierId = cnCarrierId;
        }
        
        /// <summary>
        /// Column names used in SQL and as field keys; they must match the table exactly.
        /// </summary>
        public const string cnCarrierId = "carrier_id";
		public const string cnCarrierName = "carrier_name";
		public const string cnDescription = "description";
		public const string cnCompanyId = "company_id";
		public const string cnRecordStatus = "record_status";
		
		#region "Class Constructor/Destructor"
		/// <summary>
		/// Creates new Pelmevia.Generated.WtCarrier instance. 
		/// </summary>
		public WtCarrier() {
			SetTableName(dbTableName);
			SetIdentity(false);
			// The int columns take code 1 and the name and description columns take 0, in step
			// with their getters.
			AddField(cnCarrierId, 1, false);
			AddField(cnCarrierName, 0, false);
			AddField(cnDescription, 0, false);
			AddField(cnCompanyId, 1, false);
			AddField(cnRecordStatus, 1, false);
		}
 		#endregion
		#region "Public Properties"
		public int CarrierId {
			get { return GetFieldValueAsInt(cnCarrierId); }
			set { SetFieldValue(cnCarrierId, value); }
		}

		public string CarrierName {
			get { return GetFieldValueAsString(cnCarrierName); }
			set { SetFieldValue(cnCarrierName, value); }
		}

		public string Description {
			get { return GetFieldValueAsString(cnDescription); }
			set { SetFieldValue(cnDescription, value); }
		}

		public int CompanyId {
			get { return GetFieldValueAsInt(cnCompanyId); }
			set { SetFieldValue(cnCompanyId, value); }
		}

		public int RecordStatus {
			get { return GetFieldValueAsInt(cnRecordStatus); }
			set { SetFieldValue(cnRecordStatus, value); }
		}

		#endregion
		#region "Data Tier Routines"
		/// <summary>
		/// Calls WtDbConnectionMgr.ExecuteSql with Retrieve Sql associated with this class.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtCarrier[]</returns>
		public WtCarrier[] RetrieveArray()
		{
			// An empty table gives an empty array rather than null.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		/// <summary>
		/// Calls WtDbConnectionMgr.ExecuteSql with Retrieve Sql on the connection and transaction that are passed in.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtCarrier[]</returns>
		public WtCarrier[] RetrieveArray(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
		{
			// Runs within the caller's transaction so that rows it has not yet committed can be
			// seen.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
		}

		/// <summary>
		/// Creates new instance populated with one row of sql query results. Static call so can be accessed outside object.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtCarrier</returns>
		public static WtCarrier PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtCarrier arrRetVal = new WtCarrier();
			arrRetVal.Populate(sqlResults, nRow);
			return arrRetVal;
		}

		/// <summary>
		/// Helper function which populates array with resultant rows. Static call so can be accessed outside object.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtCarrier[]</returns>
		public static WtCarrier[] PopulateArray(WtSqlResults sqlResults)
		{
			// One populated object is made for each result row, in result order.
			WtCarrier[] arrRetVal = new WtCarrier[sqlResults.RowCount];
			for (int x=0; x<sqlResults.RowCount; x++) {
				arrRetVal[x] = new WtCarrier();
				arrRetVal[x].Populate(sqlResults, x);
			}
			return arrRetVal;
		}

		/// <summary>
		/// Returns a populated duplicate of an existing object.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtCarrier</returns>
		public WtCarrier Clone()
		{
			WtCarrier objNew = new WtCarrier();
			// The field values go into a new instance, so the two objects can be changed
			// independently.
			CopyFields(objNew);
			return objNew;
		}
		#endregion
    }
}
