/*
 * A static helper shared across the application. It holds the logged-on user, the connections to
 * the data and transaction databases, and settings stored under the app's HKLM registry key. It
 * also lays out WtControl field rows and runs an inactivity timeout. InitializeSdfConnections must
 * succeed before code such as FieldNamesCache or CustomFieldRules uses cnData. For the timeout,
 * SetupInactiveTimer reads the limit from company options, UserDidActivity records the time of
 * each activity, and SetCurrentForm names the form to close. On device power-up,
 * PowerManagement_PowerUp checks whether the limit has passed and, if so, closes or logs out that
 * form.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using Pelmevia.Generated;
using System.Data.SqlServerCe;


using Pelmevia.Utility;
using OpenNETCF.Windows.Forms;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile;
using Pelmevia.Mobile.Utility;
using Microsoft.WindowsMobile.Status;
using OpenNETCF.WindowsCE;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.PackageTracker.Mobile;

namespace Pelmevia.PackageTracker.Mobile.Utility
{
    public class WtPpcUtility
    {
        public enum WtFormType
        {
            Main = 1,
            Receive = 10200,
            Enroute = 10201,
            Hold = 10202,
            Deliver = 10203,
            Edit = 10204,
            Email = 10205,
            Recipient = 10207,
            SearchList = 10208,
            PackageList = 10209,
            EditPackage = 10210,
            DeliverWizard = 10211,
            Logoff = 10212
        }

        public enum WtTransType
        {
            Receive = 100,
            Enroute = 200,
            Hold = 300,
            Deliver = 400,
            Edit = 500
        }

        public const string REGISTRY_HKLM = "HKEY_LOCAL_MACHINE";
        public const string APP_REGISTRY_KEY = "\\SOFTWARE\\Apps\\Pelmevia PackageTrackerMobile";

        /// <summary>
        /// Static rather than const, so it can be reassigned at run time.
        /// </summary>
        public static string PACKAGETRACKERMOBILE_PROGRAM_PATH = "\\Program Files\\Pelmevia.PackageTracker.Mobile\\";
        public const string PPC_CAB_FILE_NAME = "PackageTrackerMobile.CAB";
        public static string PPC_CAB_FILE_PATH
        {
            // Recomputed on every read from the current My Documents folder.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), PPC_CAB_FILE_NAME); }
        }

        public static string TargetService
        {
            get { return m_sTargetService; }
            set { m_sTargetService = value; }
        }
        
        public static int TargetServicePort
        {
            get { return m_sTargetServicePort; }
            set { m_sTargetServicePort = value; }
        }
        
        private static string m_sTargetService = string.Empty;
        private static int m_sTargetServicePort = 0;

        private static bool m_MainLabelsLoaded = false;

        /// <summary>
        /// A plain set of fields for the logged-on user's identity and permission flags.
        /// FieldNamesCache reads IsProfessioanl to decide whether customer labels replace the
        /// global ones.
        /// </summary>
        public class WtCurrentUser
        {
            public int UserID;
            public string UserName;
            public int CompanyID;
            public bool CanReceive;
            public bool CanEnroute;
            public bool CanHold;
            public bool CanDeliver;
            public bool CanAdmin;
            public bool CanEmail;
            public bool CanNewSite;
            public bool CanUpdateSite;
            public bool CanDeleteSite;
            public bool CanNewLocation;
            public bool CanUpdateLocation;
            public bool CanDeleteLocation;
            public bool CanImportLocation;
            public bool CanNewRoute;
            public bool CanUpdateRoute;
            public bool CanDeleteRoute;
            public bool CanNewCarrier;
            public bool CanUpdateCarrier;
            public bool CanDeleteCarrier;
            public bool CanNewRecipient;
            public bool CanUpdateRecipient;
            public bool CanDeleteRecipient;
            public bool CanImportRecipent;
            public bool CanReport;
            public bool CanWebLogin;
            public bool CanMobileLogin;
            public bool IsProfessioanl;
        }

        /// <summary>
        /// Null until a logon assigns it; ResetLoggedInUser does nothing while it is null.
        /// </summary>
        private static WtCurrentUser m_secUser = null;
        public static WtCurrentUser UserLoggedOn
        {
            get { return m_secUser; }
            set { m_secUser = value; }
        }

        /// <summary>
        /// Record status is stored as an int, so queries compare against (int)Active, which is 1.
        /// </summary>
        public enum WtDatabaseRecordStatus
        {
            Active = 1,
            Inactive = 2,
            Delete = 3,
            Pending = 4
        }
        /// <summary>
        /// cnData points to the data database and cnTr to the transaction database. Both are set by
        /// InitializeSdfConnections and closed by CloseSdfConnections.
        /// </summary>
        public static SqlCeConnection cnData;
        public static SqlCeConnection cnTr;

        public static bool InitializeSdfConnections()
        {
            try
            {
                string sDataSdf = Path.Combine(Global.SDFPath, "PackageTrackerData.sdf");
                string sTrSdf = Path.Combine(Global.SDFPath, "PackageTrackerTr.sdf");

                // If either file is missing, no connection is attempted: the user sees a message,
                // the paths are logged and false is returned.
                if (!File.Exists(sDataSdf) || !File.Exists(sTrSdf))
                {
                    MessageBox.Show("The local database files do not exist. Please contact an adminstrator to re-install the program on the device.", Pelmevia.Mobile.Resources.WtLanguageStrings.PACKAGETRACKER_PPC_ERROR_TITLE);
                    PelmeviaLogger.Log(WtLogLevel.Error, string.Format("InitializeSdfConnections(): the local sdf file(s) do not exist on the disk. Data path: {0}.  Tr path: {1}", sDataSdf, sTrSdf));
                    return false;
                }

                // The shared ConnectionString is assigned just before each GetSqlCeConnection
                // call. After this method it is left pointing at the transaction database.
                WtDbConnectionMgr.ConnectionString = "DataSource=" + sDataSdf + ";Password=";
                cnData = WtDbConnectionMgr.GetSqlCeConnection();

                WtDbConnectionMgr.ConnectionString = "DataSource=" + sTrSdf + ";Password=";
                cnTr = WtDbConnectionMgr.GetSqlCeConnection();

                // if connections are good, we're done
                if (cnData != null && cnTr != null)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "InitializeSdfConnections(): " + e.ToString());
                MessageBox.Show("Error opening local database.", Pelmevia.Mobile.Resources.WtLanguageStrings.PACKAGETRACKER_PPC_ERROR_TITLE);
                return false;
            }

            return false;
        }
        public static bool CloseSdfConnections()
        {
            // Each close is tried on its own, so the transaction connection is still closed if
            // closing the data connection throws. A null connection is skipped but still counted,
            // so true means neither step threw.
            int SuccessCount = 0;
            try
            {
                if (cnData != null) cnData.Close();
                SuccessCount++;
            }
            catch (System.Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, ex.ToString());
            }
            try
            {
                if (cnTr != null) cnTr.Close();
                SuccessCount++;
            }
            catch (System.Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, ex.ToString());
            }

            return SuccessCount == 2;
        }

        /// <summary>
        /// refreshes a data control based on the pinned state of the control.
        /// </summary>
        /// <param name="cnt"></param>
        public static void RefreshControl(WtControl cnt)
        {
            // Direct casts, outside any try: a label that is not a ClickableLabel or an edit
            // control that is not a TextBox throws InvalidCastException. A null info control is
            // allowed.
            ClickableLabel Label = (ClickableLabel)cnt.LabelControlObj;
            TextBox Control = (TextBox)cnt.ControlObj;
            ClickableLabel InfoLabel = (ClickableLabel)cnt.InfoControlObj;

            // A pinned field greys its label, adds a border, makes the TextBox read-only and hides
            // the info control. Unpinned, the info control is shown only while the TextBox itself
            // is visible.
            if (cnt.CtlPinned)
            {
                Label.BackColor = Color.Silver;
                Label.BorderStyle = BorderStyle.FixedSingle;
                Control.ReadOnly = true;
                if (InfoLabel != null)
                {
                    InfoLabel.Visible = false;
                }
            }
            else
            {
                Label.BackColor = Color.WhiteSmoke;
                Label.BorderStyle = BorderStyle.None;
                Control.ReadOnly = false;


                if (InfoLabel != null)
                    if (Control.Visible)
                    {
                        InfoLabel.Visible = true;
                    }
                    else
                    {
                        InfoLabel.Visible = false;
                    }
                
            }
            Label.Refresh();
            if (InfoLabel != null) InfoLabel.Refresh();
            Control.Refresh();
        }

        /// <summary>
        /// controls data control anchoring.  resizes and re-positions control.
        /// </summary>
        /// <param name="cnt"></param>
        /// <param name="editAnchor"></param>
        /// <param name="labelAnchor"></param>
        public static void AnchorControl(WtControl cnt, Point editAnchor, Point labelAnchor)
        {
            // Everything is inside a try with an empty catch, so a failure at any step silently
            // skips the steps after it.
            try
            {
                //position and size the data control
                cnt.ControlObj.Location = editAnchor;
                cnt.ControlObj.Visible = true;
                cnt.CtlEnabled = true;
                
                if (cnt.LabelControlObj != null)
                {
                    //position the label
                    cnt.LabelControlObj.Location = labelAnchor;
                    cnt.LabelControlObj.Visible = true;
                }
                
                if (cnt.InfoControlObj != null)
                {
                    //position the link label
                    Type t = cnt.InfoControlObj.GetType();
                    // Compares only the short type name, so any class named ComboBox matches,
                    // whatever its namespace, while subclasses with other names do not.
                    if (t.Name.Equals("ComboBox"))
                    {
                        int width = cnt.InfoControlObj.Width;
                        // Puts the combo just left of the edit control with a 1-pixel gap. With a
                        // combo width of 40 and an edit X of 100, the combo's X becomes 100 - 40 -
                        // 1 = 59, on the same row.
                        int x = cnt.ControlObj.Location.X - width - 1;
                        int y = cnt.ControlObj.Location.Y;
                        Point pt = new Point(x, y);
                        cnt.InfoControlObj.Location = pt;
                        if (cnt.CtlPinned == false)
                        {
                            cnt.InfoControlObj.Visible = true;
                        }
                        else
                        {
                            cnt.InfoControlObj.Visible = false;
                        }
                    }
                    else
                    {
                        // Other info controls keep their own X and move to the edit control's row.
                        Point lk = new Point(cnt.InfoControlObj.Location.X, editAnchor.Y);
                        cnt.InfoControlObj.Location = lk;
                        if (cnt.CtlPinned == false)
                        {
                            cnt.InfoControlObj.Visible = true;
                        }
                        else
                        {
                            cnt.InfoControlObj.Visible = false;
                        }
                    }
                }
            }
            catch (Exception) { }

        }

        /// <summary>
        /// returns NumberFormatInfo with NumberDecimalDigits set
        /// </summary>
        /// <param name="nNumberDecimalDigits"></param>
        /// <returns></returns>
        public static System.Globalization.NumberFormatInfo GetNumberFormatInfo(int nNumberDecimalDigits)
        {
            System.Globalization.NumberFormatInfo numFormatInfo = new System.Globalization.NumberFormatInfo();

            // Clones the current culture's format, so changing the decimal digits never touches
            // the shared culture object. With 2, numbers formatted with "N" show two decimals.
            numFormatInfo = (System.Globalization.NumberFormatInfo)System.Globalization.NumberFormatInfo.CurrentInfo.Clone();
            numFormatInfo.NumberDecimalDigits = nNumberDecimalDigits;

            return numFormatInfo;
        }

        public static string GetRegistryValueAsString(string sRootKey, string sKeyName, string sValueName, string sDefaultValue)
        {
            string sValue = sDefaultValue;

            Pelmevia.Utility.PelmeviaRegistry.RootKey rootKey = Pelmevia.Utility.PelmeviaRegistry.RootNameToValue(sRootKey);
            // OpenKey returns 0 when the key can't be opened, and the default value is then
            // returned.
            int rk = Pelmevia.Utility.PelmeviaRegistry.OpenKey(rootKey, sKeyName);

            if (rk != 0)
            {
                // Embedded null characters are stripped, an empty result falls back to the
                // default, and the key is closed.
                sValue = Pelmevia.Utility.PelmeviaRegistry.QueryValueString(rk, sValueName).Replace("\0", "");
                sValue = sValue == String.Empty ? sDefaultValue : sValue;
                Pelmevia.Utility.PelmeviaRegistry.CloseKey(ref rk);
            }

            return sValue;
        }

        public static string GetAppRegValueAsString(string sValueName, string sDefaultValue)
        {
            return GetRegistryValueAsString(WtPpcUtility.REGISTRY_HKLM, WtPpcUtility.APP_REGISTRY_KEY, sValueName, sDefaultValue);
        }

        public static string NetworkLabelPrinter
        {
            // An empty string means no network label printer has been configured.
            get { return WtPpcUtility.GetAppRegValueAsString("NetworkLabelPrinter", "");
            }
            set { WtPpcUtility.SetAppRegValueAsString("NetworkLabelPrinter", value);
            }
        }

        public static string NetworkReceiptPrinter
        {
            get { return WtPpcUtility.GetAppRegValueAsString("NetworkReceiptPrinter", ""); }
            set { WtPpcUtility.SetAppRegValueAsString("NetworkReceiptPrinter", value); }
        }

        public static bool NeedToValidateUserLicense
        {
            get {
                // Defaults to "False" when unset. Boolean.Parse ignores case and surrounding
                // whitespace but throws FormatException for any stored text other than true or
                // false.
                string v = GetAppRegValueAsString("CheckUserLicense", Boolean.FalseString);
                return Boolean.Parse(v);
            }
            set { WtPpcUtility.SetAppRegValueAsString("CheckUserLicense", value.ToString()); }
        }
        
        public static void SetRegistryValueAsString(string sRootKey, string sKeyName, string sValueName, string sValue)
        {
            Pelmevia.Utility.PelmeviaRegistry.RootKey rootKey = Pelmevia.Utility.PelmeviaRegistry.RootNameToValue(sRootKey);
            int rk = Pelmevia.Utility.PelmeviaRegistry.OpenKey(rootKey, sKeyName);
            
            // If the key can't be opened, it is created and opened again. If it still can't be
            // opened, the value is not written and no error is reported.
            if (rk == 0)
            {
                Pelmevia.Utility.PelmeviaRegistry.KeyDisposition kd = Pelmevia.Utility.PelmeviaRegistry.KeyDisposition.CreatedNewKey;
                Pelmevia.Utility.PelmeviaRegistry.CreateKey(rootKey, sKeyName, "", out kd);
                rk = Pelmevia.Utility.PelmeviaRegistry.OpenKey(rootKey, sKeyName);
            }

            if (rk != 0)
            {
                Pelmevia.Utility.PelmeviaRegistry.SetValue(rk, sValueName, sValue);
                Pelmevia.Utility.PelmeviaRegistry.CloseKey(ref rk);
            }
        }

        public static void SetAppRegValueAsString(string sValueName, string sValue)
        {
            SetRegistryValueAsString(WtPpcUtility.REGISTRY_HKLM, WtPpcUtility.APP_REGISTRY_KEY, sValueName, sValue);
        }

        public static string GetLabel(string field, string strDefaultText)
        {
            string strLabel = strDefaultText;
            return strLabel;
        }
        
        public static void ResetLoggedInUser()
        {
            try
            {
                if (UserLoggedOn != null)
                {
                    // The privilege reset itself is done by WtCompanyRules for the user's company.
                    Rules.WtCompanyRules cr = new Rules.WtCompanyRules(UserLoggedOn.CompanyID);
                    cr.ResetPrivileges();
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "ResetLoggedInUser(): " + ex.ToString());
            }
        }

        /// <summary>
        /// Timeout in seconds; zero or less turns the inactivity check off.
        /// </summary>
        private static int m_nInactiveTime;
        private static DateTime m_dtLastUserActivity;
        private static Form m_currentForm;
        /// <summary>
        /// Dtermines if any user activity has occured within the allowed timeframe
        /// </summary>

        public static bool InactiveTimerExpired
        {

            get
            {
                if (m_nInactiveTime > 0)
                {
                    // With MobileTimeOut = 5, the limit is 300 seconds, so 301 seconds since the
                    // last activity returns true. Every true result also writes an Info log line.
                    if (((DateTime.Now - m_dtLastUserActivity).TotalSeconds) > m_nInactiveTime)
                    {
                        PelmeviaLogger.Log(WtLogLevel.Info, "Inactive Timer Expired returning true");
                        return true;
                    }
                }
                return false;
            }
        }

        public static void SetupInactiveTimer()
        {
            // MobileTimeOut is in minutes and is converted to seconds here.
            m_nInactiveTime = Global.CompanyOptions.MobileTimeOut * 60;
            if (m_nInactiveTime > 0)
            {
                // The current form is cleared here, so SetCurrentForm must be called after setup
                // for a timeout to close anything.
                m_currentForm = null;
                m_dtLastUserActivity = DateTime.Now;
                // Each call with a positive timeout adds another PowerUp subscription.
                OpenNETCF.WindowsCE.PowerManagement.PowerUp += new DeviceNotification(PowerManagement_PowerUp);
            }
        }

        static void PowerManagement_PowerUp()
        {
            PelmeviaLogger.Log(WtLogLevel.Info, "Powering Up...");
            // Expiry is checked only when the device powers up, not on a running timer. The
            // handler unsubscribes before closing the form, so later power-ups do nothing until
            // SetupInactiveTimer runs again.
            if (InactiveTimerExpired)
            {
                OpenNETCF.WindowsCE.PowerManagement.PowerUp -= new DeviceNotification(PowerManagement_PowerUp);
                CloseCurrentForm();
            }
        }

        public static void SetCurrentForm(Form form)
        {
            m_currentForm = form;
        }

        public static void UserDidActivity()
        {
            // Once the limit has passed, new activity no longer moves the timestamp, so the expiry
            // holds until SetupInactiveTimer resets it.
            if (!InactiveTimerExpired)
            {
                m_dtLastUserActivity = DateTime.Now;
            }
        }


        /// <summary>
        /// Closes the Current MainForm/ScannableBaseForm.
        /// </summary>
        public static void CloseCurrentForm()
        {
            try
            {
                if (m_currentForm != null)
                {
                    string frmDesc = "";
                    if (!String.IsNullOrEmpty(m_currentForm.Name))
                    {
                        frmDesc = m_currentForm.Name;
                    }
                    //Not Disposed
                    if (!m_currentForm.IsDisposed)
                    {
                        PelmeviaLogger.Log(WtLogLevel.Info, "CloseCurrentForm: (" + frmDesc + ") closing");
                        // The action depends on the form's Name, compared without case. A form
                        // named MainForm is logged out through an as-cast, so a form with that
                        // name but another type gets a null reference, which is caught and logged
                        // below.
                        if (frmDesc.ToUpper() == "MAINFORM")
                        {
                            (m_currentForm as MainForm).LogOut();
                        }
                        else if (frmDesc.ToUpper() == "LOGONFORM")
                        {
                            // The logon form is deliberately left open.
                            return;
                        }
                        else
                        {
                            m_currentForm.Close();
                        }
                    }
                    else
                    {
                        PelmeviaLogger.Log(WtLogLevel.Info, "CloseCurrentForm: (" + frmDesc + ") is disposed, not closing. ");
                    }
                }
                else
                {
                    PelmeviaLogger.Log(WtLogLevel.Info, "CloseCurrentForm: current form is null so not doing anything.");
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "CloseCurrentForm(): " + ex.ToString());
            }
        }
    }
}
