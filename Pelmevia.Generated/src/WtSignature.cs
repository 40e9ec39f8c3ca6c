/*
 * Maps rows of the signature table onto WtSignature objects. The constructor registers the table
 * name and each column with a WtDbType code. Every property reads or writes one registered column
 * through the base class's typed helpers, keyed by the same cn constant. Retrieval asks this
 * instance for its SQL through GetRetrieveSql and runs it through WtDbConnectionMgr. PopulateArray
 * then builds a fresh WtSignature for each result row, and Clone builds a new instance before
 * CopyFields fills it.
 */
namespace Pelmevia.Generated
{
    using System.Data.SqlTypes;
    using System.Data.SqlServerCe;

    using Pelmevia.DataAccess;
    using Pelmevia.DataAccess.SqlCe;

    public class WtSignature : WtTableObject
    {
        /// <summary>
        /// Passed to SetTableName, while the cn constants below name the columns. Each constant is
        /// used both in AddField and in its property, so the two stay in step.
        /// </summary>
        public const string dbTableName = "signature";

        public const string cnSignature = "signature";
        public const string cnSignedBy = "signed_by";
        public const string cnRecordStatus = "record_status";
        public const string cnCompanyId = "company_id";
        public const string cnRowId = "row_id";
        public const string cnEditStatus = "edit_status";
        public const string cnSignatureId = "signature_id";
        public const string cnProcessed = "processed";

        public WtSignature() : base()
        {
            SetTableName(dbTableName);
            SetIdentity(false);

            // The signature column is registered as a Blob and comes back as byte[] through
            // GetFieldValueAsByteArray. Adding a column takes a new constant, an AddField call
            // here and a property that uses the same constant.
            AddField(cnSignature, (int)WtDbType.Blob, false);
            AddField(cnSignedBy, (int)WtDbType.VarChar, false);
            AddField(cnRecordStatus, (int)WtDbType.Int, false);
            AddField(cnCompanyId, (int)WtDbType.Int, false);
            AddField(cnRowId, (int)WtDbType.VarChar, false);
            AddField(cnEditStatus, (int)WtDbType.Int, false);
            AddField(cnSignatureId, (int)WtDbType.Int, false);
            // processed is registered as VarChar, so the Processed property is a string rather
            // than a bool.
            AddField(cnProcessed, (int)WtDbType.VarChar, false);
        }

        public byte[] Signature
        {
            get { return GetFieldValueAsByteArray(cnSignature); }
            set { SetFieldValue(cnSignature, value); }
        }

        public string SignedBy
        {
            get { return GetFieldValueAsString(cnSignedBy); }
            set { SetFieldValue(cnSignedBy, value); }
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

        public int SignatureId
        {
            get { return GetFieldValueAsInt(cnSignatureId); }
            set { SetFieldValue(cnSignatureId, value); }
        }

        public string Processed
        {
            get { return GetFieldValueAsString(cnProcessed); }
            set { SetFieldValue(cnProcessed, value); }
        }

        public WtSignature[] RetrieveArray()
        {
            // The result of GetRetrieveSql is cast to WtSqlBase, so any other type throws
            // InvalidCastException before the SQL runs. A result with zero rows yields an empty
            // array, not null.
            return PopulateArray(WtDbConnectionMgr.ExecuteSql((WtSqlBase)GetRetrieveSql()));
        }

        public WtSignature[] RetrieveArray(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
        {
            return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, (WtSqlBase)GetRetrieveSql()));
        }

        public static WtSignature PopulateObject(WtSqlResults sqlResults, int nRow)
        {
            WtSignature dbObj = new WtSignature();
            dbObj.Populate(sqlResults, nRow);

            return dbObj;
        }

        public static WtSignature[] PopulateArray(WtSqlResults sqlResults)
        {
            // For example, a RowCount of 3 gives an array of length 3. Slots 0 to 2 each get a new
            // object filled from the row with the same index.
            WtSignature[] arrObj = new WtSignature[sqlResults.RowCount];
            for (int i=0; i < sqlResults.RowCount; i++)
            {
                arrObj[i] = new WtSignature();
                arrObj[i].Populate(sqlResults, i);
            }

            return arrObj;
        }

        public WtSignature Clone()
        {
            WtSignature dbCopy = new WtSignature();
            CopyFields(dbCopy);
			
            return dbCopy;
        }
    }
}
