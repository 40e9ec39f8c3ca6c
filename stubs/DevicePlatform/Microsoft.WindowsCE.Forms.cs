// Stand-in for Microsoft.WindowsCE.Forms, the .NET Compact Framework's device forms library. The
// program runs on a desktop here, standing for a generic Windows CE device with no soft keyboard.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
    public enum WinCEPlatform
    {
        Unknown,
        PocketPC,
        Smartphone,
        WinCEGeneric
    }

    public static class SystemSettings
    {
        public static WinCEPlatform Platform
        {
            get { return WinCEPlatform.WinCEGeneric; }
        }
    }

    /// <summary>The soft input panel: only its on/off state.</summary>
    public class InputPanel : Component
    {
        public bool Enabled { get; set; }
    }

    /// <summary>A bubble notification; kept as its values, nothing is shown.</summary>
    public class Notification : Component
    {
        public string Caption { get; set; }
        public string Text { get; set; }
        public Icon Icon { get; set; }
        public int InitialDuration { get; set; }
        public bool Visible { get; set; }
    }

    public struct Message
    {
        public IntPtr HWnd;
        public int Msg;
        public IntPtr WParam;
        public IntPtr LParam;
        public IntPtr Result;

        public static Message Create(IntPtr hWnd, int msg, IntPtr wparam, IntPtr lparam)
        {
            return new Message { HWnd = hWnd, Msg = msg, WParam = wparam, LParam = lparam };
        }
    }

    public class MessageWindow
    {
        private const int CB_SHOWDROPDOWN = 0x014F;

        /// <summary>Carries out the messages the program sends: CB_SHOWDROPDOWN opens or closes a combo box's list.</summary>
        public static void SendMessage(ref Message m)
        {
            ComboBox combo = Control.FromHandle(m.HWnd) as ComboBox;
            if (m.Msg == CB_SHOWDROPDOWN && combo != null)
            {
                combo.DroppedDown = m.WParam != IntPtr.Zero;
            }
        }
    }
}
