/*
 * Dialog that asks whether data files go to the device's built-in memory or to a folder on a flash
 * card, and hands the choice back through DataInstallPath. A caller may set DataInstallPath before
 * showing the dialog, and the Load handler copies that value into the text box as the suggested
 * folder. The Built In button clears the path. The Flash Card button normalizes the typed folder,
 * checks its top-level folder on the device over RAPI, and only then stores it. Both buttons close
 * the dialog with DialogResult.OK, so an empty path is how the built-in choice is reported.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using OpenNETCF.Desktop.Communication;

namespace Pelmevia.Mobile.AppInstaller
{
	/// <summary>
	/// Summary description for DeviceDataInstallPath.
	/// </summary>
	public class DeviceDataInstallPath : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox WtSeparator;
        private System.Windows.Forms.Button btnBuildIn;
        private System.Windows.Forms.Button btnFlashCard;
        private System.Windows.Forms.Label NoteLabel;
        private System.Windows.Forms.TextBox txtPath;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Empty means built-in memory; after a successful Flash Card click it always starts and
		/// ends with a backslash.
		/// </summary>
		private string m_sDataInstallPath = "";


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        public DeviceDataInstallPath()
		{
			InitializeComponent();
		}

		private void DeviceDataInstallPath_Load(object sender, System.EventArgs e)
		{
            // Replaces the designer's placeholder texts, so it must run before the form is shown.
            LoadLanguageStrings();
            txtPath.Text = m_sDataInstallPath;
            this.ActiveControl = txtPath;
		}

        private void LoadLanguageStrings()
        {
            this.Text = "External Flash Card Found";
            NoteLabel.Text = "An external flash card was found in your device. You can click 'Built In' button to install data files in the device built in memory, or click 'Flash Card' button if you choose to install data files in the flash card. \n\nData files will be sent down to this folder if you choose to install data files to the flash card:";
            btnBuildIn.Text ="&Built In";
            btnFlashCard.Text = "Flash &Card";
        }

        private void btnFlashCard_Click(object sender, System.EventArgs e)
		{
			string		test_this;
			
			//Get the text
			test_this = txtPath.Text.Trim();
			
			bool		isBad = false;
			
			//Test a null string or the root directory
			if (test_this == "" || test_this == "\\")
				isBad = true;
			else
			{
				// Adds missing leading and trailing backslashes, e.g. "Storage Card\Data" becomes
				// "\Storage Card\Data\".
				if (test_this[0] != '\\')	test_this = "\\" + test_this;
				
				if (test_this[test_this.Length - 1] != '\\') test_this = test_this + "\\";
				
				//Change string into an array of string at the '\' char
				string[]rootPathsArr = test_this.Split('\\');
				

				RAPI rapi = new RAPI();

				if (rapi != null && rootPathsArr.Length >= 1)
				{	
					// The leading backslash makes element 0 empty, so element 1 is the top-level
					// folder: "\Storage Card\Data\" splits into "", "Storage Card", "Data", "" and
					// only "Storage Card" is checked on the device, once and without waiting.
					string rootPath = rootPathsArr[1];
					//Test for device existance
					if (rootPath.Trim() == "" || !DeviceFileExists(rootPath, false))
						isBad = true;
				}
			}				
			
			if (isBad)
			{
				MessageBox.Show("Invalid flash card folder");
				this.ActiveControl = txtPath;
				return;
			}
			
			// The normalized form is kept, not the raw text box contents.
			m_sDataInstallPath = test_this;
			
			//Close the form
			this.DialogResult = DialogResult.OK;
		}
        private void btnBuildIn_Click(object sender, System.EventArgs e)
		{
            // An empty path tells the caller to install into built-in memory.
            m_sDataInstallPath = "";
			
			//Close the form
			this.DialogResult = DialogResult.OK;
		}
        public string DataInstallPath
        {
            get { return m_sDataInstallPath; }
            set { m_sDataInstallPath = value; }
        }
		
		private void WtHelpButton_Click(object sender, System.EventArgs e)
		{
		}


        /// <summary>
        /// Check if device file / directory exists
        /// </summary>
        /// <param name="strDeviceFile"></param>
        /// <param name="bWait"></param>
        /// <returns></returns>
        public bool DeviceFileExists(string strDeviceFile, bool bWait)
        {
            RAPI rapi = new RAPI();
            bool bResult = true;
            try
            {
                // With bWait the check is retried once a second until nCount reaches 60, giving
                // about 59 seconds; without bWait one failed check returns false at once.
                int nCount = 1;
                while (!rapi.DeviceFileExists(strDeviceFile))
                {
                    if (bWait)
                    {
                        Thread.Sleep(1000);
                        nCount++;
                        if (nCount == 60)
                        {
                            bResult = false;
                            break;
                        }
                    }
                    else
                    {
                        bResult = false;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // Any RAPI failure, such as a lost connection, is reported as "not found".
                bResult = false;
            }
            return bResult;
        }
        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.WtSeparator = new System.Windows.Forms.GroupBox();
            this.btnBuildIn = new System.Windows.Forms.Button();
            this.btnFlashCard = new System.Windows.Forms.Button();
            this.NoteLabel = new System.Windows.Forms.Label();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // WtSeparator
            // 
            this.WtSeparator.Location = new System.Drawing.Point(4, 160);
            this.WtSeparator.Name = "WtSeparator";
            this.WtSeparator.Size = new System.Drawing.Size(380, 8);
            this.WtSeparator.TabIndex = 48;
            this.WtSeparator.TabStop = false;
            // 
            // btnBuildIn
            // 
            this.btnBuildIn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBuildIn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnBuildIn.Location = new System.Drawing.Point(266, 176);
            this.btnBuildIn.Name = "btnBuildIn";
            this.btnBuildIn.Size = new System.Drawing.Size(114, 23);
            this.btnBuildIn.TabIndex = 46;
            this.btnBuildIn.Text = "** &Build In Memory";
            this.btnBuildIn.Click += new System.EventHandler(this.btnBuildIn_Click);
            // 
            // btnFlashCard
            // 
            this.btnFlashCard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFlashCard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnFlashCard.Location = new System.Drawing.Point(143, 176);
            this.btnFlashCard.Name = "btnFlashCard";
            this.btnFlashCard.Size = new System.Drawing.Size(117, 23);
            this.btnFlashCard.TabIndex = 45;
            this.btnFlashCard.Text = "** &Flash Card";
            this.btnFlashCard.Click += new System.EventHandler(this.btnFlashCard_Click);
            // 
            // NoteLabel
            // 
            this.NoteLabel.Location = new System.Drawing.Point(16, 16);
            this.NoteLabel.Name = "NoteLabel";
            this.NoteLabel.Size = new System.Drawing.Size(355, 85);
            this.NoteLabel.TabIndex = 50;
            this.NoteLabel.Text = "** Found storage card";
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(12, 133);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(366, 20);
            this.txtPath.TabIndex = 51;
            // 
            // DeviceDataInstallPath
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(390, 215);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.NoteLabel);
            this.Controls.Add(this.WtSeparator);
            this.Controls.Add(this.btnBuildIn);
            this.Controls.Add(this.btnFlashCard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceDataInstallPath";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "** Device Storage Card Found";
            this.Load += new System.EventHandler(this.DeviceDataInstallPath_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

	}
}
