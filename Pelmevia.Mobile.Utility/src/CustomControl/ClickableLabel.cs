/*
 * Keeps the font's name, size and style in fields and rebuilds Font from all three whenever one
 * changes, so setting FontSize keeps the chosen name and style. The default values of these fields
 * reach Font only once one of these setters runs.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Pelmevia.Mobile.CustomControl
{
    /// <summary>
    /// A label that takes clicks, with its font given by name, size and style.
    /// </summary>
    public class ClickableLabel : Label
    {
        private string m_sFontName = "Tahoma";
        private float m_fFontSize = 9F;
        private FontStyle m_FontStyle = FontStyle.Regular;

        public string FontName
        {
            get { return m_sFontName; }
            set { m_sFontName = value; UpdateFont(); }
        }

        public float FontSize
        {
            get { return m_fFontSize; }
            set { m_fFontSize = value; UpdateFont(); }
        }

        public FontStyle FontStyle
        {
            get { return m_FontStyle; }
            set { m_FontStyle = value; UpdateFont(); }
        }

        public ContentAlignment TextAlignment
        {
            get { return TextAlign; }
            set { TextAlign = value; }
        }

        private void UpdateFont()
        {
            // Each change builds a new Font object, which replaces the Label's earlier one.
            Font = new Font(m_sFontName, m_fFontSize, m_FontStyle);
        }
    }
}
