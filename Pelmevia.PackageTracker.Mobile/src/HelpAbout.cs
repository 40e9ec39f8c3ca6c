using System;
using System.Windows.Forms;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.Resources;
using Pelmevia.PackageTracker.Mobile.Properties;
using Pelmevia.PackageTracker.Mobile.Utility;

namespace Pelmevia.PackageTracker.Mobile
{
	public class HelpAbout : Form
	{
		private Label InfoLabel;
		private Button OKButton;

		public HelpAbout()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.OKButton = new System.Windows.Forms.Button();
			this.InfoLabel = new System.Windows.Forms.Label();
			// 
			// OKButton
			// 
			this.OKButton.Location = new System.Drawing.Point(176, 240);
			this.OKButton.Size = new System.Drawing.Size(48, 20);
			this.OKButton.Text = "OK";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// InfoLabel
			// 
			this.InfoLabel.Location = new System.Drawing.Point(8, 8);
			this.InfoLabel.Size = new System.Drawing.Size(216, 224);
			// 
			// HelpAbout
			// 
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(234, 295);
			this.ControlBox = false;
			this.Controls.Add(this.InfoLabel);
			this.Controls.Add(this.OKButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = "_About";
			this.Load += new System.EventHandler(this.HelpAbout_Load);

		}

		private void HelpAbout_Load(object sender, EventArgs e)
		{
            //Do this first
            WtMobileUtility.InitializeForm(this);

			// This replaces the title set in InitializeComponent with the localized one, after the
			// shared form setup has run.
			this.Text = WtLanguageStrings.PACKAGETRACKER_MOBILE_HELP_TITLE;
			
			InfoLabel.Text = WtLanguageStrings.PACKAGETRACKER_MOBILE_PRODUCT_NAME + " " + "\n\n" + WtLanguageStrings.PACKAGETRACKER_MOBILE_VERSION + ":\n" + Global.Version + " ("
					+ WtLanguageStrings.PACKAGETRACKER_MOBILE_BUILD_NO + ": " + Global.BuildNumber + ") " + "\n" + WtLanguageStrings.PACKAGETRACKER_MOBILE_DB_VERSION + ":\n" + Global.DBVersion + "\n";
			if (WtPpcUtility.UserLoggedOn != null)
				InfoLabel.Text += WtLanguageStrings.PACKAGETRACKER_MOBILE_LOGGED_IN_AS + ": " + WtPpcUtility.UserLoggedOn.UserName + "\n" +
					WtLanguageStrings.PACKAGETRACKER_MOBILE_LICENSE + ": " + Global.LicenseName + "\n" +
						   WtLanguageStrings.PACKAGETRACKER_MOBILE_LICENSED_USER_COUNT + ": " + Global.LicensedUsers + "\n";
				
			InfoLabel.Text += "\n" + WtLanguageStrings.PACKAGETRACKER_MOBILE_COPYRIGHT + "\n"
				+ WtLanguageStrings.PACKAGETRACKER_MOBILE_COMPANY + "\n" + WtLanguageStrings.PACKAGETRACKER_MOBILE_WEB;
		}

		/// <summary>
		/// Handles the Click event of the OKButton control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OKButton_Click( object sender, EventArgs e )
		{
			// ControlBox is false, so this button is the dialog's visible way to close.
			Close();
		}
	}  //End of class
}
