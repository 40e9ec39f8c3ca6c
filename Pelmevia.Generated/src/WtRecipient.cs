/*
 * Maps the recipient table onto an object whose field list is built in the constructor. Each
 * column then gets a typed property that reads and writes that field store through its column-name
 * constant. Rows are fetched by running GetRetrieveSql through WtDbConnectionMgr, either on the
 * manager's own connection or on a connection and transaction the caller supplies. PopulateArray
 * then turns each result row into a fresh instance via Populate. The table name, the column
 * constants and the DBField aliases let callers name columns without string literals. Clone builds
 * a new instance and copies this one's fields into it.
 */
using System;
using System.Data.SqlServerCe;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	/*
	** Table 		: recipient
	**
	** Description	: Stores the recipient information 
	*/
	public class WtRecipient : WtTableObject
	{
		// Table Name
		public const string dbTableName = "recipient";
		/// <summary>
		/// ObjectName is a second name for the same table string, so it always equals dbTableName;
		/// editing dbTableName changes both.
		/// </summary>
		public const string ObjectName = dbTableName;
		/// <summary>The column names callers build SQL from.</summary>
		public static class DBField
		{
		    /// <summary>
		    /// DBField exposes only five of the columns, each a const copy of its cn constant, so
		    /// SQL a caller builds from these uses exactly the string registered in the
		    /// constructor. Columns not listed here are still reachable through their cn constants.
		    /// </summary>
		    public const string CompanyId = cnCompanyId;
		    public const string FirstName = cnFirstName;
		    public const string LastName = cnLastName;
		    public const string RecipientId = cnRecipientId;
		    public const string RecordStatus = cnRecordStatus;
		}

		// Columns
		public const string cnRecipientId = "recipient_id";
		public const string cnFirstName = "first_name";
		public const string cnLastName = "last_name";
		public const string cnEmail = "email";
		public const string cnDepartment = "department";
		public const string cnTitle = "title";
		public const string cnManager = "manager";
		public const string cnSiteId = "site_id";
		public const string cnLocationId = "location_id";
		/// <summary>
		/// The user-defined slots come in three groups: five dates, five numbers and ten texts.
		/// Each one is registered below with the kind code that matches the getter its property
		/// uses.
		/// </summary>
		public const string cnUsrdefdate1 = "usrdefdate1";
		public const string cnUsrdefdate2 = "usrdefdate2";
		public const string cnUsrdefdate3 = "usrdefdate3";
		public const string cnUsrdefdate4 = "usrdefdate4";
		public const string cnUsrdefdate5 = "usrdefdate5";
		public const string cnUsrdefnumber1 = "usrdefnumber1";
		public const string cnUsrdefnumber2 = "usrdefnumber2";
		public const string cnUsrdefnumber3 = "usrdefnumber3";
		public const string cnUsrdefnumber4 = "usrdefnumber4";
		public const string cnUsrdefnumber5 = "usrdefnumber5";
		public const string cnUsrdeftext1 = "usrdeftext1";
		public const string cnUsrdeftext2 = "usrdeftext2";
		public const string cnUsrdeftext3 = "usrdeftext3";
		public const string cnUsrdeftext4 = "usrdeftext4";
		public const string cnUsrdeftext5 = "usrdeftext5";
		public const string cnUsrdeftext6 = "usrdeftext6";
		public const string cnUsrdeftext7 = "usrdeftext7";
		public const string cnUsrdeftext8 = "usrdeftext8";
		public const string cnUsrdeftext9 = "usrdeftext9";
		public const string cnUsrdeftext10 = "usrdeftext10";
		public const string cnUpdatedDate = "updated_date";
		public const string cnRecordStatus = "record_status";
		public const string cnUpdatedId = "updated_id";
		public const string cnCompanyId = "company_id";
		public const string cnRowId = "row_id";
		public const string cnEditStatus = "edit_status";
		public const string cnProcessed = "processed";
		public const string cnRecipientType = "recipient_type";
		
		/// <summary>
		/// WtRecipient Constructor. Sets up the structure of the table.
		/// </summary>
		public WtRecipient()
		{
			// initialize table structure
			this.SetTableName(dbTableName);
			this.SetIdentity(false);

			// The middle argument pairs with the getter each property calls: 0 with
			// GetFieldValueAsString, 1 with GetFieldValueAsInt, 2 with GetFieldValueAsDecimal, 3
			// with GetFieldValueAsDateTime. For example, cnUsrdefnumber1 is added with 2 and read
			// as decimal. A new column needs an AddField here and a property below, both using the
			// same name constant and agreeing kinds.
			this.AddField(cnRecipientId,1,false);
			this.AddField(cnFirstName,0,false);
			this.AddField(cnLastName,0,false);
			this.AddField(cnEmail,0,false);
			this.AddField(cnDepartment,0,false);
			this.AddField(cnTitle,0,false);
			this.AddField(cnManager,0,false);
			this.AddField(cnSiteId,1,false);
			this.AddField(cnLocationId,1,false);
			this.AddField(cnUsrdefdate1,3,false);
			this.AddField(cnUsrdefdate2,3,false);
			this.AddField(cnUsrdefdate3,3,false);
			this.AddField(cnUsrdefdate4,3,false);
			this.AddField(cnUsrdefdate5,3,false);
			this.AddField(cnUsrdefnumber1,2,false);
			this.AddField(cnUsrdefnumber2,2,false);
			this.AddField(cnUsrdefnumber3,2,false);
			this.AddField(cnUsrdefnumber4,2,false);
			this.AddField(cnUsrdefnumber5,2,false);
			this.AddField(cnUsrdeftext1,0,false);
			this.AddField(cnUsrdeftext2,0,false);
			this.AddField(cnUsrdeftext3,0,false);
			this.AddField(cnUsrdeftext4,0,false);
			this.AddField(cnUsrdeftext5,0,false);
			this.AddField(cnUsrdeftext6,0,false);
			this.AddField(cnUsrdeftext7,0,false);
			this.AddField(cnUsrdeftext8,0,false);
			this.AddField(cnUsrdeftext9,0,false);
			this.AddField(cnUsrdeftext10,0,false);
			this.AddField(cnUpdatedDate,3,false);
			this.AddField(cnRecordStatus,1,false);
			this.AddField(cnUpdatedId,1,false);
			this.AddField(cnCompanyId,1,false);
			this.AddField(cnRowId,0,false);
			this.AddField(cnEditStatus,1,false);
			this.AddField(cnProcessed,0,false);
			this.AddField(cnRecipientType,1,false);
		}

		#region Property declarations
		/// <summary>
		/// Each property is a thin typed view over the field store, keyed by its cn constant. The
		/// class keeps no separate copy of the value, so a set followed by a get goes through the
		/// same entry.
		/// </summary>
		public int RecipientId
		{
			get { return GetFieldValueAsInt(cnRecipientId); }
			set { SetFieldValue(cnRecipientId, value); }
		}

		public string FirstName
		{
			get { return GetFieldValueAsString(cnFirstName); }
			set { SetFieldValue(cnFirstName, value); }
		}

		public string LastName
		{
			get { return GetFieldValueAsString(cnLastName); }
			set { SetFieldValue(cnLastName, value); }
		}

		public string Email
		{
			get { return GetFieldValueAsString(cnEmail); }
			set { SetFieldValue(cnEmail, value); }
		}

		public string Department
		{
			get { return GetFieldValueAsString(cnDepartment); }
			set { SetFieldValue(cnDepartment, value); }
		}

		public string Title
		{
			get { return GetFieldValueAsString(cnTitle); }
			set { SetFieldValue(cnTitle, value); }
		}

		public string Manager
		{
			get { return GetFieldValueAsString(cnManager); }
			set { SetFieldValue(cnManager, value); }
		}

		public int SiteId
		{
			get { return GetFieldValueAsInt(cnSiteId); }
			set { SetFieldValue(cnSiteId, value); }
		}

		public int LocationId
		{
			get { return GetFieldValueAsInt(cnLocationId); }
			set { SetFieldValue(cnLocationId, value); }
		}

		/// <summary>
		/// The date slots return DateTime, a value type, so the value returned when the column is
		/// empty is decided by GetFieldValueAsDateTime, not by this property.
		/// </summary>
		public DateTime Usrdefdate1
		{
			get { return GetFieldValueAsDateTime(cnUsrdefdate1); }
			set { SetFieldValue(cnUsrdefdate1, value); }
		}

		public DateTime Usrdefdate2
		{
			get { return GetFieldValueAsDateTime(cnUsrdefdate2); }
			set { SetFieldValue(cnUsrdefdate2, value); }
		}

		public DateTime Usrdefdate3
		{
			get { return GetFieldValueAsDateTime(cnUsrdefdate3); }
			set { SetFieldValue(cnUsrdefdate3, value); }
		}

		public DateTime Usrdefdate4
		{
			get { return GetFieldValueAsDateTime(cnUsrdefdate4); }
			set { SetFieldValue(cnUsrdefdate4, value); }
		}

		public DateTime Usrdefdate5
		{
			get { return GetFieldValueAsDateTime(cnUsrdefdate5); }
			set { SetFieldValue(cnUsrdefdate5, value); }
		}

		/// <summary>
		/// The number slots are registered with kind 2 and exchanged as decimal, unlike the int id
		/// and status columns, which use kind 1.
		/// </summary>
		public decimal Usrdefnumber1
		{
			get { return GetFieldValueAsDecimal(cnUsrdefnumber1); }
			set { SetFieldValue(cnUsrdefnumber1, value); }
		}

		public decimal Usrdefnumber2
		{
			get { return GetFieldValueAsDecimal(cnUsrdefnumber2); }
			set { SetFieldValue(cnUsrdefnumber2, value); }
		}

		public decimal Usrdefnumber3
		{
			get { return GetFieldValueAsDecimal(cnUsrdefnumber3); }
			set { SetFieldValue(cnUsrdefnumber3, value); }
		}

		public decimal Usrdefnumber4
		{
			get { return GetFieldValueAsDecimal(cnUsrdefnumber4); }
			set { SetFieldValue(cnUsrdefnumber4, value); }
		}

		public decimal Usrdefnumber5
		{
			get { return GetFieldValueAsDecimal(cnUsrdefnumber5); }
			set { SetFieldValue(cnUsrdefnumber5, value); }
		}

		/// <summary>
		/// The text slots are registered with kind 0 and exchanged as plain strings, the same as
		/// the name and email columns.
		/// </summary>
		public string Usrdeftext1
		{
			get { return GetFieldValueAsString(cnUsrdeftext1); }
			set { SetFieldValue(cnUsrdeftext1, value); }
		}

		public string Usrdeftext2
		{
			get { return GetFieldValueAsString(cnUsrdeftext2); }
			set { SetFieldValue(cnUsrdeftext2, value); }
		}

		public string Usrdeftext3
		{
			get { return GetFieldValueAsString(cnUsrdeftext3); }
			set { SetFieldValue(cnUsrdeftext3, value); }
		}

		public string Usrdeftext4
		{
			get { return GetFieldValueAsString(cnUsrdeftext4); }
			set { SetFieldValue(cnUsrdeftext4, value); }
		}

		public string Usrdeftext5
		{
			get { return GetFieldValueAsString(cnUsrdeftext5); }
			set { SetFieldValue(cnUsrdeftext5, value); }
		}

		public string Usrdeftext6
		{
			get { return GetFieldValueAsString(cnUsrdeftext6); }
			set { SetFieldValue(cnUsrdeftext6, value); }
		}

		public string Usrdeftext7
		{
			get { return GetFieldValueAsString(cnUsrdeftext7); }
			set { SetFieldValue(cnUsrdeftext7, value); }
		}

		public string Usrdeftext8
		{
			get { return GetFieldValueAsString(cnUsrdeftext8); }
			set { SetFieldValue(cnUsrdeftext8, value); }
		}

		public string Usrdeftext9
		{
			get { return GetFieldValueAsString(cnUsrdeftext9); }
			set { SetFieldValue(cnUsrdeftext9, value); }
		}

		public string Usrdeftext10
		{
			get { return GetFieldValueAsString(cnUsrdeftext10); }
			set { SetFieldValue(cnUsrdeftext10, value); }
		}

		public DateTime UpdatedDate
		{
			get { return GetFieldValueAsDateTime(cnUpdatedDate); }
			set { SetFieldValue(cnUpdatedDate, value); }
		}

		public int RecordStatus
		{
			get { return GetFieldValueAsInt(cnRecordStatus); }
			set { SetFieldValue(cnRecordStatus, value); }
		}

		public int UpdatedId
		{
			get { return GetFieldValueAsInt(cnUpdatedId); }
			set { SetFieldValue(cnUpdatedId, value); }
		}

		public int CompanyId
		{
			get { return GetFieldValueAsInt(cnCompanyId); }
			set { SetFieldValue(cnCompanyId, value); }
		}

		/// <summary>
		/// RowId is registered with kind 0 and handled as text, unlike the int id columns such as
		/// RecipientId and CompanyId.
		/// </summary>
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

		public string Processed
		{
			get { return GetFieldValueAsString(cnProcessed); }
			set { SetFieldValue(cnProcessed, value); }
		}

		/// <summary>
		/// RecipientType is registered last in the constructor, but it is looked up by its column
		/// constant, so that position does not affect this property.
		/// </summary>
		public int RecipientType
		{
			get { return GetFieldValueAsInt(cnRecipientType); }
			set { SetFieldValue(cnRecipientType, value); }
		}
		#endregion

		/// <summary>
		/// Retrieves the specified records from the database.
		/// </summary>
		/// <returns>
		/// 	<c>WtRecipient[]</c> array
		/// </returns>
		public WtRecipient[] RetrieveArray()
		{
			// Which rows come back is decided by the SQL from GetRetrieveSql, not here. This
			// overload lets WtDbConnectionMgr run it without a caller connection or transaction.
			WtSqlResults sqlResults = WtDbConnectionMgr.ExecuteSql((WtSqlBase)GetRetrieveSql());
			return PopulateArray(sqlResults);
		}
		/// <summary>
		/// Retrieves the specified records from the database.
		/// </summary>
		/// <param name="sqlConn">The SQL database connection.</param>
		/// <param name="sqlTran	">The SQL transaction.</param>
		/// <returns>
		/// 	<c>WtRecipient[]</c> array
		/// </returns>
		public WtRecipient[] RetrieveArray(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
		{
			// Passing sqlConn and sqlTran runs the query on the caller's connection and inside its
			// open transaction, rather than in a separate one.
			WtSqlResults sqlResults = WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, (WtSqlBase)GetRetrieveSql());
			return PopulateArray(sqlResults);
		}

		#region Populate methods
		/// <summary>
		/// Populates the specified index in the SQL results and returns <c>WtRecipient</c>
		/// </summary>
		/// <param name="sqlResults">The SQL results.</param>
		/// <param name="nRow">The row number.</param>
		/// <returns><c>WtRecipient</c></returns>
		public static WtRecipient PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			// A new instance is made first so the row loads into an object that already has the
			// full field list. nRow is not range-checked here, so any bounds check happens in
			// Populate.
			WtRecipient rowObj = new WtRecipient ();
			rowObj.Populate(sqlResults, nRow);
			return rowObj;
		}
		/// <summary>
		/// Populates the specified SQL results and returns <c>WtRecipient[]</c>
		/// </summary>
		/// <param name="sqlResults">The SQL results.</param>
		/// <returns><c>WtRecipient[]</c></returns>
		public static WtRecipient[] PopulateArray(WtSqlResults sqlResults)
		{
			// The array is sized from RowCount, so zero rows yields an empty array, not null. With
			// three rows, indices 0, 1 and 2 each get a new object filled from the row of the same
			// number.
			WtRecipient[] objArray = new WtRecipient[sqlResults.RowCount];
			for (int i = 0; i < sqlResults.RowCount; i ++)
			{
				objArray[i] = new WtRecipient ();
				// Each element is its own instance, so changing one object's fields leaves the
				// others untouched.
				objArray[i].Populate(sqlResults, i);
			}
			return objArray;
		}
		#endregion

		#region Misc methods
		/// <summary>
		/// Clones this instance of WtRecipient
		/// </summary>
		/// <returns>cloned WtRecipient</returns>
		public WtRecipient Clone()
		{
			// The constructor runs first so the target already has this class's field list before
			// CopyFields fills it from this instance.
			WtRecipient cloneObj = new WtRecipient ();
			this.CopyFields(cloneObj);
			return cloneObj;
		}
		#endregion
	}
}
