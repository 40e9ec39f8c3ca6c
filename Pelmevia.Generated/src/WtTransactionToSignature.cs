namespace Pelmevia.Generated
{
    using Pelmevia.DataAccess.SqlCe;
    using System.Data.SqlServerCe;
    
    
    /// <summary>
    /// Maps one row of transaction_to_signature, which links the transaction_id and signature_id
    /// columns for a company.
    /// </summary>
    public class WtTransactionToSignature : WtTableObject
    {
        
        // variables to hold table name and column information
        public const string dbTableName = "transaction_to_signature";
        
        /// <summary>
        /// Column names used in SQL. The row_id, edit_status and processed columns match the same
        /// columns on package_picture.
        /// </summary>
        public const string cnTransactionId = "transaction_id";
		public const string cnSignatureId = "signature_id";
		public const string cnRecordStatus = "record_status";
		public const string cnCompanyId = "company_id";
		public const string cnRowId = "row_id";
		public const string cnEditStatus = "edit_status";
		public const string cnProcessed = "processed";
		
        #region "Class Constructor/Destructor"
        /// <summary>
        /// Creates new Pelmevia.Generated.WtTransactionToSignature instance. 
        /// </summary>
        public WtTransactionToSignature()
        {
			SetTableName(dbTableName);
			SetIdentity(false);
			// The type codes must match the getters: 1 for the int columns, and 0 for row_id and
			// processed, which are read as strings.
			AddField(cnTransactionId, 1, false);
			AddField(cnSignatureId, 1, false);
			AddField(cnRecordStatus, 1, false);
			AddField(cnCompanyId, 1, false);
			// row_id is a string column, so it takes code 0 and is read with
			// GetFieldValueAsString.
			AddField(cnRowId, 0, false);
			AddField(cnEditStatus, 1, false);
			AddField(cnProcessed, 0, false);
		}
 		#endregion
		#region "Public Properties"
		public int TransactionId
		{
			get { return GetFieldValueAsInt(cnTransactionId); }
			set { SetFieldValue(cnTransactionId, value); }
		}

		public int SignatureId
		{
			get { return GetFieldValueAsInt(cnSignatureId); }
			set { SetFieldValue(cnSignatureId, value); }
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

		public string RowId
		{
			get { return GetFieldValueAsString(cnRowId); }
			set { SetFieldValue(cnRowId, value); }
		}

		public int EditStatus
		{
			get { return GetFieldValueAsInt(cnEditStatus); }
			set { SetFieldValue(cnEditStatus, value); }
		}

		public string Processed
		{
			get { return GetFieldValueAsString(cnProcessed); }
			set { SetFieldValue(cnProcessed, value); }
		}

		#endregion
		#region "Data Tier Routines"
		/// <summary>
		/// Calls WtDbConnectionMgr.ExecuteSql with Retrieve Sql associated with this class.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtTransactionToSignature[]</returns>
		public WtTransactionToSignature[] RetrieveArray()
		{
			// Loads every row; an empty table gives a zero-length array.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		/// <summary>
		/// Calls WtDbConnectionMgr.ExecuteSql with Retrieve Sql on the connection and transaction that are passed in.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtTransactionToSignature[]</returns>
		public WtTransactionToSignature[] RetrieveArray(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
		{
			// Reads on the caller's connection and transaction, so it sees that transaction's
			// pending changes.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
		}

		/// <summary>
		/// Creates new instance populated with one row of sql query results. Static call so can be accessed outside object.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtTransactionToSignature</returns>
		public static WtTransactionToSignature PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtTransactionToSignature arrRetVal = new WtTransactionToSignature();
			arrRetVal.Populate(sqlResults, nRow);
			return arrRetVal;
		}

		/// <summary>
		/// Helper function which populates array with resultant rows. Static call so can be accessed outside object.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtTransactionToSignature[]</returns>
		public static WtTransactionToSignature[] PopulateArray(WtSqlResults sqlResults)
		{
			// Array index x matches result row x.
			WtTransactionToSignature[] arrRetVal = new WtTransactionToSignature[sqlResults.RowCount];
			for (int x=0; x<sqlResults.RowCount; x++) {
				arrRetVal[x] = new WtTransactionToSignature();
				arrRetVal[x].Populate(sqlResults, x);
			}
			return arrRetVal;
		}

		/// <summary>
		/// Returns a populated duplicate of an existing object.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtTransactionToSignature</returns>
		public WtTransactionToSignature Clone()
		{
			WtTransactionToSignature objNew = new WtTransactionToSignature();
			// The values are copied into a new object, so the copy can be edited without changing
			// this one.
			CopyFields(objNew);
			return objNew;
		}
		#endregion
    }
}
