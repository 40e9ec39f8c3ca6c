using System.Data.SqlServerCe;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	/*
	** Table 		: edit_value
	**
	** Description	: Usually this corresponds to a form field name and value and/or 
coresponds to a new value that was entered during a transaction 
	*/
	public class WtEditValue : WtTableObject
	{
		// Table Name
		public const string dbTableName = "edit_value";

		// Columns
		public const string cnEditValueId = "edit_value_id";
		/// <summary>
		/// edit_value and edit_value_prev hold the current and prior text, so a change can be
		/// compared with what it replaced.
		/// </summary>
		public const string cnEditValue = "edit_value";
		public const string cnEditValuePrev = "edit_value_prev";
		public const string cnEditValueType = "edit_value_type";
		public const string cnRecordId = "record_id";
		public const string cnEditStatus = "edit_status";
		public const string cnCompanyId = "company_id";
		public const string cnRowId = "row_id";
		public const string cnProcessed = "processed";
		
		/// <summary>
		/// WtEditValue Constructor. Sets up the structure of the table.
		/// </summary>
		public WtEditValue()
		{
			// initialize table structure
			this.SetTableName(dbTableName);
			this.SetIdentity(false);

			// Type codes follow the properties: 1 for the int ids, type and status; 0 for the
			// string values, row id and processed.
			this.AddField(cnEditValueId,1,false);
			this.AddField(cnEditValue,0,false);
			// The previous value is stored as a string like the current one, whatever its
			// edit_value_type.
			this.AddField(cnEditValuePrev,0,false);
			// edit_value_type is an int field; this class gives its values no meaning.
			this.AddField(cnEditValueType,1,false);
			// record_id is an int, so it can only refer to rows with integer keys.
			this.AddField(cnRecordId,1,false);
			this.AddField(cnEditStatus,1,false);
			this.AddField(cnCompanyId,1,false);
			this.AddField(cnRowId,0,false);
			this.AddField(cnProcessed,0,false);
		}

		#region Property declarations
		public int EditValueId
		{
			get { return GetFieldValueAsInt(cnEditValueId); }
			set { SetFieldValue(cnEditValueId, value); }
		}

		/// <summary>
		/// EditValue is always returned as a string, whatever its type code says; callers must
		/// convert it themselves.
		/// </summary>
		public string EditValue
		{
			get { return GetFieldValueAsString(cnEditValue); }
			set { SetFieldValue(cnEditValue, value); }
		}

		public string EditValuePrev
		{
			get { return GetFieldValueAsString(cnEditValuePrev); }
			set { SetFieldValue(cnEditValuePrev, value); }
		}

		public int EditValueType
		{
			get { return GetFieldValueAsInt(cnEditValueType); }
			set { SetFieldValue(cnEditValueType, value); }
		}

		public int RecordId
		{
			get { return GetFieldValueAsInt(cnRecordId); }
			set { SetFieldValue(cnRecordId, value); }
		}

		public int EditStatus
		{
			get { return GetFieldValueAsInt(cnEditStatus); }
			set { SetFieldValue(cnEditStatus, value); }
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

		public string Processed
		{
			get { return GetFieldValueAsString(cnProcessed); }
			set { SetFieldValue(cnProcessed, value); }
		}
		#endregion

		/// <summary>
		/// Retrieves the specified records from the database.
		/// </summary>
		/// <returns>
		/// 	<c>WtEditValue[]</c> array
		/// </returns>
		public WtEditValue[] RetrieveArray()
		{
			// Uses the connection manager's own connection, not a caller's transaction.
			WtSqlResults sqlResults = WtDbConnectionMgr.ExecuteSql((WtSqlBase)GetRetrieveSql());
			return PopulateArray(sqlResults);
		}
		/// <summary>
		/// Retrieves the specified records from the database.
		/// </summary>
		/// <param name="sqlConn">The SQL database connection.</param>
		/// <param name="sqlTran	">The SQL transaction.</param>
		/// <returns>
		/// 	<c>WtEditValue[]</c> array
		/// </returns>
		public WtEditValue[] RetrieveArray(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
		{
			// Reads inside the caller's transaction so it sees that transaction's pending edits.
			WtSqlResults sqlResults = WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, (WtSqlBase)GetRetrieveSql());
			return PopulateArray(sqlResults);
		}

		#region Populate methods
		/// <summary>
		/// Populates the specified index in the SQL results and returns <c>WtEditValue</c>
		/// </summary>
		/// <param name="sqlResults">The SQL results.</param>
		/// <param name="nRow">The row number.</param>
		/// <returns><c>WtEditValue</c></returns>
		public static WtEditValue PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtEditValue rowObj = new WtEditValue ();
			rowObj.Populate(sqlResults, nRow);
			return rowObj;
		}
		/// <summary>
		/// Populates the specified SQL results and returns <c>WtEditValue[]</c>
		/// </summary>
		/// <param name="sqlResults">The SQL results.</param>
		/// <returns><c>WtEditValue[]</c></returns>
		public static WtEditValue[] PopulateArray(WtSqlResults sqlResults)
		{
			// The array length comes from RowCount; zero rows give an empty array, never null.
			WtEditValue[] objArray = new WtEditValue[sqlResults.RowCount];
			for (int i = 0; i < sqlResults.RowCount; i ++)
			{
				// Each row builds its own object so the entries are independent.
				objArray[i] = new WtEditValue ();
				objArray[i].Populate(sqlResults, i);
			}
			return objArray;
		}
		#endregion

		#region Misc methods
		/// <summary>
		/// Clones this instance of WtEditValue
		/// </summary>
		/// <returns>cloned WtEditValue</returns>
		public WtEditValue Clone()
		{
			// The constructor sets up the fields first, so CopyFields copies into a full
			// structure.
			WtEditValue cloneObj = new WtEditValue ();
			this.CopyFields(cloneObj);
			return cloneObj;
		}
		#endregion
	}
}
