/*
 * Pairs an integer id with a display name. ToString returns only the name, so a list control that
 * shows items through ToString displays the name while the id travels with the item.
 */
namespace Pelmevia.Mobile.Utility
{
    public class WtDualObject
    {
        #region private Variables
        private int m_nId;
        private string m_sName = "";
        #endregion private Variable

        #region public Methods
        public WtDualObject()
        {
            m_nId = 0;
            m_sName = "";
        }

        public WtDualObject(int nId, string sName)
        {
            m_nId = nId;
            m_sName = sName;
        }

        /// <summary>
        /// Returns the name as stored, which is null if the two-argument constructor or the Name
        /// setter was given null.
        /// </summary>
        public override string ToString()
        {
            return m_sName;
        }

        #endregion public Methods

        #region public Properties
        public int Id
        {
            get { return m_nId; }
            set { m_nId = value; }
        }

        public string Name
        {
            get { return m_sName; }
            set { m_sName = value; }
        }

        #endregion public Properties
    }

}
