/*
 * A modal search dialog lets the user find Location, Site, Recipient or Package records by text,
 * or pick from a supplied list of custom-field values, and hands the pick back through
 * SelectedValue, SelectedId and DialogResult. A constructor stores the search type and starting
 * text, then SetupListView builds the columns and ShowToolButtons decides which buttons and menu
 * entries the logged-on user gets. SearchForm_Load sets the title and, unless IsSearchingForEdit
 * is set, runs the first search at once. FindButton_Click empties the list and calls one loader
 * per type; each loader queries a rules class with the trimmed text, asks before showing more than
 * 500 rows and keeps the record id in each row's Tag. Non-package rows are picked with OK or by
 * activating a row, while package rows are checked, and the Edit, Detail, Enroute, Hold and
 * Deliver actions open further dialogs on the checked rows and re-run the search when those report
 * a change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pelmevia.Generated;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Pelmevia.PackageTracker.Mobile.Common;
using Pelmevia.PackageTracker.Mobile.Rules;
using Pelmevia.PackageTracker.Mobile.Utility;
using Pelmevia.Utility;
using System.Linq;
using System.Data.SqlServerCe;
using System.Drawing.Drawing2D;


namespace Pelmevia.PackageTracker.Mobile
{
public class SearchForm : ScannableBaseForm
    {
        #region Member Variables
        /// <summary>
        /// Text of the divider row. It carries no Tag and is not a record, so SetupButtons disables
        /// OK and edit while it has focus, and OK, Edit, Detail, recipient edit and the single-row
        /// transaction path all reset SelectedValue to empty and return when they meet it.
        /// </summary>
        private const string LINE_SEPERATOR = "======================";

        private ImageButton FindButton;
        /// <summary>
        /// Shown only while FindEdit has text; tapping it empties the box.
        /// </summary>
        private ClickableImage ClearTextButton;
        /// <summary>
        /// Disabled, bordered label placed just behind the borderless FindEdit (198x23 at 8,8
        /// against 170x21 at 10,12), so the pair draw as one framed entry box. TabStop is false and
        /// it starts disabled, so focus stays on FindEdit.
        /// </summary>
        private ClickableLabel FindEdit_PlaceHolder;
        /// <summary>
        /// Search text box. Enter in it runs the search through ProcessKeyPress_Search, and any
        /// text in it makes ClearTextButton visible.
        /// </summary>
        private TextBox FindEdit;
        /// <summary>
        /// Result list in detail view with full-row selection; each row keeps its record id in Tag
        /// when the search type has one.
        /// </summary>
        private ListView SearchListView;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        /// <summary>
        /// Shown instead of results. It sits behind SearchListView until CheckNoRecords brings it
        /// forward for an empty list, and each new search sends it back again.
        /// </summary>
        private Label lblNoRecords;
        /// <summary>
        /// Action strip used only by package searches, holding Edit, Detail, Enroute, Hold and
        /// Deliver. ShowToolButtons makes it visible and hides the buttons the user has no right
        /// to.
        /// </summary>
        private Panel plToolBox;
        private ImageButton btnEdit;
        private ImageButton OKButton;
        private ImageButton CancelButton;
        private ImageButton btnEnroute;
        private ImageButton btnHold;
        private ImageButton btnDetail;
        private ImageButton NewButton;
        private ImageButton btnDeliver;
        /// <summary>
        /// Edit button for recipient searches, next to New; btnGeneralEdit_Click edits the selected
        /// recipient with it.
        /// </summary>
        private ImageButton btnGeneralEdit;
        /// <summary>
        /// Row menu offering the same five package actions. Load attaches it to the list only for
        /// package searches, and ShowToolButtons removes the entries the user lacks rights for.
        /// </summary>
        private ContextMenu contextMenu1;
        private MenuItem mnuEdit;
        private MenuItem mnuDetail;
        private MenuItem mnuEnroute;
        private MenuItem mnuHold;
        private MenuItem mnuDeliver;
        private MainMenu mainMenu1;

        /// <summary>
        /// Holds the text to search for when the form opens and, after a successful pick, the Text
        /// of the chosen row; callers read it once the dialog returns.
        /// </summary>
        public string SelectedValue { get { return m_sSelectedValue; } set { m_sSelectedValue = value; } }
        private string m_sSelectedValue = string.Empty;

        /// <summary>
        /// Record id of the chosen row, read from its Tag. The value -1 means no id, as for site
        /// and custom-field rows, which are added without a Tag.
        /// </summary>
        public int SelectedId { get { return m_nSelectedId; } set { m_nSelectedId = value; } }
        private int m_nSelectedId = -1;
        /// <summary>
        /// Decides the columns, the buttons, the title and which loader FindButton_Click runs. It
        /// is assigned only in the constructors.
        /// </summary>
        private WtObjectType m_SearchType;
        /// <summary>
        /// Preset values for a custom-field search, supplied by the custom-field constructor and
        /// listed by LoadCustomValues. Entries whose CustomField is null or empty are left out of
        /// the list.
        /// </summary>
        private List<WtCustomValue> m_CustomValues = new List<WtCustomValue>();
        private string m_CustomField = string.Empty;
        /// <summary>
        /// When false, Load hides OK and New and relabels Cancel as Close, and OK with no single
        /// selection stays silent instead of warning.
        /// </summary>
        private bool m_bMustHaveSelection = true;
        private string m_sPretextValue;

        /// <summary>
        /// When set, Load starts with an empty box and runs no search, and a successful OK clears
        /// the list instead of closing the form.
        /// </summary>
        public bool IsSearchingForEdit = false;
        public bool PresetSearchToAll = false;
        /// <summary>
        /// Passed to WtPackageRules.SearchPackages together with the search text; only package
        /// searches read it.
        /// </summary>
        public bool OnlyRecentlyReceived = false;

        private bool m_AllowKeyIn = false;
        #endregion

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls at fixed positions for a 240x270 client area. Every toolbox button
        /// and btnGeneralEdit starts disabled until a check or selection enables it, and
        /// ClearTextButton and plToolBox start hidden. Controls added to the form earlier sit in
        /// front of later ones, so FindEdit draws over its placeholder label and lblNoRecords
        /// starts over the list until SetupListView sends it back. Tooltips and menu texts for
        /// Enroute, Hold and Deliver come from FieldNamesCache rather than fixed text.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SearchForm));
            this.FindEdit = new TextBox();
            this.FindEdit_PlaceHolder = new ClickableLabel();
            this.FindButton = new ImageButton();
            this.ClearTextButton = new ClickableImage();
            this.SearchListView = new ListView();
            this.lblNoRecords = new Label();
            this.plToolBox = new Panel();
            this.btnDeliver = new ImageButton();
            this.btnDetail = new ImageButton();
            this.btnHold = new ImageButton();
            this.btnEnroute = new ImageButton();
            this.btnEdit = new ImageButton();
            this.contextMenu1 = new ContextMenu();
            this.mnuEdit = new MenuItem();
            this.mnuDetail = new MenuItem();
            this.mnuEnroute = new MenuItem();
            this.mnuHold = new MenuItem();
            this.mnuDeliver = new MenuItem();
            this.btnGeneralEdit = new ImageButton();
            this.NewButton = new ImageButton();
            this.CancelButton = new ImageButton();
            this.OKButton = new ImageButton();
            this.mainMenu1 = new MainMenu();
            this.plToolBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // FindEdit
            // 
            this.FindEdit.BorderStyle = BorderStyle.None;
            this.FindEdit.Location = new Point(10, 12);
            this.FindEdit.Name = "FindEdit";
            this.FindEdit.Size = new Size(170, 21);
            this.FindEdit.TabIndex = 5;
            this.FindEdit.TextChanged += new EventHandler(this.FindEdit_TextChanged);
            this.FindEdit.KeyPress += new KeyPressEventHandler(this.ProcessKeyPress_Search);
            // 
            // FindEdit_PlaceHolder
            // 
            this.FindEdit_PlaceHolder.BackColor = this.FindEdit.BackColor;
            this.FindEdit_PlaceHolder.BorderStyle = BorderStyle.FixedSingle;
            this.FindEdit_PlaceHolder.Enabled = false;
            this.FindEdit_PlaceHolder.FontName = "Tahoma";
            this.FindEdit_PlaceHolder.FontSize = 9;
            this.FindEdit_PlaceHolder.FontStyle = FontStyle.Regular;
            this.FindEdit_PlaceHolder.Location = new Point(8, 8);
            this.FindEdit_PlaceHolder.Name = "FindEdit_PlaceHolder";
            this.FindEdit_PlaceHolder.Size = new Size(198, 23);
            this.FindEdit_PlaceHolder.TabIndex = 8;
            this.FindEdit_PlaceHolder.TabStop = false;
            this.FindEdit_PlaceHolder.TextAlignment = ContentAlignment.TopLeft;
            // 
            // FindButton
            // 
            this.FindButton.DisabledImage = ((Image)(resources.GetObject("FindButton.DisabledImage")));
            this.FindButton.Image = ((Image)(resources.GetObject("FindButton.Image")));
            this.FindButton.Location = new Point(209, 8);
            this.FindButton.Name = "FindButton";
            this.FindButton.Size = new Size(22, 22);
            this.FindButton.TabIndex = 4;
            this.FindButton.ToolTip = "";
            this.FindButton.Click += new EventHandler(this.FindButton_Click);
            // 
            // ClearTextButton
            // 
            this.ClearTextButton.BorderStyle = BorderStyle.None;
            this.ClearTextButton.FontName = "Tahoma";
            this.ClearTextButton.FontSize = 9;
            this.ClearTextButton.FontStyle = FontStyle.Regular;
            this.ClearTextButton.ImageContent = ((Image)(resources.GetObject("ClearTextButton.ImageContent")));
            this.ClearTextButton.Location = new Point(185, 9);
            this.ClearTextButton.Name = "ClearTextButton";
            this.ClearTextButton.Size = new Size(20, 20);
            this.ClearTextButton.TabIndex = 9;
            this.ClearTextButton.TextAlignment = ContentAlignment.TopLeft;
            this.ClearTextButton.Visible = false;
            this.ClearTextButton.Click += new EventHandler(this.ClearTextButton_Click);
            // 
            // SearchListView
            // 
            this.SearchListView.Activation = ItemActivation.TwoClick;
            this.SearchListView.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left));
            this.SearchListView.FullRowSelect = true;
            this.SearchListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.SearchListView.Location = new Point(8, 40);
            this.SearchListView.Name = "SearchListView";
            this.SearchListView.Size = new Size(224, 192);
            this.SearchListView.TabIndex = 0;
            this.SearchListView.View = View.Details;
            this.SearchListView.ItemActivate += new EventHandler(this.SearchListView_ItemActivate);
            this.SearchListView.SelectedIndexChanged += new EventHandler(this.SearchListView_SelectedIndexChanged);
            // 
            // lblNoRecords
            // 
            this.lblNoRecords.BackColor = Color.Transparent;
            this.lblNoRecords.Location = new Point(48, 80);
            this.lblNoRecords.Name = "lblNoRecords";
            this.lblNoRecords.Size = new Size(144, 20);
            this.lblNoRecords.Text = "No records found.";
            this.lblNoRecords.TextAlign = ContentAlignment.TopCenter;
            // 
            // plToolBox
            // 
            this.plToolBox.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.plToolBox.Controls.Add(this.btnDeliver);
            this.plToolBox.Controls.Add(this.btnEdit);
            this.plToolBox.Controls.Add(this.btnEnroute);
            this.plToolBox.Controls.Add(this.btnHold);
            this.plToolBox.Controls.Add(this.btnDetail);
            this.plToolBox.Location = new Point(8, 239);
            this.plToolBox.Name = "plToolBox";
            this.plToolBox.Size = new Size(147, 26);
            this.plToolBox.Visible = false;
            // 
            // btnDeliver
            // 
            this.btnDeliver.DisabledImage = ((Image)(resources.GetObject("btnDeliver.DisabledImage")));
            this.btnDeliver.Enabled = false;
            this.btnDeliver.Image = ((Image)(resources.GetObject("btnDeliver.Image")));
            this.btnDeliver.Location = new Point(116, 0);
            this.btnDeliver.Name = "btnDeliver";
            this.btnDeliver.Size = new Size(24, 24);
            this.btnDeliver.TabIndex = 28;
            this.btnDeliver.Text = "imageButton1";
            this.btnDeliver.ToolTip = FieldNamesCache.GetFieldName(Field.deliver);
            this.btnDeliver.Click += new EventHandler(this.btnDeliver_Click);
            // 
            // btnDetail
            // 
            this.btnDetail.DisabledImage = ((Image)(resources.GetObject("btnDetail.DisabledImage")));
            this.btnDetail.Enabled = false;
            this.btnDetail.Image = ((Image)(resources.GetObject("btnDetail.Image")));
            this.btnDetail.Location = new Point(29, 0);
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.Size = new Size(24, 24);
            this.btnDetail.TabIndex = 27;
            this.btnDetail.Text = "imageButton2";
            this.btnDetail.ToolTip = "Detail";
            this.btnDetail.Click += new EventHandler(this.btnDetail_Click);
            // 
            // btnHold
            // 
            this.btnHold.DisabledImage = ((Image)(resources.GetObject("btnHold.DisabledImage")));
            this.btnHold.Enabled = false;
            this.btnHold.Image = ((Image)(resources.GetObject("btnHold.Image")));
            this.btnHold.Location = new Point(87, 0);
            this.btnHold.Name = "btnHold";
            this.btnHold.Size = new Size(24, 24);
            this.btnHold.TabIndex = 25;
            this.btnHold.Text = "imageButton6";
            this.btnHold.ToolTip = FieldNamesCache.GetFieldName(Field.hold);
            this.btnHold.Click += new EventHandler(this.btnHold_Click);
            // 
            // btnEnroute
            // 
            this.btnEnroute.DisabledImage = ((Image)(resources.GetObject("btnEnroute.DisabledImage")));
            this.btnEnroute.Enabled = false;
            this.btnEnroute.Image = ((Image)(resources.GetObject("btnEnroute.Image")));
            this.btnEnroute.Location = new Point(58, 0);
            this.btnEnroute.Name = "btnEnroute";
            this.btnEnroute.Size = new Size(24, 24);
            this.btnEnroute.TabIndex = 24;
            this.btnEnroute.Text = "imageButton5";
            this.btnEnroute.ToolTip = FieldNamesCache.GetFieldName(Field.enroute);
            this.btnEnroute.Click += new EventHandler(this.btnEnroute_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.DisabledImage = ((Image)(resources.GetObject("btnEdit.DisabledImage")));
            this.btnEdit.Enabled = false;
            this.btnEdit.Image = ((Image)(resources.GetObject("btnEdit.Image")));
            this.btnEdit.Location = new Point(0, 0);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(24, 24);
            this.btnEdit.TabIndex = 12;
            this.btnEdit.ToolTip = "Edit";
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.mnuEdit);
            this.contextMenu1.MenuItems.Add(this.mnuDetail);
            this.contextMenu1.MenuItems.Add(this.mnuEnroute);
            this.contextMenu1.MenuItems.Add(this.mnuHold);
            this.contextMenu1.MenuItems.Add(this.mnuDeliver);
            // 
            // mnuEdit
            // 
            this.mnuEdit.Text = "Edit";
            this.mnuEdit.Click += new EventHandler(this.mnuEdit_Click);
            // 
            // mnuDetail
            // 
            this.mnuDetail.Text = "Detail";
            this.mnuDetail.Click += new EventHandler(this.mnuDetail_Click);
            // 
            // mnuEnroute
            // 
            this.mnuEnroute.Text = FieldNamesCache.GetFieldName(Field.enroute);
            this.mnuEnroute.Click += new EventHandler(this.mnuEnroute_Click);
            // 
            // mnuHold
            // 
            this.mnuHold.Text = FieldNamesCache.GetFieldName(Field.hold);
            this.mnuHold.Click += new EventHandler(this.mnuHold_Click);
            // 
            // mnuDeliver
            // 
            this.mnuDeliver.Text = FieldNamesCache.GetFieldName(Field.deliver);
            this.mnuDeliver.Click += new EventHandler(this.mnuDeliver_Click);
            // 
            // btnGeneralEdit
            // 
            this.btnGeneralEdit.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnGeneralEdit.DisabledImage = ((Image)(resources.GetObject("btnGeneralEdit.DisabledImage")));
            this.btnGeneralEdit.Enabled = false;
            this.btnGeneralEdit.Image = ((Image)(resources.GetObject("btnGeneralEdit.Image")));
            this.btnGeneralEdit.Location = new Point(123, 240);
            this.btnGeneralEdit.Name = "btnGeneralEdit";
            this.btnGeneralEdit.Size = new Size(24, 24);
            this.btnGeneralEdit.TabIndex = 26;
            this.btnGeneralEdit.ToolTip = "Edit";
            this.btnGeneralEdit.Click += new EventHandler(this.btnGeneralEdit_Click);
            // 
            // NewButton
            // 
            this.NewButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.NewButton.DisabledImage = ((Image)(resources.GetObject("NewButton.DisabledImage")));
            this.NewButton.Image = ((Image)(resources.GetObject("NewButton.Image")));
            this.NewButton.Location = new Point(152, 242);
            this.NewButton.Name = "NewButton";
            this.NewButton.Size = new Size(24, 24);
            this.NewButton.TabIndex = 21;
            this.NewButton.Text = "imageButton2";
            this.NewButton.ToolTip = "New";
            this.NewButton.Click += new EventHandler(this.NewButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.CancelButton.DisabledImage = ((Image)(resources.GetObject("CancelButton.DisabledImage")));
            this.CancelButton.Image = ((Image)(resources.GetObject("CancelButton.Image")));
            this.CancelButton.Location = new Point(210, 242);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new Size(24, 24);
            this.CancelButton.TabIndex = 18;
            this.CancelButton.ToolTip = "";
            this.CancelButton.Click += new EventHandler(this.CancelButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.OKButton.DisabledImage = ((Image)(resources.GetObject("OKButton.DisabledImage")));
            this.OKButton.Image = ((Image)(resources.GetObject("OKButton.Image")));
            this.OKButton.Location = new Point(181, 242);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(24, 24);
            this.OKButton.TabIndex = 15;
            this.OKButton.ToolTip = "OK";
            this.OKButton.Click += new EventHandler(this.OKButton_Click);
            // 
            // SearchForm
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ClientSize = new Size(240, 270);
            this.ControlBox = false;
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.NewButton);
            this.Controls.Add(this.btnGeneralEdit);
            this.Controls.Add(this.FindButton);
            this.Controls.Add(this.ClearTextButton);
            this.Controls.Add(this.FindEdit);
            this.Controls.Add(this.lblNoRecords);
            this.Controls.Add(this.SearchListView);
            this.Controls.Add(this.FindEdit_PlaceHolder);
            this.Controls.Add(this.plToolBox);
            this.Menu = this.mainMenu1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchForm";
            this.Load += new EventHandler(this.SearchForm_Load);
            this.plToolBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region Constructors
        /// <summary>
        /// InitializeComponent must run first, because SetupListView and ShowToolButtons work on
        /// the controls. m_SearchType must also be stored before SetupListView reads it to choose
        /// the columns.
        /// </summary>
        public SearchForm(string sSearchValue, WtObjectType SearchType)
        {
            InitializeComponent();
            m_sSelectedValue = sSearchValue;
            m_SearchType = SearchType;
            SetupListView();
        }

        /// <summary>
        /// Works like the single-value constructor, but keeps the first string in m_sPretextValue
        /// and uses the second as the starting search text.
        /// </summary>
        public SearchForm(string sSearchValue1, string sSearchValue2, WtObjectType SearchType)
        {
            InitializeComponent();
            m_sPretextValue = sSearchValue1;
            m_sSelectedValue = sSearchValue2;
            m_SearchType = SearchType;
            SetupListView();
        }

        /// <summary>
        /// Custom-field variant. The chained constructor has already built the columns for
        /// SearchType, and the values stored here are first read when Load calls LoadCustomValues,
        /// so assigning them after the chain is early enough. A null list makes
        /// m_CustomValues.Count throw inside LoadCustomValues; Load's catch then reports the error
        /// and closes the form.
        /// </summary>
        public SearchForm(string sSearchValue1, WtObjectType SearchType, string CustomField,
            List<WtCustomValue> lstCustomValues, bool AllowKeyIn)
            : this(sSearchValue1, SearchType)

        {
            Cursor.Current = Cursors.WaitCursor;
            m_CustomValues = lstCustomValues;
            m_CustomField = CustomField;
            m_AllowKeyIn = AllowKeyIn;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Behaves like the first constructor: it stores the starting text and type, then sets up
        /// the list.
        /// </summary>
        public SearchForm(string sSearchValue, WtObjectType SearchType,
            bool bFromAssetListForm)
        {
            InitializeComponent();
            m_sSelectedValue = sSearchValue;
            m_SearchType = SearchType;
            SetupListView();
        }

        /// <summary>
        /// Runs once from each constructor. It clears the columns, keeps lblNoRecords behind the
        /// list, applies rights through ShowToolButtons, then adds the columns for the search type.
        /// Widths use integer division of the list width, which is 224 in the designer. Location
        /// gives 112 and 102, and Site and CustomField give one column of 224. Recipient uses
        /// 224/7=32, so 128, 64 and 64 (256, wider than the list). Package gives 128 plus five
        /// columns of 64 (448), so the later columns are reached by scrolling sideways.
        /// </summary>
        private void SetupListView()
        {
            this.SearchListView.Columns.Clear();
            lblNoRecords.SendToBack();
            ClearTextButton.ResizeImageToFit = true;
            ShowToolButtons(m_SearchType);

            switch (m_SearchType)
            {
                case WtObjectType.Location:
                    {
                        columnHeader1 = new ColumnHeader();
                        columnHeader1.Text = FieldNamesCache.GetFieldName(Field.location);
                        columnHeader1.Width = SearchListView.Width / 2;
                        SearchListView.Columns.Add(columnHeader1);
                        columnHeader2 = new ColumnHeader();
                        columnHeader2.Text = FieldNamesCache.GetFieldName(Field.site);
                        columnHeader2.Width = SearchListView.Width / 2 - 10;
                        SearchListView.Columns.Add(columnHeader2);
                        break;
                    }
                case WtObjectType.Site:
                    {
                        columnHeader1 = new ColumnHeader();
                        this.SearchListView.Columns.Add(columnHeader1);
                        columnHeader1.Text = FieldNamesCache.GetFieldName(Field.site);
                        columnHeader1.Width = SearchListView.Width;
                        break;
                    }
                case WtObjectType.CustomField:
                    {
                        columnHeader1 = new ColumnHeader();
                        this.SearchListView.Columns.Add(columnHeader1);
                        columnHeader1.Text = FieldNamesCache.GetFieldName(Field.customFields);
                        columnHeader1.Width = SearchListView.Width;
                        break;
                    }
                case WtObjectType.Recipient:
                    {
                        columnHeader1 = new ColumnHeader();
                        columnHeader1.Text = FieldNamesCache.GetFieldName(Field.recipient);
                        columnHeader1.Width = SearchListView.Width / 7 * 4;
                        SearchListView.Columns.Add(columnHeader1);
                        columnHeader2 = new ColumnHeader();
                        columnHeader2.Text = FieldNamesCache.GetFieldName(Field.location);
                        columnHeader2.Width = SearchListView.Width / 7 * 2;
                        SearchListView.Columns.Add(columnHeader2);
                        columnHeader3 = new ColumnHeader();
                        columnHeader3.Text = FieldNamesCache.GetFieldName(Field.site);
                        columnHeader3.Width = SearchListView.Width / 7 * 2;
                        SearchListView.Columns.Add(columnHeader3);
                        break;
                    }
                case WtObjectType.Package:
                    {
                        // Packages are picked by check box rather than by selection, so only this
                        // type gets CheckBoxes and the ItemCheck handler that drives the toolbox
                        // buttons.
                        this.SearchListView.CheckBoxes = true;
                        this.SearchListView.ItemCheck += new ItemCheckEventHandler(SearchListView_ItemCheck);
                        columnHeader1 = new ColumnHeader();
                        columnHeader1.Text = FieldNamesCache.GetFieldName(Field.trackingNumber);
                        columnHeader1.Width = SearchListView.Width / 7 * 4;
                        SearchListView.Columns.Add(columnHeader1);
                        columnHeader2 = new ColumnHeader();
                        columnHeader2.Text = FieldNamesCache.GetFieldName(Field.status);
                        columnHeader2.Width = SearchListView.Width / 7 * 2;
                        SearchListView.Columns.Add(columnHeader2);
                        columnHeader3 = new ColumnHeader();
                        columnHeader3.Text = FieldNamesCache.GetFieldName(Field.recipient);
                        columnHeader3.Width = SearchListView.Width / 7 * 2;
                        SearchListView.Columns.Add(columnHeader3);
                        // columnHeader3 is reused for each remaining column. The list keeps every
                        // header that was added, and the field ends up referring to the Location
                        // column.
                        columnHeader3 = new ColumnHeader();
                        columnHeader3.Text = FieldNamesCache.GetFieldName(Field.route);
                        columnHeader3.Width = SearchListView.Width / 7 * 2;
                        SearchListView.Columns.Add(columnHeader3);
                        columnHeader3 = new ColumnHeader();
                        columnHeader3.Text = FieldNamesCache.GetFieldName(Field.site);
                        columnHeader3.Width = SearchListView.Width / 7 * 2;
                        SearchListView.Columns.Add(columnHeader3);
                        columnHeader3 = new ColumnHeader();
                        columnHeader3.Text = FieldNamesCache.GetFieldName(Field.location);
                        columnHeader3.Width = SearchListView.Width / 7 * 2;
                        SearchListView.Columns.Add(columnHeader3);
                        break;
                    }
            }
        }

        /// <summary>
        /// Sets which bottom buttons, toolbox buttons and menu entries exist for the search type
        /// and the logged-on user. The parameter hides the field of the same name.
        /// </summary>
        private void ShowToolButtons(WtObjectType m_SearchType)
        {
            switch (m_SearchType)
            {
                case WtObjectType.Site:
                case WtObjectType.Location:
                case WtObjectType.CustomField:
                    {
                        OKButton.Visible = true;
                        CancelButton.Visible = true;
                        NewButton.Visible = false;
                        plToolBox.Visible = false;
                        btnGeneralEdit.Visible = false;

                        break;
                    }

                case WtObjectType.Recipient:
                    {
                        OKButton.Visible = true;
                        CancelButton.Visible = true;

                        // New needs admin or new-recipient rights, and Edit needs admin or
                        // update-recipient rights. The toolbox stays hidden because recipients use
                        // the single-selection buttons.
                        if (WtPpcUtility.UserLoggedOn.CanAdmin || WtPpcUtility.UserLoggedOn.CanNewRecipient)
                        {
                            NewButton.Visible = true;
                        }
                        else
                        {
                            NewButton.Visible = false;
                        }

                        if (WtPpcUtility.UserLoggedOn.CanAdmin || WtPpcUtility.UserLoggedOn.CanUpdateRecipient)
                        {
                            btnGeneralEdit.Visible = true;
                        }
                        else
                        {
                            btnGeneralEdit.Visible = false;
                        }
                        plToolBox.Visible = false;

                        break;
                    }

                case WtObjectType.Package:
                    {
                        // Packages are handled through the toolbox, so OK is hidden and Cancel
                        // remains as the way to leave the form.
                        OKButton.Visible = false;
                        CancelButton.Visible = true;
                        NewButton.Visible = false;
                        btnGeneralEdit.Visible = false;
                        plToolBox.Visible = true;

                        // nWidth is one button slot: the button width plus the gap to the next
                        // button. With the designer values that is 24 + (29 - 24) = 29.
                        int nWidth = btnEdit.Width;
                        nWidth = nWidth + (btnDetail.Left - btnEdit.Right);

                        // Each missing right hides its button, removes its menu entry and moves
                        // every button to its right one slot left, so no gap is left. For example,
                        // without receive rights Detail moves from 29 to 0, Enroute from 58 to 29,
                        // Hold from 87 to 58 and Deliver from 116 to 87. If enroute rights are
                        // also missing, Hold moves on to 29 and Deliver to 58. Detail has no
                        // rights check and stays visible.
                        if (!WtPpcUtility.UserLoggedOn.CanReceive)
                        {
                            btnEdit.Visible = false;
                            btnDetail.Left = btnDetail.Left - nWidth;
                            btnEnroute.Left = btnEnroute.Left - nWidth;
                            btnHold.Left = btnHold.Left - nWidth;
                            btnDeliver.Left = btnDeliver.Left - nWidth;
                            contextMenu1.MenuItems.Remove(mnuEdit);
                        }

                        if (!WtPpcUtility.UserLoggedOn.CanEnroute)
                        {
                            btnEnroute.Visible = false;
                            btnHold.Left = btnHold.Left - nWidth;
                            btnDeliver.Left = btnDeliver.Left - nWidth;
                            contextMenu1.MenuItems.Remove(mnuEnroute);
                        }

                        if (!WtPpcUtility.UserLoggedOn.CanHold)
                        {
                            btnHold.Visible = false;
                            btnDeliver.Left = btnDeliver.Left - nWidth;
                            contextMenu1.MenuItems.Remove(mnuHold);
                        }

                        // Deliver is the rightmost button, so hiding it moves nothing.
                        if (!WtPpcUtility.UserLoggedOn.CanDeliver)
                        {
                            btnDeliver.Visible = false;
                            contextMenu1.MenuItems.Remove(mnuDeliver);
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Registers FindEdit as the only entry in the base form's ControlList, enabled and not
        /// pinned; Load then passes index 0, this entry, to Set_gnCurrentControl. Clearing the list
        /// first keeps a repeated call from adding a second copy.
        /// </summary>
        private void InitializeControlArray()
        {
            ControlList.Clear();

            WtControl wtControl = new WtControl();
            wtControl.ControlObj = (Control)this.FindEdit;
            wtControl.CtlEnabled = true;
            wtControl.CtlPinned = false;
            this.ControlList.Add(wtControl);
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Finishes setup when the form loads. It applies scaling, tooltips from WtLanguageStrings,
        /// the title and per-type extras, then puts in the starting text and, for most types,
        /// searches at once so the list is filled on arrival. Any exception is reported and closes
        /// the form, and the finally block restores the cursor in both cases.
        /// </summary>
        private void SearchForm_Load(object sender, EventArgs e)
        {
            try
            {
                PelmeviaLogger.Log(WtLogLevel.Details, "Loading Search form: " + m_SearchType.ToString());
                Cursor.Current = Cursors.WaitCursor;
                WtMobileUtility.InitializeAutoScaleSettings(this);
                RemoveMenuIfCe();
                InitializeControlArray();
                this.FindButton.ToolTip = WtLanguageStrings.FIND_BUTTON;
                this.OKButton.ToolTip = WtLanguageStrings.OK_BUTTON;
                this.CancelButton.ToolTip = WtLanguageStrings.CANCEL_BUTTON;
                this.NewButton.ToolTip = WtLanguageStrings.NEW_BUTTON;
                this.plToolBox.BackColor = this.BackColor;
                // Stretches the toolbox to the form width less 10 after the scaling call, so the
                // button strip spans the bottom edge.
                this.plToolBox.Width = this.Width - 10;

                // With no selection required, the form works as a browse view: OK and New go away
                // and Cancel reads Close.
                if (!MustHaveSelection)
                {
                    this.OKButton.Visible = false;
                    this.CancelButton.Text = WtLanguageStrings.CLOSE_BUTTON;
                    this.FindEdit.Text = "";
                    this.NewButton.Visible = false;
                }

                switch (m_SearchType)
                {
                    case WtObjectType.Location:
                        {
                            this.Text = FieldNamesCache.GetFieldName(Field.location) + " Search";
                            break;
                        }

                    case WtObjectType.Site:
                        {
                            this.Text = FieldNamesCache.GetFieldName(Field.site) + " Search";
                            break;
                        }

                    case WtObjectType.CustomField:
                        {
                            this.Text = FieldNamesCache.GetFieldName(Field.customFields) + " Search";
                            // Custom-field searches fill the list here from the preset values
                            // instead of running a query.
                            LoadCustomValues();
                            break;
                        }

                    case WtObjectType.Recipient:
                        {
                            this.Text = FieldNamesCache.GetFieldName(Field.recipient) + " Search";
                            // Recipient New and Edit visibility is set here from the specific
                            // new-recipient and update-recipient rights.
                            NewButton.Visible = WtPpcUtility.UserLoggedOn.CanNewRecipient;
                            btnGeneralEdit.Visible = WtPpcUtility.UserLoggedOn.CanUpdateRecipient;
                            break;
                        }

                    case WtObjectType.Package:
                        {
                            this.Text = FieldNamesCache.GetFieldName(Field.package) + " Search";
                            this.CancelButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
                            // Only package searches get the row menu; the other lists have none.
                            this.SearchListView.ContextMenu = contextMenu1;
                            break;
                        }
                }

                this.FindEdit.Text = SelectedValue;

                // Edit-search mode starts with an empty box. Otherwise the starting text goes into
                // the box and, except for custom fields, is searched at once.
                if (IsSearchingForEdit)
                {
                    this.FindEdit.Text = "";
                }
                else
                {
                    this.FindEdit.Text = this.SelectedValue;
                    // FindButton_Click has no CustomField case and would only empty the list that
                    // LoadCustomValues filled, so Find is disabled for custom fields.
                    if (m_SearchType != WtObjectType.CustomField)
                    {
                        this.FindButton.Enabled = true;
                        // Runs the first search with the starting text, which may be empty; the
                        // loaders pass the trimmed text to the rules classes unchanged.
                        FindButton_Click(sender, e);
                    }
                    else
                    {
                        this.FindButton.Enabled = false;
                    }
                    // Selecting the whole starting text lets the first typed character replace it.
                    if (this.FindEdit.Text.Length > 0)
                    {
                        this.FindEdit.SelectionStart = 0;
                        this.FindEdit.SelectionLength = this.FindEdit.Text.Length;
                    }
                }
                // Sets the base form's current control to index 0, the FindEdit entry, and gives
                // FindEdit focus, so typing or Enter goes straight to the search.
                Set_gnCurrentControl(0);
                this.FindEdit.Focus();
            }
            catch (Exception exc)
            {
                // Only the exception message is shown. The form then closes, so a failed setup
                // does not stay on screen.
                WtMobileUtility.HandleException(exc.Message, WtLanguageStrings.PACKAGETRACKER_PPC_ERROR_TITLE);
                this.Close();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Lists the preset values in their given order, one row per entry with a non-empty
        /// CustomField, and selects each row whose Value equals the starting text. Rows get no Tag,
        /// so OK reports SelectedId -1 for them. bFoundValues is true whenever the preset list has
        /// entries, even if every entry was skipped.
        /// </summary>
        private void LoadCustomValues()
        {
            this.SearchListView.Items.Clear();
            bool bFoundValues = false;

            if (m_CustomValues.Count > 0)
            {
                bFoundValues = true;
                foreach (WtCustomValue v in m_CustomValues)
                {
                    if (!string.IsNullOrEmpty(v.CustomField))
                    {
                        ListViewItem lvi = new ListViewItem(v.Value);
                        this.SearchListView.Items.Add(lvi);
                        if (v.Value == m_sSelectedValue)
                        {
                            this.SearchListView.Items[this.SearchListView.Items.Count - 1].Selected = true;
                        }
                    }
                }
            }

            if (m_AllowKeyIn)
            {
                List<string> lCurrentItems = new List<string>();
                List<string> lItemsToAdd = new List<string>();

                if (lCurrentItems.Count > 0)
                {
                    lItemsToAdd = (from c in lCurrentItems where !String.IsNullOrEmpty(c) && c.Trim() != string.Empty orderby c select c).Distinct().ToList();

                    if (m_CustomValues.Count > 0)
                    {
                        var v = from c in m_CustomValues select c.Value;
                        var vv = v.ToList();
                        lItemsToAdd = lItemsToAdd.Except(vv).ToList();
                    }

                    if (lItemsToAdd.Count > 0)
                    {
                        if (m_CustomField.StartsWith("usrdefnumber"))
                        {
                            lItemsToAdd = (from x in lItemsToAdd select decimal.Parse(x) into s
                                       where s != 0 orderby s select s.ToString("G")).ToList();
                        }

                        ListViewItem lvi = new ListViewItem();
                        if (bFoundValues == true)
                        {
                            lvi = new ListViewItem(LINE_SEPERATOR);
                            this.SearchListView.Items.Add(lvi);
                        }

                        foreach (string s in lItemsToAdd)
                        {
                            lvi = new ListViewItem(s);
                            SearchListView.Items.Add(lvi);
                            if (s == m_sSelectedValue)
                            {
                                this.SearchListView.Items[this.SearchListView.Items.Count - 1].Selected = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts each search from a clean state. It empties the list, hides the no-records label
        /// and runs SetupButtons, which with nothing listed disables OK and edit, or every toolbox
        /// button for packages. The loader for the type then refills the list and shows the label
        /// again if nothing came back.
        /// </summary>
        private void FindButton_Click(object sender, EventArgs e)
        {
            SearchListView.Items.Clear();
            lblNoRecords.SendToBack();
            SetupButtons();

            switch (m_SearchType)
            {
                case WtObjectType.Location:
                    {
                        LoadLocationInfo();
                        break;
                    }

                case WtObjectType.Site:
                    {
                        LoadSiteInfo();
                        break;
                    }

                case WtObjectType.Package:
                    {
                        LoadPackageList();
                        break;
                    }

                case WtObjectType.Recipient:
                    {
                        LoadRecipientInfo();
                        break;
                    }
            }
        }

        /// <summary>
        /// Lets a caller hand in or read a SqlCeTransaction; the form itself only stores it.
        /// </summary>
        public SqlCeTransaction SqlTransaction
        {
            get { return m_sqlTransaction; }
            set { this.m_sqlTransaction = value; }
        }

        /// <summary>
        /// Only recipient searches create records here. The right is checked again, then the
        /// new-recipient dialog runs modally, and the search runs again whatever the dialog
        /// returned, so a new matching recipient appears in the list.
        /// </summary>
        private void NewButton_Click(object sender, EventArgs e)
        {
            switch (m_SearchType)
            {
                case WtObjectType.Recipient:
                    {
                        if (WtPpcUtility.UserLoggedOn.CanNewRecipient)
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            Cursor.Show();
                            Recipient m = new Recipient();
                            m.ShowDialog();
                            FindButton_Click(null, null);
                        }
                        break;
                    }
            }
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            ClickCancelButton();
        }

        /// <summary>
        /// Shared exit for Cancel and FinishAndCloseNow. The caller sees DialogResult.Cancel, and
        /// SelectedValue keeps whatever it last held.
        /// </summary>
        protected override void ClickCancelButton()
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Lets outside code close the form the same way as the Cancel button.
        /// </summary>
        public override void FinishAndCloseNow()
        {
            this.ClickCancelButton();
        }

        /// <summary>
        /// Whether OK requires exactly one row. Load reads it, so the caller must set it before the
        /// form loads.
        /// </summary>
        public bool MustHaveSelection
        {
            get { return m_bMustHaveSelection; }
            set { m_bMustHaveSelection = value; }
        }

        /// <summary>
        /// Accepts a pick only when exactly one row is selected. The row's Text and Tag are copied
        /// out first, and the divider is then refused. For non-package types the result is OK and
        /// the form closes, or it stays open with an emptied list in edit-search mode. Package rows
        /// get no result and the form stays open; package actions go through the toolbox.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            if (this.SearchListView.SelectedIndices.Count == 1)
            {
                ListViewItem lvi = this.SearchListView.Items[this.SearchListView.SelectedIndices[0]];
                this.SelectedValue = lvi.Text;
                // Tag is unboxed as an int. Rows without a Tag (site, custom field and separator
                // rows) give -1.
                this.SelectedId = lvi.Tag != null ? (int)lvi.Tag : -1;

                // check for line
                if (this.SelectedValue == LINE_SEPERATOR)
                {
                    this.SelectedValue = string.Empty;
                    return;
                }
                else if (this.m_SearchType != WtObjectType.Package)
                {
                    this.DialogResult = DialogResult.OK;
                    if (this.IsSearchingForEdit)
                    {
                        this.SearchListView.Items.Clear();
                    }
                    else
                    {
                        this.Close();
                    }
                }
            }
            else
            {
                // No row or several rows are selected: a warning appears only when a selection is
                // required.
                if (this.MustHaveSelection)
                {
                    WtMobileUtility.HandleException(WtLanguageStrings.PACKAGETRACKER_PPC_SELECT_ONE_RECORD, WtLanguageStrings.PACKAGETRACKER_PPC_SEARCH_TITLE);
                }
            }
        }

        /// <summary>
        /// Activation takes two taps (ItemActivation.TwoClick) and counts as pressing OK, even for
        /// packages, where OK is hidden.
        /// </summary>
        private void SearchListView_ItemActivate(object sender, EventArgs e)
        {
            this.OKButton_Click(sender, e);
        }

        /// <summary>
        /// For packages, a tap that leaves one row selected flips that row's check box, which
        /// raises ItemCheck and updates the toolbox. For other types the buttons follow the focused
        /// row through SetupButtons.
        /// </summary>
        private void SearchListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_SearchType == WtObjectType.Package)
            {
                if (this.SearchListView.SelectedIndices.Count == 1)
                {
                    ListViewItem lvi = this.SearchListView.Items[this.SearchListView.SelectedIndices[0]];
                    lvi.Checked = !lvi.Checked;
                }
            }
            else
            {
                this.SetupButtons();
            }
        }

        /// <summary>
        /// ItemCheck fires before the row's Checked value changes, so the changing row is counted
        /// from e.NewValue and the others from Checked. Counting stops at 2 because the toolbox
        /// only tells apart none, one and several. For example, with A already checked and B being
        /// checked, A gives 1, B gives 2 and the loop stops. Errors are only logged.
        /// </summary>
        private void SearchListView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                if (m_SearchType == WtObjectType.Package)
                {
                    int nItemsChecked = 0;
                    for (int x = 0; x < SearchListView.Items.Count; x++)
                    {
                        if (x == e.Index)
                        {
                            if (e.NewValue == CheckState.Checked)
                            {
                                nItemsChecked++;
                            }
                        }
                        else if (SearchListView.Items[x].Checked)
                        {
                            nItemsChecked++;
                        }

                        if (nItemsChecked >= 2)
                        {
                            break;
                        }
                    }

                    SetupButtonsForPackageList(nItemsChecked);
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Fatal, "SearchForm.SearchListView_ItemCheck(): " + ex.ToString());
            }
        }

        // order: Edit, Detail, Enroute, Hold, Deliver
        private void SetupButtonsForPackageList(int nItemsChecked)
        {
            // One checked package enables all five actions. Several enable only the status
            // changes, which OpenTransactionForm applies to every checked row, while Edit and
            // Detail work on a single package. None disables all five. Only Enabled is set;
            // buttons hidden for missing rights stay hidden.
            if (nItemsChecked == 1)
            {
                btnEdit.Enabled = true;
                btnDetail.Enabled = true;
                btnEnroute.Enabled = true;
                btnHold.Enabled = true;
                btnDeliver.Enabled = true;
            }
            else if (nItemsChecked > 1)
            {
                btnEdit.Enabled = false;
                btnDetail.Enabled = false;
                btnEnroute.Enabled = true;
                btnHold.Enabled = true;
                btnDeliver.Enabled = true;
            }
            else
            {
                btnEdit.Enabled = false;
                btnDetail.Enabled = false;
                btnEnroute.Enabled = false;
                btnHold.Enabled = false;
                btnDeliver.Enabled = false;
            }
        }

        /// <summary>
        /// Non-package types follow the focused row, not the selection. No focused row, or the
        /// divider, disables OK, btnEdit and btnGeneralEdit; any other row enables them. Package
        /// lists are reset to the no-checks state. Failures are logged and otherwise ignored.
        /// </summary>
        private void SetupButtons()
        {
            try
            {
                if (m_SearchType != WtObjectType.Package)
                {
                    ListViewItem lvi = this.SearchListView.FocusedItem;
                    if (lvi != null)
                    {
                        if (lvi.Text == LINE_SEPERATOR)
                        {
                            this.OKButton.Enabled = false;
                            this.btnEdit.Enabled = false;
                            this.btnGeneralEdit.Enabled = false;
                            this.OKButton.Enabled = false;
                        }
                        else
                        {
                            this.OKButton.Enabled = true;
                            this.btnEdit.Enabled = true;
                            this.btnGeneralEdit.Enabled = true;
                            this.OKButton.Enabled = true;
                        }
                    }
                    else
                    {
                        this.OKButton.Enabled = false;
                        this.btnEdit.Enabled = false;
                        this.btnGeneralEdit.Enabled = false;
                        this.OKButton.Enabled = false;
                    }
                }
                else
                {
                    SetupButtonsForPackageList(0);
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Fatal, "SearchForm.SetupButtons(): " + ex.ToString());
            }
        }

        /// <summary>
        /// Returns true at the first checked row; non-package searches always give false.
        /// </summary>
        private bool AreAnyItemsChecked()
        {
            bool boItemsChecked = false;

            if (m_SearchType == WtObjectType.Package)
            {
                for (int x = 0; x < SearchListView.Items.Count; x++)
                {
                    if (SearchListView.Items[x].Checked)
                    {
                        boItemsChecked = true;
                        break;
                    }
                }
            }

            return boItemsChecked;
        }

        /// <summary>
        /// Emptying the box fires FindEdit_TextChanged, which hides this button. The list keeps its
        /// last results until the next search.
        /// </summary>
        private void ClearTextButton_Click(object sender, EventArgs e)
        {
            this.FindEdit.Text = "";
            this.FindEdit.Focus();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Queries recipients of the user's company with the trimmed text. Above 500 rows the user
        /// may decline; then nothing is shown and CheckNoRecords brings up the no-records label.
        /// Each row shows the full name, then the code and site name under the Location and Site
        /// headers. On error the message is shown under the form title, and any rows already added
        /// stay in the list.
        /// </summary>
        private void LoadRecipientInfo()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ListViewItem lvItem;
                WtRecipientRules rules = new WtRecipientRules(WtPpcUtility.UserLoggedOn.CompanyID);
                DataTable dataTable = rules.SearchRecipient(PreprocessFindText(FindEdit.Text));
                
                if (dataTable.Rows.Count > 0)
                {
                    bool boShowData = true;
                    // Above 500 rows the user is asked before anything is shown; answering Yes
                    // shows every row.
                    if (dataTable.Rows.Count > 500)
                    {
                        if (WtMobileUtility.YesNoMessageBox(WtLanguageStrings.PACKAGETRACKER_PPC_SEARCH_OVER_500, WtLanguageStrings.PACKAGETRACKER_PPC_SEARCH_TITLE) == DialogResult.No)
                        {
                            boShowData = false;
                        }
                    }

                    if (boShowData)
                    {
                        foreach (DataRow dr in dataTable.Rows)
                        {
                            lvItem = new ListViewItem();
                            // Parsing the text form of recipient_id keeps the Tag an int whatever
                            // numeric type the column holds. OKButton_Click and the edit paths
                            // read it back as an int.
                            lvItem.Tag = int.Parse(dr["recipient_id"].ToString());
                            lvItem.Text = dr["full_name"].ToString();
                            lvItem.SubItems.Add(dr["code"].ToString());
                            lvItem.SubItems.Add(dr["site_name"].ToString());
                            SearchListView.Items.Add(lvItem);
                        }
                    }
                }
                CheckNoRecords();
            }
            catch (Exception exc)
            {
                WtMobileUtility.HandleException(exc.Message, this.Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Resets the toolbox to no checks before querying, because the previous rows and their
        /// checks are gone. Packages come back as objects, filtered by OnlyRecentlyReceived. They
        /// fill the six columns in header order: tracking number, status, recipient, route, site
        /// and location. The same 500-row question and error handling as in the other loaders
        /// apply.
        /// </summary>
        private void LoadPackageList()
        {
            SetupButtonsForPackageList(0);

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ListViewItem lvItem;
                WtPackageRules rules = new WtPackageRules(WtPpcUtility.UserLoggedOn.CompanyID);
                
                List<Package> packageList = rules.SearchPackages(PreprocessFindText(FindEdit.Text), OnlyRecentlyReceived);

                if (packageList.Count > 0)
                {
                    bool boShowData = true;
                    if (packageList.Count > 500)
                    {
                        if (WtMobileUtility.YesNoMessageBox(WtLanguageStrings.PACKAGETRACKER_PPC_SEARCH_OVER_500, WtLanguageStrings.PACKAGETRACKER_PPC_SEARCH_TITLE) == DialogResult.No)
                        {
                            boShowData = false;
                        }
                    }

                    if (boShowData)
                    {
                        foreach (Package p in packageList)
                        {
                            lvItem = new ListViewItem();
                            // The Tag must hold an int, because Detail, Edit and
                            // OpenTransactionForm read it back with an (int) cast.
                            lvItem.Tag = p.PackageId;
                            lvItem.Text = p.TrackNumber;
                            lvItem.SubItems.Add(p.PackageStatus);
                            lvItem.SubItems.Add(p.FullName);
                            lvItem.SubItems.Add(p.Route);
                            lvItem.SubItems.Add(p.Site);
                            lvItem.SubItems.Add(p.Location);
                            SearchListView.Items.Add(lvItem);
                        }
                    }
                }
                CheckNoRecords();
            }
            catch (Exception exc)
            {
                WtMobileUtility.HandleException(exc.Message, this.Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Queries locations of the user's company. Each row shows the location code with its site
        /// name and keeps location_id in the Tag. The direct (int) unbox needs the column to hold
        /// an int; any other type throws InvalidCastException, which the catch reports.
        /// </summary>
        private void LoadLocationInfo()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ListViewItem lvItem;
                WtLocationRules rules = new WtLocationRules(WtPpcUtility.UserLoggedOn.CompanyID);

                DataTable dataTable = rules.SearchLocation(PreprocessFindText(FindEdit.Text));
                if (dataTable.Rows.Count > 0)
                {
                    bool boShowData = true;
                    if (dataTable.Rows.Count > 500)
                    {
                        if (WtMobileUtility.YesNoMessageBox(WtLanguageStrings.PACKAGETRACKER_PPC_SEARCH_OVER_500, WtLanguageStrings.PACKAGETRACKER_PPC_SEARCH_TITLE) == DialogResult.No)
                        {
                            boShowData = false;
                        }
                    }

                    if (boShowData)
                    {
                        foreach (DataRow dr in dataTable.Rows)
                        {
                            lvItem = new ListViewItem();
                            lvItem.Tag = (int)dr["location_id"];
                            lvItem.Text = dr["code"].ToString();
                            lvItem.SubItems.Add(dr["site_name"].ToString());
                            SearchListView.Items.Add(lvItem);
                        }
                    }
                }
                CheckNoRecords();
            }
            catch (Exception exc)
            {
                WtMobileUtility.HandleException(exc.Message, this.Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Site searches go through WtLocationRules.SearchSite and show only site_name. Rows get no
        /// Tag, so picking a site returns its name with SelectedId -1.
        /// </summary>
        private void LoadSiteInfo()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ListViewItem lvItem;
                
                WtLocationRules rules = new WtLocationRules(WtPpcUtility.UserLoggedOn.CompanyID);

                DataTable dataTable = rules.SearchSite(PreprocessFindText(FindEdit.Text));

                if (dataTable.Rows.Count > 0)
                {
                    bool boShowData = true;
                    if (dataTable.Rows.Count > 500)
                    {
                        if (WtMobileUtility.YesNoMessageBox(WtLanguageStrings.PACKAGETRACKER_PPC_SEARCH_OVER_500, WtLanguageStrings.PACKAGETRACKER_PPC_SEARCH_TITLE) == DialogResult.No)
                        {
                            boShowData = false;
                        }
                    }

                    if (boShowData)
                    {
                        foreach (DataRow dr in dataTable.Rows)
                        {
                            lvItem = new ListViewItem();
                            lvItem.Text = dr["site_name"].ToString();
                            SearchListView.Items.Add(lvItem);
                        }
                    }
                }
                CheckNoRecords();
            }
            catch (Exception exc)
            {
                WtMobileUtility.HandleException(exc.Message, this.Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Trims the box text and passes it through WtSqlBase.FixQuotes before it reaches any rules
        /// class; every loader searches with this result.
        /// </summary>
        private string PreprocessFindText(string s)
        {
            s = DataAccess.SqlCe.WtSqlBase.FixQuotes(s.Trim());
            return s;
        }


        /// <summary>
        /// When a new search item is added please update the item code below
        /// </summary>
        private enum SearchItemType
        {
            All = 0,
            ItemNumber = 1,
            AlternateItemNumber = 2,
            Description = 3,
            SerialNumber = 4
        }

        public int ItemSearchType
        {
            get { return m_ItemSearchType; }
            set { this.m_ItemSearchType = value; }
        }
        private int m_ItemSearchType = (int)SearchItemType.ItemNumber;

        private void comboBoxSearchItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            SaveDefaultItemSearchType();
            FindEdit.Focus();
            FindEdit.SelectAll();
        }

        /// <summary>
        /// Enter pressed while FindEdit has focus runs the search. Every other key, and Enter
        /// elsewhere, goes to the base ProcessKeyPress.
        /// </summary>
        public void ProcessKeyPress_Search(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' && FindEdit.Focused)
            {
                this.FindButton_Click(sender, e);
            }
            else
            {
                ProcessKeyPress(sender, e);
            }
        }

        /// <summary>
        /// Shows the clear button once the box has text and hides it again when the box is empty.
        /// </summary>
        private void FindEdit_TextChanged(object sender, EventArgs e)
        {
            if (!ClearTextButton.Visible && this.FindEdit.Text.Length > 0)
            {
                ClearTextButton.Visible = true;
            }
            else if (this.FindEdit.Text.Length == 0)
            {
                ClearTextButton.Visible = false;
            }
        }

        private int GetDefaultItemSearchType()
        {
            int defaultValue = -1;
            try
            {
                PelmeviaRegistry.RootKey RootKey = PelmeviaRegistry.RootNameToValue("HKEY_LOCAL_MACHINE");
                int hReg = PelmeviaRegistry.OpenKey(RootKey, "\\SOFTWARE\\Apps\\Pelmevia PackageTrackerMobile");
                if (hReg != 0)
                {
                    int nValue = PelmeviaRegistry.QueryValueInteger(hReg, "SearchItemType");
                    switch (nValue)
                    {
                        case (int)SearchItemType.ItemNumber:
                            defaultValue = (int)SearchItemType.ItemNumber;
                            break;
                        case (int)SearchItemType.AlternateItemNumber:
                            defaultValue = (int)SearchItemType.AlternateItemNumber;
                            break;
                        case (int)SearchItemType.Description:
                            defaultValue = (int)SearchItemType.Description;
                            break;
                        case (int)SearchItemType.SerialNumber:
                            defaultValue = (int)SearchItemType.SerialNumber;
                            break;
                        default:
                            defaultValue = (int)SearchItemType.All;
                            break;
                    }
                }
                else
                {
                    defaultValue = (int)SearchItemType.All;
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Fatal, "SearchForm.GetDefaultItemSearchType: " + ex.ToString());
                defaultValue = (int)SearchItemType.All;
            }
            return defaultValue;
        }

        private void SaveDefaultItemSearchType()
        {
            if (PresetSearchToAll && m_ItemSearchType == (int)SearchItemType.All)
            {
                return;
            }

            try
            {
                PelmeviaRegistry.RootKey RootKey = PelmeviaRegistry.RootNameToValue("HKEY_LOCAL_MACHINE");
                int hReg = PelmeviaRegistry.OpenKey(RootKey, "\\SOFTWARE\\Apps\\Pelmevia PackageTrackerMobile");
                if (hReg != 0)
                {
                    PelmeviaRegistry.SetValue(hReg, "SearchItemType", m_ItemSearchType);
                }
                else
                {
                    PelmeviaRegistry.KeyDisposition RegResult = PelmeviaRegistry.KeyDisposition.CreatedNewKey;
                    PelmeviaRegistry.CreateKey(RootKey, "\\SOFTWARE\\Apps\\Pelmevia PackageTrackerMobile", string.Empty, out RegResult);
                    hReg = PelmeviaRegistry.OpenKey(RootKey, "\\SOFTWARE\\Apps\\Pelmevia PackageTrackerMobile");
                    if (hReg != 0)
                    {
                        PelmeviaRegistry.SetValue(hReg, "SearchItemType", m_ItemSearchType);
                    }
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Fatal, "SearchForm.SaveDefaultItemSearchType: " + ex.ToString());
            }
        }

        /// <summary>
        /// Only brings the label forward. FindButton_Click sends it back at the start of each
        /// search, so the label always matches the latest search.
        /// </summary>
        private void CheckNoRecords()
        {
            if (SearchListView.Items.Count == 0)
            {
                lblNoRecords.BringToFront();
            }
        }

        /// <summary>
        /// Backing field for the public SqlTransaction property.
        /// </summary>
        SqlCeTransaction m_sqlTransaction;
        #endregion

        #region Package Button

        /// <summary>
        /// Opens the first checked package in list order in the detail dialog. Detail is enabled
        /// only when exactly one row is checked. An OK result from the dialog re-runs the search so
        /// any changes show. Errors are logged and shown to the user.
        /// </summary>
        private void btnDetail_Click(object sender, EventArgs e)
        {
            try
            {
                ListViewItem lvi = null;
                for (int x = 0; x < SearchListView.Items.Count; x++)
                {
                    if (SearchListView.Items[x].Checked)
                    {
                        lvi = SearchListView.Items[x];
                        break;
                    }
                }

                if (lvi != null)
                {
                    this.SelectedValue = lvi.Text;
                    this.SelectedId = (int)lvi.Tag;

                    if (this.SelectedValue == LINE_SEPERATOR)
                    {
                        this.SelectedValue = string.Empty;
                        return;
                    }

                    PackageDetail pd = new PackageDetail(this.SelectedId);
                    DialogResult cvResult = pd.ShowDialog();
                    if (cvResult == DialogResult.OK)
                    {
                        this.FindButton_Click(null, null);
                    }
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Fatal, "SearchForm.btnDetail_Click(): " + ex.ToString());
                WtMobileUtility.ShowMessageBox("Error: " + ex.Message, WtLanguageStrings.PACKAGETRACKER_MOBILE_ERROR_TITLE);
            }
        }

        /// <summary>
        /// Opens the Receive dialog for the first checked package, re-runs the search if it returns
        /// OK, then disposes the dialog. Errors are logged and shown to the user.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                ListViewItem lvi = null;
                for (int x = 0; x < SearchListView.Items.Count; x++)
                {
                    if (SearchListView.Items[x].Checked)
                    {
                        lvi = SearchListView.Items[x];
                        break;
                    }
                }

                if (lvi != null)
                {
                    this.SelectedValue = lvi.Text;
                    if (this.SelectedValue == LINE_SEPERATOR)
                    {
                        this.SelectedValue = string.Empty;
                        return;
                    }

                    this.SelectedId = (int)lvi.Tag;

                    Cursor.Current = Cursors.WaitCursor;
                    Cursor.Show();
                    Receive m = new Receive(this.SelectedId);
                    DialogResult cvResult = m.ShowDialog();
                    if (cvResult == DialogResult.OK)
                    {
                        this.FindButton_Click(null, null);
                    }
                    m.Dispose();
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Fatal, "SearchForm.btnEdit_Click(): " + ex.ToString());
                WtMobileUtility.ShowMessageBox("Error: " + ex.Message, WtLanguageStrings.PACKAGETRACKER_MOBILE_ERROR_TITLE);
            }
        }

        /// <summary>
        /// Recipient-only: edits the first selected row in the Recipient dialog and refreshes the
        /// search on OK. Recipient rows always carry a parsed int Tag, so the (int) cast holds for
        /// them.
        /// </summary>
        private void btnGeneralEdit_Click(object sender, EventArgs e)
        {
            if (this.m_SearchType == WtObjectType.Recipient)
            {
                // Nothing happens when no row is selected, even if a row still has focus.
                if (this.SearchListView.SelectedIndices.Count == 0)
                {
                    return;
                }
                ListViewItem lvi = this.SearchListView.Items[this.SearchListView.SelectedIndices[0]];
                this.SelectedValue = lvi.Text;
                if (this.SelectedValue == LINE_SEPERATOR)
                {
                    this.SelectedValue = string.Empty;
                    return;
                }
                this.SelectedId = (int)lvi.Tag;

                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();
                Recipient m = new Recipient(this.SelectedId);
                DialogResult cvResult =  m.ShowDialog();
                if (cvResult == DialogResult.OK)
                {
                    this.FindButton_Click(null, null);
                }
                m.Dispose();
            }
        }

        /// <summary>
        /// Each status button passes its own PackageStatus to OpenTransactionForm, which gathers
        /// the rows and shows the transaction dialog.
        /// </summary>
        private void btnDeliver_Click(object sender, EventArgs e)
        {
            OpenTransactionForm(PackageStatus.Deliver);
        }

        private void btnEnroute_Click(object sender, EventArgs e)
        {
            OpenTransactionForm(PackageStatus.Enroute);
        }

        private void btnHold_Click(object sender, EventArgs e)
        {
            OpenTransactionForm(PackageStatus.Hold);
        }

        /// <summary>
        /// Builds the id-and-name list for a status change. Package searches take every checked row
        /// in list order and set SelectedValue and SelectedId from the first one. Other types take
        /// the single selected row unless it is the divider. An empty list ends here. Otherwise the
        /// transaction dialog runs modally, and the search re-runs only when the dialog reports a
        /// completed transaction and no license check is pending. Errors are logged and shown.
        /// </summary>
        private void OpenTransactionForm(PackageStatus transType)
        {
            try
            {
                List<WtDualObject> list = new List<WtDualObject>();

                if (m_SearchType == WtObjectType.Package)
                {
                    if (AreAnyItemsChecked())
                    {
                        // The query is lazy, so Count, First and the loop each walk the list items
                        // again; the items do not change between these calls.
                        var checkedItems = from lvi in SearchListView.Items.OfType<ListViewItem>() where lvi.Checked == true select lvi;

                        if (checkedItems != null && checkedItems.Count() > 0)
                        {
                            ListViewItem first = checkedItems.First<ListViewItem>();
                            this.SelectedValue = first.Text;
                            this.SelectedId = (int)first.Tag;

                            // For example, with the first and third of four rows checked, the
                            // dialog gets those two entries in that order, and SelectedId is the
                            // first row's Tag.
                            foreach (ListViewItem lvi in checkedItems)
                            {
                                list.Add(new WtDualObject() { Id = (int)lvi.Tag, Name = lvi.Text });
                            }
                        }
                    }
                    else
                    {
                        // Shown when no row is checked; no dialog opens.
                        MessageBox.Show(WtLanguageStrings.SEARCH_FORM_PLEASE_SELECT_ITEM, WtLanguageStrings.PACKAGETRACKER_MOBILE_MAIN_TITLE);
                    }
                }
                else
                {
                    if (this.SearchListView.SelectedIndices.Count == 1)
                    {
                        ListViewItem lvi = this.SearchListView.Items[this.SearchListView.SelectedIndices[0]];
                        this.SelectedValue = lvi.Text;
                        if (this.SelectedValue == LINE_SEPERATOR)
                        {
                            this.SelectedValue = string.Empty;
                            return;
                        }
                        this.SelectedId = (int)lvi.Tag;
                        WtDualObject dobj = new WtDualObject(this.SelectedId, this.SelectedValue);
                        list.Add(dobj);
                    }
                }

                if (list.Count > 0)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    Cursor.Show();

                    TransactionBaseForm tf = new TransactionBaseForm(transType, list);
                    tf.ShowDialog();
                    // A pending license check skips the refresh; the dialog is disposed whether or
                    // not the search runs again.
                    if (tf.TransactionHasBeenDone && !WtPpcUtility.NeedToValidateUserLicense)
                    {
                        this.FindButton_Click(null, null);
                    }

                    tf.Dispose();
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Fatal, "SearchForm.OpenTransactionForm(): " + ex.ToString());
                MessageBox.Show("Error: " + ex.Message, WtLanguageStrings.PACKAGETRACKER_MOBILE_ERROR_TITLE);
            }
        }

        /// <summary>
        /// Context-menu entries reuse the toolbox handlers with null arguments, which those
        /// handlers do not read.
        /// </summary>
        private void mnuDetail_Click(object sender, EventArgs e)
        {
            this.btnDetail_Click(null, null);
        }

        private void mnuEdit_Click(object sender, EventArgs e)
        {
            this.btnEdit_Click(null, null);
        }

        private void mnuEnroute_Click(object sender, EventArgs e)
        {
            this.btnEnroute_Click(null, null);
        }

        private void mnuHold_Click(object sender, EventArgs e)
        {
            this.btnHold_Click(null, null);
        }

        private void mnuDeliver_Click(object sender, EventArgs e)
        {
            this.btnDeliver_Click(null, null);
        }
        #endregion
    }
}
