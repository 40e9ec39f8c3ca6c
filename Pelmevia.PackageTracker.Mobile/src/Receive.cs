/*
 * Provides the screen for receiving a new package, or for editing an existing one when constructed
 * with a package id, on a Windows CE / Windows Mobile device. The General tab holds the core
 * fields. Professional users also get a Picture tab and custom field tabs, which the custom field
 * helper builds and inserts between General and Picture. Typing resets the carrier, recipient and
 * location ids. Focus loss, search dialogs or the save path then resolve them again. OK runs
 * PreCheckRequired, GetWtPackage and GetCustomData, then writes the package and its picture
 * changes in one SQL CE transaction, and finally either resets the form for the next package or
 * closes it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Data.SqlServerCe;
using System.IO;

using Pelmevia.Generated;
using Pelmevia.PackageTracker.Mobile.Common;
using Pelmevia.PackageTracker.Mobile.Rules;
using Pelmevia.PackageTracker.Mobile.Utility;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Utility;

namespace Pelmevia.PackageTracker.Mobile
{
    /// <summary>
    /// Form built on ScannableBaseForm, whose inherited ControlList, focus helpers, ToggleLabel
    /// overloads and ProcessKeyPress drive navigation. It keeps one resolved id per lookup field,
    /// so typed text and database ids stay in step.
    /// </summary>
    public class Receive : ScannableBaseForm
    {
		/// <summary>
		/// One entry in the picture list. It is either a row already stored for the package
		/// (IsNewPicture false, identified by PictureId) or a file chosen in this session that is
		/// read from disk at save time.
		/// </summary>
		private class PackagePicture
		{
			/// <summary>
			/// Set only for pictures loaded from the database; stays -1 for new ones.
			/// ShowCurrentPicture and btnDeletePicture_Click use it for stored pictures only.
			/// </summary>
			public int PictureId = -1;
			/// <summary>
			/// For new pictures this is the full path that GetPictureBytes reads and InsertPicture
			/// receives. For loaded pictures it holds the stored filename column and is not used
			/// for display.
			/// </summary>
			public string FileName = "";
			/// <summary>
			/// Decides where ShowCurrentPicture gets the image (file or database row) and whether
			/// ClickOKButton inserts it.
			/// </summary>
			public bool IsNewPicture = false;
			/// <summary>
			/// Marks a file created by the camera dialog. Such files are deleted from disk when the
			/// picture is deleted, after a successful commit, and when the form closes; browsed
			/// files are never touched.
			/// </summary>
			public bool IsTakenWithCamera = false;
		}
        //constants
        private const string REG_RECIPIENTMODE = "RecipientMode";

        //controls
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
		private System.Windows.Forms.TabControl tabControlReceive;
		private System.Windows.Forms.TabPage tabPageGeneral;
		private ImageButton btnCancel;
		private ImageButton btnOk;
		private System.Windows.Forms.TextBox txtTrackingNumber;
		private System.Windows.Forms.TextBox txtNotes;
		private System.Windows.Forms.TextBox txtSender;
		private System.Windows.Forms.TextBox txtLocation;
		private System.Windows.Forms.TextBox txtRecipient;
		private System.Windows.Forms.TabPage tabPagePicture;
		private ImageButton btnPrevPicture;
		private ImageButton btnNextPicture;
		private ImageButton btnTakePicture;
		private System.Windows.Forms.PictureBox pictureBox;
		private ImageButton btnDeletePicture;
        private ImageButton btnReceiveList;
        private CheckBox chkPrintBarcode;
        private ClickableLabel lblTrackingNumber;
        private ClickableLabel lblNotes;
        private ClickableLabel lblSender;
        private ClickableLabel lblLocation;
        private ClickableLabel lblRecipient;
        private ClickableLabel lblCarrier;
        private ClickableLabel lblRoute;
        private ImageButton btnGenerateTrackNumber;
        private ComboBox cbStatus;
        private ClickableLabel lblStatus;
		private ComboBox cbCarrier;
		private ImageButton btnSearchRecipient;
        private ImageButton btnSearchLocation;
		private Label lblCount;
        private ClickableLabel lblPrintBarcode;
        private ClickableLabel lblTextRoute;
        /// <summary>
        /// Offers Camera or Browse; btnAddPicture_Click shows it only when a camera was detected.
        /// </summary>
        private ContextMenu contextMenuPicture;
        private MenuItem menuItemCamera;
        private MenuItem menuItemBrowse;
        /// <summary>
        /// Hidden combo placed over lblRecipient at the same coordinates. It is filled and shown
        /// only when the company recipient mode is 3, letting the user switch between regular and
        /// guest recipients.
        /// </summary>
        private ComboBox cbRecipientMode;
        /// <summary>
        /// Small button at the right end of the recipient label; visible only in recipient mode 3,
        /// where it swaps the label for cbRecipientMode.
        /// </summary>
        private ImageButton btnRecipientSelector;

        //member vars
        private int m_nSelectedCarrierId = 0;
        /// <summary>
        /// Recipient id, 0 while the typed text is unresolved. The search dialog or GetRecipient
        /// fills it; any non-Enter key in txtRecipient resets it to 0.
        /// </summary>
        private int m_nSelectedRecipientId = 0;
        /// <summary>
        /// Location id: 0 means unresolved and a positive value means resolved.
        /// txtLocation_LostFocus sets -1 when the text is cleared after a failed lookup.
        /// GetWtPackage treats any value that is not positive as no location.
        /// </summary>
        private int m_nSelectedLocationId = 0;
        /// <summary>
        /// Route that belongs to the selected location; set by LookUpRoute and cleared together
        /// with the location.
        /// </summary>
        private int m_nSelectedRouteId = 0;
        /// <summary>
        /// Value shown in lblCount. InitializeListCount seeds it from a package search, and each
        /// successful save in receive mode adds one.
        /// </summary>
        private int m_nCountPackageList = 0;
        /// <summary>
        /// True while a search dialog is open or the form is being cancelled. The recipient and
        /// location LostFocus handlers check it so that focus moving to the dialog does not start a
        /// second lookup.
        /// </summary>
        private bool bInfoClicked = false;
        /// <summary>
        /// Set only for professional users on a known platform that reports a camera; chooses
        /// between the context menu and the file browser.
        /// </summary>
        private bool m_bIsCameraDetected = false;
		/// <summary>
		/// Order is the display order and also the position passed to InsertPicture at save.
		/// </summary>
		private List<PackagePicture> m_listPictures = new List<PackagePicture>();
		/// <summary>
		/// Ids of stored pictures the user deleted; removed in the same transaction as the package
		/// update, and only if every picture insert succeeded.
		/// </summary>
		private List<int> m_listPictureIdsToDelete = new List<int>();
		/// <summary>
		/// Index of the displayed picture, -1 when none. Next and Prev rely on TogglePictureButtons
		/// hiding them at the ends to keep it in range.
		/// </summary>
		private int m_nCurrentPicIndex = -1;
        /// <summary>
        /// Receive or EditPackage. It selects the status combo, the form title, whether the list
        /// count is shown, and whether a save closes the form or resets it.
        /// </summary>
        private WtPpcUtility.WtFormType m_formType;
        /// <summary>
        /// Recipient handling mode. Value 2 means a free-text guest recipient created at save;
        /// IsGuestRecipientSelected tests for 2 only, and every other value follows the regular
        /// search path.
        /// </summary>
        private int m_recipientMode;
        /// <summary>
        /// Package being edited; stays 0 for a new receive.
        /// </summary>
        private int m_nEditPackageId = 0;
        /// <summary>
        /// Custom field definitions cached from the helper after tabs are built; GetCustomData
        /// walks this list to copy values into the package.
        /// </summary>
        private List<WtFormFieldMeta> m_listCustomFields = new List<WtFormFieldMeta>();
        /// <summary>
        /// Builds the custom field tabs and controls, applies default values, and supplies the
        /// definitions used by PreCheckRequired and ResetForm.
        /// </summary>
        private CustomFieldHelper m_customFieldHelper = new CustomFieldHelper();

        #region Constructor
        /// <summary>
        /// Receive mode. Control setup must precede everything that touches controls, and
        /// InitializeControlArray must precede SetupForm. SetupForm hands ControlList to the custom
        /// field helper and wires label clicks over it.
        /// </summary>
        public Receive()
        {
            PelmeviaLogger.Log(WtLogLevel.wLogInfo, "Loading Receive form");
            InitializeComponent();
            RemoveMenuIfCe();
            // Sets lblRecipient's text for the mode. InitializeFieldNames later sets the other
            // labels but not this one, so the mode-specific text stays.
            SetupRecipientMode();
            m_formType = WtPpcUtility.WtFormType.Receive;
            // The six General-tab entries take ControlList indices 0 to 5, which the GotFocus
            // handlers pass to Set_gnCurrentControl.
            InitializeControlArray();
            SetupForm();
            // Only receive mode counts packages. Edit mode hides lblCount, so this search is
            // skipped there.
            InitializeListCount();
        }

        /// <summary>
        /// Edit mode. m_formType is set before SetupForm, which adds the status combo only for
        /// EditPackage. LoadPackage runs last, because it matches the stored carrier and status
        /// against combo items and fills custom tabs that SetupForm must already have created.
        /// </summary>
        public Receive(int nPackageIdToEdit)
        {
            PelmeviaLogger.Log(WtLogLevel.wLogInfo, "Loading Receive form");
            InitializeComponent();
            RemoveMenuIfCe();
            SetupRecipientMode();
            m_formType = WtPpcUtility.WtFormType.EditPackage;
            m_nEditPackageId = nPackageIdToEdit; 
            InitializeControlArray();
            SetupForm();
            LoadPackage(m_nEditPackageId);
        }
        #endregion

        #region Form Events
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container before the base form releases its own
            // resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control at fixed pixel positions on a 240-wide client area and wires the
        /// event handlers. Recipient, location and carrier keys go through ProcessKeyPress_Receive
        /// so that editing clears their resolved ids; other fields use ProcessKeyPress directly.
        /// cbRecipientMode shares lblRecipient's location and starts hidden. The Picture tab is
        /// added second, which SetupPictureTab relies on when it removes index 1.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager c = new System.ComponentModel.ComponentResourceManager( typeof( Receive ) );
            mainMenu1 = new MainMenu();
            tabControlReceive = new System.Windows.Forms.TabControl();
            tabPageGeneral = new System.Windows.Forms.TabPage();
            btnGenerateTrackNumber = new ImageButton();
            btnSearchRecipient = new ImageButton();
            btnSearchLocation = new ImageButton();
            lblTextRoute = new ClickableLabel();
            lblPrintBarcode = new ClickableLabel();
            cbCarrier = new System.Windows.Forms.ComboBox();
            cbStatus = new System.Windows.Forms.ComboBox();
            lblStatus = new ClickableLabel();
            lblRoute = new ClickableLabel();
            lblTrackingNumber = new ClickableLabel();
            lblNotes = new ClickableLabel();
            lblSender = new ClickableLabel();
            lblLocation = new ClickableLabel();
            lblRecipient = new ClickableLabel();
            lblCarrier = new ClickableLabel();
            chkPrintBarcode = new System.Windows.Forms.CheckBox();
            txtNotes = new System.Windows.Forms.TextBox();
            txtSender = new System.Windows.Forms.TextBox();
            txtLocation = new System.Windows.Forms.TextBox();
            txtRecipient = new System.Windows.Forms.TextBox();
            txtTrackingNumber = new System.Windows.Forms.TextBox();
            tabPagePicture = new System.Windows.Forms.TabPage();
            btnTakePicture = new ImageButton();
            contextMenuPicture = new System.Windows.Forms.ContextMenu();
            menuItemCamera = new System.Windows.Forms.MenuItem();
            menuItemBrowse = new System.Windows.Forms.MenuItem();
            btnNextPicture = new ImageButton();
            btnPrevPicture = new ImageButton();
            btnDeletePicture = new ImageButton();
            pictureBox = new System.Windows.Forms.PictureBox();
            btnCancel = new ImageButton();
            btnOk = new ImageButton();
            btnReceiveList = new ImageButton();
            lblCount = new System.Windows.Forms.Label();
            cbRecipientMode = new System.Windows.Forms.ComboBox();
            btnRecipientSelector = new ImageButton();
            tabControlReceive.SuspendLayout();
            tabPageGeneral.SuspendLayout();
            tabPagePicture.SuspendLayout();
            SuspendLayout();
			
            tabControlReceive.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left)));
            tabControlReceive.Controls.Add( tabPageGeneral );
            tabControlReceive.Controls.Add( tabPagePicture );
            tabControlReceive.Dock = System.Windows.Forms.DockStyle.None;
            tabControlReceive.Location = new System.Drawing.Point( 0, 0 );
            tabControlReceive.Name = "tabControlReceive";
            tabControlReceive.SelectedIndex = 0;
            tabControlReceive.Size = new System.Drawing.Size( 240, 236 );
            tabControlReceive.TabIndex = 0;
			
            tabPageGeneral.AutoScroll = true;
            tabPageGeneral.BackColor = System.Drawing.Color.WhiteSmoke;
            tabPageGeneral.Controls.Add( cbRecipientMode );
            tabPageGeneral.Controls.Add( btnRecipientSelector );
            tabPageGeneral.Controls.Add( btnGenerateTrackNumber );
            tabPageGeneral.Controls.Add( btnSearchRecipient );
            tabPageGeneral.Controls.Add( btnSearchLocation );
            tabPageGeneral.Controls.Add( lblTextRoute );
            tabPageGeneral.Controls.Add( lblPrintBarcode );
            tabPageGeneral.Controls.Add( cbCarrier );
            tabPageGeneral.Controls.Add( cbStatus );
            tabPageGeneral.Controls.Add( lblStatus );
            tabPageGeneral.Controls.Add( lblRoute );
            tabPageGeneral.Controls.Add( lblTrackingNumber );
            tabPageGeneral.Controls.Add( lblNotes );
            tabPageGeneral.Controls.Add( lblSender );
            tabPageGeneral.Controls.Add( lblLocation );
            tabPageGeneral.Controls.Add( lblRecipient );
            tabPageGeneral.Controls.Add( lblCarrier );
            tabPageGeneral.Controls.Add( chkPrintBarcode );
            tabPageGeneral.Controls.Add( txtNotes );
            tabPageGeneral.Controls.Add( txtSender );
            tabPageGeneral.Controls.Add( txtLocation );
            tabPageGeneral.Controls.Add( txtRecipient );
            tabPageGeneral.Controls.Add( txtTrackingNumber );
            tabPageGeneral.Location = new System.Drawing.Point( 0, 0 );
            tabPageGeneral.Name = "tabPageGeneral";
            tabPageGeneral.Size = new System.Drawing.Size( 240, 213 );
            tabPageGeneral.Text = "General";
			
            btnGenerateTrackNumber.BackColor = System.Drawing.SystemColors.Control;
            btnGenerateTrackNumber.DisabledImage = ( (System.Drawing.Image)( c.GetObject( "btnGenerateTrackNumber.DisabledImage" ) ) );
            btnGenerateTrackNumber.Image = ( (System.Drawing.Image)( c.GetObject( "btnGenerateTrackNumber.Image" ) ) );
            btnGenerateTrackNumber.Location = new System.Drawing.Point( 206, 7 );
            btnGenerateTrackNumber.Name = "btnGenerateTrackNumber";
            btnGenerateTrackNumber.Size = new System.Drawing.Size( 20, 20 );
            btnGenerateTrackNumber.TabIndex = 38;
            btnGenerateTrackNumber.ToolTip = "";
            btnGenerateTrackNumber.Click += new EventHandler( btnGenerateTrackNumber_Click );
			
            btnSearchRecipient.BackColor = System.Drawing.SystemColors.Control;
            btnSearchRecipient.DisabledImage = ( (System.Drawing.Image)( c.GetObject( "btnSearchRecipient.DisabledImage" ) ) );
            btnSearchRecipient.Image = ( (System.Drawing.Image)( c.GetObject( "btnSearchRecipient.Image" ) ) );
            btnSearchRecipient.Location = new System.Drawing.Point( 206, 58 );
            btnSearchRecipient.Name = "btnSearchRecipient";
            btnSearchRecipient.Size = new System.Drawing.Size( 20, 20 );
            btnSearchRecipient.TabIndex = 49;
            btnSearchRecipient.ToolTip = "";
            btnSearchRecipient.Click += new EventHandler( btnRecipientMore_Click );
			
            btnSearchLocation.BackColor = System.Drawing.SystemColors.Control;
            btnSearchLocation.DisabledImage = ( (System.Drawing.Image)( c.GetObject( "btnSearchLocation.DisabledImage" ) ) );
            btnSearchLocation.Image = ( (System.Drawing.Image)( c.GetObject( "btnSearchLocation.Image" ) ) );
            btnSearchLocation.Location = new System.Drawing.Point( 206, 84 );
            btnSearchLocation.Name = "btnSearchLocation";
            btnSearchLocation.Size = new System.Drawing.Size( 20, 20 );
            btnSearchLocation.TabIndex = 53;
            btnSearchLocation.ToolTip = "";
            btnSearchLocation.Click += new EventHandler( btnLocationMore_Click );
			
            lblTextRoute.BackColor = System.Drawing.Color.WhiteSmoke;
            lblTextRoute.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lblTextRoute.FontName = "Tahoma";
            lblTextRoute.FontSize = 9;
            lblTextRoute.FontStyle = System.Drawing.FontStyle.Regular;
            lblTextRoute.Location = new System.Drawing.Point( 105, 109 );
            lblTextRoute.Name = "lblTextRoute";
            lblTextRoute.Size = new System.Drawing.Size( 100, 20 );
            lblTextRoute.TabIndex = 63;
            lblTextRoute.Text = "select a location";
            lblTextRoute.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			
            lblPrintBarcode.BackColor = System.Drawing.Color.WhiteSmoke;
            lblPrintBarcode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lblPrintBarcode.FontName = "Tahoma";
            lblPrintBarcode.FontSize = 9;
            lblPrintBarcode.FontStyle = System.Drawing.FontStyle.Regular;
            lblPrintBarcode.Location = new System.Drawing.Point( 6, 220 );
            lblPrintBarcode.Name = "lblPrintBarcode";
            lblPrintBarcode.Size = new System.Drawing.Size( 95, 20 );
            lblPrintBarcode.TabIndex = 58;
            lblPrintBarcode.Text = "Print Barcode";
            lblPrintBarcode.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			
            cbCarrier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            cbCarrier.Location = new System.Drawing.Point( 105, 34 );
            cbCarrier.Name = "cbCarrier";
            cbCarrier.Size = new System.Drawing.Size( 100, 22 );
            cbCarrier.TabIndex = 46;
            cbCarrier.LostFocus += new EventHandler( cbCarrier_LostFocus );
            cbCarrier.KeyPress += new System.Windows.Forms.KeyPressEventHandler( ProcessKeyPress_Receive );
            cbCarrier.GotFocus += new EventHandler( cbCarrier_GotFocus );
            cbCarrier.TextChanged += new EventHandler( cbCarrier_TextChanged );
			
            cbStatus.Location = new System.Drawing.Point( 105, 199 );
            cbStatus.Name = "cbStatus";
            cbStatus.Size = new System.Drawing.Size( 100, 22 );
            cbStatus.TabIndex = 41;
			
            lblStatus.BackColor = System.Drawing.Color.WhiteSmoke;
            lblStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lblStatus.FontName = "Tahoma";
            lblStatus.FontSize = 9;
            lblStatus.FontStyle = System.Drawing.FontStyle.Regular;
            lblStatus.Location = new System.Drawing.Point( 6, 199 );
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new System.Drawing.Size( 95, 20 );
            lblStatus.TabIndex = 40;
            lblStatus.Text = "Status";
            lblStatus.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			
            lblRoute.BackColor = System.Drawing.Color.WhiteSmoke;
            lblRoute.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lblRoute.FontName = "Tahoma";
            lblRoute.FontSize = 9;
            lblRoute.FontStyle = System.Drawing.FontStyle.Regular;
            lblRoute.Location = new System.Drawing.Point( 6, 109 );
            lblRoute.Name = "lblRoute";
            lblRoute.Size = new System.Drawing.Size( 95, 20 );
            lblRoute.TabIndex = 33;
            lblRoute.Text = "Route";
            lblRoute.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			
            lblTrackingNumber.BackColor = System.Drawing.Color.WhiteSmoke;
            lblTrackingNumber.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lblTrackingNumber.FontName = "Tahoma";
            lblTrackingNumber.FontSize = 9;
            lblTrackingNumber.FontStyle = System.Drawing.FontStyle.Regular;
            lblTrackingNumber.Location = new System.Drawing.Point( 6, 7 );
            lblTrackingNumber.Name = "lblTrackingNumber";
            lblTrackingNumber.Size = new System.Drawing.Size( 95, 20 );
            lblTrackingNumber.TabIndex = 32;
            lblTrackingNumber.Text = "Tracking Number";
            lblTrackingNumber.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			
            lblNotes.BackColor = System.Drawing.Color.WhiteSmoke;
            lblNotes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lblNotes.FontName = "Tahoma";
            lblNotes.FontSize = 9;
            lblNotes.FontStyle = System.Drawing.FontStyle.Regular;
            lblNotes.Location = new System.Drawing.Point( 6, 159 );
            lblNotes.Name = "lblNotes";
            lblNotes.Size = new System.Drawing.Size( 95, 20 );
            lblNotes.TabIndex = 31;
            lblNotes.Text = "Notes";
            lblNotes.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			
            lblSender.BackColor = System.Drawing.Color.WhiteSmoke;
            lblSender.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lblSender.FontName = "Tahoma";
            lblSender.FontSize = 9;
            lblSender.FontStyle = System.Drawing.FontStyle.Regular;
            lblSender.Location = new System.Drawing.Point( 6, 133 );
            lblSender.Name = "lblSender";
            lblSender.Size = new System.Drawing.Size( 95, 20 );
            lblSender.TabIndex = 30;
            lblSender.Text = "Sender";
            lblSender.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			
            lblLocation.BackColor = System.Drawing.Color.WhiteSmoke;
            lblLocation.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lblLocation.FontName = "Tahoma";
            lblLocation.FontSize = 9;
            lblLocation.FontStyle = System.Drawing.FontStyle.Regular;
            lblLocation.Location = new System.Drawing.Point( 6, 84 );
            lblLocation.Name = "lblLocation";
            lblLocation.Size = new System.Drawing.Size( 95, 20 );
            lblLocation.TabIndex = 29;
            lblLocation.Text = "Location";
            lblLocation.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			
            lblRecipient.BackColor = System.Drawing.Color.WhiteSmoke;
            lblRecipient.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lblRecipient.FontName = "Tahoma";
            lblRecipient.FontSize = 9;
            lblRecipient.FontStyle = System.Drawing.FontStyle.Regular;
            lblRecipient.Location = new System.Drawing.Point( 6, 58 );
            lblRecipient.Name = "lblRecipient";
            lblRecipient.Size = new System.Drawing.Size( 95, 20 );
            lblRecipient.TabIndex = 28;
            lblRecipient.Text = "Recipient";
            lblRecipient.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			//
            // lblCarrier
			//
            lblCarrier.BackColor = System.Drawing.Color.WhiteSmoke;
            lblCarrier.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lblCarrier.FontName = "Tahoma";
            lblCarrier.FontSize = 9;
            lblCarrier.FontStyle = System.Drawing.FontStyle.Regular;
            lblCarrier.Location = new System.Drawing.Point( 6, 33 );
            lblCarrier.Name = "lblCarrier";
            lblCarrier.Size = new System.Drawing.Size( 95, 20 );
            lblCarrier.TabIndex = 27;
            lblCarrier.Text = "Carrier";
            lblCarrier.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			
            chkPrintBarcode.Location = new System.Drawing.Point( 105, 220 );
            chkPrintBarcode.Name = "chkPrintBarcode";
            chkPrintBarcode.Size = new System.Drawing.Size( 27, 20 );
            chkPrintBarcode.TabIndex = 22;
            chkPrintBarcode.CheckStateChanged += new EventHandler( chkPrintBarcode_CheckStateChanged );
			
            txtNotes.Location = new System.Drawing.Point( 105, 159 );
            txtNotes.Multiline = true;
            txtNotes.Name = "txtNotes";
            txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            txtNotes.Size = new System.Drawing.Size( 100, 35 );
            txtNotes.TabIndex = 7;
            txtNotes.GotFocus += new EventHandler( txtNotes_GotFocus );
            txtNotes.KeyPress += new System.Windows.Forms.KeyPressEventHandler( ProcessKeyPress );
			
            txtSender.Location = new System.Drawing.Point( 105, 133 );
            txtSender.Name = "txtSender";
            txtSender.Size = new System.Drawing.Size( 100, 21 );
            txtSender.TabIndex = 6;
            txtSender.GotFocus += new EventHandler( txtSender_GotFocus );
            txtSender.KeyPress += new System.Windows.Forms.KeyPressEventHandler( ProcessKeyPress );
			
            txtLocation.Location = new System.Drawing.Point( 105, 84 );
            txtLocation.Name = "txtLocation";
            txtLocation.Size = new System.Drawing.Size( 100, 21 );
            txtLocation.TabIndex = 5;
            txtLocation.GotFocus += new EventHandler( txtLocation_GotFocus );
            txtLocation.KeyPress += new System.Windows.Forms.KeyPressEventHandler( ProcessKeyPress_Receive );
            txtLocation.LostFocus += new EventHandler( txtLocation_LostFocus );
			
            txtRecipient.Location = new System.Drawing.Point( 105, 58 );
            txtRecipient.Name = "txtRecipient";
            txtRecipient.Size = new System.Drawing.Size( 100, 21 );
            txtRecipient.TabIndex = 4;
            txtRecipient.GotFocus += new EventHandler( txtRecipient_GotFocus );
            txtRecipient.KeyPress += new System.Windows.Forms.KeyPressEventHandler( ProcessKeyPress_Receive );
            txtRecipient.LostFocus += new EventHandler( txtRecipient_LostFocus );
			
            txtTrackingNumber.Location = new System.Drawing.Point( 105, 7 );
            txtTrackingNumber.Name = "txtTrackingNumber";
            txtTrackingNumber.Size = new System.Drawing.Size( 100, 21 );
            txtTrackingNumber.TabIndex = 0;
            txtTrackingNumber.GotFocus += new EventHandler( txtTrackingNumber_GotFocus );
            txtTrackingNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler( ProcessKeyPress );
            txtTrackingNumber.LostFocus += new EventHandler( txtTrackingNumber_LostFocus );
			
            tabPagePicture.BackColor = System.Drawing.Color.WhiteSmoke;
            tabPagePicture.Controls.Add( btnTakePicture );
            tabPagePicture.Controls.Add( btnNextPicture );
            tabPagePicture.Controls.Add( btnPrevPicture );
            tabPagePicture.Controls.Add( btnDeletePicture );
            tabPagePicture.Controls.Add( pictureBox );
            tabPagePicture.Location = new System.Drawing.Point( 0, 0 );
            tabPagePicture.Name = "tabPagePicture";
            tabPagePicture.Size = new System.Drawing.Size( 232, 210 );
            tabPagePicture.Text = "Picture";
			
            btnTakePicture.ContextMenu = contextMenuPicture;
            btnTakePicture.DisabledImage = ( (System.Drawing.Image)( c.GetObject( "btnTakePicture.DisabledImage" ) ) );
            btnTakePicture.Image = ( (System.Drawing.Image)( c.GetObject( "btnTakePicture.Image" ) ) );
            btnTakePicture.Location = new System.Drawing.Point( 106, 185 );
            btnTakePicture.Name = "btnTakePicture";
            btnTakePicture.Size = new System.Drawing.Size( 24, 24 );
            btnTakePicture.TabIndex = 1;
            btnTakePicture.ToolTip = "";
            btnTakePicture.Click += new EventHandler( btnAddPicture_Click );
			
            contextMenuPicture.MenuItems.Add( menuItemCamera );
            contextMenuPicture.MenuItems.Add( menuItemBrowse );
            menuItemCamera.Text = "Camera";
            menuItemCamera.Click += new EventHandler( TakePicture );
            menuItemBrowse.Text = "Browse..";
            menuItemBrowse.Click += new EventHandler( BrowseForPicture );
            //
            // btnNextPicture
            //
            btnNextPicture.DisabledImage = ( (System.Drawing.Image)( c.GetObject( "btnNextPicture.DisabledImage" ) ) );
            btnNextPicture.Image = ( (System.Drawing.Image)( c.GetObject( "btnNextPicture.Image" ) ) );
            btnNextPicture.Location = new System.Drawing.Point( 210, 155 );
            btnNextPicture.Name = "btnNextPicture";
            btnNextPicture.Size = new System.Drawing.Size( 20, 20 );
            btnNextPicture.TabIndex = 2;
            btnNextPicture.ToolTip = "";
            btnNextPicture.Click += new EventHandler( btnNextPicture_Click );
            //
            // btnPrevPicture
            //
            btnPrevPicture.DisabledImage = ( (System.Drawing.Image)( c.GetObject( "btnPrevPicture.DisabledImage" ) ) );
            btnPrevPicture.Image = ( (System.Drawing.Image)( c.GetObject( "btnPrevPicture.Image" ) ) );
            btnPrevPicture.Location = new System.Drawing.Point( 7, 155 );
            btnPrevPicture.Name = "btnPrevPicture";
            btnPrevPicture.Size = new System.Drawing.Size( 20, 20 );
            btnPrevPicture.TabIndex = 3;
            btnPrevPicture.ToolTip = "";
            btnPrevPicture.Click += new EventHandler( btnPrevPicture_Click );
            //
            // btnDeletePicture
            //
            btnDeletePicture.DisabledImage = ( (System.Drawing.Image)( c.GetObject( "btnDeletePicture.DisabledImage" ) ) );
            btnDeletePicture.Image = ( (System.Drawing.Image)( c.GetObject( "btnDeletePicture.Image" ) ) );
            btnDeletePicture.Location = new System.Drawing.Point( 107, 155 );
            btnDeletePicture.Name = "btnDeletePicture";
            btnDeletePicture.Size = new System.Drawing.Size( 20, 20 );
            btnDeletePicture.TabIndex = 4;
            btnDeletePicture.ToolTip = "";
            btnDeletePicture.Click += new EventHandler( btnDeletePicture_Click );
            //
            // pictureBox
            //
            pictureBox.Location = new System.Drawing.Point( 7, 7 );
            pictureBox.Name = "pictureBox";
            pictureBox.Size = new System.Drawing.Size( 226, 144 );
            //
            // btnCancel
            //
            btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btnCancel.DisabledImage = ( (System.Drawing.Image)( c.GetObject( "btnCancel.DisabledImage" ) ) );
            btnCancel.Image = ( (System.Drawing.Image)( c.GetObject( "btnCancel.Image" ) ) );
            btnCancel.Location = new System.Drawing.Point( 214, 242 );
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size( 20, 20 );
            btnCancel.TabIndex = 1;
            btnCancel.ToolTip = "";
            btnCancel.Click += new EventHandler( btnCancel_Click );
            //
            // btnOk
            //
            btnOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btnOk.DisabledImage = ( (System.Drawing.Image)( c.GetObject( "btnOk.DisabledImage" ) ) );
            btnOk.Image = ( (System.Drawing.Image)( c.GetObject( "btnOk.Image" ) ) );
            btnOk.Location = new System.Drawing.Point( 185, 242 );
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size( 20, 20 );
            btnOk.TabIndex = 2;
            btnOk.ToolTip = "";
            btnOk.Click += new EventHandler( btnOk_Click );
            //
            // btnReceiveList
            //
            btnReceiveList.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            btnReceiveList.DisabledImage = ( (System.Drawing.Image)( c.GetObject( "btnReceiveList.DisabledImage" ) ) );
            btnReceiveList.Image = ( (System.Drawing.Image)( c.GetObject( "btnReceiveList.Image" ) ) );
            btnReceiveList.Location = new System.Drawing.Point( 155, 242 );
            btnReceiveList.Name = "btnReceiveList";
            btnReceiveList.Size = new System.Drawing.Size( 20, 20 );
            btnReceiveList.TabIndex = 3;
            btnReceiveList.ToolTip = "";
            btnReceiveList.Click += new EventHandler( btnReceiveList_Click );
            //
            // lblCount
            //
            lblCount.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            lblCount.Location = new System.Drawing.Point( 3, 245 );
            lblCount.Name = "lblCount";
            lblCount.Size = new System.Drawing.Size( 100, 20 );
            lblCount.Text = "Count: 0";
            //
            // cbRecipientMode
            //
            cbRecipientMode.Location = new System.Drawing.Point( 6, 58 );
            cbRecipientMode.Name = "cbRecipientMode";
            cbRecipientMode.Size = new System.Drawing.Size( 95, 22 );
            cbRecipientMode.TabIndex = 0;
            cbRecipientMode.Visible = false;
			//
			// btnRecipientSelector
			//
            btnRecipientSelector.Image = Properties.Resources.Selector;
            btnRecipientSelector.Location = new System.Drawing.Point( 89, 58 );
            btnRecipientSelector.Name = "btnRecipientSelector";
            btnRecipientSelector.Size = new System.Drawing.Size( 12, 20 );
            btnRecipientSelector.Visible = false;
            btnRecipientSelector.Click += new EventHandler( btnRecipientSelector_Click );
            //
            // Receive
            //
            AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoScroll = true;
            ClientSize = new System.Drawing.Size( 240, 268 );
            Controls.Add( btnReceiveList );
            Controls.Add( btnCancel );
            Controls.Add( btnOk );
            Controls.Add( lblCount );
            Controls.Add( tabControlReceive );
            Menu = mainMenu1;
            Name = "Receive";
            Text = "Receive";
            Activated += new EventHandler( Receive_Activated );
            Load += new EventHandler( Receive_Load );
            Closing += new System.ComponentModel.CancelEventHandler( Receive_Closing );
            tabControlReceive.ResumeLayout( false );
            tabPageGeneral.ResumeLayout( false );
            tabPagePicture.ResumeLayout( false );
            ResumeLayout( false );
        }
		#endregion 

        /// <summary>
        /// Index 0 is the tracking number entry in ControlList, so the form opens ready for a scan
        /// or typed number.
        /// </summary>
        private void Receive_Load(object sender, EventArgs e)
        {
            SetFocusOnControl(0);
        }

        /// <summary>
        /// Lookups show a wait cursor; reactivation after a dialog restores the default cursor and
        /// hides it again.
        /// </summary>
        private void Receive_Activated(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
        }

        /// <summary>
        /// Closing by any path, including cancel and the close after an edit save, deletes camera
        /// files still listed.
        /// </summary>
        private void Receive_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CleanUpPictures();
        }

        /// <summary>
        /// External close requests go through the cancel path, so nothing pending is saved and
        /// DialogResult becomes Cancel.
        /// </summary>
        public override void FinishAndCloseNow()
        {
            btnCancel_Click(null, null);
        }

        #region Set and initialize form
        /// <summary>
        /// Runs once from each constructor. The picture tab is set up before custom fields so that
        /// SetupPictureTab's RemoveAt(1) still targets the Picture tab. Label click wiring comes
        /// after custom fields so their labels are included.
        /// </summary>
        private void SetupForm()
        {
            // The picture list is empty here, so this hides Delete, Prev and Next until a picture
            // exists.
            TogglePictureButtons();
            // Clears the designer placeholder so the route area is blank until a location
            // resolves.
            lblTextRoute.Text = "";
            PopulateCarriers();
            SetupPictureTab();
            SetupCustomFields();
            AttachLabelClickEvent();
            InitializeFieldNames();
            // Shows "Count: 0"; the real count arrives from InitializeListCount after SetupForm in
            // receive mode.
            UpdateListCount();
            if (m_formType == WtPpcUtility.WtFormType.EditPackage)
            {
                PopulateStatusCombo();
                // Replaces the receive title that InitializeFieldNames just set.
                Text = "Edit " + FieldNamesCache.GetFieldName(Field.package);
                btnReceiveList.Visible = false;
                lblCount.Visible = false;
                // InitializeFieldNames set the close tooltip; edit mode relabels the same button
                // as cancel.
                btnCancel.ToolTip = WtLanguageStrings.CANCEL_BUTTON;
            }
            else
            {
                // Receive mode hides the status row and pulls the print-barcode row up by the
                // status height plus the gap above it. At design sizes: height 22, status top 199
                // and notes bottom 159+35=194 give a shift of 22+5=27, moving the checkbox from
                // 220 to 193.
                int nControlHeight = cbStatus.Height;
                nControlHeight += cbStatus.Top - txtNotes.Bottom;
                cbStatus.Visible = false;
                lblStatus.Visible = false;
                chkPrintBarcode.Top -= nControlHeight;
                lblPrintBarcode.Top -= nControlHeight;
            }
        }

        /// <summary>
        /// Fills ControlList in tab order with the six General-tab fields, each paired with its
        /// label. Recipient and location also carry their search buttons as InfoControlObj. All
        /// start unpinned, and ResetForm clears only unpinned fields.
        /// </summary>
        private void InitializeControlArray()
        {
            ControlList.Clear();

            WtControl ctrl = new WtControl();
            ctrl.ControlObj = txtTrackingNumber;
            ctrl.LabelControlObj = lblTrackingNumber;
            ctrl.CtlEnabled = true;
            ctrl.CtlPinned = false;
            ctrl.CtlName = txtTrackingNumber.Name;
            ControlList.Add ( ctrl );

            ctrl = new WtControl();
            ctrl.ControlObj = cbCarrier;
            ctrl.LabelControlObj = lblCarrier;
            ctrl.CtlEnabled = true;
            ctrl.CtlPinned = false;
            ctrl.CtlName = cbCarrier.Name;
            ControlList.Add ( ctrl );

            ctrl = new WtControl();
            ctrl.ControlObj = txtRecipient;
            ctrl.LabelControlObj = lblRecipient;
            ctrl.InfoControlObj = btnSearchRecipient;
            ctrl.CtlEnabled = true;
            ctrl.CtlPinned = false;
            ctrl.CtlName = txtRecipient.Name;
            ControlList.Add ( ctrl );

            ctrl = new WtControl();
            ctrl.ControlObj = txtLocation;
            ctrl.LabelControlObj = lblLocation;
            ctrl.InfoControlObj = btnSearchLocation;
            ctrl.CtlEnabled = true;
            ctrl.CtlPinned = false;
            ctrl.CtlName = txtLocation.Name;
            ControlList.Add ( ctrl );

            ctrl = new WtControl();
            ctrl.ControlObj = txtSender;
            ctrl.LabelControlObj = lblSender;
            ctrl.CtlEnabled = true;
            ctrl.CtlPinned = false;
            ctrl.CtlName = txtSender.Name;
            ControlList.Add ( ctrl );

            ctrl = new WtControl();
            ctrl.ControlObj = txtNotes;
            ctrl.LabelControlObj = lblNotes;
            ctrl.CtlEnabled = true;
            ctrl.CtlPinned = false;
            ctrl.CtlName = txtNotes.Name;
            ControlList.Add ( ctrl );
        }

        /// <summary>
        /// Replaces design-time text with names from FieldNamesCache, so the UI follows the
        /// configured field names. lblRecipient and lblStatus are left alone here.
        /// </summary>
        private void InitializeFieldNames()
        {
            Text = FieldNamesCache.GetFieldName(Field.receive);
            lblTrackingNumber.Text = FieldNamesCache.GetFieldName(Field.trackingNumber);
            lblCarrier.Text = FieldNamesCache.GetFieldName(Field.carrier);
            lblLocation.Text = FieldNamesCache.GetFieldName(Field.location);
            lblRoute.Text = FieldNamesCache.GetFieldName(Field.route);
            lblSender.Text = FieldNamesCache.GetFieldName(Field.sender);
            lblNotes.Text = FieldNamesCache.GetFieldName(Field.note);
            btnReceiveList.ToolTip = FieldNamesCache.GetFieldName(Field.package) + " List";
            btnOk.ToolTip = WtLanguageStrings.SAVE_BUTTON;
            btnCancel.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
        }

        /// <summary>
        /// Non-professional users always get mode 1. Mode 2 hides the recipient search button. Mode
        /// 3 fills the combo with regular (index 0) and guest (index 1) and restores the choice
        /// last stored in Global.LocalRecipientMode. Errors are logged and shown, and the form
        /// still opens.
        /// </summary>
        private void SetupRecipientMode()
        {
            try
            {
                m_recipientMode = Global.CompanyOptions.RecipientMode;
                if (!WtPpcUtility.UserLoggedOn.IsProfessioanl)
                {
                    m_recipientMode = 1;
                }

                if (m_recipientMode == 1)
                {
                    lblRecipient.Text = FieldNamesCache.GetFieldName(Field.recipient);
                }
                else if (m_recipientMode == 2)
                {
                    lblRecipient.Text = FieldNamesCache.GetFieldName(Field.guestRecipient);
                    btnSearchRecipient.Visible = false;
                }
                else if (m_recipientMode == 3)
                {
                    cbRecipientMode.Items.Add(FieldNamesCache.GetFieldName(Field.recipient));
                    cbRecipientMode.Items.Add(FieldNamesCache.GetFieldName(Field.guestRecipient));

                    // The company value 3 is replaced by the device-local choice; only a stored 2
                    // selects the guest entry.
                    m_recipientMode = Global.LocalRecipientMode;
                    if (m_recipientMode == 2)
                    {
                        cbRecipientMode.SelectedIndex = 1;
                        btnSearchRecipient.Visible = false;
                    }
                    else
                    {
                        cbRecipientMode.SelectedIndex = 0;
                        btnSearchRecipient.Visible = true;
                    }
                    lblRecipient.Text = cbRecipientMode.SelectedItem.ToString();

                    // Handlers are attached after SelectedIndex is set, so the initial selection
                    // neither clears txtRecipient nor writes the mode back to Global.
                    cbRecipientMode.SelectedIndexChanged += new EventHandler(cbRecipientMode_SelectedIndexChanged);
                    cbRecipientMode.LostFocus += new EventHandler(cbRecipientMode_LostFocus);

                    btnRecipientSelector.Visible = true;
                }

            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.wLogError, "SetupRecipientMode(): " + ex.ToString());
                WtMobileUtility.ShowMessageBox("Error setting up Recipient mode: " + ex.Message, WtLanguageStrings.PACKAGETRACKER_MOBILE_ERROR_TITLE);
            }
        }

        /// <summary>
        /// Hides the label and selector, shows and focuses the combo, then sends the message code
        /// in BNkeycode with wParam 1 to the combo's native handle. Failures are only logged.
        /// </summary>
        private void btnRecipientSelector_Click(object sender, EventArgs e)
        {
            try
            {
                lblRecipient.Visible = false;
                btnRecipientSelector.Visible = false;
                cbRecipientMode.Visible = true;
                cbRecipientMode.Focus();

                int BNkeycode = 0x014F;
                Microsoft.WindowsCE.Forms.Message msg = Microsoft.WindowsCE.Forms.Message.Create(cbRecipientMode.Handle, BNkeycode, (IntPtr)1, IntPtr.Zero);
                Microsoft.WindowsCE.Forms.MessageWindow.SendMessage(ref msg);
            }
            catch ( Exception ex )
            {
                PelmeviaLogger.Log(WtLogLevel.wLogError, "btnRecipientSelector_Click(): " + ex.ToString());
            }
        }

        /// <summary>
        /// Index 1 means guest (mode 2) and anything else means regular (mode 1). The recipient
        /// text is cleared because a name typed for one mode does not carry over. The label is
        /// restored, focus returns to the recipient box, and the choice is saved to
        /// Global.LocalRecipientMode for later forms.
        /// </summary>
        private void cbRecipientMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbRecipientMode.SelectedIndex == 1)
            {
                m_recipientMode = 2;
                btnSearchRecipient.Visible = false;
            }
            else
            {
                m_recipientMode = 1;
                btnSearchRecipient.Visible = true;
            }

            lblRecipient.Text = cbRecipientMode.SelectedItem.ToString();
            txtRecipient.Text = string.Empty;

            cbRecipientMode.Visible = false;
            lblRecipient.Visible = true;
            btnRecipientSelector.Visible = true;
            txtRecipient.Focus();

            Global.LocalRecipientMode = m_recipientMode;
        }

        /// <summary>
        /// Leaving the combo without choosing restores the label and selector and keeps the current
        /// mode.
        /// </summary>
        private void cbRecipientMode_LostFocus(object sender, EventArgs e)
        {
            cbRecipientMode.Visible = false;
            lblRecipient.Visible = true;
            btnRecipientSelector.Visible = true;
        }

        /// <summary>
        /// For professional users it only detects a camera; the platform must be known before
        /// SystemState is queried. Other users lose the tab at index 1, which is still the Picture
        /// tab because custom tabs are inserted later.
        /// </summary>
        private void SetupPictureTab()
        {
            try
            {
                if (WtPpcUtility.UserLoggedOn.IsProfessioanl)
                {
                    if (SystemSettings.Platform != WinCEPlatform.Unknown && Microsoft.WindowsMobile.Status.SystemState.CameraPresent)
                    {
                        m_bIsCameraDetected = true;
                    }
                }
                else
                {
                    tabControlReceive.TabPages.RemoveAt(1);
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.wLogError, ex.ToString());
                MessageBox.Show("Error setting up picture tab. " + ex.Message, WtLanguageStrings.PACKAGETRACKER_PPC_ERROR_TITLE);
            }
        }
        
        /// <summary>
        /// Professional users only. The helper shares this form's ControlList and receives the row
        /// count per tab and a gap of 10. It returns new tab pages, which are inserted and then
        /// given default values.
        /// </summary>
        private void SetupCustomFields()
        {
            if (WtPpcUtility.UserLoggedOn.IsProfessioanl)
            {
                m_customFieldHelper.CustomFieldsPerTab = CalculateRowPerTab();
                m_customFieldHelper.CustomFieldGap = 10;
                m_customFieldHelper.ControlList = ControlList;
                List<TabPage> newTabs = m_customFieldHelper.GetCustomFieldTabPages(10);

                // Insertion starts at index 1 so the tabs sit between General and Picture; with
                // two custom tabs the order becomes General, custom 1, custom 2, Picture.
                int nIndex = 1;
                newTabs.ForEach(delegate(TabPage p)
                {
                    tabControlReceive.TabPages.Insert(nIndex++, p);
                });

                m_customFieldHelper.InitializeDefaultValues(newTabs);
                // Cached here because GetCustomData walks this list while PreCheckRequired reads
                // the helper's list directly.
                m_listCustomFields = m_customFieldHelper.CustomFieldList; 

                AutoScaleDimensions = new SizeF(96.0F, 96.0F);

				// attach events to dynamic controls
				foreach (Control ctrl in m_customFieldHelper.GetAllEditableCtls(newTabs))
				{
					// Focus on a custom control updates the current control index and switches to
					// its tab; keys share the general key handling.
					ctrl.GotFocus += new EventHandler(CustomField_GotFocus);
					ctrl.KeyPress += new KeyPressEventHandler(ProcessKeyPress);
				}
            }
        }

        /// <summary>
        /// Row height units = ceil(txtRecipient.Height / 21), at least 1; rows = floor(General tab
        /// height / (32 * units)). At design size, 21 gives 1 unit and floor(213/32) = 6 rows. A
        /// doubled height of 42 gives 2 units and floor(426/64) = 6.
        /// </summary>
        private int CalculateRowPerTab()
        {
			double nTotalHeightsNeededdyn = Math.Ceiling(txtRecipient.Height / 21d);
			nTotalHeightsNeededdyn = (nTotalHeightsNeededdyn < 1) ? 1 : nTotalHeightsNeededdyn;
			return (int)Math.Floor(this.tabPageGeneral.Height / (32 * nTotalHeightsNeededdyn));
        }

        /// <summary>
        /// Every ControlList entry with a label gets the toggle handler except the tracking number.
        /// Custom field entries added by SetupCustomFields are included because this runs after it.
        /// </summary>
        private void AttachLabelClickEvent()
        {
            foreach (WtControl ctrl in ControlList)
            {
                if (ctrl != null && ctrl.LabelControlObj != null && ctrl.CtlName != txtTrackingNumber.Name)
                {
                    ctrl.LabelControlObj.Click += LabelControlObj_Click;
                }
            }
        }

        /// <summary>
        /// Finds the ControlList entry that owns the clicked label and calls the ToggleLabel
        /// overload for its control type. Recipient also includes its search button except in guest
        /// mode, and location always includes its button. An unknown label or unsupported control
        /// type does nothing.
        /// </summary>
        private void LabelControlObj_Click(object sender, EventArgs e)
        {
            ClickableLabel labelClicked = sender as ClickableLabel;
            Control editCtrl = null;
            if (labelClicked != null)
            {
                WtControl wtControl = FindWtControlByLabel(labelClicked);
                if ( wtControl != null )
                {
                    editCtrl = wtControl.ControlObj;
                }
            }

            if (editCtrl is TextBox)
            {
                if (editCtrl.Name.Equals(txtRecipient.Name))
                {
                    if (m_recipientMode == 2)
                    {
                        ToggleLabel(labelClicked, txtRecipient);
                    }
                    else
                    {
                        ToggleLabel(labelClicked, txtRecipient, btnSearchRecipient);
                    }
                }
                else if (editCtrl.Name.Equals(txtLocation.Name))
                {
                    ToggleLabel(labelClicked, txtLocation, btnSearchLocation);
                }
                else
                {
                    ToggleLabel(labelClicked, editCtrl as TextBox);
                }
            }
            else if (editCtrl is ComboBox)
            {
                ToggleLabel(labelClicked, editCtrl as ComboBox);
            }
            else if (editCtrl is DateTimePicker)
            {
                ToggleLabel(labelClicked, editCtrl as DateTimePicker);
            }
            else if (editCtrl is NumericUpDown)
            {
                ToggleLabel(labelClicked, editCtrl as NumericUpDown);
            }
            else if (editCtrl is NumericTextBox)
            {
                ToggleLabel(labelClicked, (TextBox)(editCtrl as NumericTextBox));
            }
        }

        /// <summary>
        /// Counts the packages returned by SearchPackages with empty text and true. A failure is
        /// only logged and leaves the count at 0.
        /// </summary>
        private void InitializeListCount()
        {
            try
            {
                WtPackageRules msRules = new WtPackageRules(WtPpcUtility.UserLoggedOn.CompanyID);
                List<Package> pkgList = msRules.SearchPackages(string.Empty, true);

                m_nCountPackageList = pkgList.Count;
                UpdateListCount();
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.wLogError, ex.ToString());
            }
        }

        private void UpdateListCount()
        {
            lblCount.Text = String.Format("Count: {0}", m_nCountPackageList);
        }

        /// <summary>
        /// Called after a successful save in receive mode. The tracking number is always cleared;
        /// every other field, including custom fields found by the "usrdef" name prefix, is cleared
        /// only when not pinned. Clearing a location also clears its route. Status and the
        /// print-barcode checkbox are left unchanged.
        /// </summary>
        private void ResetForm()
        {
            txtTrackingNumber.Text = "";
            foreach (WtControl ctrl in ControlList)
            {
                if (ctrl.ControlObj == cbCarrier)
                {
                    if ( ! ctrl.CtlPinned )
                    {
                        cbCarrier.SelectedItem = null;
                        cbCarrier.Text = string.Empty;
                        m_nSelectedCarrierId = 0;
                    }
                }
                else if (ctrl.ControlObj == txtRecipient)
                {
                    
                    if ( ! ctrl.CtlPinned )
                    {
                        txtRecipient.Text = string.Empty;
                        m_nSelectedRecipientId = 0;
                    }
                }
                else if (ctrl.ControlObj == txtLocation)
                {
                    if ( ! ctrl.CtlPinned )
                    {
                        txtLocation.Text = string.Empty;
                        m_nSelectedLocationId = 0;
                        SetRouteText(string.Empty);
                        m_nSelectedRouteId = 0;
                    }
                }
                else if (ctrl.ControlObj == txtSender)
                {
                    if ( ! ctrl.CtlPinned )
                    {
                        txtSender.Text = string.Empty;
                    }
                }
                else if (ctrl.ControlObj == txtNotes)
                {
                    if ( ! ctrl.CtlPinned )
                    {
                        txtNotes.Text = string.Empty;
                    }
                }
                else if ( ctrl.CtlName.StartsWith( "usrdef" ) )
                {
                    if ( ! ctrl.CtlPinned )
                    {
                        if ( ctrl.ControlObj is ComboBox )
                        {
                            // Custom combos go back to the helper's default, date pickers to the
                            // null-date sentinel that PreCheckRequired treats as empty, and other
                            // custom controls to empty text.
                            m_customFieldHelper.SetDefaultComboBoxValue( ctrl.ControlObj as ComboBox );
                        }
                        else if ( ctrl.ControlObj is DateTimePicker )
                        {
                            ((DateTimePicker)ctrl.ControlObj).Value = CustomFieldHelper.PelmeviaNullDate;
                        }
                        else
                        {
                            ctrl.ControlObj.Text = string.Empty;
                        }
                    }
                }
            }
            // New lists replace the old ones, and the current image is disposed before it is
            // dropped. Camera files have already been deleted by CleanUpPictures after the commit.
            if (WtPpcUtility.UserLoggedOn.IsProfessioanl)
            {
                m_listPictures = new List<PackagePicture>();
                m_listPictureIdsToDelete = new List<int>();
                m_nCurrentPicIndex = -1;
                if (pictureBox.Image != null)
                {
                    pictureBox.Image.Dispose();
                    pictureBox.Image = null;
                }
                TogglePictureButtons();
            }
        }

        /// <summary>
        /// Refresh repaints at once, so the route shows even when a dialog or focus change follows
        /// in the same handler.
        /// </summary>
        private void SetRouteText(string sRoute)
        {
            lblTextRoute.Text = sRoute;
            lblTextRoute.Refresh();
        }

        /// <summary>
        /// Items are WtDualObject pairs. ValidateCarrierText matches them by Name and LoadPackage
        /// by Id.
        /// </summary>
        private void PopulateCarriers()
        {
            WtCarrierRules rules = new WtCarrierRules(WtPpcUtility.UserLoggedOn.CompanyID);
            List<WtDualObject> listPackages = rules.LoadCarriers();

            foreach (WtDualObject o in listPackages )
            {
                cbCarrier.Items.Add( o );
            }
        }

        /// <summary>
        /// Edit mode only. Offers received, hold, out for delivery and delivered, labelled with the
        /// configured field names. A stored status outside these four leaves nothing selected.
        /// </summary>
        private void PopulateStatusCombo()
        {
            WtDualObject obj = new WtDualObject();
            obj.Id = Convert.ToInt32(PackageStatus.Received);
            obj.Name = FieldNamesCache.GetFieldName(Field.receive);
            cbStatus.Items.Add(obj);

            obj = new WtDualObject();
            obj.Id = Convert.ToInt32(PackageStatus.Hold);
            obj.Name = FieldNamesCache.GetFieldName(Field.hold);
            cbStatus.Items.Add(obj);

            obj = new WtDualObject();
            obj.Id = Convert.ToInt32(PackageStatus.OutForDelivery);
            obj.Name = FieldNamesCache.GetFieldName(Field.enroute);
            cbStatus.Items.Add(obj);

            obj = new WtDualObject();
            obj.Id = Convert.ToInt32(PackageStatus.Delivered);
            obj.Name = FieldNamesCache.GetFieldName(Field.deliver);
            cbStatus.Items.Add(obj);
        }

        /// <summary>
        /// Fills the form from a stored package. A missing package or any exception shows an error
        /// and leaves the remaining fields empty. Pictures and custom values load only for
        /// professional users.
        /// </summary>
        private void LoadPackage(int nPackageId)
        {
            try
            {
                WtPackageRules pkgRules = new WtPackageRules(WtPpcUtility.UserLoggedOn.CompanyID);
                Package pkg = pkgRules.LoadPackage(nPackageId);
                if (pkg == null)
                {
                    MessageBox.Show("Error loading package.", WtLanguageStrings.PACKAGETRACKER_PPC_ERROR_TITLE);
                    return;
                }

                txtTrackingNumber.Text = pkg.TrackNumber;
                // Trimmed so the name matches what the search dialog places in the box.
                txtRecipient.Text = pkg.FullName.Trim();
                txtLocation.Text = pkg.Location;
                SetRouteText(pkg.Route);
                txtSender.Text = pkg.Sender;
                txtNotes.Text = pkg.Description;
                // Copying the stored ids makes the recipient and location LostFocus handlers skip
                // their lookups, since those run only when the id is 0.
                m_nSelectedRecipientId = pkg.RecipientId;
                m_nSelectedLocationId = pkg.LocationId;
                m_nSelectedRouteId = pkg.RouteId;

                foreach (WtDualObject o in cbCarrier.Items)
                {
                    if (o.Id == pkg.CarrierId)
                    {
                        // SelectedItem is set first because the resulting TextChanged resets the
                        // carrier id to 0; the id is assigned afterwards so it survives.
                        cbCarrier.SelectedItem = o;
                        m_nSelectedCarrierId = o.Id;
                        break;
                    }
                }
                foreach (WtDualObject o in cbStatus.Items)
                {
                    if (o.Id == pkg.PackageStatusId)
                    {
                        cbStatus.SelectedItem = o;
                        break;
                    }
                }

                #region load pictures
                // Loads only active picture rows for this package and company, ordered by
                // picture_position, keeping id and filename. The image bytes are fetched later,
                // one picture at a time, by ShowCurrentPicture.
                if (WtPpcUtility.UserLoggedOn.IsProfessioanl)
                {
                    WtSqlSelect SelectSQL = new WtSqlSelect();
                    SelectSQL.AddFromTable( "package_picture" );
                    SelectSQL.AddSelectColumn( "picture_id" );
                    SelectSQL.AddSelectColumn( "filename" );
                    SelectSQL.SetOrderBy( "picture_position" );
                    SelectSQL.AddWhereCriteria("package_id", "=", pkg.PackageId);
                    SelectSQL.AddWhereCriteria("record_status", "=", (int)WtRecordStatus.Active);
                    SelectSQL.AddWhereCriteria("company_id", "=", WtPpcUtility.UserLoggedOn.CompanyID);
		    
                    WtSqlResults results = SelectSQL.ExecuteSql(WtPpcUtility.cnTr, null);
                    for (int i = 0; i < results.RowCount; i++)
                    {
                        PackagePicture p = new PackagePicture();
                        p.PictureId = results.GetValueAsInt("picture_id", i);
                        p.FileName = results.GetValueAsString("filename", i);
                        p.IsNewPicture = false;
                        m_listPictures.Add(p);
                    }
                    if (m_listPictures.Count > 0)
                    {
                        // The first picture is shown when any exist; otherwise the index stays -1
                        // and ShowCurrentPicture only hides the buttons.
                        m_nCurrentPicIndex = 0;
                    }
                    ShowCurrentPicture();
                }
                #endregion

                if (WtPpcUtility.UserLoggedOn.IsProfessioanl)
                {
                    if (m_customFieldHelper.CustomFieldList.Count > 0)
                    {
                        // The package and Edit mode are set on the helper before it initialises
                        // the custom tabs again.
                        m_customFieldHelper.CurrentPackage = pkg;
                        m_customFieldHelper.CustomFieldDisplayMode = CustomFieldDisplayMode.Edit;

                        List<TabPage> tabs = new List<TabPage>();
                        // Starts at 1 because index 0 is General, and skips the Picture tab so
                        // only custom tabs are passed.
                        for ( int i = 1; i < tabControlReceive.TabPages.Count; i++ )
                        {
                            if ( tabControlReceive.TabPages[i] != tabPageGeneral && tabControlReceive.TabPages[i] != tabPagePicture )
                            {
                                tabs.Add( tabControlReceive.TabPages[i] );
                            }
                        }
                        m_customFieldHelper.InitializeDefaultValues( tabs );
                    }
                }
            }
            catch ( Exception ex )
            {
                PelmeviaLogger.Log( WtLogLevel.wLogError, "Receive.LoadPackage(): " + ex.ToString() );
                MessageBox.Show( "Error loading package.", WtLanguageStrings.PACKAGETRACKER_PPC_ERROR_TITLE );
            }
        }

        /// <summary>
        /// A new camera picture is deleted from disk at once and a browsed file is left alone; a
        /// stored picture is queued for removal at save. The index then moves back one and is
        /// clamped to 0. With three pictures, deleting index 2 shows index 1, and deleting index 0
        /// shows the former second picture at 0.
        /// </summary>
        private void btnDeletePicture_Click(object sender, EventArgs e)
        {
            if (m_nCurrentPicIndex >= 0 && m_listPictures.Count > m_nCurrentPicIndex)
            {
                if (m_listPictures[m_nCurrentPicIndex].IsNewPicture)
                {
                    if (m_listPictures[m_nCurrentPicIndex].IsTakenWithCamera)
                    {
                        File.Delete(m_listPictures[m_nCurrentPicIndex].FileName);
                    }
                }
                else
                {
                    m_listPictureIdsToDelete.Add(m_listPictures[m_nCurrentPicIndex].PictureId);
                }
                m_listPictures.RemoveAt(m_nCurrentPicIndex);
                m_nCurrentPicIndex--;

                if (m_listPictures.Count > 0)
                {
                    if (m_nCurrentPicIndex < 0)
                    {
                        m_nCurrentPicIndex = 0;
                    }
                    ShowCurrentPicture();
                }
                else
                {
                    // When the list is empty, the image is cleared and all picture buttons are
                    // hidden.
                    pictureBox.Image = null;
                    TogglePictureButtons();
                }
            }
        }

        /// <summary>
        /// Relies on btnNextPicture being hidden on the last picture, so the index stays below
        /// Count.
        /// </summary>
        private void btnNextPicture_Click(object sender, EventArgs e)
        {
            m_nCurrentPicIndex++;
            ShowCurrentPicture();
        }

        /// <summary>
        /// Relies on btnPrevPicture being hidden at index 0.
        /// </summary>
        private void btnPrevPicture_Click(object sender, EventArgs e)
        {
            m_nCurrentPicIndex--;
            ShowCurrentPicture();
        }

        /// <summary>
        /// Professional users only. With a camera it offers Camera or Browse from the context menu;
        /// without one it goes straight to the file browser.
        /// </summary>
        private void btnAddPicture_Click(object sender, EventArgs e)
        {
            if (WtPpcUtility.UserLoggedOn.IsProfessioanl)
            {
                if (m_bIsCameraDetected)
                {
                    contextMenuPicture.Show(btnTakePicture, new Point(5, 5));
                }
                else
                {
                    BrowseForPicture(null, null);
                }
            }
        }

        /// <summary>
        /// The limit counts every listed picture, stored or new; pictures already queued for
        /// deletion are not counted. With a maximum of 3 and three listed, the add is refused with
        /// a message.
        /// </summary>
        private bool CheckMaxPictures()
        {
            if (Global.MaxImageCount <= m_listPictures.Count)
            {
                MessageBox.Show("Cannot add another picture. You may only have " + Global.MaxImageCount + " pictures per " + FieldNamesCache.GetFieldName(Field.package) + ".");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens the still-camera dialog in \My Documents. Its default file name is built from the
        /// current date and time parts without zero padding. A picture is added only when the
        /// dialog returns OK and the file exists.
        /// </summary>
        private void TakePicture(object sender, EventArgs e)
        {
            if (!CheckMaxPictures())
            {
                return;
            }

            try
            {
                Microsoft.WindowsMobile.Forms.CameraCaptureDialog c = new Microsoft.WindowsMobile.Forms.CameraCaptureDialog();
                c.Owner = this;
                c.InitialDirectory = @"\My Documents";
                DateTime dt = DateTime.Now;
                c.DefaultFileName = string.Format("PackagePicture_{0}{1}{2}_{3}{4}{5}.jpg", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
                c.Title = "Package Picture";
                c.Mode = Microsoft.WindowsMobile.Forms.CameraCaptureMode.Still;

                DialogResult result = c.ShowDialog();
                if (DialogResult.OK == result && File.Exists(c.FileName))
                {
                    // The index advances by one and the picture is appended. When the last picture
                    // (or none, at -1) was showing, the new one becomes current.
                    m_nCurrentPicIndex++;
                    PackagePicture p = new PackagePicture();
                    p.FileName = c.FileName;
                    p.IsNewPicture = true;
                    p.IsTakenWithCamera = true;
                    m_listPictures.Add(p);
                    c.Dispose();
                    ShowCurrentPicture();
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.wLogError, "Receive.TakePicture(): " + ex.ToString());
                MessageBox.Show("Error processing picture: " + ex.Message);
            }
        }

        /// <summary>
        /// The filter offers BMP, JPG and PNG, but the lowercased extension check also accepts
        /// .jpeg and .gif. Anything else is rejected with a message. Browsed pictures are never
        /// deleted by this form.
        /// </summary>
        private void BrowseForPicture(object sender, EventArgs e)
        {
            if (!CheckMaxPictures())
            {
                return;
            }

            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "Image files (jpg, png, bmp)|*.BMP;*.JPG;*.PNG|All files|*.*";
                if (dlg.ShowDialog() == DialogResult.OK && File.Exists(dlg.FileName))
                {
                    string sFileExt = Path.GetExtension(dlg.FileName).ToLower();
                    if (sFileExt == ".jpg" || sFileExt == ".jpeg" || sFileExt == ".gif" ||
                        sFileExt == ".bmp" || sFileExt == ".png")
                    {
                        m_nCurrentPicIndex++;
                        PackagePicture p = new PackagePicture();
                        p.FileName = dlg.FileName;
                        p.IsNewPicture = true;
                        p.IsTakenWithCamera = false;
                        m_listPictures.Add(p);
                        ShowCurrentPicture();
                    }
                    else
                    {
                        MessageBox.Show("File format not supported as a picture.", WtLanguageStrings.PACKAGETRACKER_PPC_ERROR_TITLE);
                    }
                }
                dlg.Dispose();
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.wLogError, ex.ToString());
                MessageBox.Show("Error browsing for picture.", WtLanguageStrings.PACKAGETRACKER_PPC_ERROR_TITLE);
            }
        }

        /// <summary>
        /// Shows a thumbnail sized to the picture box. New pictures are read from their file;
        /// stored ones are fetched by picture_id with WtPackagePicture.Retrieve and read from
        /// memory. The previous image is disposed before it is replaced. Callers must keep the
        /// index below Count.
        /// </summary>
        private void ShowCurrentPicture()
        {
            try
            {
                if (m_nCurrentPicIndex >= 0 && m_listPictures.Count > 0)
                {
                    if (m_listPictures[m_nCurrentPicIndex].IsNewPicture)
                    {
                        if (File.Exists(m_listPictures[m_nCurrentPicIndex].FileName))
                        {
                            if (pictureBox.Image != null)
                            {
                                pictureBox.Image.Dispose();
                            }
                            pictureBox.Image = null;
                            using (FileStream fs = new FileStream(m_listPictures[m_nCurrentPicIndex].FileName, FileMode.Open))
                            {
                                // OpenNETCF creates the scaled image from the stream, which keeps
                                // memory use low for large camera files.
                                OpenNETCF.Drawing.Imaging.IBitmapImage bm = OpenNETCF.Drawing.Imaging.ImageUtils.CreateThumbnail(fs, pictureBox.Size);
                                if (bm != null)
                                {
                                    pictureBox.Image = OpenNETCF.Drawing.Imaging.ImageUtils.IBitmapImageToBitmap(bm);
                                }
                            }
                        }
                    }
                    else
                    {
                        WtPackagePicture p = new WtPackagePicture();
                        p.AddKeyField("picture_id");
                        p.PictureId = m_listPictures[m_nCurrentPicIndex].PictureId;
                        if (p.Retrieve(WtPpcUtility.cnTr, null))
                        {
                            if (pictureBox.Image != null)
                            {
                                pictureBox.Image.Dispose();
                            }
                            pictureBox.Image = null;
                            using (MemoryStream memStream = new MemoryStream(p.Picture))
                            {
                                OpenNETCF.Drawing.Imaging.IBitmapImage bm = OpenNETCF.Drawing.Imaging.ImageUtils.CreateThumbnail(memStream, pictureBox.Size);
                                if (bm != null)
                                {
                                    pictureBox.Image = OpenNETCF.Drawing.Imaging.ImageUtils.IBitmapImageToBitmap(bm);
                                }
                            }
                        }
                    }
                }
                TogglePictureButtons();
            }
            catch (Exception ex)
            {
                string sErrorMessage = ex.Message;
                // When the exception message equals this specific string, a device format-support
                // hint replaces it; every other message is shown as it is.
                if (sErrorMessage == "0x887b0005")
                {
                    sErrorMessage = "May not be able to preview the picture because the picture format may not be supported by this device.";
                }
                MessageBox.Show("Error showing picture: " + sErrorMessage);
                PelmeviaLogger.Log(WtLogLevel.wLogError, "Receive.ShowCurrentPicture() : " + ex.ToString());
            }
        }

        /// <summary>
        /// Prev shows when the index is above 0, and Next when the index is below the last. With
        /// three pictures, index 0 shows only Next, index 2 only Prev, and index 1 both; a single
        /// picture shows neither.
        /// </summary>
        private void TogglePictureButtons()
        {
            if (m_listPictures.Count > 0)
            {
                btnDeletePicture.Visible = true;
                btnPrevPicture.Visible = (m_nCurrentPicIndex > 0 && m_listPictures.Count > 1);
                btnNextPicture.Visible = (m_nCurrentPicIndex < m_listPictures.Count - 1);
            }
            else
            {
                btnDeletePicture.Visible = false;
                btnPrevPicture.Visible = false;
                btnNextPicture.Visible = false;
            }
        }

        /// <summary>
        /// Reads the whole file into memory. A missing file or any read error returns an empty
        /// array, which ClickOKButton skips, so that picture is not saved and the save goes on.
        /// </summary>
        private byte[] GetPictureBytes(int nIndex)
        {
            try
            {
                byte[] buf = new byte[0];
                if (File.Exists(m_listPictures[nIndex].FileName))
                {
                    using (FileStream fs = new FileStream(m_listPictures[nIndex].FileName, FileMode.Open))
                    {
                        buf = new byte[fs.Length];
                        fs.Read(buf, 0, (int)fs.Length);
                    }
                    if (buf != null && buf.Length > 0)
                    {
                        return buf;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error getting picture for save. " + ex.Message);
                PelmeviaLogger.Log(WtLogLevel.wLogError, "Receive.GetPictureBytes() : " + ex.ToString());
            }
            return new byte[0];
        }

        /// <summary>
        /// Deletes only camera-created files; browsed files belong to the user. Errors are logged,
        /// and the try wraps the whole loop.
        /// </summary>
        private void CleanUpPictures()
        {
            try
            {
                for (int i = 0; i < m_listPictures.Count; i++)
                {
                    if (m_listPictures[i].IsTakenWithCamera)
                    {
                        File.Delete(m_listPictures[i].FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.wLogError, "Receive.CleanUpPictures() : " + ex.ToString());
            }
        }
        #endregion

        #region OK and cancel button
        /// <summary>
        /// Setting bInfoClicked first keeps the focus changes during closing from starting
        /// recipient or location lookups.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;
            CloseForm(DialogResult.Cancel);
        }

        /// <summary>
        /// Setting DialogResult lets a caller that opened this form as a dialog see whether it was
        /// saved or cancelled.
        /// </summary>
        private void CloseForm(DialogResult result)
        {
            DialogResult = result;
            Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            ClickOKButton();
        }

        /// <summary>
        /// Validates first, opens the transaction only once a package can be built, and commits
        /// only if the update, every new picture insert and any picture removal succeed. Any other
        /// code rolls back and maps to a message.
        /// </summary>
        protected override void ClickOKButton()
        {
            SqlCeTransaction sqlTr = null;
            try
            {
                WtPpcUtility.UserDidActivity();
                string sRequiredCheck = string.Empty;
                // Failure shows the message built by PreCheckRequired; that method has already
                // moved focus to the offending control.
                if ( ! PreCheckRequired( ref sRequiredCheck ) )
                {
                    MessageBox.Show( sRequiredCheck, WtLanguageStrings.PACKAGETRACKER_PPC_ERROR_TITLE,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1 );
                    return;
                }

                int nRet = (int) WtPackageRules.ReturnCode.Success;

                WtPackageRules msRules = new WtPackageRules(WtPpcUtility.UserLoggedOn.CompanyID);

                // Null means the carrier or recipient text could not be resolved. The messages or
                // search dialogs were already shown during GetWtPackage.
                WtPackage pkg = GetWtPackage();
                if ( pkg == null )
                {
                    return; //bad tracking number
                }

                if ( WtPpcUtility.UserLoggedOn.IsProfessioanl )
                {
                    if ( ! GetCustomData( pkg ) )
                    {
                        nRet = -1;
                    }
                }

                if ( nRet != (int) WtPackageRules.ReturnCode.Success )
                {
                    return;
                }

                // Started after every early return, so those paths leave sqlTr null and the
                // finally block has nothing to dispose.
                sqlTr = WtPpcUtility.cnTr.BeginTransaction();
                // In guest mode the typed name becomes a new guest recipient inside the same
                // transaction, placed at the package's site and location. A returned id of 0
                // leaves the package's recipient id unchanged.
                if ( IsGuestRecipientSelected() )
                {
                    WtRecipientRules recipRules = new WtRecipientRules(WtPpcUtility.UserLoggedOn.CompanyID);
                    int nGuestRecipientId = recipRules.CreateGuestRecipient(txtRecipient.Text, pkg.SiteId, pkg.LocationId, sqlTr);
                    if (nGuestRecipientId != 0)
                    {
                        pkg.RecipientId = nGuestRecipientId;
                    }
                }
                // The picture and removal steps below use pkg.PackageId after this call.
                nRet = msRules.Update(pkg, sqlTr);

                if ( nRet == (int) WtPackageRules.ReturnCode.Success )
                {  
                    if(WtPpcUtility.UserLoggedOn.IsProfessioanl)
                    {
                        // Stops at the first failing insert. Position i is the list index, so with
                        // [stored, new] the new picture gets position 1.
                        for (int i = 0; i < m_listPictures.Count && nRet == (int)WtPackageRules.ReturnCode.Success; i++)
                        {
                            if (m_listPictures[i].IsNewPicture)
                            {
                                byte[] buf = GetPictureBytes(i);								
                                if (buf.Length > 0)
                                {
                                    nRet = msRules.InsertPicture(pkg.PackageId, i, m_listPictures[i].FileName, buf, sqlTr);
                                }
                            }
                        }
                        // Removal runs only when all inserts succeeded, so a partial picture
                        // update is never committed.
                        if (nRet == (int)WtPackageRules.ReturnCode.Success && m_listPictureIdsToDelete.Count > 0)
                        {
                            nRet = msRules.RemovePictures(pkg.PackageId, m_listPictureIdsToDelete, sqlTr);
                        }
                    }

                    if (nRet == (int)WtPackageRules.ReturnCode.Success)
                    {
                        sqlTr.Commit();
                        // The flag is raised only after a commit; ClickOKButton does not read it
                        // again.
                        Global.IsTransactionSdfDirty = true;
                        // Camera files are removed only once their pictures are committed.
                        // Browsed files belong to the user and are never deleted here.
                        CleanUpPictures();
                        // Printing runs after the commit, so a printer failure cannot undo the
                        // save.
                        if (chkPrintBarcode.Checked)
                        {
                            PrintLabel(1, pkg.TrackNumber);
                        }

                        if ( m_formType == WtPpcUtility.WtFormType.EditPackage )
                        {
                            CloseForm(DialogResult.OK);
                        }
                        else
                        {
                            // Receive mode stays open for the next package: the count goes up,
                            // fields are reset subject to pins, and focus returns to the tracking
                            // number on the General tab.
                            m_nCountPackageList++;
                            UpdateListCount();
                            ResetForm();
                            tabControlReceive.SelectedIndex = 0;
                            SetFocusOnControl(0);
                        }
                    }
                    else
                    {
                        sqlTr.Rollback();
                        MessageBox.Show("Error saving package.", WtLanguageStrings.PACKAGETRACKER_PPC_ERROR_TITLE);
                    }
                }
                else
                {
                    // Each known return code from Update gets its own message. SignatureRequired
                    // is a constant on WtPackageRules rather than a ReturnCode member.
                    sqlTr.Rollback();
                    switch (nRet)
                    {
                        case (int)WtPackageRules.ReturnCode.DupTrackNumber:
                            MessageBox.Show("Duplicate: a " + FieldNamesCache.GetFieldName(Field.package) +
                                            " with the same " + FieldNamesCache.GetFieldName(Field.trackingNumber) + " already exists!", WtLanguageStrings.PACKAGETRACKER_PPC_ERROR_TITLE);
                            break;
                        case (int)WtPackageRules.ReturnCode.PackageIdNotExist:
                            MessageBox.Show("Failed to retrieve " + FieldNamesCache.GetFieldName(Field.package) + " to update.", WtLanguageStrings.PACKAGETRACKER_PPC_ERROR_TITLE);
                            break;
                        case WtPackageRules.SignatureRequired:
                            string signatureRequired = string.Format("Cannot change {0} to {1} because a signature is required.",
                                FieldNamesCache.GetFieldName(Field.status),FieldNamesCache.GetFieldName(Field.deliver));
                            MessageBox.Show(signatureRequired, WtLanguageStrings.PACKAGETRACKER_PPC_ERROR_TITLE);
                            break;
                        case (int)WtPackageRules.ReturnCode.PackageStatusNotAllowed:
                            MessageBox.Show(string.Format("You do not have privileges to change a {0} to this {1}.", 
                                FieldNamesCache.GetFieldName(Field.package),FieldNamesCache.GetFieldName(Field.status)), WtLanguageStrings.PACKAGETRACKER_PPC_ERROR_TITLE);
                            break;
                        default:
                            MessageBox.Show("Error saving " + FieldNamesCache.GetFieldName(Field.package) + ".", WtLanguageStrings.PACKAGETRACKER_PPC_ERROR_TITLE);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the save path, including decimal and date parse errors from
                // custom fields, ends up here with the message shown.
                PelmeviaLogger.Log( WtLogLevel.wLogError, "Receive.ClickOKButton() : " + ex.ToString() );
                MessageBox.Show("Error saving package. " + ex.Message);
            }
            finally
            {
                if (sqlTr != null)
                {
                    sqlTr.Dispose();
                }
            }
            // Reached after a committed save, a rolled-back save, or an exception. The validation
            // returns inside the try leave the method before this line.
            PTSync.PushTransactions();
        }

        /// <summary>
        /// Prints only after a successful connect (a result above 0). The label template gets the
        /// tracking number, and copies are sent with a 3000 ms pause between them, none after the
        /// last; with nCopy 1 there is no pause. A connect failure or exception goes to
        /// HandleException.
        /// </summary>
        private void PrintLabel( int nCopy, string sTrackingNumber )
        {
            try
            {
                if (WtPrinterCommand.ConnectPrinter() > 0)
                {
                    WtPrinterZPLTemplate zpl = new WtPrinterZPLTemplate();
                    zpl.PrintTemplateFile = WtPrinterZPLTemplate.ITEMLABELTEMPLATEFILE;
                    zpl.LoadTemplate();
                    zpl.Reload();
                    zpl.SetValue("#TRACKINGNUMBER#", sTrackingNumber);
                    
                    for (int i = 0; i < nCopy; i++)
                    {
                        WtPrinterCommand.PrintWString(zpl.GetString(), zpl.GetString().Length);
                        if (i < nCopy - 1)
                        {
                            System.Threading.Thread.Sleep(3000);
                        }
                    }
                    WtPrinterCommand.DisconnectPrinter();
                }
                else // connect printer failed.
                {
                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILE_PRINTER_CONNECT_FAILED, this.Text);
                }
            }
            catch (Exception ex)
            {
                WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.PACKAGETRACKER_PPC_MAIN_TITLE);
            }
        }

        #endregion /*ok button and cancel button */
        
        #region Recipient, Location, Route functions
        /// <summary>
        /// Opens a location search seeded with the typed text. OK takes the chosen name and id and
        /// then looks up the route; cancel moves focus on from the recipient field. bInfoClicked
        /// blocks txtLocation_LostFocus while the dialog is open.
        /// </summary>
        private void btnLocationMore_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;
            SearchForm frmSearch = new SearchForm( txtLocation.Text, WtObjectType.wObjLocation );
            if ( frmSearch.ShowDialog() == DialogResult.OK )
            {
                txtLocation.Text = frmSearch.SelectedValue;
                m_nSelectedLocationId = frmSearch.SelectedId;
                LookUpRoute();
            }
            else
            {
                SetFocusAfter(txtRecipient);
            }
            frmSearch.Dispose();
            bInfoClicked = false;
        }

        /// <summary>
        /// Same pattern for recipients. A chosen recipient triggers LookUpLocation, which may fill
        /// the location and then the route in turn.
        /// </summary>
        private void btnRecipientMore_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;
            SearchForm frmSearch = new SearchForm(txtRecipient.Text, WtObjectType.wObjRecipient);
            if (frmSearch.ShowDialog() == DialogResult.OK)
            {
                txtRecipient.Text = frmSearch.SelectedValue;
                m_nSelectedRecipientId = frmSearch.SelectedId;
                LookUpLocation();
            }
            else
            {
                SetFocusAfter(cbCarrier);
            }
            frmSearch.Dispose();
            bInfoClicked = false;
        }

        /// <summary>
        /// Resolves typed location text only when no dialog is open, the text is non-empty and the
        /// id is 0. GetLocation returns a positive id on a single match or a negative code in Id.
        /// Multiple matches open the search; no match asks first; a refusal or other code clears
        /// the text and sets both ids to -1.
        /// </summary>
        private void txtLocation_LostFocus(object sender, EventArgs e)
        {
            if (!bInfoClicked && !string.IsNullOrEmpty(txtLocation.Text) && m_nSelectedLocationId == 0)
            {
                WtLocationRules rules = new WtLocationRules(WtPpcUtility.UserLoggedOn.CompanyID);
                WtDualObject o = rules.GetLocation(txtLocation.Text);
                if (o.Id > 0)
                {
                    m_nSelectedLocationId = o.Id;
                    LookUpRoute();
                }
                else
                {
                    switch( o.Id )
                    {
                        case (int) WtLocationRules.ReturnCode.MultipleMatches:
                            btnLocationMore_Click( null, null );
                            break;
                        case (int) WtLocationRules.ReturnCode.NoLocation:
                            DialogResult ans = MessageBox.Show( string.Format( WtLanguageStrings.LOCATIONS_NO_MATCHING_TRY_SEARCH, FieldNamesCache.GetFieldName( Field.location ) ), WtLanguageStrings.PACKAGETRACKER_PPC_MAIN_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1 );			
                            if ( ans == DialogResult.Yes )
                            {
                                btnLocationMore_Click( null, null );
                            }
                            else
                            {
                                txtLocation.Text = string.Empty;
                                m_nSelectedLocationId = -1;
                                m_nSelectedRouteId = -1;
                                SetRouteText( string.Empty );
                            }
                            break;
                        default:
                            txtLocation.Text = string.Empty;
                            m_nSelectedLocationId = -1;
                            m_nSelectedRouteId = -1;
                            SetRouteText( string.Empty );
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Positive location ids only. A found route fills the id and text and moves focus past the
        /// location; otherwise focus moves to the next available control. The cursor is restored on
        /// every path, including for callers that set the wait cursor.
        /// </summary>
        private void LookUpRoute()
        {
            if ( m_nSelectedLocationId > 0 )
            {
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                WtRouteRules rules = new WtRouteRules(WtPpcUtility.UserLoggedOn.CompanyID);
                WtDualObject o = rules.GetRouteFromLocation(m_nSelectedLocationId);
                if (o.Id > 0)
                {
                    m_nSelectedRouteId = o.Id;
                    SetRouteText(o.Name);
                    SetFocusAfter(txtLocation);
                }
                else
                {
                    SetFocusOnNextAvailControl();
                }
            }
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
        }

        /// <summary>
        /// Runs when a recipient is resolved. A pinned location is kept and focus just moves on.
        /// Otherwise the recipient's location is loaded and LookUpRoute follows, which also
        /// restores the cursor; when none is found, the cursor is restored here.
        /// </summary>
        private void LookUpLocation()
        {
            if (m_nSelectedRecipientId != 0)
            {
                bool bPinned = false;
                WtControl wtcLocation = FindWtControl(txtLocation.Name);
                if (wtcLocation != null)
                {
                    bPinned = wtcLocation.CtlPinned;
                }
                if (bPinned)
                {
                    SetFocusOnNextAvailControl();
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                WtLocationRules rules = new WtLocationRules(WtPpcUtility.UserLoggedOn.CompanyID);
                WtDualObject o = rules.GetLocationForRecipient(m_nSelectedRecipientId);
                if (o.Id > 0)
                {
                    txtLocation.Text = o.Name;
                    m_nSelectedLocationId = o.Id;
                    LookUpRoute();
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                    Cursor.Hide();
                    SetFocusOnNextAvailControl();
                }
            }
        }

        /// <summary>
        /// Any key other than Enter in location, recipient or carrier resets that field's resolved
        /// id, so the next focus loss or the save resolves the text again. Location also drops its
        /// route. Enter leaves the ids intact so moving on with Enter keeps a resolved value. Then
        /// the key passes to the shared handler.
        /// </summary>
        private void ProcessKeyPress_Receive(object sender, KeyPressEventArgs e)
        {
            //if there is change in recipient, location, and carrier, set the id back to 0
            if (e.KeyChar != (char)Keys.Enter)
            {
                if (sender is TextBox && (sender as TextBox).Name == txtLocation.Name)
                {
                    m_nSelectedLocationId = 0;
                    m_nSelectedRouteId = 0;
                    SetRouteText(string.Empty);
                }
                else if (sender is TextBox && (sender as TextBox).Name == txtRecipient.Name)
                {
                    m_nSelectedRecipientId = 0;
                }
                else if (sender is ComboBox && (sender as ComboBox).Name == cbCarrier.Name)
                {
                    m_nSelectedCarrierId = 0;
                }
            }
            ProcessKeyPress(sender, e);
        }

        /// <summary>
        /// Same guards as the location handler: no dialog open, text present, id still 0.
        /// </summary>
        private void txtRecipient_LostFocus(object sender, EventArgs e)
        {
            if (!bInfoClicked && !string.IsNullOrEmpty(txtRecipient.Text) && m_nSelectedRecipientId == 0)
            {
                ValidateRecipientText();
            }
        }

        /// <summary>
        /// Only mode 2 is guest; modes 1 and any other value use the regular recipient lookup.
        /// </summary>
        private bool IsGuestRecipientSelected()
        {
            if ( m_recipientMode == 2 )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Guest mode accepts free text, so nothing is looked up. Otherwise a return of 0 means one
        /// match, with its id placed in o. Multiple matches open the search, no match asks whether
        /// to search, and any other code clears the field. The cursor is reset before any dialog
        /// appears.
        /// </summary>
        private void ValidateRecipientText()
        {
            if ( IsGuestRecipientSelected() )
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();

            WtRecipientRules rules = new WtRecipientRules(WtPpcUtility.UserLoggedOn.CompanyID);
            WtDualObject o = new WtDualObject();
            int nRet = rules.GetRecipient( txtRecipient.Text, o );
            if ( nRet == 0 )
            {
                m_nSelectedRecipientId = o.Id;
                LookUpLocation();
            }
            else
            {
                Cursor.Current = Cursors.Default;
                Cursor.Hide();

                switch (nRet)
                {
                    case (int)WtRecipientRules.ReturnCode.MultipleMatches:
                        btnRecipientMore_Click(null, null);
                        break;
                    case (int)WtRecipientRules.ReturnCode.NoRecipient:
                        DialogResult ans = MessageBox.Show(string.Format(WtLanguageStrings.RECIPIENTS_NO_MATCHING_TRY_SEARCH,FieldNamesCache.GetFieldName(Field.recipient)) , WtLanguageStrings.PACKAGETRACKER_PPC_MAIN_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (ans == DialogResult.Yes)
                        {
                            btnRecipientMore_Click(null, null);
                        }
                        else
                        {
                            txtRecipient.Text = string.Empty;
                            m_nSelectedRecipientId = 0;
                        }
                        break;
                    default:
                        txtRecipient.Text = string.Empty;
                        m_nSelectedRecipientId = 0;
                        break;
                }
            }
        }
        #endregion

        #region Carrier functions
        /// <summary>
        /// Typing and list selection both change the text, so the id is resolved again later by
        /// cbCarrier_LostFocus or GetWtPackage.
        /// </summary>
        private void cbCarrier_TextChanged(object sender, EventArgs e)
        {
            //if there is a change, set carrier Id to 0
            m_nSelectedCarrierId = 0;
        }

        /// <summary>
        /// Only non-empty text with no resolved id is checked; an empty carrier is allowed and
        /// saves as 0.
        /// </summary>
        private void cbCarrier_LostFocus(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(cbCarrier.Text) && m_nSelectedCarrierId == 0)
            {
                ValidateCarrierText();
            }
        }

        /// <summary>
        /// Case-sensitive exact match on carrier names, first match wins: typed "abc" does not
        /// match an item named "Abc". No match shows a message, moves focus after the tracking
        /// number and returns false with the id left at 0.
        /// </summary>
        private bool ValidateCarrierText()
        {
            m_nSelectedCarrierId = 0;

            string sCurrentText = cbCarrier.Text;
            foreach (WtDualObject o in cbCarrier.Items)
            {
                if (o.Name.Equals(sCurrentText))
                {
                    m_nSelectedCarrierId = o.Id;
                    break;
                }
            }
            if (m_nSelectedCarrierId == 0)
            {
                MessageBox.Show(string.Format(WtLanguageStrings.CARRIERS_NO_MATCHING, FieldNamesCache.GetFieldName(Field.carrier)), WtLanguageStrings.PACKAGETRACKER_PPC_MAIN_TITLE);
                SetFocusAfter(txtTrackingNumber);
                return false;
            }
            return true;
        }
        #endregion /* carrier functions */


        #region Check and populate package
        /// <summary>
        /// Stops at the first problem, setting the message and focusing the control. The tracking
        /// number must pass IsTrackNumberValid. For professional users, required custom fields must
        /// be filled (a date picker counts as empty at the null-date sentinel), and float fields
        /// are limited to 11 digits before the point and 4 after it.
        /// </summary>
        private bool PreCheckRequired(ref string sRequiredCheck)
        {
            bool bAllPass = true;

            WtPackageRules pkgRules = new WtPackageRules(WtPpcUtility.UserLoggedOn.CompanyID);
			if (!pkgRules.IsTrackNumberValid(txtTrackingNumber.Text))
			{
				bAllPass = false;
				sRequiredCheck = string.Format(WtLanguageStrings.RECEIVE_TRACKNUMBER_NOT_VALID, FieldNamesCache.GetFieldName(Field.trackingNumber));
				SetErrorControlFocus(tabControlReceive, txtTrackingNumber);
				return bAllPass;
			}

            if ( WtPpcUtility.UserLoggedOn.IsProfessioanl )
            {
                foreach (WtFormFieldMeta def in m_customFieldHelper.CustomFieldList)
                {
                    WtControl ctrl = FindWtControl(def.Field);
                    if (ctrl != null && ctrl.ControlObj != null)
                    {
                        Control editCtrl = ctrl.ControlObj;

                        // Required is stored as text, so it is compared with Boolean.TrueString
                        // ("True").
                        if (def.Required == Boolean.TrueString)
                        {
                            bool isFilledIn = true;
                            if (editCtrl is DateTimePicker)
                            {
                                if ((editCtrl as DateTimePicker).Value == CustomFieldHelper.PelmeviaNullDate)
                                {
                                    isFilledIn = false;
                                }
                            }
                            else if (string.IsNullOrEmpty(editCtrl.Text))
                            {
                                isFilledIn = false;
                            }

                            if (!isFilledIn)
                            {
                                bAllPass = false;
                                sRequiredCheck = string.Format("{0}:\r\n{1} is required.", FieldNamesCache.GetFieldName(Field.customFields), def.Label);
                                SetErrorControlFocus(tabControlReceive, editCtrl);
                                return bAllPass;
                            }
                        }

                        if (def.DataType == (int)WtMetaFieldDefinitionType.METAFIELD_FLOAT &&
                            !string.IsNullOrEmpty(editCtrl.Text))
                        {
                            // Non-numeric text makes decimal.Parse throw; the exception reaches
                            // ClickOKButton's catch and is shown as a save error.
                            Decimal dec = decimal.Parse(editCtrl.Text);
                            Decimal dec_left = decimal.Truncate(dec);
                            
                            int nLeftDigits = dec_left.ToString().Length;
                            // The decimal limit is tested only when the text is longer than the
                            // integer part. "123.45678" gives 3 integer digits and a remainder of
                            // 0.45678, whose text length 7 minus 2 is 5 places, over 4, so it
                            // fails. "123456789012" has 12 digits, over 11, and also fails.
                            if (nLeftDigits < editCtrl.Text.Length)
                            {
                                if (nLeftDigits > 11 || decimal.Remainder(dec, 1).ToString().Length - 2 > 4)
                                {
                                    bAllPass = false;
                                }
                            }
                            else if (nLeftDigits > 11)
                            {
                                bAllPass = false;
                            }

                            if (!bAllPass)
                            {
                                sRequiredCheck = string.Format("{0}:\r\n{1} must have no more than {2} digits and have no more than {3} decimal places.", FieldNamesCache.GetFieldName(Field.customFields), def.Label, 11, 4);
                                SetErrorControlFocus(tabControlReceive, editCtrl);
                                return bAllPass;
                            }
                        }
                    }
                }
            }

            return bAllPass;
        }

        /// <summary>
        /// Builds the package from the form, or returns null when a typed carrier or recipient
        /// cannot be used. Edit mode keeps the package id and needs a status selected in the combo;
        /// receive mode uses id 0 with status Received.
        /// </summary>
        private WtPackage GetWtPackage()
        {
            WtPackage pkg = new WtPackage();
            if (m_formType == WtPpcUtility.WtFormType.EditPackage)
            {
                pkg.PackageId = m_nEditPackageId;
                pkg.PackageStatusId = (cbStatus.SelectedItem as WtDualObject).Id;
            }
            else
            {
                pkg.PackageId = 0;
                pkg.PackageStatusId = (int) PackageStatus.Received;
            }
            pkg.TrackNumber = txtTrackingNumber.Text.Trim();

            if ( m_nSelectedCarrierId == 0 && ! string.IsNullOrEmpty(cbCarrier.Text) )
            {
                // A typed but unresolved carrier is checked here; a failed match has already shown
                // its message.
                if ( ! ValidateCarrierText() )
                {
                    pkg = null; //nullify and we'll just return
                    return pkg;
                }
            }
            pkg.CarrierId = m_nSelectedCarrierId;

            if ( m_nSelectedRecipientId == 0 && ! string.IsNullOrEmpty( txtRecipient.Text ) )
            {
                // Outside guest mode the method returns null whenever this branch runs, even if
                // ValidateRecipientText just resolved the name. The resolved id stays in the
                // field, and the next OK uses it. In guest mode the id stays 0 for the guest
                // record created at save.
                ValidateRecipientText();
                if ( ! IsGuestRecipientSelected() )
                {
                    return null;
                }
            }
            pkg.RecipientId = m_nSelectedRecipientId;
            
            // The site comes from the location. An unresolved (0) or cleared (-1) location saves
            // location, site and route as 0.
            if ( m_nSelectedLocationId > 0 )
            {
                pkg.LocationId = m_nSelectedLocationId;
                WtLocationRules msRules = new WtLocationRules(WtPpcUtility.UserLoggedOn.CompanyID);
                pkg.SiteId = msRules.GetSiteIdFromLocation(m_nSelectedLocationId);
                pkg.RouteId = m_nSelectedRouteId;
            }
            else
            {
                pkg.LocationId = 0;
                pkg.SiteId = 0;
                pkg.RouteId = 0;
            }

            pkg.Sender = txtSender.Text.Trim();
            pkg.Description = txtNotes.Text.Trim();

            return pkg;
        }

        /// <summary>
        /// For each cached custom definition that has a control in ControlList, enforces Required
        /// and copies non-empty text into the matching package property: text as is, numbers via
        /// Decimal.Parse, dates via DateTime.Parse. Parse failures throw to the caller. Empty text
        /// and unknown field names leave the property untouched.
        /// </summary>
        private bool GetCustomData(WtPackage package)
        {
            foreach (WtFormFieldMeta def in m_listCustomFields)
            {
                WtControl ctrl = FindWtControl(def.Field);
                if (ctrl != null && ctrl.ControlObj != null)
                {
                    Control editCtrl = ctrl.ControlObj;
                    if (!ValidateCustomRequired(def, editCtrl))
                    {
                        return false;
                    }

                    if (!string.IsNullOrEmpty(editCtrl.Text))
                    {
                        switch (def.Field)
                        {
                            case "usrdeftext1":
                                package.Usrdeftext1 = editCtrl.Text;
                                break;
                            case "usrdeftext2":
                                package.Usrdeftext2 = editCtrl.Text;
                                break;
                            case "usrdeftext3":
                                package.Usrdeftext3 = editCtrl.Text;
                                break;
                            case "usrdeftext4":
                                package.Usrdeftext4 = editCtrl.Text;
                                break;
                            case "usrdeftext5":
                                package.Usrdeftext5 = editCtrl.Text;
                                break;
                            case "usrdeftext6":
                                package.Usrdeftext6 = editCtrl.Text;
                                break;
                            case "usrdeftext7":
                                package.Usrdeftext7 = editCtrl.Text;
                                break;
                            case "usrdeftext8":
                                package.Usrdeftext8 = editCtrl.Text;
                                break;
                            case "usrdeftext9":
                                package.Usrdeftext9 = editCtrl.Text;
                                break;
                            case "usrdeftext10":
                                package.Usrdeftext10 = editCtrl.Text;
                                break;
                            case "usrdefnumber1":
                                package.Usrdefnumber1 = Decimal.Parse(editCtrl.Text);
                                break;
                            case "usrdefnumber2":
                                package.Usrdefnumber2 = Decimal.Parse(editCtrl.Text);
                                break;
                            case "usrdefnumber3":
                                package.Usrdefnumber3 = Decimal.Parse(editCtrl.Text);
                                break;
                            case "usrdefnumber4":
                                package.Usrdefnumber4 = Decimal.Parse(editCtrl.Text);
                                break;
                            case "usrdefnumber5":
                                package.Usrdefnumber5 = Decimal.Parse(editCtrl.Text);
                                break;
                            case "usrdefdate1":
                                package.Usrdefdate1 = DateTime.Parse(editCtrl.Text);
                                break;
                            case "usrdefdate2":
                                package.Usrdefdate2 = DateTime.Parse(editCtrl.Text);
                                break;
                            case "usrdefdate3":
                                package.Usrdefdate3 = DateTime.Parse(editCtrl.Text);
                                break;
                            case "usrdefdate4":
                                package.Usrdefdate4 = DateTime.Parse(editCtrl.Text);
                                break;
                            case "usrdefdate5":
                                package.Usrdefdate5 = DateTime.Parse(editCtrl.Text);
                                break;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Checks only for empty text. Date pickers always carry text, so their required check is
        /// the sentinel test in PreCheckRequired.
        /// </summary>
        private bool ValidateCustomRequired(WtFormFieldMeta def, Control editCtrl)
        {
            if (def.Required == Boolean.TrueString && string.IsNullOrEmpty(editCtrl.Text))
            {
                MessageBox.Show(string.Format(WtLanguageStrings.PACKAGETRACKER_MOBILE_CUSTOM_FIELD_REQUIRED, 
                    FieldNamesCache.GetFieldName(Field.customFields),def.Label));
                return false;
            }
            return true;
        }
        #endregion

        #region Generated TN and Print
        /// <summary>
        /// Replaces whatever is typed with a number from the package rules, then moves focus on;
        /// uniqueness is still checked by Update at save.
        /// </summary>
        private void btnGenerateTrackNumber_Click(object sender, EventArgs e)
        {
            WtPackageRules msRules = new WtPackageRules(WtPpcUtility.UserLoggedOn.CompanyID);
            txtTrackingNumber.Text = msRules.GetGeneratedTrackingNumber();
            SetFocusOnNextAvailControl();
        }

        /// <summary>
        /// Opens the package list limited to recently received packages; this form's state is not
        /// changed.
        /// </summary>
        private void btnReceiveList_Click(object sender, EventArgs e)
        {
            SearchForm search = new SearchForm( string.Empty, WtObjectType.wObjPackageList );
            search.OnlyRecentlyReceived = true;
            search.ShowDialog();
        }

        /// <summary>
        /// Checking the box with no printer configured opens printer setup. Cancelling unchecks it,
        /// which fires this handler again with Checked false and does nothing.
        /// </summary>
        private void chkPrintBarcode_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkPrintBarcode.Checked && !WtPrinterCommand.PrinterConfigAvailable())
            {
                SetupPrinter setupPrinter = new SetupPrinter();
                if (DialogResult.Cancel == setupPrinter.ShowDialog())
                {
                    chkPrintBarcode.Checked = false;
                }
            }
        }

        #endregion /* generate tn and print */

        #region General tab event handlers
        /// <summary>
        /// The numbers match the General-tab entries' positions in InitializeControlArray, which
        /// keeps the base form's current control in step with focus.
        /// </summary>
        private void txtTrackingNumber_GotFocus( object sender, EventArgs e )
        {
            Set_gnCurrentControl( 0 );
        }

        private void cbCarrier_GotFocus( object sender, EventArgs e )
        {
            Set_gnCurrentControl( 1 );
        }

        private void txtRecipient_GotFocus( object sender, EventArgs e )
        {
            Set_gnCurrentControl( 2 );
        }

        private void txtLocation_GotFocus( object sender, EventArgs e )
        {
            Set_gnCurrentControl( 3 );
        }

        private void txtSender_GotFocus( object sender, EventArgs e )
        {
            Set_gnCurrentControl( 4 );
        }

        private void txtNotes_GotFocus( object sender, EventArgs e )
        {
            Set_gnCurrentControl( 5 );
        }
        #endregion /* general tab event handlers*/

        #region Custom field
        /// <summary>
        /// Finds the sender's index in ControlList. Index 0 is the tracking number, so only a
        /// positive index is passed on. It then selects the tab holding the control, so keyboard
        /// navigation into a custom field on another tab brings that tab forward.
        /// </summary>
        private void CustomField_GotFocus(object sender, EventArgs e)
        {
            int nCurrentControl = -1;
            for (int i = 0; i < ControlList.Count; i++)
            {
                if ((ControlList[i] as WtControl).ControlObj == sender)
                {
                    nCurrentControl = i;
                    break;
                }
            }
            if (nCurrentControl > 0)
            {
                Set_gnCurrentControl(nCurrentControl);
            }
            int nTargetTabIndex = tabControlReceive.TabPages.IndexOf((sender as Control).Parent as TabPage);
            if (tabControlReceive.SelectedIndex != nTargetTabIndex)
            {
                tabControlReceive.SelectedIndex = nTargetTabIndex;
            }
        }
        #endregion

        /// <summary>
        /// Wired to the tracking number's LostFocus but does nothing; the number is checked only at
        /// save by PreCheckRequired.
        /// </summary>
        private void txtTrackingNumber_LostFocus( object sender, EventArgs e )
        {
        }

    }
}
