/*
 * Runs the main menu screen that appears after logon. It fills a list view with one row per action
 * the logged-on user may perform, and keeps a parallel ArrayList that maps each row index to the
 * form type that row opens. Activating a row opens that form as a modal dialog, then refreshes the
 * last-download label and the connectivity icon. LogOut sets ShowLogonScreenAfterClose and closes
 * the form; the launcher reads that flag after ShowDialog returns to decide between showing logon
 * again and shutting down. The last-download label turns red and underlined once data is older
 * than the company's stale limit, and clicking it then starts a download.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.WindowsCE.Forms;
using Microsoft.WindowsMobile.Forms;
using Pelmevia.PackageTracker.Mobile.Utility;
using Pelmevia.PackageTracker.Mobile.Common;
using Pelmevia.Mobile.Utility;
using Pelmevia.IPSyncMobile;
using Pelmevia.Mobile.Resources;
using Pelmevia.Utility;

namespace Pelmevia.PackageTracker.Mobile
{
    public class MainForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ColumnHeader columnHeader;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnuHelp;
        private System.Windows.Forms.MenuItem mnuAbout;
        private System.Windows.Forms.ListView MainListView;
        /// <summary>
        /// One WtFormType per list row, added in the same order as the rows, so the focused row's
        /// Index looks up its form type here; a row added without its matching entry would shift
        /// every later lookup.
        /// </summary>
        private ArrayList alListItem = new ArrayList();

        private System.Windows.Forms.MenuItem mnuTools;
        private System.Windows.Forms.MenuItem mnuDeviceInfo;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.MenuItem mnuSelectLabelPrinter;
        private System.Windows.Forms.LinkLabel lblLastSyncTime;
        private System.Windows.Forms.MenuItem menuItem1;
        /// <summary>
        /// Set only by LogOut; StartApp reads it after ShowDialog returns to choose between
        /// returning to the logon screen and closing the app.
        /// </summary>
        public bool ShowLogonScreenAfterClose = false;

        /// <summary>
        /// Exceptions are reported through HandleException rather than rethrown, so the form is
        /// still constructed even if building the list fails partway.
        /// </summary>
        public MainForm()
        {
            #region Create form

            ProgressUpdateForm frmProgressUpdateForm = new ProgressUpdateForm();
            frmProgressUpdateForm.ShowMessage("Please wait while loading ...");
            frmProgressUpdateForm.Show();

            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                System.Windows.Forms.Cursor.Show();

                InitializeComponent();

                switch (WtMobileUtility.DevicePlatform)
                {
                    case WtMobileDevices.PocketPC:
                        break;

                    case WtMobileDevices.Windows7Phone:
                        break;
                }

                // Must follow InitializeComponent, because it uses MainListView and imageList,
                // which are created there.
                InitializeListView();

                WtPrinterCommand.InitPrinting();

            }
            catch (Exception ex)
            {
                WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.PACKAGETRACKER_MOBILE_ERROR_TITLE);
            }
            finally
            {
            // Closed in finally so the progress form also goes away when initialization throws.
            frmProgressUpdateForm.Close();
            frmProgressUpdateForm =null;


                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }


            #endregion
           
        }

        /// <summary>
        /// Builds the action rows from the permission flags of WtPpcUtility.UserLoggedOn; with no
        /// user logged on, no rows are added at all. Example: a user with CanReceive and CanDeliver
        /// but not CanEnroute gets Receive, Deliver, Deliver by route, Package List and Logoff at
        /// indices 0 to 4, and alListItem gets the matching five form types.
        /// </summary>
        private void InitializeListView()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
            columnHeader = new ColumnHeader();

            MainListView.BackColor = System.Drawing.Color.WhiteSmoke;
            MainListView.Columns.Add(columnHeader);
            MainListView.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Bold);
            MainListView.FullRowSelect = true;

            MainListView.HeaderStyle = ColumnHeaderStyle.None;

            // Clears the mapping so its indices restart at zero in step with the rows added below.
            alListItem.Clear();

            #region List Items

            if (WtPpcUtility.UserLoggedOn != null)
            {

                if (WtPpcUtility.UserLoggedOn.CanReceive)
                {
                    ListViewItem itemReceive = new ListViewItem();
                    // ImageIndex is a position in imageList, whose images are added in resource
                    // order in InitializeComponent.
                    itemReceive.ImageIndex = 0;
                    itemReceive.Text = FieldNamesCache.GetFieldName(Field.receive);
                    MainListView.Items.Add(itemReceive);
                    alListItem.Add(WtPpcUtility.WtFormType.Receive);
                }

                if (WtPpcUtility.UserLoggedOn.CanEnroute)
                {
                    ListViewItem itemEnroute = new ListViewItem();
                    itemEnroute.ImageIndex = 1;
                    itemEnroute.Text = FieldNamesCache.GetFieldName(Field.enroute);
                    MainListView.Items.Add(itemEnroute);
                    alListItem.Add(WtPpcUtility.WtFormType.Enroute);
                }

                if (WtPpcUtility.UserLoggedOn.CanDeliver)
                {
                    ListViewItem itemDeliver = new ListViewItem();
                    itemDeliver.ImageIndex = 3;
                    itemDeliver.Text = FieldNamesCache.GetFieldName(Field.deliver);
                    MainListView.Items.Add(itemDeliver);
                    alListItem.Add(WtPpcUtility.WtFormType.Deliver);

                    // delivery wizard
                    itemDeliver = new ListViewItem();
                    itemDeliver.ImageIndex = 3;
                    // Label is the deliver field name, then " by ", then the route field name, all
                    // taken from FieldNamesCache.
                    itemDeliver.Text = FieldNamesCache.GetFieldName(Field.deliver) + " by " + FieldNamesCache.GetFieldName(Field.route);
                    MainListView.Items.Add(itemDeliver);
                    alListItem.Add(WtPpcUtility.WtFormType.DeliverWizard);
                }

                //packages
                ListViewItem itemPackageList = new ListViewItem();
                itemPackageList.ImageIndex = 4;
                itemPackageList.Text = FieldNamesCache.GetFieldName(Field.package) + " List";
                MainListView.Items.Add(itemPackageList);
                alListItem.Add(WtPpcUtility.WtFormType.PackageList);

                // logoff.   
                ListViewItem item = new ListViewItem();
                item.ImageIndex = 5;
                item.Text = "Logoff";
                MainListView.Items.Add(item);
                alListItem.Add(WtPpcUtility.WtFormType.Logoff);
            }

            #endregion

            MainListView.LargeImageList = imageList;
            MainListView.SmallImageList = imageList;

            // Icon size follows client height: above 500 gives 50 by 50, 326 to 500 gives 40 by
            // 40, and 325 or less gives 30 by 30. For example, a height of 400 gives 40 by 40.
            if (ClientSize.Height > 325)
            {
                if (ClientSize.Height > 500)
                {
                    imageList.ImageSize = new Size(50, 50);
                }
                else
                {
                    imageList.ImageSize = new Size(40, 40);
                }
            }
            else
            {
                imageList.ImageSize = new Size(30, 30);
            }

            columnHeader.Text = "";

            // alternating row backcolor (239,239,239)
            for (int i = 0; i < MainListView.Items.Count; i++)
            {
                ListViewItem local = (ListViewItem)MainListView.Items[i];

                if (i % 2 == 1)
                {
                    local.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and menus and wires every event handler this form uses, including
        /// Load, Activated, Closing and Closed.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuTools = new System.Windows.Forms.MenuItem();
            this.mnuSelectLabelPrinter = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuHelp = new System.Windows.Forms.MenuItem();
            this.mnuDeviceInfo = new System.Windows.Forms.MenuItem();
            this.mnuAbout = new System.Windows.Forms.MenuItem();
            this.MainListView = new System.Windows.Forms.ListView();
            this.imageList = new System.Windows.Forms.ImageList();
            this.lblLastSyncTime = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnuTools);
            this.mainMenu1.MenuItems.Add(this.mnuHelp);
            // 
            // mnuTools
            // 
            this.mnuTools.MenuItems.Add(this.mnuSelectLabelPrinter);
            this.mnuTools.MenuItems.Add(this.menuItem1);
            this.mnuTools.Text = "Tools";
            // 
            // mnuSelectLabelPrinter
            // 
            this.mnuSelectLabelPrinter.Text = "Setup Printer";
            this.mnuSelectLabelPrinter.Click += new System.EventHandler(this.mnuSelectLabelPrinter_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Download Data";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.MenuItems.Add(this.mnuDeviceInfo);
            this.mnuHelp.MenuItems.Add(this.mnuAbout);
            this.mnuHelp.Text = "_Help";
            // 
            // mnuDeviceInfo
            // 
            this.mnuDeviceInfo.Text = "**Device Info";
            this.mnuDeviceInfo.Click += new System.EventHandler(this.mnuDeviceInfo_Click);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Text = "_About";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // MainListView
            // 
            this.MainListView.Location = new System.Drawing.Point(5, 8);
            this.MainListView.Name = "MainListView";
            this.MainListView.Size = new System.Drawing.Size(227, 237);
            this.MainListView.TabIndex = 0;
            this.MainListView.View = System.Windows.Forms.View.Details;
            this.MainListView.ItemActivate += new System.EventHandler(this.MainListView_ItemActivate);
            // 
            // imageList
            // 
            this.imageList.ImageSize = new System.Drawing.Size(40, 40);
            this.imageList.Images.Clear();
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
            // 
            // lblLastSyncTime
            // 
            this.lblLastSyncTime.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblLastSyncTime.Location = new System.Drawing.Point(5, 249);
            this.lblLastSyncTime.Name = "lblLastSyncTime";
            this.lblLastSyncTime.Size = new System.Drawing.Size(227, 16);
            this.lblLastSyncTime.TabIndex = 1;
            this.lblLastSyncTime.Text = "Last Sync:";
            this.lblLastSyncTime.Click += new System.EventHandler(this.lblLastSyncTime_Click);
            // 
            // MainForm
            //             
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.MainListView);
            this.Controls.Add(this.lblLastSyncTime);
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Text = "Package Tracker";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.Closed += new System.EventHandler(this.MainForm_Closed);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Registers this form as the current one, then logs out if the inactivity timer has
        /// expired, so coming back to the menu after idling ends the session.
        /// </summary>
        private void MainForm_Activated(object sender, EventArgs e)
        {
            WtPpcUtility.SetCurrentForm(this);

            if (WtPpcUtility.InactiveTimerExpired)
            {
                PelmeviaLogger.Log(WtLogLevel.Verbose, "Inactive Timer expired. MainForm: logging out..");
                LogOut();
            }
        }

        /// <summary>
        /// The order matters here: company options are refreshed before the download prompt check
        /// and before RefreshLastSyncLabel, which reads CompanyOptions.TimeMobileDataStale.
        /// </summary>
        private void MainForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                System.Windows.Forms.Cursor.Show();

                WtMobileUtility.InitializeForm(this);
                LoadLanguageStrings();

                // Paired with RemoveOpenedForm in MainForm_Closed.
                OpenFormMananger.AddOpenedForm(this);

                // Generic Windows CE (desktop) mode has a different width and height,
                // so the list is resized slightly to fit.
                if (Microsoft.WindowsCE.Forms.SystemSettings.Platform == Microsoft.WindowsCE.Forms.WinCEPlatform.WinCEGeneric)
                {
                    // Height minus ClientSize.Height is the non-client height. The list is
                    // shortened by that amount and moved down by the same amount, so its bottom
                    // edge stays put. For example, with Height 300 and client height 268, it moves
                    // down 32 pixels and shrinks by 32.
                    MainListView.Height -= (this.Height - this.ClientSize.Height);
                    MainListView.Top += (this.Height - this.ClientSize.Height);
                }

                WtPrinterCommand.InitPrinting();

                this.BringToFront();

                Global.RefreshCompanyOptions();

                if (Global.CheckPromptForDownloadData())
                {
                    // Calls the Download Data menu handler directly, with null arguments.
                    menuItem1_Click(null, null);
                }

                RefreshLastSyncLabel();
                Global.UpdateIconConnectivity();
            }
            catch (Exception ex)
            {
                WtMobileUtility.HandleException("Error loading main form: " + ex.Message, this.Text);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Marshals onto the form's UI thread through Control.Invoke, so it can be called from
        /// another thread. It ends in LogOut, which returns the app to the logon screen.
        /// </summary>
        public void FinishAndCloseNowInvoke()
        {
            this.Invoke(new EventHandler(FinishAndCloseNowCaller));
        }

        private void FinishAndCloseNowCaller(Object sender, EventArgs e)
        {
            FinishAndCloseNow();
        }

        private void FinishAndCloseNow()
        {
            LogOut();
        }

        /// <summary>
        /// Replaces designer text for the title and three of the menus; Setup Printer, Download
        /// Data and the label keep their designer text.
        /// </summary>
        private void LoadLanguageStrings()
        {
            this.Text = WtLanguageStrings.PACKAGETRACKER_MOBILE_MAIN_TITLE;
            mnuAbout.Text = WtLanguageStrings.PACKAGETRACKER_MOBILE_MAIN_MENU_ABOUT;
            mnuTools.Text = WtLanguageStrings.PACKAGETRACKER_MOBILE_MAIN_MENU_TOOL;
            mnuDeviceInfo.Text = WtLanguageStrings.PACKAGETRACKER_MOBILE_MAIN_MENU_DEVICE_INFO;
            mnuHelp.Text = WtLanguageStrings.PACKAGETRACKER_MOBILE_MAIN_MENU_HELP;
        }

        /// <summary>
        /// Does nothing when no download has happened or the company options could not be loaded,
        /// so the label keeps its designer text.
        /// </summary>
        private void RefreshLastSyncLabel()
        {
            if (Global.LastDataDownloadTime != null)
            {
                if (Global.LastDataDownloadTime.HasValue && Global.CompanyOptions != null)
                {
                    DateTime lastSyncDateTime = Global.LastDataDownloadTime.Value;
                    int timeMobileDataStale = Global.CompanyOptions.TimeMobileDataStale;

                    // Data is stale once UTC now passes the last download time plus
                    // TimeMobileDataStale minutes. Example: a download at 10:00 UTC with a limit
                    // of 60 is shown as stale after 11:00 UTC.
                    if (DateTime.UtcNow > lastSyncDateTime.AddMinutes(timeMobileDataStale)) // if data expire
                    {
                        // The underline style is also what lblLastSyncTime_Click checks before it
                        // downloads, so changing this style changes the click behaviour too.
                        Font boldFont = new Font(lblLastSyncTime.Font.Name, lblLastSyncTime.Font.Size, FontStyle.Underline);
                        lblLastSyncTime.Font = boldFont;
                        lblLastSyncTime.ForeColor = Color.Red;
                    }
                    else
                    {
                        //normal font
                        Font normalFont = new Font(lblLastSyncTime.Font.Name, lblLastSyncTime.Font.Size, FontStyle.Regular);
                        lblLastSyncTime.Font = normalFont;
                        lblLastSyncTime.ForeColor = System.Drawing.SystemColors.ControlDark;
                    }

                    // ToLocalTime converts for display only; it treats the stored value as UTC
                    // unless its Kind is Local.
                    lblLastSyncTime.Text = "Last Download: " + lastSyncDateTime.ToLocalTime().ToString();
                }
            }
        }

        /// <summary>
        /// Looks up the focused row's index in alListItem and opens the matching form modally, then
        /// refreshes the label and icon and records user activity. If nothing is focused, it
        /// returns early, and the finally block still restores the cursor.
        /// </summary>
        private void MainListView_ItemActivate(object sender, System.EventArgs e)
        {
            try
            {
                WtPpcUtility.UserDidActivity();

                if (MainListView.FocusedItem == null)
                {
                    return;
                }

                // The cast and index are valid as long as rows and alListItem entries are added in
                // pairs in InitializeListView.
                if ((WtPpcUtility.WtFormType)this.alListItem[MainListView.FocusedItem.Index] == WtPpcUtility.WtFormType.Receive)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    System.Windows.Forms.Cursor.Show();

                    Receive objReceive = new Receive();
                    objReceive.ShowDialog();
                }
                else if ((WtPpcUtility.WtFormType)this.alListItem[MainListView.FocusedItem.Index] == WtPpcUtility.WtFormType.Enroute)
                {
                    TransactionBaseForm objEnroute = new TransactionBaseForm(PackageStatus.Enroute);
                    objEnroute.ShowDialog();
                }
                else if ((WtPpcUtility.WtFormType)this.alListItem[MainListView.FocusedItem.Index] == WtPpcUtility.WtFormType.Deliver)
                {
                    TransactionBaseForm objDeliver = new TransactionBaseForm(PackageStatus.Deliver);
                    objDeliver.ShowDialog();
                }
                else if ((WtPpcUtility.WtFormType)this.alListItem[MainListView.FocusedItem.Index] == WtPpcUtility.WtFormType.DeliverWizard)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    System.Windows.Forms.Cursor.Show();

                    DeliveryWizard objDeliverWizard = new DeliveryWizard();
                    objDeliverWizard.ShowDialog();
                }
                else if ((WtPpcUtility.WtFormType)this.alListItem[MainListView.FocusedItem.Index] == WtPpcUtility.WtFormType.Recipient)
                {
                    Recipient objRecipient = new Recipient();
                    objRecipient.ShowDialog();
                }
                else if ((WtPpcUtility.WtFormType)this.alListItem[MainListView.FocusedItem.Index] == WtPpcUtility.WtFormType.PackageList)
                {
                    SearchForm objSearch = new SearchForm("", WtObjectType.Package);
                    objSearch.ShowDialog();
                }
                else if ((WtPpcUtility.WtFormType)this.alListItem[MainListView.FocusedItem.Index] == WtPpcUtility.WtFormType.Logoff)
                {
                    LogOut();
                }

                RefreshLastSyncLabel();
                Global.UpdateIconConnectivity();
                WtPpcUtility.UserDidActivity();
            }
            catch (Exception ex)
            {
                WtMobileUtility.HandleException(ex.Message, this.Text);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        private void mnuDeviceInfo_Click(object sender, EventArgs e)
        {
            DeviceInfo objDeviceInfo = new DeviceInfo();
            objDeviceInfo.ShowDialog();
        }

        private void mnuAbout_Click(object sender, EventArgs e)
        {
            HelpAbout objAbout = new HelpAbout();
            objAbout.ShowDialog();
        }

        /// <summary>
        /// Cancels closing while IPSync is uploading, unless user license validation is pending.
        /// LogOut closes through this path too, so a logoff during an upload is refused, and
        /// ShowLogonScreenAfterClose stays set.
        /// </summary>
        private void MainForm_Closing(object sender, CancelEventArgs e)
        {
            if (WtPpcUtility.NeedToValidateUserLicense == false &&
                PTSync.GetIPSyncWorkingState() == Pelmevia.IPSyncMobile.IPSyncMobile.IPSyncWorkingState.Uploading)
            {
                MessageBox.Show("Data is currently being uploaded. Please wait to close the application.", WtLanguageStrings.PACKAGETRACKER_PPC_MAIN_TITLE);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Removes the registration made by AddOpenedForm in MainForm_Closed's counterpart,
        /// MainForm_Load.
        /// </summary>
        private void MainForm_Closed(object sender, EventArgs e)
        {
            OpenFormMananger.RemoveOpenedForm(this);
        }

        private void menuItem2_Click(object sender, EventArgs e)
        {
        }

        private void mnuSelectLabelPrinter_Click(object sender, EventArgs e)
        {
            SetupPrinter objSetupPrinter = new SetupPrinter();
            objSetupPrinter.ShowDialog();
        }

        private void mnuSelectReceiptPrinter_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// menuItem1 is the Download Data menu entry.
        /// </summary>
        private void menuItem1_Click(object sender, EventArgs e)
        {
            DownloadData();
        }

        /// <summary>
        /// Downloads only while the label is underlined, that is, after RefreshLastSyncLabel has
        /// judged the data stale.
        /// </summary>
        private void lblLastSyncTime_Click(object sender, EventArgs e)
        {
            if (lblLastSyncTime.Font.Style == FontStyle.Underline)
            {
                DownloadData();
            }
        }

        /// <summary>
        /// When GetData reports InstallCAB, the form closes without setting
        /// ShowLogonScreenAfterClose, so StartApp goes on to CloseApp, which runs the installer if
        /// Global.InstallNewCAB is set. Any other result refreshes the company options and the
        /// label.
        /// </summary>
        private void DownloadData()
        {
            PTSync.GetDataResult result = PTSync.GetData(false);

            if (result == PTSync.GetDataResult.InstallCAB)
            {
                this.Close();
                return;
            }

            Global.RefreshCompanyOptions();
            RefreshLastSyncLabel();
        }

        /// <summary>
        /// Setting the flag before Close lets StartApp show the logon screen again instead of
        /// exiting.
        /// </summary>
        public void LogOut()
        {
            this.ShowLogonScreenAfterClose = true;
            this.Close();
        }
    }
}
