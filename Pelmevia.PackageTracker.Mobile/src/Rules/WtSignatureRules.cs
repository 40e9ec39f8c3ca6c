/*
 * Stores, promotes and reads signature rows for one company in the handheld's local database. A
 * captured image is first saved as a temp row by InsertTempSignature; InsertSignature later turns
 * that temp row into an active row marked ready for upload or, with no image, creates an active
 * row holding only the signer's name. RemoveTempSignatures deletes leftover temp rows.
 * DoesTransactionHaveSignature and GetSignature read links and image bytes back, and every method
 * logs exceptions and reports failure through its return value instead of throwing.
 */
namespace Pelmevia.PackageTracker.Mobile.Rules
{
    using System;
    using System.Data.SqlServerCe;

    using Pelmevia.DataAccess.SqlCe;
    using Pelmevia.Generated;
    using Pelmevia.PackageTracker.Mobile.Utility;
    using Pelmevia.Utility;

    public class WtSignatureRules
    {
        /// <summary>
        /// Set once by the constructor and used as the company filter or value by every method
        /// except RemoveTempSignatures.
        /// </summary>
        private int m_nCompanyId;

        public WtSignatureRules(int nCompanyId)
        {
            m_nCompanyId = nCompanyId;
        }

        /// <summary>
        /// Returns 0 on success and -1 after logging an exception; the new id is not handed back,
        /// so the row is found again later only by its temp status and company. It runs with no
        /// transaction.
        /// </summary>
        public int InsertTempSignature(byte[] imgBytes)
        {
            try
            {
                WtSqlInsert sqlIns = new WtSqlInsert();
                sqlIns.SetTableName("signature");
                sqlIns.AddColumnValue("signature_id", Global.GetNewId("signature"));
                sqlIns.AddBinaryColumnValue("signature", imgBytes);
                sqlIns.AddColumnValue("record_status", (int)WtRecordStatus.WtRecordStatusTypes.TemplateTemp);
                sqlIns.AddColumnValue("company_id", m_nCompanyId);
                WtDbConnectionMgr.ExecuteSqlWithParameters(WtPpcUtility.cnTr, null, sqlIns.ToSqlString(), sqlIns.GetParmList());
                return 0;
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "InsertTempSignature(): " + ex.ToString());
                return -1;
            }
        }

        public void RemoveTempSignatures()
        {
            try
            {
                WtSignature sign = new WtSignature();
                // Only record_status is registered as a key field here, whereas the other lookups
                // also key on company_id.
                sign.AddKeyField("record_status");
                sign.RecordStatus = (int)WtRecordStatus.WtRecordStatusTypes.TemplateTemp;
                sign.CompanyId = WtPpcUtility.UserLoggedOn.CompanyID;
                sign.Delete(WtPpcUtility.cnTr, null);
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "RemoveTempSignutures(): " + ex.ToString());
            }
        }

        /// <summary>
        /// Returns 0 on success and -1 on an exception; nSignatureId stays 0 when there is neither
        /// a temp signature nor a name, e.g. no temp row and sSignedBy "" returns 0 with id 0.
        /// </summary>
        public int InsertSignature(string sSignedBy, SqlCeTransaction sqlTran, out int nSignatureId)
        {
            nSignatureId = 0;
            try
            {
                // find out if there is a temp signature
                WtSignature sign = new WtSignature();
                sign.AddKeyField("record_status");
                sign.RecordStatus = (int)WtRecordStatus.WtRecordStatusTypes.TemplateTemp;
                sign.AddKeyField("company_id");
                sign.CompanyId = m_nCompanyId;

                // The temp row is looked up inside the caller's transaction so it sees rows
                // written earlier in that transaction.
                if (sign.Retrieve(WtPpcUtility.cnTr, sqlTran))
                {   // found a temp signature then convert temp to active
                    // A fresh object keyed on signature_id and company_id makes the update target
                    // just the retrieved row rather than every temp row.
                    WtSignature sign2 = new WtSignature();
                    sign2.AddKeyField("signature_id");
                    sign2.SignatureId = sign.SignatureId;
                    sign2.AddKeyField("company_id");
                    sign2.CompanyId = m_nCompanyId;
                    sign2.RecordStatus = (int)WtRecordStatus.WtRecordStatusTypes.Active;
                    sign2.EditStatus = (int)WtEditStatus.WtEditStatusTypes.ReadyForUpload;
                    // A blank name does not set SignedBy on the row being promoted.
                    if (!string.IsNullOrEmpty(sSignedBy))
                    {
                        sign2.SignedBy = sSignedBy;
                    }

                    // Passing sqlTran ties the promotion to the caller's commit or rollback.
                    sign2.Update(WtPpcUtility.cnTr, sqlTran);
                    nSignatureId = sign2.SignatureId;
                }
                else if (!string.IsNullOrEmpty(sSignedBy))
                {
                    // no temp signature just sig name - so create an active signature with signed by
                    sign = new WtSignature();
                    sign.SignatureId = Global.GetNewId("signature");
                    sign.RecordStatus = (int)WtRecordStatus.WtRecordStatusTypes.Active;
                    sign.CompanyId = m_nCompanyId;
                    sign.SignedBy = sSignedBy;
                    sign.EditStatus = (int)WtEditStatus.WtEditStatusTypes.ReadyForUpload;
                    sign.Insert(WtPpcUtility.cnTr, sqlTran);
                    nSignatureId = sign.SignatureId;
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "InsertSignature(): " + ex.ToString());
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Does a transaction have a signature
        /// </summary>
        /// <returns>the signature id if one is found else zero </returns>
        public int DoesTransactionHaveSignature(int nTransactionId)
        {
            // Zero means either no active link was found or the lookup threw.
            int nSignatureId = 0;
            try
            {
                // find out if the transaction is linked to an active signature
                WtTransactionToSignature ts = new WtTransactionToSignature();
                // The link is matched by transaction and active status only, not by company.
                ts.AddKeyField("transaction_id");
                ts.AddKeyField("record_status");
                ts.TransactionId = nTransactionId;
                ts.RecordStatus = (int)WtRecordStatus.WtRecordStatusTypes.Active;

                if (ts.Retrieve(WtPpcUtility.cnTr, null))
                {   // found a signature id
                    nSignatureId = ts.SignatureId;
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, ex.ToString());
            }
            return nSignatureId;
        }

        /// <summary>
        /// Retrieve the specified signature
        /// </summary>
        /// <returns>an empty array when not found</returns>
        public byte[] GetSignature(int nSignatureId)
        {
            // Starting with an empty array makes a missing row and a logged exception both return
            // zero bytes.
            byte[] imgBytes = new byte[0];
            try
            {
                WtSignature sign = new WtSignature();
                sign.AddKeyField("signature_id");
                sign.AddKeyField("company_id");
                // Only active signatures are read, so a temp signature not yet promoted by
                // InsertSignature is not returned.
                sign.AddKeyField("record_status");
                sign.SignatureId = nSignatureId;
                sign.CompanyId = m_nCompanyId;
                sign.RecordStatus = (int)WtRecordStatus.WtRecordStatusTypes.Active;

                if (sign.Retrieve(WtPpcUtility.cnTr, null))
                {   // found a signature id
                    imgBytes = sign.Signature;
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, ex.ToString());
            }
            return imgBytes;
        }
    }
}
