/*
 * Maps rows of the user_groups table to objects with five typed properties. Each property reads
 * and writes the WtTableObject field store by column name, after the constructor has registered
 * that name and its DbType_t. RetrieveArray runs the inherited query through WtDbConnectionMgr,
 * PopulateArray makes a new WtUserGroup for each row, and Clone copies fields into a fresh
 * instance.
 */
using Pelmevia.DataAccess.SqlCe;
using System.Data.SqlServerCe;

namespace Pelmevia.Generated {
public class WtUserGroup : WtTableObject {

  public const string dbTableName = "user_groups";

  /// <summary>
  /// group_id is also the column name used by WtUserGroupPrivilege.cnGroupId.
  /// </summary>
  public const string cnGroupId = "group_id";
  public const string cnGroupName = "group_name";
  public const string cnGroupDescription = "group_description";
  public const string cnRecordStatus = "record_status";
  public const string cnCompanyId = "company_id";

  // Class constructor
  public WtUserGroup() {
    // Table name and columns are set on every instance, so PopulateArray and Clone produce objects
    // with the same schema.
    SetTableName(dbTableName);
    SetIdentity(false);
    AddField(cnGroupId, DbType_t.INT, false);
    AddField(cnGroupName, DbType_t.VARCHAR, false);
    AddField(cnGroupDescription, DbType_t.VARCHAR, false);
    AddField(cnRecordStatus, DbType_t.INT, false);
    AddField(cnCompanyId, DbType_t.INT, false);
  }

  public int GroupId {
    get { return GetFieldValueAsInt(cnGroupId); }
    set { SetFieldValue(cnGroupId, value); }
  }

  public string GroupName {
    get { return GetFieldValueAsString(cnGroupName); }
    set { SetFieldValue(cnGroupName, value); }
  }

  public string GroupDescription {
    get { return GetFieldValueAsString(cnGroupDescription); }
    set { SetFieldValue(cnGroupDescription, value); }
  }

  public int RecordStatus {
    get { return GetFieldValueAsInt(cnRecordStatus); }
    set { SetFieldValue(cnRecordStatus, value); }
  }

  public int CompanyId {
    get { return GetFieldValueAsInt(cnCompanyId); }
    set { SetFieldValue(cnCompanyId, value); }
  }

  public WtUserGroup[] RetrieveArray() {
    return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
  }

  /// <summary>
  /// Runs on the caller's connection and transaction and does not close either.
  /// </summary>
  public WtUserGroup[] RetrieveArray(SqlCeConnection sqlConn,
                        SqlCeTransaction sqlTran) {
    return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn,
                                       sqlTran,
                                       GetRetrieveSql()));
  }

  public static WtUserGroup PopulateObject(WtSqlResults sqlResults,
                                     int nRow) {
    WtUserGroup tableObj = new WtUserGroup();
    tableObj.Populate(sqlResults, nRow);
    return(tableObj);
  }

  /// <summary>
  /// The array is sized from RowCount, so an empty result gives an empty array. Row n fills
  /// tableArray[n] with its own new instance.
  /// </summary>
  public static WtUserGroup[] PopulateArray(WtSqlResults sqlResults) {
    WtUserGroup[] tableArray =
      new WtUserGroup[sqlResults.RowCount];
    for (int nRow = 0;
         nRow < sqlResults.RowCount;
         nRow++) {
      tableArray[nRow] = new WtUserGroup();
      tableArray[nRow].Populate(sqlResults, nRow);
    }
    return(tableArray);
  }

  /// <summary>
  /// The copy is a separate WtUserGroup, filled by the inherited CopyFields.
  /// </summary>
  public WtUserGroup Clone() {
    WtUserGroup cloneCopy = new WtUserGroup();
    CopyFields(cloneCopy);
    return(cloneCopy);
  }
}
}
