/*
 * Holds static state for the mobile app: login and device details kept only in memory, settings
 * stored in the Service.Config XML file beside the executable, values loaded lazily from the local
 * SQL CE databases, and the connection status icon. Config-backed properties go through
 * GetElementValueFromConfig and its typed wrappers, which reload the file on every read, while
 * each setter loads, changes and saves the whole file, so those values are never cached.
 * Database-backed values use the WtPpcUtility connections (cnData for options and version, cnTr
 * for new ids), and the license values also need WtPpcUtility.UserLoggedOn to be set before they
 * are read.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Net;
using Pelmevia.DataAccess;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Utility;
using Pelmevia.Generated;
using Pelmevia.PackageTracker.Mobile.Rules;
using Pelmevia.PackageTracker.Mobile.Common;
using Pelmevia.PackageTracker.Mobile.Utility;
using OpenNETCF.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Xml.Linq;


namespace Pelmevia.PackageTracker.Mobile
{
    /// <summary>
    /// Every member is static, so all forms share one copy of these values for the life of the
    /// process.
    /// </summary>
    public class Global
    {

        /// <summary>
        /// ShowPelmeviaIcon maps each state to its own icon resource and tooltip text.
        /// </summary>
        public enum PelmeviaIconStatus
        {
             Connected = 0,
             NotConnected = 1,
             Uploading = 2,
             Downloading = 3
        }

        public const int DownloadChunkSize = 204800;


        public const int CustomNumberFieldDigits = 11;
        public const int CustomNumberFieldScale = 4;
        public const int CustomTextMaxLength = 100;

        // set this to be a large enough number away from -1 so a few dozen or hundred new 
        // records can be created before sync before conflicting with "starting number" minus 1
        public const int StartNewId = -1000;

        /// <summary>
        /// Domain and the Windows credentials below are plain static fields that live only in
        /// memory and are lost on restart, unlike the properties further down that persist to
        /// Service.Config.
        /// </summary>
        public static string Domain = null;
        public static bool IsWindowsAuthMode = false;

        public static bool InstallNewCAB = false;

        public static string WindowsUserName = null;
        public static string WindowsPassword = null;

        // following are from login.Designer
        public static string UserName = null;
        public static string Password = null;
        public static bool? ActivateOnly = null;
        public static bool? Remember = null;
        public static string ServicePath = null;

        private static WtCompanyOptions m_CompanyOptions = null;
        /// <summary>
        /// Loads on first read through RefreshCompanyOptions. If that load fails the field stays
        /// null, so the getter returns null and tries again on the next read, showing the error box
        /// again when the row count was wrong. Assigning null forces a reload on the next read.
        /// </summary>
        public static WtCompanyOptions CompanyOptions
        {
            get{
                if (m_CompanyOptions == null)
                {
                    RefreshCompanyOptions();
                }
                return m_CompanyOptions;
            }
            set
            {
                m_CompanyOptions = value;
            }
        }

        private static bool m_ServiceConnected = false;
        /// <summary>
        /// In-memory flag only; it is not written to Service.Config and starts false on each
        /// launch.
        /// </summary>
        public static bool ServiceConnected
        {
            get { return m_ServiceConnected; }
            set { m_ServiceConnected = value; }
        }

        /// <summary>
        /// True only when Domain is neither null nor empty; no other field is consulted.
        /// </summary>
        public static bool Activated
        {
            get
            {
                bool bRet = false;
                if (!String.IsNullOrEmpty(Domain) &&
                    !String.IsNullOrEmpty(Domain) &&
                    !String.IsNullOrEmpty(Domain))
                {
                    bRet = true;
                }
                return bRet;
            }
        }

        /// <summary>
        /// This and the other string getters backed by Service.Config return an empty string, not
        /// null, when the element is missing or the file cannot be loaded.
        /// </summary>
        public static string ServiceUrl 
        {
            get { return GetElementValueFromConfig("ServiceUrl"); }
        }

        public static string ServiceLogin
        {
            get { return GetElementValueFromConfig("ServiceLogin"); }
        }

        public static string ServicePassword
        {
            get { return GetElementValueFromConfig("ServicePassword"); }
        }

        /// <summary>
        /// A missing, empty or zero value gives 100, and anything below 20, negatives included, is
        /// raised to 20: 5 gives 20, 300 stays 300. Non-numeric text makes long.Parse throw out of
        /// this getter, and a stored value above int.MaxValue wraps when cast to int.
        /// </summary>
        public static int ServiceTimeout
        {
            get {
                long l = GetElementLongValueFromConfig("ServiceTimeout");
                if (l == 0)
                {
                    l = 100; // defalt 100 seconds
                }
                if (l < 20) // set a minimum timeout period
                {
                    l = 20;
                }
                return (int)l;
            }
        }

        /// <summary>
        /// The setter stores bool.ToString(), which is "True" or "False", and Boolean.Parse reads
        /// that back; a missing element reads as false.
        /// </summary>
        public static bool DataDownloaded
        {
            get
            {
                return GetElementBoolValueFromConfig("DataDownloaded");
            }
            set
            {
                SetElementValueInConfig("DataDownloaded", value.ToString());
            }
        }
        
        /// <summary>
        /// Returns 0 when unset; unlike ServiceTimeout, no default or minimum is applied.
        /// </summary>
        public static long MaxXMLStreamThreshold 
        {
            get{ return GetElementLongValueFromConfig("MaxXMLStreamThreshold"); }
        }

        public static bool IPSyncTest 
        {
            get { return GetElementBoolValueFromConfig("IPSyncTest"); }
        }

        public static DateTime? TransactionDownloaded
        {
            get { return GetElementDateValueFromConfig("TransactionDownloaded"); }
        }

        public static bool LastTransactionDownlodTime
        {
            get { return GetElementBoolValueFromConfig("LastTransactionDownlodTime"); }
        }

        /// <summary>
        /// Stored as text in a fixed en-US format by SetElementDateValueInConfig; assigning null
        /// writes an empty element, which reads back as null. CheckPromptForDownloadData compares
        /// this value against DateTime.UtcNow.
        /// </summary>
        public static DateTime? LastDataDownloadTime
        {
            get { return GetElementDateValueFromConfig("LastDataDownloadTime"); }
            set { SetElementDateValueInConfig( "LastDataDownloadTime", value ); }
        }

        public static bool IsTransactionSdfDirty
        {
            get { return GetElementBoolValueFromConfig("IsTransactionSdfDirty"); }
            set { SetElementValueInConfig("IsTransactionSdfDirty", value.ToString()); }
        }

        /// <summary>
        /// Assigning null throws from value.ToString() before the config file is touched.
        /// </summary>
        public static string SignatureLayout
        {
            get { return GetElementValueFromConfig("SignatureLayout"); }
            set { SetElementValueInConfig("SignatureLayout", value.ToString()); }
        }

        /// <summary>
        /// Missing or 0 maps to RecipientMode.EmployeeMode (1); any other number, including one
        /// outside RecipientMode, is returned unchanged.
        /// </summary>
        public static int LocalRecipientMode
        {
            get 
            {
                long l = GetElementLongValueFromConfig("LocalRecipientMode");
                if (l == 0)
                {
                    l = (int)RecipientMode.EmployeeMode; // employee mode
                }
                return (int)l; 
            }
            set { SetElementValueInConfig("LocalRecipientMode", value.ToString()); }
        }

        /// <summary>
        /// Missing or zero gives 8000, and anything under 500 becomes 500: 100 gives 500, 2000
        /// stays 2000.
        /// </summary>
        public static int SyncWaitTime
        {
            get
            {
                long l = GetElementLongValueFromConfig("SyncWaitTime");
                if (l == 0)
                {
                    l = 8000; // default
                }
                if (l < 500) // set a minimum wait time
                {
                    l = 500;
                }
                return (int)l;
            }
        }

        /// <summary>
        /// Reads the PTMaxImageCount element, not MaxImageCount. Missing or 0 gives 5, and negative
        /// values are returned as they are.
        /// </summary>
        public static int MaxImageCount
        {
            get
            {
                long l = GetElementLongValueFromConfig("PTMaxImageCount");
                if (l == 0)
                {
                    l = 5; // default
                }
                return (int)l;
            }
        }

        /// <summary>
        /// Assigning null removes the element, because XElement.SetElementValue deletes a child
        /// when given a null value; the getter then returns an empty string.
        /// </summary>
        public static string RememberLoginUser
        {
            get { return GetElementValueFromConfig("RememberLoginUser"); }
            set { SetElementValueInConfig("RememberLoginUser", value); }
        }

        /// <summary>
        /// Reloads Service.Config from AppPath on every call and returns the first direct child of
        /// the root with this name. Any load or parse error is logged and yields an empty string,
        /// so callers can't tell a broken file from a missing element.
        /// </summary>
        private static string GetElementValueFromConfig( string elementName )
        {
            string s = string.Empty;
            try
            {
                XElement xRoot = XElement.Load(Path.Combine(AppPath, "Service.Config"));
                if ( xRoot != null )
                {
                    XElement x = xRoot.Element(elementName);
                    if (x != null)
                    {
                        s = x.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "GetElementValueFromConfig(): " + ex.Message); 
            }

            return s;
        }

        /// <summary>
        /// Loads the whole file, sets or adds the named child of the root, and saves it back to the
        /// same path. Failures are logged and not rethrown; if the load fails, the file is left as
        /// it was.
        /// </summary>
        private static void SetElementValueInConfig( string elementName, string elementValue )
        {
            try
            {
                string s = String.Empty;
                XElement xRoot = XElement.Load(Path.Combine(AppPath, "Service.Config"));
                if ( xRoot != null )
                {
                    xRoot.SetElementValue(elementName, elementValue);
                    xRoot.Save(Path.Combine(AppPath, "Service.Config"));
                }
            }
            catch ( Exception ex )
            {
                PelmeviaLogger.Log(WtLogLevel.error, "Global.SetElementValueInConfig(): " + ex.ToString()); 
            }
        }

        private static int m_nLicenseId = -1;
        /// <summary>
        /// -1 marks the id as unknown. While it is -1, every read builds a WtCompanyRules for the
        /// logged-on user's company and returns GetLicenseId() without storing it, so each read
        /// queries again.
        /// </summary>
        public static int LicenseId
        {
            get
            {
                if (m_nLicenseId == -1) // should be set in the IPSync
                {
                    WtCompanyRules rule = new WtCompanyRules(WtPpcUtility.UserLoggedOn.CompanyID);
                    return rule.GetLicenseId();
                }

                // m_nLicenseId has value
                return m_nLicenseId;
            }
        }

        private static string m_sLicenseName = string.Empty;
        /// <summary>
        /// Cached after the first non-empty result: id 2 gives "Professional". An id outside
        /// License becomes its digits, so 7 gives "7". A negative id leaves the name empty, so the
        /// next read queries again.
        /// </summary>
        public static string LicenseName
        {
            get
            {
                if (m_sLicenseName == string.Empty) // should be set in the IPSync
                {
                    WtCompanyRules rule = new WtCompanyRules(WtPpcUtility.UserLoggedOn.CompanyID);
                    int nLicenseId = rule.GetLicenseId();
                    if (nLicenseId >= 0)
                    {
                        m_sLicenseName = ((License)nLicenseId).ToString();
                    }
                }

                return m_sLicenseName;
            }
        }

        public static string Version
        {
            get
            {
                return m_sVersion;
            }
        }

        private static string m_sVersion = "1.2";

        
        private static string m_sDBVersion = "";

        /// <summary>
        /// Fetched through GetDBVersion and cached. An empty result is not kept, so reads keep
        /// querying until a version row is found.
        /// </summary>
        public static string DBVersion
        {
        
            get
            {
                if (String.IsNullOrEmpty(m_sDBVersion))
                {
                    m_sDBVersion = GetDBVersion();
                }

                return m_sDBVersion;
            }
        }

        /// <summary>
        /// Reads the WtDBVersion record from the cnData database; a failed Retrieve and a logged
        /// exception both give an empty string.
        /// </summary>
        private static string GetDBVersion()
        {
            try
            {
                String s = String.Empty;
 
                WtDBVersion dbVersion = new WtDBVersion();
                if (dbVersion.Retrieve(WtPpcUtility.cnData, null))
                {
                    s = dbVersion.Version;
                }

                return s;
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "GetDBVersion(): " + ex.Message); 
            }

            return String.Empty;
        }
        
        private static string m_sBuildNumber = string.Empty;
        /// <summary>
        /// Cached like DBVersion: an empty result from GetBuildNumber is retried on the next read.
        /// </summary>
        public static string BuildNumber
        {
            get
            {
                if (string.IsNullOrEmpty(m_sBuildNumber))
                {
                    m_sBuildNumber = GetBuildNumber();
                }
                return m_sBuildNumber;
            }
        }

        private static int m_nLicensedUsers = -1;
        /// <summary>
        /// Unlike LicenseId, this stores the rule's answer, so only the first read queries the
        /// database, unless that answer is itself -1 and stays unknown.
        /// </summary>
        public static int LicensedUsers
        {
            get
            {
                if (m_nLicensedUsers == -1) // should be set in the IPSync
                {
                    WtCompanyRules rule = new WtCompanyRules(WtPpcUtility.UserLoggedOn.CompanyID);
                    m_nLicensedUsers = rule.GetLicensedUsers();
                }
                return m_nLicensedUsers;
            }
        }

        /// <summary>
        /// Reads the BuildNumber child of the root of version.xml in AppPath. A missing file or
        /// element gives an empty string, and exceptions are swallowed without logging.
        /// </summary>
        private static string GetBuildNumber()
        {
            string s = String.Empty;
            try
            {
                s = String.Empty;
                string sFile = Path.Combine( AppPath, "version.xml");
                XElement xRoot = null;
                if (File.Exists(sFile))
                {
                    xRoot = XElement.Load(sFile);
                    if (xRoot != null && xRoot.Element("BuildNumber") != null)
                    {
                        s = xRoot.Element("BuildNumber").Value;
                    }
                }
            }
            catch (Exception)
            {
            }
            return s;
        }

        /// <summary>
        /// Empty or missing means false. Boolean.Parse accepts "true" or "false" in any letter
        /// case; any other text throws FormatException out of this method, since only the file read
        /// is guarded.
        /// </summary>
        private static bool GetElementBoolValueFromConfig(string elementName)
        {
            bool ret = false;
            String s = GetElementValueFromConfig(elementName);
            ret = (String.IsNullOrEmpty(s) ? false : Boolean.Parse(s));
            return ret;
        }

        /// <summary>
        /// Parses with an en-US culture whose separators are pinned to "/" and ":", so text written
        /// by SetElementDateValueInConfig reads back the same whatever the device's regional
        /// settings. Unparsable text is logged and returns null, the same as a missing element.
        /// </summary>
        private static DateTime? GetElementDateValueFromConfig(string elementName)
        {
            DateTime? retVal = null;
            
            string s = GetElementValueFromConfig( elementName );
            if (!String.IsNullOrEmpty(s))
            {
                try
                {
                    // use same culture info as SetElementDateValueInConfig()
                    System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
                    ci.DateTimeFormat.DateSeparator = "/";
                    ci.DateTimeFormat.TimeSeparator = ":";

                    retVal = DateTime.Parse(s, ci);
                }
                catch (Exception parseException)
                {
                    PelmeviaLogger.Log(WtLogLevel.error, "Error parsing date: " + elementName + ". " + parseException.Message);
                    retVal = null;

                }
            }            

            return retVal;
        }

        /// <summary>
        /// Writes MM/dd/yyyy HH:mm:ss with a 24-hour clock so the string round-trips through
        /// GetElementDateValueFromConfig; a null date writes an empty element. The DateTime's Kind
        /// is not stored.
        /// </summary>
        private static void SetElementDateValueInConfig(string elementName, DateTime? dt)
        {
            try
            {
                string s = String.Empty;
                XElement xRoot = XElement.Load(Path.Combine(AppPath, "Service.Config"));
                if (xRoot != null)
                {
                    string dtString = "";
                    if (dt.HasValue)
                    {
                        System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
                        ci.DateTimeFormat.DateSeparator = "/";
                        ci.DateTimeFormat.TimeSeparator = ":";
                        dtString = dt.Value.ToString("MM/dd/yyyy HH:mm:ss", ci);
                    }
                    xRoot.SetElementValue(elementName, dtString);
                    xRoot.Save( Path.Combine(AppPath, "Service.Config"));
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "Global.SetElementDateValueInConfig(): " + ex.ToString()); 
            }

        }

        /// <summary>
        /// Empty or missing returns 0, which is why callers such as ServiceTimeout treat 0 as not
        /// set. Non-numeric or out-of-range text makes long.Parse throw to the caller.
        /// </summary>
        private static long GetElementLongValueFromConfig(string elementName)
        {
            long ret = 0;
            String s = GetElementValueFromConfig(elementName);
            if (!String.IsNullOrEmpty(s))
            {
                ret = long.Parse(s);
            }

            return ret;
        }

        /// <summary>
        /// Directory of the running assembly: CodeBase is a URI, so it goes through Uri.LocalPath
        /// before the directory is taken. Recomputed on every access.
        /// </summary>
        public static string AppPath
        {
            get { return Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath); }
        }

        /// <summary>
        /// Returns the text of root/sParent/sName in Service.Config, or an empty string if any
        /// level is missing or the file fails to load. Unlike GetElementValueFromConfig, it logs
        /// nothing.
        /// </summary>
        public static string GetChildElementWithName( string sParent, string sName )
        {
            string s = string.Empty;
            try
            {
                s = String.Empty;
                XElement xRoot = XElement.Load(Path.Combine(AppPath, "Service.Config"));
                if (xRoot != null && xRoot.Element(sParent) != null && xRoot.Element(sParent).Element(sName) != null)
                {
                    XElement xElementChild = xRoot.Element(sParent).Element(sName);
                    s = xElementChild.Value;
                }
            }
            catch (Exception)
            {
            }
            return s;
        }

        /// <summary>
        /// A non-empty SDF/PackageTrackerData entry in Service.Config overrides the default
        /// SDF\PackageTrackerData.sdf under AppPath; PackageTrackerTrSdf follows the same pattern.
        /// </summary>
        public static string PackageTrackerDataSdf
        {
            get 
            {
                string s = GetChildElementWithName("SDF", "PackageTrackerData");
                if (!String.IsNullOrEmpty(s))
                {
                    return s;
                }
                else
                {
                    return Path.Combine(AppPath, @"SDF\PackageTrackerData.sdf");
                }
            }
        }

        public static string PackageTrackerTrSdf
        {
            get 
            {
                string s = GetChildElementWithName("SDF", "PackageTrackerTr");
                if (!String.IsNullOrEmpty(s))
                {
                    return s;
                }
                else
                {
                    return Path.Combine(AppPath, @"SDF\PackageTrackerTr.sdf");
                } 
            }
        }

        /// <summary>
        /// Derived only from the transaction database path, so if the two SDF entries point to
        /// different folders, this follows PackageTrackerTr.
        /// </summary>
        public static string SDFPath
        {
            get 
            {
                string sPath = Path.GetDirectoryName(PackageTrackerTrSdf);

                return sPath;
            }
        } 

        /// <summary>
        /// The file is deleted, not kept. The read-only flag is cleared first so the delete is not
        /// refused for a read-only file. A missing file is ignored, and other failures propagate to
        /// the caller.
        /// </summary>
        public static void RemoveFileReadOnlyAttribute(string targetFile)
        {
                
                FileInfo fi = new FileInfo(targetFile);
                if (fi.Exists)
                {
                    fi.Attributes &= ~FileAttributes.ReadOnly; // remove read-only attribute
                    fi.Delete(); // delete the file
                }                
        }

        /// <summary>
        /// Same as the two-argument form with no transaction.
        /// </summary>
        public static int GetNewId(string table)
        {
            return GetNewId(table, null);
        }

        /// <summary>
        /// Gives a row created on the device a temporary negative key. It takes the lowest key
        /// below 0 in the table on the cnTr connection and returns one less, so a MIN of -1003
        /// gives -1004. If the query throws or does not return exactly one row, StartNewId (-1000)
        /// is returned.
        /// </summary>
        public static int GetNewId(string table, SqlCeTransaction sqlTrans)
        {
            //initalize instance of wtSql to get new ids
            WtSqlSelect wsSelect = new WtSqlSelect();
            //requires the id column to find newId
            string keyId = string.Empty;
            //default
            int retval = Global.StartNewId;

            //not a good design but works...
            switch (table)
            {
                // Maps each supported table to its key column; any other table leaves keyId empty,
                // so the query is built around MIN() with no column.
                case "recipient":
                    keyId = "recipient_id";
                    break;
                case "package":
                    keyId = "package_id";
                    break;
                case "transactions":
                    keyId = "transaction_id";
                    break;
                case "package_picture":
                    keyId = "picture_id";
                    break;
                case "signature":
                    keyId = "signature_id";
                    break;

                case "notes":
                    keyId = "note_id";
                    break;

                case "edit_value":
                    keyId = "edit_value_id";
                    break;
                default:
                    break;
            }


            try
            {
                // builds the new id select statement
                wsSelect.AddFromTable(table);
                wsSelect.AddSelectColumn("MIN(" + keyId + ")");
                // Only keys below 0 count, so positive keys in the table never affect the result.
                wsSelect.AddWhereCriteria(keyId, "<", 0);

                // puts results in a usable format
                WtSqlResults wtResults = wsSelect.ExecuteSql(WtPpcUtility.cnTr, sqlTrans);

                //there should only be one valid query result
                if (wtResults.RowCount == 1)
                {
                    //some int for -1...-n based off minimum value
                    int minValue = wtResults.GetValueAsInt(0,0);
                    // Subtracting 1 keeps the new id below every negative id already stored. Two
                    // calls with no insert between them return the same value.
                    retval = minValue - 1;
                }
            }
            catch (Exception)
            {
                //no need to report error, database may have been lost during cross thread call
            }

            return retval;
        }

        /// <summary>
        /// Builds a new list on each access, so a caller can change it without affecting anyone
        /// else.
        /// </summary>
        public static List<string> PelmeviaDeviceList
        {
            get
            {
                return new List<string>() { "WPA1000", "WDT3200", "WPA206", "PA600", "WPA1200", "HC1" };
            }
        }

        /// <summary>
        /// On generic Windows CE it uses an OpenNETCF NotifyIcon; on other platforms it uses a
        /// Microsoft.WindowsCE.Forms.Notification captioned with the main title. Each object is
        /// created on first use and reused, so later calls only swap the icon and text and make it
        /// visible. Errors are logged, not thrown.
        /// </summary>
        public static void ShowPelmeviaIcon(PelmeviaIconStatus iconType)
        {
            try
            {
                if (SystemSettings.Platform == WinCEPlatform.WinCEGeneric)
                {

                    if (m_NotificationCE == null)
                    {
                        m_NotificationCE = new OpenNETCF.Windows.Forms.NotifyIcon();
                    }
                    switch (iconType)
                    {
                        case PelmeviaIconStatus.Connected:
                            m_NotificationCE.Icon = Properties.Resources.connected;
                            m_NotificationCE.Text = "Connected to the service";
                            break;
                        case PelmeviaIconStatus.NotConnected:
                            m_NotificationCE.Icon = Properties.Resources.notconnected;
                            m_NotificationCE.Text = "Not connected to the service";
                            break;
                        case PelmeviaIconStatus.Uploading:
                            m_NotificationCE.Icon = Properties.Resources.upload;
                            m_NotificationCE.Text = "Uploading transactions to the service";
                            break;
                        case PelmeviaIconStatus.Downloading:
                            m_NotificationCE.Icon = Properties.Resources.download;
                            m_NotificationCE.Text = "Downloading data from the service";
                            break;
                    }

                    m_NotificationCE.Visible = true;
                }
                else
                {
                    if (m_Notification == null)
                    {
                        m_Notification = new Notification();
                        m_Notification.Caption = Pelmevia.Mobile.Resources.WtLanguageStrings.PACKAGETRACKER_MOBILE_MAIN_TITLE;
                        m_Notification.InitialDuration = 0;
                    }
                    switch (iconType)
                    {
                        case PelmeviaIconStatus.Connected:
                            m_Notification.Icon = Properties.Resources.connected;
                            m_Notification.Text = "Connected to the service";
                            break;
                        case PelmeviaIconStatus.NotConnected:
                            m_Notification.Icon = Properties.Resources.notconnected;
                            m_Notification.Text = "Not connected to the service";
                            break;
                        case PelmeviaIconStatus.Uploading:
                            m_Notification.Icon = Properties.Resources.upload;
                            m_Notification.Text = "Uploading transactions to the service";
                            break;
                        case PelmeviaIconStatus.Downloading:
                            m_Notification.Icon = Properties.Resources.download;
                            m_Notification.Text = "Downloading data from the service";
                            break;
                    }
                    m_Notification.Visible = true;
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "Global.ShowPelmeviaIcon(): "+ ex.Message ); 
            }
        }

        private static Notification m_Notification = null;
        private static OpenNETCF.Windows.Forms.NotifyIcon m_NotificationCE = null;

        /// <summary>
        /// Hides, disposes and clears only the object for the current platform, so the next
        /// ShowPelmeviaIcon builds a new one. Exceptions are swallowed.
        /// </summary>
        public static void HidePelmeviaIcon()
        {
            try
            {
                if ( SystemSettings.Platform == WinCEPlatform.WinCEGeneric )
                {
                    if (m_NotificationCE != null)
                    {
                        m_NotificationCE.Visible = false;
                        m_NotificationCE.Dispose();
                        m_NotificationCE = null;
                    }
                }
                else if (m_Notification != null)
                {
                    m_Notification.Visible = false;
                    m_Notification.Dispose();
                    m_Notification = null;
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Only NetworkAvailable counts as connected; every other IPSync connection state shows the
        /// not-connected icon.
        /// </summary>
        public static void UpdateIconConnectivity()
        {
            if (PTSync.GetIPSyncConnectionState() == Pelmevia.IPSyncMobile.IPSyncMobile.IPSyncConnectionState.NetworkAvailable)
            {
                ShowPelmeviaIcon(PelmeviaIconStatus.Connected);
            }
            else
            {
                ShowPelmeviaIcon(PelmeviaIconStatus.NotConnected);
            }
        }

        /// <summary>
        /// Returns true only when a last-download time is stored, company options load,
        /// TimeMobileDataStale is at least 1 minute, that many minutes have passed since the stored
        /// time (measured against UtcNow), and the user answers Yes. No is the default button, and
        /// every other path returns false without asking.
        /// </summary>
        public static bool CheckPromptForDownloadData()
        {

            DateTime? dtLastDataDownloadTime = Global.LastDataDownloadTime;
            if( dtLastDataDownloadTime.HasValue && dtLastDataDownloadTime != null)
            {
                DateTime dtLastDownload = dtLastDataDownloadTime.Value;
                WtCompanyOptions options = CompanyOptions;
                if (options == null)
                {
                    return false;
                }
                int nMinutesToClean = options.TimeMobileDataStale;
                 
                if(nMinutesToClean < 1)
                {
                    return false;
                }

                if( DateTime.UtcNow > dtLastDownload.AddMinutes(nMinutesToClean)  )
                {
                    // build the message text
                    string sMsgText = "";
                    // Integer division picks the unit: 45 gives "45 minutes", 90 gives "1 hour",
                    // 150 gives "2 hours", 2879 gives "47 hours", and both 2880 and 4000 give "2
                    // days".
                    if (nMinutesToClean < 60)
                    {
                        sMsgText = nMinutesToClean + " minutes";
                    }
                    else if (nMinutesToClean < 120)
                    {
                        sMsgText = "1 hour";
                    }
                    else if (nMinutesToClean < (24 * 60 * 2))
                    {
                        sMsgText = (nMinutesToClean / 60) + " hours";
                    }
                    else
                    {
                        sMsgText = (nMinutesToClean / (60 * 24)) + " days";
                    }

                    DialogResult result = MessageBox.Show("It has been at least " + sMsgText +
                        " since data has been downloaded from the service. Would you like to download data now?",
                        Pelmevia.Mobile.Resources.WtLanguageStrings.PACKAGETRACKER_PPC_MAIN_TITLE,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
 
                    if (result == DialogResult.Yes)
                    {
                        return true;
                    }
                }
            }


            return false;
        }

        /// <summary>
        /// Loads the active (record_status = 1) company_options row from cnData and needs exactly
        /// one such row. Any other count logs the count, shows an error box and leaves the previous
        /// options in place (null on first load, so CompanyOptions tries again on its next read).
        /// Exceptions are only logged.
        /// </summary>
        public static void RefreshCompanyOptions()
        {
            try
            {
                WtSqlSelect sqlSelect = new WtSqlSelect();
                sqlSelect.AddFromTable("company_options");
                sqlSelect.AddSelectColumn("*");
                sqlSelect.AddWhereCriteria("record_status", "=", 1);

                WtSqlResults wtResults = sqlSelect.ExecuteSql(WtPpcUtility.cnData, null);
                if (wtResults.RowCount == 1)
                {
                    // A fresh object replaces any earlier options and is filled with defaults
                    // first, so a column missing from the row keeps its default, and columns not
                    // named in the switch are ignored.
                    m_CompanyOptions = new WtCompanyOptions();
                    m_CompanyOptions.TimeMobileDataStale = 30;
                    m_CompanyOptions.SignatureRequired = "F";
                    m_CompanyOptions.SerializedNumber = 1;
                    m_CompanyOptions.MobileTimeOut = 0;
                    m_CompanyOptions.LogLevel = 0;
                    m_CompanyOptions.RecipientMode = (int)RecipientMode.EmployeeMode; // employee mode

                    for (int i = 0; i < wtResults.ColumnCount; i++)
                    {
                        String s = wtResults.GetColumnName(i);
                        switch (s)
                        {
                            case "company_id":
                                m_CompanyOptions.CompanyId = wtResults.GetValueAsInt(i, 0);
                                break;
                            case "log_level":
                                m_CompanyOptions.LogLevel = wtResults.GetValueAsInt(i, 0);
                                break;
                            case "mobile_time_out":
                                m_CompanyOptions.MobileTimeOut = wtResults.GetValueAsInt(i, 0);
                                break;
                            case "serialized_number":
                                m_CompanyOptions.SerializedNumber = wtResults.GetValueAsInt(i, 0);
                                break;
                            case "signature_required":
                                m_CompanyOptions.SignatureRequired = wtResults.GetValueAsString(i, 0);
                                break;
                            case "time_mobile_data_stale":
                                m_CompanyOptions.TimeMobileDataStale = wtResults.GetValueAsInt(i, 0);
                                break;
                            case "recipient_mode":
                                m_CompanyOptions.RecipientMode = wtResults.GetValueAsInt(i, 0);
                                break;
                        }
                    }
                }
                else
                {
                    PelmeviaLogger.Log(WtLogLevel.error, "RefreshCompanyOptions() row count: " + wtResults.RowCount);
                    MessageBox.Show( "Error loading options.", Pelmevia.Mobile.Resources.WtLanguageStrings.PACKAGETRACKER_PPC_MAIN_TITLE);
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "RefreshCompanyOptions(): " + ex.ToString() ); 
            }
            
        }

        /// <summary>
        /// Set by InitDeviceInfo; until it runs, the strings are null and IsPelmeviaDevice is
        /// false.
        /// </summary>
        public static string DeviceName { get; set; }
        public static string DevicePlatform { get; set; }
        public static string DeviceId { get; set; }
        public static bool IsPelmeviaDevice { get; set; }
    
        /// <summary>
        /// IsPelmeviaDevice is cleared first, so an exception leaves it false.
        /// </summary>
        public static void InitDeviceInfo()
        {
            try
            {
                IsPelmeviaDevice = false;
                DeviceName = Dns.GetHostName();
                String sDevicePlatform = DevicePlatform = string.Empty;
                String sDeviceId = DeviceId = string.Empty;

                // DecodeHardwareProductID fills the two locals through ref, and its return decides
                // whether they are kept, so on other devices DevicePlatform and DeviceId end
                // empty.
                IsPelmeviaDevice = DeviceInfo.DecodeHardwareProductID(ref sDevicePlatform, ref sDeviceId);

                if (IsPelmeviaDevice)
                {
                    DevicePlatform = sDevicePlatform;
                    // For WPA1000 the id comes instead from DeviceInfo.GetDeviceID(), cut at the
                    // first '-', so "12AB-34" gives "12AB". With no '-', IndexOf returns -1 and
                    // Substring throws; the catch logs it, leaving DevicePlatform set and DeviceId
                    // empty.
                    if (sDevicePlatform == "WPA1000")
                    {
                        string sGuid = DeviceInfo.GetDeviceID();
                        DeviceId = sGuid.Substring(0, sGuid.IndexOf('-'));
                    }
                    else
                    {
                        DeviceId = sDeviceId;
                    }
                }
            }
            catch (Exception ee)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "Error Initializing Device Info: " + ee.ToString()); 
            }
        }

    }
}
