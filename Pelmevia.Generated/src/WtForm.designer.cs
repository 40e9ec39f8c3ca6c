namespace Pelmevia.Generated
{
	using System.Data.SqlServerCe;
	using Pelmevia.DataAccess.SqlCe;
	
	/// <summary>
	/// Form.
	/// </summary> 
	public class WtForm: WtTableObject
	{	
		// constants for the name of the table and its columns

		public const string dbTableName = "form";

		public const string cnFormId = "form_id";
		public const string cnFormName = "form_name";
		public const string cnListFlag = "list_flag";
		public const string cnRecordStatus = "record_status";
		public const string cnCompanyId = "company_id";

		public WtForm(): base()
		{
			SetTableName(dbTableName);
			SetIdentity(false);

			AddField(cnFormId, WtTableObject.FieldKind.Key, false);
			AddField(cnFormName, WtTableObject.FieldKind.Data, false);
			AddField(cnListFlag, WtTableObject.FieldKind.Data, false);
			AddField(cnRecordStatus, WtTableObject.FieldKind.Key, false);
			AddField(cnCompanyId, WtTableObject.FieldKind.Key, false);
		}

		// properties

		public int FormId
		{
			get { return GetFieldValueAsInt(cnFormId); }
			set { SetFieldValue(cnFormId, value); } 
		}

		public string FormName
		{
			get { return GetFieldValueAsString(cnFormName); }
			set { SetFieldValue(cnFormName, value); } 
		}

		public string ListFlag
		{
			get { return GetFieldValueAsString(cnListFlag); }
			set { SetFieldValue(cnListFlag, value); } 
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

		// object methods

		// Retrieve array of objects
		public WtForm[] RetrieveArray()
		{
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		public WtForm[] RetrieveArray(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
		{
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
		}

		// Populate object fields from sqlresult record
		public static WtForm PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtForm obj = new WtForm();
			obj.Populate(sqlResults, nRow);
			return obj;
		}

		// Populate array of classes from sqlresult records
		public static WtForm[] PopulateArray(WtSqlResults sqlResults)
		{
			WtForm[] objArray = new WtForm[sqlResults.RowCount];

			for (int i=0; i<sqlResults.RowCount; i++)
			{
				objArray[i] = new WtForm();
				objArray[i].Populate(sqlResults, i);			
			} 
			return objArray;
		}

		// Clone
		public WtForm Clone()
		{
			WtForm obj = new WtForm();
			CopyFields(obj);
			return obj;
		}
	} // end of class

} // end of namespace
