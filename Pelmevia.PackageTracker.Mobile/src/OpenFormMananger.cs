/*
 * Keeps one static list of open forms so the application can shut them all down at once. Forms are
 * added and removed as they open and close. CloseAll walks the list from newest to oldest and asks
 * each ScannableBaseForm or MainForm to finish and close; forms of any other type are left open. A
 * wait cursor is shown while this runs and reset afterwards, even after an error.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OpenNETCF.Windows.Forms;



using Pelmevia.Generated;
using Pelmevia.PackageTracker.Mobile.Utility;

namespace Pelmevia.PackageTracker.Mobile
{
    public class OpenFormMananger
    {
        static List<Form> m_listOpenForms = new List<Form>();

        public static void AddOpenedForm(Form formToAdd)
        {
            m_listOpenForms.Add(formToAdd);
        }

        public static void RemoveOpenedForm(Form formToRemove)
        {
            m_listOpenForms.Remove(formToRemove);
        }

        public static void CloseAll()
        {
            try
            {
                // Going backwards keeps the lower indices valid if closing a form removes it from
                // this list.
                for (int i = m_listOpenForms.Count - 1; i >= 0; i--)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    Cursor.Show();
                    if (m_listOpenForms[i] is ScannableBaseForm)
                    {
                        (m_listOpenForms[i] as ScannableBaseForm).FinishAndCloseNowInvoke();
                    }
                    else if( m_listOpenForms[i] is MainForm )
                    {
                        (m_listOpenForms[i] as MainForm).FinishAndCloseNowInvoke();
                    }
                }
            }
            catch (Exception ex)
            {
                Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.Error, "OpenFormManager.CloseAll(): " + ex.ToString());
                // The error box is shown only when user-license checking is turned on; otherwise
                // the failure is only logged.
                if (WtPpcUtility.NeedToValidateUserLicense)
                {
                    Cursor.Current = Cursors.Default;
                    Cursor.Hide();
                    MessageBox.Show("Error closing application. No other transactions will be uploaded because you don't have a valid user license. Please close and re-open the application.", Pelmevia.Mobile.Resources.WtLanguageStrings.PACKAGETRACKER_MOBILE_MAIN_TITLE);
                }
            }

            Cursor.Current = Cursors.Default;
            Cursor.Hide();
        }
    }
}
