/*
 * Gathers static helpers for a small-screen WinForms app: form scaling, sizing and centring, modal
 * message dialogs built on WtMessageBox, a string-to-bool converter, string splitting, a file
 * existence check and a plain-text file logger. Each dialog helper resets the cursor, turns \n
 * into \r\n, fills in a new message form and shows it modally. HandleException also logs through
 * PelmeviaLogger first. LogIt reports its own failures through HandleException, so a failed write
 * shows a dialog.
 */
using System.Drawing;
using System.Windows.Forms;
using System;
using System.Text;
using System.IO;
using Pelmevia.Utility;

namespace Pelmevia.Mobile.Utility
{
    // This is now verified        8/20/2008
    public enum WtMobileDevices
    {
        NO_MOBILE_DEVICE,
        PDA_PALM_OS,
        PDT_WDT2200,
        PDT_FALCON_3xx,
        PDT_PT_2000,
        PPC_Symbol_PocketPC,
        PPC_Symbol_Win_CE,
        PPC_Symbol_Unknown,
        PPC_Unitech_Win_CE,
        PPC_PSC_Win_CE,
        PPC_Generic,
        PocketPC,
        Windows7Phone
    };

    public partial class WtMobileUtility
    {
        #region private Fields

        private static WtMobileDevices m_DevicePlatform;

        #endregion private Fields

        #region public Methods

        // This is now verified        8/2/2007
        public static void InitializeAutoScaleSettings(Form thisForm)
        {
            // Declares that the form was designed at 96 DPI, so DPI scaling resizes it on other
            // screens; at 192 DPI, for example, sizes double.
            thisForm.AutoScaleDimensions = new SizeF(96, 96);
            thisForm.AutoScaleMode = AutoScaleMode.Dpi;
        }

        // This is now verified        8/2/2007
        public static void InitializeForm(Form thisForm)
        {
            WtMobileUtility.InitializeAutoScaleSettings(thisForm);
            thisForm.Size = new Size(240, 320);
        }

        public static void CenterForm(Form thisForm)
        {
            WtMobileUtility.InitializeAutoScaleSettings(thisForm);
            // Uses the full bounds of the primary screen, so screen areas such as a taskbar are
            // not excluded. Example: a 240 by 320 screen and a 216 by 222 form give the location
            // (12, 49). A form larger than the screen gets a negative offset.
            Rectangle workingArea = Screen.PrimaryScreen.Bounds;
            int iMidX = (workingArea.Width - thisForm.Width) / 2;
            int iMidY = (workingArea.Height - thisForm.Height) / 2;
            thisForm.Location = (new Point(iMidX, iMidY));
        }
 
        #endregion public Methods

        #region public Properties

        // This is now verified        8/2/2007
        public static WtMobileDevices DevicePlatform
        {
            get
            {
                // Always stores and returns PPC_Generic, whatever the device.
                m_DevicePlatform = WtMobileDevices.PPC_Generic;
                return m_DevicePlatform;
            }
        }

        #endregion public Properties

        #region Utilities and shared procedures

        // This is now verified        4/30/2007
        public static void HandleException(string sErrorMsg, string sTitle)
        {
            Cursor.Current = Cursors.Default;
            PelmeviaLogger.Log(WtLogLevel.error, sErrorMsg);

            // A known service contract error text is replaced by a fixed title and message. The
            // original text has already been logged above, so it is missing only from the dialog.
            if (sErrorMsg.Contains("ContractFilter mismatch at the EndpointDispatcher"))
            {
                sTitle = "Contract Mismatch";
                sErrorMsg = "Contract mismatch error. \r\n\r\nIt could be that the Service and Mobile Device are on different versions. If the Service has been updated, please make sure it is restarted. Also, please verify that the latest version of the application is installed on the device.";
            }
            
            WtMessageBox msgBox = new WtMessageBox();
            // Turns a bare \n into \r\n so the multiline text box breaks lines; text that already
            // holds \r\n becomes \r\r\n.
            sErrorMsg = sErrorMsg.Replace("\n", "\r\n");
            msgBox.Title = sTitle;
            msgBox.Message = sErrorMsg;
            msgBox.MessageType = "OK";
            msgBox.ShowDialog();
        }

        // This is now verified        4/30/2007
        public static System.Windows.Forms.DialogResult YesNoMessageBox(string sMsg, string sTitle)
        {
            Cursor.Current = Cursors.Default;
            WtMessageBox msgBox = new WtMessageBox();
            sMsg = sMsg.Replace("\n", "\r\n");
            msgBox.Title = sTitle;
            msgBox.Message = sMsg;
            msgBox.MessageType = "YesNo";
            msgBox.ShowDialog();
            return msgBox.DialogResult;
        }

        // This is now verified        4/30/2007
        public static System.Windows.Forms.DialogResult YesAllNoMessageBox(string sMsg, string sTitle)
        {
            Cursor.Current = Cursors.Default;
            WtMessageBox msgBox = new WtMessageBox();
            sMsg = sMsg.Replace("\n", "\r\n");
            msgBox.Title = sTitle;
            msgBox.Message = sMsg;
            msgBox.MessageType = "YesAllNo";
            msgBox.ShowDialog();
            // The result is Yes, No, or Ignore, which the relabelled Yes To All button sets.
            return msgBox.DialogResult;
        }

        // This is now verified        4/30/2007
        public static System.Windows.Forms.DialogResult ShowMessageBox(string sMsg, string sTitle)
        {
            Cursor.Current = Cursors.Default;
            WtMessageBox msgBox = new WtMessageBox();
            sMsg = sMsg.Replace("\n", "\r\n");
            msgBox.Title = sTitle;
            msgBox.Message = sMsg;
            msgBox.MessageType = "OK";
            msgBox.ShowDialog();
            // Only an OK button is shown, and its handler sets no result of its own, so the value
            // returned is whatever the form holds after closing.
            return msgBox.DialogResult;
        }

        // This is now verified        4/30/2007
        public static bool ConvertToBoolean(string sValue)
        {
            // Only a single character can count as true: "1", "t" or "T" give true, and anything
            // else, including "0", "true" or an empty string, gives false. A null value throws on
            // Length.
            if (sValue.Length != 1) return false;
            if ((sValue.Equals("1")) || (sValue.ToLower().Equals("t"))) return true;
            return false;
        }

        // This is now verified        7/30/2007
        public static bool FileExist(string sFile)
        {
            return WtMobileUtility.FileExist(sFile, true);
        }

        // This is now verified        7/30/2007
        public static bool FileExist(string sFile, bool bZeroLengthOK)
        {
            // Any exception, such as one caused by an invalid path, is reported as the file not
            // existing.
            try
            {
                FileInfo fiFile = new FileInfo(sFile);
                // With bZeroLengthOK false, an existing empty file returns false.
                if (fiFile.Exists)
                {
                    if (bZeroLengthOK == true)
                    {
                        return true;
                    }
                    else if (fiFile.Length > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        // This is now verified        8/15/2008
        public static void LogIt(string sFileName, string sLogMsg)
        {
            WtMobileUtility.LogIt(sFileName, sLogMsg, true);
        }

        // This is now verified        8/15/2008
        public static void LogIt(string sFileName, string sLogMsg, bool bAppend)
        {
            try
            {
                // Writes one ASCII line per call, appending by default or overwriting when bAppend
                // is false; characters outside ASCII are written as '?'.
                using (StreamWriter outputFile = new StreamWriter(sFileName, bAppend, Encoding.ASCII))
                {
                    outputFile.WriteLine(sLogMsg);
                    outputFile.Close();
                }
            }
            catch (Exception ex)
            {
                // A failed write shows an error dialog with an empty title instead of throwing, so
                // callers never see the exception.
                WtMobileUtility.HandleException("LogIt(): " + ex.Message + "..." + sFileName, "");
            }
        }

        // This is now verified        9/03/2008
        public static string[] BreakUpString(string sOrig, string sDelimiter, int nMaxColumns)
        {
            // Pads the result with empty strings to at least nMaxColumns entries but never cuts it
            // short. Example: "a,b" split on "," with nMaxColumns 4 gives {a, b, "", ""}, and with
            // nMaxColumns 1 it gives {a, b}.
            string[] sTemp = BreakUpString(sOrig, sDelimiter);
            int nTemp = sTemp.GetUpperBound(0) + 1;
            if (nTemp >= nMaxColumns)
            {
                string[] sTemp2 = new string[nTemp];
                for (int y = 0; y < nTemp; y++)
                {
                    sTemp2[y] = sTemp[y];
                }
                return sTemp2;
            }
            string[] sTemp3 = new string[nMaxColumns];
            for (int x = 0; x < nTemp; x++)
            {
                sTemp3[x] = sTemp[x];
            }
            for (int y = nTemp; y < nMaxColumns; y++)
            {
                sTemp3[y] = "";
            }
            return sTemp3;
        }

        public static string[] BreakUpString(string sOrig, string sDelimiter)
        {
            // Keeps empty entries, so "a,,b" gives three parts and an empty input gives one empty
            // string.
            return sOrig.Split(new string[] { sDelimiter }, StringSplitOptions.None);
        }
        #endregion Utilities and shared procedures

    }
}
