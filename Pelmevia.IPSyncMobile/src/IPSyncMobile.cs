/*
 * Runs a background worker thread that drains a synchronized queue of operations against the
 * PackageTrackerServiceM proxy. The worker logs in, runs each service command, and, when the
 * command asks for it, moves a file in chunks that are checked by size and MD5. StartIPSync must
 * run first: it stores the configuration, builds the queue, registers the internal connect
 * command, generates the connection token and starts RunIPSync. Callers add work through
 * QueueIPSyncOperation and get results back through the delegates on the configuration object.
 * Operations with negative command numbers are sent to delegates in funcs instead of the service.
 * The running, paused and working-state fields are written by one thread and read by the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Threading;
using System.Net;
using Pelmevia.Utility;
using Pelmevia.IPSyncMobile.IPSyncService;

namespace Pelmevia.IPSyncMobile
{
    public class IPSyncMobile
    {
        #region Members
        /// <summary>
        /// Replaced by a new proxy on every login attempt in ConnectService, and null until the
        /// first attempt; while null, IsNetworkConnected and IsServiceConnected both return false
        /// without calling the service.
        /// </summary>
        private PackageTrackerServiceM m_svcInstance;
        /// <summary>
        /// The worker loop keeps going while this is true; StopIPSync clears it, and the loop ends
        /// once the current pass finishes.
        /// </summary>
        private bool m_bRunning;
        private Queue m_queueOperations;
        private Thread m_IPSyncThread;
        private IPSyncMobileConfiguration m_Configuration;
        /// <summary>
        /// Pause flag, read only at the top of each worker pass, so an operation or queue drain
        /// already under way is not interrupted by PauseIPSync.
        /// </summary>
        private bool m_bIPSyncRunning;
        public Action<Object> ipsyncEvent;
        private IPSyncWorkingState m_ipSyncWorkingState = IPSyncWorkingState.Unknown;
        private IPSyncConnectionState m_ipSyncConnectionState = IPSyncConnectionState.Unknown;
        private IPSyncTransferDirection m_IPSyncTransferDirection = IPSyncTransferDirection.Unknown;
        /// <summary>
        /// A 32-character hex string set once per StartIPSync and passed on every login, token
        /// test, command and transfer call.
        /// </summary>
        private string m_ConnectionToken = string.Empty;
        /// <summary>
        /// The operation RunOperation is currently handling; GetCurrentlyRunningOperation returns
        /// it while the working state is Working, and RunOperation sets it back to null when it
        /// finishes.
        /// </summary>
        private IPSyncOperation operationResult;
        /// <summary>
        /// Set from the user id that Login returns; ConnectService counts a login as successful
        /// only when this is above zero.
        /// </summary>
        public int LoggedInUser { get; set; }
        public PelmeviaError LastError { get; set; }

        /// <summary>
        /// Negative values keep these internal commands apart from service commands, because
        /// RunOperation sends any command of zero or above to the service and looks up only
        /// negative ones in funcs.
        /// </summary>
        public enum IPSyncInternalFunc
        {
            ConnectService = -10000,
            nop_Ignore = -10001
        };

        public enum IPSyncWorkingState
        {
            Unknown = 0,
            Paused,
            Idle,
            Working,
            // The background queue only uploads, so its working state is the uploading state.
            Uploading = Working
        };

        public enum IPSyncTransferDirection
        {
            Unknown = 0,
            Upload,
            Download
        };

        public enum IPSyncConnectionState
        {
            Unknown = 0,
            NotConnected,
            Connected,
            /// <summary>
            /// NetworkAvailable has the same value as Connected, so a state read back from
            /// GetIPSyncConnectionState cannot tell the two apart.
            /// </summary>
            NetworkAvailable = Connected
        };

        #endregion

        #region Functions

        #region standard functions

        /// <summary>
        /// Requires StartIPSync to have created the thread. Abort raises ThreadAbortException in
        /// RunIPSync; its catch logs it, and the runtime rethrows the exception at the end of that
        /// catch block, which ends the loop.
        /// </summary>
        public void Shutdown()
        {
            StopIPSync();
            m_IPSyncThread.Abort();
        }

        /// <summary>
        /// Pending operations are dropped without any start, error or completion callback; an
        /// operation already dequeued by the worker still runs to the end.
        /// </summary>
        public void ClearQueue()
        {
            m_queueOperations.Clear();
        }

        public int GetQueuedCount()
        {
            // Counts operations not yet dequeued, so an operation being run by the worker is not
            // included.
            return m_queueOperations.Count;
        }

        private void CallEvent(IPSyncMobileEvent eventToLog)
        {
            if (ipsyncEvent != null)
            {
                ipsyncEvent(eventToLog);
            }
        }

        /// <summary>
        /// Every trace message reaches subscribers to ipsyncEvent as a VERBOSE event; CallEvent
        /// does nothing when no handler is attached.
        /// </summary>
        private void TraceIpSync(string sMessage)
        {
        	CallEventWithText(IPSyncMobileEvent.IPSyncMobileEventPriorityLevel.VERBOSE, sMessage);
        }
        
        private void CallEventWithText(IPSyncMobileEvent.IPSyncMobileEventPriorityLevel level, string sMessage)
        {
        	IPSyncMobileEvent log = new IPSyncMobileEvent();
        	log.eventPriority = level;
        	log.Message = sMessage;
        	CallEvent(log);
        }

        private void CallEventWithException(Exception ex)
        {
        	IPSyncMobileEvent log = new IPSyncMobileEvent();
            log.exception = ex;
            log.eventPriority = IPSyncMobileEvent.IPSyncMobileEventPriorityLevel.ERROR;
            CallEvent(log);
        }
        private void CallEventWithPelmeviaError(PelmeviaError[] wasperrors) 
        {
        	IPSyncMobileEvent log = new IPSyncMobileEvent();
        	log.errors = wasperrors;
        	log.eventPriority = IPSyncMobileEvent.IPSyncMobileEventPriorityLevel.ERROR;
        	CallEvent(log);
        }

        /// <summary>
        /// Takes effect at the next worker pass; while paused, the worker sets the working state to
        /// Paused and sleeps, and queued operations stay in the queue.
        /// </summary>
        public void PauseIPSync()
        {
            m_bIPSyncRunning = false;
            Log("PauseIPSync");
        }

        public void ResumeIPSync()
        {
            m_bIPSyncRunning = true;
            Log("ResumeIPSync");
        }

        /// <summary>
        /// Does not stop the worker immediately: the current pass, including any queue drain,
        /// finishes, then the loop test fails after the sleep.
        /// </summary>
        public void StopIPSync()
        {
            m_bRunning = false;
            Log("StopIPSync");
        }

        private string ConnectionToken
        {
            get
            {
                return m_ConnectionToken;
            }
        }

        /// <summary>
        /// A GUID with its hyphens removed gives 32 hex characters; the token is fixed for the life
        /// of the worker, so every relogin reuses it.
        /// </summary>
        private void GenerateConnectionToken()
        {
            string token = string.Empty;

            token = Guid.NewGuid().ToString().Replace("-", "");
            m_ConnectionToken = token;
            Log("using token " + token);

        }

        /// <summary>
        /// Tries to log in up to the configured retry count and returns true on the first success.
        /// With Windows authentication, success means the token test passes; otherwise it means
        /// Login returns no error and a positive user id. Each attempt builds a fresh proxy with
        /// the configured URL and timeout, and LastError keeps the error from the last Login.
        /// </summary>
        private bool ConnectService()
        {
            bool bReturn = false;
            int maxRetryCount = 3;
            int nRetryCount = 0;
            Log("ConnectService");
            try
            {
                LastError = null;
                // Any RetryCount of zero or more replaces the default of 3; with 0 the loop body
                // never runs and the method returns false without any attempt.
                if (m_Configuration.RetryCount >= 0)
                {
                    maxRetryCount = m_Configuration.RetryCount;
                }
                // The counter is incremented inside the loop test, so with a maximum of 3 the
                // attempts are logged as tries 1, 2 and 3, and the fourth test fails.
                Log("nMaxRetryCount = " + maxRetryCount.ToString());
                // Try several times before failing
                while (!bReturn && (nRetryCount++ < maxRetryCount))
                {
                    Log(string.Format("Login Try({0})", nRetryCount.ToString()));
                    // Create a new connection to the service
                    
                    m_svcInstance = new IPSyncService.PackageTrackerServiceM();
                    m_svcInstance.Url = m_Configuration.ServiceURL;
                    // ServiceTimeout is in seconds and the proxy timeout is in milliseconds; 30
                    // becomes 30000.
                    m_svcInstance.Timeout = m_Configuration.ServiceTimeout * 1000;
                    Log("URL = " + m_svcInstance.Url);

                    Int32 connectedUserId = -1;
                    bool bIsAdmin = true;
                    PelmeviaError error = null;

                    if (m_Configuration.UseWindowsAuthentication)
                    {
                        Log("UseWindowsAuthentication");
                        m_svcInstance.Credentials = new NetworkCredential(m_Configuration.DomainUserName, m_Configuration.DomainUserPassword, m_Configuration.DomainName);
                        // No Login call is made on this path, so LoggedInUser keeps its previous
                        // value; success rests only on TestTokenConnection for the current token.
                        bReturn = IsServiceConnected();
                    }
                    else
                    {
                        // Attempt Connection
                        Log("Login ");

                        Log("ServiceLogin " + m_Configuration.ServiceLogin);
                        Log("ServicePass ********");
                        m_svcInstance.Login(ConnectionToken, m_Configuration.ServiceLogin, m_Configuration.ServicePassword, out connectedUserId, out bIsAdmin, out error);
                        LoggedInUser = connectedUserId;
                        LastError = error;
                        Log("ret UserId " + connectedUserId.ToString());
                        // Both conditions are needed: a null error with a user id of zero or less
                        // still counts as a failed attempt and goes round the loop again.
                        bReturn = (error == null && LoggedInUser > 0);
                        if (!bReturn)
                        {
                            LogError(error);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The try surrounds the whole retry loop, so an exception from any attempt ends
                // all remaining attempts and the method returns false.
                LogError(new PelmeviaError() { ErrorDesc = e.Message, StackTrace = e.StackTrace });
            }
            Log("ConnectService = " + bReturn.ToString());
            return bReturn;
        }

        /// <summary>
        /// A null error is ignored. Otherwise it is written to the log with its fields and the
        /// logged-in user, and raised as a one-element ERROR event.
        /// </summary>
        private void LogError(PelmeviaError error)
        {
            if (error != null)
            {
                PelmeviaLogger.Log(WtLogLevel.ERROR, string.Format("IpSync Error(ErrorCode={0},ErrorCodeSpecified={1},ErrorDesc={2},Source={3},StackTrace={4},LoggedInUser={5})", error.ErrorCode.ToString(), error.ErrorCodeSpecified.ToString(), error.ErrorDesc, error.Source, error.StackTrace, LoggedInUser));
                CallEventWithPelmeviaError(new PelmeviaError[] { error });
            }
        }

        /// <summary>
        /// Every message, including plain progress text, is written at ERROR level to
        /// PelmeviaLogger and also raised as a VERBOSE event.
        /// </summary>
        private void Log(string sMessage)
        {
            PelmeviaLogger.Log(WtLogLevel.ERROR, sMessage);
            TraceIpSync(sMessage);
        }

        #endregion

        #region main function calls

        // Create the thread, bring to life
        public Boolean StartIPSync(IPSyncMobileConfiguration parms)
        {
            Boolean bReturn = false;

            try
            {
                Log("BEGIN StartIPSync");
                // A null ServiceLogin makes the ToString call below throw; the catch then returns
                // false before any thread is started.
                m_Configuration = parms;
                Log("RetryCount = " + m_Configuration.RetryCount.ToString());
                Log("MaxChunkSize = " + m_Configuration.MaxChunkSize.ToString());
                Log("ServiceLogin = " + m_Configuration.ServiceLogin.ToString());
                Log("ServicePassword = ********");
                Log("ServiceTimeout = " + m_Configuration.ServiceTimeout.ToString());
                Log("ServiceURL = " + m_Configuration.ServiceURL);
                // The queue is wrapped with Queue.Synchronized because callers enqueue on their
                // own threads while the worker peeks and dequeues.
                m_queueOperations = Queue.Synchronized(new Queue());
                m_bRunning = true;
                m_bIPSyncRunning = true;

                // Registers the connect command with a null delegate; RunOperation handles this
                // key inline and never invokes the delegate. A second StartIPSync on the same
                // instance finds the key already present, Dictionary.Add throws, and the method
                // returns false without starting another thread.
                funcs.Add((int)IPSyncInternalFunc.ConnectService, null);

                // The token must exist before the thread starts, because the worker's first login
                // and token test both send it.
                GenerateConnectionToken();

                // Create the thread object, passing in the RunIPSync method
                // via a ThreadStart delegate. This does not start the thread.
                m_IPSyncThread = new Thread(new ThreadStart(RunIPSync));

                // Start the thread
                m_IPSyncThread.Start();
                Log("Thread started");
                bReturn = true;
            }
            catch (Exception)
            {
                bReturn = false;
            }
            return bReturn;
        }

        private void RunIPSync()
        {
            Log("Inside RunIPSync thread function. Current Thread Name = " + Thread.CurrentThread.Name);

            // Each pass resets the state to Idle, acts only when operations are waiting, then
            // sleeps. While m_svcInstance is null, both connection tests fail and the pass calls
            // ConnectService instead of draining the queue.
            while (m_bRunning)
            {
                try
                {
                    if (m_bIPSyncRunning)
                    {
                        SetIPSyncWorkingState(IPSyncWorkingState.Idle);
                        SetIPSyncTransferDirection(IPSyncTransferDirection.Unknown);
                        if (m_queueOperations.Count > 0)
                        {
                            // Runs before the connection checks, so a registered internal command
                            // at the head of the queue, such as the connect command, can run while
                            // the service is unreachable.
                            PickFuncOperationFromQueue();
                            // IsNetworkConnected and IsServiceConnected each also report their
                            // result to serviceConnectionStatusCheck, so that delegate can be
                            // called twice on one pass.
                            if (IsNetworkConnected())
                            {
                                if (IsServiceConnected())
                                {
                                    SetIPSyncConnectionState(IPSyncConnectionState.Connected);
                                    // Reached only when both the service test and the token test
                                    // pass; the drain then runs every waiting operation without
                                    // checking the connection again between them.
                                    ProcessOperationQueue();
                                }
                                else
                                {
                                    SetIPSyncConnectionState(IPSyncConnectionState.NotConnected);
                                    ConnectService();
                                }
                            }
                            else
                            {
                                SetIPSyncConnectionState(IPSyncConnectionState.NotConnected);
                                // After a failed reconnect the operations stay queued and are
                                // tried again on the next pass after the sleep.
                                ConnectService();
                            }
                        }
                    }
                    else
                    {
                        SetIPSyncWorkingState(IPSyncWorkingState.Paused);
                    }
                    // ThreadLoopWait is passed to Thread.Sleep as milliseconds between passes.
                    Thread.Sleep(m_Configuration.ThreadLoopWait);
                }
                catch (ThreadAbortException ex)
                {
                    // The runtime rethrows ThreadAbortException after this block, so the loop does
                    // not go round again after an abort.
                    LogError(new PelmeviaError() { ErrorDesc = "RunIpSync()-> Thread Abort: " + ex.Message });
                }
                catch (Exception e)
                {
                    // Other exceptions are logged and the loop continues; since the sleep sits
                    // inside the try, a pass that throws before it starts the next pass without
                    // waiting.
                    LogError(new PelmeviaError() { ErrorDesc = "Error In RunIPSync Method: " + e.ToString(), StackTrace = e.StackTrace });
                }
            }
        }

        /// <summary>
        /// Calls the client's operationQueueEmpty delegate, if set, after an operation leaves the
        /// queue with nothing waiting.
        /// </summary>
        private void OnEmptyQueue()
        {
            if (m_Configuration.operationQueueEmpty != null)
            {
                m_Configuration.operationQueueEmpty();
            }
        }

        /// <summary>
        /// Asks the service whether it is reachable; the result is true only when both output flags
        /// from TestServiceConnection are true. Exceptions count as false, and the result is
        /// reported to serviceConnectionStatusCheck before it is returned.
        /// </summary>
        public Boolean IsNetworkConnected()
        {
            Boolean bResult = false;
            try
            {
                Boolean bSvcConnected = false;
                Boolean bIsUserAdmin = false;
                if (m_svcInstance != null)
                {
                    m_svcInstance.TestServiceConnection(out bSvcConnected, out bIsUserAdmin);
                    bResult = bSvcConnected && bIsUserAdmin;
                }

            }
            catch (Exception e)
            {
                Log("Unable to successfully connect to the IPSync Service: " + e.Message);
                bResult = false;
            }

            if (m_Configuration.serviceConnectionStatusCheck != null)
            {
                m_Configuration.serviceConnectionStatusCheck(bResult);
            }

            return bResult;
        }

        /// <summary>
        /// Same pattern as IsNetworkConnected, but tests whether the service still accepts this
        /// instance's connection token; both output flags must be true.
        /// </summary>
        public Boolean IsServiceConnected()
        {
        	Boolean bResult = false;
            try
            {
            	Boolean bTokenValid = false;
                Boolean bIsUserAdmin = false;
                if (m_svcInstance != null)
                {
                	m_svcInstance.TestTokenConnection(this.ConnectionToken, out bTokenValid, out bIsUserAdmin);
                    bResult = bTokenValid && bIsUserAdmin;
                }

            }
            catch (Exception e)
            {
                Log("Unable to successfully connect to the IPSync Service: " + e.Message);
                bResult = false;
            }

            if (m_Configuration.serviceConnectionStatusCheck != null)
            {
                m_Configuration.serviceConnectionStatusCheck(bResult);
            }

            return bResult;
        }

        /// <summary>
        /// Reads until bytesToRead bytes have been collected or the stream reports end of data, so
        /// the last chunk of a file comes back shorter. For 512000 bytes read in 204800-byte
        /// chunks, the calls return 204800, 204800 and 102400 bytes. On an exception the error is
        /// logged and null is returned.
        /// </summary>
        public Byte[] ReadToByteArray(Stream stream, int bytesToRead)
        {
            Log("bytesToRead=" + bytesToRead.ToString());
            int read = 0;
            MemoryStream ms = new MemoryStream();
            Byte[] bReturn = null;
            try
            {
                Byte[] bArray = new Byte[bytesToRead];
                while (read < bytesToRead)
                {
                    int readChunk = stream.Read(bArray, 0, bytesToRead - read);
                    if (readChunk <= 0)
                    {
                        break;
                    }
                    ms.Write(bArray, 0, readChunk);
                    read += readChunk;
                }
                bReturn = ms.ToArray();
                if (bReturn != null)
                {
                    Log("result=" + bReturn.Length.ToString());
                }
                else
                {
                    Log("result=null");
                }
            }
            catch (Exception e)
            {
                LogError(new PelmeviaError() { ErrorDesc = e.Message, StackTrace = e.StackTrace });
            }
            return bReturn;
        }

        /// <summary>
        /// Produces the file's MD5 as 32 lowercase hex characters with the separators removed; the
        /// transfer checks compare this with ServiceFileMD5 using ordinary string equality, so an
        /// uppercase value from the service counts as a mismatch.
        /// </summary>
        string GetMD5(string sFilePath)
        {
            Log("GetMD5:sFilePath=" + sFilePath);
            string sReturn = string.Empty;
            using (MD5 md5 = MD5.Create())
                using (FileStream fileStream = File.OpenRead(sFilePath))
                {
                    {
                        sReturn = BitConverter.ToString(md5.ComputeHash(fileStream)).Replace("-", "").ToLower();
                    }
                }
            Log("GetMD5:md5res=" + sReturn);
            return sReturn;
        }

        /// <summary>
        /// Appends one error by copying the array, then logs it and raises it as an event. The List
        /// constructor throws ArgumentNullException when ErrorList is null, so the operation needs
        /// an array, even an empty one.
        /// </summary>
        public void AddError(ref IPSyncOperation op, PelmeviaError err)
        {
            List<PelmeviaError> errorList = new List<PelmeviaError>(op.ErrorList);
            errorList.Add(err);
            op.ErrorList = errorList.ToArray();
            LogError(err);
        }

        /// <summary>
        /// Same append as AddError, but it neither logs nor raises an event; errors added this way
        /// surface only when PublishErrors runs later.
        /// </summary>
        public static void AddPelmeviaError(ref IPSyncOperation op, PelmeviaError err)
        {
            List<PelmeviaError> errorList = new List<PelmeviaError>(op.ErrorList);
            errorList.Add(err);
            op.ErrorList = errorList.ToArray();
        }

        /// <summary>
        /// Sends the device file in chunks through IPSyncUploadFile, then calls
        /// IPSyncUploadFileEnded. The operation the service returns is checked against the local
        /// file, first by size and, only when the sizes match, by MD5. Failures are added to the
        /// operation's ErrorList rather than thrown.
        /// </summary>
        private IPSyncOperation _DoUpload(IPSyncOperation op)
        {
            IPSyncOperation ret = op;
            StreamReader sr = null; ;
            try
            {
                Log("_DoUpload");
                Log("DeviceFileName=" + op.DeviceFileName);
                FileInfo fi = new FileInfo(op.DeviceFileName);
                // 200 KB is 204800 bytes; any MaxChunkSize above zero replaces it.
                int chunkSz = 200 * 1024; //200KB
                if (m_Configuration.MaxChunkSize > 0)
                {
                    chunkSz = m_Configuration.MaxChunkSize;
                }
                sr = new StreamReader(op.DeviceFileName);
                {

                Log("chunkSize=" + chunkSz.ToString());
                // Ceiling division: 450000 bytes in 204800-byte chunks is 2 full chunks plus 40400
                // bytes, so 3 chunks. An empty file gives 0 chunks and goes straight to
                // IPSyncUploadFileEnded.
                long nChunks = fi.Length / chunkSz;
                if ((fi.Length % chunkSz) > 0)
                {
                    nChunks++;
                }
                Log("#chunks=" + nChunks.ToString());
                for (Int32 i = 0; i < nChunks; i++)
                {
                    Log(string.Format("chunk:" + (i + 1).ToString()));
                    // The StreamReader is used only for its underlying stream, so the bytes are
                    // sent as stored on the device, without text decoding.
                    Byte[] bToSend = ReadToByteArray(sr.BaseStream, chunkSz);

                    Log("Call IPSyncUploadFile");
                    Log("Sent=" + bToSend.Length.ToString());
                    Int32 uploaded = 0;
                    bool bValid = true;
                    int tosend = bToSend.Length;
                    m_svcInstance.IPSyncUploadFile(this.ConnectionToken, op, bToSend, out uploaded, out bValid);

                    Log("Recvd=" + uploaded.ToString());
                    // The service must report receiving exactly the bytes sent; any difference
                    // records the zero-based chunk number and stops sending further chunks.
                    if (uploaded != tosend)
                    {
                        AddError(ref ret, new PelmeviaError() { ErrorDesc = string.Format("Error uploading chunk {0}, Sent={1}, Uploaded={2}", i.ToString(), tosend, uploaded) });
                        break;
                    }

                    if(m_Configuration.operationProgressCallback != null) {
                        // Progress uses the one-based chunk number, so 3 chunks report 33, 66 and
                        // 100.
                        ret.ProgressPercent = (int)(((i+1)*100.0)/nChunks);
                        m_Configuration.operationProgressCallback (ret);
                    }
                }
                sr.Close();
                sr = null;

                // Also reached after a short chunk broke the loop, so the service is always told
                // the upload ended and the size check then runs on what it received.
                Log("Call IPSyncUploadFileEnded");
                ret = m_svcInstance.IPSyncUploadFileEnded(this.ConnectionToken, ret);
                Log("SvcFileSize=" + ret.ServiceFileSize.ToString());
                Log("DevFileSize=" + fi.Length.ToString());
                // ret now holds the object returned by the service, so ServiceFileSize and
                // ServiceFileMD5 here come from the service's reply.
                if (ret.ServiceFileSize != fi.Length)
                {
                    AddError(ref ret, new PelmeviaError() { ErrorDesc = string.Format("Error uploading file DevFile={0}, SvcFile={1}, SentToSvc={2}, RecvdBySvc={3}", ret.DeviceFileName, ret.ServiceFileName, fi.Length, ret.ServiceFileSize) });
                }
                else
                {
                    string sDevMD5 = GetMD5(op.DeviceFileName);
                    string sServiceMD5 = ret.ServiceFileMD5;
                    Log("SvcFileMD5=" + sServiceMD5);
                    Log("DevFileMD5=" + sDevMD5);
                    if (sDevMD5 != sServiceMD5)
                    {
                        AddError(ref ret, new PelmeviaError() { ErrorDesc = string.Format("Error uploading file DevFile={0}, SvcFile={1}, MD5 SentToSvc={2}, MD5 RecvdBySvc={3}", ret.DeviceFileName, ret.ServiceFileName, sDevMD5, sServiceMD5) });
                    }
                }
                }
            }
            catch (Exception e)
            {
                Log("exception in DoUpload " + e.Message);
                AddError(ref ret, new PelmeviaError() { StackTrace = e.StackTrace, Source = "DoUpload", ErrorDesc = e.Message });
            }
            finally
            {
                if (sr != null) {
                    sr.Close();
                }
            }
            return ret;
        }

        /// <summary>
        /// Writes the service file to DeviceFileName in chunks from IPSyncDownloadChunk, then
        /// checks the written file against the size and MD5 the service reported. The number of
        /// chunks comes from ServiceFileSize, which RunCommand's reply has to supply. Failures are
        /// added to the operation's ErrorList rather than thrown.
        /// </summary>
        private IPSyncOperation _DoDownload(IPSyncOperation op)
        {
            StreamWriter sw = null;
            Stream stream = null;
            IPSyncOperation ret = op;
            try
            {
                Log("_DoDownload");
                int chunkSz = 200 * 1024; //200KB
                if (m_Configuration.MaxChunkSize > 0)
                {
                    chunkSz = m_Configuration.MaxChunkSize;
                }
                // Ceiling division as in _DoUpload; a ServiceFileSize of 0 gives no chunk
                // requests, and only the empty file is created.
                long nChunks = ((op.ServiceFileSize) / chunkSz);
                if ((op.ServiceFileSize % chunkSz) > 0)
                {
                    nChunks++;
                }
                long chunkBeginPosition = 0;
                Boolean bIncremental = true;
                Boolean bLastDownloadReturnedBlock = true;

                PelmeviaError errorReturn = null;
                Log("ChunkSize=" + chunkSz.ToString());
                Log("#chunks=" + nChunks.ToString());
                Log("DevFile=" + op.DeviceFileName);
                String directoryName = Path.GetDirectoryName(op.DeviceFileName);
                if (!Directory.Exists(directoryName))
                {
                    Directory.CreateDirectory(directoryName);
                }
                // Opening with append set to false truncates any existing file. Bytes are written
                // to the writer's underlying stream, so no text encoding is applied.
                sw = new StreamWriter(op.DeviceFileName,false);
                stream = sw.BaseStream;

                for (Int32 i = 0; i < nChunks; i++)
                {
                    Log("chunk:" + (i + 1).ToString());
                    // Chunk i starts at chunkSz times i; with 204800-byte chunks the third request
                    // (i = 2) starts at 409600. The two flags passed with it stay true on every
                    // request.
                    chunkBeginPosition = (chunkSz * i);
                    Byte[] bChunk = m_svcInstance.IPSyncDownloadChunk(this.ConnectionToken, op, chunkBeginPosition, bLastDownloadReturnedBlock, chunkSz, bIncremental, out errorReturn);
                    // svc returned bytes successfully
                    if (bChunk != null && errorReturn == null)
                    {
                        stream.Write(bChunk, 0, bChunk.Length);
                        Log("wrote chunk size:" + bChunk.Length.ToString());
                    }
                    // A chunk that returns an error is not written, but the loop still asks for
                    // the later chunks; the file then ends short and the size check below adds a
                    // further error.
                    if(errorReturn!=null)
                    {
                        Log("chunk:error");
                        AddError(ref ret, errorReturn);
                    }
                    if (m_Configuration.operationProgressCallback != null)
                    {
                        ret.ProgressPercent = (int)(((i + 1) * 100.0) / nChunks);
                        m_Configuration.operationProgressCallback(ret);
                    }
                }

                chunkBeginPosition = 0;
                stream.Flush();
                sw.Close();
                stream = null;
                sw = null;
                {
                FileInfo info = new FileInfo(op.DeviceFileName);
                // The MD5 is computed only when the sizes match, so a size mismatch records one
                // validation error, not two.
                if (info.Length != ret.ServiceFileSize)
                {
                    Log(string.Format("Error downloading: file size validation failed. DevFile={0}, SvcFile={1}, SentByService={2}, RecvdOnDev={3}", ret.DeviceFileName, ret.ServiceFileName, op.ServiceFileSize, info.Length));
                    AddError(ref ret, new PelmeviaError() { ErrorDesc = "Error downloading data: file size validation failed." });
                }
                else
                {
                    String sDevMD5 = GetMD5(ret.DeviceFileName);

                    String sServiceMD5 = ret.ServiceFileMD5;
                    if (sDevMD5 != sServiceMD5)
                    {
                        Log(string.Format("Error downloading: MD5 validation failed. DevFile={0}, SvcFile={1}, SentByServiceMD5={2}, RecvdOnDevMD5={3}", ret.DeviceFileName, ret.ServiceFileName, sServiceMD5, sDevMD5));
                        AddError(ref ret, new PelmeviaError() { ErrorDesc = "Error downloading data: MD5 validation failed." });
                    }
                }
                }
            }
            catch (Exception e)
            {
                Log("exception in DoDownload " + e.Message);
                AddError(ref ret, new PelmeviaError() { StackTrace = e.StackTrace, Source = "DoDownload", ErrorDesc = e.Message });
                // Closes the file after an exception so a partial download does not keep it open;
                // the partial file is left on disk.
                if (stream != null)
                {
                    stream.Flush();
                }
                if (sw != null)
                {
                    sw.Close();
                }
            }
            return ret;
        }

        #region Callbacks Management

        /// <summary>
        /// Passes the whole error array to the client's operationErrorCallback, if one is set.
        /// </summary>
        private void OnErrorCallback(IPSyncOperation operationResult)
        {
            if (m_Configuration.operationErrorCallback != null)
            {
                m_Configuration.operationErrorCallback(operationResult.ErrorList);
            }
        }

        /// <summary>
        /// The client callback gets the errors first, then each error is logged and raised as its
        /// own ERROR event; an operation without errors triggers neither.
        /// </summary>
        private void PublishErrors(IPSyncOperation operationResult)
        {
            if (HasErrors(operationResult))
            {
                OnErrorCallback(operationResult);
                foreach (PelmeviaError error in operationResult.ErrorList)
                {
                    LogError(error);
                }
            }
        }


        #endregion
        /// <summary>
        /// Runs operations one at a time on the worker thread until the queue is empty, including
        /// any enqueued by other threads during the drain.
        /// </summary>
        private void ProcessOperationQueue()
        {
            while (m_queueOperations.Count > 0)
            {
                object obj = m_queueOperations.Dequeue();
                RunOperation(obj);
            }
        }

        /// <summary>
        /// Only looks at the head of the queue and only takes it when its command is negative and
        /// registered in funcs; anything else stays queued for ProcessOperationQueue.
        /// </summary>
        private void PickFuncOperationFromQueue()
        {
            object obj = m_queueOperations.Peek();
            if (obj is IPSyncOperation)
            {
                IPSyncOperation opRes = obj as IPSyncOperation;
                if (opRes.Command < 0)
                {
                    if (funcs != null
                        && funcs.ContainsKey(opRes.Command))
                    {
                        // also run it
                        object funcToRun = m_queueOperations.Dequeue();
                        RunOperation(funcToRun);
                    }
                }
            }
        }

        #region IPSyncOperation management routines

        /// <summary>
        /// Returns null on an empty queue, because the InvalidOperationException from Peek is
        /// swallowed.
        /// </summary>
        public IPSyncOperation PeekOperationFromQueue()
        {
            IPSyncOperation Result = null;
            try
            {
                object obj = m_queueOperations.Peek();
                if (obj is IPSyncOperation)
                {
                    Result = obj as IPSyncOperation;
                }
            }
            catch (Exception)
            {
            }
            return Result;
        }

        /// <summary>
        /// Removes the head operation so the worker never runs it and no callbacks fire for it;
        /// returns null when the queue is empty.
        /// </summary>
        public IPSyncOperation DequeueOperationFromQueue()
        {
            IPSyncOperation ret = null;
            try
            {
                object obj = m_queueOperations.Dequeue();
                if (obj is IPSyncOperation)
                {
                    ret = obj as IPSyncOperation;
                }
            }
            catch (Exception)
            {
            }
            return ret;
        }
        #endregion

        #region internal state functions

        /// <summary>
        /// Written by the worker thread and read by callers; the value reflects the last state the
        /// worker set.
        /// </summary>
        public IPSyncWorkingState GetIPSyncWorkingState()
        {
            return m_ipSyncWorkingState;
        }

        private void SetIPSyncWorkingState(IPSyncWorkingState newState)
        {
            m_ipSyncWorkingState = newState;
        }


        public IPSyncConnectionState GetIPSyncConnectionState()
        {
            return m_ipSyncConnectionState;
        }

        private void SetIPSyncConnectionState(IPSyncConnectionState newState)
        {
            m_ipSyncConnectionState = newState;
        }

        public IPSyncTransferDirection GetIPSyncTransferDirection()
        {
            return m_IPSyncTransferDirection;
        }

        private void SetIPSyncTransferDirection(IPSyncTransferDirection newState)
        {
            m_IPSyncTransferDirection = newState;
        }


        #endregion


        /// <summary>
        /// Dictionary.Add throws ArgumentException for a command already registered, including the
        /// connect command added by StartIPSync. Only negative commands are looked up here;
        /// RunOperation sends any command of zero or above to the service.
        /// </summary>
        public void AddFunc(int iCommand, Func<IPSyncOperation, IPSyncOperation> funcop)
        {
            funcs.Add(iCommand, funcop);
        }

        /// <summary>
        /// Also removes the connect command, after which a queued connect operation is no longer
        /// picked up early and only receives the completion callback when it finally runs.
        /// </summary>
        public void Clearfunc()
        {
            funcs.Clear();
        }


        /// <summary>
        /// Maps negative command numbers to client delegates, each taking the queued operation and
        /// returning the operation to report.
        /// </summary>
        private Dictionary<int, Func<IPSyncOperation, IPSyncOperation>> funcs = new Dictionary<int, Func<IPSyncOperation, IPSyncOperation>>();

        /// <summary>
        /// Checks whether current operation result has errors
        /// </summary>
        /// <param name="operationResult">Current operation result</param>
        /// <returns>True when there are errors</returns>
        private Boolean HasErrors(IPSyncOperation operationResult)
        {
            // A null ErrorList counts as having no errors.
            return operationResult.ErrorList != null && operationResult.ErrorList.Count() > 0;
        }

        /// <summary>
        /// Uploading has the same value as Working, so an operation is also returned during a
        /// transfer.
        /// </summary>
        public IPSyncOperation GetCurrentlyRunningOperation()
        {
            if (GetIPSyncWorkingState() == IPSyncWorkingState.Working)
            {
                return operationResult;
            }
            return null;
        }

        /// <summary>
        /// Handles one dequeued operation. A service command goes through RunCommand, the optional
        /// file transfer, then RunCommandCompleted, and each later step is skipped once an error
        /// exists. A registered negative command runs locally with progress 0 and 100. Either way
        /// the completion callback fires, the empty-queue callback fires if nothing is waiting, and
        /// the state returns to Idle.
        /// </summary>
        private void RunOperation(
            object obj)
        {
            if (obj is IPSyncOperation)
            {
                SetIPSyncWorkingState(IPSyncWorkingState.Working);
                IPSyncOperation operationToRun = obj as IPSyncOperation;
                operationResult = operationToRun;

                // override the operation if the client callback needs to run first
                if (m_Configuration.operationStartingCallback != null)
                {
                    // The starting callback may replace operationResult, but the command number
                    // and the RunCommand request still come from the original queued operation,
                    // and a successful RunCommand overwrites the replacement.
                    operationResult = m_Configuration.operationStartingCallback(operationResult);
                }

                if (operationToRun.Command >= 0)
                {
                    try
                    {
                        // The service's reply becomes the result, so its DataTransferDirection,
                        // file sizes and MD5 decide the transfer step that follows.
                        operationResult = m_svcInstance.RunCommand(this.ConnectionToken, operationToRun);
                    }
                    catch (Exception e)
                    {
                        PelmeviaError pelmeviaError = new PelmeviaError()
                        {
                            ErrorDesc = "Error running command: " + e.Message,
                            Source = "Client side exception on svc.RunCommand()",
                            StackTrace = e.StackTrace
                        };
                        AddErrorToOperationResult(pelmeviaError);
                    }

                    // Execute extra data if defined
                    if (!HasErrors(operationResult))
                    {
                        // Any other direction value leaves the transfer direction at Unknown and
                        // goes straight on to RunCommandCompleted.
                        switch (operationResult.DataTransferDirection)
                        {
                            case IPSyncOperationIPSyncDataTransferDirection.Upload:
                                SetIPSyncTransferDirection(IPSyncTransferDirection.Upload);
                                operationResult = _DoUpload(operationResult);
                                break;
                            case IPSyncOperationIPSyncDataTransferDirection.Download:
                                SetIPSyncTransferDirection(IPSyncTransferDirection.Download);
                                operationResult = _DoDownload(operationResult);
                                break;

                        }
                    }

                    if (!HasErrors(operationResult))
                    {
                        try
                        {
                            // Called only when RunCommand and any transfer added no errors; a
                            // failed upload or download therefore never reports completion to the
                            // service.
                            operationResult = m_svcInstance.RunCommandCompleted(this.ConnectionToken, operationResult);
                        }
                        catch (Exception e)
                        {
                            PelmeviaError pelmeviaError = new PelmeviaError()
                            {
                                ErrorDesc = "Error running completed command: " + e.Message,
                                Source = "Client side exception on svc.RunCommandCompleted()",
                                StackTrace = e.StackTrace
                            };
                            AddErrorToOperationResult(pelmeviaError);
                        }
                    }


                    // Errors from any of the steps above are published once here, after the last
                    // step that ran.
                    if (HasErrors(operationResult))
                    {
                        // Report Error Messages as defined by client
                        PublishErrors(operationResult);
                    }
                }
                else if (funcs.ContainsKey(operationToRun.Command))
                {
                    // Progress is reported at 0 before and 100 after the internal command,
                    // whatever the outcome.
                    OnUpdateProgressStatus(ref operationResult, 0);
                    int funcop = operationToRun.Command;
                    switch (funcop)
                    {
                        case (int)(IPSyncInternalFunc.ConnectService):
                            // Logs in again only when one of the two tests fails; a connection
                            // that is already valid leaves the operation without errors. Both
                            // tests also report to serviceConnectionStatusCheck.
                            if (!IsNetworkConnected() || !IsServiceConnected())
                            {
                                if (!ConnectService())
                                {
                                    AddPelmeviaError(ref operationResult, new PelmeviaError() { ErrorDesc = "Connection failed." });
                                }
                            }
                            break;
                        default:
                            // The delegate receives the original queued operation, and its return
                            // value replaces anything the starting callback produced.
                            operationResult = funcs[operationToRun.Command](operationToRun);
                            break;
                    }
                    OnUpdateProgressStatus(ref operationResult, 100);
                    PublishErrors(operationResult);

                }

                // Publish results to client code
                if (m_Configuration.operationCompleteCallback != null)
                {
                    // Called for every IPSyncOperation handled here, with or without errors,
                    // including negative commands that are not registered in funcs.
                    m_Configuration.operationCompleteCallback(operationResult);
                }

                // Checked after each operation, so it also fires when an internal command run by
                // PickFuncOperationFromQueue leaves the queue empty.
                if (m_queueOperations.Count == 0)
                {
                    OnEmptyQueue();
                }
                operationResult = null;
                SetIPSyncWorkingState(IPSyncWorkingState.Idle);
            }
        }

        /// <summary>
        /// Appends to the current operationResult, creating a one-element array when the list is
        /// null and copying into a new array otherwise.
        /// </summary>
        private void AddErrorToOperationResult(PelmeviaError err)
        {
            if (operationResult.ErrorList == null)
            {
                operationResult.ErrorList = new PelmeviaError[1];
                operationResult.ErrorList[0] = err;
            }
            else
            {
                PelmeviaError[] list = operationResult.ErrorList;
                List<PelmeviaError> newlist = new List<PelmeviaError>();
                if (list.Length > 0)
                {
                    newlist.AddRange(list);
                }
                newlist.Add(err);
                operationResult.ErrorList = newlist.ToArray();
            }
        }

        /// <summary>
        /// The percent is written to the operation only when a progress callback is set.
        /// </summary>
        private void OnUpdateProgressStatus(ref IPSyncOperation operationResult, int percent)
        {
            if (m_Configuration.operationProgressCallback != null)
            {
                operationResult.ProgressPercent = percent;
                m_Configuration.operationProgressCallback(operationResult);
            }
        }

        /// <summary>
        /// Requires StartIPSync to have created the queue; the queue is null until then.
        /// </summary>
        public string QueueIPSyncOperation(IPSyncOperation op)
        {
            // The id is a GUID string that keeps its hyphens, unlike the connection token, and it
            // replaces any id the caller already set.
            string operationId = op.OperationId = Guid.NewGuid().ToString();

            // Add clean empty array for errors
            List<PelmeviaError> errorList = new List<PelmeviaError>();
            // Any errors already on the operation are discarded, so every queued operation starts
            // with an empty, non-null error array that AddError can copy.
            op.ErrorList = errorList.ToArray();
            m_queueOperations.Enqueue(op);
            Log("queued operation " + operationId);
            return operationId;
        }

        #endregion

        #endregion

    }
}
