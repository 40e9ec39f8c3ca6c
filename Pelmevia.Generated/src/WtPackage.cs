/*
 * Maps rows of the package table to objects. The constructor registers each column name and its
 * DbType_t on the inherited WtTableObject, and each typed property reads or writes its value by
 * that column name through the base class. RetrieveArray runs the SQL text from the inherited
 * GetRetrieveSql through WtDbConnectionMgr and passes the WtSqlResults to PopulateArray, which
 * builds one fresh WtPackage per result row. Column names are defined once, in the cn constants.
 * The constructor, the properties and the nested DBField class all use those constants, so a
 * column is renamed in one place.
 */
using System;
using Pelmevia.DataAccess.SqlCe;
using System.Data.SqlServerCe;

namespace Pelmevia.Generated {

/// <summary>
/// Field storage, Populate, CopyFields and GetRetrieveSql are inherited from WtTableObject; this
/// class adds the package schema, the typed properties and the helpers that build arrays and
/// copies.
/// </summary>
public class WtPackage : WtTableObject {

  /// <summary>
  /// This value is given to SetTableName in the constructor and reused as ObjectName, so the two
  /// names cannot drift apart.
  /// </summary>
  public const string dbTableName = "package";
  public const string ObjectName = dbTableName;
  /// <summary>The column names callers build SQL from.</summary>
  public static class DBField
  {
      /// <summary>
      /// Each entry is the same const string as its cn counterpart, so a change to a cn value
      /// carries through here. DBField exposes only ten of the thirty-eight columns.
      /// </summary>
      public const string CompanyId = cnCompanyId;
      public const string LocationId = cnLocationId;
      public const string PackageId = cnPackageId;
      public const string PackageStatusId = cnPackageStatusId;
      public const string ProcessorId = cnProcessorId;
      public const string RecipientId = cnRecipientId;
      public const string RecordStatus = cnRecordStatus;
      public const string RouteId = cnRouteId;
      public const string SiteId = cnSiteId;
      public const string TrackNumber = cnTrackNumber;
  }

  /// <summary>
  /// These are the database column names. Each is used both by AddField in the constructor and by
  /// the matching property, so changing a value here changes the column that both of them address.
  /// </summary>
  public const string cnPackageId = "package_id";
  public const string cnTrackNumber = "track_number";
  public const string cnDescription = "description";
  public const string cnCarrierId = "carrier_id";
  public const string cnLocationId = "location_id";
  public const string cnRouteId = "route_id";
  public const string cnRecipientId = "recipient_id";
  public const string cnProcessorId = "processor_id";
  public const string cnSender = "sender";
  public const string cnEmailed = "emailed";
  public const string cnPackageStatusId = "package_status_id";
  public const string cnDateUpdated = "date_updated";
  /// <summary>
  /// The user-defined columns come as five dates, five numbers and ten texts. A new one needs its
  /// own constant, AddField call and property, like its neighbours.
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
  public const string cnSiteId = "site_id";
  public const string cnRecordStatus = "record_status";
  public const string cnCompanyId = "company_id";
  public const string cnRowId = "row_id";
  public const string cnEditStatus = "edit_status";
  public const string cnProcessed = "processed";

  // Class constructor
  public WtPackage() {
    // Every instance configures itself here. Objects created by PopulateArray, PopulateObject and
    // Clone therefore carry the same table name and columns as one a caller builds with new.
    SetTableName(dbTableName);
    SetIdentity(false);
    // In this class each INT column is read through GetFieldValueAsInt, each VARCHAR through
    // GetFieldValueAsString and each DATETIME through GetFieldValueAsDateTime. Keep a new column's
    // DbType_t and its property's accessor paired the same way.
    AddField(cnPackageId, DbType_t.INT, false);
    AddField(cnTrackNumber, DbType_t.VARCHAR, false);
    AddField(cnDescription, DbType_t.VARCHAR, false);
    AddField(cnCarrierId, DbType_t.INT, false);
    AddField(cnLocationId, DbType_t.INT, false);
    AddField(cnRouteId, DbType_t.INT, false);
    AddField(cnRecipientId, DbType_t.INT, false);
    AddField(cnProcessorId, DbType_t.INT, false);
    AddField(cnSender, DbType_t.VARCHAR, false);
    AddField(cnEmailed, DbType_t.VARCHAR, false);
    AddField(cnPackageStatusId, DbType_t.INT, false);
    AddField(cnDateUpdated, DbType_t.DATETIME, false);
    AddField(cnUsrdefdate1, DbType_t.DATETIME, false);
    AddField(cnUsrdefdate2, DbType_t.DATETIME, false);
    AddField(cnUsrdefdate3, DbType_t.DATETIME, false);
    AddField(cnUsrdefdate4, DbType_t.DATETIME, false);
    AddField(cnUsrdefdate5, DbType_t.DATETIME, false);
    // The five FLOAT columns are exposed below as decimal properties read through
    // GetFieldValueAsDecimal, so the property type differs from the registered DbType_t.
    AddField(cnUsrdefnumber1, DbType_t.FLOAT, false);
    AddField(cnUsrdefnumber2, DbType_t.FLOAT, false);
    AddField(cnUsrdefnumber3, DbType_t.FLOAT, false);
    AddField(cnUsrdefnumber4, DbType_t.FLOAT, false);
    AddField(cnUsrdefnumber5, DbType_t.FLOAT, false);
    AddField(cnUsrdeftext1, DbType_t.VARCHAR, false);
    AddField(cnUsrdeftext2, DbType_t.VARCHAR, false);
    AddField(cnUsrdeftext3, DbType_t.VARCHAR, false);
    AddField(cnUsrdeftext4, DbType_t.VARCHAR, false);
    AddField(cnUsrdeftext5, DbType_t.VARCHAR, false);
    AddField(cnUsrdeftext6, DbType_t.VARCHAR, false);
    AddField(cnUsrdeftext7, DbType_t.VARCHAR, false);
    AddField(cnUsrdeftext8, DbType_t.VARCHAR, false);
    AddField(cnUsrdeftext9, DbType_t.VARCHAR, false);
    AddField(cnUsrdeftext10, DbType_t.VARCHAR, false);
    AddField(cnSiteId, DbType_t.INT, false);
    AddField(cnRecordStatus, DbType_t.INT, false);
    AddField(cnCompanyId, DbType_t.INT, false);
    AddField(cnRowId, DbType_t.VARCHAR, false);
    AddField(cnEditStatus, DbType_t.INT, false);
    AddField(cnProcessed, DbType_t.VARCHAR, false);
  }

  /// <summary>
  /// The getter and setter go to the base field store by column name, so the value lives there
  /// rather than in a field of this class. Every property below works the same way.
  /// </summary>
  public int PackageId {
    get { return GetFieldValueAsInt(cnPackageId); }
    set { SetFieldValue(cnPackageId, value); }
  }

  public string TrackNumber {
    get { return GetFieldValueAsString(cnTrackNumber); }
    set { SetFieldValue(cnTrackNumber, value); }
  }

  public string Description {
    get { return GetFieldValueAsString(cnDescription); }
    set { SetFieldValue(cnDescription, value); }
  }

  public int CarrierId {
    get { return GetFieldValueAsInt(cnCarrierId); }
    set { SetFieldValue(cnCarrierId, value); }
  }

  public int LocationId {
    get { return GetFieldValueAsInt(cnLocationId); }
    set { SetFieldValue(cnLocationId, value); }
  }

  public int RouteId {
    get { return GetFieldValueAsInt(cnRouteId); }
    set { SetFieldValue(cnRouteId, value); }
  }

  public int RecipientId {
    get { return GetFieldValueAsInt(cnRecipientId); }
    set { SetFieldValue(cnRecipientId, value); }
  }

  public int ProcessorId {
    get { return GetFieldValueAsInt(cnProcessorId); }
    set { SetFieldValue(cnProcessorId, value); }
  }

  public string Sender {
    get { return GetFieldValueAsString(cnSender); }
    set { SetFieldValue(cnSender, value); }
  }

  public string Emailed {
    get { return GetFieldValueAsString(cnEmailed); }
    set { SetFieldValue(cnEmailed, value); }
  }

  public int PackageStatusId {
    get { return GetFieldValueAsInt(cnPackageStatusId); }
    set { SetFieldValue(cnPackageStatusId, value); }
  }

  public DateTime DateUpdated {
    get { return GetFieldValueAsDateTime(cnDateUpdated); }
    set { SetFieldValue(cnDateUpdated, value); }
  }

  public DateTime Usrdefdate1 {
    get { return GetFieldValueAsDateTime(cnUsrdefdate1); }
    set { SetFieldValue(cnUsrdefdate1, value); }
  }

  public DateTime Usrdefdate2 {
    get { return GetFieldValueAsDateTime(cnUsrdefdate2); }
    set { SetFieldValue(cnUsrdefdate2, value); }
  }

  public DateTime Usrdefdate3 {
    get { return GetFieldValueAsDateTime(cnUsrdefdate3); }
    set { SetFieldValue(cnUsrdefdate3, value); }
  }

  public DateTime Usrdefdate4 {
    get { return GetFieldValueAsDateTime(cnUsrdefdate4); }
    set { SetFieldValue(cnUsrdefdate4, value); }
  }

  public DateTime Usrdefdate5 {
    get { return GetFieldValueAsDateTime(cnUsrdefdate5); }
    set { SetFieldValue(cnUsrdefdate5, value); }
  }

  /// <summary>
  /// The property is typed decimal over a column registered as FLOAT; reads go through
  /// GetFieldValueAsDecimal.
  /// </summary>
  public decimal Usrdefnumber1 {
    get { return GetFieldValueAsDecimal(cnUsrdefnumber1); }
    set { SetFieldValue(cnUsrdefnumber1, value); }
  }

  public decimal Usrdefnumber2 {
    get { return GetFieldValueAsDecimal(cnUsrdefnumber2); }
    set { SetFieldValue(cnUsrdefnumber2, value); }
  }

  public decimal Usrdefnumber3 {
    get { return GetFieldValueAsDecimal(cnUsrdefnumber3); }
    set { SetFieldValue(cnUsrdefnumber3, value); }
  }

  public decimal Usrdefnumber4 {
    get { return GetFieldValueAsDecimal(cnUsrdefnumber4); }
    set { SetFieldValue(cnUsrdefnumber4, value); }
  }

  public decimal Usrdefnumber5 {
    get { return GetFieldValueAsDecimal(cnUsrdefnumber5); }
    set { SetFieldValue(cnUsrdefnumber5, value); }
  }

  public string Usrdeftext1 {
    get { return GetFieldValueAsString(cnUsrdeftext1); }
    set { SetFieldValue(cnUsrdeftext1, value); }
  }

  public string Usrdeftext2 {
    get { return GetFieldValueAsString(cnUsrdeftext2); }
    set { SetFieldValue(cnUsrdeftext2, value); }
  }

  public string Usrdeftext3 {
    get { return GetFieldValueAsString(cnUsrdeftext3); }
    set { SetFieldValue(cnUsrdeftext3, value); }
  }

  public string Usrdeftext4 {
    get { return GetFieldValueAsString(cnUsrdeftext4); }
    set { SetFieldValue(cnUsrdeftext4, value); }
  }

  public string Usrdeftext5 {
    get { return GetFieldValueAsString(cnUsrdeftext5); }
    set { SetFieldValue(cnUsrdeftext5, value); }
  }

  public string Usrdeftext6 {
    get { return GetFieldValueAsString(cnUsrdeftext6); }
    set { SetFieldValue(cnUsrdeftext6, value); }
  }

  public string Usrdeftext7 {
    get { return GetFieldValueAsString(cnUsrdeftext7); }
    set { SetFieldValue(cnUsrdeftext7, value); }
  }

  public string Usrdeftext8 {
    get { return GetFieldValueAsString(cnUsrdeftext8); }
    set { SetFieldValue(cnUsrdeftext8, value); }
  }

  public string Usrdeftext9 {
    get { return GetFieldValueAsString(cnUsrdeftext9); }
    set { SetFieldValue(cnUsrdeftext9, value); }
  }

  public string Usrdeftext10 {
    get { return GetFieldValueAsString(cnUsrdeftext10); }
    set { SetFieldValue(cnUsrdeftext10, value); }
  }

  public int SiteId {
    get { return GetFieldValueAsInt(cnSiteId); }
    set { SetFieldValue(cnSiteId, value); }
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

  public int EditStatus {
    get { return GetFieldValueAsInt(cnEditStatus); }
    set { SetFieldValue(cnEditStatus, value); }
  }

  public string Processed {
    get { return GetFieldValueAsString(cnProcessed); }
    set { SetFieldValue(cnProcessed, value); }
  }

  /// <summary>
  /// Runs the query text that the inherited GetRetrieveSql produces for this instance, on whatever
  /// connection WtDbConnectionMgr supplies. The rows come back as new objects, and this instance is
  /// not filled.
  /// </summary>
  public WtPackage[] RetrieveArray() {
    return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
  }

  /// <summary>
  /// Runs the same query on the caller's connection and inside the caller's transaction, so the
  /// read belongs to that unit of work. The method neither closes nor commits either object.
  /// </summary>
  public WtPackage[] RetrieveArray(SqlCeConnection sqlConn,
                        SqlCeTransaction sqlTran) {
    return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn,
                                       sqlTran,
                                       GetRetrieveSql()));
  }

  /// <summary>
  /// Builds one object from row nRow of the results. Rows are counted from zero, as in
  /// PopulateArray, so for three rows the valid values are 0, 1 and 2.
  /// </summary>
  public static WtPackage PopulateObject(WtSqlResults sqlResults,
                                     int nRow) {
    WtPackage tableObj = new WtPackage();
    tableObj.Populate(sqlResults, nRow);
    return(tableObj);
  }

  /// <summary>
  /// The array length equals RowCount, so an empty result gives an empty array rather than null.
  /// With RowCount 2, rows 0 and 1 become tableArray[0] and tableArray[1].
  /// </summary>
  public static WtPackage[] PopulateArray(WtSqlResults sqlResults) {
    WtPackage[] tableArray =
      new WtPackage[sqlResults.RowCount];
    for (int nRow = 0;
         nRow < sqlResults.RowCount;
         nRow++) {
      // A new instance for each slot gives every row its own field storage before Populate fills
      // it from that row.
      tableArray[nRow] = new WtPackage();
      tableArray[nRow].Populate(sqlResults, nRow);
    }
    return(tableArray);
  }

  /// <summary>
  /// Creates a fresh WtPackage, whose constructor sets up the same columns, and passes it to the
  /// inherited CopyFields. The returned object is a separate instance from this one.
  /// </summary>
  public WtPackage Clone() {
    WtPackage cloneCopy = new WtPackage();
    CopyFields(cloneCopy);
    return(cloneCopy);
  }
}
}
