/*
 * Holds references to up to four WinForms controls, plus an enabled flag, a pinned flag and a
 * name, so one record can describe a control together with its label, edit and info controls. Each
 * member is a public field that a pass-through property exposes again, so reads and writes through
 * either form reach the same storage.
 */
using System.Windows.Forms;

namespace Pelmevia.Mobile.Utility
{
    public class WtControl
    {
        public Control m_ControlObj;
        public Control m_LabelControlObj;
        public Control m_EditControlObj;
        public Control m_InfoControlObj;
        /// <summary>
        /// Defaults to false; the other fields take the language defaults, which is null for the
        /// controls and the name and false for the pinned flag.
        /// </summary>
        public bool m_CtlEnabled = false;
        public bool m_CtlPinned;
        public string m_CtlName;

        //************************** properties********************************
        public Control ControlObj
        {
            get { return m_ControlObj; }
            set { m_ControlObj = value; }
        }

        public Control LabelControlObj
        {
            get { return m_LabelControlObj; }
            set { m_LabelControlObj = value; }
        }

        public Control EditControlObj
        {
            get { return m_EditControlObj; }
            set { m_EditControlObj = value; }
        }

        public Control InfoControlObj
        {
            get { return m_InfoControlObj; }
            set { m_InfoControlObj = value; }
        }

        public bool CtlEnabled
        {
            get { return m_CtlEnabled; }
            set { m_CtlEnabled = value; }
        }

        public bool CtlPinned
        {
            get { return m_CtlPinned; }
            set { m_CtlPinned = value; }
        }

        public string CtlName
        {
            get { return m_CtlName; }
            set { m_CtlName = value; }
        }
    }
}
