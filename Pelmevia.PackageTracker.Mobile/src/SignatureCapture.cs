/*
 * Captures a handwritten signature on a picture box in one of two landscape orientations and
 * stores it as an image. The constructor reads the saved orientation, sizes and places the panel,
 * picture box and two buttons to fill the parent, and adds itself to that parent. Pen moves draw
 * line segments straight onto the screen, and the paint handler draws a vertical baseline once per
 * clear. Save copies the screen pixels, or the bitmap kept by SaveToTemp, into a bitmap, erases
 * baseline-coloured pixels, rotates it upright, encodes it and hands the bytes to the signature
 * rules, returning their ID or an error code. The rotate button flips the layout and stores the
 * new orientation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using OpenNETCF.Drawing;
using OpenNETCF.Drawing.Imaging;
using Pelmevia.Utility;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.PackageTracker.Mobile.Rules;
using Pelmevia.PackageTracker.Mobile.Utility;

namespace Pelmevia.PackageTracker.Mobile
{
    public partial class SignatureCapture : UserControl
    {
        /// <summary>
        /// Raster operation code passed to BitBlt for a straight copy of source pixels to the
        /// destination.
        /// </summary>
        const int SRCCOPY = 0x00CC0020;

        /// <summary>
        /// Save returns this when capture, encoding or storage fails, and also when the encoded
        /// image comes out empty.
        /// </summary>
        const int SIGNATURE_ERROR_GENERAL = -52700;

        /// <summary>
        /// GDI block copy from the Windows CE core library; Save and SaveToTemp use it to copy the
        /// picture box's on-screen pixels into a bitmap.
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern int
         BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight,
                IntPtr hdcSrc, int nXSrc, int nYSrc, uint dwRop);

        /// <summary>
        /// Previous and current points of the stroke in progress; -1 marks that no point is
        /// recorded yet.
        /// </summary>
        int x1 = (-1);
        int y1 = (-1);
        int x2 = (-1);
        int y2 = (-1);
        /// <summary>
        /// Stroke width in pixels for the signature pen.
        /// </summary>
        int width = 2;

        Pen pen;
        Pen penBaseLine;
        /// <summary>
        /// Spacing derived from the button size in SetSize; margins, button gaps and both ends of
        /// the baseline are computed from it.
        /// </summary>
        int m_nPadding = 0;

        public enum SignatureLayout
        {
            LandscapeLeft,
            LandscapeRight
        }

        /// <summary>
        /// Screen snapshot taken by SaveToTemp; Save(false) and LoadFromTemp read it, and
        /// ClearSignature drops it.
        /// </summary>
        Bitmap m_bmpTempSignature = null;

        /// <summary>
        /// Set once the paint handler has drawn the baseline, so it is drawn only once until the
        /// next clear.
        /// </summary>
        bool m_bIsBaseLineDrawn = false;

        /// <summary>
        /// True once at least one segment has been drawn since the last clear.
        /// </summary>
        public bool IsSignatureDrawn;
        SignatureLayout m_signatureLayout;

        /// <summary>
        /// Any stored layout name other than the LandscapeRight name falls back to LandscapeLeft.
        /// Both pens are created and the layout is sized before the control is added to the parent.
        /// </summary>
        public SignatureCapture(Control parentControl)
        {
            InitializeComponent();

            SignatureLayout layout = SignatureLayout.LandscapeLeft;
            if (Global.SignatureLayout.Equals(SignatureLayout.LandscapeRight.ToString()))
                layout = SignatureLayout.LandscapeRight;

            m_signatureLayout = layout;
            m_bIsBaseLineDrawn = false;
            IsSignatureDrawn = false;
            pen = new Pen(Color.Navy, width);
            penBaseLine = new Pen(Color.Black, 4);
            SetSize(layout, parentControl.Size);
            parentControl.Controls.Add(this);
        }

        /// <summary>
        /// Fills the parent with the signature panel and a column of two buttons, on the right for
        /// LandscapeLeft or on the left for LandscapeRight, and turns the button icons to match.
        /// Example: a 20x20 button gives m_nPadding = 8; in a 240x268 parent the panel is 268 - 4 =
        /// 264 high and 240 - 20 - 12 = 208 wide, and the picture box is 200x256 at (4, 4).
        /// </summary>
        private void SetSize(SignatureLayout layout, Size sizeParentControl)
        {
            // Height and width are swapped here, matching the quarter turn applied to the icons
            // below; for a square button the size is unchanged.
            Size sizeImgButton = new System.Drawing.Size(imgBtnClear.Height, imgBtnClear.Width);
            m_nPadding = (int)(sizeImgButton.Width * 0.4);
            this.Size = sizeParentControl;
            panelSignature.Top = panelSignature.Left = 0;
            panelSignature.Height = sizeParentControl.Height - m_nPadding / 2;
            panelSignature.Width = sizeParentControl.Width - imgBtnClear.Width - ((int)(m_nPadding * 1.5));

            pictureBoxSignature.Width = panelSignature.Width - m_nPadding;
            pictureBoxSignature.Height = panelSignature.Height - m_nPadding;
            pictureBoxSignature.Left = m_nPadding / 2;
            pictureBoxSignature.Top = m_nPadding / 2;

            if (layout == SignatureLayout.LandscapeLeft)
            {
                // In the left layout the icons turn 90 degrees and are shrunk to the button size
                // when the turned bitmap is wider than the button.
                Bitmap rotationIcon = ImageUtils.Rotate(new Bitmap(imgBtnRotate.Image), RotationAngle.Rotate90);
                imgBtnRotate.Left = panelSignature.Right + m_nPadding / 2;
                imgBtnRotate.Top = panelSignature.Top;
                if (imgBtnRotate.Width < rotationIcon.Width)
                    imgBtnRotate.Image = GetSmallerButtonImage(rotationIcon, sizeImgButton);
                else
                    imgBtnRotate.Image = rotationIcon;
                
                Bitmap buttonViewFull = ImageUtils.Rotate(new Bitmap(imgBtnClear.Image), RotationAngle.Rotate90);
                imgBtnClear.Left = imgBtnRotate.Left;
                imgBtnClear.Top = imgBtnRotate.Bottom + m_nPadding / 2;
                imgBtnClear.Size = sizeImgButton;
                if (imgBtnClear.Width < buttonViewFull.Width)
                    imgBtnClear.Image = GetSmallerButtonImage(buttonViewFull, sizeImgButton);
                else
                    imgBtnClear.Image = buttonViewFull;
            }
            else if (layout == SignatureLayout.LandscapeRight)
            {
                // Moves the panel and picture box right by one button width plus padding, which
                // leaves the button column at the left edge.
                panelSignature.Left += sizeImgButton.Width + m_nPadding;
                pictureBoxSignature.Left += sizeImgButton.Width + m_nPadding;

                Bitmap rotationIcon = ImageUtils.Rotate(new Bitmap(imgBtnRotate.Image), RotationAngle.Rotate270);
                imgBtnRotate.Left = 0;
                // Here the buttons stack upward from the panel's bottom: rotate lowest, clear
                // above it.
                imgBtnRotate.Top = panelSignature.Bottom - m_nPadding / 2 - imgBtnRotate.Height;

                if (imgBtnRotate.Width < rotationIcon.Width)
                    imgBtnRotate.Image = GetSmallerButtonImage(rotationIcon, sizeImgButton);
                else
                    imgBtnRotate.Image = rotationIcon;

                Bitmap buttonViewFull = ImageUtils.Rotate(new Bitmap(imgBtnClear.Image), RotationAngle.Rotate270);
                imgBtnClear.Left = imgBtnRotate.Left;
                imgBtnClear.Top = imgBtnRotate.Top - m_nPadding / 2 - imgBtnClear.Height;
                imgBtnClear.Size = sizeImgButton;
                if (imgBtnClear.Width < buttonViewFull.Width)
                    imgBtnClear.Image = GetSmallerButtonImage(buttonViewFull, sizeImgButton);
                else
                    imgBtnClear.Image = buttonViewFull;
            }
        }
        /// <summary>
        /// Shrinks an image by encoding it to PNG in memory and building a thumbnail of the given
        /// size from that stream.
        /// </summary>
        private Bitmap GetSmallerButtonImage(Bitmap bmpOriginal, Size smallerSize)
        {
            MemoryStream stream = new MemoryStream();
            bmpOriginal.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            OpenNETCF.Drawing.Imaging.IBitmapImage thumb = ImageUtils.CreateThumbnail(stream, smallerSize);
            return ImageUtils.IBitmapImageToBitmap(thumb);

        }
        /// <summary>
        /// Switches orientation in place: clears the signature, slides the panel and picture box by
        /// one button column plus padding, restacks the buttons on the other side, and turns both
        /// icons 180 degrees, because the two layouts' icons differ by a half turn (90 against
        /// 270).
        /// </summary>
        private void RotateLayout()
        {
            ClearSignature();

            if (m_signatureLayout == SignatureLayout.LandscapeLeft)
            {
                m_signatureLayout = SignatureLayout.LandscapeRight;

                int tWidth = imgBtnClear.Width + m_nPadding;
                panelSignature.Left += tWidth;
                pictureBoxSignature.Left += tWidth;
            
                imgBtnClear.Left = 0;
                imgBtnRotate.Left = 0;

                imgBtnRotate.Top = panelSignature.Bottom - imgBtnRotate.Height - m_nPadding/2;
                imgBtnClear.Top = imgBtnRotate.Top - m_nPadding / 2 - imgBtnClear.Height;

            }
            else
            {
                m_signatureLayout = SignatureLayout.LandscapeLeft;
                int tWidth = imgBtnClear.Width + m_nPadding;
                panelSignature.Left -= tWidth;
                pictureBoxSignature.Left -= tWidth;
           
                imgBtnClear.Left =  panelSignature.Right + m_nPadding/2;
                imgBtnRotate.Left = imgBtnClear.Left;
                imgBtnRotate.Top = panelSignature.Top + m_nPadding / 2;
                imgBtnClear.Top = imgBtnRotate.Bottom + m_nPadding / 2;
            }

            Bitmap clear = ImageUtils.Rotate(new Bitmap(imgBtnClear.Image), RotationAngle.Rotate180);
            imgBtnClear.Image = clear;

            Bitmap rotate = ImageUtils.Rotate(new Bitmap(imgBtnRotate.Image), RotationAngle.Rotate180);
            imgBtnRotate.Image = rotate;
        }

        /// <summary>
        /// Each move with the button down draws a segment from the previous point to the current
        /// one. The first move after a reset only records its position.
        /// </summary>
        private void pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Only a pressed button draws; a pen on the device is always down when it moves.
            if (e.Button == MouseButtons.None)
                return;

            // The current point becomes the previous one before the new position is read, so each
            // segment joins the one before it.
            x1 = x2;
            y1 = y2;
            x2 = e.X;
            y2 = e.Y;

            if ((x1 == -1) && (y1 == -1))
                return;

            IsSignatureDrawn = true;

            // Draws on the screen surface rather than into pictureBoxSignature.Image, so Save and
            // SaveToTemp read the strokes back from the screen.
            using (Graphics g = pictureBoxSignature.CreateGraphics())
                g.DrawLine(pen, x1, y1, x2, y2);
        }

        private void pictureBoxSignature_MouseUp(object sender, MouseEventArgs e)
        {
            // Lifting the pen ends the stroke, so the next stroke does not join this one.
            Reset();
        }

        private void Reset()
        {
            x1 = (-1);
            y1 = (-1);
            x2 = (-1);
            y2 = (-1);
        }

        /// <summary>
        /// Returns the name of the enum member that has the given value; a value with no matching
        /// member comes back as its number in text.
        /// </summary>
        static string GetName(Type enumType, object value)
        {
            return System.Enum.ToObject(enumType, value).ToString();
        }   

        /// <summary>
        /// With bCaptureSignature it copies the picture box's screen pixels, otherwise the snapshot
        /// kept by SaveToTemp. It then removes the baseline, rotates the image back a quarter turn
        /// (270 degrees for left, 90 for right), encodes it as JPEG when a JPEG encoder is
        /// installed or as BMP otherwise, clears earlier temporary signatures and returns the ID of
        /// the inserted one. Any exception is logged and gives SIGNATURE_ERROR_GENERAL.
        /// </summary>
        public int Save(bool bCaptureSignature)
        {
            int nSingatureID = SIGNATURE_ERROR_GENERAL;
            try
            {
                // The cursor is set back to default and hidden on both the success and the
                // exception path.
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                Cursor.Show();

                Size sizePic = new Size(pictureBoxSignature.Width, pictureBoxSignature.Height);

                Bitmap bmpSignature = new Bitmap(sizePic.Width, sizePic.Height); // Even if it's not the source's current dimension it will create a bmp
                Graphics gTo = null;
                
                
                if (bCaptureSignature)
                {
                    gTo = Graphics.FromImage(bmpSignature);

                    Graphics gFrom = pictureBoxSignature.CreateGraphics(); // From "pictureBoxSignature" source control

                    SignatureCapture.BitBlt(
                                    gTo.GetHdc(), //hdcDest 
                                    0,0, // xDest, yDest
                                    sizePic.Width, sizePic.Height, // nWidth, nHeight
                                    gFrom.GetHdc(), // hdcSrc
                                    0, 0, //xSrc, ySrc
                                    SRCCOPY //TernaryRasterOperations
                                    );
                    // Both device contexts go back once copied: a graphics whose device context is
                    // still out cannot be disposed or finalized.
                    gFrom.ReleaseHdc();
                    gFrom.Dispose();
                    gTo.ReleaseHdc();
                }
                else
                {
                    // Works on a copy, so the pixel edits below leave m_bmpTempSignature itself
                    // untouched.
                    bmpSignature = new Bitmap(m_bmpTempSignature);
                }

                // The baseline is erased before rotation, while its pixel positions still match
                // the screen layout.
                bmpSignature = RemoveBaseLineFromCapture(bmpSignature);

                RotationAngle rotationAngle;
                if (m_signatureLayout == SignatureLayout.LandscapeLeft)
                    rotationAngle = RotationAngle.Rotate270;
                else
                    rotationAngle = RotationAngle.Rotate90;

                Bitmap bmpRotated = ImageUtils.Rotate(bmpSignature, rotationAngle);
                byte[] cImage = new byte[] { };
                using (MemoryStream SigStream = new MemoryStream())
                {
                    ImageCodecInfo[] Encoders = ImageUtils.GetInstalledEncoders();
                    // Encoders are matched by their description text; any match selects JPEG.
                    IEnumerable<ImageCodecInfo> jpegenc = Encoders.Where(e => e.FormatDescription == "JPEG");
                    if (jpegenc != null && jpegenc.Count() > 0)
                    {
                        bmpRotated.Save(SigStream, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    else
                    {
                        bmpRotated.Save(SigStream, System.Drawing.Imaging.ImageFormat.Bmp);
                    }
                    cImage = SigStream.ToArray();
                }
                if (cImage != null && cImage.Length > 0)
                {
                    // Earlier temporary signatures for the logged-on user's company are removed
                    // before this one is inserted.
                    WtSignatureRules sigRule = new WtSignatureRules(WtPpcUtility.UserLoggedOn.CompanyID);
                    sigRule.RemoveTempSignatures();
                    nSingatureID = sigRule.InsertTempSignature(cImage);
                }
                bmpSignature.Dispose();
                if (gTo != null)
                    gTo.Dispose();

                Cursor.Current = Cursors.Default;
                Cursor.Hide();
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Cursor.Hide();

                PelmeviaLogger.Log(WtLogLevel.Error, "SignatureCapture.Save() " + ex.ToString());
                nSingatureID = SIGNATURE_ERROR_GENERAL;
            }
            return nSingatureID;
        }
       
        /// <summary>
        /// Rotates the layout and stores its name, so the next SignatureCapture built starts in
        /// this orientation.
        /// </summary>
        private void btnRotate_Click(object sender, EventArgs e)
        {
            RotateLayout();
            Global.SignatureLayout = m_signatureLayout.ToString();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            ClearSignature();
        }

        /// <summary>
        /// Drops the snapshot and paints the screen white; resetting m_bIsBaseLineDrawn lets the
        /// next paint draw the baseline again.
        /// </summary>
        public void ClearSignature()
        {
            m_bmpTempSignature = null;
            pictureBoxSignature.Image = null;
            pictureBoxSignature.CreateGraphics().Clear(Color.White);
            IsSignatureDrawn = false;
            m_bIsBaseLineDrawn = false;
        }

        /// <summary>
        /// Copies the picture box's current screen pixels, baseline and strokes included, into
        /// m_bmpTempSignature, for LoadFromTemp to show again or Save(false) to store. Errors are
        /// logged, not thrown.
        /// </summary>
        public void SaveToTemp()
        {
            try
            {
                Graphics g = pictureBoxSignature.CreateGraphics();

                Size sizePic = new Size(pictureBoxSignature.Width, pictureBoxSignature.Height);

                m_bmpTempSignature = new Bitmap(sizePic.Width, sizePic.Height); // Even if it's not the source's current dimension it will create a bmp
                Graphics gTmp = Graphics.FromImage(m_bmpTempSignature);

                SignatureCapture.BitBlt(
                                gTmp.GetHdc(), //hdcDest 
                                0, 0,// xDest, yDest
                                sizePic.Width, sizePic.Height, // nWidth, nHeight
                                g.GetHdc(), // hdcSrc
                                0, 0, //xSrc, ySrc
                                SRCCOPY //TernaryRasterOperations
                                );
            }
            catch (Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "SignatureCapture.SaveToTemp() " + e.ToString());
            }
        }

        /// <summary>
        /// Shows the kept snapshot as the picture box image; with no snapshot kept, nothing
        /// changes.
        /// </summary>
        public void LoadFromTemp()
        {
            try
            {
                if (m_bmpTempSignature != null)
                {
                    this.pictureBoxSignature.Image = m_bmpTempSignature;
                }
            }
            catch (Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "SignatureCapture.LoadFromTemp() " + e.ToString());
            }
        }

        /// <summary>
        /// Draws a 4-pixel black vertical baseline from m_nPadding down to m_nPadding above the
        /// bottom, placed 2·m_nPadding from the left edge in the left layout or from the right edge
        /// in the right layout. Example: padding 8 and a 200x256 box give a line at x = 16 (left)
        /// or 184 (right), from y = 8 to 248.
        /// </summary>
        private void pictureBoxSignature_Paint(object sender, PaintEventArgs e)
        {
            if (!m_bIsBaseLineDrawn)
            {
                int startX = 0, startY = m_nPadding, destX, destY;
                if (m_signatureLayout == SignatureLayout.LandscapeLeft)
                    startX = m_nPadding * 2;
                else
                    startX = pictureBoxSignature.Width - (m_nPadding * 2);
                
                destX = startX;
                destY = pictureBoxSignature.Height - m_nPadding;

                Graphics g = pictureBoxSignature.CreateGraphics();
                g.DrawLine(penBaseLine, startX, startY, destX, destY); //draw baseline

                m_bIsBaseLineDrawn = true;
            }
        }

        /// <summary>
        /// Recomputes the baseline position exactly as the paint handler does and turns white every
        /// pixel in a band one pen width wide around that column whose colour equals the baseline
        /// pen's; stroke pixels of other colours stay. Example: x = 16 and width 4 scan columns 14
        /// to 17 over rows 8 to 248. Errors are logged and the bitmap is returned as it stands.
        /// </summary>
        Bitmap RemoveBaseLineFromCapture(Bitmap bitmapCapturedSignature)
        {
            try
            {
                int startX = 0, startY = m_nPadding, destX, destY;
                if (m_signatureLayout == SignatureLayout.LandscapeLeft)
                    startX = m_nPadding * 2;
                else
                    startX = pictureBoxSignature.Width - (m_nPadding * 2);

                destX = startX;
                destY = pictureBoxSignature.Height - m_nPadding;

                for (int i = startY; i <= destY; i++)
                {
                    for (int j = (startX - (int)(penBaseLine.Width / 2)); j < startX + penBaseLine.Width / 2; j++)
                    {
                        if (bitmapCapturedSignature.GetPixel(j, i).ToArgb() == penBaseLine.Color.ToArgb())
                            bitmapCapturedSignature.SetPixel(j, i, Color.White);
                    }
                }
            }
            catch (Exception e) { PelmeviaLogger.Log(WtLogLevel.Error, e.ToString()); }
            return bitmapCapturedSignature;
        }
    }
}
