using System.Drawing;
using System.Windows.Forms;

namespace Pelmevia.Mobile.CustomControl
{
    /// <summary>
    /// A button showing an image, and another image while it is disabled.
    /// </summary>
    public class ImageButton : Button
    {
        private Image m_Image;
        private Image m_DisabledImage;

        public ImageButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
        }

        public new Image Image
        {
            get { return m_Image; }
            set { m_Image = value; ShowImage(); }
        }

        public Image DisabledImage
        {
            get { return m_DisabledImage; }
            set { m_DisabledImage = value; ShowImage(); }
        }

        /// <summary>Text shown while the pointer rests on the button.</summary>
        public string ToolTip { get; set; }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
            ShowImage();
        }

        private void ShowImage()
        {
            base.Image = (!Enabled && m_DisabledImage != null) ? m_DisabledImage : m_Image;
        }
    }
}
