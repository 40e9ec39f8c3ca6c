namespace Pelmevia.Generated
{
    using Pelmevia.DataAccess.SqlCe;
    using System.Data.SqlServerCe;
    
    
    /// <summary>
    /// Maps one row of security_privileges, where each privilege is named by the security_code
    /// string column.
    /// </summary>
    public class WtSecurityPrivileges : WtTableObject {
        
        // variables to hold table name and column information
        public const string dbTableName =  "security_privileges";
        
        /// <summary>
        /// Column names used in SQL and as field keys; security_code is a string, not an int id.
        /// </summary>
        public const string cnSecurityCode =  "security_code";
		public const string cnDescription =  "description";
		public const string cnCompanyId =  "company_id";
		
		#region "Class Constructor/Destructor"
        /// <summary>
        /// Creates new Pelmevia.Generated.WtSecurityPrivileges instance. 
        /// </summary>
        public WtSecurityPrivileges()
        {
			SetTableName(dbTableName);
			SetIdentity(false);
			// security_code and description take type code 0 for string, and company_id takes 1
			// for int.
			AddField(cnSecurityCode, 0, false);
			AddField(cnDescription, 0, false);
			AddField(cnCompanyId, 1, false);
		}
 		#endregion
		#region "Public Properties"
        public string SecurityCode
        {
			get { return GetFieldValueAsString(cnSecurityCode); }
			set { SetFieldValue(cnSecurityCode, value); }
        }

        public string Description
        {
			get { return GetFieldValueAsString(cnDescription); }
			set { SetFieldValue(cnDescription, value); }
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
        /// <returns>Pelmevia.Generated.WtSecurityPrivileges[]</returns>
        public WtSecurityPrivileges[] RetrieveArray()
        {
            // Loads every privilege row; an empty table gives an empty array.
            return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
        }

        /// <summary>
        /// Calls WtDbConnectionMgr.ExecuteSql with Retrieve Sql on the connection and transaction that are passed in.
        /// </summary>
        /// <returns>Pelmevia.Generated.WtSecurityPrivileges[]</returns>
        public WtSecurityPrivileges[] RetrieveArray(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
        {
            // Reads within the caller's transaction.
            return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
        }
        
        /// <summary>
        /// Creates new instance populated with one row of sql query results. Static call so can be accessed outside object.
        /// </summary>
        /// <returns>Pelmevia.Generated.WtSecurityPrivileges</returns>
        public static WtSecurityPrivileges PopulateObject(WtSqlResults sqlResults, int nRow)
        {
            WtSecurityPrivileges arrRetVal = new WtSecurityPrivileges();
            arrRetVal.Populate(sqlResults, nRow);            
            return arrRetVal;
        }

        /// <summary>
        /// Helper function which populates array with resultant rows. Static call so can be accessed outside object.
        /// </summary>
        /// <returns>Pelmevia.Generated.WtSecurityPrivileges[]</returns>
        public static WtSecurityPrivileges[] PopulateArray(WtSqlResults sqlResults)
        {
			// The array is sized by RowCount, and each slot is filled in result order.
			WtSecurityPrivileges[] arrRetVal = new WtSecurityPrivileges[sqlResults.RowCount];
            for (int x=0; x<sqlResults.RowCount; x++) {
                arrRetVal[x] = new WtSecurityPrivileges();
                arrRetVal[x].Populate(sqlResults, x);
            }
            return arrRetVal;
        }

        /// <summary>
        /// Returns a populated duplicate of an existing object.
        /// </summary>
        /// <returns>Pelmevia.Generated.WtSecurityPrivileges</returns>
        public WtSecurityPrivileges Clone()
        {
            WtSecurityPrivileges objNew = new WtSecurityPrivileges();
            // The fields are copied into a new object, so editing the copy leaves this one as it
            // was.
            CopyFields(objNew);
            return objNew;
        }
		#endregion
    }
}
