/*
 * Builds a fixed-size key-entry dialog in code. It has a prompt, a label showing a key that has
 * already been accepted, a text box, and OK and Cancel buttons that close the form with their
 * DialogResult. LicenseDialogType sets the title and prompt for the key being asked for, and
 * LicenseKey returns the typed text trimmed. The constructor starts the dialog in the standard
 * type, so a caller changes the type after construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pelmevia.Utility.PelmeviaLicenseKey
{
    /// <summary>
    /// Asks the user for a registration or activation key; PelmeviaKeyProcessor checks what was typed.
    /// </summary>
    public class PelmeviaLicense : Form
    {
        /// <summary>
        /// These values, cast to int, are what LicenseDialogType takes.
        /// </summary>
        public enum DialogType
        {
            STANDARD_LICENSE_DIALOG = 0,
            ACTIVATION_DIALOG_ONLY = 1,
            REGISTRATION_DIALOG_ONLY = 2
        }

        private Label lblPrompt;
        private Label lblRegistration;
        /// <summary>
        /// Callers can reach the box directly, but LicenseKey gives the trimmed text.
        /// </summary>
        public TextBox txtKey;
        private Button btnOK;
        private Button btnCancel;
        private int m_nDialogType;

        public PelmeviaLicense()
        {
            lblPrompt = new Label { Location = new Point(12, 12), Size = new Size(360, 20) };
            lblRegistration = new Label { Location = new Point(12, 36), Size = new Size(360, 20) };
            txtKey = new TextBox { Location = new Point(12, 60), Size = new Size(360, 20) };
            btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(216, 92) };
            btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(297, 92) };
            Controls.AddRange(new Control[] { lblPrompt, lblRegistration, txtKey, btnOK, btnCancel });
            // Enter presses OK and Escape presses Cancel, so ShowDialog returns OK or Cancel from
            // the buttons' DialogResult.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(384, 127);
            // This goes through the property so the title and prompt get filled, and it must come
            // after lblPrompt is created.
            LicenseDialogType = (int)DialogType.STANDARD_LICENSE_DIALOG;
        }

        /// <summary>One of DialogType: says which key the user is asked for.</summary>
        public int LicenseDialogType
        {
            get { return m_nDialogType; }
            set
            {
                m_nDialogType = value;
                // Any value other than 1 or 2, including an out-of-range int, gets the standard
                // texts, while m_nDialogType keeps the raw value.
                switch ((DialogType)value)
                {
                    case DialogType.ACTIVATION_DIALOG_ONLY:
                        Text = "Product Activation";
                        lblPrompt.Text = "Enter the activation code:";
                        break;
                    case DialogType.REGISTRATION_DIALOG_ONLY:
                        Text = "Product Registration";
                        lblPrompt.Text = "Enter the registration key:";
                        break;
                    default:
                        Text = "Product License";
                        lblPrompt.Text = "Enter the product key or activation code:";
                        break;
                }
            }
        }

        /// <summary>The key already accepted, shown while an activation code is asked for.</summary>
        public string RegistrationKey
        {
            get { return lblRegistration.Text; }
            set { lblRegistration.Text = value; }
        }

        /// <summary>The key the user typed.</summary>
        public string LicenseKey
        {
            // Surrounding spaces are dropped, so "  AB12 " gives "AB12" and an empty box gives an
            // empty string.
            get { return txtKey.Text.Trim(); }
        }
    }
}
