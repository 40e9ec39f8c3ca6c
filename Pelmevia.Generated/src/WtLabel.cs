using System.Data.SqlServerCe;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	/*
	** Table 		: label
	**
	** Description	: Retrieve system labels 
	*/
	public class WtLabel : WtTableObject
	{
		// Table Name
		public const string dbTableName = "label";
		/// <summary>The column names callers build SQL from.</summary>
		public static class FN
		{
		    public const string RecordStatus = cnRecordStatus;
		}

		// Columns
		public const string cnLabelId = "label_id";
		/// <summary>
		/// Each column name constant is used both to register the field in the constructor and as
		/// the key in the matching property, so renaming one changes both the lookup and the column
		/// read.
		/// </summary>
		public const string cnLabelName = "label_name";
		public const string cnLabel = "label";
		public const string cnRecordStatus = "record_status";
		
		/// <summary>
		/// WtLabel Constructor. Sets up the structure of the table.
		/// </summary>
		public WtLabel()
		{
			// initialize table structure
			this.SetTableName(dbTableName);
			// The identity flag is turned off for this table, as it is for every table in these
			// files.
			this.SetIdentity(false);

			// The second argument matches each property's type: 1 for int fields and 0 for string
			// fields.
			this.AddField(cnLabelId,1,false);
			this.AddField(cnLabelName,0,false);
			this.AddField(cnLabel,0,false);
			this.AddField(cnRecordStatus,1,false);
		}

		#region Property declarations
		public int LabelId
		{
			// The value is read by the same column constant that was registered above, so a field
			// left out of the constructor has nothing to read here.
			get { return GetFieldValueAsInt(cnLabelId); }
			set { SetFieldValue(cnLabelId, value); }
		}

		public string LabelName
		{
			get { return GetFieldValueAsString(cnLabelName); }
			set { SetFieldValue(cnLabelName, value); }
		}

		public string Label
		{
			get { return GetFieldValueAsString(cnLabel); }
			set { SetFieldValue(cnLabel, value); }
		}

		public int RecordStatus
		{
			get { return GetFieldValueAsInt(cnRecordStatus); }
			set { SetFieldValue(cnRecordStatus, value); }
		}
		#endregion

		/// <summary>
		/// Retrieves the specified records from the database.
		/// </summary>
		/// <returns>
		/// 	<c>WtLabel[]</c> array
		/// </returns>
		public WtLabel[] RetrieveArray()
		{
			// Runs the retrieve statement built by the base class on the connection manager's own
			// connection.
			WtSqlResults sqlResults = WtDbConnectionMgr.ExecuteSql((WtSqlBase)GetRetrieveSql());
			return PopulateArray(sqlResults);
		}
		/// <summary>
		/// Retrieves the specified records from the database.
		/// </summary>
		/// <param name="sqlConn">The SQL database connection.</param>
		/// <param name="sqlTran	">The SQL transaction.</param>
		/// <returns>
		/// 	<c>WtLabel[]</c> array
		/// </returns>
		public WtLabel[] RetrieveArray(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
		{
			// Runs on the caller's connection and transaction, so the read sees uncommitted work
			// in that transaction.
			WtSqlResults sqlResults = WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, (WtSqlBase)GetRetrieveSql());
			return PopulateArray(sqlResults);
		}

		#region Populate methods
		/// <summary>
		/// Populates the specified index in the SQL results and returns <c>WtLabel</c>
		/// </summary>
		/// <param name="sqlResults">The SQL results.</param>
		/// <param name="nRow">The row number.</param>
		/// <returns><c>WtLabel</c></returns>
		public static WtLabel PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			// The constructor sets up the table structure before Populate fills it from the given
			// row.
			WtLabel rowObj = new WtLabel ();
			rowObj.Populate(sqlResults, nRow);
			return rowObj;
		}
		/// <summary>
		/// Populates the specified SQL results and returns <c>WtLabel[]</c>
		/// </summary>
		/// <param name="sqlResults">The SQL results.</param>
		/// <returns><c>WtLabel[]</c></returns>
		public static WtLabel[] PopulateArray(WtSqlResults sqlResults)
		{
			// With zero rows this returns an empty array, never null.
			WtLabel[] objArray = new WtLabel[sqlResults.RowCount];
			for (int i = 0; i < sqlResults.RowCount; i ++)
			{
				// Each row gets its own instance, so no two array entries share field storage.
				objArray[i] = new WtLabel ();
				objArray[i].Populate(sqlResults, i);
			}
			return objArray;
		}
		#endregion

		#region Misc methods
		/// <summary>
		/// Clones this instance of WtLabel
		/// </summary>
		/// <returns>cloned WtLabel</returns>
		public WtLabel Clone()
		{
			// The new object already has every field registered by its constructor, so CopyFields
			// has matching fields to copy into.
			WtLabel cloneObj = new WtLabel ();
			this.CopyFields(cloneObj);
			return cloneObj;
		}
		#endregion
	}
}
