using System.Drawing;
using System.Windows.Forms;

namespace Pelmevia.Mobile.CustomControl
{
    /// <summary>
    /// An image that takes clicks; it can be scaled to fit the control.
    /// </summary>
    public class ClickableImage : PictureBox
    {
        public Image ImageContent
        {
            get { return Image; }
            set { Image = value; }
        }

        public bool ResizeImageToFit
        {
            get { return SizeMode == PictureBoxSizeMode.Zoom; }
            set { SizeMode = value ? PictureBoxSizeMode.Zoom : PictureBoxSizeMode.Normal; }
        }

        public string FontName { get; set; }
        public float FontSize { get; set; }
        public FontStyle FontStyle { get; set; }
        public ContentAlignment TextAlignment { get; set; }
    }
}
