namespace Pelmevia.Generated
{
    using Pelmevia.DataAccess.SqlCe;
    using System.Data.SqlServerCe;
    
    
    /// <summary>
    /// Maps one row of custom_values. Note that the table name is plural while the class name is
    /// singular.
    /// </summary>
    public class WtCustomValue : WtTableObject
    {
        
        // variables to hold table name and column information
        public const string dbTableName = "custom_values";
        /// <summary>The column names callers build SQL from.</summary>
        public static class FN
        {
            public const string CustomField = cnCustomField;
            public const string FormId = cnFormId;
            public const string RecordStatus = cnRecordStatus;
        }
        
        /// <summary>
        /// Column names used in SQL and as field keys; they must match the table exactly.
        /// </summary>
        public const string cnFormId = "form_id";
		public const string cnCustomField = "custom_field";
		public const string cnValue = "value";
		public const string cnIsDefault = "is_default";
		public const string cnSortOrder = "sort_order";
		public const string cnRecordStatus = "record_status";
		public const string cnCompanyId = "company_id";
		
        #region "Class Constructor/Destructor"
        /// <summary>
        /// Creates new Pelmevia.Generated.WtCustomValue instance. 
        /// </summary>
        public WtCustomValue()
        {
			SetTableName(dbTableName);
			SetIdentity(false);
			// Type codes follow the getters: 1 for form_id, sort_order, record_status and
			// company_id, and 0 for the rest.
			AddField(cnFormId, 1, false);
			AddField(cnCustomField, 0, false);
			AddField(cnValue, 0, false);
			// is_default is held as a string, with code 0 and a string getter, not as a bool.
			AddField(cnIsDefault, 0, false);
			AddField(cnSortOrder, 1, false);
			AddField(cnRecordStatus, 1, false);
			AddField(cnCompanyId, 1, false);
		}
 		#endregion
		#region "Public Properties"
        public int FormId
        {
			get { return GetFieldValueAsInt(cnFormId); }
			set { SetFieldValue(cnFormId, value); }
        }

        public string CustomField
        {
			get { return GetFieldValueAsString(cnCustomField); }
			set { SetFieldValue(cnCustomField, value); }
        }

        public string Value
        {
			get { return GetFieldValueAsString(cnValue); }
			set { SetFieldValue(cnValue, value); }
        }

        public string IsDefault
        {
			get { return GetFieldValueAsString(cnIsDefault); }
			set { SetFieldValue(cnIsDefault, value); }
        }

        public int SortOrder
        {
			get { return GetFieldValueAsInt(cnSortOrder); }
			set { SetFieldValue(cnSortOrder, value); }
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

        #endregion
		#region "Data Tier Routines"
        /// <summary>
        /// Calls WtDbConnectionMgr.ExecuteSql with Retrieve Sql associated with this class.
        /// </summary>
        /// <returns>Pelmevia.Generated.WtCustomValue[]</returns>
        public WtCustomValue[] RetrieveArray()
        {
            // Rows come back in whatever order the retrieve SQL gives; sort_order is only a column
            // and is not applied here.
            return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
        }

        /// <summary>
        /// Calls WtDbConnectionMgr.ExecuteSql with Retrieve Sql on the connection and transaction that are passed in.
        /// </summary>
        /// <returns>Pelmevia.Generated.WtCustomValue[]</returns>
        public WtCustomValue[] RetrieveArray(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
        {
            // Reads on the caller's connection and transaction.
            return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
        }
        
        /// <summary>
        /// Creates new instance populated with one row of sql query results. Static call so can be accessed outside object.
        /// </summary>
        /// <returns>Pelmevia.Generated.WtCustomValue</returns>
        public static WtCustomValue PopulateObject(WtSqlResults sqlResults, int nRow)
        {
            WtCustomValue arrRetVal = new WtCustomValue();
            arrRetVal.Populate(sqlResults, nRow);            
            return arrRetVal;
        }

        /// <summary>
        /// Helper function which populates array with resultant rows. Static call so can be accessed outside object.
        /// </summary>
        /// <returns>Pelmevia.Generated.WtCustomValue[]</returns>
        public static WtCustomValue[] PopulateArray(WtSqlResults sqlResults)
        {
			// One populated object is made for each row, and index x matches row x.
			WtCustomValue[] arrRetVal = new WtCustomValue[sqlResults.RowCount];
            for (int x=0; x<sqlResults.RowCount; x++) {
                arrRetVal[x] = new WtCustomValue();
                arrRetVal[x].Populate(sqlResults, x);
            }
            return arrRetVal;
        }

        /// <summary>
        /// Returns a populated duplicate of an existing object.
        /// </summary>
        /// <returns>Pelmevia.Generated.WtCustomValue</returns>
        public WtCustomValue Clone()
        {
            WtCustomValue objNew = new WtCustomValue();
            // The values are copied into a new instance, so the two can be changed separately.
            CopyFields(objNew);
            return objNew;
        }
		#endregion
    }
}
