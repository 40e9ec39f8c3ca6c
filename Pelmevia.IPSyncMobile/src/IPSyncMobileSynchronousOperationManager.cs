using System.Collections.Generic;
using System.Linq;
using System.Text;
using Pelmevia.IPSyncMobile.IPSyncService;
using System.Windows.Forms;

namespace Pelmevia.IPSyncMobile
    //This is a simple class to help the pelmevia mobile application quickly implement a ip sync connection and handle callbacks
    //The general collection of operation is as follows
    //1) Configure any of the delegate callbacks
    //2) Start ip sync
    //3) Test service connection - Tests connection to the service
    //4) Do operation queue - uses a list of operations and processes them through the ip sync engine
    //5) Test service connection - again test service connection (for persistent connections only)
    
{
    /// <summary>
    /// Wraps the sync engine around one modal progress dialog. The engine calls back from its own
    /// queue, so each dialog update goes through UpdateProgress, ShowRetry or ShowClose, which
    /// marshal onto the UI thread.
    /// </summary>
    public class IPSyncMobileSynchronousOperationManager
    {
        IPSyncMobile m_mobiSync = new IPSyncMobile();
        /// <summary>
        /// Null until the first operation completes, so HasErrors throws if it runs before that.
        /// </summary>
        IPSyncOperation m_OperationResult; //used to store operation result from the GUI thread for use elsewhere
        /// <summary>
        /// Holds the full list from the last DoOperation call so that Retry can queue every
        /// operation again, not just the ones that had not run.
        /// </summary>
        List<IPSyncOperation> m_DoOperation_Queued = new List<IPSyncOperation>();
        IPSyncMobileProgress m_progressDlg;

        public IPSyncOperation OperationResult
        {
            get { return m_OperationResult;}
        }

        public bool ShowConnectionStatus { get; set; }

        public string Title { get; set; }

        public string OperationsCompleteText { get; set; }

        public bool TestServiceConnection()
        { return m_mobiSync.IsServiceConnected(); }

        public bool HasErrors()
        {
            return m_OperationResult.ErrorList != null && m_OperationResult.ErrorList.Length > 0;
        }

        public List<int> TerminatingErrorCodes { get; set; }

        /// <summary>
        /// Returns true when a configured code appears exactly once among the errors. A code that
        /// appears twice makes Count() equal 2 and does not match.
        /// </summary>
        public bool HasTerminatingError(PelmeviaError[] errors)
        {
            // TerminatingErrorCodes is dereferenced here, so assigning null to it makes this
            // throw.
            if (errors != null && errors.Length > 0 && TerminatingErrorCodes.Count > 0)
            {
                foreach (int nErrorCode in TerminatingErrorCodes)
                {
                    var error = from v in errors
                                where (v.ErrorCodeSpecified && v.ErrorCode == nErrorCode)
                                select nErrorCode;
                    if (error != null && error.Count() == 1)
                        return true;
                }
            }
            return false;
        }

        public IPSyncMobileSynchronousOperationManager()
        {
            m_progressDlg = new IPSyncMobileProgress("Status", "Please wait...");
            ShowConnectionStatus = true;
            Title = string.Empty;
            TerminatingErrorCodes = new List<int>();
        }

        public IPSyncMobileSynchronousOperationManager(IPSyncMobileConfiguration config)
            : this()
        {
            Init(config);
        }

        /// <summary>
        /// This is used to configure and start the ip sync engine. All transfer and service checking is done via its
        /// own asynchronous queue. Only functions owned by this class will have a return result. Use the
        /// callbacks to customize for the client application.
        /// </summary>
        /// <param name="config"></param>
        public void Init(IPSyncMobileConfiguration config)
        {
            m_progressDlg.m_OnRetry = OnRetry;
            m_progressDlg.m_OnClose = OnClose;
            config.operationStartingCallback = OnOperationStarting;
            config.operationProgressCallback = OnOperationProgress;
            config.operationCompleteCallback = OnOperationComplete;
            config.operationQueueEmpty = OnQueueIsEmpty;
            config.operationErrorCallback = OnOperationError;
            config.serviceConnectionStatusCheck = OnConnectionStatusCheck;
            m_mobiSync.StartIPSync(config);
        }

        public void AddFunc(int iCommand, System.Func<IPSyncOperation, IPSyncOperation> funcOp)
        {
            m_mobiSync.AddFunc(iCommand, funcOp);
        }

        public void ClearFunc()
        {
            m_mobiSync.Clearfunc();
        }

        /// <summary>
        /// This function is used to indicate whether or not there is a connection to the service at the ip address and port
        /// specified during ip sync initialization - this function method then updates the form progress bar
        /// </summary>
        /// <param name="sender"></param>
        private void OnConnectionStatusCheck(object sender)
        {
            if (ShowConnectionStatus)
            {
                m_progressDlg.ConnectionStatus = ((bool)sender) ? "Status: Connected" : "Status: Not Connected";
                m_progressDlg.UpdateProgress();
            }
        }

        /// <summary>
        /// This is a callback that indicates an operation is beginning - the progress bar is updated for the operation
        /// and the operation is passed back unchanged
        /// </summary>
        /// <param name="sender"></param>
        private IPSyncOperation OnOperationStarting(IPSyncOperation sender)
        {
            OnOperationProgress(sender);
            return sender;
        }

        /// <summary>
        /// This is a callback that indicates an operation is still processing - it will send back a percent complete
        /// and an description of the operation which are then placed in the progress bar
        /// </summary>
        /// <param name="sender"></param>
        private void OnOperationProgress(object sender)
        {
            IPSyncOperation operationsItem = (IPSyncOperation)sender;
            int iPercent = operationsItem.ProgressPercent;
            int iTotalOperation = m_DoOperation_Queued.Count;
            // Assumes the engine removes an operation from its queue before reporting it. For
            // example, with 5 queued and 3 still waiting, this shows "Progress 2 of 5".
            int iCompleteOperations = iTotalOperation - m_mobiSync.GetQueuedCount();
            m_progressDlg.OperationProgressName = string.Format("Progress {0} of {1}\r\n{2}", iCompleteOperations.ToString(), iTotalOperation.ToString(), operationsItem.OperationName);
            m_progressDlg.ProgressPercent = iPercent;
            if (operationsItem.DataTransferDirection == IPSyncOperationIPSyncDataTransferDirection.Download || operationsItem.DataTransferDirection == IPSyncOperationIPSyncDataTransferDirection.Upload)
            {
                // A download at 0% is treated as the server still preparing data, not as a stalled
                // transfer.
                if (iPercent == 0 && operationsItem.DataTransferDirection == IPSyncOperationIPSyncDataTransferDirection.Download)
                    m_progressDlg.ProgressText = "Preparing data on server...";
                else
                    m_progressDlg.ProgressText = "Transferring data " + iPercent.ToString() + " % ";
            }
            else
            {
                if (iPercent > 0)
                    m_progressDlg.ProgressText = iPercent.ToString() + " % ";
                else
                    m_progressDlg.ProgressText = "";
            }
            m_progressDlg.UpdateProgress();
        }

        /// <summary>
        /// This is a callback that indicates an operation has completed - a new operation will rarely commence without
        /// this callback being initiated first
        /// </summary>
        /// <param name="sender"></param>
        private void OnOperationComplete(object sender)
        {
            // Kept so that HasErrors, OnQueueIsEmpty and ClearErrors can read the last result
            // after this callback returns.
            m_OperationResult = (IPSyncOperation)sender;  //store in local varible so we can check error properties
            if (HasErrors())
            {
                // A terminating code closes the dialog at once, and ShowDialog in DoOperation then
                // returns. The queue is still cleared below, so nothing further runs.
                if (HasTerminatingError(m_OperationResult.ErrorList))
                    m_progressDlg.ManuallyClose();          //close straight away when a terminating error is returned
                else
                {
                    m_progressDlg.UpdateProgress();
                    m_progressDlg.ShowRetry(true);          //convinient point to ask for manual retry
                }
                // Stops the remaining operations so the user can decide on Retry before anything
                // else runs.
                m_mobiSync.ClearQueue();
            }
            else
            {   //if there are no result errors then update progress
                m_progressDlg.UpdateProgress();
                m_progressDlg.ShowRetry(false);
            }
        }

        /// <summary>
        /// This is a callback that indicates the queue is empty and transfer of files and service connections are complete
        /// the close button is made visible here
        /// </summary>
        private void OnQueueIsEmpty()
        {
            if (HasErrors())
            {   //usually never reached since tested above - but leave in just in case
                m_progressDlg.UpdateProgress();
                m_progressDlg.ShowRetry(true);
                m_mobiSync.ClearQueue();        //clear any remaining queued operations
            }
            else
            {    //completed without errors
                // An empty or null OperationsCompleteText falls back to the built-in message.
                m_progressDlg.ProgressText = (string.IsNullOrEmpty(OperationsCompleteText)) ? "Transfer and setup complete." : OperationsCompleteText;
                m_progressDlg.OperationProgressName = "";
                m_progressDlg.ConnectionStatus = "";
                m_progressDlg.UpdateProgress();
            }
            // Close is shown on both paths because the queue is empty either way and the dialog
            // has nothing left to wait for.
            m_progressDlg.ShowClose(true);
        }

        /// <summary>
        /// This is a callback that indicates an error has occurred while performing a service check or transferring files
        /// and or directories - the close and retry button are made visible here
        /// </summary>
        /// <param name="sender"></param>
        private void OnOperationError(object sender)
        {
            // Cleared before checking for a terminating code, so even a terminating error stops
            // the remaining work. In that case the dialog is left with no buttons to show.
            m_mobiSync.ClearQueue();        //If there is an error then clear the queue - queue can be resumed when the retry button is pushed
            PelmeviaError[] errorList = (PelmeviaError[])sender;
            if (HasTerminatingError(errorList))
                return;
            // The error text is built on the dialog's thread because the callback arrives from the
            // engine's thread.
            m_progressDlg.Invoke(new System.EventHandler(UpdateStatusText), new object[] { errorList, System.EventArgs.Empty });
            m_progressDlg.UpdateProgress();
            m_progressDlg.ShowRetry(true);
            m_progressDlg.ShowClose(true);
        }

        /// <summary>
        /// Used to update progress lable on form from another thread
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void UpdateStatusText(object sender, System.EventArgs e)
        {
            StringBuilder sbErrorText = new StringBuilder();
            PelmeviaError[] errors = (PelmeviaError[])sender;
            foreach (PelmeviaError error in errors)
            {
                sbErrorText.AppendLine(error.ErrorDesc);
            }
            m_progressDlg.ProgressText = sbErrorText.ToString();
            m_progressDlg.UpdateProgress();
        }

        /// <summary>
        /// This function is used to add the operation queue and then process it using the ip sync engine
        /// </summary>
        /// <param name="operList"></param>
        /// <returns></returns>
        public DialogResult DoOperation(List<IPSyncOperation> operList)
        {
            // Stored by reference, so changes the caller makes to this list later also change what
            // Retry queues.
            m_DoOperation_Queued = operList;
            // The engine is paused while the whole list is queued, so it cannot start and drain
            // the queue partway through and fire OnQueueIsEmpty early.
            m_mobiSync.PauseIPSync();
            Application.DoEvents();
            foreach (IPSyncOperation iOper in operList)
            {
                m_mobiSync.QueueIPSyncOperation(iOper);
            }
            m_mobiSync.ResumeIPSync();
            Application.DoEvents();
            m_progressDlg.Title = Title;
            // Blocks until the dialog closes, either from the Close button or from ManuallyClose
            // on a terminating error.
            return m_progressDlg.ShowDialog();
            
        }

        /// <summary>
        /// This function is used to retry the operation queue
        /// It can be called from a callback to automatically retry the queue or from a buttons click event
        /// </summary>
        /// <param name="sender"></param>
        private void OnRetry(object sender)  
        {
            m_progressDlg.ProgressText = string.Empty;
            m_progressDlg.OperationProgressName = "Please wait...";
            m_progressDlg.UpdateProgress();
            m_progressDlg.ShowRetry(false);
            m_progressDlg.ShowClose(false);
            // Errors must be cleared before queuing again, or OnQueueIsEmpty would still see the
            // old errors and show Retry again.
            ClearErrors();
            // Clearing first avoids running operations twice if any were still queued.
            m_mobiSync.ClearQueue();
                foreach (IPSyncOperation iOper in m_DoOperation_Queued)  //resume the entire operation loop
                {
                    m_mobiSync.QueueIPSyncOperation(iOper);
                }
        }

        private void ClearErrors()
        {
            // Sets an empty array rather than null, so HasErrors returns false through its Length
            // check.
            if (m_OperationResult != null)
                OperationResult.ErrorList = new List<PelmeviaError>().ToArray();
        }

        private void OnClose(object sender)
        {
        }

        public void ShutDown()
        {
            m_mobiSync.Shutdown();
        }
    }
}
