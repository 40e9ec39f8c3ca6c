namespace Pelmevia.Generated
{
    using Pelmevia.DataAccess.SqlCe;
    using System.Data.SqlServerCe;
    
    
    /// <summary>
    /// Maps one row of package_picture, where the image is stored in the picture column as raw
    /// bytes next to its package and position.
    /// </summary>
    public class WtPackagePicture : WtTableObject
    {
        // variables to hold table name and column information
        public const string dbTableName = "package_picture";
        public const string ObjectName = dbTableName;
        /// <summary>The column names callers build SQL from.</summary>
        public static class DBField
        {
            public const string CompanyId = cnCompanyId;
            public const string EditStatus = cnEditStatus;
            public const string Filename = cnFilename;
            public const string PackageId = cnPackageId;
            public const string Picture = cnPicture;
            public const string PictureId = cnPictureId;
            public const string PicturePosition = cnPicturePosition;
            public const string RecordStatus = cnRecordStatus;
        }
        
        /// <summary>
        /// Column names used in SQL and as field keys. The row_id, edit_status and processed
        /// columns also appear on transaction_to_signature.
        /// </summary>
        public const string cnPictureId = "picture_id";
		public const string cnPicture = "picture";
		public const string cnPackageId = "package_id";
		public const string cnPicturePosition = "picture_position";
		public const string cnFilename = "filename";
		public const string cnRecordStatus = "record_status";
		public const string cnCompanyId = "company_id";
		public const string cnRowId = "row_id";
		public const string cnEditStatus = "edit_status";
		public const string cnProcessed = "processed";
		
        #region "Class Constructor/Destructor"
        /// <summary>
        /// Creates new Pelmevia.Generated.WtPackagePicture instance. 
        /// </summary>
        public WtPackagePicture()
        {
			SetTableName(dbTableName);
			SetIdentity(false);
			// Type codes follow the getters: 1 for int, 0 for string and 5 for the byte array in
			// picture.
			AddField(cnPictureId, 1, false);
			// Code 5 matches GetFieldValueAsByteArray; changing it without changing the getter
			// would break reading the image.
			AddField(cnPicture, 5, false);
			AddField(cnPackageId, 1, false);
			AddField(cnPicturePosition, 1, false);
			AddField(cnFilename, 0, false);
			AddField(cnRecordStatus, 1, false);
			AddField(cnCompanyId, 1, false);
			// The row_id and processed columns are strings, so they take code 0 even though they
			// sit beside int columns.
			AddField(cnRowId, 0, false);
			AddField(cnEditStatus, 1, false);
			AddField(cnProcessed, 0, false);
		}
 		#endregion
		#region "Public Properties"
		public int PictureId
		{
			get { return GetFieldValueAsInt(cnPictureId); }
			set { SetFieldValue(cnPictureId, value); }
		}

		public byte[] Picture
		{
			get { return GetFieldValueAsByteArray(cnPicture); }
			set { SetFieldValue(cnPicture, value); }
		}

		public int PackageId
		{
			get { return GetFieldValueAsInt(cnPackageId); }
			set { SetFieldValue(cnPackageId, value); }
		}

		public int PicturePosition
		{
			get { return GetFieldValueAsInt(cnPicturePosition); }
			set { SetFieldValue(cnPicturePosition, value); }
		}

		public string Filename
		{
			get { return GetFieldValueAsString(cnFilename); }
			set { SetFieldValue(cnFilename, value); }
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

		public string Processed
		{
			get { return GetFieldValueAsString(cnProcessed); }
			set { SetFieldValue(cnProcessed, value); }
		}

		#endregion
		#region "Data Tier Routines"
		/// <summary>
		/// Calls WtDbConnectionMgr.ExecuteSql with Retrieve Sql associated with this class.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtPackagePicture[]</returns>
		public WtPackagePicture[] RetrieveArray()
		{
			// Every retrieved row carries its picture bytes, so loading the whole table pulls all
			// the images into memory.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		/// <summary>
		/// Calls WtDbConnectionMgr.ExecuteSql with Retrieve Sql on the connection and transaction that are passed in.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtPackagePicture[]</returns>
		public WtPackagePicture[] RetrieveArray(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
		{
			// Reads on the caller's connection and transaction.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
		}

		/// <summary>
		/// Creates new instance populated with one row of sql query results. Static call so can be accessed outside object.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtPackagePicture</returns>
		public static WtPackagePicture PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtPackagePicture arrRetVal = new WtPackagePicture();
			arrRetVal.Populate(sqlResults, nRow);
			return arrRetVal;
		}

		/// <summary>
		/// Helper function which populates array with resultant rows. Static call so can be accessed outside object.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtPackagePicture[]</returns>
		public static WtPackagePicture[] PopulateArray(WtSqlResults sqlResults)
		{
			// The array is sized by RowCount, and index x holds row x.
			WtPackagePicture[] arrRetVal = new WtPackagePicture[sqlResults.RowCount];
			for (int x=0; x<sqlResults.RowCount; x++) {
				arrRetVal[x] = new WtPackagePicture();
				arrRetVal[x].Populate(sqlResults, x);
			}
			return arrRetVal;
		}

		/// <summary>
		/// Returns a populated duplicate of an existing object.
		/// </summary>
		/// <returns>Pelmevia.Generated.WtPackagePicture</returns>
		public WtPackagePicture Clone()
		{
			WtPackagePicture objNew = new WtPackagePicture();
			// The copy is made through CopyFields into a new object, which also covers the picture
			// field.
			CopyFields(objNew);
			return objNew;
		}
		#endregion
    }
}
