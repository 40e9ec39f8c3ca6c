/*
 * Non-modal progress window driven step by step by the caller. The caller sets the title, total
 * and start count, then calls ProgressInit to show the window. After that it calls
 * ProgressIncrement once per item, or ProgressSetValue to place the bar directly. Counts are
 * mapped onto a fixed 0–100 bar through m_dStep, which ProgressInit sets to ProgressMax divided by
 * 100. The Cancel button only sets ProgressCanceled, so the caller must poll that flag between
 * steps; the window hides itself once the count reaches ProgressMax.
 */
using System;
using System.Windows.Forms;

namespace Pelmevia.Mobile.AppInstaller
{
	/// <summary>
	/// Summary description for Progress.
	/// </summary>
	public partial class Progress : System.Windows.Forms.Form
	{
        private string m_sTitle;
        private string m_sOfText;
        private int m_nStart;
        /// <summary>
        /// Item count shown in the label, not the bar position.
        /// </summary>
        private double m_dProgress;
        private int m_nMax;
        /// <summary>
        /// Bar position on the 0–100 scale.
        /// </summary>
        private int m_nProgressPosition;
        private bool m_bProgressCanceled;
        
        /// <summary>
        /// Progress text
        /// </summary>
        public string ProgressTitle
        {
            get { return m_sTitle; }
            set { m_sTitle = value; }
        }
        public string ProgressOfText
        {
            get { return m_sOfText; }
            set { m_sOfText = value; }
        }
        public int ProgressStart
        {
            get { return m_nStart; }
            set { m_nStart = value; }
        }
        public double ProgressValue
        {
            get { return m_dProgress; }
            set { m_dProgress = value; }
        }
        public int ProgressPosition
        {
            get { return m_nProgressPosition; }
            set { m_nProgressPosition = value; }
        }
        public int ProgressMax
        {
            get { return m_nMax; }
            set { m_nMax = value; }
        }
        public bool ProgressCanceled
        {
            get { return m_bProgressCanceled; }
            set { m_bProgressCanceled = value; }
        }
        
        public Progress()
		{
            InitializeComponent();

            // Initialize locals
            ProgressTitle = "<ProgressTitle>";
            // Word placed between count and total in the label, e.g. "Files 3 Of 10" with the
            // title "Files".
            ProgressOfText = "Of";
            ProgressMax = 100;
            ProgressValue = 0;
            ProgressPosition = 0;
            ProgressStart = 0;
            // Placeholder step until ProgressInit derives it from ProgressMax.
            m_dStep = (double)1;
            ProgressCanceled = false;
        }

        /// <summary>
        /// Must be called after the properties are set, because the step, start position and label
        /// are all computed from them here.
        /// </summary>
        public void ProgressInit()
        {
            // Setup the progress bar
            this.progressBar.Maximum = 100;
            this.progressBar.Minimum = 0;
            this.progressBar.Step = 1;
            this.progressBar.Value = 0;

            this.Text = ProgressTitle;
            btnCancel.Text = "Cancel";

            //
            // Setup the progress stuff
            double dTemp = ProgressMax;
            // Example: ProgressMax 250 gives a step of 2.5, so a ProgressStart of 50 puts the bar
            // at 20.
            m_dStep = dTemp / 100;
            ProgressValue = ProgressStart;

            // A ProgressMax of 0 or less leaves the bar at 0 instead of dividing by zero.
            if (m_dStep > 0)
                ProgressPosition = (int)(ProgressStart / m_dStep);
            else
                ProgressPosition = 0;

            // The bar shows ProgressValue scaled by m_dStep, as ProgressIncrement does.
            progressBar.Value = ProgressPosition;
            lblProgress.Text = ProgressTitle + " " + ProgressValue.ToString() + " " +
                ProgressOfText + " " + ProgressMax.ToString();

            this.CenterToScreen();
            this.Show();
            this.Refresh();
        }

        public void ProgressIncrement()
        {
            ProgressValue += 1;
            lblProgress.Text = ProgressTitle + " " + ProgressValue.ToString() + " " + ProgressOfText + " " + ProgressMax.ToString();

            // Once the count reaches ProgressMax the window hides instead of moving the bar; with
            // ProgressMax 0 the first increment already hides it.
            if (ProgressValue < ProgressMax)
            {
                if (m_dStep > 0)
                {
                    int nValue = (int)(ProgressValue / m_dStep);
                    // Caps the bar at 100, e.g. 251 / 2.5 = 100.4 truncates to 100 and is allowed.
                    if (nValue <= 100)
                        progressBar.Value = nValue;
                }
            }
                // It's over
            else
            {
                ProgressPosition = 100;
                this.Hide();
            }
            this.Refresh();
        }

        /// <summary>
        /// Set value without increment
        /// </summary>
        /// <param name="nProgress"></param>
        public void ProgressSetValue(int nProgress)
        {
            // Values above the bar's maximum (100 after ProgressInit) are ignored, and nothing is
            // repainted.
            if (nProgress <= progressBar.Maximum)
            {
                progressBar.Value = nProgress;
                this.Refresh();
            }
        }

        /// <summary>
        /// Set value without increment
        /// </summary>
        /// <param name="nProgress"></param>
        public void ProgressSetValue(int nProgress, string sProgressText)
        {
            if (nProgress <= progressBar.Maximum)
            {
                progressBar.Value = nProgress;
                lblProgress.Text = sProgressText;
                this.Refresh();
            }
        }

        /// <summary>
        /// No cancelling
        /// </summary>
        public void DisableCancelButton()
        {
            btnCancel.Visible = false;
        }

        /// <summary>
        /// Only records the request; the window stays open until the caller reacts to
        /// ProgressCanceled.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            ProgressCanceled = true;
        }

        /// <summary>
        /// Counts per bar unit, shared by ProgressInit and ProgressIncrement.
        /// </summary>
        private double m_dStep;
	}
}
