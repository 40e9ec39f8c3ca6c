/*
 * Applies package rules for one company against a local SQL Server CE store. It saves packages and
 * records a transaction row alongside each save, attaches and soft-deletes pictures, and reads
 * packages back with recipient, site, location, carrier and route names filled in. Update is the
 * write path: it takes a caller-supplied SqlCeTransaction and returns the private integer codes
 * declared below, not the ReturnCode enum. Read methods build queries with WtSqlSelect and run
 * them on WtPpcUtility.cnTr, or cnData in two places. On an exception they log and return an empty
 * or default value rather than throw. Name lookups are batched: ids are collected and
 * de-duplicated, fetched with one IN query per table, and the names are then copied onto every
 * package that carries that id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using System.Data.SqlServerCe;
using Microsoft.WindowsCE.Forms;

using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Mobile.Utility;
using Pelmevia.PackageTracker.Mobile.Common;
using Pelmevia.Utility;
using Pelmevia.PackageTracker.Mobile.Utility;
using Pelmevia.Generated;

namespace Pelmevia.PackageTracker.Mobile.Rules
{
  public class WtPackageRules
  {
    #region Constants

    /// <summary>
    /// Update and the picture methods return these private codes. A caller compares against these
    /// numbers, not against the ReturnCode enum.
    /// </summary>
    private const int EC_S_OK = 0;
    private const int EC_E_UNEXPECTED = -1;
    /// <summary>
    /// Has the same value as EC_E_UNEXPECTED, so a caller given -1 cannot tell a failed transaction
    /// insert from a caught exception.
    /// </summary>
    private const int EC_E_FAILED_TO_UPDATE = -1;
    private const int EC_S_TRACK_NUMBER_ALREADY_EXISTS = -52600;
    private const int EC_S_PACKAGE_DOESNOT_EXIST = -52601;
    private const int EC_E_NOT_ALLOWED_ON_ROLE = -52603;
    private const int EC_E_SIGNATURE_IS_NEEDED = -52701;
    /// <summary>
    /// Transaction type written by Update when a save changes nothing that needs a visible history
    /// entry. GetTransactions filters this type out, so these rows stay in the table but never
    /// reach the package history.
    /// </summary>
    private const int HIDDEN_TRANSACTION = -999;

    public const int SignatureRequired = WtRulesResultCodes.SignatureRequired;

    /// <summary>
    /// Public names for the shared WtRulesResultCodes values. Nothing in this class returns them.
    /// </summary>
    public enum ReturnCode
    {
      Success = WtRulesResultCodes.Success,
      DupTrackNumber = WtRulesResultCodes.PackageDuplicateError,
      PackageIdNotExist = WtRulesResultCodes.PackageFailToRetrieveError,
      PackageStatusNotAllowed = WtRulesResultCodes.PackageStatusNotAllowed
    }

    #endregion

    #region Members

    /// <summary>
    /// Company used to filter most queries and writes here. SearchPackages, GetSQLResults, and the
    /// fields Update stamps before saving read WtPpcUtility.UserLoggedOn.CompanyID instead, so the
    /// two sources are expected to agree.
    /// </summary>
    private int m_nCompanyId  = 0;
    /// <summary>
    /// Read only by LoadPackage, where it decides whether the transaction history and its notes are
    /// loaded.
    /// </summary>
    private bool m_IncludeTransactions = false;

    #endregion

    #region Properties

    /// <summary>
    /// Set before calling LoadPackage. It costs one query for the transactions plus up to two per
    /// transaction for notes.
    /// </summary>
    public bool IncludeTransactions
    {
      get { return m_IncludeTransactions; }
      set { m_IncludeTransactions = value; }
    }
    
    #endregion

    #region Construction

    /// <summary>
    /// Stores only the company id. Every query and write runs on the shared connections in
    /// WtPpcUtility.
    /// </summary>
    public WtPackageRules( int nCompanyId )
    {
      m_nCompanyId = nCompanyId;
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Accepts a track number whose trimmed length is 1 to 50. For example, "  " gives false, and a
    /// 50-character value padded with spaces gives true. The check trims, but the value itself is
    /// left untrimmed for the caller to store.
    /// </summary>
    public bool IsTrackNumberValid(string sTrackNumber)
    {
      if (sTrackNumber != null && sTrackNumber.Trim().Length > 0 && sTrackNumber.Trim().Length <= 50)
      {
        return true;
      }
      else
        return false;
    }

    /// <summary>
    /// Saves a package inside sqlTrans. A PackageId of 0 means insert, after a duplicate track
    /// number check. Any other id means update an existing row, after checks for a missing row and
    /// for a track number held by another package. Every successful path also inserts a transaction
    /// row. The result is EC_S_OK or one of the negative codes, and any exception is logged and
    /// turned into EC_E_UNEXPECTED.
    /// </summary>
    public int Update(WtPackage package, SqlCeTransaction sqlTrans)
    {
      // Starts at -1 so a path that never reaches a success assignment returns the same value as
      // EC_E_UNEXPECTED.
      int nResult = -1;

      try 
      {
        // Probe object used to look up the stored row. It is stamped with the same company,
        // processor and record status as the incoming package, so those properties are set if one
        // is chosen as a key field.
        WtPackage oldPackage = new WtPackage();
        
        package.CompanyId = WtPpcUtility.UserLoggedOn.CompanyID;
        oldPackage.CompanyId = package.CompanyId;

        package.ProcessorId = WtPpcUtility.UserLoggedOn.UserID;
        oldPackage.ProcessorId = package.ProcessorId;

        package.RecordStatus = (int)EditStatus.Inserted;
        oldPackage.RecordStatus = package.RecordStatus;
      
        package.DateUpdated = DateTime.UtcNow;

        // Zero is the marker for a package that has no id yet.
        if (package.PackageId == 0)
        {
          oldPackage.AddKeyField(WtPackage.DBField.TrackNumber);
          oldPackage.AddKeyField(WtPackage.DBField.CompanyId);
          oldPackage.AddKeyField(WtPackage.DBField.RecordStatus);
          oldPackage.TrackNumber = package.TrackNumber;

          // A new package is inserted only when no row with this track number is found. The lookup
          // is keyed on track number, company and record status, so the processor copied above is
          // not part of the key.
          if (oldPackage.Retrieve(WtPpcUtility.cnTr, sqlTrans) == false)
          {
            package.PackageId = Global.GetNewId("package");
            package.PackageStatusId= (int)PackageStatus.received;
            package.EditStatus = (int)EditStatus.NotEdited;
            package.Insert(WtPpcUtility.cnTr, sqlTrans);
            
            // The first history entry of a new package records its receipt, with the same
            // recipient, site, location and route as the package.
            WtTransaction transaction = new WtTransaction();
            transaction.PackageId = package.PackageId;
            transaction.TrackNumber = package.TrackNumber;
            transaction.TransDate = DateTime.UtcNow;
            transaction.TransType= (int)PackageStatus.received;
            transaction.RecipientId = package.RecipientId;
            transaction.SiteId = package.SiteId;
            transaction.LocationId = package.LocationId;
            transaction.RouteId = package.RouteId;

            // The package row is already inserted at this point. If this transaction insert
            // returns false, nResult stays -1 even though the package exists within sqlTrans.
            WtTransactionRules transRules = new WtTransactionRules(WtPpcUtility.UserLoggedOn.CompanyID);

            if (transRules.InsertTransaction(transaction, sqlTrans) == true)
            {
              nResult = EC_S_OK;
            }

            // A negative recipient id causes the matching recipient row, found by company and
            // recipient id, to be saved with EditStatus Edited. The same step runs on the update
            // path.
            if (package.RecipientId < 0)
            {
              WtRecipient recipient = new WtRecipient();
              recipient.AddKeyField(WtRecipient.DBField.CompanyId);
              recipient.AddKeyField(WtRecipient.DBField.RecipientId);
              recipient.CompanyId = m_nCompanyId;
              recipient.RecipientId = package.RecipientId;
              recipient.EditStatus = (int)EditStatus.Edited;

              recipient.Update(WtPpcUtility.cnTr, sqlTrans);
            }
          }
          else 
          {
            // Nothing is written when the track number is already used by an inserted row of this
            // company.
            nResult = EC_S_TRACK_NUMBER_ALREADY_EXISTS;
          }
        }
        else 
        {
          // For an existing package the stored row is loaded by id only. Its values are compared
          // with the incoming ones below to choose the transaction type and the checks.
          oldPackage.AddKeyField(WtPackage.DBField.PackageId);
          oldPackage.PackageId = package.PackageId;

          if (oldPackage.Retrieve(WtPpcUtility.cnTr, sqlTrans) == false)
          {
            nResult= EC_S_PACKAGE_DOESNOT_EXIST;
          }
          else 
          {
            // Looks for another live package of this company with the same track number. For
            // example, package 5 being saved with a track number that package 8 already holds
            // returns one row, and the save is refused.
            WtSqlSelect sqlSelect = new WtSqlSelect();
            sqlSelect.AddSelectColumn(WtPackage.DBField.TrackNumber);
            sqlSelect.AddFromTable(WtPackage.ObjectName);
            sqlSelect.AddWhereCriteria(WtPackage.DBField.PackageId, SqlOp.NotEquals, package.PackageId);
            sqlSelect.AddWhereCriteria(WtPackage.DBField.TrackNumber, SqlOp.Equals, package.TrackNumber);
            sqlSelect.AddWhereCriteria(WtPackage.DBField.RecordStatus, SqlOp.Equals, (int)EditStatus.Inserted);
            sqlSelect.AddWhereCriteria(WtPackage.DBField.CompanyId, SqlOp.Equals, m_nCompanyId);

            WtSqlResults results = sqlSelect.ExecuteSql(WtPpcUtility.cnTr, sqlTrans);
            
            // Any matching row blocks the update. Zero rows means the track number is unique apart
            // from this package.
            if (results.GetRowCount() != 0)
            {
              nResult = EC_S_TRACK_NUMBER_ALREADY_EXISTS;
            }
            else 
            {
                package.AddKeyField(WtPackage.DBField.PackageId);
                package.AddKeyField(WtPackage.DBField.CompanyId);
                package.CompanyId = m_nCompanyId;
                package.EditStatus = (int)EditStatus.Edited;
                package.Update(WtPpcUtility.cnTr, sqlTrans);
                // The row has been updated within sqlTrans by this point. The checks below can
                // still replace the result with an error code, but they do not undo the write.
                nResult = EC_S_OK;

                if ( nResult == EC_S_OK )
                {
                    // A status change into delivered is reported as needing a signature when the
                    // company option string equals bool.TrueString ("True", compared
                    // case-sensitively). The package row is already updated, and the transaction
                    // steps below are skipped because nResult is no longer OK.
                    if ((oldPackage.PackageStatusId != package.PackageStatusId)
                        && (package.PackageStatusId == (int)PackageStatus.delivered)
                        && (Global.CompanyOptions.SignatureRequired == bool.TrueString)
                        )
                    {
                        // The signature is required.
                        // this package's status can NOT be changed until after it has a signature.
                        nResult = EC_E_SIGNATURE_IS_NEEDED;
                    }
                }

                // Chooses the history entry. A change of location, recipient or track number, or a
                // status moved back to received, gets a visible carrierupdate transaction. Every
                // other save gets a hidden one.
                if (nResult == EC_S_OK)
                {
                    if ((oldPackage.LocationId != package.LocationId)
                        || (oldPackage.RecipientId != package.RecipientId)
                        || (oldPackage.TrackNumber != package.TrackNumber)
                        || ((oldPackage.PackageStatusId != package.PackageStatusId) && (package.PackageStatusId == (int)PackageStatus.received))
                        )
                    {
                        // The transaction type is carrierupdate even when the only change is a
                        // status moved back to received.
                        WtTransaction transaction = new WtTransaction();
                        transaction.PackageId = package.PackageId;
                        transaction.TransDate = DateTime.UtcNow;
                        transaction.TransType = (int)PackageStatus.carrierupdate;
                        transaction.RecipientId = package.RecipientId;
                        transaction.SiteId = package.SiteId;
                        transaction.LocationId = package.LocationId;
                        transaction.RouteId = package.RouteId;

                        //Track Number was changed.
                        transaction.TrackNumber = package.TrackNumber;
                        // The previous track number is stored only when it actually changed, so
                        // history readers can show the old and the new value.
                        if ( oldPackage.TrackNumber != package.TrackNumber )
                        {
                            transaction.TrackNumberPrev = oldPackage.TrackNumber;
                        }

                        WtTransactionRules transRules = new WtTransactionRules(WtPpcUtility.UserLoggedOn.CompanyID);

                        if (transRules.InsertTransaction(transaction, sqlTrans) == true)
                        {
                          nResult = EC_S_OK;
                        }
                        else
                        {
                          // EC_E_FAILED_TO_UPDATE is -1, the same value the method started with.
                          nResult = EC_E_FAILED_TO_UPDATE;
                        }
                    }
                    else
                    {
                        // Saves without a visible change still record a row, with type
                        // HIDDEN_TRANSACTION. GetTransactions excludes it from history.
                        WtTransaction transaction = new WtTransaction();
                        transaction.PackageId = package.PackageId;
                        transaction.TrackNumber = package.TrackNumber;
                        transaction.TransType = HIDDEN_TRANSACTION;
                        transaction.TransDate = DateTime.UtcNow;
                        transaction.RecipientId = package.RecipientId;
                        transaction.SiteId = package.SiteId;
                        transaction.LocationId = package.LocationId;
                        transaction.RouteId = package.RouteId;
                        WtTransactionRules transRules = new WtTransactionRules(WtPpcUtility.UserLoggedOn.CompanyID);

                        if (transRules.InsertTransaction(transaction, sqlTrans) == true)
                        {
                            nResult = EC_S_OK;
                        }
                        else
                        {
                            nResult = EC_E_FAILED_TO_UPDATE;
                        }
                    }
                }

                // The role check runs only on a status change and only after the row and its
                // transaction are written. A refused role therefore reports
                // EC_E_NOT_ALLOWED_ON_ROLE, leaving it to what the caller does with sqlTrans
                // whether those writes persist.
                if ((nResult == EC_S_OK)
                    && (oldPackage.PackageStatusId != package.PackageStatusId)
                    )
                {
                    // check for role permission
                    bool bRolePermission = true;

                    // These literals are the same numbers GetStatusIdList pairs with the receive,
                    // enroute, hold and deliver labels. Any other status id leaves bRolePermission
                    // true.
                    switch (package.PackageStatusId)
                    {
                        case 100:
                            bRolePermission = WtPpcUtility.UserLoggedOn.CanReceive;
                            break;
                        case 200:
                            bRolePermission = WtPpcUtility.UserLoggedOn.CanEnroute;
                            break;
                        case 300:
                            bRolePermission = WtPpcUtility.UserLoggedOn.CanHold;
                            break;
                        case 400:
                            bRolePermission = WtPpcUtility.UserLoggedOn.CanDeliver;
                            break;
                    }

                    if (!bRolePermission)
                    {
                        nResult = EC_E_NOT_ALLOWED_ON_ROLE;
                    }
                }             

                // This runs whatever nResult now holds, including after a signature or role
                // refusal, because it is inside the branch where the track number is unique.
                if (package.RecipientId < 0)
                {
                  WtRecipient recipient = new WtRecipient();
                  recipient.AddKeyField(WtRecipient.DBField.CompanyId);
                  recipient.AddKeyField(WtRecipient.DBField.RecipientId);
                  recipient.CompanyId = m_nCompanyId;
                  recipient.RecipientId = package.RecipientId;
                  recipient.EditStatus = (int)EditStatus.Edited;
                  
                  recipient.Update(WtPpcUtility.cnTr, sqlTrans);
                }
            }
          }
        }
      }
      catch (Exception ex)
      {
        // The full exception text is logged. Writes made before the exception stay in sqlTrans for
        // the caller to handle.
        PelmeviaLogger.Log( Pelmevia.Utility.WtLogLevel.error, "WtPackageRules.Update() : " + ex.ToString() );
        nResult = EC_E_UNEXPECTED;
      }

      return nResult;
    }

    /// <summary>
    /// Adds one picture row for a package through a parameterised insert. The new picture id is
    /// drawn within sqlTrans. The row is stored as Inserted and NotEdited for this company. It
    /// returns EC_S_OK, or EC_E_UNEXPECTED after logging an exception.
    /// </summary>
    public int InsertPicture(int nPackageId, int nPosition, string sFileName, byte[] imgBytes, SqlCeTransaction sqlTrans)
    {
        try
        {
            WtSqlInsert sqlInsert = new WtSqlInsert();
            sqlInsert.SetTableName(WtPackagePicture.ObjectName);

            sqlInsert.AddBinaryColumnValue(WtPackagePicture.DBField.Picture, imgBytes);
            // Unlike Update, which calls Global.GetNewId("package") with no transaction, the
            // picture id is requested with sqlTrans.
            sqlInsert.AddColumnValue(WtPackagePicture.DBField.PictureId, Global.GetNewId(WtPackagePicture.ObjectName, sqlTrans));
            sqlInsert.AddColumnValue(WtPackagePicture.DBField.PackageId, nPackageId);
            sqlInsert.AddColumnValue(WtPackagePicture.DBField.PicturePosition, nPosition);
            sqlInsert.AddColumnValue(WtPackagePicture.DBField.Filename, sFileName);
            sqlInsert.AddColumnValue(WtPackagePicture.DBField.RecordStatus, (int)EditStatus.Inserted);
            sqlInsert.AddColumnValue(WtPackagePicture.DBField.CompanyId, m_nCompanyId);
            sqlInsert.AddColumnValue(WtPackagePicture.DBField.EditStatus, (int)EditStatus.NotEdited);


            WtDbConnectionMgr.ExecuteSqlWithParameters(
                    WtPpcUtility.cnTr,
                    sqlTrans,
                    sqlInsert.ToSqlString(),
                    sqlInsert.GetParmList()
                );
        }
        catch (Exception ex)
        {
            PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.error, "WtPackageRules.InsertPicture() : " + ex.ToString());
            return EC_E_UNEXPECTED;
        }

        return EC_S_OK;
    }

    /// <summary>
    /// Soft-deletes selected pictures of one package. The rows stay, but their image is set to NULL
    /// and they are marked Deleted and Edited. An empty list writes nothing and returns EC_S_OK. A
    /// null list throws inside the try, so it returns EC_E_UNEXPECTED.
    /// </summary>
    public int RemovePictures(int nPackageId, List<int> listPictureIds, SqlCeTransaction sqlTrans)
    {
        try {
            if (listPictureIds.Count > 0)
            {
                WtSqlUpdate sqlUpdate = new WtSqlUpdate();
                sqlUpdate.SetTableName(WtPackagePicture.ObjectName);

                // The image column gets the SQL NULL literal, which clears the stored bytes while
                // keeping the row and its id.
                sqlUpdate.AddColumnValue(WtPackagePicture.DBField.Picture, "NULL", false);
                sqlUpdate.AddColumnValue(WtPackagePicture.DBField.RecordStatus,   (int)EditStatus.Deleted);
                sqlUpdate.AddColumnValue(WtPackagePicture.DBField.EditStatus, (int)EditStatus.Edited);

                sqlUpdate.AddWhereCriteria(WtPackagePicture.DBField.PackageId, SqlOp.Equals, nPackageId);
                sqlUpdate.AddWhereCriteria(WtPackagePicture.DBField.CompanyId, SqlOp.Equals, m_nCompanyId);
                // The ids are integers joined into a literal list, for example [4, 9] becomes
                // "(4,9)". Only pictures that belong to both this package and this company are
                // changed.
                sqlUpdate.AddWhereCriteria(WtPackagePicture.DBField.PictureId, SqlOp.In, "(" + String.Join(",", listPictureIds.Select(id => id.ToString()).ToArray()) + ")", false);

                sqlUpdate.ExecuteSql(WtPpcUtility.cnTr, sqlTrans);
            }
        }
        catch (Exception ex)
        {
            PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.error, "WtPackageRules.RemovePictures() : " + ex.ToString());
            return EC_E_UNEXPECTED;
        }

        return EC_S_OK;
    }

    /// <summary>
    /// Loads one live package of this company by id, together with its names and, when
    /// IncludeTransactions is set, its history. It returns null when no row matches or when an
    /// exception is logged.
    /// </summary>
    public Package LoadPackage(int nPackageId)
    {
      try
      {
        Package package = new Package();
        package.AddKeyField(WtPackage.DBField.PackageId);
        package.PackageId = nPackageId;
        package.AddKeyField(WtPackage.DBField.RecordStatus);
        package.RecordStatus = (int)EditStatus.Inserted;
        package.AddKeyField(WtPackage.DBField.CompanyId);

        package.CompanyId = m_nCompanyId;

        // The lookup runs on cnTr without a transaction, so it does not see uncommitted writes in
        // another SqlCeTransaction.
        if(package.Retrieve(WtPpcUtility.cnTr, null))
        {
            // The package is wrapped in a one-item list so the same batch helpers that fill search
            // results can fill it. Each helper gets a one-id list.
            List<Package> listPackage = new List<Package>();
            listPackage.Add(package);

            List<int> listRecipientIds = new List<int>();
            listRecipientIds.Add(package.RecipientId);
            AddRecipientData(listPackage, listRecipientIds);

            List<int> listSiteIds = new List<int>();
            listSiteIds.Add(package.SiteId);
            AddSiteData(listPackage, listSiteIds);

            List<int> listLocationIds = new List<int>();
            listLocationIds.Add(package.LocationId);
            AddLocationData(listPackage, listLocationIds);

            List<int> listCarrierIds = new List<int>();
            listCarrierIds.Add(package.CarrierId);
            AddCarrierData(listPackage, listCarrierIds);

            List<int> listRouteIds = new List<int>();
            listRouteIds.Add(package.RouteId);
            AddRouteData(listPackage, listRouteIds);

            // History is optional because it costs one query per package plus up to two per
            // transaction for notes.
            if (m_IncludeTransactions == true)
            {
                AddTransactionsData(listPackage);
            }

            return package;
        }
      }
      catch(Exception ex)
      {
        PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.error, "WtPackageRules.LoadPackage(): " + ex.ToString());
      }

      return null;
    }

    /// <summary>
    /// For each package, fetches its visible transactions and converts each into a
    /// PackageTransaction. It attaches the transaction's note text, or an empty string when no note
    /// is linked, so Note is never null. Entries are appended in the date order that
    /// GetTransactions returns.
    /// </summary>
    private void AddTransactionsData(List<Package> listPackage)
    {
        listPackage.ForEach((package) =>
            {
                List<WtTransaction> listTrans = GetTransactions(package.PackageId);
                listTrans.ForEach((t) =>
                {
                    PackageTransaction packageTransaction = PackageTransaction.FromWtObject(t);
                    WtNote note = GetTransactionNote(t.TransactionId);
                    if (note != null)
                    {
                        packageTransaction.Note = note.NoteText;
                    }
                    else
                    {
                        packageTransaction.Note = String.Empty;
                    }


                    package.Transactions.Add(packageTransaction);
                });
            });
    }

    /// <summary>
    /// Returns a package's transactions in ascending date order. Hidden transactions, other
    /// companies and rows not in Inserted status are left out. Errors are logged and leave the list
    /// empty or partly filled, so an empty result can also mean a failed query.
    /// </summary>
    public List<WtTransaction> GetTransactions(int packageId)
    {
        List<WtTransaction> listTrans = new List<WtTransaction>();

        try
        {
            WtSqlSelect sqlSelect = new WtSqlSelect();
            sqlSelect.AddFromTable(WtTransaction.ObjectName);
            sqlSelect.AddSelectColumn("*");
            sqlSelect.AddWhereCriteria(WtTransaction.DBField.PackageId, SqlOp.Equals, packageId);
            // Leaves out the HIDDEN_TRANSACTION rows that Update writes when a save changes
            // nothing visible.
            sqlSelect.AddWhereCriteria(WtTransaction.DBField.TransType, SqlOp.NotEquals, HIDDEN_TRANSACTION);
            sqlSelect.AddWhereCriteria(WtTransaction.DBField.CompanyId, SqlOp.Equals, m_nCompanyId);
            sqlSelect.AddWhereCriteria(WtTransaction.DBField.RecordStatus, SqlOp.Equals, (int)EditStatus.Inserted);
            sqlSelect.SetOrderBy(WtTransaction.DBField.TransDate + " ASC");
        
            WtSqlResults sqlResults = sqlSelect.ExecuteSql(WtPpcUtility.cnTr);
            listTrans.AddRange(WtTransaction.PopulateArray(sqlResults));
        }
        catch(Exception ex)
        {
          PelmeviaLogger.Log( WtLogLevel.error, "WtPackageRules.GetTransactions(): " + ex.ToString() );
        }

        return listTrans;
    }
   
    /// <summary>
    /// Two-step lookup: first the live link row from transaction to note, then the live note it
    /// points to. It returns null if either row is missing or on an exception.
    /// </summary>
    private WtNote GetTransactionNote(int nTransactionId)
    {
      try
      {
        WtTransactionToNote transactionToNote = new WtTransactionToNote();
        transactionToNote.AddKeyField(WtTransactionToNote.DBField.TransactionId);
        transactionToNote.AddKeyField(WtTransactionToNote.DBField.RecordStatus);
        transactionToNote.AddKeyField(WtTransactionToNote.DBField.CompanyId);
        transactionToNote.TransactionId = nTransactionId;
        transactionToNote.RecordStatus = (int)EditStatus.Inserted;
        transactionToNote.CompanyId = m_nCompanyId;

        if (transactionToNote.Retrieve(WtPpcUtility.cnTr))
        {
          WtNote note = new WtNote();
          note.AddKeyField(WtNote.DBField.NoteId);
          note.AddKeyField(WtNote.DBField.CompanyId);
          note.AddKeyField(WtNote.DBField.RecordStatus);
          note.NoteId = transactionToNote.NoteId;
          note.CompanyId = m_nCompanyId;
          note.RecordStatus = (int)EditStatus.Inserted;

          if (note.Retrieve(WtPpcUtility.cnTr))
          {
            return note;
          }
        }
      }
      catch (Exception ex)
      {
        PelmeviaLogger.Log(WtLogLevel.error, ex.ToString());
      }
      return null;
    }

    /// <summary>
    /// Counts this location's packages whose status is enroute and whose record is Inserted. No
    /// company criterion is added here, unlike GetPackagesAtLocation. It returns 0 on an exception,
    /// which looks the same as an empty location.
    /// </summary>
    public int GetPackageCountAtLocation ( int nLocationId )
    {
      try
      {
        WtSqlSelect sqlSelect = new WtSqlSelect();
        sqlSelect.AddFromTable(WtPackage.ObjectName);
        sqlSelect.AddSelectColumn("count(" + WtPackage.DBField.PackageId + ")");
        sqlSelect.AddWhereCriteria(WtPackage.DBField.LocationId, SqlOp.Equals, nLocationId);
        sqlSelect.AddWhereCriteria(WtPackage.DBField.PackageStatusId, SqlOp.Equals, (int)PackageStatus.enroute);
        sqlSelect.AddWhereCriteria(WtPackage.DBField.RecordStatus, SqlOp.Equals, (int)EditStatus.Inserted);

        WtSqlResults sqlResults = sqlSelect.ExecuteSql(WtPpcUtility.cnTr);

        // The select holds only the count column, so row 0, column 0 is the whole answer.
        return sqlResults.GetValueAsInt(0, 0);
      }
      catch(Exception ex)
      {
        PelmeviaLogger.Log( WtLogLevel.error, "WtPackageRules.GetPackageCountAtLocation(): " + ex.ToString() );
        return 0;
      }
    }

    /// <summary>
    /// Lists this company's enroute packages at a location with the recipient's first and last
    /// names. Packages are returned even when no matching recipient row exists. It returns an empty
    /// list on an exception.
    /// </summary>
    public List<PackageRecipient> GetPackagesAtLocation ( int nLocationId )
    {
      List<PackageRecipient> listDualObject = new List<PackageRecipient>();
      try
      {
        WtSqlSelect sqlSelect = new WtSqlSelect();
        // The recipient record status and company conditions sit in the ON clause of the LEFT
        // OUTER JOIN. This way they only decide whether a recipient row joins, and never drop a
        // package. In the WHERE clause they would remove packages that have no live recipient.
        sqlSelect.AddFromTable(string.Format("{0} LEFT OUTER JOIN {1} ON {0}.{2} = {1}.{2} AND {1}.{3} = {4} AND {1}.{5} = {6}",
                                             WtPackage.ObjectName,
                                             WtRecipient.ObjectName,
                                             WtPackage.DBField.RecipientId,
                                             WtRecipient.DBField.RecordStatus,
                                             (int)EditStatus.Inserted,
                                             WtRecipient.DBField.CompanyId,
                                             m_nCompanyId
                                             )
                              );
        sqlSelect.AddSelectColumn(WtPackage.DBField.PackageId);
        sqlSelect.AddSelectColumn(WtPackage.DBField.TrackNumber);
        // The recipient id column exists in both tables, so it is qualified with the package table
        // to avoid an ambiguous column.
        sqlSelect.AddSelectColumn(WtPackage.ObjectName + '.' + WtPackage.DBField.RecipientId);
        sqlSelect.AddSelectColumn(WtRecipient.DBField.FirstName);
        sqlSelect.AddSelectColumn(WtRecipient.DBField.LastName);
        sqlSelect.AddWhereCriteria(WtPackage.ObjectName + '.' + WtPackage.DBField.LocationId, SqlOp.Equals, nLocationId);
        sqlSelect.AddWhereCriteria(WtPackage.DBField.PackageStatusId, SqlOp.Equals, (int)PackageStatus.enroute);
        sqlSelect.AddWhereCriteria(WtPackage.ObjectName + '.' + WtPackage.DBField.RecordStatus, SqlOp.Equals, (int)EditStatus.Inserted);
        sqlSelect.AddWhereCriteria(WtPackage.ObjectName + '.' + WtPackage.DBField.CompanyId, SqlOp.Equals, m_nCompanyId);

        WtSqlResults sqlResults = sqlSelect.ExecuteSql(WtPpcUtility.cnTr);
        
        for (int i = 0; i < sqlResults.RowCount; i++)
        {
            PackageRecipient dualObject = new PackageRecipient();
            dualObject.PackageId = sqlResults.GetValueAsInt(WtPackage.DBField.PackageId, i);
            dualObject.RecipientId = sqlResults.GetValueAsInt(WtPackage.DBField.RecipientId, i);
            dualObject.TrackNumber = sqlResults.GetValueAsString(WtPackage.DBField.TrackNumber, i);
            dualObject.FirstName = sqlResults.GetValueAsString(WtRecipient.DBField.FirstName, i);
            dualObject.LastName = sqlResults.GetValueAsString(WtRecipient.DBField.LastName, i);

            listDualObject.Add(dualObject);
        }

      }
      catch(Exception ex)
      {
        PelmeviaLogger.Log( WtLogLevel.error, "WtPackageRules.GetPackagesAtLocation(): " + ex.ToString() );
      }

      return listDualObject;
    }

    /// <summary>
    /// Groups the enroute packages at a location by recipient. Each row holds the recipient id, a
    /// display name and the number of packages. For example, a recipient with three such packages
    /// gives one row with count 3, and rows are sorted by the display name.
    /// </summary>
    public List<RecipientPackages> GetPackageCountForRecipientsAtLocation ( int nLocationId )
    {
      List<RecipientPackages> listDualObject = new List<RecipientPackages>();
      try
      {
        WtSqlSelect sqlSelect = new WtSqlSelect();
        string sAs = "full_name";
        string sAS1 = "package_count";
        sqlSelect.AddFromTable(WtRecipient.ObjectName);
        sqlSelect.AddFromTable(WtPackage.ObjectName);
        sqlSelect.AddSelectColumn(WtPackage.ObjectName + '.' + WtPackage.DBField.RecipientId);
        // The name columns are wrapped in max() because the query groups only by recipient id.
        // Each group has one recipient, so max returns that recipient's names, joined with a
        // single space.
        sqlSelect.AddSelectColumn("max(" + WtRecipient.DBField.FirstName + ")" + " + " + "' ' + max(" + WtRecipient.DBField.LastName + ")" + " as " + sAs);
        sqlSelect.AddSelectColumn("count(" + WtPackage.DBField.PackageId + ")" + " as " + sAS1); 
        // Passing the column text "recipient.recipient_id" with false makes this a join condition
        // between the two FROM tables. Packages without a matching recipient row are therefore
        // left out, unlike GetPackagesAtLocation.
        sqlSelect.AddWhereCriteria(WtPackage.ObjectName + '.' + WtPackage.DBField.RecipientId, SqlOp.Equals, (object)"recipient.recipient_id", false);
        sqlSelect.AddWhereCriteria(WtPackage.ObjectName + '.' + WtPackage.DBField.LocationId, SqlOp.Equals, nLocationId);
        sqlSelect.AddWhereCriteria(WtPackage.ObjectName + '.' + WtPackage.DBField.PackageStatusId, SqlOp.Equals, (int)PackageStatus.enroute);
        sqlSelect.AddWhereCriteria(WtPackage.ObjectName + '.' + WtPackage.DBField.RecordStatus, SqlOp.Equals, (int)EditStatus.Inserted);
        sqlSelect.SetGroupBy(WtPackage.ObjectName + '.' + WtPackage.DBField.RecipientId);
        sqlSelect.SetOrderBy(sAs);

        WtSqlResults sqlResults = sqlSelect.ExecuteSql(WtPpcUtility.cnTr);

        for (int i = 0; i < sqlResults.RowCount; i++)
        {
            RecipientPackages recPackage = new RecipientPackages();
            recPackage.RecipientId = sqlResults.GetValueAsInt("recipient_id", i);
            recPackage.RecipientName = sqlResults.GetValueAsString(sAs, i);
            recPackage.PackageCount = sqlResults.GetValueAsInt(sAS1, i);

            listDualObject.Add(recPackage);
        }

      }
      catch(Exception ex)
      {
        PelmeviaLogger.Log( WtLogLevel.error, "WtPackageRules.GetPackageCountForRecipientsAtLocation(): " + ex.ToString() );
      }

      return listDualObject;
    }

    /// <summary>
    /// Searches the logged-on user's company for up to 1000 live packages. With bReceivedList, it
    /// keeps only packages this user processed that have a received transaction dated on or after
    /// today's UTC midnight. A non-empty term matches track numbers, recipients, routes, sites,
    /// locations or status labels. The matching names are then filled in. A null term throws at the
    /// Trim before the try, not inside it.
    /// </summary>
    public List<Package> SearchPackages(string sSearchTerm,bool bReceivedList)
    {
        sSearchTerm = sSearchTerm.Trim();
        List<Package> packageList = new List<Package>();

        try
        {
            WtSqlSelect sqlSelect = new WtSqlSelect();
            sqlSelect.MaxRows = 1000;
            sqlSelect.AddFromTable(WtPackage.ObjectName);
            sqlSelect.AddSelectColumn(WtPackage.ObjectName + '.' + WtPackage.DBField.PackageId);
            sqlSelect.AddSelectColumn(WtPackage.ObjectName + '.' + WtPackage.DBField.TrackNumber);
            sqlSelect.AddSelectColumn(WtPackage.ObjectName + '.' + WtPackage.DBField.RecipientId);
            sqlSelect.AddSelectColumn(WtPackage.ObjectName + '.' + WtPackage.DBField.LocationId);
            sqlSelect.AddSelectColumn(WtPackage.ObjectName + '.' + WtPackage.DBField.RouteId);
            sqlSelect.AddSelectColumn(WtPackage.ObjectName + '.' + WtPackage.DBField.SiteId);
            sqlSelect.AddSelectColumn(WtPackage.ObjectName + '.' + WtPackage.DBField.PackageStatusId);
            sqlSelect.AddWhereCriteria(WtPackage.ObjectName + '.' + WtPackage.DBField.CompanyId, SqlOp.Equals, WtPpcUtility.UserLoggedOn.CompanyID);
            sqlSelect.AddWhereCriteria(WtPackage.ObjectName + '.' + WtPackage.DBField.RecordStatus, SqlOp.Equals, (int)EditStatus.Inserted);

            // Adds the transaction table as a second FROM source joined on package id, so results
            // are ordered by that transaction's date, newest first.
            if (bReceivedList)
            {
                sqlSelect.AddWhereCriteria(WtPackage.ObjectName + '.' + WtPackage.DBField.ProcessorId, SqlOp.Equals, WtPpcUtility.UserLoggedOn.UserID);
                sqlSelect.AddFromTable(WtTransaction.ObjectName);
                sqlSelect.AddWhereCriteria(WtPackage.ObjectName + '.' + WtPackage.DBField.PackageId + " = " + WtTransaction.ObjectName + '.' + WtTransaction.DBField.PackageId);
                sqlSelect.AddWhereCriteria(WtTransaction.ObjectName + '.' + WtTransaction.DBField.TransDate, SqlOp.GreaterThanEquals, DateTime.UtcNow.Date);
                sqlSelect.AddWhereCriteria(WtTransaction.ObjectName + '.' + WtTransaction.DBField.TransType, SqlOp.Equals, (int)PackageStatus.received);
                sqlSelect.SetOrderBy("trans_date desc");
            }

            if (sSearchTerm.Trim().Length > 0)
            {
                // Substring match on the track number. Single quotes are doubled so a term such as
                // O'Neil stays inside the SQL string literal.
                string sWhere = WtPackage.ObjectName + '.' + WtPackage.DBField.TrackNumber + " LIKE '%" + sSearchTerm.Replace("'", "''") + "%'";

                // Each of the following lookups turns the term into matching ids from another
                // table. Each non-empty list is joined with OR as an IN clause, so a package
                // matches if any of them matches.
                WtRecipientRules recRules = new WtRecipientRules(WtPpcUtility.UserLoggedOn.CompanyID);
                List<int> listRecipientIds = recRules.GetRecipientIdList(sSearchTerm);

                if (listRecipientIds.Count > 0)
                {
                    sWhere +=" OR "+WtPackage.ObjectName + '.' + WtPackage.DBField.RecipientId+" IN (" + string.Join(",", listRecipientIds.Select(id => id.ToString()).ToArray()) + ")";
                }

                WtRouteRules routeRules = new WtRouteRules(WtPpcUtility.UserLoggedOn.CompanyID);
                List<int> listRouteIds = routeRules.GetRouteIdList(sSearchTerm);

                if (listRouteIds.Count > 0)
                {
                    sWhere +=" OR "+WtPackage.ObjectName + '.' + WtPackage.DBField.RouteId+" IN (" + string.Join(",", listRouteIds.Select(id => id.ToString()).ToArray()) + ")";
                }
                WtLocationRules locationRules = new Rules.WtLocationRules(WtPpcUtility.UserLoggedOn.CompanyID);
                List<int> listSiteIds = locationRules.GetSiteIdList(sSearchTerm);

                if (listSiteIds.Count > 0)
                {
                    sWhere +=" OR "+WtPackage.ObjectName + '.' + WtPackage.DBField.SiteId+" IN (" + string.Join(",", listSiteIds.Select(id => id.ToString()).ToArray()) + ")";
                }

                List<int> listLocationIds = locationRules.GetLocationIdList(sSearchTerm);
                if (listLocationIds.Count > 0)
                {
                    sWhere +=" OR "+WtPackage.ObjectName + '.' + WtPackage.DBField.LocationId+" IN (" + string.Join(",", listLocationIds.Select(id => id.ToString()).ToArray()) + ")";
                }

                // Status matching compares the whole term with the localized status labels, so
                // only an exact label, in any letter case, selects a status.
                List<int> listStatusIds = GetStatusIdList(sSearchTerm);
                if (listStatusIds.Count > 0)
                {
                    sWhere += " OR " + WtPackage.ObjectName + '.' + WtPackage.DBField.PackageStatusId + " IN (" + string.Join(",", listStatusIds.Select(id => id.ToString()).ToArray()) + ")";
                }

                if (sWhere != string.Empty)
                {
                    // The parentheses keep the OR chain from mixing with the criteria already
                    // added, so company, record status and the received-list filters still apply
                    // to every alternative.
                    sqlSelect.AddWhereCriteria("( " + sWhere + " )");
                }
            }

            WtSqlResults sqlResults = sqlSelect.ExecuteSql(WtPpcUtility.cnTr);

            List<int> recipientIds = new List<int>();
            List<int> locationIds = new List<int>();
            List<int> siteIds = new List<int>();
            List<int> routeIds = new List<int>();

            // Each row becomes a Package with its status label. The four id columns are also
            // collected so the name lookups below run as one query per table rather than one per
            // package.
            for (int i = 0; i < sqlResults.RowCount; i++)
            {
                packageList.Add(new Package()
                {
                    PackageId = sqlResults.GetValueAsInt(WtPackage.DBField.PackageId, i),
                    TrackNumber = sqlResults.GetValueAsString(WtPackage.DBField.TrackNumber, i),
                    RecipientId = sqlResults.GetValueAsInt(WtPackage.DBField.RecipientId, i),
                    SiteId = sqlResults.GetValueAsInt(WtPackage.DBField.SiteId, i),
                    LocationId = sqlResults.GetValueAsInt(WtPackage.DBField.LocationId, i),
                    RouteId = sqlResults.GetValueAsInt(WtPackage.DBField.RouteId, i),
                    PackageStatus = GetPackageStatus(sqlResults.GetValueAsInt(WtPackage.DBField.PackageStatusId, i))
                });

                recipientIds.Add(sqlResults.GetValueAsInt(WtPackage.DBField.RecipientId, i));
                locationIds.Add(sqlResults.GetValueAsInt(WtPackage.DBField.LocationId, i));
                siteIds.Add(sqlResults.GetValueAsInt(WtPackage.DBField.SiteId, i));
                routeIds.Add(sqlResults.GetValueAsInt(WtPackage.DBField.RouteId, i));
            }

            // Carrier names are not filled here. LoadPackage calls AddCarrierData separately.
            AddRecipientData(packageList, recipientIds);                   
            AddLocationData(packageList, locationIds);
            AddSiteData(packageList, siteIds);
            AddRouteData(packageList, routeIds);
        }
        catch(Exception ex)
        {
            PelmeviaLogger.Log(WtLogLevel.error, "WtPackageRules.SearchPackages(): " + ex.ToString());
        }

        return packageList;
    }      

    /// <summary>
    /// Maps a search term to status ids by exact, case-insensitive comparison with the localized
    /// labels. For example, if the enroute label reads "En Route", the term "en route" gives [200]
    /// and "route" gives an empty list.
    /// </summary>
    private List<int> GetStatusIdList(string sSearchTerm)
    {
        List<int> statusIdList = new List<int>();

        if (sSearchTerm.ToLower() == FieldNamesCache.GetFieldName(Field.receive).ToLower())
        {
            statusIdList.Add(100);
        }
        if (sSearchTerm.ToLower() == FieldNamesCache.GetFieldName(Field.enroute).ToLower())
        {
            statusIdList.Add(200);
        }
        if (sSearchTerm.ToLower() == FieldNamesCache.GetFieldName(Field.hold).ToLower())
        {
            statusIdList.Add(300);
        }
        if (sSearchTerm.ToLower() == FieldNamesCache.GetFieldName(Field.deliver).ToLower())
        {
            statusIdList.Add(400);
        }

        return statusIdList;
    }

    /// <summary>
    /// Copies first and last names onto every package whose RecipientId matches a fetched recipient
    /// row. Packages whose recipient is not found keep their names unchanged.
    /// </summary>
    private void AddRecipientData(List<Package> data, List<int> recipientIds)
    {
        // Duplicate ids are removed first, so ten packages for two recipients produce an IN list
        // of two ids.
        recipientIds = recipientIds.Select(p => p).Distinct().ToList();

        if (recipientIds.Count > 0)
        {
            WtSqlResults sqlResults = GetSQLResults(WtRecipient.ObjectName, recipientIds);
            for (int iRow = 0; iRow < sqlResults.RowCount; iRow++)
            {
                int recipientId = sqlResults.GetValueAsInt(WtRecipient.DBField.RecipientId, iRow);
                string firstName = sqlResults.GetValueAsString(WtRecipient.DBField.FirstName, iRow);
                string lastName = sqlResults.GetValueAsString(WtRecipient.DBField.LastName, iRow);
                data.Where(p => p.RecipientId == recipientId).ToList()
                    .ForEach((p) =>
                    {
                        p.FirstName = firstName;
                        p.LastName = lastName;
                    });
            }
        }
    }

    /// <summary>
    /// Sets each package's Location to the location code of its LocationId. Unmatched packages are
    /// left unchanged.
    /// </summary>
    private void AddLocationData(List<Package> data, List<int> locationIds)
    {
        locationIds = locationIds.Select(p => p).Distinct().ToList();

        if (locationIds.Count > 0)
        {
            WtSqlResults sqlResults = GetSQLResults(WtLocation.ObjectName, locationIds);
            for (int iRow = 0; iRow < sqlResults.RowCount; iRow++)
            {
                int locationId = sqlResults.GetValueAsInt(WtLocation.DBField.LocationId, iRow);
                string code = sqlResults.GetValueAsString(WtLocation.DBField.Code, iRow);
                data.Where(p => p.LocationId == locationId).ToList()
                    .ForEach((p) => p.Location = code);
            }
        }
    }

    /// <summary>
    /// Sets each package's Carrier to the carrier_name of its CarrierId. Unmatched packages are
    /// left unchanged.
    /// </summary>
    private void AddCarrierData(List<Package> data, List<int> carrierIds)
    {
        carrierIds = carrierIds.Select(p => p).Distinct().ToList();

        if (carrierIds.Count > 0)
        {
            WtSqlResults sqlResults = GetSQLResults(WtCarrier.ObjectName, carrierIds);
            for (int iRow = 0; iRow < sqlResults.RowCount; iRow++)
            {
                int locationId = sqlResults.GetValueAsInt(WtCarrier.DBField.CarrierId, iRow);
                string code = sqlResults.GetValueAsString("carrier_name", iRow);
                data.Where(p => p.CarrierId == locationId).ToList()
                    .ForEach((p) => p.Carrier = code);
            }
        }
    }

    /// <summary>
    /// Sets each package's Site to the site name of its SiteId. Unmatched packages are left
    /// unchanged.
    /// </summary>
    private void AddSiteData(List<Package> data, List<int> siteIds)
    {
        siteIds = siteIds.Select(p => p).Distinct().ToList();

        if (siteIds.Count > 0)
        {
            WtSqlResults sqlResults = GetSQLResults(WtSite.ObjectName, siteIds);
            for (int iRow = 0; iRow < sqlResults.RowCount; iRow++)
            {
                int siteId = sqlResults.GetValueAsInt(WtSite.DBField.SiteId, iRow);
                string siteName = sqlResults.GetValueAsString(WtSite.DBField.SiteName, iRow);
                data.Where(p => p.SiteId == siteId).ToList()
                    .ForEach((p) => p.Site = siteName);
            }
            
        }
    }

    /// <summary>
    /// Sets each package's Route to the route name of its RouteId. Unmatched packages are left
    /// unchanged.
    /// </summary>
    private void AddRouteData(List<Package> data, List<int> routeIds)
    {
        routeIds = routeIds.Select(p => p).Distinct().ToList();
       if (routeIds.Count > 0)
        {
            WtSqlResults sqlResults = GetSQLResults(WtRoute.ObjectName, routeIds);
            for (int iRow = 0; iRow < sqlResults.RowCount; iRow++)
            {
                int routeId = sqlResults.GetValueAsInt(WtRoute.DBField.RouteId, iRow);
                string route = sqlResults.GetValueAsString(WtRoute.DBField.RouteName, iRow);
                data.Where(p => p.RouteId == routeId).ToList()
                    .ForEach((p) => p.Route = route);
            }
        }
    }    

    /// <summary>
    /// Builds one IN query for the id and name columns of the given table, capped at 1000 rows. If
    /// more ids are asked for, the packages past the cap get no names. A table name not listed in
    /// the switch adds no columns or id filter, only the company and status criteria.
    /// </summary>
    private WtSqlResults GetSQLResults(string table, List<int> ids)
    {
        WtSqlSelect sqlSelect = new WtSqlSelect();
        sqlSelect.MaxRows = 1000;
        sqlSelect.AddFromTable(table);

        // Site, carrier, location and route are read from cnData. The recipient case switches to
        // cnTr below.
        SqlCeConnection conn = WtPpcUtility.cnData;

        switch (table)
        {
            case WtRecipient.ObjectName:
                sqlSelect.AddSelectColumn(WtRecipient.DBField.RecipientId);
                sqlSelect.AddSelectColumn(WtRecipient.DBField.FirstName);
                sqlSelect.AddSelectColumn(WtRecipient.DBField.LastName);
                sqlSelect.AddWhereCriteria(WtRecipient.DBField.RecipientId, SqlOp.In, "(" + String.Join(",", ids.Select(id => id.ToString()).ToArray()) + ")", false);
                conn = WtPpcUtility.cnTr;
                break;
            case WtSite.ObjectName:
                sqlSelect.AddSelectColumn(WtSite.DBField.SiteName);
                sqlSelect.AddSelectColumn(WtSite.DBField.SiteId);
                sqlSelect.AddWhereCriteria(WtSite.DBField.SiteId, SqlOp.In, "(" + String.Join(",", ids.Select(id => id.ToString()).ToArray()) + ")", false);
                break;
            case WtCarrier.ObjectName:
                sqlSelect.AddSelectColumn("carrier_name");
                sqlSelect.AddSelectColumn(WtCarrier.DBField.CarrierId);
                sqlSelect.AddWhereCriteria(WtCarrier.DBField.CarrierId, SqlOp.In, "(" + String.Join(",", ids.Select(id => id.ToString()).ToArray()) + ")", false);
                break;
            case WtLocation.ObjectName:
                sqlSelect.AddSelectColumn(WtLocation.DBField.Code);
                sqlSelect.AddSelectColumn(WtLocation.DBField.LocationId);
                sqlSelect.AddWhereCriteria(WtLocation.DBField.LocationId, SqlOp.In, "(" + String.Join(",", ids.Select(id => id.ToString()).ToArray()) + ")", false);
                break;
            case WtRoute.ObjectName:
                sqlSelect.AddSelectColumn(WtRoute.DBField.RouteName);
                sqlSelect.AddSelectColumn(WtRoute.DBField.RouteId);
                sqlSelect.AddWhereCriteria(WtRoute.DBField.RouteId, SqlOp.In, "(" + String.Join(",", ids.Select(id => id.ToString()).ToArray()) + ")", false);
                break;
        }
        
        // The recipient column names are used for every table, so each table is expected to have
        // company and record status columns with the same names.
        sqlSelect.AddWhereCriteria(WtRecipient.DBField.CompanyId, SqlOp.Equals, WtPpcUtility.UserLoggedOn.CompanyID);
        sqlSelect.AddWhereCriteria(WtRecipient.DBField.RecordStatus, SqlOp.Equals, (int)EditStatus.Inserted);

        return sqlSelect.ExecuteSql(conn);
    }

    /// <summary>
    /// Turns a status id into its localized label. carrierupdate gives the fixed text "Updated",
    /// and any other id gives an empty string.
    /// </summary>
    private string GetPackageStatus(int packageStatusId)
    {
        if (packageStatusId == (int)PackageStatus.received)
        {
            return FieldNamesCache.GetFieldName(Field.receive);
        }
        else if (packageStatusId == (int)PackageStatus.enroute)
        {
            return FieldNamesCache.GetFieldName(Field.enroute);
        }
        else if (packageStatusId == (int)PackageStatus.hold)
        {
            return FieldNamesCache.GetFieldName(Field.hold);
        }
        else if (packageStatusId == (int)PackageStatus.delivered)
        {
            return FieldNamesCache.GetFieldName(Field.deliver);
        }
        else if (packageStatusId == (int)PackageStatus.carrierupdate)
        {
            return "Updated";
        }

        return string.Empty;
    }
    
    
    /// <summary>
    /// Returns the ids of live packages of this company whose track number is in the list. It also
    /// removes each found track number from the caller's ArrayList, so afterwards the list holds
    /// only numbers with no package. An empty list skips the query, and ids come back in query
    /// order, not input order.
    /// </summary>
    public List<int> GetPackageIdFromTrackNumber(ArrayList listTrackingNumbers)
    {
      List<int> packageIdList = new List<int>();

      try
      {
        if (listTrackingNumbers.Count > 0)
        {
          WtSqlSelect sqlSelect = new WtSqlSelect();
          sqlSelect.AddFromTable(WtPackage.ObjectName);
          sqlSelect.AddSelectColumn(WtPackage.DBField.PackageId);
          sqlSelect.AddSelectColumn(WtPackage.DBField.TrackNumber);
          sqlSelect.AddWhereCriteria(WtPackage.DBField.CompanyId, SqlOp.Equals, m_nCompanyId);
          sqlSelect.AddWhereCriteria(WtPackage.DBField.RecordStatus, SqlOp.Equals, (int)EditStatus.Inserted);
          // Passing true here, unlike the integer IN lists elsewhere, is used for the string track
          // numbers from the ArrayList.
          sqlSelect.AddWhereCriteria(WtPackage.DBField.TrackNumber, SqlOp.In, listTrackingNumbers, true);
          WtSqlResults sqlResults = sqlSelect.ExecuteSql(WtPpcUtility.cnTr);
          for (int i = 0; i < sqlResults.RowCount; ++i)
          {
            // Column 0 is the package id and column 1 is the track number, in the order they were
            // selected above.
            packageIdList.Add(sqlResults.GetValueAsInt(0, i));
            listTrackingNumbers.Remove(sqlResults.GetValueAsString(1, i));
          }
        }
      }
      catch (Exception ex)
      {
        PelmeviaLogger.Log(WtLogLevel.error, "WtPackageRules.GetPackageIdFromTrackNumber(): " + ex.ToString());
      }

      return packageIdList;
    }

    /// <summary>
    /// Looks up a live package by exact track number. It returns Id 0 unless exactly one row
    /// matches. For a single match it returns the package id and the recipient's name as "first
    /// last" with the ends trimmed.
    /// </summary>
    public WtDualObject ValidatePackageAndGetRecipient(string sTrackingNumber)
    {
      WtDualObject dualObject = new WtDualObject();
      dualObject.Id = 0;

      try
      {
        WtSqlSelect sqlSelect = new WtSqlSelect();
        sqlSelect.AddFromTable(string.Format("{0} LEFT OUTER JOIN {1} ON {0}.{2} = {1}.{2} AND {1}.{3} = {4} AND {1}.{5} = {6}",
                                               WtPackage.ObjectName,
                                               WtRecipient.ObjectName,
                                               WtPackage.DBField.RecipientId,
                                               WtRecipient.DBField.RecordStatus,
                                               (int)EditStatus.Inserted,
                                               WtRecipient.DBField.CompanyId,
                                               m_nCompanyId
                                               )
                              );
        // Two rows are enough to tell a unique track number from a duplicated one without reading
        // every match.
        sqlSelect.MaxRows = 2; 
        sqlSelect.AddSelectColumn(WtPackage.DBField.PackageId);
        sqlSelect.AddSelectColumn(WtRecipient.DBField.FirstName);
        sqlSelect.AddSelectColumn(WtRecipient.DBField.LastName);
        sqlSelect.AddWhereCriteria(WtPackage.DBField.TrackNumber, SqlOp.Equals, sTrackingNumber);
        sqlSelect.AddWhereCriteria(WtPackage.ObjectName +'.'+ WtPackage.DBField.RecordStatus, SqlOp.Equals, (int)EditStatus.Inserted);
        sqlSelect.AddWhereCriteria(WtPackage.ObjectName +'.'+ WtPackage.DBField.CompanyId, SqlOp.Equals, m_nCompanyId);
        WtSqlResults sqlResults = sqlSelect.ExecuteSql(WtPpcUtility.cnTr);
        
        if (sqlResults.RowCount == 1) 
        {
          // package exists. get recipient
          dualObject.Id = sqlResults.GetValueAsInt(0, 0);
          if (dualObject.Id != 0)
          {
            // With the LEFT OUTER JOIN a package without a live recipient still gives one row. Its
            // name parts then make the trimmed name empty, as long as missing values read back as
            // empty strings.
            dualObject.Name = ( sqlResults.GetValueAsString(1, 0) + " " + sqlResults.GetValueAsString(2, 0) ).Trim();
          }
        }
        else
        {
        // Zero or several matches are logged at info level with the track number, and Id stays 0.
        PelmeviaLogger.Log(WtLogLevel.info, "ValidatePackageAndGetRecipient(): row count: " + sqlResults.RowCount + " trk #: '" + sTrackingNumber + "'");
        }
      }
      catch(Exception ex)
      {
        PelmeviaLogger.Log(WtLogLevel.error, "WtPackageRules.ValidatePackageAndGetRecipient(): " + ex.ToString());
      }

      return dualObject;
   }

    /// <summary>
    /// Returns the id and "first last" name of a package's recipient through an inner join. Id is
    /// the recipient id, not the package id. It returns an empty WtDualObject when the package is
    /// missing, has no live recipient, or on an exception.
    /// </summary>
    public WtDualObject GetPackageRecipient(int nPackageId)
    {
      try
      {
        WtSqlSelect sqlSelect = new WtSqlSelect();
        sqlSelect.AddFromTable(WtPackage.ObjectName);
        sqlSelect.AddFromTable(WtRecipient.ObjectName);
        sqlSelect.MaxRows = 2; 
        sqlSelect.AddSelectColumn(WtRecipient.ObjectName +'.'+ WtRecipient.DBField.RecipientId);
        sqlSelect.AddSelectColumn(WtRecipient.DBField.FirstName);
        sqlSelect.AddSelectColumn(WtRecipient.DBField.LastName);
        sqlSelect.AddWhereCriteria(WtPackage.ObjectName + '.' + WtPackage.DBField.RecipientId + " = " + WtRecipient.ObjectName + '.' + WtRecipient.DBField.RecipientId);
        sqlSelect.AddWhereCriteria(WtPackage.DBField.PackageId, SqlOp.Equals, nPackageId);
        sqlSelect.AddWhereCriteria(WtPackage.ObjectName +'.'+ WtPackage.DBField.RecordStatus, SqlOp.Equals, (int)EditStatus.Inserted);
        sqlSelect.AddWhereCriteria(WtRecipient.ObjectName +'.'+ WtPackage.DBField.RecordStatus, SqlOp.Equals, (int)EditStatus.Inserted);
        sqlSelect.AddWhereCriteria(WtPackage.ObjectName +'.'+ WtPackage.DBField.CompanyId, SqlOp.Equals, m_nCompanyId);
        sqlSelect.AddWhereCriteria(WtRecipient.ObjectName +'.'+ WtPackage.DBField.CompanyId, SqlOp.Equals, m_nCompanyId);

        WtSqlResults sqlResults = sqlSelect.ExecuteSql(WtPpcUtility.cnTr);
        if (sqlResults.RowCount == 1)
        {
          return new WtDualObject()
          {
            Id = sqlResults.GetValueAsInt(0, 0),
            Name = (sqlResults.GetValueAsString(1, 0) + " " + sqlResults.GetValueAsString(2, 0)).Trim()
          };
        }
      }
      catch(Exception ex)
      {
        PelmeviaLogger.Log(WtLogLevel.error, "WtPackageRules.GetPackageRecipient(): " + ex.ToString());
      }

      return new WtDualObject();
    }

    /// <summary>
    /// Lists the other live packages of a recipient in a given status, leaving out nPackageId. Each
    /// entry carries the package id as Id and the track number as Name. The list is empty when
    /// there are none or on an exception.
    /// </summary>
    public List<WtDualObject> DoesRecipientHaveAnyMorePackages(int nRecipientId, int nPackageId, PackageStatus status)
    {
      try
      {
        WtSqlSelect sqlSelect = new WtSqlSelect();
        sqlSelect.AddFromTable(WtPackage.ObjectName);
        sqlSelect.AddFromTable(WtRecipient.ObjectName);
        sqlSelect.AddSelectColumn(WtPackage.DBField.PackageId);
        sqlSelect.AddSelectColumn(WtPackage.DBField.TrackNumber);
        // The join to the recipient table makes a package count only when its recipient row is
        // live and belongs to this company.
        sqlSelect.AddWhereCriteria(WtPackage.ObjectName + '.' + WtPackage.DBField.RecipientId + " = " + WtRecipient.ObjectName + '.' + WtRecipient.DBField.RecipientId);
        sqlSelect.AddWhereCriteria(WtPackage.ObjectName + '.' + WtPackage.DBField.RecipientId, SqlOp.Equals, nRecipientId);
        sqlSelect.AddWhereCriteria(WtPackage.DBField.PackageStatusId, SqlOp.Equals, (int)status);
        sqlSelect.AddWhereCriteria(WtPackage.DBField.PackageId, SqlOp.NotEquals, nPackageId);
        sqlSelect.AddWhereCriteria(WtPackage.ObjectName +'.'+ WtPackage.DBField.RecordStatus, SqlOp.Equals, (int)EditStatus.Inserted);
        sqlSelect.AddWhereCriteria(WtRecipient.ObjectName +'.'+ WtPackage.DBField.RecordStatus, SqlOp.Equals, (int)EditStatus.Inserted);
        sqlSelect.AddWhereCriteria(WtPackage.ObjectName +'.'+ WtPackage.DBField.CompanyId, SqlOp.Equals, m_nCompanyId);
        sqlSelect.AddWhereCriteria(WtRecipient.ObjectName +'.'+ WtPackage.DBField.CompanyId, SqlOp.Equals, m_nCompanyId);

        WtSqlResults sqlResults = sqlSelect.ExecuteSql(WtPpcUtility.cnTr);

        List<WtDualObject> dualObjectList = new List<WtDualObject>();
        for (int i = 0; i < sqlResults.RowCount; i++)
        {
          dualObjectList.Add(new WtDualObject() { Id = sqlResults.GetValueAsInt(WtPackage.DBField.PackageId, i), Name = sqlResults.GetValueAsString(WtPackage.DBField.TrackNumber, i) });
        }
        return dualObjectList;

      }
      catch(Exception ex)
      {
        PelmeviaLogger.Log(WtLogLevel.error, "WtPackageRules.DoesRecipientHaveAnyMorePackages(): " + ex.ToString());
      }

      return new List<WtDualObject>();
    }

    /// <summary>
    /// Returns a three-digit counter kept in the company options row on cnData and advances the
    /// stored value by one. The value wraps from 999 to 0 and out-of-range values are reset. For
    /// example, stored 41 returns "041" and stores 42, stored 999 returns "999" and stores 0, and
    /// stored 1200 is treated as 0, so it returns "000" and stores 1.
    /// </summary>
    private string GetNextSerializedNumber()
    {
      try
      {
        int nBase = 0;
        string sNumber = "";

        WtCompanyOptions companyOptions = new WtCompanyOptions();
        companyOptions.AddKeyField(WtCompanyOptions.DBField.CompanyId);
        companyOptions.CompanyId = m_nCompanyId;

        // With no options row for the company nothing is stored, and nBase stays 0, so the result
        // is "000".
        if (companyOptions.Retrieve(WtPpcUtility.cnData))
        {
          nBase = companyOptions.SerializedNumber;

          if( nBase >= 1000 || nBase < 0 )
          {
            nBase = 0;
          }

          // A fresh object is used for the write, so the update is built only from the company key
          // and the new counter value rather than from the whole row just read.
          companyOptions = new WtCompanyOptions();
          companyOptions.AddKeyField(WtCompanyOptions.DBField.CompanyId);
          companyOptions.CompanyId = m_nCompanyId;
          companyOptions.SerializedNumber = (nBase + 1 >= 1000) ? 0 : nBase + 1;
          companyOptions.Update(WtPpcUtility.cnData);
        }

        // Left-pads to three digits: 7 becomes "007", 42 becomes "042", and 512 stays "512".
        if (nBase <= 9)
        {
          sNumber = "00" + nBase;
        }
        else if (nBase <= 99)
        {
          sNumber = "0" + nBase;
        }
        else
        {
          sNumber = "" + nBase;
        }

        return sNumber;
      }
      catch (Exception ex)
      {
        Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.error, ex.ToString());
      }
      // An exception also yields "000", so duplicate serials are possible after a failure.
      return "000";
    }

    /// <summary>
    /// Builds a track number from the logged-on user's id, ten digits of the current UTC month,
    /// day, hour, minute and second, and the three-digit serial. For example, user 12 gives 2 + 10
    /// + 3 = 15 characters, well within the 50 that IsTrackNumberValid allows. It returns an empty
    /// string on an exception.
    /// </summary>
    public string GetGeneratedTrackingNumber()
    {
      try 
      {
        string sTrackNumber = "";

        sTrackNumber += WtPpcUtility.UserLoggedOn.UserID;
        sTrackNumber += DateTime.UtcNow.ToString("MMddHHmmss");
        sTrackNumber += GetNextSerializedNumber();

        return sTrackNumber;
      }
      catch(Exception ex)
      {
        Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.error, ex.ToString());
      }

      return String.Empty;
    }

    #endregion
  }
}
