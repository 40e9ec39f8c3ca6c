namespace Pelmevia.Generated {
    using Pelmevia.DataAccess.SqlCe;
    using System.Data.SqlServerCe;
    
    
    /// <summary>
    /// Maps one row of route_stop, placing a location at a position within a route. The table has
    /// no record_status column.
    /// </summary>
    public class WtRouteStop : WtTableObject {
        
        // variables to hold table name and column information
        public const string dbTableName = "route_stop";
        
        /// <summary>
        /// Column names used in SQL; position is a plain int column and holds the stop's place in
        /// the route.
        /// </summary>
        public const string cnRouteId = "route_id";
		public const string cnLocationId = "location_id";
		public const string cnPosition = "position";
		public const string cnCompanyId = "company_id";
		
        #region "Class Constructor/Destructor"
        /// <summary>
        /// Creates new Pelmevia.Generated.WtRouteStop instance. 
        /// </summary>
        public WtRouteStop() {
			SetTableName(dbTableName);
			SetIdentity(false);
			// All four columns are ints, so each takes type code 1.
			AddField(cnRouteId, 1, false);
			AddField(cnLocationId, 1, false);
			AddField(cnPosition, 1, false);
			AddField(cnCompanyId, 1, false);
		}
 		#endregion
		#region "Public Properties"
		public int RouteId {
			get { return GetFieldValueAsInt(cnRouteId); }
			set { SetFieldValue(cnRouteId, value); }
		}

		public int LocationId {
			get { return GetFieldValueAsInt(cnLocationId); }
			set { SetFieldValue(cnLocationId, value); }
		}

		public int Position {
			get { return GetFieldValueAsInt(cnPosition); }
			set { SetFieldValue(cnPosition, value); }
		}

		public int CompanyId {
			get { return GetFieldValueAsInt(cnCompanyId); }
			set { SetFieldValue(cnCompanyId, value); }
		}

		#endregion
		#region "Data Tier Routines"
		/// <summary>
		/// Calls WtDbConnectionMgr.ExecuteSql with Retrieve Sql associated with this class.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtRouteStop[]</returns>
		public WtRouteStop[] RetrieveArray() {
			// Rows come back in whatever order the retrieve SQL gives, so callers that need stop
			// order should sort on Position.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		/// <summary>
		/// Calls WtDbConnectionMgr.ExecuteSql with Retrieve Sql on the connection and transaction that are passed in.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtRouteStop[]</returns>
		public WtRouteStop[] RetrieveArray(SqlCeConnection sqlConn, SqlCeTransaction sqlTran) {
			// Reads within the caller's transaction.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
		}

		/// <summary>
		/// Creates new instance populated with one row of sql query results. Static call so can be accessed outside object.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtRouteStop</returns>
		public static WtRouteStop PopulateObject(WtSqlResults sqlResults, int nRow) {
			WtRouteStop arrRetVal = new WtRouteStop();
			arrRetVal.Populate(sqlResults, nRow);
			return arrRetVal;
		}

		/// <summary>
		/// Helper function which populates array with resultant rows. Static call so can be accessed outside object.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtRouteStop[]</returns>
		public static WtRouteStop[] PopulateArray(WtSqlResults sqlResults) {
			// One object is made for each result row; an empty result gives an empty array.
			WtRouteStop[] arrRetVal = new WtRouteStop[sqlResults.RowCount];
			for (int x=0; x<sqlResults.RowCount; x++) {
				arrRetVal[x] = new WtRouteStop();
				arrRetVal[x].Populate(sqlResults, x);
			}
			return arrRetVal;
		}

		/// <summary>
		/// Returns a populated duplicate of an existing object.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtRouteStop</returns>
		public WtRouteStop Clone() {
			WtRouteStop objNew = new WtRouteStop();
			// The fields are copied into a new instance, so the copy is independent of this one.
			CopyFields(objNew);
			return objNew;
		}
		#endregion
    }
}
