// Stand-in for the OpenNETCF Smart Device Framework: its tray icon (kept as its values), the
// device's power notifications (a desktop is never woken from suspend, so PowerUp is not raised)
// and its imaging helpers, which do the real image work on System.Drawing.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace OpenNETCF.Windows.Forms
{
    public class NotifyIcon : Component
    {
        public Icon Icon { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; }
    }
}

namespace OpenNETCF.WindowsCE
{
    public delegate void DeviceNotification();

    public static class PowerManagement
    {
        public static event DeviceNotification PowerUp;
    }
}

namespace OpenNETCF.Drawing
{
    public enum RotationAngle
    {
        Zero = 0,
        Rotate90 = 90,
        Rotate180 = 180,
        Rotate270 = 270
    }
}

namespace OpenNETCF.Drawing.Imaging
{
    public interface IBitmapImage
    {
        Size Size { get; }
    }

    public static class ImageUtils
    {
        private class BitmapImage : IBitmapImage
        {
            public Bitmap Bitmap;
            public Size Size { get { return Bitmap.Size; } }
        }

        /// <summary>The image of the stream, scaled to fit the size with its proportions kept.</summary>
        public static IBitmapImage CreateThumbnail(Stream stream, Size size)
        {
            using (Image source = Image.FromStream(stream))
            {
                double scale = Math.Min((double)size.Width / source.Width, (double)size.Height / source.Height);
                Size fit = new Size(Math.Max(1, (int)(source.Width * scale)), Math.Max(1, (int)(source.Height * scale)));
                Bitmap thumb = new Bitmap(fit.Width, fit.Height);
                using (Graphics g = Graphics.FromImage(thumb))
                {
                    g.DrawImage(source, new Rectangle(Point.Empty, fit));
                }
                return new BitmapImage { Bitmap = thumb };
            }
        }

        public static Bitmap IBitmapImageToBitmap(IBitmapImage image)
        {
            return ((BitmapImage)image).Bitmap;
        }

        public static Bitmap Rotate(Bitmap bitmap, OpenNETCF.Drawing.RotationAngle angle)
        {
            Bitmap rotated = new Bitmap(bitmap);
            switch (angle)
            {
                case OpenNETCF.Drawing.RotationAngle.Rotate90: rotated.RotateFlip(RotateFlipType.Rotate90FlipNone); break;
                case OpenNETCF.Drawing.RotationAngle.Rotate180: rotated.RotateFlip(RotateFlipType.Rotate180FlipNone); break;
                case OpenNETCF.Drawing.RotationAngle.Rotate270: rotated.RotateFlip(RotateFlipType.Rotate270FlipNone); break;
            }
            return rotated;
        }

        public static ImageCodecInfo[] GetInstalledEncoders()
        {
            return ImageCodecInfo.GetImageEncoders();
        }
    }
}
