/*
 * Edits one recipient, or adds new ones, in a Windows Forms dialog. The dialog holds built-in
 * name, email, department, manager, site, location and title fields. For professional users it
 * adds custom-field tabs built by CustomFieldHelper. Construction builds the controls, hands the
 * shared ControlList to the helper, appends the eight built-in fields to that list and fills the
 * pick lists from WtRecipientRules; the id-taking constructor then loads a stored recipient.
 * Choosing a site reloads its locations, and choosing a location shows its route. OK runs Save
 * (required-field checks, copy into a WtRecipient, rules validation, custom values, Update), then
 * either closes or clears unpinned fields for the next entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Pelmevia.Generated;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Pelmevia.PackageTracker.Mobile.Common;
using Pelmevia.PackageTracker.Mobile.Rules;
using Pelmevia.PackageTracker.Mobile.Utility;
using System.Resources;
using Pelmevia.Utility;
using Global = Pelmevia.PackageTracker.Mobile.Global;
namespace Pelmevia.PackageTracker.Mobile
{
    /// <summary>
    /// Recipient form to allow for editing the recipient information.
    /// </summary>
    public class Recipient : ScannableBaseForm
    {
        #region Private data members
        /// <summary>
        /// Rules object behind every lookup, validation and update, always built for the logged-on
        /// user's company. It is created lazily by whichever of Initialization, the id constructor,
        /// cbSite_SelectedIndexChanged or ValidateGeneralData first finds it null.
        /// </summary>
        private WtRecipientRules m_rules;
        /// <summary>
        /// Custom-field metadata copied from the helper in SetupFormUI. It stays null for users who
        /// are not professional; GetCustomData, which iterates it, is only reached for professional
        /// users.
        /// </summary>
        private List<WtFormFieldMeta> m_CustomFieldList;
        /// <summary>
        /// Number of custom fields, left at 0 for non-professional users. The GotFocus handlers add
        /// it to a fixed offset to get each built-in field's index.
        /// </summary>
        private int m_nCustomFieldCount;
        /// <summary>
        /// Id of the recipient being edited, and 0 when the parameterless constructor was used.
        /// GetGeneralData copies it into WtRecipient.RecipientId, and bntOK_Click uses 0 to decide
        /// to reset the form rather than close it.
        /// </summary>
        private int m_nRecipientId;
        #endregion

        #region Job data
        /// <summary>
        /// Builds the custom-field tabs and editors, holds CustomFieldList, and supplies the
        /// default values used when those editors are filled or reset.
        /// </summary>
        CustomFieldHelper customFieldHelper = new CustomFieldHelper();
        #endregion

        #region Components

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer-created controls. The label/editor pairs among them are also registered in
        /// ControlList by InitializeControlArray, which is how the generic label, reset and focus
        /// logic reaches them.
        /// </summary>
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.Panel panel1;
        private Pelmevia.Mobile.CustomControl.ClickableLabel lblLocation;
        private System.Windows.Forms.ComboBox cbLocation;
        private System.Windows.Forms.TextBox txtLastName;
        private Pelmevia.Mobile.CustomControl.ClickableLabel lblSite;
        private Pelmevia.Mobile.CustomControl.ClickableLabel lblManager;
        private Pelmevia.Mobile.CustomControl.ClickableLabel lblDepartment;
        private Pelmevia.Mobile.CustomControl.ClickableLabel lblEmail;
        private Pelmevia.Mobile.CustomControl.ClickableLabel lblLastName;
        private System.Windows.Forms.ComboBox cbSite;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.TextBox txtFirstName;
        private Pelmevia.Mobile.CustomControl.ClickableLabel lblFirstName;
        private System.Windows.Forms.Label txtRoute;
        private System.Windows.Forms.Label lblRoute;
        private Pelmevia.Mobile.CustomControl.ClickableLabel lblTitle;
        private System.Windows.Forms.ComboBox cbDepartment;
        private System.Windows.Forms.ComboBox cbManager;
        private System.Windows.Forms.ComboBox cbTitle;
        private Pelmevia.Mobile.CustomControl.ImageButton btnOk;
        private Pelmevia.Mobile.CustomControl.ImageButton btnCancel;
        private System.Windows.Forms.TabControl tabControlRecipient;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Recipient));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbTitle = new System.Windows.Forms.ComboBox();
            this.cbManager = new System.Windows.Forms.ComboBox();
            this.cbDepartment = new System.Windows.Forms.ComboBox();
            this.txtRoute = new System.Windows.Forms.Label();
            this.lblRoute = new System.Windows.Forms.Label();
            this.lblTitle = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.lblLocation = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.cbLocation = new System.Windows.Forms.ComboBox();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.lblSite = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.lblManager = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.lblDepartment = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.lblEmail = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.lblLastName = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.cbSite = new System.Windows.Forms.ComboBox();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.lblFirstName = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.tabControlRecipient = new System.Windows.Forms.TabControl();
            this.btnOk = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.btnCancel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.tabPageGeneral.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControlRecipient.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.panel1);
            this.tabPageGeneral.Location = new System.Drawing.Point(0, 0);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Size = new System.Drawing.Size(240, 216);
            this.tabPageGeneral.Text = "General";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.cbTitle);
            this.panel1.Controls.Add(this.cbManager);
            this.panel1.Controls.Add(this.cbDepartment);
            this.panel1.Controls.Add(this.txtRoute);
            this.panel1.Controls.Add(this.lblRoute);
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Controls.Add(this.lblLocation);
            this.panel1.Controls.Add(this.cbLocation);
            this.panel1.Controls.Add(this.txtLastName);
            this.panel1.Controls.Add(this.lblSite);
            this.panel1.Controls.Add(this.lblManager);
            this.panel1.Controls.Add(this.lblDepartment);
            this.panel1.Controls.Add(this.lblEmail);
            this.panel1.Controls.Add(this.lblLastName);
            this.panel1.Controls.Add(this.cbSite);
            this.panel1.Controls.Add(this.txtEmail);
            this.panel1.Controls.Add(this.txtFirstName);
            this.panel1.Controls.Add(this.lblFirstName);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 216);
            // 
            // cbTitle
            // 
            this.cbTitle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTitle.Location = new System.Drawing.Point(113, 252);
            this.cbTitle.Name = "cbTitle";
            this.cbTitle.Size = new System.Drawing.Size(99, 22);
            this.cbTitle.TabIndex = 35;
            this.cbTitle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.cbTitle.GotFocus += new EventHandler(cbTitle_GotFocus);
            // 
            // cbManager
            // 
            this.cbManager.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbManager.Location = new System.Drawing.Point(113, 122);
            this.cbManager.Name = "cbManager";
            this.cbManager.Size = new System.Drawing.Size(99, 22);
            this.cbManager.TabIndex = 20;
            this.cbManager.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.cbManager.GotFocus += new EventHandler(cbManager_GotFocus);
            // 
            // cbDepartment
            // 
            this.cbDepartment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDepartment.Location = new System.Drawing.Point(113, 94);
            this.cbDepartment.Name = "cbDepartment";
            this.cbDepartment.Size = new System.Drawing.Size(99, 22);
            this.cbDepartment.TabIndex = 15;
            this.cbDepartment.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.cbDepartment.GotFocus += new EventHandler(cbDepartment_GotFocus);
            // 
            // txtRoute
            // 
            this.txtRoute.Location = new System.Drawing.Point(113, 217);
            this.txtRoute.Name = "txtRoute";
            this.txtRoute.Size = new System.Drawing.Size(100, 20);
            this.txtRoute.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // lblRoute
            // 
            this.lblRoute.Location = new System.Drawing.Point(7, 217);
            this.lblRoute.Name = "lblRoute";
            this.lblRoute.Size = new System.Drawing.Size(100, 20);
            this.lblRoute.Text = "Route";
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblTitle.FontName = "Tahoma";
            this.lblTitle.FontSize = 9F;
            this.lblTitle.FontStyle = System.Drawing.FontStyle.Regular;
            this.lblTitle.Location = new System.Drawing.Point(7, 249);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(100, 20);
            this.lblTitle.TabIndex = 60;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "Title";
            this.lblTitle.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lblTitle.Click += new System.EventHandler(this.lblTitle_Click);
            // 
            // lblLocation
            // 
            this.lblLocation.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblLocation.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblLocation.FontName = "Tahoma";
            this.lblLocation.FontSize = 9F;
            this.lblLocation.FontStyle = System.Drawing.FontStyle.Bold;
            this.lblLocation.Location = new System.Drawing.Point(6, 180);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(100, 20);
            this.lblLocation.TabIndex = 61;
            this.lblLocation.TabStop = false;
            this.lblLocation.Text = "Location";
            this.lblLocation.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lblLocation.Click += new System.EventHandler(this.lblLocation_Click);
            // 
            // cbLocation
            // 
            this.cbLocation.Location = new System.Drawing.Point(113, 180);
            this.cbLocation.Name = "cbLocation";
            this.cbLocation.Size = new System.Drawing.Size(100, 22);
            this.cbLocation.TabIndex = 30;
            this.cbLocation.SelectedIndexChanged += new System.EventHandler(this.cbLocation_SelectedIndexChanged);
            this.cbLocation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.cbLocation.GotFocus += new EventHandler(cbLocation_GotFocus);
            // 
            // txtLastName
            // 
            this.txtLastName.Location = new System.Drawing.Point(112, 40);
            this.txtLastName.MaxLength = 100;
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(100, 21);
            this.txtLastName.TabIndex = 5;
            this.txtLastName.GotFocus += new EventHandler(txtLastName_GotFocus);
            this.txtLastName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // lblSite
            // 
            this.lblSite.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblSite.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblSite.FontName = "Tahoma";
            this.lblSite.FontSize = 9F;
            this.lblSite.FontStyle = System.Drawing.FontStyle.Bold;
            this.lblSite.Location = new System.Drawing.Point(6, 151);
            this.lblSite.Name = "lblSite";
            this.lblSite.Size = new System.Drawing.Size(100, 20);
            this.lblSite.TabIndex = 62;
            this.lblSite.TabStop = false;
            this.lblSite.Text = "Site";
            this.lblSite.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lblSite.Click += new System.EventHandler(this.lblSite_Click);
            // 
            // lblManager
            // 
            this.lblManager.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblManager.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblManager.FontName = "Tahoma";
            this.lblManager.FontSize = 9F;
            this.lblManager.FontStyle = System.Drawing.FontStyle.Regular;
            this.lblManager.Location = new System.Drawing.Point(6, 123);
            this.lblManager.Name = "lblManager";
            this.lblManager.Size = new System.Drawing.Size(100, 20);
            this.lblManager.TabIndex = 63;
            this.lblManager.TabStop = false;
            this.lblManager.Text = "Manager";
            this.lblManager.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lblManager.Click += new System.EventHandler(this.lblManager_Click);
            // 
            // lblDepartment
            // 
            this.lblDepartment.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblDepartment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblDepartment.FontName = "Tahoma";
            this.lblDepartment.FontSize = 9F;
            this.lblDepartment.FontStyle = System.Drawing.FontStyle.Bold;
            this.lblDepartment.Location = new System.Drawing.Point(6, 95);
            this.lblDepartment.Name = "lblDepartment";
            this.lblDepartment.Size = new System.Drawing.Size(100, 20);
            this.lblDepartment.TabIndex = 64;
            this.lblDepartment.TabStop = false;
            this.lblDepartment.Text = "Department";
            this.lblDepartment.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lblDepartment.Click += new System.EventHandler(this.lblDepartment_Click);
            // 
            // lblEmail
            // 
            this.lblEmail.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblEmail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblEmail.FontName = "Tahoma";
            this.lblEmail.FontSize = 9F;
            this.lblEmail.FontStyle = System.Drawing.FontStyle.Regular;
            this.lblEmail.Location = new System.Drawing.Point(6, 67);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(100, 20);
            this.lblEmail.TabIndex = 65;
            this.lblEmail.TabStop = false;
            this.lblEmail.Text = "Email";
            this.lblEmail.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lblEmail.Click += new System.EventHandler(this.lblEmail_Click);
            // 
            // lblLastName
            // 
            this.lblLastName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblLastName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblLastName.FontName = "Tahoma";
            this.lblLastName.FontSize = 9F;
            this.lblLastName.FontStyle = System.Drawing.FontStyle.Bold;
            this.lblLastName.Location = new System.Drawing.Point(6, 40);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new System.Drawing.Size(100, 20);
            this.lblLastName.TabIndex = 66;
            this.lblLastName.TabStop = false;
            this.lblLastName.Text = "Last Name";
            this.lblLastName.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lblLastName.Click += new System.EventHandler(this.lblLastName_Click);
            // 
            // cbSite
            // 
            this.cbSite.Location = new System.Drawing.Point(113, 151);
            this.cbSite.Name = "cbSite";
            this.cbSite.Size = new System.Drawing.Size(100, 22);
            this.cbSite.TabIndex = 25;
            this.cbSite.SelectedIndexChanged += new System.EventHandler(this.cbSite_SelectedIndexChanged);
            this.cbSite.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.cbSite.GotFocus += new EventHandler(cbSite_GotFocus);
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(113, 67);
            this.txtEmail.MaxLength = 100;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(100, 21);
            this.txtEmail.TabIndex = 10;
            this.txtEmail.GotFocus += new EventHandler(txtEmail_GotFocus);
            this.txtEmail.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // txtFirstName
            // 
            this.txtFirstName.HideSelection = false;
            this.txtFirstName.Location = new System.Drawing.Point(113, 11);
            this.txtFirstName.MaxLength = 100;
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(100, 21);
            this.txtFirstName.TabIndex = 1;
            this.txtFirstName.GotFocus += new EventHandler(txtFirstName_GotFocus);
            this.txtFirstName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // lblFirstName
            // 
            this.lblFirstName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblFirstName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblFirstName.FontName = "Tahoma";
            this.lblFirstName.FontSize = 9F;
            this.lblFirstName.FontStyle = System.Drawing.FontStyle.Bold;
            this.lblFirstName.Location = new System.Drawing.Point(6, 11);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(100, 20);
            this.lblFirstName.TabIndex = 67;
            this.lblFirstName.TabStop = false;
            this.lblFirstName.Text = "First Name";
            this.lblFirstName.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lblFirstName.Click += new System.EventHandler(this.lblFirstName_Click);
            // 
            // tabControlRecipient
            // 
            this.tabControlRecipient.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tabControlRecipient.Controls.Add(this.tabPageGeneral);
            this.tabControlRecipient.Dock = System.Windows.Forms.DockStyle.None;
            this.tabControlRecipient.Location = new System.Drawing.Point(0, 0);
            this.tabControlRecipient.Name = "tabControlRecipient";
            this.tabControlRecipient.SelectedIndex = 0;
            this.tabControlRecipient.Size = new System.Drawing.Size(240, 239);
            this.tabControlRecipient.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnOk.DisabledImage")));
            this.btnOk.Image = ((System.Drawing.Image)(resources.GetObject("btnOk.Image")));
            this.btnOk.Location = new System.Drawing.Point(191, 245);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(20, 20);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "imageButton1";
            this.btnOk.ToolTip = "";
            this.btnOk.Click += new System.EventHandler(this.bntOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.DisabledImage")));
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(217, 245);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(20, 20);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "imageButton1";
            this.btnCancel.ToolTip = "";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // Recipient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tabControlRecipient);
            this.Menu = this.mainMenu1;
            this.Name = "Recipient";
            this.Text = "Recipient";
            this.Load += new System.EventHandler(this.Recipient_Load);
            this.tabPageGeneral.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabControlRecipient.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        #region Constructors
        /// <summary>
        /// Constructor for the new Recipient
        /// </summary>
        public Recipient()
        {
            PelmeviaLogger.Log(WtLogLevel.Debug, "Loading Recipient form");
            InitializeComponent();
            RemoveMenuIfCe();

            // The list is emptied before SetupFormUI hands it to the helper and
            // InitializeControlArray appends the built-in fields, so it holds only this form's
            // entries in a known order.
            ControlList.Clear();
            SetupFormUI();
            // Binding the site list selects its first entry, which raises
            // cbSite_SelectedIndexChanged and fills cbLocation with that site's locations.
            Initialization();
        }
        /// <summary>
        /// Constructor for editing an existing recipient
        /// </summary>
        /// <param name="recipientId">recipient id of the recipient to be edit.</param>
        public Recipient(int recipientId)
            : this()
        {
            // Initialization has already run through this(), so m_rules is normally set by now;
            // the check keeps PopulateData from relying on that.
            if (m_rules == null)
            {
                m_rules = new WtRecipientRules
                    (WtPpcUtility.UserLoggedOn.CompanyID);
            }
            // The id is stored after loading, and from then on Save updates this recipient and OK
            // closes the dialog instead of resetting it.
            PopulateData(recipientId);
            m_nRecipientId = recipientId;
        }

        /// <summary>
        /// Restores the default cursor and hides it, then focuses First Name, the first field
        /// ValidateForm checks.
        /// </summary>
        private void Recipient_Load(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.Default;
            Cursor.Hide();

            txtFirstName.Focus();
        }

        /// <summary>
        /// Loads the stored recipient into the controls. A null result from the rules leaves the
        /// form as Initialization set it.
        /// </summary>
        private void PopulateData(int recipientId)
        {
            WtRecipient recipient = m_rules.GetRecipient(recipientId);
            if(recipient != null)
            {
                txtFirstName.Text = recipient.FirstName;
                txtLastName.Text = recipient.LastName;
                txtEmail.Text = recipient.Email;
                // Combo text is only set for non-empty values; otherwise the blank text set by
                // Initialization stays.
                if (!string.IsNullOrEmpty(recipient.Department))
                {
                    cbDepartment.Text = recipient.Department;
                }
                if (!string.IsNullOrEmpty(recipient.Manager))
                {
                    cbManager.Text = recipient.Manager;
                }
                if (!string.IsNullOrEmpty(recipient.Title))
                {
                    cbTitle.Text = recipient.Title;
                }
                // A SiteId or LocationId of 0 means none. The site must be selected before the
                // location: selecting it raises cbSite_SelectedIndexChanged, which binds that
                // site's locations to cbLocation, and PreSelectComboxBox needs that list as the
                // location combo's DataSource to find the match.
                if (recipient.SiteId != 0)
                {
                    PreSelectComboxBox(recipient.SiteId, cbSite);
                }

                if (recipient.LocationId != 0)
                {
                    PreSelectComboxBox(recipient.LocationId, cbLocation);
                }
                // The recipient keeps custom values in user-defined properties, but the helper
                // reads them from a Package. The values are therefore copied one by one into a new
                // Package with matching property names.
                if (customFieldHelper.CustomFieldList.Count > 0)
                {
                    Package package = new Package();
                    package.Usrdefdate1 = recipient.Usrdefdate1;
                    package.Usrdefdate2 = recipient.Usrdefdate2;
                    package.Usrdefdate3 = recipient.Usrdefdate3;
                    package.Usrdefdate4 = recipient.Usrdefdate4;
                    package.Usrdefdate5 = recipient.Usrdefdate5;

                    package.Usrdefnumber1 = recipient.Usrdefnumber1;
                    package.Usrdefnumber2 = recipient.Usrdefnumber2;
                    package.Usrdefnumber3 = recipient.Usrdefnumber3;
                    package.Usrdefnumber4 = recipient.Usrdefnumber4;
                    package.Usrdefnumber5 = recipient.Usrdefnumber5;

                    package.Usrdeftext1 = recipient.Usrdeftext1;
                    package.Usrdeftext2 = recipient.Usrdeftext2;
                    package.Usrdeftext3 = recipient.Usrdeftext3;
                    package.Usrdeftext4 = recipient.Usrdeftext4;
                    package.Usrdeftext5 = recipient.Usrdeftext5;
                    package.Usrdeftext6 = recipient.Usrdeftext6;
                    package.Usrdeftext7 = recipient.Usrdeftext7;
                    package.Usrdeftext8 = recipient.Usrdeftext8;
                    package.Usrdeftext9 = recipient.Usrdeftext9;
                    package.Usrdeftext10 = recipient.Usrdeftext10;

                    customFieldHelper.CurrentPackage = package;

                    customFieldHelper.CustomFieldDisplayMode = CustomFieldDisplayMode.Edit;

                    List<TabPage> tabPages = new List<TabPage>();
                    // Starts at 1 because page 0 is the General tab; every later page was added
                    // from the helper in SetupFormUI.
                    for (int i = 1; i < tabControlRecipient.TabPages.Count; i++)
                    {
                        tabPages.Add(tabControlRecipient.TabPages[i]);
                    }

                    customFieldHelper.InitializeDefaultValues(tabPages);
                }
            }
        }

        /// <summary>
        /// Selects the item whose Id equals id, but only when the combo is bound to a
        /// List&lt;WtDualObject&gt;. With any other data source, or no matching Id, the current
        /// selection is left unchanged. Setting SelectedItem raises SelectedIndexChanged when the
        /// index changes, which is how a site choice cascades to locations.
        /// </summary>
        private void PreSelectComboxBox(int id, ComboBox comboBox)
        {
            List<WtDualObject> itemList = comboBox.DataSource as List<WtDualObject>;
            if (itemList != null)
            {
                WtDualObject obj = itemList.Where(p => p.Id == id).FirstOrDefault();
                if(obj != null)
                {
                    comboBox.SelectedItem = obj;
                }
            }
        }

        /// <summary>
        /// Binds the pick lists from the rules, each fetched with an empty filter string.
        /// </summary>
        private void Initialization()
        {
            if (m_rules == null)
            {
                m_rules = new WtRecipientRules
                    (WtPpcUtility.UserLoggedOn.CompanyID);
            }
            List<string> departments = m_rules.GetAllDepartments(string.Empty);
            cbDepartment.DataSource = departments;
            // Clearing Text after binding makes department, manager and title start blank instead
            // of showing the first list entry. A blank department then fails ValidateForm, while a
            // blank manager or title is simply left out of the saved recipient.
            cbDepartment.Text = string.Empty;

            List<string> managers = m_rules.GetAllManagers(string.Empty);
            cbManager.DataSource = managers;
            cbManager.Text = string.Empty;

            List<string> titles = m_rules.GetAllTitles(string.Empty);
            cbTitle.DataSource = titles;
            cbTitle.Text = string.Empty;

            // Sites are WtDualObject items shown by Name. Their Id is what GetGeneralData saves
            // and what PreSelectComboxBox matches. The text is not cleared, so the first entry
            // stays selected, and GetGeneralData treats it as no site because it only reads
            // indices above 0.
            List<WtDualObject> sites = m_rules.GetAllSites(string.Empty);
            cbSite.DataSource = sites;
            cbSite.DisplayMember = "Name";
        }

        /// <summary>
        /// Adds custom-field tabs and editors only for professional users. It then registers the
        /// built-in fields, applies configured label names and hooks label clicks.
        /// </summary>
        private void SetupFormUI()
        {
            if (WtPpcUtility.UserLoggedOn.IsProfessioanl)
            {
                // Rows per custom tab are derived from the General page's height so custom pages
                // fit the same space; see CalculateRowPerTab for the arithmetic.
                customFieldHelper.CustomFieldsPerTab = CalculateRowPerTab();
                customFieldHelper.CustomFieldGap = 10;
                // The helper works on the form's own ControlList. ResetForm expects custom
                // editors, named with a usrdef prefix, in that same list.
                customFieldHelper.ControlList = ControlList;
                List<TabPage> tabPages =
                    customFieldHelper.GetCustomFieldTabPages
                                            ((int)EntityType.Recipient);

                // Custom pages are appended after General, so General stays at index 0, which
                // PopulateData and bntOK_Click both rely on.
                tabPages.ForEach(p => tabControlRecipient.TabPages.Add(p));

                customFieldHelper.InitializeDefaultValues(tabPages);
                m_CustomFieldList = customFieldHelper.CustomFieldList;
                m_nCustomFieldCount = m_CustomFieldList.Count;

                // Every editable custom control gets the same ProcessKeyPress handler the designer
                // wires to the built-in inputs.
                List<Control> editCtrlList = customFieldHelper.GetAllEditableCtls(tabPages);
                foreach (Control ct in editCtrlList)
                {
                    ct.KeyPress += new KeyPressEventHandler(this.ProcessKeyPress);
                }
            }
            // Runs after the custom-field block, so built-in entries come after any custom ones in
            // ControlList. The GotFocus handlers' m_nCustomFieldCount offsets rely on that layout.
            InitializeControlArray();
            InitializeFieldNames();
            AttachClickEventForCustomFields();
            AutoScaleDimensions = new SizeF(96F, 96F);
        }

        /// <summary>
        /// Replaces designer label texts with configured names from FieldNamesCache. First name,
        /// last name and email keep their designer text.
        /// </summary>
        private void InitializeFieldNames()
        {
            Text = FieldNamesCache.GetFieldName(Field.recipient);

            lblDepartment.Text = FieldNamesCache.GetFieldName(Field.recipientDepartment);
            lblManager.Text = FieldNamesCache.GetFieldName(Field.recipientManager);
            lblSite.Text = FieldNamesCache.GetFieldName(Field.site);
            lblLocation.Text = FieldNamesCache.GetFieldName(Field.location);
            lblRoute.Text = FieldNamesCache.GetFieldName(Field.route);
            lblTitle.Text = FieldNamesCache.GetFieldName(Field.recipientTitle);
        }
        
        /// <summary>
        /// Registers the eight built-in editor/label pairs, all enabled and unpinned, in a fixed
        /// order: first name, last name, email, department, manager, site, location, title. The +0
        /// to +7 offsets in the GotFocus handlers index that order, so adding or moving an entry
        /// here means changing those handlers too.
        /// </summary>
        private void InitializeControlArray()
        {
            WtControl wtControlPack = new WtControl();
            wtControlPack.ControlObj = txtFirstName;
            wtControlPack.LabelControlObj = lblFirstName;
            wtControlPack.CtlEnabled = true;
            wtControlPack.CtlPinned = false;
            wtControlPack.CtlName = txtFirstName.Name;
            ControlList.Add(wtControlPack);
            lblFirstName.Click += new EventHandler(LabelControlObj_Click);

            wtControlPack = new WtControl();
            wtControlPack.ControlObj = txtLastName;
            wtControlPack.LabelControlObj = lblLastName;
            wtControlPack.CtlEnabled = true;
            wtControlPack.CtlPinned = false;
            wtControlPack.CtlName = txtLastName.Name;
            ControlList.Add(wtControlPack);
            lblLastName.Click += new EventHandler(LabelControlObj_Click);

            wtControlPack = new WtControl();
            wtControlPack.ControlObj = txtEmail;
            wtControlPack.LabelControlObj = lblEmail;
            wtControlPack.CtlEnabled = true;
            wtControlPack.CtlPinned = false;
            wtControlPack.CtlName = txtEmail.Name;
            ControlList.Add(wtControlPack);
            lblEmail.Click += new EventHandler(LabelControlObj_Click);

            wtControlPack = new WtControl();
            wtControlPack.ControlObj = cbDepartment;
            wtControlPack.LabelControlObj = lblDepartment;
            wtControlPack.CtlEnabled = true;
            wtControlPack.CtlPinned = false;
            wtControlPack.CtlName = cbDepartment.Name;
            ControlList.Add(wtControlPack);
            lblDepartment.Click += new EventHandler(LabelControlObj_Click);

            wtControlPack = new WtControl();
            wtControlPack.ControlObj = cbManager;
            wtControlPack.LabelControlObj = lblManager;
            wtControlPack.CtlEnabled = true;
            wtControlPack.CtlPinned = false;
            wtControlPack.CtlName = cbManager.Name;
            ControlList.Add(wtControlPack);
            lblManager.Click += new EventHandler(LabelControlObj_Click);

            wtControlPack = new WtControl();
            wtControlPack.ControlObj = cbSite;
            wtControlPack.LabelControlObj = lblSite;
            wtControlPack.CtlEnabled = true;
            wtControlPack.CtlPinned = false;
            wtControlPack.CtlName = cbSite.Name;
            ControlList.Add(wtControlPack);
            lblSite.Click += new EventHandler(LabelControlObj_Click);

            wtControlPack = new WtControl();
            wtControlPack.ControlObj = cbLocation;
            wtControlPack.LabelControlObj = lblLocation;
            wtControlPack.CtlEnabled = true;
            wtControlPack.CtlPinned = false;
            wtControlPack.CtlName = cbLocation.Name;
            ControlList.Add(wtControlPack);
            lblLocation.Click += new EventHandler(LabelControlObj_Click);

            wtControlPack = new WtControl();
            wtControlPack.ControlObj = cbTitle;
            wtControlPack.LabelControlObj = lblTitle;
            wtControlPack.CtlEnabled = true;
            wtControlPack.CtlPinned = false;
            wtControlPack.CtlName = cbTitle.Name;
            ControlList.Add(wtControlPack);
            lblTitle.Click += new EventHandler(LabelControlObj_Click);
        }

        /// <summary>
        /// Hooks LabelControlObj_Click on every registered entry that has a label. This covers the
        /// labels of custom-field entries in ControlList as well as the built-in ones.
        /// </summary>
        private void AttachClickEventForCustomFields()
        {
            foreach (WtControl ct in ControlList)
            {
                if(ct != null && ct.LabelControlObj != null)
                {
                    ct.LabelControlObj.Click += new EventHandler(LabelControlObj_Click);
                }
            }
        }

        /// <summary>
        /// Finds the ControlList entry that owns the clicked label and calls the ToggleLabel
        /// overload matching its editor's type. A sender that is not a ClickableLabel, a label with
        /// no entry, or an editor of another type does nothing.
        /// </summary>
        private void LabelControlObj_Click(object sender, EventArgs e)
        {
            ClickableLabel lblCtrl = sender as ClickableLabel;
            if (lblCtrl != null)
            {
                Control control = null;
                WtControl wtControl = FindWtControlByLabel(lblCtrl);
                if (wtControl != null)
                {
                    control = wtControl.ControlObj;
                }
                if (control != null)
                {
                    if (control is TextBox)
                    {
                        ToggleLabel(lblCtrl, control as TextBox);
                    }
                    else if (control is ComboBox)
                    {
                        ToggleLabel(lblCtrl, control as ComboBox);
                    }
                    else if (control is NumericUpDown)
                    {
                        ToggleLabel(lblCtrl, control as NumericUpDown);
                    }
                    else if (control is DateTimePicker)
                    {
                        ToggleLabel(lblCtrl, control as DateTimePicker);
                    }
                    else if (control is NumericTextBox)
                    {
                        ToggleLabel(lblCtrl, (TextBox)(control as NumericTextBox));
                    }
                }
            }
        }

        /// <summary>
        /// Scales rows to the text box height in 21-pixel units, at least 1, with 32 pixels per row
        /// unit. Example: a 21-pixel First Name box gives 1, and a 216-pixel General page gives
        /// floor(216/32) = 6 rows. A 42-pixel box gives 2, and floor(216/64) = 3 rows.
        /// </summary>
        private int CalculateRowPerTab()
        {
            double temp = Math.Ceiling((double)txtFirstName.Height / 21); //21 is the height of TextBox defined by itself.
            temp = temp < 1 ? 1 : temp;
            return (int)Math.Floor((double)tabPageGeneral.Height / (32 * temp));
        }

        /// <summary>
        /// Designer-wired handlers that toggle each built-in label with its own editor directly,
        /// without the ControlList lookup.
        /// </summary>
        private void lblFirstName_Click(object sender, EventArgs e)
        {
            ToggleLabel(lblFirstName, txtFirstName);
        }

        private void lblLastName_Click(object sender, EventArgs e)
        {
            ToggleLabel(lblLastName, txtLastName);
        }

        private void lblEmail_Click(object sender, EventArgs e)
        {
            ToggleLabel(lblEmail, txtEmail);
        }

        private void lblDepartment_Click(object sender, EventArgs e)
        {
            ToggleLabel(lblDepartment, cbDepartment);
        }

        private void lblManager_Click(object sender, EventArgs e)
        {
            ToggleLabel(lblManager, cbManager);
        }

        private void lblSite_Click(object sender, EventArgs e)
        {
            ToggleLabel(lblSite, cbSite);
        }

        private void lblLocation_Click(object sender, EventArgs e)
        {
            ToggleLabel(lblLocation, cbLocation);
        }

        private void lblTitle_Click(object sender, EventArgs e)
        {
            ToggleLabel(lblTitle, cbTitle);
        }

        /// <summary>
        /// Saves first. When editing (non-zero id) it closes with OK. For a new recipient it clears
        /// unpinned fields, returns to the General tab and focuses the first field for the next
        /// entry. Any exception, such as a failed parse in GetCustomData, is logged and the form
        /// stays open with its data.
        /// </summary>
        private void bntOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (Save())
                {
                    if(m_nRecipientId != 0)
                    {
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        ResetForm();
                        tabControlRecipient.SelectedIndex = 0;
                        SetFocusOnControl(0);
                    }
                    

                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, ex.ToString());
            }


        }

        /// <summary>
        /// Clears every unpinned entry in ControlList; pinned entries keep their values from one
        /// entry to the next. Custom editors, recognized by a CtlName starting with usrdef, go back
        /// to the helper's combo default, to PelmeviaNullDate for date pickers, or to empty text.
        /// Built-in combos have their selection dropped before their text is cleared.
        /// </summary>
        private void ResetForm()
        {
            foreach (WtControl ctrl in ControlList)
            {
                if (!ctrl.CtlPinned)
                {
                    if (ctrl.CtlName.StartsWith("usrdef"))
                    {
                        if (ctrl.ControlObj is ComboBox)
                        {
                            customFieldHelper.SetDefaultComboBoxValue(ctrl.ControlObj as ComboBox);
                        }
                        else if (ctrl.ControlObj is DateTimePicker)
                        {
                            ((DateTimePicker)ctrl.ControlObj).Value = CustomFieldHelper.PelmeviaNullDate;
                        }
                        else
                        {
                            ctrl.ControlObj.Text = string.Empty;
                        }
                    }
                    else
                    {
                        if (ctrl.ControlObj is ComboBox)
                        {
                            (ctrl.ControlObj as ComboBox).SelectedItem = null;
                        }
                        ctrl.ControlObj.Text = string.Empty;
                    }

                }
            }

        }

        /// <summary>
        /// Rebinds cbLocation to the chosen site's locations, shown by Name. When no WtDualObject
        /// is selected, the previous location list is kept.
        /// </summary>
        private void cbSite_SelectedIndexChanged(object sender, EventArgs e)
        {
            WtDualObject selectedSite = cbSite.SelectedItem as WtDualObject;
            if (selectedSite != null)
            {
                int selectedSiteId = selectedSite.Id;
                if (m_rules == null)
                {
                    m_rules = new WtRecipientRules
                    (WtPpcUtility.UserLoggedOn.CompanyID);
                }
                List<WtDualObject> locations = m_rules.GetAllLocationsBySite(selectedSiteId);
                cbLocation.DataSource = locations;
                cbLocation.DisplayMember = "Name";
            }
        }

        /// <summary>
        /// Shows the route for the chosen location: its name as the label text and its id in Tag. A
        /// new WtRouteRules is created per change. If no route comes back, the previous route text
        /// stays.
        /// </summary>
        private void cbLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            WtDualObject selectedLocation = cbLocation.SelectedItem as WtDualObject;
            if (selectedLocation != null)
            {
                int selectedLocationId = selectedLocation.Id;

                WtRouteRules routeRule = new WtRouteRules(WtPpcUtility.UserLoggedOn.CompanyID);
                WtDualObject route = routeRule.GetRouteFromLocation(selectedLocationId);
                if (route != null)
                {
                    txtRoute.Text = route.Name;
                    txtRoute.Tag = route.Id;
                }
            }
        }

        /// <summary>
        /// Runs the save steps in a fixed order. The first failing step returns false after showing
        /// its own message, and Update is not called. Update returning 0 counts as success and
        /// marks Global.IsTransactionSdfDirty; any other value shows the save-failed message.
        /// </summary>
        private bool Save()
        {
            if (!ValidateForm()) return false;

            int val = -1;
            WtRecipient recipient = new WtRecipient();

            GetGeneralData(recipient);
            if (!ValidateGeneralData(recipient))
            {
                return false;
            }

            // Custom values are only read for professional users; for others the recipient's
            // user-defined properties keep their defaults.
            if (WtPpcUtility.UserLoggedOn.IsProfessioanl)
            {
                if (!GetCustomData(recipient))
                    return false;
            }

            val = m_rules.Update(recipient);
            if (val == 0)
            {
                Global.IsTransactionSdfDirty = true;
                return true;
            }
            else
            {
                MessageBox.Show(string.Format(
                       WtLanguageStrings.PACKAGETRACKER_PPC_SAVE_RECIPIENT_FAILED,
                       FieldNamesCache.GetFieldName(Field.recipient)));
                return false;
            }
        }

        /// <summary>
        /// Asks the rules to validate the general data and maps two codes to messages: -52406 to
        /// the recipient-exists text and -52405 to the email-exists text. Any other negative code
        /// returns false with no message. If the rules pass and the user is professional, every
        /// required custom field is checked.
        /// </summary>
        private bool ValidateGeneralData(WtRecipient recipient)
        {
            if (m_rules == null)
            {
                m_rules = new WtRecipientRules(WtPpcUtility.UserLoggedOn.CompanyID);
            }
            int ret = m_rules.ValidateGeneralData(recipient);
            if (ret < 0)
            {
                if (ret == -52406)
                {
                    MessageBox.Show(string.Format(
                        WtLanguageStrings.PACKAGETRACKER_MOBILE_RECIPIENT_EXISTED,
                        FieldNamesCache.GetFieldName(Field.recipient)));
                }
                else if (ret == -52405)
                {
                    MessageBox.Show(string.Format(
                        WtLanguageStrings.PACKAGETRACKER_MOBILE_RECIPIENT_EMAIL_EXISTED,
                        FieldNamesCache.GetFieldName(Field.recipient)));
                }
            }
            else if (WtPpcUtility.UserLoggedOn.IsProfessioanl)
            {
                foreach (WtFormFieldMeta meta in customFieldHelper.CustomFieldList)
                {
                    // Required is a string and must equal bool.TrueString exactly to count as
                    // required.
                    if (meta.Required == bool.TrueString)
                    {
                        WtControl ctrlVO
                            = FindWtControl(meta.Field);

                        if (ctrlVO != null && ctrlVO.ControlObj != null)
                        {
                            Control editCtrl = ctrlVO.ControlObj;
                            bool isValid = true;

                            if (editCtrl is DateTimePicker)
                            {
                                // A date picker counts as empty when it holds
                                // CustomFieldHelper.PelmeviaNullDate, since its text is never
                                // blank.
                                if (((DateTimePicker)editCtrl).Value == CustomFieldHelper.PelmeviaNullDate)
                                {
                                    isValid = false;
                                }
                            }
                            else if (string.IsNullOrEmpty(editCtrl.Text))
                            {
                                isValid = false;
                            }

                            // The loop does not stop here, so several empty required fields each
                            // show a message, and focus ends on the last one reported.
                            if (!isValid)
                            {
                                string errMsg = string.Format(
                                                "{0}:" + "\r\n" + "{1} is required.",
                                                FieldNamesCache.GetFieldName(Field.customFields),
                                                meta.Label);
                                MessageBox.Show(errMsg);
                                SetErrorControlFocus(tabControlRecipient, editCtrl);
                                ret = -1;
                            }
                        }
                    }
                }
            }
            // Any negative rules code, or the -1 set for a missing custom field, makes validation
            // fail.
            return ret >= 0;
        }

        /// <summary>
        /// Copies non-empty custom editor texts into the user-defined property named by the field.
        /// Empty editors and unmatched names leave the property untouched. Each field first passes
        /// ValidateCustomRequired, and the first failure stops the loop with false. Numbers and
        /// dates go through decimal.Parse and DateTime.Parse with the current culture; text they
        /// cannot read throws and ends in bntOK_Click's catch.
        /// </summary>
        private bool GetCustomData(WtRecipient recipient)
        {
            foreach (WtFormFieldMeta meta in m_CustomFieldList)
            {
                WtControl ctrlVO = FindWtControl(meta.Field);

                if (ctrlVO != null && ctrlVO.ControlObj != null)
                {
                    Control editCtrl = ctrlVO.ControlObj;

                    if (!ValidateCustomRequired(meta, editCtrl))
                    {
                        return false;
                    }

                    if (!string.IsNullOrEmpty(editCtrl.Text))
                    {
                        switch (meta.Field)
                        {
                            case "usrdeftext1":
                                recipient.Usrdeftext1 = editCtrl.Text;
                                break;
                            case "usrdeftext2":
                                recipient.Usrdeftext2 = editCtrl.Text;
                                break;
                            case "usrdeftext3":
                                recipient.Usrdeftext3 = editCtrl.Text;
                                break;
                            case "usrdeftext4":
                                recipient.Usrdeftext4 = editCtrl.Text;
                                break;
                            case "usrdeftext5":
                                recipient.Usrdeftext5 = editCtrl.Text;
                                break;
                            case "usrdeftext6":
                                recipient.Usrdeftext6 = editCtrl.Text;
                                break;
                            case "usrdeftext7":
                                recipient.Usrdeftext7 = editCtrl.Text;
                                break;
                            case "usrdeftext8":
                                recipient.Usrdeftext8 = editCtrl.Text;
                                break;
                            case "usrdeftext9":
                                recipient.Usrdeftext9 = editCtrl.Text;
                                break;
                            case "usrdeftext10":
                                recipient.Usrdeftext10 = editCtrl.Text;
                                break;
                            case "usrdefnumber1":
                                recipient.Usrdefnumber1 = decimal.Parse(editCtrl.Text);
                                break;
                            case "usrdefnumber2":
                                recipient.Usrdefnumber2 = decimal.Parse(editCtrl.Text);
                                break;
                            case "usrdefnumber3":
                                recipient.Usrdefnumber3 = decimal.Parse(editCtrl.Text);
                                break;
                            case "usrdefnumber4":
                                recipient.Usrdefnumber4 = decimal.Parse(editCtrl.Text);
                                break;
                            case "usrdefnumber5":
                                recipient.Usrdefnumber5 = decimal.Parse(editCtrl.Text);
                                break;
                            case "usrdefdate1":
                                recipient.Usrdefdate1 = DateTime.Parse(editCtrl.Text);
                                break;
                            case "usrdefdate2":
                                recipient.Usrdefdate2 = DateTime.Parse(editCtrl.Text);
                                break;
                            case "usrdefdate3":
                                recipient.Usrdefdate3 = DateTime.Parse(editCtrl.Text);
                                break;
                            case "usrdefdate4":
                                recipient.Usrdefdate4 = DateTime.Parse(editCtrl.Text);
                                break;
                            case "usrdefdate5":
                                recipient.Usrdefdate5 = DateTime.Parse(editCtrl.Text);
                                break;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Checks one custom field. Required fields need non-empty text, and decimal fields may
        /// have at most 11 integer digits and 4 decimal places.
        /// </summary>
        private bool ValidateCustomRequired(WtFormFieldMeta def, Control editCtrl)
        {
            if (def.Required == bool.TrueString)
            {
                if (string.IsNullOrEmpty(editCtrl.Text))
                {
                    MessageBox.Show(string.Format(
                       WtLanguageStrings.PACKAGETRACKER_MOBILE_CUSTOM_FIELD_REQUIRED,
                       FieldNamesCache.GetFieldName(Field.customFields),
                       def.Label));
                    SetErrorControlFocus(tabControlRecipient, editCtrl);
                    return false;
                }
            }

            if (def.DataType == (int)DataType.Decimal)
            {
                bool invalidValue = false;
                if (!string.IsNullOrEmpty(editCtrl.Text))
                {
                    // decimal.Parse throws on text that is not a number, and that exception
                    // reaches bntOK_Click's catch.
                    decimal val = decimal.Parse(editCtrl.Text);
                    int integerDigitCount;
                    decimal integerPart = decimal.Truncate(val);
                    // Digits are counted by string length. For "123.45678" the integer part 123
                    // gives 3, shorter than the 9-character text, so the fraction is checked.
                    // Remainder gives 0.45678, whose text is 7 long; minus 2 for the leading "0."
                    // that leaves 5, which is over 4, so the value is rejected. For "123456789012"
                    // the integer part is as long as the text, and 12 > 11 is rejected.
                    integerDigitCount = integerPart.ToString().Length;
                    if (integerDigitCount < editCtrl.Text.Length)
                    {
                        if (integerDigitCount > 11
                            || decimal.Remainder(val, 1).ToString().Length - 2
                                > 4)
                        {
                            invalidValue = true;//Decimal digits exceeds.
                        }
                    }
                    else if (integerDigitCount > 11)
                    {
                        invalidValue = true;//Digits exceeds.
                    }

                    if (invalidValue)
                    {
                        string errMsg = string.Format(
                                        "{0}:" + "\r\n" +
                                        "{1} must have no more than {2} digits " +
                                        "and have no more than {3} decimal places.",
                                        FieldNamesCache.GetFieldName(Field.customFields),
                                        def.Label,
                                        11,
                                        4);
                        MessageBox.Show(errMsg);
                        SetErrorControlFocus(tabControlRecipient, editCtrl);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Fills the recipient from the built-in controls, with RecipientId 0 for a new recipient.
        /// Email, department, manager and title are only set when non-empty. Site and location are
        /// only set when an index above 0 is selected, so the first entry of each list is never
        /// saved as an id.
        /// </summary>
        private void GetGeneralData(WtRecipient recipient)
        {
            recipient.RecipientId = m_nRecipientId;
            recipient.FirstName = txtFirstName.Text;
            recipient.LastName = txtLastName.Text;
            if (!string.IsNullOrEmpty(txtEmail.Text))
            {
                recipient.Email = txtEmail.Text;
            }
            if (!string.IsNullOrEmpty(cbDepartment.Text))
            {
                recipient.Department = cbDepartment.Text;
            }
            if (!string.IsNullOrEmpty(cbManager.Text))
            {
                recipient.Manager = cbManager.Text;
            }
            if (cbSite.SelectedIndex > 0)
            {
                WtDualObject selectedSite = cbSite.SelectedItem as WtDualObject;
                if (selectedSite != null)
                {
                    recipient.SiteId = selectedSite.Id;
                }
            }
            if (cbLocation.SelectedIndex > 0)
            {
                WtDualObject selectedLocation = cbLocation.SelectedItem as WtDualObject;
                if (selectedLocation != null)
                {
                    recipient.LocationId = selectedLocation.Id;
                }
            }

            if (!string.IsNullOrEmpty(cbTitle.Text))
            {
                recipient.Title = cbTitle.Text;
            }
        }

        public bool ValidEmailAddress(string emailAddress)
        {
            emailAddress = emailAddress.Trim();
            if (emailAddress.Length == 0)
                return true;

            if ((emailAddress.IndexOf("@") > -1) && (emailAddress.IndexOf(".", emailAddress.IndexOf("@")) > emailAddress.IndexOf("@")))
                return true;

            return false;
        }

        /// <summary>
        /// Checks, in order, first name, last name, department, site, location, then email format.
        /// The first failure shows a message, moves focus to that control through
        /// SetErrorControlFocus and returns false.
        /// </summary>
        private bool ValidateForm()
        {
            if (string.IsNullOrEmpty(txtFirstName.Text))
            {
                MessageBox.Show(@"First Name required.");
                SetErrorControlFocus(tabControlRecipient, txtFirstName);
                return false;
            }

            if (string.IsNullOrEmpty(txtLastName.Text))
            {
                MessageBox.Show(@"Last Name required.");
                SetErrorControlFocus(tabControlRecipient, txtLastName);
                return false;
            }

            if (string.IsNullOrEmpty(cbDepartment.Text))
            {
                MessageBox.Show(string.Format(@"{0} required.", FieldNamesCache.GetFieldName(Field.recipientDepartment)));
                SetErrorControlFocus(tabControlRecipient, cbDepartment);
                return false;
            }

            if (string.IsNullOrEmpty(cbSite.Text))
            {
                MessageBox.Show(string.Format(@"{0} required.", FieldNamesCache.GetFieldName(Field.site)));
                SetErrorControlFocus(tabControlRecipient, cbSite);
                return false;
            }

            if (string.IsNullOrEmpty(cbLocation.Text))
            {
                MessageBox.Show(string.Format(@"{0} required.", FieldNamesCache.GetFieldName(Field.location)));
                SetErrorControlFocus(tabControlRecipient, cbLocation);
                return false;
            }

            if (!ValidEmailAddress(txtEmail.Text))
            {
                MessageBox.Show(@"e-mail address is not in valid format.");
                SetErrorControlFocus(tabControlRecipient, txtEmail);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rebinds the manager list with value passed to GetAllManagers; Initialization passes an
        /// empty string there to fill the full list.
        /// </summary>
        private void cbManager_TextValueChanged(string value)
        {
            List<string> managers = m_rules.GetAllManagers(value);
            cbManager.DataSource = managers;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Lets the base form close this dialog as a cancel, with nothing saved.
        /// </summary>
        public override void FinishAndCloseNow()
        {
            btnCancel_Click(null, null);
        }

        private void txtLastName_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each focus handler reports an index equal to m_nCustomFieldCount plus the field's
        /// position in InitializeControlArray's order. With 3 custom fields, First Name reports 3
        /// and Title reports 10.
        /// </summary>
        private void txtFirstName_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(m_nCustomFieldCount + 0);
        }
        private void txtLastName_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(m_nCustomFieldCount + 1);
        }
        private void txtEmail_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(m_nCustomFieldCount + 2);
        }
        private void cbDepartment_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(m_nCustomFieldCount + 3);
        }
        private void cbManager_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(m_nCustomFieldCount + 4);
        }
        private void cbSite_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(m_nCustomFieldCount + 5);
        }
        private void cbLocation_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(m_nCustomFieldCount + 6);
        }
        private void cbTitle_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(m_nCustomFieldCount + 7);
        }
        #endregion
    }
}
