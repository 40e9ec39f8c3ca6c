/*
 * Shows a borderless 200 by 60 status window with one centred label. Callers update the label
 * through ShowMessage.
 */
using System.Drawing;
using System.Windows.Forms;
using Pelmevia.Mobile.Utility;

namespace Pelmevia.PackageTracker.Mobile
{
    /// <summary>
    /// A small window that tells the user what the program is busy with.
    /// </summary>
    public class ProgressUpdateForm : Form
    {
        private Label lblMessage;

        public ProgressUpdateForm()
        {
            lblMessage = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            Controls.Add(lblMessage);
            FormBorderStyle = FormBorderStyle.None;
            BackColor = Color.WhiteSmoke;
            Size = new Size(200, 60);
            WtMobileUtility.CenterForm(this);
        }

        public void ShowMessage(string sMessage)
        {
            lblMessage.Text = sMessage;
            // Refresh repaints at once, so the new text appears even while the calling code keeps
            // the UI thread busy.
            Refresh();
        }
    }
}
