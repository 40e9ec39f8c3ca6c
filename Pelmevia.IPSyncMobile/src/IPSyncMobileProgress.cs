/*
 * Builds the progress dialog: a panel holding connection and operation labels, a status label, a
 * progress bar and Retry and Close buttons, with the buttons wired to their click handlers and the
 * form to its Load handler; Dispose then releases the component container.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pelmevia.IPSyncMobile
{
    public partial class IPSyncMobileProgress : Form
    {
        private IContainer components;
        private MainMenu mainMenu1;
        /// <summary>
        /// The percent from UpdateProgress is assigned to Value, which must lie within Minimum and
        /// Maximum (0 to 100 unless changed).
        /// </summary>
        private ProgressBar progressPercent;
        private Label lblStatus;
        private Button btnClose;
        private Button btnRetry;
        private Label lblConnected;
        private Label lblOperationName;
        private Panel panel1;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose and only once it exists;
            // base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.progressPercent = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnRetry = new System.Windows.Forms.Button();
            this.lblConnected = new System.Windows.Forms.Label();
            this.lblOperationName = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            progressPercent.Location = new System.Drawing.Point(1, 129);
            progressPercent.Name = "progressPercent";
            progressPercent.Size = new System.Drawing.Size(230, 30);
            lblStatus.Location = new System.Drawing.Point(1, 73);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new System.Drawing.Size(230, 50);
            lblStatus.Text = "***Progress***";
            //
            // btnClose
            //
            this.btnClose.Location = new System.Drawing.Point(159, 182);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(72, 20);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // btnRetry            //
            this.btnRetry.Location = new System.Drawing.Point(81, 182);
            this.btnRetry.Name = "btnRetry";
            this.btnRetry.Size = new System.Drawing.Size(72, 20);
            this.btnRetry.TabIndex = 3;
            this.btnRetry.Text = "Retry";
            this.btnRetry.Click += new System.EventHandler(this.btnRetry_Click);
            //
            // lblConnected                        //
            this.lblConnected.Location = new System.Drawing.Point(1, 0);
            this.lblConnected.Name = "lblConnected";
            this.lblConnected.Size = new System.Drawing.Size(230, 20);
            this.lblConnected.Text = "***Status***";
            //
            // lblOperationName                        //
            this.lblOperationName.Location = new System.Drawing.Point(1, 21);
            this.lblOperationName.Name = "lblOperationName";
            this.lblOperationName.Size = new System.Drawing.Size(230, 35);
            this.lblOperationName.Text = "***Operation Name***";

            //
            // panel1            //
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.panel1.Controls.Add(this.lblConnected);
            this.panel1.Controls.Add(this.lblOperationName);
            this.panel1.Controls.Add(this.btnRetry);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.lblStatus);
            this.panel1.Controls.Add(this.progressPercent);
            this.panel1.Location = new System.Drawing.Point(3, 19);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(234, 210);
            //
            // IPSyncMobileProgress
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "IPSyncMobileProgress";
            this.Text = "Status";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.IPSyncMobileProgress_Load);
            this.panel1.ResumeLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
