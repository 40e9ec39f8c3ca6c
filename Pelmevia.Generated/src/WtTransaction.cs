/*
 * Maps rows of the transactions table to objects. The constructor registers twenty columns with
 * their DbType_t on the WtTableObject base, and each typed property reads or writes one of them by
 * name. RetrieveArray runs the SQL from the inherited GetRetrieveSql through WtDbConnectionMgr,
 * either on its own connection or on a caller's connection and transaction. PopulateArray then
 * builds one fresh WtTransaction per result row. The nested DBField class gives callers a subset
 * of the column names as constants.
 */
using System;
using Pelmevia.DataAccess.SqlCe;
using System.Data.SqlServerCe;

namespace Pelmevia.Generated {

/// <summary>
/// The class holds no state of its own: every value is kept in the inherited field store under its
/// column name.
/// </summary>
public class WtTransaction : WtTableObject {

  /// <summary>
  /// The class and table names differ: this class maps to the plural table "transactions". The
  /// constructor passes this value to SetTableName, and ObjectName reuses it.
  /// </summary>
  public const string dbTableName = "transactions";
  public const string ObjectName = dbTableName;
  /// <summary>The column names callers build SQL from.</summary>
  public static class DBField
  {
      /// <summary>
      /// Each entry aliases a cn constant, so only five of the twenty columns are offered here, and
      /// they change when the cn values change.
      /// </summary>
      public const string CompanyId = cnCompanyId;
      public const string PackageId = cnPackageId;
      public const string RecordStatus = cnRecordStatus;
      public const string TransDate = cnTransDate;
      public const string TransType = cnTransType;
  }

  public const string cnTransactionId = "transaction_id";
  /// <summary>
  /// This uses the same column name as WtPackage.cnPackageId.
  /// </summary>
  public const string cnPackageId = "package_id";
  public const string cnRouteId = "route_id";
  public const string cnUserId = "user_id";
  public const string cnTransType = "trans_type";
  public const string cnEntryDate = "entry_date";
  public const string cnTransDate = "trans_date";
  public const string cnDateAcquired = "date_acquired";
  public const string cnPrintLabelNo = "print_label_no";
  public const string cnRecordSource = "record_source";
  public const string cnSiteId = "site_id";
  public const string cnLocationId = "location_id";
  public const string cnRecordStatus = "record_status";
  public const string cnCompanyId = "company_id";
  public const string cnRowId = "row_id";
  public const string cnRecipientId = "recipient_id";
  public const string cnEditStatus = "edit_status";
  public const string cnProcessed = "processed";
  /// <summary>
  /// TrackNumber and TrackNumberPrev are separate VARCHAR columns, each with its own registration
  /// and property.
  /// </summary>
  public const string cnTrackNumber = "track_number";
  public const string cnTrackNumberPrev = "track_number_prev";

  // Class constructor
  public WtTransaction() {
    // This runs for every instance, including those built by PopulateArray and Clone, so all of
    // them share the same column set.
    SetTableName(dbTableName);
    SetIdentity(false);
    AddField(cnTransactionId, DbType_t.INT, false);
    AddField(cnPackageId, DbType_t.INT, false);
    AddField(cnRouteId, DbType_t.INT, false);
    AddField(cnUserId, DbType_t.INT, false);
    // trans_type is registered as INT and read through GetFieldValueAsInt. As with every column
    // here, the DbType_t and the property accessor are kept paired.
    AddField(cnTransType, DbType_t.INT, false);
    // The three DATETIME columns are read through GetFieldValueAsDateTime into non-nullable
    // DateTime properties.
    AddField(cnEntryDate, DbType_t.DATETIME, false);
    AddField(cnTransDate, DbType_t.DATETIME, false);
    AddField(cnDateAcquired, DbType_t.DATETIME, false);
    AddField(cnPrintLabelNo, DbType_t.INT, false);
    AddField(cnRecordSource, DbType_t.VARCHAR, false);
    AddField(cnSiteId, DbType_t.INT, false);
    AddField(cnLocationId, DbType_t.INT, false);
    AddField(cnRecordStatus, DbType_t.INT, false);
    AddField(cnCompanyId, DbType_t.INT, false);
    AddField(cnRowId, DbType_t.VARCHAR, false);
    AddField(cnRecipientId, DbType_t.INT, false);
    AddField(cnEditStatus, DbType_t.INT, false);
    AddField(cnProcessed, DbType_t.VARCHAR, false);
    AddField(cnTrackNumber, DbType_t.VARCHAR, false);
    AddField(cnTrackNumberPrev, DbType_t.VARCHAR, false);
  }

  /// <summary>
  /// Each property forwards to the base field store by its cn constant; renaming a constant changes
  /// the column the property reads and writes.
  /// </summary>
  public int TransactionId {
    get { return GetFieldValueAsInt(cnTransactionId); }
    set { SetFieldValue(cnTransactionId, value); }
  }

  public int PackageId {
    get { return GetFieldValueAsInt(cnPackageId); }
    set { SetFieldValue(cnPackageId, value); }
  }

  public int RouteId {
    get { return GetFieldValueAsInt(cnRouteId); }
    set { SetFieldValue(cnRouteId, value); }
  }

  public int UserId {
    get { return GetFieldValueAsInt(cnUserId); }
    set { SetFieldValue(cnUserId, value); }
  }

  public int TransType {
    get { return GetFieldValueAsInt(cnTransType); }
    set { SetFieldValue(cnTransType, value); }
  }

  public DateTime EntryDate {
    get { return GetFieldValueAsDateTime(cnEntryDate); }
    set { SetFieldValue(cnEntryDate, value); }
  }

  public DateTime TransDate {
    get { return GetFieldValueAsDateTime(cnTransDate); }
    set { SetFieldValue(cnTransDate, value); }
  }

  public DateTime DateAcquired {
    get { return GetFieldValueAsDateTime(cnDateAcquired); }
    set { SetFieldValue(cnDateAcquired, value); }
  }

  public int PrintLabelNo {
    get { return GetFieldValueAsInt(cnPrintLabelNo); }
    set { SetFieldValue(cnPrintLabelNo, value); }
  }

  public string RecordSource {
    get { return GetFieldValueAsString(cnRecordSource); }
    set { SetFieldValue(cnRecordSource, value); }
  }

  public int SiteId {
    get { return GetFieldValueAsInt(cnSiteId); }
    set { SetFieldValue(cnSiteId, value); }
  }

  public int LocationId {
    get { return GetFieldValueAsInt(cnLocationId); }
    set { SetFieldValue(cnLocationId, value); }
  }

  public int RecordStatus {
    get { return GetFieldValueAsInt(cnRecordStatus); }
    set { SetFieldValue(cnRecordStatus, value); }
  }

  public int CompanyId {
    get { return GetFieldValueAsInt(cnCompanyId); }
    set { SetFieldValue(cnCompanyId, value); }
  }

  public string RowId {
    get { return GetFieldValueAsString(cnRowId); }
    set { SetFieldValue(cnRowId, value); }
  }

  public int RecipientId {
    get { return GetFieldValueAsInt(cnRecipientId); }
    set { SetFieldValue(cnRecipientId, value); }
  }

  public int EditStatus {
    get { return GetFieldValueAsInt(cnEditStatus); }
    set { SetFieldValue(cnEditStatus, value); }
  }

  public string Processed {
    get { return GetFieldValueAsString(cnProcessed); }
    set { SetFieldValue(cnProcessed, value); }
  }

  public string TrackNumber {
    get { return GetFieldValueAsString(cnTrackNumber); }
    set { SetFieldValue(cnTrackNumber, value); }
  }

  public string TrackNumberPrev {
    get { return GetFieldValueAsString(cnTrackNumberPrev); }
    set { SetFieldValue(cnTrackNumberPrev, value); }
  }

  /// <summary>
  /// Uses this instance's GetRetrieveSql as the query and returns new objects; this instance is
  /// left unchanged.
  /// </summary>
  public WtTransaction[] RetrieveArray() {
    return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
  }

  /// <summary>
  /// The query joins the caller's transaction on the caller's connection; committing or rolling
  /// back stays with the caller.
  /// </summary>
  public WtTransaction[] RetrieveArray(SqlCeConnection sqlConn,
                        SqlCeTransaction sqlTran) {
    return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn,
                                       sqlTran,
                                       GetRetrieveSql()));
  }

  /// <summary>
  /// nRow counts from zero, so it must be below the results' RowCount.
  /// </summary>
  public static WtTransaction PopulateObject(WtSqlResults sqlResults,
                                     int nRow) {
    WtTransaction tableObj = new WtTransaction();
    tableObj.Populate(sqlResults, nRow);
    return(tableObj);
  }

  /// <summary>
  /// The length comes from RowCount, so zero rows give an empty array. For RowCount 3, the loop
  /// fills indices 0, 1 and 2, each with a newly constructed object.
  /// </summary>
  public static WtTransaction[] PopulateArray(WtSqlResults sqlResults) {
    WtTransaction[] tableArray =
      new WtTransaction[sqlResults.RowCount];
    for (int nRow = 0;
         nRow < sqlResults.RowCount;
         nRow++) {
      tableArray[nRow] = new WtTransaction();
      tableArray[nRow].Populate(sqlResults, nRow);
    }
    return(tableArray);
  }

  /// <summary>
  /// Builds a fresh WtTransaction with the same registered columns and hands it to CopyFields, so
  /// the copy is a separate instance.
  /// </summary>
  public WtTransaction Clone() {
    WtTransaction cloneCopy = new WtTransaction();
    CopyFields(cloneCopy);
    return(cloneCopy);
  }
}
}
