namespace Pelmevia.Generated {
    using Pelmevia.DataAccess.SqlCe;
    using System.Data.SqlServerCe;
    
    
    /// <summary>
    /// Maps one row of the route table. The stops for a route are kept in the route_stop table,
    /// matched on route_id.
    /// </summary>
    public class WtRoute : WtTableObject {
        
        // variables to hold table name and column information
        public const string dbTableName = "route";
        public const string ObjectName = dbTableName;
        /// <summary>The column names callers build SQL from.</summary>
        public static class DBField
        {
            public const string RouteId = cnRouteId;
            public const string RouteName = cnRouteName;
        }
        /// <summary>
        /// Column names used in SQL; route_id is also the column that links this table to
        /// route_stop.
        /// </summary>
        public const string cnRouteId = "route_id";
        public const string cnRouteName = "route_name";
        public const string cnRouteDescription = "route_description";
        public const string cnCompanyId = "company_id";
        public const string cnRecordStatus = "record_status";
        
		#region "Class Constructor/Destructor"
        /// <summary>
        /// Creates new Pelmevia.Generated.WtRoute instance. 
        /// </summary>
        public WtRoute() {
			SetTableName(dbTableName);
			SetIdentity(false);
			// The int columns take type code 1 and the name and description columns take 0,
			// matching their getters.
			AddField(cnRouteId, 1, false);
			AddField(cnRouteName, 0, false);
			AddField(cnRouteDescription, 0, false);
			AddField(cnCompanyId, 1, false);
			AddField(cnRecordStatus, 1, false);
		}
 		#endregion
		#region "Public Properties"
		public int RouteId {
			get { return GetFieldValueAsInt(cnRouteId); }
			set { SetFieldValue(cnRouteId, value); }
		}

		public string RouteName {
			get { return GetFieldValueAsString(cnRouteName); }
			set { SetFieldValue(cnRouteName, value); }
		}

		public string RouteDescription {
			get { return GetFieldValueAsString(cnRouteDescription); }
			set { SetFieldValue(cnRouteDescription, value); }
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
		/// <returns>Pelmevia.Generated.WtRoute[]</returns>
		public WtRoute[] RetrieveArray() {
			// Loads every row the base class retrieve SQL selects; an empty table gives an empty
			// array.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		/// <summary>
		/// Calls WtDbConnectionMgr.ExecuteSql with Retrieve Sql on the connection and transaction that are passed in.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtRoute[]</returns>
		public WtRoute[] RetrieveArray(SqlCeConnection sqlConn, SqlCeTransaction sqlTran) {
			// Reads inside the caller's transaction so the rows stay consistent with its pending
			// writes.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
		}

		/// <summary>
		/// Creates new instance populated with one row of sql query results. Static call so can be accessed outside object.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtRoute</returns>
		public static WtRoute PopulateObject(WtSqlResults sqlResults, int nRow) {
			WtRoute arrRetVal = new WtRoute();
			arrRetVal.Populate(sqlResults, nRow);
			return arrRetVal;
		}

		/// <summary>
		/// Helper function which populates array with resultant rows. Static call so can be accessed outside object.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtRoute[]</returns>
		public static WtRoute[] PopulateArray(WtSqlResults sqlResults) {
			// One new object is made for each result row, in result order.
			WtRoute[] arrRetVal = new WtRoute[sqlResults.RowCount];
			for (int x=0; x<sqlResults.RowCount; x++) {
				arrRetVal[x] = new WtRoute();
				arrRetVal[x].Populate(sqlResults, x);
			}
			return arrRetVal;
		}

		/// <summary>
		/// Returns a populated duplicate of an existing object.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtRoute</returns>
		public WtRoute Clone() {
			WtRoute objNew = new WtRoute();
			// A new object receives the field values, so editing the copy does not change this
			// one.
			CopyFields(objNew);
			return objNew;
		}
		#endregion
    }
}
