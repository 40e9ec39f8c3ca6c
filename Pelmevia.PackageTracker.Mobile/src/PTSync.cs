/*
 * Keeps the device's local SQL CE transaction database in step with a remote sync service and
 * downloads fresh database files from it. Init clears leftover XML files, builds a blocking
 * operation manager (opMan) for downloads and starts a queued sync engine (mobiSync) whose three
 * callbacks drive uploads. An upload starts when PushTransactions queues PUSH_TRAN. When it
 * starts, PTSyncOnOperationStarting writes an XML snapshot of rows whose edit_status is nonzero
 * and sends it as a file or a string. As each step completes, the next is queued: PROC_TRAN, then
 * GET_PROC_XML, whose reply resets those rows' edit_status to 0. GetData runs connect, fetch of
 * both temp .sdf files and a local file swap in order, and offers a CAB upgrade when the service
 * reports the version is too low. Every member that touches opMan or mobiSync needs Init to have
 * run first, and they share static state: the snapshot working state and
 * Global.IsTransactionSdfDirty.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Threading;
using System.Windows.Forms;
using Pelmevia.IPSyncMobile;
using Pelmevia.IPSyncMobile.IPSyncService;
using Pelmevia.PackageTracker.Mobile.Utility;
using Pelmevia.Utility;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.Resources;

namespace Pelmevia.PackageTracker.Mobile
{
    public class PTSync
    {
        /// <summary>
        /// Command codes placed on sync operations. LOCAL_REPLACEFILES is the only one registered
        /// with opMan through AddFunc, so that step runs on the device as ReplaceTempFiles.
        /// </summary>
        public enum PTCommands
        {
            LOCAL_REPLACEFILES = -100,

            GET_DATA = 1000,
            GET_TRAN = 1001,
            PUSH_TRAN = 1002,
            PROC_TRAN = 1003,
            GET_PROC_XML = 1004,
            PUSH_TRAN_STRING = 1005,
            GET_CAB_FILE = 2000,
        }

        /// <summary>
        /// Snapshot work sets this to TakingSnapshot and puts it back to Idle in a finally block.
        /// Unknown holds only until the first count or snapshot runs. OnMarkTransactionProcessed
        /// waits on it, and IsDirtyTransactionFile reads it.
        /// </summary>
        public enum PTSyncWorkingState
        {
            Unknown,
            Idle,
            TakingSnapshot
        }

        /// <summary>
        /// InstallCAB is returned only when the user accepted the upgrade prompt and the CAB
        /// download finished without errors.
        /// </summary>
        public enum GetDataResult
        {
            Success,
            Fail,
            InstallCAB
        }

        /// <summary>
        /// opMan runs blocking, ordered operation lists (downloads and the CAB fetch). mobiSync
        /// runs the background queue that uploads use. All three fields stay null until Init runs.
        /// </summary>
        public static IPSyncMobileConfiguration opManConfig;
        public static IPSyncMobileSynchronousOperationManager opMan;
        public static IPSyncMobile.IPSyncMobile mobiSync;

        /// <summary>
        /// Chosen per upload in PTSyncOnOperationStarting by comparing the snapshot file size with
        /// MaxXMLStreamThreshold.
        /// </summary>
        public enum PTPushMethod
        {
            FileTransfer,
            String
        }

        //If the transactions delta file is more than this (in bytes), we'll transfer it as a file.
        //Otherwise we just push it as a string.
        public static long MaxXMLStreamThreshold = 20480L;

        /// <summary>
        /// Upload snapshots are named "UP" plus a dashless GUID plus ".xml", and processed-result
        /// downloads use the "DNProc" prefix the same way. Startup cleanup removes both kinds,
        /// while DeletePreviousUploads removes only the "UP" files.
        /// </summary>
        private static string XML_SNAPSHOT_PREFIX = "UP";
        private static string XML_PROCESSED_PREFIX = "DNProc";

        /// <summary>
        /// Registered as a terminating error for opMan in Init and matched in _GetData to decide
        /// whether to offer an upgrade.
        /// </summary>
        private enum ErrorCodes
        {
            MobileVersionTooLowNoDownload = -55001
        }

        /// <summary>
        /// Serializes writes to Global.IsTransactionSdfDirty made by AddRefTrSDF and ReleaseTrSDF.
        /// </summary>
        private static readonly object LockingVar = new object();

        /// <summary>
        /// Plain static field with no locking. Readers on other threads see whatever value was
        /// written last.
        /// </summary>
        private static PTSyncWorkingState m_ptSyncWorkingState = PTSyncWorkingState.Unknown;

        /// <summary>
        /// Must run before any other member that uses opMan or mobiSync. Old snapshot files are
        /// deleted first, so nothing left from an earlier run can be taken for a current upload or
        /// result. The blocking manager polls every 200 ms, while the background engine uses
        /// Global.SyncWaitTime.
        /// </summary>
        public static void Init()
        {
            // clean up the old snapshots
            ProcessOldSnapshots();

            opManConfig = new IPSyncMobileConfiguration();
            opManConfig.ServiceLogin = Global.ServiceLogin;
            opManConfig.ServicePassword = Global.ServicePassword;
            opManConfig.ServiceURL = Global.ServiceUrl;
            opManConfig.ServiceTimeout = Global.ServiceTimeout;
            opManConfig.ThreadLoopWait = 200;
            opMan = new IPSyncMobileSynchronousOperationManager(opManConfig);
            // Lets _GetData queue LOCAL_REPLACEFILES like a service command while ReplaceTempFiles
            // actually handles it on the device. Errors it adds to the operation surface through
            // opMan.HasErrors.
            opMan.AddFunc((int)PTCommands.LOCAL_REPLACEFILES, new Func<IPSyncOperation, IPSyncOperation>(ReplaceTempFiles));
            // With this code registered as terminating, a version-too-low reply can end the
            // download sequence, and _GetData then looks for that error.
            opMan.TerminatingErrorCodes.Add((int)ErrorCodes.MobileVersionTooLowNoDownload);

            mobiSync = new IPSyncMobile.IPSyncMobile();

            // The starting callback rewrites push operations before they run, the complete
            // callback queues the next step in the chain, and the error callback only logs.
            mobiSync.StartIPSync(new IPSyncMobileConfiguration()
            {
                ServiceLogin = Global.ServiceLogin,
                ServicePassword = Global.ServicePassword,
                ServiceURL = Global.ServiceUrl,
                ServiceTimeout = Global.ServiceTimeout,
                ThreadLoopWait = Global.SyncWaitTime,

                operationErrorCallback = PTSyncOnOperationError,
                operationCompleteCallback = PTSyncOnOperationComplete,
                operationStartingCallback = PTSyncOnOperationStarting
            });

            // A configured value of zero or below is ignored, so the default of 20480 bytes stays
            // in force.
            if (Global.MaxXMLStreamThreshold > 0)
            {
                MaxXMLStreamThreshold = Global.MaxXMLStreamThreshold;
            }
        }

        /// <summary>
        /// Returns false when nothing is pending. A failed count query reports at least one row,
        /// so a failure is treated as data to be synced.
        /// </summary>
        public static bool ThereIsDataToBeSynced(SqlCeConnection cecon)
        {
            bool bRet = false;

            // count rows with edit status != 0
            var iRows = CreateXMLSnapshotCount(cecon);
            // The count is summed over the default three tables. For example, 2 changed
            // transactions, 0 recipients and 1 package give 3, so the result is true.
            if (iRows > 0)
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// Counts only the transactions, recipient and package tables. The snapshot itself takes
        /// every non-view table, so changes in other tables do not move this count.
        /// </summary>
        public static int CreateXMLSnapshotCount(SqlCeConnection cecon)
        {
            return CreateXMLSnapshotCount(cecon, new string[] { "transactions", "recipient", "package" });
        }

        /// <summary>
        /// Returns 0 for a null or empty table list without changing the working state. Otherwise
        /// the state is TakingSnapshot for the duration of the queries and goes back to Idle in the
        /// finally block, even after a failure.
        /// </summary>
        public static int CreateXMLSnapshotCount(SqlCeConnection cecon, string[] tablesToLook)
        {
            int iRows = 0;
            if (tablesToLook == null || tablesToLook.Length == 0)
                return iRows;

            SetPTSyncWorkingState(PTSyncWorkingState.TakingSnapshot);
            try
            {
                foreach (string tableName in tablesToLook)
                {
                    // The table name is formatted straight into the SQL, so every listed table
                    // needs an edit_status column.
                    var sql = string.Format("select count(*) from {0} where edit_status <> 0", tableName);
                    var cmd = new SqlCeCommand(sql, cecon);
                    iRows += (int)cmd.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Exception, "exception in CreateXMLSnapshotCount " + ex.Message);
                // Keeps whatever sum was reached before the failure, but never reports fewer than
                // 1. If the first table returns 4 and the second throws, the result is 4. If the
                // first throws, the result is 1, so callers treat the failure as pending data.
                iRows = Math.Max(iRows, 1);
            }
            finally
            {
                SetPTSyncWorkingState(PTSyncWorkingState.Idle);
            }
            
            return iRows;
        }

        /// <summary>
        /// A snapshot counts as valid only when the writer succeeds and the three-table count is
        /// the same before and after writing. For example, if the count is 5 before and a row is
        /// edited during the write so that it becomes 6, the result is false. The caller then drops
        /// this push and queues another.
        /// </summary>
        private static bool CreateXMLSnapshot(SqlCeConnection cecon, string sXmlOutputPath)
        {
            bool bRet = false;

            // count rows with edit status != 0
            var iRowsBefore = CreateXMLSnapshotCount(cecon);
            PelmeviaLogger.Log(WtLogLevel.Debug, string.Format("before create snapshot count = {0}", iRowsBefore));

            // create snapshot
            if (CreateXMLSnapshot_RowByRow(cecon, sXmlOutputPath))
            {
                PelmeviaLogger.Log(WtLogLevel.Debug, string.Format("snapshot created OK {0}", sXmlOutputPath));

                // count rows with edit status != 0
                var iRowsAfter = CreateXMLSnapshotCount(cecon);
                PelmeviaLogger.Log(WtLogLevel.Debug, string.Format("after create snapshot count = {0}", iRowsAfter));

                // compare if the counts are same then no one has editted while creating snapshot
                if (iRowsBefore == iRowsAfter)
                {
                    bRet = true;
                }
            }

            PelmeviaLogger.Log(WtLogLevel.Debug, string.Format("snapshot is {0}", bRet ? "valid" : "invalid"));
            return bRet;
        }

        /// <summary>
        /// Uses a try catch for each row to deal with bad rows (they are simply skipped & logged)
        /// This will prevent someone from crashing the app with bogus dates or invalid utf-8 strings.
        /// </summary>
        /// <param name="cecon"></param>
        /// <param name="sXmlOutputPath"></param>
        /// <returns></returns>
        private static bool CreateXMLSnapshot_RowByRow(SqlCeConnection cecon, string sXmlOutputPath)
        {
            // Stays true unless the outer catch runs. A failing column on its own does not change
            // it.
            bool ret = true;

            SetPTSyncWorkingState(PTSyncWorkingState.TakingSnapshot);
            try
            {
                // Lists every non-view table in the database. Each one is then queried by
                // edit_status, so a table without that column makes the query throw and the whole
                // snapshot fails in the outer catch.
                var wsSql = new WtSqlSelect();
                wsSql.AddFromTable("information_schema.tables");
                wsSql.AddSelectColumn("TABLE_NAME");
                wsSql.AddWhereCriteria("TABLE_TYPE <> 'VIEW'");
                var wsReturn = wsSql.ExecuteSql(cecon);

                // Auto conformance lets raw-written tags and normal element writes share one
                // document.
                var xwSettings = new XmlWriterSettings();
                xwSettings.ConformanceLevel = ConformanceLevel.Auto;
                XmlWriter xwXml = XmlWriter.Create(sXmlOutputPath, xwSettings);
                // A fixed en-US culture with explicit separators keeps dates in the MM/dd/yyyy
                // HH:mm:ss form whatever the device's regional settings are.
                var ci = new CultureInfo("en-US");
                ci.DateTimeFormat.DateSeparator = "/";
                ci.DateTimeFormat.TimeSeparator = ":";

                // The root is written raw and closed raw at the end, so its name matches what
                // DataSet.WriteXml would produce.
                xwXml.WriteRaw("<NewDataSet>");

                // The header carries the app version, build, database version and the logged-in
                // user id. The user id is 0 when nobody is logged on.
                xwXml.WriteStartElement("PTProperties");
                xwXml.WriteElementString("AppVersion", Global.Version);
                xwXml.WriteElementString("AppBuild", Global.BuildNumber);
                xwXml.WriteElementString("DbVersion", Global.DBVersion);
                var loggedInUser = 0;
                if (WtPpcUtility.UserLoggedOn != null)
                {
                    loggedInUser = WtPpcUtility.UserLoggedOn.UserID;
                } 
                xwXml.WriteElementString("UserLoggedIn", loggedInUser.ToString());
                xwXml.WriteEndElement();


                // Each changed row becomes one element named "sdf_" plus the table name, with one
                // child element per column named after that column.
                for (var i = 0; i < wsReturn.GetRowCount(); i++)
                {
                    string sTableName = wsReturn.GetValueAsString("TABLE_NAME", i);
                    string sTableName2 = "sdf_" + sTableName;
                    string sSql = string.Format("select * from {0} where edit_status <> 0", sTableName);
                    using (SqlCeCommand cmd = new SqlCeCommand(sSql, cecon))
                    {
                        using (SqlCeDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // The row wrapper is written raw, outside the per-column try, so
                                // it opens and closes even when some columns fail.
                                xwXml.WriteRaw(String.Format("<{0}>", sTableName2));
                                for (int iCol = 0; iCol < dr.FieldCount; iCol++)
                                {
                                    // Errors are caught per column, not per row. A bad value is
                                    // logged and its element left out, and the rest of the row is
                                    // still written.
                                    try
                                    {
                                        // Binary columns are detected by their ToString text and
                                        // written as base64 inside a raw element.
                                        if (dr[iCol].ToString() == "System.Byte[]")
                                        {
                                            xwXml.WriteRaw(string.Format("<{0}>{1}</{0}>", dr.GetName(iCol), Convert.ToBase64String((byte[])dr[iCol])));
                                        }
                                        else if (dr.GetFieldType(iCol) == typeof(System.DateTime))
                                        {
                                            // A null or empty date becomes an empty element rather
                                            // than a formatted value.
                                            if (dr.IsDBNull(iCol) || string.IsNullOrEmpty(dr[iCol].ToString()))
                                            {
                                                xwXml.WriteElementString(dr.GetName(iCol), "");
                                            }
                                            else
                                            {
                                                xwXml.WriteElementString(dr.GetName(iCol), ((System.DateTime)dr[iCol]).ToString("MM/dd/yyyy HH:mm:ss", ci));
                                            }
                                        }
                                        else
                                        {
                                            // All other types use ToString, so a DBNull value
                                            // comes out as an empty element.
                                            xwXml.WriteElementString(dr.GetName(iCol), dr[iCol].ToString());
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        PelmeviaLogger.Log(WtLogLevel.Exception,
                                        "PTSync.CreateXMLSnapshot_RowByRow(): " + ex.Message);
                                    }
                                }
                                xwXml.WriteRaw(String.Format("</{0}>", sTableName2));
                            }
                        }
                    }
                }
                // Only reached when every table has been read. The writer is flushed before it is
                // closed so the whole file is on disk before it is sized or loaded.
                xwXml.WriteRaw("</NewDataSet>");

                xwXml.Flush();
                xwXml.Close();
            }
            catch (Exception ex)
            {
                // Any failure outside the per-column handler, such as a failed table query or file
                // creation, marks the whole snapshot as failed.
                PelmeviaLogger.Log(WtLogLevel.Exception, "exception in CreateXMLSnapshot " + ex.Message);
                ret = false;
            }
            finally
            {
                SetPTSyncWorkingState(PTSyncWorkingState.Idle);
            }

            return ret;
        }

        /// <summary>
        /// Builds the same kind of snapshot through a DataSet: one DataTable per non-view table
        /// named "sdf_" plus the table name, holding rows with nonzero edit_status, written by
        /// DataSet.WriteXml. The default DataSet name gives the same NewDataSet root, but no
        /// PTProperties header and no custom date format.
        /// </summary>
        private static bool CreateXMLSnapshot_WithFill(SqlCeConnection cecon, string sXmlOutputPath)
        {
            bool ret = true;

            SetPTSyncWorkingState(PTSyncWorkingState.TakingSnapshot);
            try
            {
                WtSqlSelect wsSql = new WtSqlSelect();
                wsSql.AddFromTable("information_schema.tables");
                wsSql.AddSelectColumn("TABLE_NAME");
                wsSql.AddWhereCriteria("TABLE_TYPE <> 'VIEW'");
                WtSqlResults wsReturn = wsSql.ExecuteSql(cecon);

                DataSet ds = new DataSet();
                for (int i = 0; i < wsReturn.GetRowCount(); i++)
                {
                    string sTableName = wsReturn.GetValueAsString("TABLE_NAME", i);
                    string sTableName2 = "sdf_" + sTableName;
                    string sSql = string.Format("select * from {0} where edit_status <> 0", sTableName);
                    SqlCeDataAdapter adapter = new SqlCeDataAdapter(sSql, cecon);
                    adapter.Fill(ds, sTableName2);
                }
                ds.WriteXml(sXmlOutputPath);
                ds.Dispose();
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Exception, "exception in CreateXMLSnapshot " + ex.Message);
                ret = false;
            }
            finally
            {
                SetPTSyncWorkingState(PTSyncWorkingState.Idle);
            }

            return ret;
        }

        /// <summary>
        /// Deletes every "UP" and "DNProc" XML file in Global.SDFPath. The extension test is exact
        /// and case-sensitive, so a file ending in ".XML" matches the search pattern but is kept.
        /// The first error is logged and stops the loop.
        /// </summary>
        private static void ProcessOldSnapshots()
        {
            try
            {
                var diPTPath = new DirectoryInfo(Global.SDFPath);

                var fiFiles = diPTPath.GetFiles("*.xml");
                foreach (var fiFile in fiFiles)
                {
                    if (fiFile.Name.StartsWith(XML_SNAPSHOT_PREFIX) || fiFile.Name.StartsWith(XML_PROCESSED_PREFIX))
                    {
                        if (fiFile.Extension.Equals(".xml"))
                        {
                            PelmeviaLogger.Log(WtLogLevel.Debug, "Cleaning up old snapshots. Deleting " + fiFile.Name);
                            fiFile.Delete();
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Debug, ex.ToString());
            }
        }

        /// <summary>
        /// Deletes only "UP" upload snapshots and leaves "DNProc" results in place. Errors are
        /// logged at Debug level and end the loop.
        /// </summary>
        private static void DeletePreviousUploads()
        {
            try
            {
                var diPTPath = new DirectoryInfo(Global.SDFPath);

                var fiFiles = diPTPath.GetFiles("*.xml");
                foreach (var fiFile in fiFiles)
                {
                    if (fiFile.Name.StartsWith(XML_SNAPSHOT_PREFIX) && fiFile.Extension.Equals(".xml"))
                    {
                        PelmeviaLogger.Log(WtLogLevel.Debug, "deleting previous upload snapshot. Deleting " + fiFile.Name);
                        fiFile.Delete();
                    }
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Debug, ex.ToString());
            }
        }

        /// <summary>
        /// The engine passes an array of errors as the sender. Each description is logged, and
        /// nothing else happens.
        /// </summary>
        private static void PTSyncOnOperationError(object sender)
        {
            var errors = (PelmeviaError[])sender;
            foreach (var e in errors)
            {
                PelmeviaLogger.Log(WtLogLevel.Exception, e.ErrorDesc);
            }
        }

        /// <summary>
        /// Called by mobiSync just before an operation runs. Only PUSH_TRAN and PUSH_TRAN_STRING
        /// are changed: a new snapshot is built from cnTr, and the operation is turned into a file
        /// push or a string push. Every other operation is returned unchanged.
        /// </summary>
        private static IPSyncOperation PTSyncOnOperationStarting(IPSyncOperation sender)
        {
            var op = (IPSyncOperation)sender;

            //if this operation is an outgoing transaction operation, let's create the snapshot upon execution
            if (op.Command == (int)PTCommands.PUSH_TRAN || op.Command == (int)PTCommands.PUSH_TRAN_STRING)
            {
                // A fresh GUID gives each upload its own file name. The final name is "UP" plus 32
                // hex characters plus ".xml".
                var sXmlOutputPath = System.Guid.NewGuid().ToString().Replace("-","") + ".xml";
                var sXmlOutputFullPath = System.IO.Path.Combine(Global.SDFPath, string.Format(XML_SNAPSHOT_PREFIX + "{0}", sXmlOutputPath));

                //Clear out any prior uploads so we don't accumulate junk.
                DeletePreviousUploads();

                // The snapshot is always taken from the transaction connection cnTr, whatever data
                // the queued operation carried.
                if (CreateXMLSnapshot(
                    WtPpcUtility.cnTr,
                    sXmlOutputFullPath
                    ))
                {
                    var fiTransferFile = new System.IO.FileInfo(sXmlOutputFullPath);

                    //If the transactions delta file is more than 20k (configurable), then we'll use the file push method.  Otherwise, we'll just use the string push method.
                    var transactionPushMethod = PTPushMethod.FileTransfer;
                    // A file at or under the threshold is sent as a string. With the default 20480
                    // bytes, a 15000-byte file goes as a string, a file of exactly 20480 bytes
                    // also goes as a string, and a 30000-byte file goes as a file.
                    if (fiTransferFile.Length <= MaxXMLStreamThreshold)
                    {
                        transactionPushMethod = PTPushMethod.String;
                    }

                    if(transactionPushMethod == PTPushMethod.FileTransfer)
                    {
                        // The file path sets the command to PUSH_TRAN even if the operation was
                        // queued as PUSH_TRAN_STRING. That way completion goes through the
                        // PROC_TRAN step.
                        op.DeviceFileName = sXmlOutputFullPath;
                        op.DataTransferDirection = IPSyncOperationIPSyncDataTransferDirection.OutgoingFile;
                        op.DataTransferDirectionSpecified = true;
                        op.Command = (int)PTCommands.PUSH_TRAN;
                        op.CommandSpecified = true;
                    }
                    else
                    {
                        // Loading the file into XDocument and calling ToString sends its XML text
                        // as the payload. The snapshot file stays on disk until the next
                        // DeletePreviousUploads call or the next startup.
                        var xTransferXml = XDocument.Load(sXmlOutputFullPath);
                        var sTransferXml = xTransferXml.ToString();

                        op.DataTransferDirection = IPSyncOperationIPSyncDataTransferDirection.Outgoing;
                        op.DataTransferDirectionSpecified = true;
                        op.Command = (int)PTCommands.PUSH_TRAN_STRING;
                        op.CommandSpecified = true;
                        op.InCommandBytes = sTransferXml;
                        Global.RemoveFileReadOnlyAttribute(sXmlOutputFullPath);
                    }

                }
                else
                {
                    // When the snapshot is invalid this operation's command is replaced,
                    // so it is not sent as a push, and a fresh push is queued to try again.
                    op.Command = (int)IPSyncMobile.IPSyncMobile.IPSyncInternalFunc.nop_Ignore;
                    op.CommandSpecified = true;

                    // The retry goes through PushTransactions, so its license check and its check
                    // for a running push apply to it.
                    PushTransactions();
                }

            }

            return op;
        }

        /// <summary>
        /// If the finished operation has errors, only the license error code below is acted on.
        /// Otherwise the next step of the upload chain is queued based on the command. Any
        /// exception is logged rather than passed back to the engine.
        /// </summary>
        private static void PTSyncOnOperationComplete(object sender)
        {
            var op = (IPSyncOperation)sender;
            try
            {
                if (op.ErrorList != null && op.ErrorList.Length > 0)
                {
                    foreach (var error in op.ErrorList)
                    {
                        // An error with this code sets NeedToValidateUserLicense, shows the
                        // invalid-license message and closes all open forms. The loop stops at the
                        // first match, and PushTransactions refuses to queue anything while the
                        // flag is set.
                        if (error.ErrorCode == -52914)
                        {
                           WtPpcUtility.NeedToValidateUserLicense = true;
                            WtMobileUtility.ShowMessageBox(WtLanguageStrings.USER_LICENSE_INVALID_EXIT_APP, WtLanguageStrings.PACKAGETRACKER_MOBILE_MAIN_TITLE);
                            OpenFormMananger.CloseAll();
                            break;
                        }
                    }
                }
                else
                {
                    switch (op.Command)
                    {
                        // After a file push, the service's file name is passed on so PROC_TRAN can
                        // process that upload. The snapshot's read-only attribute is then cleared.
                        case (int)PTCommands.PUSH_TRAN:
                            //queue a process operation after pushing transactions
                            var opGetResult = new IPSyncOperation();
                            opGetResult.DataTransferDirection = IPSyncOperationIPSyncDataTransferDirection.Outgoing;
                            opGetResult.DataTransferDirectionSpecified = true;
                            opGetResult.Command = (int)PTCommands.PROC_TRAN;
                            opGetResult.CommandSpecified = true;
                            opGetResult.ServiceFileName = op.ServiceFileName;
                            mobiSync.QueueIPSyncOperation(opGetResult);

                            //op.DeviceFileName is absolute(full) path
                            Global.RemoveFileReadOnlyAttribute(op.DeviceFileName);

                            break;
                        // String pushes reach the same next step as a processed file push: they
                        // fetch the processed-rows XML. The service's reply bytes are passed back
                        // as the command data of the GET_PROC_XML request.
                        case (int)PTCommands.PROC_TRAN:
                        case (int)PTCommands.PUSH_TRAN_STRING:

                            //This is done for both push methods (file or string)

                            //queue an get file operation after pushing transactions
                            var sXmlProcessedTransactionNameResult = System.Guid.NewGuid().ToString().Replace("-", "") + ".xml";
                            var sXmlProcessedTransactionsResult = System.IO.Path.Combine(Global.SDFPath, string.Format(XML_PROCESSED_PREFIX + "{0}", sXmlProcessedTransactionNameResult));
                            var opResult = new IPSyncOperation();
                            opResult.DeviceFileName = sXmlProcessedTransactionsResult;
                            opResult.DataTransferDirection = IPSyncOperationIPSyncDataTransferDirection.Incomming;
                            opResult.DataTransferDirectionSpecified = true;
                            opResult.CommandSpecified = true;
                            opResult.Command = (int)PTCommands.GET_PROC_XML;
                            opResult.InCommandBytes = op.OutCommandBytes;
                            mobiSync.QueueIPSyncOperation(opResult);

                            break;
                        // The downloaded DNProc file is applied first. Then, if rows still have a
                        // nonzero edit_status, for example rows edited during the upload, another
                        // push starts.
                        case (int)PTCommands.GET_PROC_XML:
                            OnMarkTransactionProcessed(op.DeviceFileName);

                            if (ThereIsDataToBeSynced(WtPpcUtility.cnTr))
                            {
                                PushTransactions();
                            }

                            break;
                    }
                }
            }
            catch(Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Exception, "PTSyncOnOperationComplete(): " + ex.ToString());
            }
        }


        /// <summary>
        /// Despite the names, this is a boolean flag, not a count. Two AddRefTrSDF calls followed
        /// by one ReleaseTrSDF leave it false. It is set when a push is requested and cleared after
        /// a processed-rows file has been applied.
        /// </summary>
        public static void AddRefTrSDF()
        {
            lock (LockingVar)
            {
                Global.IsTransactionSdfDirty = true;
            }
        }

        public static void ReleaseTrSDF()
        {
            lock (LockingVar)
            {
                Global.IsTransactionSdfDirty = false;
            }
        }

        /// <summary>
        /// Does nothing while a license check is pending. Otherwise it marks the transaction data
        /// dirty, then removes a push waiting at the head of the queue. Only the head is inspected,
        /// through Peek. If a push is already running it returns without queuing anything. If not,
        /// it queues a new PUSH_TRAN.
        /// </summary>
        public static void PushTransactions()
        {
            if(WtPpcUtility.NeedToValidateUserLicense)
            {
                return;
            }

            AddRefTrSDF();

            var nextOp = mobiSync.PeekOperationFromQueue();
            if (nextOp != null)
            {
                if (nextOp.Command == (int)PTCommands.PUSH_TRAN || nextOp.Command == (int)PTCommands.PUSH_TRAN_STRING)
                {
                    nextOp = mobiSync.DequeueOperationFromQueue();
                    //if it has locks, it will release on remove
                }
            }


            // A push already in progress will be followed by GET_PROC_XML, which pushes again if
            // rows remain, so no second push is queued here.
            nextOp = mobiSync.GetCurrentlyRunningOperation();
            if (nextOp != null)
            {
                if (nextOp.Command == (int)PTCommands.PUSH_TRAN || nextOp.Command == (int)PTCommands.PUSH_TRAN_STRING)
                {
                    return;
                }
            }
            


            // The new operation carries only its command. Its payload and direction are filled in
            // by PTSyncOnOperationStarting when it runs.
            PushTransactionToQueue();

            Global.UpdateIconConnectivity();    //Call this just in case "Offline" mode was toggled

        }

        /// <summary>
        /// Queues a bare PUSH_TRAN with no transfer direction or file. Everything else is added by
        /// the starting callback.
        /// </summary>
        private static void PushTransactionToQueue()
        {
            var opSendResult = new IPSyncOperation();
            opSendResult.Command = (int)PTCommands.PUSH_TRAN;
            opSendResult.CommandSpecified = true;
            mobiSync.QueueIPSyncOperation(opSendResult);
        }

        /// <summary>
        /// This and the next three members pass straight through to mobiSync and throw if Init has
        /// not run.
        /// </summary>
        public static IPSyncMobile.IPSyncMobile.IPSyncConnectionState GetIPSyncConnectionState()
        {
            return mobiSync.GetIPSyncConnectionState();    
        }

        public static IPSyncMobile.IPSyncMobile.IPSyncWorkingState GetIPSyncWorkingState()
        {
            return mobiSync.GetIPSyncWorkingState();    
        }

        /// <summary>
        /// True when at least one operation is waiting in the queue. The running operation is not
        /// counted.
        /// </summary>
        public static bool IPSyncHasQueuedItems()
        {
            return mobiSync.GetQueuedCount() > 0;
        }

        public static IPSyncMobile.IPSyncMobile.IPSyncTransferDirection GetIPSyncTransferDirection()
        {
            return mobiSync.GetIPSyncTransferDirection();
        }


        /// <summary>
        /// Queues a string push from an existing file and does nothing if the file is missing. The
        /// starting callback also handles PUSH_TRAN_STRING, so when this operation runs a fresh
        /// snapshot is built and its payload may be replaced.
        /// </summary>
        private static void PushTransactionsUsingString(string sXmlFilePath)
        {
            var fiTransferXml = new System.IO.FileInfo(sXmlFilePath);
            if (fiTransferXml.Exists)
            {
                var xTransferXml = XDocument.Load(sXmlFilePath);
                var sTransferXml = xTransferXml.ToString();

                var opSendResult = new IPSyncOperation();
                opSendResult.DataTransferDirection = IPSyncOperationIPSyncDataTransferDirection.Outgoing;
                opSendResult.DataTransferDirectionSpecified = true;
                opSendResult.Command = (int)PTCommands.PUSH_TRAN_STRING;
                opSendResult.CommandSpecified = true;
                opSendResult.InCommandBytes = sTransferXml;
                mobiSync.QueueIPSyncOperation(opSendResult);

                Global.RemoveFileReadOnlyAttribute(sXmlFilePath);
            }
        }

        /// <summary>
        /// Read with no lock. The value can change right after it is returned.
        /// </summary>
        public static PTSyncWorkingState GetPTSyncWorkingState()
        {
            return m_ptSyncWorkingState;
        }

        /// <summary>
        /// Only the snapshot methods call this. They set TakingSnapshot on entry and Idle in a
        /// finally block.
        /// </summary>
        private static void SetPTSyncWorkingState(PTSyncWorkingState newState)
        {
            m_ptSyncWorkingState = newState;
        }

        /// <summary>
        /// Waits until no snapshot is in progress, then reads the processed-rows file. Each element
        /// whose name starts with "sdf_" selects a table, and each non-empty text node after it is
        /// read as a row GUID whose edit_status is set to 0. Text that is not a valid GUID throws,
        /// and the catch then skips the remaining rows, the attribute clearing and ReleaseTrSDF.
        /// </summary>
        private static void OnMarkTransactionProcessed(string sXmlProcessedTransactions)
        {
            try
            {
                var NUMBER_OF_10_SEC_ATTEMPTS = 360;
                var attempt = 0;
                // Polls at most 360 times at 10000 ms each, which is about one hour, and then
                // continues even if a snapshot is still running. DoEvents keeps the UI pumping
                // during each wait.
                while (GetPTSyncWorkingState() == PTSyncWorkingState.TakingSnapshot && attempt++ < NUMBER_OF_10_SEC_ATTEMPTS)
                {
                    Application.DoEvents();    //Allow events to pass through as if they were on an actual event loop
                    Thread.Sleep(10000);
                }

                var fiTransferXml = new System.IO.FileInfo(sXmlProcessedTransactions);
                if (fiTransferXml.Exists)
                {
                    var sTableName = "";
                    using (var reader = new XmlTextReader(sXmlProcessedTransactions))
                    {
                        // With no resolver, external references in the downloaded file are not
                        // fetched.
                        reader.XmlResolver = null;
                        while (reader.Read())
                        {
                            // LocalName also matches end tags, so a closing sdf_ tag simply sets
                            // the same table name again. The name carries over until another sdf_
                            // element appears.
                            if (reader.LocalName.StartsWith("sdf_"))
                            {
                                sTableName = reader.LocalName.Replace("sdf_", "");
                            }

                            switch (reader.NodeType)
                            {
                                case XmlNodeType.Text:
                                    if (!string.IsNullOrEmpty(sTableName))
                                    {
                                        string sRowId = reader.Value;
                                        if (!string.IsNullOrEmpty(sRowId))
                                        {
                                            using (var cmd = WtPpcUtility.cnTr.CreateCommand())
                                            {
                                                // The table name is bracketed, with any closing
                                                // bracket doubled. The row id and the status are
                                                // passed as parameters.
                                                cmd.CommandText = "update [" + sTableName.Replace("]", "]]") + "] set edit_status = @edit_status where row_id = @row_id";
                                                cmd.Parameters.Add(new SqlCeParameter("@row_id", System.Data.SqlDbType.UniqueIdentifier) { Value = new System.Guid(sRowId) });
                                                cmd.Parameters.Add(new SqlCeParameter("@edit_status", System.Data.SqlDbType.Int) { Value = 0 });
                                                cmd.ExecuteNonQuery();
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                    }

                    // Clearing the flag happens only when the file exists and every row update
                    // succeeded.
                    Global.RemoveFileReadOnlyAttribute(sXmlProcessedTransactions);
                    ReleaseTrSDF();

                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Debug, "Exception in OnMarkTransactionProcessed: " + ex.ToString());
            }
        }

        /// <summary>
        /// True if anything is queued, the engine is working, a snapshot is in progress, or rows
        /// are still pending. The checks short-circuit left to right, so the count query runs only
        /// when the first three are false.
        /// </summary>
        public static bool IsDirtyTransactionFile()
        {
            return IPSyncHasQueuedItems()
                || GetIPSyncWorkingState() == IPSyncMobile.IPSyncMobile.IPSyncWorkingState.Working
                || GetPTSyncWorkingState() == PTSyncWorkingState.TakingSnapshot
                || ThereIsDataToBeSynced(WtPpcUtility.cnTr);
        }

        /// <summary>
        /// Passing bOverwrite skips the pending-changes check, so local changes not yet sent are
        /// overwritten by the downloaded files. Without it, a dirty state shows a message and
        /// returns Fail. Exceptions from _GetData are logged and also return Fail.
        /// </summary>
        public static GetDataResult GetData(bool bOverwrite)
        {
            GetDataResult dataResult = GetDataResult.Fail;
            if (bOverwrite || !IsDirtyTransactionFile())
            {
                try
                {
                    dataResult = _GetData();

                }
                catch (Exception ex)
                {
                    PelmeviaLogger.Log(WtLogLevel.Debug, string.Format("Error downloading data:{0}", ex.Message));
                }

            }
            else
            {
                MessageBox.Show(WtLanguageStrings.IPSYNC_TRANX_PENDING_CANNOT_DOWNLOAD, WtLanguageStrings.PACKAGETRACKER_PPC_ERROR_TITLE);

                PelmeviaLogger.Log(WtLogLevel.Debug, "transaction file is dirty.");
            }
            return dataResult;
        }

        /// <summary>
        /// Runs on the device as the last step of the download sequence. It closes both connections
        /// and then moves each temp .sdf file onto its live name, data file first and transaction
        /// file second. Each failure is added to the operation's errors, so opMan reports it. If
        /// the second move fails, the data file has already been replaced.
        /// </summary>
        public static IPSyncOperation ReplaceTempFiles(IPSyncOperation op)
        {
            var result = op;

            //replace the mobile db with the temp file
            try
            {
                if (WtPpcUtility.cnData != null)
                {
                    WtPpcUtility.cnData.Close();
                    WtPpcUtility.cnData = null;//lets let the object pooling handle re-establishing the connection
                }
                if (WtPpcUtility.cnTr != null)
                {
                    WtPpcUtility.cnTr.Close();
                    WtPpcUtility.cnTr = null;
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Debug, "exception in ReplaceTempFiles : " + ex.Message);
                IPSyncMobile.IPSyncMobile.AddPelmeviaError(ref result, new PelmeviaError() { ErrorDesc = "Error closing connection: " + ex.Message });
            }

            try
            {
                // install new sdf file
                // remove the readonly attribute from the old sdf file
                Global.RemoveFileReadOnlyAttribute(System.IO.Path.Combine(Global.SDFPath, "PackageTrackerData.sdf"));

                System.IO.FileInfo fi = new System.IO.FileInfo(System.IO.Path.Combine(Global.SDFPath, "PackageTrackerData_tmp.sdf"));
                fi.MoveTo(System.IO.Path.Combine(Global.SDFPath, "PackageTrackerData.sdf"));

                Global.RemoveFileReadOnlyAttribute(System.IO.Path.Combine(Global.SDFPath, "PackageTrackerTr.sdf"));

                fi = new System.IO.FileInfo(System.IO.Path.Combine(Global.SDFPath, "PackageTrackerTr_tmp.sdf"));
                fi.MoveTo(System.IO.Path.Combine(Global.SDFPath, "PackageTrackerTr.sdf"));

                // Reopens connections to the files just moved into place. _GetData repeats this
                // setup after a run without errors.
                WtPpcUtility.InitializeSdfConnections();
                Global.LastDataDownloadTime = DateTime.UtcNow;
                Global.DataDownloaded = true;

            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Debug, "exception in ReplaceTempFiles : " + ex.Message);
                IPSyncMobile.IPSyncMobile.AddPelmeviaError(ref result, new PelmeviaError() { ErrorDesc = "Error copying files: " + ex.Message });

            }
            return result;
        }

        /// <summary>
        /// Builds four operations that opMan runs in order and waits on: connect, download the data
        /// file to a temp name, download the transaction file to a temp name, then swap the files
        /// locally. Both downloads send the app version as command data. A run without errors
        /// refreshes connections and login state and returns Success. Exactly one version-too-low
        /// error can lead to InstallCAB, and any other errors give Fail.
        /// </summary>
        private static GetDataResult _GetData()
        {
            GetDataResult dataResult = GetDataResult.Fail;
            var getOps = new List<IPSyncOperation>();

            //establish a connection
            var op0 = new IPSyncOperation();
            op0.Command = (int)IPSyncMobile.IPSyncMobile.IPSyncInternalFunc.ConnectService;
            op0.CommandSpecified = true;
            op0.OperationName = WtLanguageStrings.IPSYNC_PROGRESS_CONNECTING;
            getOps.Add(op0);


            //get the client db file
            var op1 = new IPSyncOperation();
            op1.DeviceFileName = System.IO.Path.Combine(Global.SDFPath, "PackageTrackerData_tmp.sdf");
            op1.DataTransferDirection = IPSyncOperationIPSyncDataTransferDirection.Incomming;
            op1.DataTransferDirectionSpecified = true;
            op1.Command = (int)PTCommands.GET_DATA;
            op1.CommandSpecified = true;
            op1.OperationName = WtLanguageStrings.IPSYNC_DOWNLOAD_DATA_FILE;
            op1.InCommandBytes = Global.Version;
            getOps.Add(op1);


            //get the client tr file
            var op2 = new IPSyncOperation();
            op2.DeviceFileName = System.IO.Path.Combine(Global.SDFPath, "PackageTrackerTr_tmp.sdf");
            op2.DataTransferDirection = IPSyncOperationIPSyncDataTransferDirection.Incomming;
            op2.DataTransferDirectionSpecified = true;
            op2.Command = (int)PTCommands.GET_TRAN;
            op2.CommandSpecified = true;
            op2.OperationName = WtLanguageStrings.IPSYNC_DOWNLOAD_TRANS_FILE;
            op2.InCommandBytes = Global.Version;
            getOps.Add(op2);

            //replace the mobile db with the temp file
            IPSyncOperation op3 = new IPSyncOperation();
            op3.Command = (int)PTCommands.LOCAL_REPLACEFILES;
            op3.DataTransferDirection = IPSyncOperationIPSyncDataTransferDirection.Outgoing;
            op3.DataTransferDirectionSpecified = true;
            op3.OperationName = WtLanguageStrings.IPSYNC_PROGRESS_COPYING;
            getOps.Add(op3);
            opMan.Title = WtLanguageStrings.IPSYNC_DOWNLOAD_TITLE;
            opMan.OperationsCompleteText = WtLanguageStrings.IPSYNC_DOWNLOAD_SUCCESS;
            opMan.DoOperation(getOps);

            if (!opMan.HasErrors())
            {
                WtPpcUtility.InitializeSdfConnections();
                Global.LastDataDownloadTime = DateTime.UtcNow;
                Global.DataDownloaded = true;
                Global.UpdateIconConnectivity();
                WtPpcUtility.ResetLoggedInUser();
                WtPpcUtility.NeedToValidateUserLicense = false;
                dataResult = GetDataResult.Success;
            }
            else
            {
                // Where never returns null. Count must be exactly 1, so zero matches, or more than
                // one, leave the result at Fail.
                var versionTooLowError = opMan.OperationResult.ErrorList.Where(v => v.ErrorCodeSpecified && v.ErrorCode == (int)ErrorCodes.MobileVersionTooLowNoDownload);
                if (versionTooLowError != null && versionTooLowError.Count() == 1)
                {
                    var dialogAnswer = WtMobileUtility.YesNoMessageBox(WtLanguageStrings.MOBILE_UPGRADE_AVAILABLE_ASK_UPGRADE, WtLanguageStrings.PACKAGETRACKER_MOBILE_MAIN_TITLE);
                    // GetCABFile runs only when the user answers Yes. If the CAB download fails,
                    // the result stays Fail.
                    if (dialogAnswer == DialogResult.Yes && GetCABFile())
                    {
                        //Execute CAB upgrade app
                        dataResult = GetDataResult.InstallCAB;
						Global.InstallNewCAB = true;
                    }
                }
            }
            return dataResult;
        }

        /// <summary>
        /// Connects and downloads the CAB to WtPpcUtility.PPC_CAB_FILE_PATH through the shared
        /// opMan, and succeeds only when opMan reports no errors. ShowConnectionStatus is set false
        /// and never set back, so later opMan runs also hide connection status.
        /// </summary>
        private static bool GetCABFile()
        {
            bool isSuccess = false;
            try
            {
                //establish a connection
                var requestOps = new List<IPSyncOperation>();
                var op0 = new IPSyncOperation();
                op0.Command = (int)IPSyncMobile.IPSyncMobile.IPSyncInternalFunc.ConnectService;
                op0.CommandSpecified = true;
                op0.OperationName = WtLanguageStrings.IPSYNC_PROGRESS_CONNECTING;
                requestOps.Add(op0);

                //get the CAB file
                var op1 = new IPSyncOperation();
                op1.DeviceFileName = WtPpcUtility.PPC_CAB_FILE_PATH;
                op1.DataTransferDirection = IPSyncOperationIPSyncDataTransferDirection.Incomming;
                op1.DataTransferDirectionSpecified = true;
                op1.Command = (int)PTCommands.GET_CAB_FILE;
                op1.CommandSpecified = true;
                op1.OperationName = WtLanguageStrings.IPSYNC_PROGRESS_GET_CAB_FILE;
                requestOps.Add(op1);

                opMan.Title = WtLanguageStrings.PACKAGETRACKER_MOBILE_MAIN_TITLE;
                opMan.OperationsCompleteText = WtLanguageStrings.IPSYNC_DOWNLOAD_CAB_SUCCESS;
                opMan.ShowConnectionStatus = false;
                opMan.DoOperation(requestOps);

                if (!opMan.HasErrors())
                {
                    isSuccess = true;
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Exception, "GetCABFile(): " + ex.ToString());
                isSuccess = false;
            }

            return isSuccess;
        }
    }
}
