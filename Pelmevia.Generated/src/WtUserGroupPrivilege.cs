/*
 * Maps rows of the user_group_privileges table, which pair a group_id with a security_code, to
 * objects with typed properties over the WtTableObject field store. The constructor registers the
 * four columns, and RetrieveArray turns the inherited query's results into new objects through
 * PopulateArray. RetrieveArray has three forms: the connection manager's own connection, a
 * caller's connection, or a caller's connection plus transaction.
 */
using Pelmevia.DataAccess.SqlCe;
using System.Data.SqlServerCe;

namespace Pelmevia.Generated {
public class WtUserGroupPrivilege : WtTableObject {

  public const string dbTableName = "user_group_privileges";

  /// <summary>
  /// This is the same column name as WtUserGroup.cnGroupId.
  /// </summary>
  public const string cnGroupId = "group_id";
  public const string cnSecurityCode = "security_code";
  public const string cnRecordStatus = "record_status";
  public const string cnCompanyId = "company_id";

  // Class constructor
  public WtUserGroupPrivilege() {
    // Every instance registers the table and its four columns here, including those made by
    // PopulateArray and Clone.
    SetTableName(dbTableName);
    SetIdentity(false);
    AddField(cnGroupId, DbType_t.INT, false);
    AddField(cnSecurityCode, DbType_t.VARCHAR, false);
    AddField(cnRecordStatus, DbType_t.INT, false);
    AddField(cnCompanyId, DbType_t.INT, false);
  }

  public int GroupId {
    get { return GetFieldValueAsInt(cnGroupId); }
    set { SetFieldValue(cnGroupId, value); }
  }

  public string SecurityCode {
    get { return GetFieldValueAsString(cnSecurityCode); }
    set { SetFieldValue(cnSecurityCode, value); }
  }

  public int RecordStatus {
    get { return GetFieldValueAsInt(cnRecordStatus); }
    set { SetFieldValue(cnRecordStatus, value); }
  }

  public int CompanyId {
    get { return GetFieldValueAsInt(cnCompanyId); }
    set { SetFieldValue(cnCompanyId, value); }
  }

  public WtUserGroupPrivilege[] RetrieveArray() {
    return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
  }

  /// <summary>
  /// Forwards to the two-argument overload with null for the transaction. The caller's connection
  /// is still used, but no transaction is passed on.
  /// </summary>
  public WtUserGroupPrivilege[] RetrieveArray(SqlCeConnection sqlConn) {
    return RetrieveArray(sqlConn, null);
  }

  /// <summary>
  /// The read runs inside the caller's transaction on the caller's connection, which this method
  /// leaves open.
  /// </summary>
  public WtUserGroupPrivilege[] RetrieveArray(SqlCeConnection sqlConn,
                        SqlCeTransaction sqlTran) {
    return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn,
                                       sqlTran,
                                       GetRetrieveSql()));
  }

  public static WtUserGroupPrivilege PopulateObject(WtSqlResults sqlResults,
                                     int nRow) {
    WtUserGroupPrivilege tableObj = new WtUserGroupPrivilege();
    tableObj.Populate(sqlResults, nRow);
    return(tableObj);
  }

  /// <summary>
  /// Zero rows give an empty array. Each row gets a fresh instance before Populate fills it, so
  /// rows never share storage.
  /// </summary>
  public static WtUserGroupPrivilege[] PopulateArray(WtSqlResults sqlResults) {
    WtUserGroupPrivilege[] tableArray =
      new WtUserGroupPrivilege[sqlResults.RowCount];
    for (int nRow = 0;
         nRow < sqlResults.RowCount;
         nRow++) {
      tableArray[nRow] = new WtUserGroupPrivilege();
      tableArray[nRow].Populate(sqlResults, nRow);
    }
    return(tableArray);
  }

  /// <summary>
  /// Returns a new instance filled by the inherited CopyFields, separate from this one.
  /// </summary>
  public WtUserGroupPrivilege Clone() {
    WtUserGroupPrivilege cloneCopy = new WtUserGroupPrivilege();
    CopyFields(cloneCopy);
    return(cloneCopy);
  }
}
}
