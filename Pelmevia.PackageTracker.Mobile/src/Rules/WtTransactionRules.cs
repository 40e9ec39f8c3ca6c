/*
 * Records package status changes (deliver, en route, hold) in the local database inside one SQL CE
 * transaction. The public Set methods all funnel into InsertTransactions. For a delivery it first
 * stores a signature, then it stores the note once. For each package it updates the package row,
 * inserts a transaction record through InsertTransaction and links that record to the signature
 * and note. Every step runs on the same SqlCeTransaction, which is committed only when the result
 * code is still 0 and rolled back otherwise.
 */
using System;
using System.Collections.Generic;

using System.Data.SqlServerCe;
using Pelmevia.Utility;
using Pelmevia.DataAccess;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;
using Pelmevia.Mobile.Utility;
using Pelmevia.PackageTracker.Mobile.Utility;
using Pelmevia.PackageTracker.Mobile.Common;

namespace Pelmevia.PackageTracker.Mobile.Rules
{
    public class WtTransactionRules
    {
        private int m_nCompanyId;

        public WtTransactionRules(int nCompanyId)
        {
            m_nCompanyId = nCompanyId;
        }

        /// <summary>
        /// Only deliveries carry a signer; the other two statuses pass an empty signer and skip the
        /// signature step.
        /// </summary>
        public int SetPackagesDelivered(List<WtDualObject> listPackages, string sNote, string sSignedBy)
        {
            return InsertTransactions(PackageStatus.Deliver, listPackages, sNote, sSignedBy);
        }

        public int SetPackagesEnroute(List<WtDualObject> listPackages, string sNote)
        {
            return InsertTransactions(PackageStatus.Enroute, listPackages, sNote);
        }

        public int SetPackagesToHold(List<WtDualObject> listPackages, string sNote)
        {
            return InsertTransactions(PackageStatus.Hold, listPackages, sNote);
        }

        /// <summary>
        /// Saves transactions
        /// </summary>
        /// <returns>-1 if error</returns>
        private int InsertTransactions(PackageStatus transType, List<WtDualObject> listPackages, string sNote)
        {
            return InsertTransactions(transType, listPackages, sNote, string.Empty);
        }

        /// <summary>
        /// Saves transactions
        /// </summary>
        /// <returns>-1 if error</returns>
        private int InsertTransactions(PackageStatus transType, List<WtDualObject> listPackages, string sNote, string sSignedBy)
        {
            // Every write below joins this transaction, so a failure for any package undoes the
            // updates already made for earlier ones.
            SqlCeTransaction sqlTrans = WtPpcUtility.cnTr.BeginTransaction();
            int nReturn = 0;
            try
            {
                // signature
                int signatureId = 0;
                if (transType == PackageStatus.Deliver)
                {
                    WtSignatureRules signatureRules = new WtSignatureRules(WtPpcUtility.UserLoggedOn.CompanyID);
                    // The signature insert's return value becomes the result code. Anything but 0
                    // skips the note and forces a rollback at the end, though only -1 stops the
                    // package loop early.
                    nReturn = signatureRules.InsertSignature(sSignedBy, sqlTrans, out signatureId);
                }

                // notes
                int noteId = 0;
                // A null or empty note adds no note row, which leaves noteId at 0 so no note links
                // are written.
                if (!string.IsNullOrEmpty(sNote) && nReturn == 0)
                {
                    WtNote wtNote = new WtNote();
                    wtNote.NoteId = Global.GetNewId("notes");
                    wtNote.CompanyId = m_nCompanyId;
                    wtNote.RecordStatus = 1;
                    wtNote.EditStatus = 2;
                    wtNote.NoteText = sNote;
                    wtNote.Insert(WtPpcUtility.cnTr, sqlTrans);
                    noteId = wtNote.NoteId;
                }

                //
                // packages
                //
                DateTime now = DateTime.UtcNow;
                // All packages share one timestamp and, when present, one signature row and one
                // note row, each linked per transaction.
                foreach (WtDualObject Package in listPackages)
                {
                    if (nReturn == -1)
                        break;

                    // update package
                    WtSqlUpdate updatePackage = new WtSqlUpdate();
                    updatePackage.SetTableName("package");
                    updatePackage.AddColumnValue("package_status_id", (int)transType);
                    updatePackage.AddColumnValue("date_updated", now);
                    updatePackage.AddColumnValue("edit_status", 1);
                    // The pair's Id selects the package row, and its Name is stored below as the
                    // tracking number.
                    updatePackage.AddWhereCriteria("package_id", "=", Package.Id);
                    updatePackage.AddWhereCriteria("company_id", "=", m_nCompanyId);
                    updatePackage.ExecuteSql(WtPpcUtility.cnTr, sqlTrans);

                    // record transaction (package status)
                    WtTransaction trans = new WtTransaction();
                    trans.PackageId = Package.Id;
                    trans.TrackNumber = Package.Name;
                    trans.TransDate = now;
                    trans.TransType = (int)transType;

                    // Save transaction
                    if (!InsertTransaction(trans, sqlTrans))
                    {
                        // The link rows for this package are still written before the next pass
                        // breaks out, and the final rollback discards them.
                        nReturn = -1;
                    }

                    // signature
                    if (signatureId != 0)
                    {
                        WtTransactionToSignature transToSig = new WtTransactionToSignature();
                        transToSig.TransactionId = trans.TransactionId;
                        transToSig.SignatureId = signatureId;
                        transToSig.CompanyId = m_nCompanyId;
                        transToSig.RecordStatus = 1;
                        transToSig.EditStatus = 2;
                        transToSig.Insert(WtPpcUtility.cnTr, sqlTrans);
                    }

                    // notes
                    if (noteId != 0)
                    {
                        WtTransactionToNote transToNote = new WtTransactionToNote();
                        transToNote.TransactionId = trans.TransactionId;
                        transToNote.NoteId = noteId;
                        transToNote.CompanyId = m_nCompanyId;
                        transToNote.RecordStatus = 1;
                        transToNote.EditStatus = 2;
                        transToNote.Insert(WtPpcUtility.cnTr, sqlTrans);
                    }
                }

                // A code of 0 means every step succeeded; any other code rolls back all package
                // updates, transactions and links.
                if (nReturn == 0)
                    sqlTrans.Commit();
                else
                    sqlTrans.Rollback();
            }
            catch (Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "WtTransactionRules.InsertTransactions(): " + e.ToString());
                // Any exception, including one from the link inserts, which have no return check,
                // undoes the whole batch and yields -1.
                sqlTrans.Rollback();
                nReturn = -1;
            }

            // return result (-1 = error)
            return nReturn;

        }

        /// <summary>
        /// Inserts transaction to database
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="sqlTrans"></param>
        /// <returns></returns>
        public bool InsertTransaction(WtTransaction trans, SqlCeTransaction sqlTrans)
        {
            try
            {
                // Save transaction
                trans.TransactionId = Global.GetNewId("transactions", sqlTrans);
                // entered device name and/or device id here.
                trans.RecordSource = Global.DeviceName;
                // The record source is the device name, with the device id in parentheses when one
                // exists, cut to 100 characters. For example, a 95-character name plus the id
                // "1234" gives 101 characters, trimmed to 100.
                if (Global.DeviceId.Length > 0)
                    trans.RecordSource += "(" + Global.DeviceId + ")";
                if (trans.RecordSource.Length > 100)
                    trans.RecordSource = trans.RecordSource.Substring(0, 100);
                trans.UserId = WtPpcUtility.UserLoggedOn.UserID;
                // User and company come from the logged-on user here, not from the company id
                // given to the constructor.
                trans.CompanyId = WtPpcUtility.UserLoggedOn.CompanyID;
                trans.RecordStatus = 1;
                trans.EditStatus = 2;
                trans.Insert(WtPpcUtility.cnTr, sqlTrans);
            }
            catch (Exception e)
            {
                // Failures are logged and reported as false, and rolling back is left to the
                // caller.
                PelmeviaLogger.Log(WtLogLevel.error, "WtTransactionRules.InsertTransacation(): " + e.ToString());
                return false;
            }

            return true;
        }
    }
}
