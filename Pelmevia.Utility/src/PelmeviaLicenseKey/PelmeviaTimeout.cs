using System;
using Pelmevia.Utility;
using Microsoft.Win32;

namespace Pelmevia.Utility.PelmeviaLicenseKey
{
    /// <summary>
    /// Class to handle timout or demo license. This class sets a timeout period and handles
    /// times processing for the main application to determine if it has timedout.
    /// </summary>
    public class PelmeviaTimeout
    {
        /// <summary>
        /// This is a subkey under HKEY_CURRENT_USER, so trial dates are kept per Windows user,
        /// while the license itself lives under HKEY_LOCAL_MACHINE.
        /// </summary>
        private string m_stimeoutlocation;      // the location where the timer registry is stored.
        private int m_nDemoDaysLeft;        // the number of days left to user if in trial mode.

        // Internal timeout key value definitions
        private const string csPerformanceKey1 = "Performance Key 1";  // The first time the app was run
        /// <summary>
        /// Both values hold 30-digit strings from EncryptDate, not readable dates. The first-run
        /// value is written once and never changed; the last-run value only moves forward.
        /// </summary>
        private const string csPerformanceKey2 = "Performance Key 2";  // The last time the app was run

        private int m_nDemoGracePeriod = 30;    // How many days the demo grace period is.
        #region Properties

        /// <summary>
        /// Set the location for where the timeout information is stored in the registry.
        /// </summary>
        /// <param name="sloc">the location where the timeout registry information is stored.</param>
        public void SetTimeoutLocation(string sloc)
        {
            m_stimeoutlocation = sloc;
        }

        /// <summary>
        /// Get the days left in the current trial period.
        /// </summary>        
        public int DaysLeft {
            get { return (m_nDemoDaysLeft);} 
        }
        /// <summary>
        /// Set the demo grace period.
        /// </summary>
        /// <param name="n"></param>
        public void SetDemoDaysGracePeriod(int n)
        {
            m_nDemoGracePeriod = n;
        }
        #endregion

        /// <summary>
        /// Decrypts some arbitrary characters into the actual date. Date specs is in MMDDYYYY 
        /// Takes an input string of 30 chars and finds the valid dates there.
        /// Some app knowledge is needed to find where the date is stored.
        /// Assumptions: name and search positions, assure decryption of BASE10 numbers.
        /// </summary>
        /// <param name="sDate">A 30 character date string</param>
        /// <returns>the MMDDYYYY as a  string </returns>
        public string DecryptDate(string sDate)
        {
            string sRet = string.Empty;

            // These eight positions must match EncryptDate's. Month digits sit at 25 and 3, day
            // digits at 18 and 2, and year digits at 20, 9, 29 and 15.
            int[] npos = new int[8] { 25, 3, 18, 2, 20, 9, 29, 15 };
            for (int i = 0; i < 8; i++)
            {
                // A stored value shorter than 30 characters throws here; callers turn that into an
                // error code.
                sRet = sRet + sDate.Substring(npos[i], 1);
            }
            return sRet;
        }

        /// <summary>
        /// Encrypts a date that is in the passed in string and returns the encrypted
        /// date. Random filler digits hide the real date in the string.
        /// Dates are BASE10 numberic for this purpose.
        /// </summary>
        /// <param name="sDate">the date in MMDDYYYY format.</param>
        /// <returns>An encrypted string of 30 chars containing the encrypted date.</returns>
        public string EncryptDate(string sDate)
        {
            // Each random filler byte becomes one digit through % 10. The placed date digits (0-9)
            // are unchanged by % 10, so the result is all digits and DecryptDate recovers the date
            // exactly.
            Random r = new Random();
            byte[] k = new byte[30];
            r.NextBytes(k);

            int[] npos = new int[8] { 25, 3, 18, 2, 20, 9, 29, 15 };
            for (int i = 0; i < 8; i++)
            {
                k[npos[i]] = Convert.ToByte(sDate.Substring(i, 1));
            }
            string sRet = String.Empty;

            for (int i = 0; i < 30; i++)
            {
                sRet = sRet + (k[i] % 10).ToString();
            }
            return sRet;
        }

        /// <summary>
        /// Converts a MMDDYYYY string to a date time structure.
        /// </summary>
        /// <param name="sdate">String in MMDDYYYY format.</param>
        /// <returns>A date time.</returns>
        public DateTime MakeDateTimeFromMMDDYYYY(string sdate)
        {
            // The year is everything after the fourth character. A month or day out of range
            // throws in the DateTime constructor, and callers report that as an error code.
            int ny = Convert.ToInt32(sdate.Substring(4));
            int nm = Convert.ToInt32(sdate.Substring(0, 2));
            int nd = Convert.ToInt32(sdate.Substring(2, 2));
            return (new DateTime(ny,nm,nd));
        }

        /// <summary>
        /// Does the actual key timeout processing. Uses the settable location and number of days for demo 
        /// processing.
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
        public int KeyTimeout()
        {
            int nret = 1;
            RegistryKey rootKey = null;
            try
            {
                // This stays 0 unless a first-run date is found.
                m_nDemoDaysLeft = 0;    // assume it has timed out and we don't know how long we are left
                // sanity check of timeout registry location
                if (m_stimeoutlocation == null || m_stimeoutlocation.Length == 0)
                {
                    return -1;
                }

                // try to open writable registry location for timeout processing
                try
                {
                    rootKey = Registry.CurrentUser.OpenSubKey(m_stimeoutlocation, true);
                    if (rootKey == null)
                    {
                        rootKey = Registry.CurrentUser.CreateSubKey(m_stimeoutlocation);
                    }
                }
                catch (Exception )
                {
                    nret = -2;
                }
                
                // find out when we were first and last updated.
                try
                {
                    object o = rootKey.GetValue(csPerformanceKey1);
                    object o2 = rootKey.GetValue(csPerformanceKey2);
                    if (o != null)			// if not null we have timeout values
                    {
                        DateTime dt1 = MakeDateTimeFromMMDDYYYY(this.DecryptDate((string)o));
                        m_nDemoDaysLeft = m_nDemoGracePeriod;       // assume not timedout so set the number of days left to grace period
                        if (o2 != null)
                        {
                            DateTime dt2 = MakeDateTimeFromMMDDYYYY(this.DecryptDate((string)o2));
                            DateTime dtnow = DateTime.Now;
                            // Stored dates carry no time of day, so any moment from midnight of
                            // the last-run day onward gives a positive span. Only a clock set
                            // before that day is treated as timed out.
                            TimeSpan ndays = dtnow - dt2;
                            if (ndays.TotalDays > 0)
                            {
                                ndays = dtnow - dt1;
                                if (ndays.TotalDays >= m_nDemoGracePeriod)
                                {
                                    nret = 1;       // we are past the timeout period.
                                    m_nDemoDaysLeft = 0; // timedout so no days left
                                }
                                else
                                {
                                    // Whole days are truncated. With a 30-day grace period and a
                                    // first run 10.5 days ago, 20 days are left; once 30 full days
                                    // have passed, the trial ends.
                                    m_nDemoDaysLeft = m_nDemoGracePeriod - (int)ndays.TotalDays;
                                    nret = 0;           // we are not timed out.
                                }
                            }
                            else
                            {
                                m_nDemoDaysLeft = 0; // clock is before the last run so treat as timed out
                                nret = 1;
                            }
                        }
                        else
                        {
                            // With no last-run date recorded, the full grace period is reported.
                            nret = -3;
                            m_nDemoDaysLeft = m_nDemoGracePeriod;
                        }
                    }
                    else
                    {
                        // With no first-run date, UpdateTimeout has not run yet. -3 lets the
                        // product work with the full grace period.
                        nret = -3;
                        m_nDemoDaysLeft = m_nDemoGracePeriod;
                    }
                }
                catch (Exception )
                {
                    nret = -4;
                }
            }
            catch (Exception)
            {
                nret = -4;
            }
            finally
            {
                if (rootKey != null)
                {
                    rootKey.Close();
                }
            }
            return nret;
        }

        /// <summary>
        /// Updates the timout key and records the date of the last run.
        /// </summary>
        /// <returns>
        /// -1	Aborted due to failure
        /// -3 Error updating the timeout registry values.
        /// 1  Success.
        /// </returns>        
        public int UpdateTimeout()
        {
            int nret = 1;
            RegistryKey rootKey = null;
            try
            {
                if (m_stimeoutlocation == null || m_stimeoutlocation.Length == 0)
                {
                    return -1;
                }
                try
                {
                    rootKey = Registry.CurrentUser.OpenSubKey(m_stimeoutlocation, true);
                    if (rootKey == null)
                    {
                        rootKey = Registry.CurrentUser.CreateSubKey(m_stimeoutlocation);
                    }
                }
                catch (Exception )
                {
                    nret = -2;
                }

                // find out when we were first and last updated.
                object o = rootKey.GetValue(csPerformanceKey1);
                object o2 = rootKey.GetValue(csPerformanceKey2);
                DateTime dtnow = System.DateTime.Now;
                if (o == null)
                {
                    // The first run writes both dates, which starts the grace period.
                    rootKey.SetValue(csPerformanceKey1, this.EncryptDate(dtnow.ToString("MMddyyyy")));
                    rootKey.SetValue(csPerformanceKey2, this.EncryptDate(dtnow.ToString("MMddyyyy")));
                }
                else if (o2 == null)
                {
                    rootKey.SetValue(csPerformanceKey2, this.EncryptDate(dtnow.ToString("MMddyyyy")));
                }
                else
                {
                    DateTime dt2 = this.MakeDateTimeFromMMDDYYYY(this.DecryptDate((string)o2));
                    TimeSpan ndays = dtnow - dt2;
                    // The last-run date only moves forward. If the clock is set back, it stays put
                    // and KeyTimeout then reports a timeout.
                    if (ndays.TotalDays > 0)
                    {
                        rootKey.SetValue(csPerformanceKey2, this.EncryptDate(dtnow.ToString("MMddyyyy")));
                    }
                }
            }
            catch (Exception)
            {
                nret = -3;
            }
            finally
            {
                if (rootKey != null)
                {
                    rootKey.Close();
                }
            }
            return nret;
        }
    }
}
