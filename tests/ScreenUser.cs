using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelmevia.IPSyncMobile;
using Pelmevia.Mobile.Utility;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Pelmevia.Tests
{
    /// <summary>
    /// Plays the user at the device's screen while a call runs: closes the sync progress dialog
    /// once its Close button shows, and answers message boxes (Yes where asked), keeping their text.
    /// </summary>
    public static class ScreenUser
    {
        public static readonly List<string> Messages = new List<string>();

        public static T Answering<T>(Func<T> action)
        {
            Messages.Clear();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) => Answer();
            timer.Start();
            try
            {
                return action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        /// <summary>Answers a dialog on the thread that shows it, which may be a sync thread.</summary>
        private static void Close(Form form, DialogResult answer)
        {
            form.BeginInvoke((MethodInvoker)(() => form.DialogResult = answer));
        }

        private static void Answer()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                IPSyncMobileProgress progress = form as IPSyncMobileProgress;
                WtMessageBox wtBox = form as WtMessageBox;
                if (progress != null)
                {
                    Control[] close = form.Controls.Find("btnClose", true);
                    if (close.Length > 0 && close[0].Visible) progress.ManuallyClose();
                }
                else if (wtBox != null)
                {
                    Messages.Add(form.Controls.Find("txtMsg", true)[0].Text);
                    DialogResult answer = form.Controls.Find("btnYes", true)[0].Visible ? DialogResult.Yes : DialogResult.OK;
                    Close(form, answer);
                }
                else if (form.GetType().Name == "MessageBoxForm")
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Messages.Add(text == null ? form.Text : (string)text.GetValue(form));
                    Close(form, DialogResult.OK);
                }
            }
        }
    }
}
