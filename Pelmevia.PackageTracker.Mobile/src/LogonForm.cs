/*
 * Runs a logon dialog that takes a user name and password, encrypts the password and checks the
 * pair with WtCompanyRules, and closes with DialogResult.OK and LoginSuccess set only when the
 * check passes. The constructor flag picks the layout at load time: the Windows-auth layout shows
 * the domain field, while the regular layout hides it, restores a remembered user name and shifts
 * the fields up. The remembered name lives in Global.RememberLoginUser and is rewritten whenever
 * the Remember box changes state and after each successful login. The base-form hooks
 * ClickOKButton and FinishAndCloseNow route to submit and exit, and the GotFocus handlers tell the
 * base form which field is active.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Microsoft.WindowsMobile.Status;
using System.Data;
using Pelmevia.PackageTracker.Mobile.Utility;
using Pelmevia.PackageTracker.Mobile.Rules;
using Pelmevia.Mobile.Resources;
using Pelmevia.Utility;
using Pelmevia.Mobile.Utility;

namespace Pelmevia.PackageTracker.Mobile
{
	public class LogonForm : Pelmevia.PackageTracker.Mobile.ScannableBaseForm
	{
        /// <summary>
        /// Set once by the constructor; it decides both the layout built in LogonForm_Load and
        /// which field FocusFirstField selects.
        /// </summary>
        private bool m_bShowWindowsAuthLogin;
		/// <summary>
		/// Read by the caller after the form closes; only a passing CheckUser sets it true, and
		/// exit or failure leave it false.
		/// </summary>
		public bool	LoginSuccess;

        #region Windows Form Controls
        private System.ComponentModel.IContainer components;

        private MainMenu mainMenu1;
        private Label lblDomain;
        private TextBox txtDomain;
        private Label lblUserName;
        private TextBox txtUserName;
        private Label lblPassword;
        private TextBox txtPassword;
        private CheckBox chkActivate;
        private CheckBox chkRemember;
        private Button btnClear;
        private Button btnSubmit;
        private Label lblTitle;
        private Button btnResetSavedUser;
        private Button btnExit;
        private MenuItem menuItemTools;
        private MenuItem menuItemDnldData;
        private MenuItem menuItemHelp;
        private MenuItem menuItemAbout;
        private MenuItem menuItemDeviceInfo;
        #endregion

        public LogonForm(bool bShowWinAuthLogin)
		{
            m_bShowWindowsAuthLogin = bShowWinAuthLogin;

			LoginSuccess = false;
            InitializeComponent();
		}

        private void LogonForm_Load(object sender, EventArgs e)
        {
            PelmeviaLogger.Log(WtLogLevel.DEBUG, "Loading LogonForm");

            // Fills the base-class ControlList in the order domain, user name, password, so
            // callers of that list see this entry order.
            InitializeControlArray();

            // The activate box is hidden in both layouts and starts unchecked.
            chkActivate.Checked = false;
            chkActivate.Visible = false;

            // This sets lblTitle to the Windows-auth title, so it must run before the regular
            // branch below overwrites that title.
            LoadLanguageStrings();

            // Show a regular login screen or a windows authentication login screen IF this
            // installation type is WindowsAuth.
            if (!m_bShowWindowsAuthLogin)
            {
                txtDomain.Visible = false;
                chkActivate.Visible = false;
                lblDomain.Visible = false;
                lblTitle.Text = WtLanguageStrings.LOGON_REGULAR_TITLE;
                chkRemember.Checked = false;
                chkRemember.Visible = true;
                btnResetSavedUser.Visible = false;

                // Setting the text before Checked matters: checking the box fires
                // chkRemember_CheckStateChanged, which saves the user name that is already in the
                // box.
                LoadRememberedUser();
                 
                // move all controls up 30 pixels
                lblUserName.Top -= 30;
                // For example, txtUserName moves from y=88 to y=58, taking the row the hidden
                // domain box used at y=56; buttons move from y=196 to y=166.
                txtUserName.Top -= 30;
                lblPassword.Top -= 30;
                txtPassword.Top -= 30;
                btnSubmit.Top -= 30;
                btnClear.Top -= 30;
                btnExit.Top -= 30;
                
            }

            // Runs after LoadRememberedUser because the choice of field depends on
            // chkRemember.Checked.
            FocusFirstField();
        }

        private void InitializeControlArray()
        {
            ControlList.Clear();

            WtControl ctl = new WtControl();
            ctl.ControlObj = txtDomain;
            ctl.CtlEnabled = txtDomain.Enabled;
            ctl.CtlPinned = false;
            ControlList.Add(ctl);

            ctl = new WtControl();
            ctl.ControlObj = txtUserName;
            ctl.CtlEnabled = true;
            ctl.CtlPinned = false;
            ControlList.Add(ctl);

            ctl = new WtControl();
            ctl.ControlObj = txtPassword;
            ctl.CtlEnabled = true;
            ctl.CtlPinned = false;
            ControlList.Add(ctl);
        }

        private void LoadLanguageStrings()
        {
            this.Text = WtLanguageStrings.PACKAGETRACKER_PPC_LOGON_TITLE;
            this.lblTitle.Text = WtLanguageStrings.LOGON_WINDOWS_AUTH_TITLE;
            this.lblDomain.Text = WtLanguageStrings.PACKAGETRACKER_PPC_LOGON_DOMAIN;
            this.lblUserName.Text = WtLanguageStrings.PACKAGETRACKER_PPC_LOGON_USER;
            this.lblPassword.Text = WtLanguageStrings.PACKAGETRACKER_PPC_LOGON_PASSWORD;
            this.chkActivate.Text = WtLanguageStrings.CHK_ACTIVATE_ONLY;
            this.chkRemember.Text = WtLanguageStrings.CHK_REMEMBER;
            
			this.btnSubmit.Text = WtLanguageStrings.LOGIN_BUTTON;
			this.btnClear.Text = WtLanguageStrings.CLEAR_BUTTON;
            this.btnResetSavedUser.Text = WtLanguageStrings.RESET_SAVED_USER_BUTTON;
            this.btnExit.Text = WtLanguageStrings.EXIT_BUTTON;

            menuItemAbout.Text = WtLanguageStrings.PACKAGETRACKER_MOBILE_MAIN_MENU_ABOUT;
            menuItemTools.Text = WtLanguageStrings.PACKAGETRACKER_MOBILE_MAIN_MENU_TOOL;
            menuItemDeviceInfo.Text = WtLanguageStrings.PACKAGETRACKER_MOBILE_MAIN_MENU_DEVICE_INFO;
            menuItemHelp.Text = WtLanguageStrings.PACKAGETRACKER_MOBILE_MAIN_MENU_HELP;
        }

        /// <summary>
        /// Any exception while reading the stored name is logged and the form stays usable with
        /// empty fields.
        /// </summary>
        private void LoadRememberedUser()
        {
            try
            {
                string rememberedUser = Global.RememberLoginUser;
                if (!String.IsNullOrEmpty(rememberedUser))
                {
                    txtUserName.Text = rememberedUser;
                    chkRemember.Checked = true;
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.ERROR, "LogonForm.LoadRememberedUser(): " + ex.ToString());
            }
        }

        /// <summary>
        /// The name is trimmed before it is stored, and unchecking stores an empty string, which
        /// LoadRememberedUser treats as no saved user.
        /// </summary>
        private void SaveRememberedUser()
        {
            try
            {
                if (chkRemember.Checked)
                {
                    Global.RememberLoginUser = txtUserName.Text.Trim();
                }
                else
                {
                    Global.RememberLoginUser = string.Empty;
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.ERROR, "LogonForm.SaveRememberedUser(): " + ex.ToString());
            }
        }

        public override void FinishAndCloseNow()
        {
            // Routes through the exit handler so LoginSuccess is false when the base class forces
            // the form shut.
            this.btnExit_Click(null, null);
        }

        private void FocusFirstField()
        {
            if (m_bShowWindowsAuthLogin)
            {
                txtDomain.Focus();
            }
            else
            {
                // if remembered user while in regular login mode, set focus to the password.
                if (chkRemember.Checked)
                {
                    txtPassword.Focus();
                }
                else
                {
                    txtUserName.Focus();
                }
            }
        }

		private void btnClear_Click(object sender, EventArgs e)
		{
			// Fields are emptied before Remember is unchecked, so if the box was checked, its
			// state-change handler stores an empty name and forgets the saved user.
			txtDomain.Text	 = string.Empty;
			txtPassword.Text = string.Empty;
			txtUserName.Text = string.Empty;
			chkActivate.Checked = false;
			chkRemember.Checked = false;
            FocusFirstField();
		}

        private void chkRemember_CheckStateChanged(object sender, EventArgs e)
        {
            SaveRememberedUser();
        }

		private void btnSubmit_Click(object sender, EventArgs e)
		{
			// Only an empty name is rejected; a name of spaces or an empty password still goes to
			// CheckUser.
			if (txtUserName.Text.Length < 1)
			{
				txtUserName.Focus();
				return;
			}

            // CheckUser receives the encrypted form of the password, never the plain text typed
            // in.
            string encryptedPassword = PelmeviaCrypt.Encrypt(txtPassword.Text);
			WtCompanyRules	rule = new WtCompanyRules(0);

			if (rule.CheckUser(txtUserName.Text, encryptedPassword))
			{
                SaveRememberedUser();   // save regardless of Activate

				LoginSuccess = true;
                this.DialogResult = DialogResult.OK;
                // The inactivity timer is started only on success, before the form closes.
                WtPpcUtility.SetupInactiveTimer();
                this.Close();
				return;
			}

            // On failure the form stays open with its entries intact so the user can retry.
            LoginSuccess = false;
            MessageBox.Show("Username and password combination not found.");
		}

        private void SaveActivation(string domain, string userName, string password, string servicePath, bool activate, bool remember)
        {
        }

        private void ResetToRegularLogin()
        {
            // Returns the form to the regular layout: domain controls hidden, a fixed title,
            // entries cleared, and the Remember box unchecked (which stores an empty name) and
            // hidden.
            LoginSuccess = false;
            txtDomain.Visible = false;
            chkActivate.Visible = false;
            lblDomain.Visible = false;
            lblTitle.Text = "Package Track Login";
            txtUserName.Text = string.Empty;
            txtPassword.Text = string.Empty;
            chkRemember.Checked = false;
            chkRemember.Visible = false;
        }

        private void btnResetSavedUser_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Are you sure you want to remove the saved user?", "Remove", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        }

        private void txtDomain_GotFocus(object sender, EventArgs e)
        {
            // Each GotFocus handler records the focused field in the base-class gnCurrentControl
            // as a DataItemEnum value.
            gnCurrentControl = (int)DataItemEnum.LoginDomain;
        }

        private void txtUserName_GotFocus(object sender, EventArgs e)
        {
            gnCurrentControl = (int)DataItemEnum.LoginUserName;
        }

        private void txtPassword_GotFocus(object sender, EventArgs e)
        {
            gnCurrentControl = (int)DataItemEnum.LoginUserPassword;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.LoginSuccess = false;
            this.Close();
        }

        protected override void ClickOKButton()
        {
            // Lets the base form's OK action run the same checks as the Login button.
            this.btnSubmit_Click(null, null);
        }

        private void menuItemDnldData_Click(object sender, EventArgs e)
        {
            // If the download result is InstallCAB the form exits with LoginSuccess false; any
            // other result reloads company options through Global.
            PTSync.GetDataResult resultCode = PTSync.GetData(false);

            if (resultCode == PTSync.GetDataResult.InstallCAB)
            {
                this.btnExit_Click(null, null);
                return;
            }
            else
            {
                Global.RefreshCompanyOptions();
            }
        }

        private void menuItemAbout_Click(object sender, EventArgs e)
        {
            HelpAbout about = new HelpAbout();
            // Both menu dialogs are modal and return control to the logon form when closed.
            about.ShowDialog();
        }

        private void menuItemDeviceInfo_Click(object sender, EventArgs e)
        {
            DeviceInfo devInfo = new DeviceInfo();
            devInfo.ShowDialog();
        }

        #region Windows Form Controls

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the controls are released by
            // base.Dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Texts starting with ** are placeholders replaced by LoadLanguageStrings when the form
        /// loads; the three text boxes send key presses to the base-class ProcessKeyPress.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemTools = new System.Windows.Forms.MenuItem();
            this.menuItemDnldData = new System.Windows.Forms.MenuItem();
            this.menuItemHelp = new System.Windows.Forms.MenuItem();
            this.menuItemDeviceInfo = new System.Windows.Forms.MenuItem();
            this.menuItemAbout = new System.Windows.Forms.MenuItem();
            this.lblDomain = new System.Windows.Forms.Label();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.chkActivate = new System.Windows.Forms.CheckBox();
            this.chkRemember = new System.Windows.Forms.CheckBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnResetSavedUser = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemTools);
            this.mainMenu1.MenuItems.Add(this.menuItemHelp);
            // 
            // menuItemTools
            // 
            this.menuItemTools.MenuItems.Add(this.menuItemDnldData);
            this.menuItemTools.Text = "Tools";
            // 
            // menuItemDnldData
            // 
            this.menuItemDnldData.Text = "Download Data";
            this.menuItemDnldData.Click += new System.EventHandler(this.menuItemDnldData_Click);
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.MenuItems.Add(this.menuItemDeviceInfo);
            this.menuItemHelp.MenuItems.Add(this.menuItemAbout);
            this.menuItemHelp.Text = "Help";
            // 
            // menuItemDeviceInfo
            // 
            this.menuItemDeviceInfo.Text = "Device Info";
            this.menuItemDeviceInfo.Click += new System.EventHandler(this.menuItemDeviceInfo_Click);
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Text = "About";
            this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
            // 
            // lblDomain
            // 
            this.lblDomain.Location = new System.Drawing.Point(22, 57);
            this.lblDomain.Name = "lblDomain";
            this.lblDomain.Size = new System.Drawing.Size(75, 20);
            this.lblDomain.Text = "**Domain";
            // 
            // txtDomain
            // 
            this.txtDomain.AcceptsReturn = true;
            this.txtDomain.AcceptsTab = true;
            this.txtDomain.Location = new System.Drawing.Point(109, 56);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(100, 21);
            this.txtDomain.TabIndex = 1;
            this.txtDomain.GotFocus += new System.EventHandler(this.txtDomain_GotFocus);
            this.txtDomain.KeyPress += new KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // lblUserName
            // 
            this.lblUserName.Location = new System.Drawing.Point(22, 89);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(81, 20);
            this.lblUserName.Text = "**User Name";
            // 
            // txtUserName
            // 
            this.txtUserName.AcceptsReturn = true;
            this.txtUserName.AcceptsTab = true;
            this.txtUserName.Location = new System.Drawing.Point(109, 88);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(100, 21);
            this.txtUserName.TabIndex = 3;
            this.txtUserName.GotFocus += new System.EventHandler(this.txtUserName_GotFocus);
            this.txtUserName.KeyPress += new KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(22, 121);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(81, 20);
            this.lblPassword.Text = "**Password";
            // 
            // txtPassword
            // 
            this.txtPassword.AcceptsReturn = true;
            this.txtPassword.AcceptsTab = true;
            this.txtPassword.Location = new System.Drawing.Point(109, 120);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(100, 21);
            this.txtPassword.TabIndex = 5;
            this.txtPassword.GotFocus += new System.EventHandler(this.txtPassword_GotFocus);
            this.txtPassword.KeyPress += new KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // chkActivate
            // 
            this.chkActivate.Location = new System.Drawing.Point(22, 164);
            this.chkActivate.Name = "chkActivate";
            this.chkActivate.Size = new System.Drawing.Size(123, 20);
            this.chkActivate.TabIndex = 6;
            this.chkActivate.Text = "**Activate Only";
            // 
            // chkRemember
            // 
            this.chkRemember.Location = new System.Drawing.Point(22, 140);
            this.chkRemember.Name = "chkRemember";
            this.chkRemember.Size = new System.Drawing.Size(150, 20);
            this.chkRemember.TabIndex = 7;
            this.chkRemember.Text = "**Remember";
            this.chkRemember.CheckStateChanged += new System.EventHandler(this.chkRemember_CheckStateChanged);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(82, 196);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(72, 20);
            this.btnClear.TabIndex = 9;
            this.btnClear.Text = "**Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(4, 196);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(72, 20);
            this.btnSubmit.TabIndex = 8;
            this.btnSubmit.Text = "**Login";
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(22, 33);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(187, 20);
            this.lblTitle.Text = "**Windows Authentication Login";
            // 
            // btnResetSavedUser
            // 
            this.btnResetSavedUser.Location = new System.Drawing.Point(25, 223);
            this.btnResetSavedUser.Name = "btnResetSavedUser";
            this.btnResetSavedUser.Size = new System.Drawing.Size(156, 20);
            this.btnResetSavedUser.TabIndex = 13;
            this.btnResetSavedUser.Text = "**Reset Saved User";
            this.btnResetSavedUser.Click += new System.EventHandler(this.btnResetSavedUser_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(160, 196);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(72, 20);
            this.btnExit.TabIndex = 19;
            this.btnExit.Text = "**Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // LogonForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnResetSavedUser);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.chkRemember);
            this.Controls.Add(this.chkActivate);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtDomain);
            this.Controls.Add(this.lblDomain);
            this.Menu = this.mainMenu1;
            this.Name = "LogonForm";
            this.Text = "Package Tracker";
            this.Load += new System.EventHandler(this.LogonForm_Load);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
