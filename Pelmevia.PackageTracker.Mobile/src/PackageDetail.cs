/*
 * Shows one package and its transaction history, and lets the user edit the package in the Receive
 * form. LoadPackage fetches the package through WtPackageRules with its transactions for the
 * logged-on user's company. It fills a seven-line detail label and one list row per transaction.
 * When the package is not found, the label shows a failure message and Edit is disabled. Edit
 * opens Receive modally, reloads the view, then closes this form with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Pelmevia.PackageTracker.Mobile.Common;
using Pelmevia.PackageTracker.Mobile.Rules;
using Pelmevia.PackageTracker.Mobile.Utility;

namespace Pelmevia.PackageTracker.Mobile
{
    /// <summary>
    /// One package with its history; Edit opens it in the Receive form, and the form closes with
    /// OK once it was saved there.
    /// </summary>
    public class PackageDetail : Form
    {
        /// <summary>
        /// Set once in the constructor; both LoadPackage and the Receive form opened by Edit use it
        /// to name the package.
        /// </summary>
        private readonly int m_nPackageId;
        private Label lblDetail;
        private ListView lvHistory;
        private Button btnEdit, btnClose;

        public PackageDetail(int nPackageId)
        {
            m_nPackageId = nPackageId;
            Text = FieldNamesCache.GetFieldName(Field.package);
            WtMobileUtility.InitializeForm(this);
            lblDetail = new Label { Location = new Point(4, 4), Size = new Size(228, 112) };
            lvHistory = new ListView { Location = new Point(4, 120), Size = new Size(228, 128), View = View.Details, FullRowSelect = true };
            lvHistory.Columns.Add(FieldNamesCache.GetFieldName(Field.status), 70);
            // Widths 70 + 80 + 74 = 224 pixels fit inside the 228-pixel list.
            lvHistory.Columns.Add("Date", 80);
            lvHistory.Columns.Add(FieldNamesCache.GetFieldName(Field.note), 74);
            btnEdit = new Button { Text = "Edit", Location = new Point(80, 254), Size = new Size(72, 24) };
            btnClose = new Button { Text = WtLanguageStrings.CLOSE_BUTTON, Location = new Point(160, 254), Size = new Size(72, 24), DialogResult = DialogResult.Cancel };
            btnEdit.Click += new EventHandler(btnEdit_Click);
            Controls.AddRange(new Control[] { lblDetail, lvHistory, btnEdit, btnClose });
            // Makes the Close button the form's cancel button, so the cancel key closes the form
            // with DialogResult.Cancel.
            CancelButton = btnClose;
            // Runs last, because LoadPackage writes to lblDetail, lvHistory and btnEdit, which
            // must exist by then.
            LoadPackage();
        }

        private void LoadPackage()
        {
            WtPackageRules rules = new WtPackageRules(WtPpcUtility.UserLoggedOn.CompanyID);
            // Set before LoadPackage is called, so the load below runs with transactions included.
            rules.IncludeTransactions = true;
            Package package = rules.LoadPackage(m_nPackageId);
            // Cleared before the null check, so a failed reload shows an empty history instead of
            // rows from an earlier load.
            lvHistory.Items.Clear();
            if (package == null)
            {
                lblDetail.Text = "Failed to retrieve " + FieldNamesCache.GetFieldName(Field.package) + ".";
                // Disabled so the user cannot open Receive for a package that could not be loaded;
                // the method returns with only the failure text shown.
                btnEdit.Enabled = false;
                return;
            }
            lblDetail.Text = string.Join("\r\n", new string[] {
                FieldNamesCache.GetFieldName(Field.trackingNumber) + ": " + package.TrackNumber,
                FieldNamesCache.GetFieldName(Field.recipient) + ": " + package.FullName,
                FieldNamesCache.GetFieldName(Field.carrier) + ": " + package.Carrier,
                FieldNamesCache.GetFieldName(Field.site) + ": " + package.Site,
                FieldNamesCache.GetFieldName(Field.location) + ": " + package.Location,
                FieldNamesCache.GetFieldName(Field.route) + ": " + package.Route,
                FieldNamesCache.GetFieldName(Field.sender) + ": " + package.Sender });
            foreach (PackageTransaction trans in package.Transactions)
            {
                ListViewItem item = new ListViewItem(trans.GetStatusName());
                // ToLocalTime treats a value whose Kind is Unspecified as UTC. Format "g" gives
                // the short date and short time of the current culture.
                item.SubItems.Add(trans.TransDate.ToLocalTime().ToString("g"));
                item.SubItems.Add(trans.Note);
                lvHistory.Items.Add(item);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            Receive receive = new Receive(m_nPackageId);
            receive.ShowDialog();
            // Reloads after the Receive dialog closes, so the label and history show any saved
            // changes.
            LoadPackage();
            // Closes this modal form with OK whatever Receive returned, so the caller sees OK
            // after any use of Edit.
            DialogResult = DialogResult.OK;
        }
    }
}
