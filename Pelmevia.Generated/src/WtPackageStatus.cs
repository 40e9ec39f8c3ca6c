/*
 * Maps rows of the six-column package_status table to objects. The constructor registers each
 * column name with a DbType_t, and the typed properties read and write the values by those names
 * through the WtTableObject base. RetrieveArray runs the inherited query through
 * WtDbConnectionMgr, and PopulateArray turns each result row into a new WtPackageStatus. Clone
 * hands a fresh instance to CopyFields.
 */
using Pelmevia.DataAccess.SqlCe;
using System.Data.SqlServerCe;

namespace Pelmevia.Generated {
public class WtPackageStatus : WtTableObject {

  public const string dbTableName = "package_status";

  /// <summary>
  /// This is the same column name as WtPackage.cnPackageStatusId.
  /// </summary>
  public const string cnPackageStatusId = "package_status_id";
  public const string cnPackageStatusName = "package_status_name";
  public const string cnRecordId = "record_id";
  public const string cnCompanyId = "company_id";
  public const string cnTranxOnlyStatus = "tranx_only_status";
  public const string cnRecordStatus = "record_status";

  // Class constructor
  public WtPackageStatus() {
    // The table name and all columns are registered per instance, so objects made by PopulateArray
    // and Clone match one built directly.
    SetTableName(dbTableName);
    SetIdentity(false);
    AddField(cnPackageStatusId, DbType_t.INT, false);
    AddField(cnPackageStatusName, DbType_t.VARCHAR, false);
    AddField(cnRecordId, DbType_t.INT, false);
    AddField(cnCompanyId, DbType_t.INT, false);
    AddField(cnTranxOnlyStatus, DbType_t.VARCHAR, false);
    AddField(cnRecordStatus, DbType_t.INT, false);
  }

  public int PackageStatusId {
    get { return GetFieldValueAsInt(cnPackageStatusId); }
    set { SetFieldValue(cnPackageStatusId, value); }
  }

  public string PackageStatusName {
    get { return GetFieldValueAsString(cnPackageStatusName); }
    set { SetFieldValue(cnPackageStatusName, value); }
  }

  public int RecordId {
    get { return GetFieldValueAsInt(cnRecordId); }
    set { SetFieldValue(cnRecordId, value); }
  }

  public int CompanyId {
    get { return GetFieldValueAsInt(cnCompanyId); }
    set { SetFieldValue(cnCompanyId, value); }
  }

  public string TranxOnlyStatus {
    get { return GetFieldValueAsString(cnTranxOnlyStatus); }
    set { SetFieldValue(cnTranxOnlyStatus, value); }
  }

  public int RecordStatus {
    get { return GetFieldValueAsInt(cnRecordStatus); }
    set { SetFieldValue(cnRecordStatus, value); }
  }

  public WtPackageStatus[] RetrieveArray() {
    return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
  }

  /// <summary>
  /// Runs the query on the caller's connection and within the caller's transaction, and leaves both
  /// open.
  /// </summary>
  public WtPackageStatus[] RetrieveArray(SqlCeConnection sqlConn,
                        SqlCeTransaction sqlTran) {
    return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn,
                                       sqlTran,
                                       GetRetrieveSql()));
  }

  public static WtPackageStatus PopulateObject(WtSqlResults sqlResults,
                                     int nRow) {
    WtPackageStatus tableObj = new WtPackageStatus();
    tableObj.Populate(sqlResults, nRow);
    return(tableObj);
  }

  /// <summary>
  /// An empty result yields an empty array. Each row gets its own new instance before Populate
  /// fills it.
  /// </summary>
  public static WtPackageStatus[] PopulateArray(WtSqlResults sqlResults) {
    WtPackageStatus[] tableArray =
      new WtPackageStatus[sqlResults.RowCount];
    for (int nRow = 0;
         nRow < sqlResults.RowCount;
         nRow++) {
      tableArray[nRow] = new WtPackageStatus();
      tableArray[nRow].Populate(sqlResults, nRow);
    }
    return(tableArray);
  }

  /// <summary>
  /// The copy is a new object with its own field storage, filled by the inherited CopyFields.
  /// </summary>
  public WtPackageStatus Clone() {
    WtPackageStatus cloneCopy = new WtPackageStatus();
    CopyFields(cloneCopy);
    return(cloneCopy);
  }
}
}
