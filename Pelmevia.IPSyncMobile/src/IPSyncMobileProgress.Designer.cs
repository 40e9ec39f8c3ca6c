using System;
using System.Windows.Forms;
namespace Pelmevia.IPSyncMobile
{
    public partial class IPSyncMobileProgress : Form
    {
        public string Title { get; set; }
        public string ProgressText { get; set; }
        public int ProgressPercent { get; set; }
        public string OperationProgressName { get; set; }
        public string ConnectionStatus { get; set; }

        public IPSyncMobileProgress()
        {
            InitializeComponent();

        }
        public IPSyncMobileProgress(string sTitle, string sProgressText)
        {
            Title = sTitle;
            ProgressText = sProgressText;
            InitializeComponent();
        }


        //Callback Delegates
        public Action<object> m_OnRetry;
        public Action<object> m_OnClose;


        private void IPSyncMobileProgress_Load(object sender, EventArgs e)
        {

            Title = (string.IsNullOrEmpty(Title)) ? "Status" : Title; 
            ProgressText = "Please wait...";
            ProgressPercent = 0;
            ConnectionStatus = string.Empty;
            OperationProgressName = string.Empty;
            //Initialize and UI Elements like progress bars, visibilities etc..

            btnRetry.Visible = false;
            btnClose.Visible = false;

            InitialSetupUI();
            UpdateProgress();
        }

        private void InitialSetupUI()
        {
            base.Invoke(new EventHandler(UpdateTitleUI), new Object[] { Title, EventArgs.Empty });
        }

        /// <summary>
        /// Pushes the current progress values to the progress bar and labels
        /// on the thread that owns the controls
        /// </summary>
        public void UpdateProgress()
        {
            progressPercent.Invoke(new EventHandler(UpdateProgressUI), new Object[] { ProgressPercent, EventArgs.Empty });
            lblStatus.Invoke(new EventHandler(UpdateLblStatusUI), new Object[] { ProgressText, EventArgs.Empty });
            lblConnected.Invoke(new EventHandler(UpdateLblConnectedUI), new Object[] { ConnectionStatus, EventArgs.Empty });
            lblOperationName.Invoke(new EventHandler(UpdateLblOperationNameUI), new Object[] { OperationProgressName, EventArgs.Empty });
        }

        private void UpdateProgressUI(object sender, EventArgs args)
        {
            progressPercent.Value = (int)sender; //this step is necessary because the operations to progress must be performed on the main thread
        }

        private void UpdateLblStatusUI(object sender, EventArgs args)
        {
            lblStatus.Text = (string)sender; //this step is necessary because the operations to progress must be performed on the main thread
        }
        private void UpdateLblConnectedUI(object sender, EventArgs args)
        {
            lblConnected.Text = (string)sender; //this step is necessary because the operations to progress must be performed on the main thread
        }
        private void UpdateLblOperationNameUI(object sender, EventArgs args)
        {
            lblOperationName.Text = (string)sender; //this step is necessary because the operations to progress must be performed on the main thread
        }
        private void UpdateTitleUI(object sender, EventArgs args)
        {
            Text = (string)sender;
        }

        //call this function to show the retry button
        public void ShowRetry(bool bShow)
        {
            btnRetry.Invoke(new EventHandler(MakeRetryVisible), new Object[] { bShow, EventArgs.Empty });
        }

        private void MakeRetryVisible(object sender, EventArgs args)
        {
            btnRetry.Visible = (bool)sender; //this step is necessary because the operations to progress must be performed on the main thread
        }

        //call this function to show the close button
        public void ShowClose(bool bShow)
        {
            btnRetry.Invoke(new EventHandler(MakeCloseVisible), new Object[] { bShow, EventArgs.Empty });
        }
        private void MakeCloseVisible(object sender, EventArgs args)
        {
            btnClose.Visible = (bool)sender; //this step is necessary because the operations to progress must be performed on the main thread
        }

        public void ManuallyClose()
        {
            btnClose.Invoke(new EventHandler(btnClose_Click));
        }

        private void btnRetry_Click(object sender, EventArgs e)
        {
            if (m_OnRetry != null)
            {
                m_OnRetry(sender);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            if (m_OnClose != null)
            {
                m_OnClose(sender);
            }
            this.Close();
        }
    }
}
