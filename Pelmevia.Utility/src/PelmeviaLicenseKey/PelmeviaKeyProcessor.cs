using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;


namespace Pelmevia.Utility.PelmeviaLicenseKey
{
    /// <summary>
    /// PelmeviaKeyProcessor contains all the logic for the products to handle key codes and timeouts.
    /// </summary>
    public class PelmeviaKeyProcessor
    {
        /// <summary>
        /// Call the Set and Add methods before ProcessKey or PromptKey. The license registry path
        /// and value name have no defaults.
        /// </summary>
        public PelmeviaKeyProcessor()
        {
        }

        #region Properties

        /// <summary>
        /// Gets the days left if the product is in trial mode based on the timedout location passed in.
        /// </summary>
        public int DaysLeft { get { return m_nDaysLeft;} }

        /// <summary>
        /// Sets the web page to be displayed if no registry location or timeout is desired.
        /// </summary>
        /// <param name="swebpage">Web page to display.</param>
        public void SetWebPage(string swebpage)
        {
            m_swebpage = swebpage;
        }

        /// <summary>
        /// Set the location where the license key is stored in the registry.
        /// </summary>
        /// <param name="sRegKey">registry location.</param>
        public void SetLicRegKey(string sRegKey)
        {
            m_slicregkey = sRegKey;
        }

        /// <summary>
        /// Set the value name for where the license key is stored in the registry.
        /// </summary>
        /// <param name="sRegKeyValueName"></param>
        public void SetRegKeyValueName(string sRegKeyValueName)
        {
            m_sregkeyvaluename = sRegKeyValueName;
        }

        /// <summary>
        /// Set the demo grace period.
        /// </summary>
        /// <param name="n">Number of days of the demo grace period.</param>
        public void SetDemoDaysGracePeriod(int n)
        {
            m_nDemoGracePeriod = n;
        }
        #endregion
        #region Valid Product Ids
        /// <summary>
        /// Set the valid algorithm and product ids. This clears any ids added in the past.
        /// </summary>
        /// <param name="nAlgoId">Algorithm Id.</param>
        /// <param name="id1">Product Id of a product.</param>
        /// <param name="id2">Product Id of a product.</param>
        public void SetValidProductIds(int nAlgoId, int id1, int id2)
        {
            // After this, only this algorithm id and these two product types are accepted until
            // more are added.
            m_aListAlgids.Clear();
            m_aValidListIds0.Clear();
            m_aValidListIds1.Clear();

            m_aListAlgids.Add(nAlgoId);
            m_aValidListIds0.Add(id1);
            m_aValidListIds1.Add(id2);
        }

        /// <summary>
        /// Add valid algorithm and product ids.
        /// </summary>
        /// <param name="nAlgoId">Algorithm Id.</param>
        /// <param name="id1">Product Id of a product.</param>
        /// <param name="id2">Product Id of a product.</param>
        public void AddValidProductIds(int nAlgoId, int id1, int id2)
        {
            // Each list is deduplicated on its own, so the lists act as sets rather than aligned
            // rows. Any accepted algorithm id pairs with any listed product type.
            if (!m_aListAlgids.Contains(nAlgoId))
            {
                m_aListAlgids.Add(nAlgoId);
            }
            if (!m_aValidListIds0.Contains(id1))
            {
                m_aValidListIds0.Add(id1);
            }
            if (!m_aValidListIds1.Contains(id2))
            {
                m_aValidListIds1.Add(id2);
            }
        }
        #endregion

        #region Timeout Processing
        /// <summary>
        /// Set the location for the timeout detection in the registry.
        /// </summary>
        /// <param name="sloc">Registry key where timeout values are stored.</param>
        public void SetTimeoutLocation(string sloc)
        {
            m_stimeoutlocation = sloc;
        }

        /// <summary>
        /// Update the timout for the timeout location and record the last run date.
        /// </summary>
        /// <returns></returns>
        public int UpdateTimeout()
        {
            // This is the only place the first-run and last-run dates get written; KeyTimedOut
            // only reads them.
            PelmeviaTimeout PelmeviaTimeout = new PelmeviaTimeout();
            PelmeviaTimeout.SetTimeoutLocation(m_stimeoutlocation);
            PelmeviaTimeout.SetDemoDaysGracePeriod(m_nDemoGracePeriod);
            return (PelmeviaTimeout.UpdateTimeout());
        }
        #endregion

        #region Key Timeout
        /// <summary>
        /// Returns the inforcement level of the timedout period.
        /// </summary>
        /// <returns>
        /// -1	Aborted due to failure
        /// -2 Not enough priviledges to open the registry.
        /// 1  the license has timed-out so require a key.
        /// 0  The license has not timed-out, continue on as normal.
        /// -3 timeout error, the license will work but was not written out. This 
        ///    activation is the same as a grace period still being active.
        ///    Usefull when not running under an administrator account.
        /// -4 Unexpected exception in timemout processing.
        /// </returns>
        public int KeyTimedOut()
        {
            int nRet = -1;
            PelmeviaTimeout PelmeviaTimeout = new PelmeviaTimeout();
            PelmeviaTimeout.SetTimeoutLocation(m_stimeoutlocation);
            PelmeviaTimeout.SetDemoDaysGracePeriod(m_nDemoGracePeriod);
            nRet = PelmeviaTimeout.KeyTimeout();
            // DaysLeft stays at its initial 30 until this runs.
            this.m_nDaysLeft = PelmeviaTimeout.DaysLeft;
            return (nRet);
        }
        #endregion
        /// <summary>
        /// Is a key a demo key.
        /// </summary>
        /// <param name="sKey">Key to check.</param>
        /// <returns></returns>
        public bool IsDemoKey(string sKey)
        {
            // A null key throws here.
            return (sKey.EndsWith("1776"));
        }

        /// <summary>
        /// Checks that the key is a valid key with valid algorith id and returns. 
        /// return true for the various keys depending on the product types.
        /// </summary>
        /// <param name="sKey">Key to test.</param>
        /// <param name="bRegistrationKey">If true the key is valid and a registration key.</param>
        /// <param name="bActivationKey">If true the key is valid and an activation key.</param>
        /// <remarks>
        /// A product may have both registration and activation key algorithms, or just registrtion,
        /// or just activation. Use SetValidProductIds below for setting valid product ids.
        /// </remarks>
        public void ValidProductKey(string sKey, ref bool bRegistrationKey, ref bool bActivationKey)
        {
            PelmeviaKey wk;
            bRegistrationKey = false;
            bActivationKey = false;
            try
            {
                // The lists are compared with the translated ProductTypes value from
                // GetProductType, not the product id printed in the key.
                wk = new PelmeviaKey(sKey);
                if (wk.Validate(m_aListAlgids))
                {
                    int nprodType = wk.GetProductType();
                    // A type found in both lists sets both flags. A type found in neither leaves
                    // both false, even though the key passed its check.
                    if (m_aValidListIds0.Contains(nprodType))
                    {
                        bRegistrationKey = true;
                    }
                    if (m_aValidListIds1.Contains(nprodType))
                    {
                        bActivationKey = true;
                    }
                }
            }
            catch (Exception )
            {
                // Both flags stay false on any failure, so callers only need to test the flags.
                return;
            }
        }

        /// <summary>
        /// Prompts the user for a license key and then for an activation key if needed.
        /// </summary>
        /// <param name="nType">The dialog type.</param>
        /// <returns>A boolean success or fail to activate.</returns>
        public bool PromptKey(int nType)
        {
            bool bret = false;
            RegistryKey rootKey = null;
            string svalidkey = String.Empty;
            try{
                try
                {
                    // If opening the key fails, svalidkey stays empty and the prompts below still
                    // run.
                    rootKey = Registry.LocalMachine.OpenSubKey(m_slicregkey, true);
                    if (rootKey == null)
                    {
                        rootKey = Registry.LocalMachine.CreateSubKey(m_slicregkey);
                    }
                    svalidkey = (String)rootKey.GetValue(m_sregkeyvaluename);
                }
                catch (Exception )
                {
                    bret = false;
                }

                bool bregkey = false;
                bool bactivkey = false;
                bool bsuccess = false;

                ValidProductKey(svalidkey, ref bregkey, ref bactivkey);
                bsuccess = (bregkey || bactivkey);
                PelmeviaLicense wl = new PelmeviaLicense();
                if (nType == (int)PelmeviaLicense.DialogType.ACTIVATION_DIALOG_ONLY)
                {
                    wl.LicenseDialogType = (int)PelmeviaLicense.DialogType.STANDARD_LICENSE_DIALOG;
                }
                else if (nType == (int)PelmeviaLicense.DialogType.STANDARD_LICENSE_DIALOG)
                {
                    wl.LicenseDialogType = (int)PelmeviaLicense.DialogType.ACTIVATION_DIALOG_ONLY;
                }
                else
                {
                    wl.LicenseDialogType = (int)PelmeviaLicense.DialogType.REGISTRATION_DIALOG_ONLY;
                }
                // This repeats until a key matches either list or the user cancels. A stored valid
                // key skips the loop entirely.
                while (!bsuccess)
                {
                    if (wl.ShowDialog() == DialogResult.Cancel)
                    {
                        bret = false;
                        break;
                    }
                    ValidProductKey(wl.LicenseKey, ref bregkey, ref bactivkey);
                    bsuccess = (bregkey || bactivkey);
                    if (bsuccess)
                    {
                        svalidkey = wl.LicenseKey;
                        bret = true;
                        break;
                    }
                    MessageBox.Show("The code you entered was not a valid activation code. Please check the code and try again.","Invalid Code");
                }

                if (bsuccess)
                {
                    bret = true;
                    // The registration key is stored before asking for activation, so it persists
                    // even if the activation prompt is cancelled.
                    rootKey.SetValue(m_sregkeyvaluename, svalidkey);
                    // The same dialog is shown again with the registration key filled in, until an
                    // activation key is entered or the user cancels.
                    while (!bactivkey)
                    {
                        wl.RegistrationKey = svalidkey;
                        wl.txtKey.Focus();
                        if (wl.ShowDialog() == DialogResult.Cancel)
                        {
                            bret = false;
                            break;
                        }
                        ValidProductKey(wl.LicenseKey, ref bregkey, ref bactivkey);
                        bsuccess = (bregkey || bactivkey);
                        if (bactivkey)
                        {
                            svalidkey = wl.LicenseKey;
                            bret = true;
                        }
                        else
                        {
                            MessageBox.Show("The code you entered was not a valid activation code. Please check the key and try again.", "Invalid Key");
                        }
                    }
                    if (bactivkey)
                    {
                        bret = true;
                        // The activation key overwrites the registration key under the same value
                        // name.
                        rootKey.SetValue(m_sregkeyvaluename, svalidkey);
                    }
                }
            }
            catch (Exception )
            {
            }
            finally
            {
                if (rootKey != null)
                {
                    rootKey.Close();
                }
            }
            return bret;
        }

        /// <summary>
        /// Activates and adds the timeout processing.
        /// </summary>
        /// <returns>bool to show success or fail.</returns>
        /// <remarks>
        /// Returns true if the license is activated and the 
        /// timeout period is correct. This also prompts the user for a key if needed.
        /// </remarks>
        public bool ProcessKey()
        {
            bool bret = false;          // return value
            bool bwritable = false;     // assume the key is not writable
            RegistryKey rootKey = null; // the registry key
            string svalidkey = String.Empty;     // string valid key

            try
            {
                // Get the key and prompt the user for a license if not valid.
                // Note, if key not writable we only need a valid license.
                try
                {
                    // If the writable open throws, bwritable stays false and the read-only open
                    // below is tried. A null result only means the subkey does not exist yet.
                    rootKey = Registry.LocalMachine.OpenSubKey(m_slicregkey, true);
                    bwritable = true;
                    if (rootKey == null)
                    {
                        rootKey = Registry.LocalMachine.CreateSubKey(m_slicregkey);
                    }
                    svalidkey = (String)rootKey.GetValue(m_sregkeyvaluename);
                }
                catch (Exception e)
                {
                    PelmeviaLogger.Log(WtLogLevel.ERROR, "Error opening writable registry key: " + m_slicregkey + " : " + e.Message);
                    bret = false;
                }
                if (!bwritable)
                {
                    try
                    {
                        rootKey = Registry.LocalMachine.OpenSubKey(m_slicregkey, false);
                        if (rootKey == null)
                        {
                            rootKey = Registry.LocalMachine.CreateSubKey(m_slicregkey);
                        }
                        svalidkey = (String)rootKey.GetValue(m_sregkeyvaluename);
                    }
                    catch (Exception e)
                    {
                        PelmeviaLogger.Log(WtLogLevel.ERROR, "Error opening registry key read only: " + m_slicregkey + " : " + e.Message);
                        bret = false;
                    }
                }
                bool bregkey = false;
                bool bactivkey = false;
                bool bsuccess = false;

                ValidProductKey(svalidkey, ref bregkey, ref bactivkey);
                bsuccess = (bregkey || bactivkey);
                // Prompting only happens when the key is writable, since an entered key could not
                // be saved otherwise.
                if (bwritable)
                {
                    while (!bsuccess)
                    {
                        PelmeviaLicense wl = new PelmeviaLicense();
                        wl.LicenseDialogType = (int)PelmeviaLicense.DialogType.STANDARD_LICENSE_DIALOG;
                        if (wl.ShowDialog() == DialogResult.Cancel)
                        {
                            bret = false;
                            break;
                        }
                        ValidProductKey(wl.LicenseKey, ref bregkey, ref bactivkey);
                        bsuccess = (bregkey || bactivkey);
                        if (bsuccess)
                        {
                            svalidkey = wl.LicenseKey;
                            bret = true;
                            break;
                        }
                        MessageBox.Show("The code you entered was not a valid activation code. Please check the code and try again.", "Invalid Code");
                    }
                }
                else if (!bsuccess)
                {
                    // With a read-only key and no valid stored key, the user cannot fix the
                    // license from this account, so the method fails without prompting.
                    MessageBox.Show("The product key is invalid and this Windows user does not have the proper security rights to update the key. You must run this application from a Windows account with Admin rights to update the license.", "Invalid key and not enough rights to update license.");
                    bret = false;
                    bsuccess = false;
                }

                // if we succeeded then check for non bactivkey
                // and ask for an activation key if needed.
                if (bsuccess)
                {
                    bret = true;        // assume success
                    if (bwritable)
                    {
                        // The key is saved before the trial check, so a valid registration key is
                        // kept even if the trial has ended.
                        rootKey.SetValue(m_sregkeyvaluename, svalidkey);
                    }

                    // Handle the timeout processing if the key is not an activation key.
                    // This uses the class member variables as specified via set properties.
                    while (!bactivkey)
                    {
                        // Each pass reads the trial state again, so a rejected activation entry
                        // returns here and prompts again while still timed out. Until
                        // UpdateTimeout has recorded dates, this returns -3, which is accepted
                        // below.
                        int nret = KeyTimedOut();
                        if (nret < 0)
                        {
                            // timeout and registry permissions issues.
                            // We allow the license to operate as is but do not update the time.
                            if (nret == -3)
                            {
                                // -3 means no dates are recorded or nothing could be written; the
                                // registration key is allowed to work.
                                bret = true;
                                break;
                            }
                            // fatal error in timeout
                            bret = false;
                            break;
                        }
                        else if (nret > 0)
                        {
                            // we have timed out and we need a new key.
                            if (bwritable)
                            {
                                // prompt for a key until valid or cancelled.
                                PelmeviaLicense wl = new PelmeviaLicense();
                                // Only an activation key ends a timed-out trial. A valid
                                // registration key entered here does not leave the loop.
                                wl.LicenseDialogType = (int)PelmeviaLicense.DialogType.ACTIVATION_DIALOG_ONLY;
                                wl.RegistrationKey = svalidkey;
                                if (wl.ShowDialog() == DialogResult.Cancel)
                                {
                                    bret = false;
                                    break;
                                }
                                ValidProductKey(wl.LicenseKey, ref bregkey, ref bactivkey);
                                bsuccess = (bregkey || bactivkey);
                                if (bactivkey)
                                {
                                    svalidkey = wl.LicenseKey;
                                    bret = true;
                                    break;
                                }
                                MessageBox.Show("The code you entered was not a valid activation code. Please check the code and try again.", "Invalid Code");
                            }
                            else
                            {
                                // Without write access an activation key could not be stored, so a
                                // timed-out trial simply fails.
                                MessageBox.Show("The trial period has timed out. You must run this application from a Windows account with Admin rights to update the license.", "Trial period timed out and not enough rights to update license.");
                                bret = false;
                                break;
                            }
                        }
                        else
                        {
                            // we were successful and detected no timeout.
                            bret = true;
                            break;
                        }
                    }
                    if (bactivkey)
                    {
                        // An activation key bypasses the trial check and is written back when the
                        // registry is writable.
                        bret = true;        // an activation key always succeeds
                        if (bwritable)
                        {
                            rootKey.SetValue(m_sregkeyvaluename, svalidkey);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Unexpected errors are shown to the user, and the method returns whatever bret
                // held when the error occurred.
                MessageBox.Show("Error processing license key: " + e.Message, "License Key Processing Exception");
            }
            finally
            {
                if (rootKey != null)
                {
                    rootKey.Close();
                }
            }
            return bret;
        }

        // the various product keys.
        private int m_nDaysLeft = 30;       // the number of days left to user if in trial mode.
        private string m_swebpage = "www.productsite.example";    // web page to show if no key is valid.
        private List<Int32> m_aListAlgids = new List<Int32>();    // list of valid algorithm ids.
        private int m_nDemoGracePeriod = 30;
        private List<Int32> m_aValidListIds0 = new List<Int32>(); // first set of valid product ids
        private List<Int32> m_aValidListIds1 = new List<Int32>(); // second set of valid product ids
        private string m_slicregkey;        // the license key in the registry.
        private string m_sregkeyvaluename;  // value name
        private string m_stimeoutlocation;   // location to store timeout keys if they are to be checked.
    }
}
