/*
 * Shows a dialog that edits the serial port settings held by WtPrinterCommand and stores them. The
 * constructor calls WtPrinterCommand.InitPrinting, then uses AddField to build one labelled combo
 * box per setting, each starting from the current static value. Pressing OK parses every box back
 * into its type, writes it to WtPrinterCommand, calls SaveConfig and closes with DialogResult.OK.
 * The cancel button closes the dialog without writing anything.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;

namespace Pelmevia.PackageTracker.Mobile
{
    /// <summary>
    /// The serial port settings of the label printer, saved for WtPrinterCommand.
    /// </summary>
    public class SetupPrinter : Form
    {
        private ComboBox cbPort, cbBaud, cbDataBits, cbParity, cbStopBits, cbHandshake;
        private Button btnOk, btnCancel;

        public SetupPrinter()
        {
            Text = WtLanguageStrings.PACKAGETRACKER_SET_UP_PRINTER_TITLE;
            WtMobileUtility.InitializeForm(this);
            Controls.Add(new Label { Text = WtLanguageStrings.PACKAGETRACKER_SET_UP_PRINTER, Location = new Point(8, 8), Size = new Size(220, 32) });
            // Runs before the fields are built, because each AddField call reads its starting
            // value from WtPrinterCommand.
            WtPrinterCommand.InitPrinting();
            // Only the port box is editable, so a port that GetPortNames does not list can still
            // be typed; the other boxes only offer their listed values.
            cbPort = AddField("Port", 44, SerialPort.GetPortNames(), WtPrinterCommand.PortName, ComboBoxStyle.DropDown);
            cbBaud = AddField("Baud rate", 72, new object[] { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 }, WtPrinterCommand.BaudRate, ComboBoxStyle.DropDownList);
            cbDataBits = AddField("Data bits", 100, new object[] { 7, 8 }, WtPrinterCommand.DataBits, ComboBoxStyle.DropDownList);
            cbParity = AddField("Parity", 128, Enum.GetNames(typeof(Parity)), WtPrinterCommand.Parity.ToString(), ComboBoxStyle.DropDownList);
            cbStopBits = AddField("Stop bits", 156, new object[] { "One", "OnePointFive", "Two" }, WtPrinterCommand.StopBits.ToString(), ComboBoxStyle.DropDownList);
            cbHandshake = AddField("Handshake", 184, Enum.GetNames(typeof(Handshake)), WtPrinterCommand.Handshake.ToString(), ComboBoxStyle.DropDownList);
            btnOk = new Button { Text = WtLanguageStrings.OK_BUTTON, Location = new Point(72, 220), Size = new Size(72, 24) };
            btnCancel = new Button { Text = WtLanguageStrings.CANCEL_BUTTON, Location = new Point(152, 220), Size = new Size(72, 24), DialogResult = DialogResult.Cancel };
            btnOk.Click += new EventHandler(btnOk_Click);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Adds a label and a combo box at row nTop, with the label 3 pixels lower so its text
        /// lines up with the box; the callers space rows 28 pixels apart. current must not be null,
        /// because its ToString gives the starting text.
        /// </summary>
        private ComboBox AddField(string sLabel, int nTop, object[] values, object current, ComboBoxStyle style)
        {
            Controls.Add(new Label { Text = sLabel, Location = new Point(8, nTop + 3), Size = new Size(80, 20) });
            ComboBox cb = new ComboBox { Location = new Point(92, nTop), Size = new Size(132, 22), DropDownStyle = style };
            cb.Items.AddRange(values);
            cb.Text = current.ToString();
            Controls.Add(cb);
            return cb;
        }

        /// <summary>
        /// The OK button has no DialogResult of its own, so the dialog stays open when the port
        /// check fails and closes only once the result is set at the end.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (cbPort.Text.Trim().Length == 0)
            {
                MessageBox.Show(WtLanguageStrings.PACKAGETRACKER_SET_UP_PRINTER, Text);
                return;
            }
            WtPrinterCommand.PortName = cbPort.Text.Trim();
            WtPrinterCommand.BaudRate = int.Parse(cbBaud.Text);
            WtPrinterCommand.DataBits = int.Parse(cbDataBits.Text);
            WtPrinterCommand.Parity = (Parity)Enum.Parse(typeof(Parity), cbParity.Text);
            WtPrinterCommand.StopBits = (StopBits)Enum.Parse(typeof(StopBits), cbStopBits.Text);
            WtPrinterCommand.Handshake = (Handshake)Enum.Parse(typeof(Handshake), cbHandshake.Text);
            WtPrinterCommand.SaveConfig();
            DialogResult = DialogResult.OK;
        }
    }
}
