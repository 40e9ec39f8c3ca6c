namespace Pelmevia.Generated
{
	using System.Data.SqlServerCe;
	using Pelmevia.DataAccess.SqlCe;
	
	/// <summary>
	/// Note.
	/// </summary> 
	public class WtNote: WtTableObject
	{	
		// constants for the name of the table and its columns

		public const string dbTableName = "notes";
		/// <summary>The column names callers build SQL from.</summary>
		public static class DBField
		{
		    public const string CompanyId = cnCompanyId;
		    public const string NoteId = cnNoteId;
		    public const string RecordStatus = cnRecordStatus;
		}

		public const string cnNoteId = "note_id";
		public const string cnNoteText = "note_text";
		public const string cnRecordStatus = "record_status";
		public const string cnCompanyId = "company_id";
		public const string cnEditStatus = "edit_status";
		public const string cnRowId = "row_id";
		public const string cnProcessed = "processed";

		public WtNote(): base()
		{
			SetTableName(dbTableName);
			SetIdentity(false);

			AddField(cnNoteId, WtTableObject.FieldKind.Key, false);
			AddField(cnNoteText, WtTableObject.FieldKind.Data, false);
			AddField(cnRecordStatus, WtTableObject.FieldKind.Key, false);
			AddField(cnCompanyId, WtTableObject.FieldKind.Key, false);
			AddField(cnEditStatus, WtTableObject.FieldKind.Key, false);
			AddField(cnRowId, WtTableObject.FieldKind.Data, false);
			AddField(cnProcessed, WtTableObject.FieldKind.Data, false);
		}

		// properties

		public int NoteId
		{
			get { return GetFieldValueAsInt(cnNoteId); }
			set { SetFieldValue(cnNoteId, value); } 
		}

		public string NoteText
		{
			get { return GetFieldValueAsString(cnNoteText); }
			set { SetFieldValue(cnNoteText, value); } 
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

		public int EditStatus
		{
			get { return GetFieldValueAsInt(cnEditStatus); }
			set { SetFieldValue(cnEditStatus, value); } 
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

		// object methods

		// Retrieve array of objects
		public WtNote[] RetrieveArray()
		{
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		public WtNote[] RetrieveArray(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
		{
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
		}

		// Populate object fields from sqlresult record
		public static WtNote PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtNote obj = new WtNote();
			obj.Populate(sqlResults, nRow);
			return obj;
		}

		// Populate array of classes from sqlresult records
		public static WtNote[] PopulateArray(WtSqlResults sqlResults)
		{
			WtNote[] objArray = new WtNote[sqlResults.RowCount];

			for (int i=0; i<sqlResults.RowCount; i++)
			{
				objArray[i] = new WtNote();
				objArray[i].Populate(sqlResults, i);			
			} 
			return objArray;
		}

		// Clone
		public WtNote Clone()
		{
			WtNote obj = new WtNote();
			CopyFields(obj);
			return obj;
		}
	} // end of class

} // end of namespace
