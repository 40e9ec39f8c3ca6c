using System.Data.SqlServerCe;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	/*
	** Table 		: transaction_to_note
	**
	** Description	: map transaction to note 
	*/
	public class WtTransactionToNote : WtTableObject
	{
		// Table Name
		public const string dbTableName = "transaction_to_note";
		/// <summary>The column names callers build SQL from.</summary>
		public static class DBField
		{
		    public const string CompanyId = cnCompanyId;
		    public const string RecordStatus = cnRecordStatus;
		    public const string TransactionId = cnTransactionId;
		}

		// Columns
		public const string cnTransactionId = "transaction_id";
		/// <summary>
		/// Unlike the label table, this table carries a company id and the row_id, edit_status and
		/// processed columns.
		/// </summary>
		public const string cnNoteId = "note_id";
		public const string cnRecordStatus = "record_status";
		public const string cnCompanyId = "company_id";
		public const string cnRowId = "row_id";
		public const string cnEditStatus = "edit_status";
		public const string cnProcessed = "processed";
		
		/// <summary>
		/// WtTransactionToNote Constructor. Sets up the structure of the table.
		/// </summary>
		public WtTransactionToNote()
		{
			// initialize table structure
			this.SetTableName(dbTableName);
			this.SetIdentity(false);

			// Type codes follow the property types: 1 for int, 0 for string.
			this.AddField(cnTransactionId,1,false);
			this.AddField(cnNoteId,1,false);
			this.AddField(cnRecordStatus,1,false);
			this.AddField(cnCompanyId,1,false);
			// row_id is registered as a string field, so RowId is a string and not a number.
			this.AddField(cnRowId,0,false);
			this.AddField(cnEditStatus,1,false);
			// processed is also a string field, so code must compare it as text, not as a bool or
			// int.
			this.AddField(cnProcessed,0,false);
		}

		#region Property declarations
		public int TransactionId
		{
			get { return GetFieldValueAsInt(cnTransactionId); }
			set { SetFieldValue(cnTransactionId, value); }
		}

		public int NoteId
		{
			get { return GetFieldValueAsInt(cnNoteId); }
			set { SetFieldValue(cnNoteId, value); }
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

		/// <summary>
		/// Processed is returned as a string, so callers test its text value.
		/// </summary>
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
		/// 	<c>WtTransactionToNote[]</c> array
		/// </returns>
		public WtTransactionToNote[] RetrieveArray()
		{
			WtSqlResults sqlResults = WtDbConnectionMgr.ExecuteSql((WtSqlBase)GetRetrieveSql());
			return PopulateArray(sqlResults);
		}
		/// <summary>
		/// Retrieves the specified records from the database.
		/// </summary>
		/// <param name="sqlConn">The SQL database connection.</param>
		/// <param name="sqlTran	">The SQL transaction.</param>
		/// <returns>
		/// 	<c>WtTransactionToNote[]</c> array
		/// </returns>
		public WtTransactionToNote[] RetrieveArray(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
		{
			// This overload reads inside the caller's transaction, so rows written earlier in that
			// transaction are visible.
			WtSqlResults sqlResults = WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, (WtSqlBase)GetRetrieveSql());
			return PopulateArray(sqlResults);
		}

		#region Populate methods
		/// <summary>
		/// Populates the specified index in the SQL results and returns <c>WtTransactionToNote</c>
		/// </summary>
		/// <param name="sqlResults">The SQL results.</param>
		/// <param name="nRow">The row number.</param>
		/// <returns><c>WtTransactionToNote</c></returns>
		public static WtTransactionToNote PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtTransactionToNote rowObj = new WtTransactionToNote ();
			rowObj.Populate(sqlResults, nRow);
			return rowObj;
		}
		/// <summary>
		/// Populates the specified SQL results and returns <c>WtTransactionToNote[]</c>
		/// </summary>
		/// <param name="sqlResults">The SQL results.</param>
		/// <returns><c>WtTransactionToNote[]</c></returns>
		public static WtTransactionToNote[] PopulateArray(WtSqlResults sqlResults)
		{
			// The array length is fixed from RowCount before the loop, and each slot is filled in
			// order by row index.
			WtTransactionToNote[] objArray = new WtTransactionToNote[sqlResults.RowCount];
			for (int i = 0; i < sqlResults.RowCount; i ++)
			{
				// Each slot gets a fresh object with its own structure before Populate reads row i
				// into it.
				objArray[i] = new WtTransactionToNote ();
				objArray[i].Populate(sqlResults, i);
			}
			return objArray;
		}
		#endregion

		#region Misc methods
		/// <summary>
		/// Clones this instance of WtTransactionToNote
		/// </summary>
		/// <returns>cloned WtTransactionToNote</returns>
		public WtTransactionToNote Clone()
		{
			WtTransactionToNote cloneObj = new WtTransactionToNote ();
			// The clone is a separate object, so later changes to its fields do not touch this
			// one.
			this.CopyFields(cloneObj);
			return cloneObj;
		}
		#endregion
	}
}
