using System.Data.SqlServerCe;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	/*
	** Table 		: form_field_meta
	**
	** Description	: used to keep track of UDF and field label for display and data entry 
	*/
	public class WtFormFieldMeta : WtTableObject
	{
		// Table Name
		public const string dbTableName = "form_field_meta";
		/// <summary>The column names callers build SQL from.</summary>
		public static class FN
		{
		    public const string FormId = cnFormId;
		    public const string IsCustFieldDefinition = cnIsCustFieldDefinition;
		    public const string RecordStatus = cnRecordStatus;
		}

		// Columns
		public const string cnFormId = "form_id";
		/// <summary>
		/// The field and label columns hold a form field name and its display text; the other
		/// columns are per-field settings.
		/// </summary>
		public const string cnField = "field";
		public const string cnLabel = "label";
		public const string cnVisible = "visible";
		public const string cnRequired = "required";
		public const string cnFieldLength = "field_length";
		public const string cnDataType = "data_type";
		public const string cnSortOrder = "sort_order";
		public const string cnIsCustFieldDefinition = "is_cust_field_definition";
		public const string cnSendToPalm = "send_to_palm";
		public const string cnRecordStatus = "record_status";
		public const string cnCompanyId = "company_id";
		public const string cnUsrdefAllowUserKeyInValue = "usrdef_allow_user_key_in_value";
		
		/// <summary>
		/// WtFormFieldMeta Constructor. Sets up the structure of the table.
		/// </summary>
		public WtFormFieldMeta()
		{
			// initialize table structure
			this.SetTableName(dbTableName);
			this.SetIdentity(false);

			// Type codes match the property types: 1 is int (form id, length, data type, sort
			// order, status, company) and 0 is string.
			this.AddField(cnFormId,1,false);
			this.AddField(cnField,0,false);
			this.AddField(cnLabel,0,false);
			// visible, required, is_cust_field_definition, send_to_palm and
			// usrdef_allow_user_key_in_value are string fields, not booleans.
			this.AddField(cnVisible,0,false);
			this.AddField(cnRequired,0,false);
			this.AddField(cnFieldLength,1,false);
			this.AddField(cnDataType,1,false);
			// sort_order is an int field, so ordering on it is numeric: 2 sorts before 10.
			this.AddField(cnSortOrder,1,false);
			this.AddField(cnIsCustFieldDefinition,0,false);
			this.AddField(cnSendToPalm,0,false);
			this.AddField(cnRecordStatus,1,false);
			this.AddField(cnCompanyId,1,false);
			this.AddField(cnUsrdefAllowUserKeyInValue,0,false);
		}

		#region Property declarations
		public int FormId
		{
			get { return GetFieldValueAsInt(cnFormId); }
			set { SetFieldValue(cnFormId, value); }
		}

		public string Field
		{
			get { return GetFieldValueAsString(cnField); }
			set { SetFieldValue(cnField, value); }
		}

		public string Label
		{
			get { return GetFieldValueAsString(cnLabel); }
			set { SetFieldValue(cnLabel, value); }
		}

		/// <summary>
		/// Visible is a string, so a flag check must compare its text value.
		/// </summary>
		public string Visible
		{
			get { return GetFieldValueAsString(cnVisible); }
			set { SetFieldValue(cnVisible, value); }
		}

		/// <summary>
		/// Required is also a string, so it needs a text comparison as well.
		/// </summary>
		public string Required
		{
			get { return GetFieldValueAsString(cnRequired); }
			set { SetFieldValue(cnRequired, value); }
		}

		public int FieldLength
		{
			get { return GetFieldValueAsInt(cnFieldLength); }
			set { SetFieldValue(cnFieldLength, value); }
		}

		/// <summary>
		/// DataType is a plain int; this class defines no meaning for its values.
		/// </summary>
		public int DataType
		{
			get { return GetFieldValueAsInt(cnDataType); }
			set { SetFieldValue(cnDataType, value); }
		}

		public int SortOrder
		{
			get { return GetFieldValueAsInt(cnSortOrder); }
			set { SetFieldValue(cnSortOrder, value); }
		}

		/// <summary>
		/// These string flags come back as text; a missing value depends on how
		/// GetFieldValueAsString treats it.
		/// </summary>
		public string IsCustFieldDefinition
		{
			get { return GetFieldValueAsString(cnIsCustFieldDefinition); }
			set { SetFieldValue(cnIsCustFieldDefinition, value); }
		}

		public string SendToPalm
		{
			get { return GetFieldValueAsString(cnSendToPalm); }
			set { SetFieldValue(cnSendToPalm, value); }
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

		public string UsrdefAllowUserKeyInValue
		{
			get { return GetFieldValueAsString(cnUsrdefAllowUserKeyInValue); }
			set { SetFieldValue(cnUsrdefAllowUserKeyInValue, value); }
		}
		#endregion

		/// <summary>
		/// Retrieves the specified records from the database.
		/// </summary>
		/// <returns>
		/// 	<c>WtFormFieldMeta[]</c> array
		/// </returns>
		public WtFormFieldMeta[] RetrieveArray()
		{
			// Reads with the connection manager's default connection, outside any caller
			// transaction.
			WtSqlResults sqlResults = WtDbConnectionMgr.ExecuteSql((WtSqlBase)GetRetrieveSql());
			return PopulateArray(sqlResults);
		}
		/// <summary>
		/// Retrieves the specified records from the database.
		/// </summary>
		/// <param name="sqlConn">The SQL database connection.</param>
		/// <param name="sqlTran	">The SQL transaction.</param>
		/// <returns>
		/// 	<c>WtFormFieldMeta[]</c> array
		/// </returns>
		public WtFormFieldMeta[] RetrieveArray(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
		{
			// Uses the caller's connection and transaction so the read joins that unit of work.
			WtSqlResults sqlResults = WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, (WtSqlBase)GetRetrieveSql());
			return PopulateArray(sqlResults);
		}

		#region Populate methods
		/// <summary>
		/// Populates the specified index in the SQL results and returns <c>WtFormFieldMeta</c>
		/// </summary>
		/// <param name="sqlResults">The SQL results.</param>
		/// <param name="nRow">The row number.</param>
		/// <returns><c>WtFormFieldMeta</c></returns>
		public static WtFormFieldMeta PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtFormFieldMeta rowObj = new WtFormFieldMeta ();
			rowObj.Populate(sqlResults, nRow);
			return rowObj;
		}
		/// <summary>
		/// Populates the specified SQL results and returns <c>WtFormFieldMeta[]</c>
		/// </summary>
		/// <param name="sqlResults">The SQL results.</param>
		/// <returns><c>WtFormFieldMeta[]</c></returns>
		public static WtFormFieldMeta[] PopulateArray(WtSqlResults sqlResults)
		{
			// An empty result gives a zero-length array that callers can loop over without a null
			// check.
			WtFormFieldMeta[] objArray = new WtFormFieldMeta[sqlResults.RowCount];
			for (int i = 0; i < sqlResults.RowCount; i ++)
			{
				// A new instance per row keeps each row's values separate.
				objArray[i] = new WtFormFieldMeta ();
				objArray[i].Populate(sqlResults, i);
			}
			return objArray;
		}
		#endregion

		#region Misc methods
		/// <summary>
		/// Clones this instance of WtFormFieldMeta
		/// </summary>
		/// <returns>cloned WtFormFieldMeta</returns>
		public WtFormFieldMeta Clone()
		{
			// The constructor registers every field before CopyFields runs, so the copy finds the
			// same structure.
			WtFormFieldMeta cloneObj = new WtFormFieldMeta ();
			this.CopyFields(cloneObj);
			return cloneObj;
		}
		#endregion
	}
}
