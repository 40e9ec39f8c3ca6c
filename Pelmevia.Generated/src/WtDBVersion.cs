namespace Pelmevia.Generated
{
    
    using System;
    using Pelmevia.DataAccess.SqlCe;
    using System.Data.SqlServerCe;
    
    
    /// <summary>
    /// Maps the db_version table, which has a single string column named version.
    /// </summary>
    public class WtDBVersion : WtTableObject
    {
        
        // variables to hold table name and column information
        public const string dbTableName =  "db_version";
        
        /// <summary>
        /// The only column; it is used both in SQL and as the field key.
        /// </summary>
        public const string cnVersion =  "version";
		
        #region "Class Constructor/Destructor"
        /// <summary>
        /// Creates new Pelmevia.Generated.WtDBVersion instance. 
        /// </summary>
        public WtDBVersion()
        {
			SetTableName(dbTableName);
			SetIdentity(false);
			// The column is a string, so it takes type code 0, in step with GetFieldValueAsString.
			AddField(cnVersion, 0, false);
		}
 		#endregion
		#region "Public Properties"
        public string Version
        {
			get { return GetFieldValueAsString(cnVersion); }
			set { SetFieldValue(cnVersion, value); }
        }
        #endregion
		#region "Data Tier Routines"
        /// <summary>
        /// Calls WtDbConnectionMgr.ExecuteSql with Retrieve Sql associated with this class.
        /// </summary>
        /// <returns>Pelmevia.Generated.WtDBVersion[]</returns>
        public WtDBVersion[] RetrieveArray()
        {
            // The result is an array, so a table with no rows gives length 0 and callers must
            // check for that before reading the first element.
            return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
        }

        /// <summary>
        /// Calls WtDbConnectionMgr.ExecuteSql with Retrieve Sql on the connection and transaction that are passed in.
        /// </summary>
        /// <returns>Pelmevia.Generated.WtDBVersion[]</returns>
        public WtDBVersion[] RetrieveArray(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
        {
            // Reads inside the caller's transaction.
            return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
        }
        
        /// <summary>
        /// Creates new instance populated with one row of sql query results. Static call so can be accessed outside object.
        /// </summary>
        /// <returns>Pelmevia.Generated.WtDBVersion</returns>
        public static WtDBVersion PopulateObject(WtSqlResults sqlResults, int nRow)
        {
            WtDBVersion arrRetVal = new WtDBVersion();
            arrRetVal.Populate(sqlResults, nRow);            
            return arrRetVal;
        }

        /// <summary>
        /// Helper function which populates array with resultant rows. Static call so can be accessed outside object.
        /// </summary>
        /// <returns>Pelmevia.Generated.WtDBVersion[]</returns>
        public static WtDBVersion[] PopulateArray(WtSqlResults sqlResults)
        {
			// The array is sized by RowCount, so it can be empty.
			WtDBVersion[] arrRetVal = new WtDBVersion[sqlResults.RowCount];
            for (int x=0; x<sqlResults.RowCount; x++) {
                arrRetVal[x] = new WtDBVersion();
                arrRetVal[x].Populate(sqlResults, x);
            }
            return arrRetVal;
        }

        /// <summary>
        /// Returns a populated duplicate of an existing object.
        /// </summary>
        /// <returns>Pelmevia.Generated.WtDBVersion</returns>
        public WtDBVersion Clone()
        {
            WtDBVersion objNew = new WtDBVersion();
            // The version value is copied into a new object.
            CopyFields(objNew);
            return objNew;
        }
		#endregion
    }
}
