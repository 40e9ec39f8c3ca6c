/*
 * Looks up company and user records in the local database held by WtPpcUtility.cnData, building
 * each query by naming columns with AddKeyField and setting the matching properties before calling
 * Retrieve or RetrieveArray. CheckUser matches an active logon and password, fills the shared
 * static WtPpcUtility.UserLoggedOn, and then sets its permission flags through SetPrivileges.
 * ResetPrivileges re-reads that same user later to refresh the flags. The user and company lookups
 * match only record_status 1. Exceptions in the public methods are logged and turned into -1 or
 * false.
 */
using System;
using Pelmevia.Generated;
using Pelmevia.PackageTracker.Mobile.Utility;
using Pelmevia.Utility;

namespace Pelmevia.PackageTracker.Mobile.Rules
{
    public class WtCompanyRules
    {
        /// <summary>
        /// Fixed at construction; GetLicenseId and GetLicensedUsers use it to scope their queries.
        /// </summary>
        private int m_nCompanyId;

        public WtCompanyRules(int nCompanyId)
        {
            m_nCompanyId = nCompanyId;
        }

        public int GetLicenseId()
        {
            // Stays -1 when no active company matches or the query throws, so callers can tell
            // failure from a real license id.
            int nLicenseId = -1;

            try
            {
                WtCompany company = new WtCompany();
                // The query matches on each column added here, using the value of the property set
                // right after it.
                company.AddKeyField("record_status");
                company.RecordStatus = 1;
                company.AddKeyField("company_id");
                company.CompanyId = m_nCompanyId;
                if (company.Retrieve(WtPpcUtility.cnData))
                {
                    nLicenseId = company.LicenseId;
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, ex.ToString());
            }

            return nLicenseId;
        }

        public int GetLicensedUsers()
        {
            // Stays -1 only when the query throws or returns null; an empty array gives 0.
            int nCount = -1;

            try
            {
                WtUser user = new WtUser();
                user.AddKeyField("company_id");
                user.CompanyId = m_nCompanyId;
                user.AddKeyField("record_status");
                user.RecordStatus = 1;
                // Counts every active user row of this company, so five matching rows return 5.
                WtUser[] users = user.RetrieveArray(WtPpcUtility.cnData);

                if (users != null)
                {
                    nCount = users.Length;
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, ex.ToString());
            }

            return nCount;
        }

        public bool CheckUser(string sUserName, string sPassword)
        {
            bool bResult = false;

            try
            {
                WtUser user = new WtUser();
                user.AddKeyField("user_logon");
                user.UserLogon = sUserName;
                user.AddKeyField("user_password");
                user.UserPassword = sPassword;
                user.AddKeyField("record_status");
                user.RecordStatus = 1;

                // When no active user has this logon and password, UserLoggedOn is left as it was
                // and false is returned.
                if (user.Retrieve(WtPpcUtility.cnData))
                {
                    // A fresh object replaces any previous user, so flags and the professional
                    // setting from an earlier login do not carry over.
                    WtPpcUtility.UserLoggedOn = new WtPpcUtility.WtCurrentUser();
                    WtPpcUtility.UserLoggedOn.UserID = user.UserId;
                    WtPpcUtility.UserLoggedOn.UserName = user.UserLogon;
                    WtPpcUtility.UserLoggedOn.CompanyID = user.CompanyId;

                    // This lookup matches on record_status alone. If no row is found,
                    // IsProfessioanl keeps the new object's default.
                    WtCompany company = new WtCompany();
                    company.AddKeyField("record_status");
                    company.RecordStatus = 1;
                    if (company.Retrieve(WtPpcUtility.cnData))
                    {
                        WtPpcUtility.UserLoggedOn.IsProfessioanl = 
                            company.LicenseId == 2;
                    }

                    // Login succeeds only if the user's group grants mobility or admin.
                    // UserLoggedOn stays filled even when this returns false.
                    bResult = SetPrivileges(user.GroupId, user.CompanyId);
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, ex.ToString());
                // An exception reports failure, although UserLoggedOn may already have been
                // replaced by then.
                bResult = false;
            }

            return bResult;
        }

        public void ResetPrivileges()
        {
            try
            {
                // SetPrivileges writes into UserLoggedOn, so without a logged-on user there is
                // nothing to refresh and nothing is done.
                if (WtPpcUtility.UserLoggedOn != null)
                {
                    WtUser user = new WtUser();
                    user.AddKeyField("user_id");
                    user.AddKeyField("company_id");
                    user.AddKeyField("record_status");
                    user.UserId = WtPpcUtility.UserLoggedOn.UserID;
                    user.CompanyId = WtPpcUtility.UserLoggedOn.CompanyID;
                    user.RecordStatus = 1;
                    if (user.Retrieve(WtPpcUtility.cnData))
                    {
                        // The result is ignored here; only the refreshed flags matter.
                        SetPrivileges(user.GroupId, user.CompanyId);
                    }
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "ResetPrivileges(): " + ex.ToString());
            }
        }

        /// <summary>
        /// Has no try block, so any exception reaches the caller's catch. UserLoggedOn must already
        /// be set. Returns true only for a mobility or admin code.
        /// </summary>
        private bool SetPrivileges(int nGroupId, int nCompanyId)
        {
            bool bResult = false;

            WtUserGroupPrivilege privilege = new WtUserGroupPrivilege();
            privilege.AddKeyField("group_id");
            privilege.GroupId = nGroupId;
            privilege.AddKeyField("company_id");
            privilege.CompanyId = nCompanyId;
            WtUserGroupPrivilege[] privileges = privilege.RetrieveArray(WtPpcUtility.cnData);

            // Reset the privileges
            WtPpcUtility.UserLoggedOn.CanMobileLogin = false;
            WtPpcUtility.UserLoggedOn.CanAdmin = false;
            WtPpcUtility.UserLoggedOn.CanReceive = false;
            WtPpcUtility.UserLoggedOn.CanEnroute = false;
            WtPpcUtility.UserLoggedOn.CanHold = false;
            WtPpcUtility.UserLoggedOn.CanDeliver = false;
            WtPpcUtility.UserLoggedOn.CanNewRecipient = false;
            WtPpcUtility.UserLoggedOn.CanUpdateRecipient = false;
            WtPpcUtility.UserLoggedOn.CanNewLocation = false;

            // Unknown codes are ignored and duplicates are harmless. For example, codes "receive"
            // and "admin" set CanReceive and CanAdmin and return true, while "receive" alone
            // returns false.
            for (int i = 0; i < privileges.Length; i++)
            {
                switch (privileges[i].SecurityCode)
                {
                    case "mobility":
                        WtPpcUtility.UserLoggedOn.CanMobileLogin = true;
                        bResult = true;
                        break;
                    case "admin":
                        WtPpcUtility.UserLoggedOn.CanAdmin = true;
                        bResult = true;
                        break;
                    case "receive":
                        WtPpcUtility.UserLoggedOn.CanReceive = true;
                        break;
                    case "enroute":
                        WtPpcUtility.UserLoggedOn.CanEnroute = true;
                        break;
                    case "hold":
                        WtPpcUtility.UserLoggedOn.CanHold = true;
                        break;
                    case "delivery":
                        WtPpcUtility.UserLoggedOn.CanDeliver = true;
                        break;
                    case "recipient_new":
                        WtPpcUtility.UserLoggedOn.CanNewRecipient = true;
                        break;
                    case "recipient_edit":
                        WtPpcUtility.UserLoggedOn.CanUpdateRecipient = true;
                        break;
                    case "location_new":
                        WtPpcUtility.UserLoggedOn.CanNewLocation = true;
                        break;
                }
            }

            return bResult;
        }
    }
}
