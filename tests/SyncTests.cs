using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using Pelmevia.IPSyncMobile;
using Pelmevia.IPSyncMobile.IPSyncService;
using Pelmevia.Utility;
using Xunit;

namespace Pelmevia.Tests
{
    /// <summary>
    /// Runs the sync engine against the IPSync stand-in, queueing operations as PTSync does.
    /// </summary>
    public class SyncTests
    {
        /// <summary>Connects with the sync login, then runs the operations in order; returns each result.</summary>
        public static List<IPSyncOperation> Run(string sLogin, string sPassword, params IPSyncOperation[] ops)
        {
            TestServer.EnsureRunning();
            List<IPSyncOperation> results = new List<IPSyncOperation>();
            IPSyncMobile.IPSyncMobile engine = new IPSyncMobile.IPSyncMobile();
            // The password is passed encrypted with PelmeviaCrypt. RetryCount 1 and a 30 s timeout
            // keep a failing call short. Adds to results are locked because the loop below reads
            // the list while the engine works.
            engine.StartIPSync(new IPSyncMobileConfiguration
            {
                ServiceURL = TestServer.Url,
                ServiceLogin = sLogin,
                ServicePassword = PelmeviaCrypt.Encrypt(sPassword),
                ServiceTimeout = 30,
                ThreadLoopWait = 50,
                RetryCount = 1,
                operationCompleteCallback = op => { lock (results) results.Add((IPSyncOperation)op); }
            });
            try
            {
                // Queued before every other operation, this one yields results[0]. The
                // wrong-password test reads that first result as the connect.
                engine.QueueIPSyncOperation(new IPSyncOperation { Command = -10000, CommandSpecified = true });
                foreach (IPSyncOperation op in ops) engine.QueueIPSyncOperation(op);
                DateTime deadline = DateTime.Now.AddSeconds(60);
                // The loop runs until the queue is empty and ops.Length + 1 results have arrived,
                // or for at most 60 s. Two operations, for example, need three results. If the
                // first result carries errors, the loop stops at once without waiting for the
                // rest.
                while (DateTime.Now < deadline && (engine.GetQueuedCount() > 0 || results.Count < ops.Length + 1))
                {
                    Thread.Sleep(50);
                    if (results.Count > 0 && results[0].ErrorList.Length > 0) break;
                }
                // After the early break or the deadline the list can be shorter than ops.Length +
                // 1. A caller's Last() may then be the first operation's result.
                return results;
            }
            finally
            {
                // Shutdown sits in finally, so the engine is stopped even when queueing or waiting
                // throws.
                engine.Shutdown();
            }
        }

        public static IPSyncOperation Download(int nCommand, string sFile, string sVersion)
        {
            return new IPSyncOperation
            {
                Command = nCommand, CommandSpecified = true, DeviceFileName = sFile, InCommandBytes = sVersion,
                DataTransferDirection = IPSyncOperationIPSyncDataTransferDirection.Incomming, DataTransferDirectionSpecified = true
            };
        }

        private static string MD5Of(string sFile)
        {
            // Gives lowercase hex without dashes, the form compared with ServiceFileMD5. Bytes
            // 0A-FF, for example, become "0aff".
            using (MD5 md5 = MD5.Create()) return BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(sFile))).Replace("-", "").ToLowerInvariant();
        }

        [Fact]
        public void DownloadMatchesSizeAndMD5AndOpensAsTheDataDatabase()
        {
            // The file goes into a fresh GUID-named subfolder that the test itself never creates.
            string sFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "PackageTrackerData_tmp.sdf");
            IPSyncOperation result = Run("device1", "sync1", Download(1000, sFile, "1.0.0.0")).Last();

            Assert.Empty(result.ErrorList.Select(e => e.ErrorDesc));
            Assert.Equal(result.ServiceFileSize, new FileInfo(sFile).Length);
            Assert.Equal(result.ServiceFileMD5, MD5Of(sFile));
            // The empty password matches how TestDatabase opens files. Exactly one user whose
            // stored password equals encrypted "clerk" shows the file is the data database.
            using (System.Data.SqlServerCe.SqlCeConnection conn = new System.Data.SqlServerCe.SqlCeConnection("DataSource=" + sFile + ";Password="))
            {
                conn.Open();
                Assert.Equal(1, (int)TestDatabase.Scalar(conn, "select count(*) from users where user_password = @p0", PelmeviaCrypt.Encrypt("clerk")));
            }
        }

        [Fact]
        public void UploadedRowsComeBackAsProcessed()
        {
            string sRowId = Guid.NewGuid().ToString();
            string sSnapshot = Path.Combine(Path.GetTempPath(), "UP" + Guid.NewGuid().ToString("N") + ".xml");
            // The row_id GUID is what the last step must find in the processed result.
            // PTProperties supplies the app version and the user of the snapshot.
            File.WriteAllText(sSnapshot, "<NewDataSet><PTProperties><AppVersion>1.0.0.0</AppVersion><UserLoggedIn>2</UserLoggedIn></PTProperties>"
                + "<sdf_recipient><recipient_id>-1</recipient_id><first_name>Cy</first_name><last_name>Doe</last_name><updated_date>03/05/2024 14:07:09</updated_date><company_id>1</company_id><row_id>" + sRowId + "</row_id><edit_status>2</edit_status></sdf_recipient></NewDataSet>");

            // A file push, then PROC_TRAN on the file the push made, then GET_PROC_XML of its result.
            IPSyncOperation push = Run("device1", "sync1", new IPSyncOperation
            {
                Command = 1002, CommandSpecified = true, DeviceFileName = sSnapshot,
                DataTransferDirection = IPSyncOperationIPSyncDataTransferDirection.OutgoingFile, DataTransferDirectionSpecified = true
            }).Last();
            Assert.Empty(push.ErrorList.Select(e => e.ErrorDesc));
            // This step names the server-side file through push.ServiceFileName. Its
            // OutCommandBytes become the next step's InCommandBytes.
            IPSyncOperation proc = Run("device1", "sync1", new IPSyncOperation
            {
                Command = 1003, CommandSpecified = true, ServiceFileName = push.ServiceFileName,
                DataTransferDirection = IPSyncOperationIPSyncDataTransferDirection.Outgoing, DataTransferDirectionSpecified = true
            }).Last();
            Assert.Empty(proc.ErrorList.Select(e => e.ErrorDesc));
            string sResult = Path.Combine(Path.GetTempPath(), "DNProc" + Guid.NewGuid().ToString("N") + ".xml");
            IPSyncOperation processed = Run("device1", "sync1", new IPSyncOperation
            {
                Command = 1004, CommandSpecified = true, DeviceFileName = sResult, InCommandBytes = proc.OutCommandBytes,
                DataTransferDirection = IPSyncOperationIPSyncDataTransferDirection.Incomming, DataTransferDirectionSpecified = true
            }).Last();

            Assert.Empty(processed.ErrorList.Select(e => e.ErrorDesc));
            Assert.Contains(sRowId, File.ReadAllText(sResult));
        }

        [Fact]
        public void OldAppVersionIsAnsweredWithUpgradeCode()
        {
            string sFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sdf");
            // This is the same download with version 0.9.0.0. An error carrying code -55001 is
            // expected.
            IPSyncOperation result = Run("device1", "sync1", Download(1000, sFile, "0.9.0.0")).Last();
            Assert.Contains(result.ErrorList, e => e.ErrorCodeSpecified && e.ErrorCode == -55001);
        }

        [Fact]
        public void WrongPasswordIsRefusedAtLogin()
        {
            // With no operations, Run waits only for the first result, and that result must carry
            // errors.
            IPSyncOperation connect = Run("device1", "not-the-password").First();
            Assert.NotEmpty(connect.ErrorList);
        }
    }
}
