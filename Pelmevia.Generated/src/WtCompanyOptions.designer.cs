namespace Pelmevia.Generated
{
	using System.Data.SqlServerCe;
	using Pelmevia.DataAccess.SqlCe;
	
	/// <summary>
	/// CompanyOptions.
	/// </summary> 
	public class WtCompanyOptions: WtTableObject
	{	
		// constants for the name of the table and its columns

		public const string dbTableName = "company_options";
		/// <summary>The column names callers build SQL from.</summary>
		public static class DBField
		{
		    public const string CompanyId = cnCompanyId;
		}

		public const string cnCompanyId = "company_id";
		public const string cnSignatureRequired = "signature_required";
		public const string cnSerializedNumber = "serialized_number";
		public const string cnRecordStatus = "record_status";
		public const string cnTimeMobileDataStale = "time_mobile_data_stale";
		public const string cnLogLevel = "log_level";
		public const string cnMobileTimeOut = "mobile_time_out";
		public const string cnRecipientMode = "recipient_mode";

		public WtCompanyOptions(): base()
		{
			SetTableName(dbTableName);
			SetIdentity(false);

			AddField(cnCompanyId, WtTableObject.FieldKind.Key, false);
			AddField(cnSignatureRequired, WtTableObject.FieldKind.Data, false);
			AddField(cnSerializedNumber, WtTableObject.FieldKind.Key, false);
			AddField(cnRecordStatus, WtTableObject.FieldKind.Key, false);
			AddField(cnTimeMobileDataStale, WtTableObject.FieldKind.Key, false);
			AddField(cnLogLevel, WtTableObject.FieldKind.Key, false);
			AddField(cnMobileTimeOut, WtTableObject.FieldKind.Key, false);
			AddField(cnRecipientMode, WtTableObject.FieldKind.Key, false);
		}

		// properties

		public int CompanyId
		{
			get { return GetFieldValueAsInt(cnCompanyId); }
			set { SetFieldValue(cnCompanyId, value); } 
		}

		public string SignatureRequired
		{
			get { return GetFieldValueAsString(cnSignatureRequired); }
			set { SetFieldValue(cnSignatureRequired, value); } 
		}

		public int SerializedNumber
		{
			get { return GetFieldValueAsInt(cnSerializedNumber); }
			set { SetFieldValue(cnSerializedNumber, value); } 
		}

		public int RecordStatus
		{
			get { return GetFieldValueAsInt(cnRecordStatus); }
			set { SetFieldValue(cnRecordStatus, value); } 
		}

		public int TimeMobileDataStale
		{
			get { return GetFieldValueAsInt(cnTimeMobileDataStale); }
			set { SetFieldValue(cnTimeMobileDataStale, value); } 
		}

		public int LogLevel
		{
			get { return GetFieldValueAsInt(cnLogLevel); }
			set { SetFieldValue(cnLogLevel, value); } 
		}

		public int MobileTimeOut
		{
			get { return GetFieldValueAsInt(cnMobileTimeOut); }
			set { SetFieldValue(cnMobileTimeOut, value); } 
		}

		public int RecipientMode
		{
			get { return GetFieldValueAsInt(cnRecipientMode); }
			set { SetFieldValue(cnRecipientMode, value); } 
		}

		// object methods

		// Retrieve array of objects
		public WtCompanyOptions[] RetrieveArray()
		{
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		public WtCompanyOptions[] RetrieveArray(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
		{
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
		}

		// Populate object fields from sqlresult record
		public static WtCompanyOptions PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtCompanyOptions obj = new WtCompanyOptions();
			obj.Populate(sqlResults, nRow);
			return obj;
		}

		// Populate array of classes from sqlresult records
		public static WtCompanyOptions[] PopulateArray(WtSqlResults sqlResults)
		{
			WtCompanyOptions[] objArray = new WtCompanyOptions[sqlResults.RowCount];

			for (int i=0; i<sqlResults.RowCount; i++)
			{
				objArray[i] = new WtCompanyOptions();
				objArray[i].Populate(sqlResults, i);			
			} 
			return objArray;
		}

		// Clone
		public WtCompanyOptions Clone()
		{
			WtCompanyOptions obj = new WtCompanyOptions();
			CopyFields(obj);
			return obj;
		}
	} // end of class

} // end of namespace
