/*
 * Lets the user gather a set of packages and apply one status change to all of them, with a note.
 * Packages come in through a constructor or are added by tracking number after WtPackageRules
 * checks them. Each is kept once by id in m_listPackages, which stays in step with the list box.
 * OK passes the whole list to the WtTransactionRules call for the form's status, and on a delivery
 * it saves the signature first. Only on success does it set TransactionHasBeenDone, push
 * transactions through PTSync and close.
 */
using System;
using System.Collections.Generic;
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
    /// Sets the chosen packages enroute, on hold or delivered, with a note, through
    /// WtTransactionRules. Packages come from the caller or are scanned or typed by tracking
    /// number. A delivery takes the signer's name and the signature, which the company's options
    /// can make required.
    /// </summary>
    public class TransactionBaseForm : ScannableBaseForm
    {
        private readonly PackageStatus m_TransType;
        /// <summary>
        /// Packages to change, in the order shown in lbPackages; ids are unique, so row i of the
        /// list box describes item i.
        /// </summary>
        private readonly List<WtDualObject> m_listPackages = new List<WtDualObject>();
        private TextBox txtTrackNumber, txtNote, txtSignedBy;
        private Button btnAdd, btnOk, btnCancel;
        private ListBox lbPackages;
        private Panel pnlSignature;
        /// <summary>
        /// Created only for a delivery and null otherwise; it is read only in the delivery branch
        /// of ClickOKButton.
        /// </summary>
        private SignatureCapture m_signature;

        /// <summary>True once the transactions were saved.</summary>
        public bool TransactionHasBeenDone { get; private set; }

        public TransactionBaseForm(PackageStatus transType)
        {
            m_TransType = transType;
            // Any status other than Enroute or Hold takes the delivery title.
            Field field = transType == PackageStatus.Enroute ? Field.enroute : transType == PackageStatus.Hold ? Field.hold : Field.deliver;
            Text = FieldNamesCache.GetFieldName(field);
            // The size every screen of the program is laid out for; the list gives room to the
            // signature when delivering.
            ClientSize = new Size(240, 268);
            int nWidth = ClientSize.Width - 8;
            // y is where the package list ends and the note begins. For a delivery it is 88: the
            // list is 40 high, the note label sits at 92, the signer fields at 134 and 152, and
            // the signature panel at 176 with height 268 - 88 - 122 = 58, ending at 234 above the
            // buttons at 238. Otherwise y is 128, which gives the list a height of 80.
            int y = transType == PackageStatus.Deliver ? 88 : 128;
            Controls.Add(new Label { Text = FieldNamesCache.GetFieldName(Field.trackingNumber), Location = new Point(4, 4), Size = new Size(nWidth, 16) });
            txtTrackNumber = new TextBox { Location = new Point(4, 22), Size = new Size(nWidth - 56, 20) };
            btnAdd = new Button { Text = "Add", Location = new Point(nWidth - 48, 21), Size = new Size(52, 22) };
            lbPackages = new ListBox { Location = new Point(4, 48), Size = new Size(nWidth, y - 48) };
            Controls.Add(new Label { Text = FieldNamesCache.GetFieldName(Field.note), Location = new Point(4, y + 4), Size = new Size(nWidth, 16) });
            txtNote = new TextBox { Location = new Point(4, y + 22), Size = new Size(nWidth, 20) };
            Controls.AddRange(new Control[] { txtTrackNumber, btnAdd, lbPackages, txtNote });
            if (transType == PackageStatus.Deliver)
            {
                Controls.Add(new Label { Text = "Signed by", Location = new Point(4, y + 46), Size = new Size(nWidth, 16) });
                txtSignedBy = new TextBox { Location = new Point(4, y + 64), Size = new Size(nWidth, 20) };
                pnlSignature = new Panel { Location = new Point(4, y + 88), Size = new Size(nWidth, ClientSize.Height - y - 122), BackColor = Color.White };
                Controls.Add(txtSignedBy);
                Controls.Add(pnlSignature);
                m_signature = new SignatureCapture(pnlSignature);
            }
            btnOk = new Button { Text = WtLanguageStrings.OK_BUTTON, Location = new Point(nWidth - 148, ClientSize.Height - 30), Size = new Size(72, 24) };
            btnCancel = new Button { Text = WtLanguageStrings.CANCEL_BUTTON, Location = new Point(nWidth - 68, ClientSize.Height - 30), Size = new Size(72, 24) };
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            btnAdd.Click += new EventHandler(btnAdd_Click);
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            txtTrackNumber.KeyPress += new KeyPressEventHandler(txtTrackNumber_KeyPress);
        }

        public TransactionBaseForm(PackageStatus transType, List<WtDualObject> listPackages)
            : this(transType)
        {
            // Packages passed in also go through AddPackage, so duplicates by id are dropped.
            listPackages.ForEach(p => AddPackage(p, p.Name));
        }

        public TransactionBaseForm(PackageStatus transType, List<PackageRecipient> listPackages)
            : this(transType)
        {
            // The WtDualObject keeps the package id with the tracking number as its name, while
            // the row also shows the recipient.
            listPackages.ForEach(p => AddPackage(new WtDualObject(p.PackageId, p.TrackNumber), p.TrackNumber + " - " + p.FullName));
            // txtSignedBy exists only on a delivery form; the signer defaults to the first
            // recipient, and the user can overwrite the name.
            if (txtSignedBy != null && listPackages.Count > 0)
            {
                txtSignedBy.Text = listPackages[0].FullName.Trim();
            }
        }

        private void AddPackage(WtDualObject package, string sDisplay)
        {
            // A package that is already in the list is ignored without a message, which keeps
            // m_listPackages and the list box rows one to one.
            if (m_listPackages.Exists(p => p.Id == package.Id)) return;
            m_listPackages.Add(package);
            lbPackages.Items.Add(sDisplay);
        }

        private void txtTrackNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Marking Enter as handled keeps the text box from processing it further; the key
                // then acts as the Add button.
                e.Handled = true;
                btnAdd_Click(sender, e);
            }
        }

        /// <summary>Adds the package of the scanned or typed tracking number.</summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            string sTrackNumber = txtTrackNumber.Text.Trim();
            if (sTrackNumber.Length == 0) return;
            WtPackageRules rules = new WtPackageRules(WtPpcUtility.UserLoggedOn.CompanyID);
            WtDualObject found = rules.ValidatePackageAndGetRecipient(sTrackNumber);
            // An id of 0 from the validation is taken as an unknown tracking number; the typed
            // text stays in the box so it can be corrected.
            if (found.Id == 0)
            {
                MessageBox.Show(string.Format(WtLanguageStrings.TRANX_TRACKNUMBER_NOT_VALID, FieldNamesCache.GetFieldName(Field.package), FieldNamesCache.GetFieldName(Field.trackingNumber)), Text);
                return;
            }
            AddPackage(new WtDualObject(found.Id, sTrackNumber), sTrackNumber + " - " + found.Name);
            // The box is cleared and refocused so the next number can be scanned or typed at once.
            txtTrackNumber.Text = string.Empty;
            txtTrackNumber.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            ClickOKButton();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ClickCancelButton();
        }

        protected override void ClickOKButton()
        {
            // With nothing chosen, no rule call is made and the form stays open.
            if (m_listPackages.Count == 0)
            {
                MessageBox.Show(WtLanguageStrings.SEARCH_FORM_PLEASE_SELECT_ITEM, Text);
                return;
            }
            WtTransactionRules rules = new WtTransactionRules(WtPpcUtility.UserLoggedOn.CompanyID);
            int nResult;
            if (m_TransType == PackageStatus.Deliver)
            {
                // The signature is saved before the status change, so a negative result from Save
                // stops the delivery before any package is changed.
                if (m_signature.IsSignatureDrawn)
                {
                    if (m_signature.Save(true) < 0)
                    {
                        MessageBox.Show(WtLanguageStrings.SIGNATURE_FAILED_TO_SAVE, Text);
                        return;
                    }
                }
                else if (Global.CompanyOptions.SignatureRequired == bool.TrueString)
                {
                    // Reached only when nothing was drawn and the company option string equals
                    // bool.TrueString exactly; with any other value, an unsigned delivery goes
                    // through.
                    MessageBox.Show(string.Format("Cannot change {0} to {1} because a signature is required.",
                        FieldNamesCache.GetFieldName(Field.status), FieldNamesCache.GetFieldName(Field.deliver)), Text);
                    return;
                }
                nResult = rules.SetPackagesDelivered(m_listPackages, txtNote.Text.Trim(), txtSignedBy.Text.Trim());
            }
            else if (m_TransType == PackageStatus.Hold)
            {
                nResult = rules.SetPackagesToHold(m_listPackages, txtNote.Text.Trim());
            }
            else
            {
                nResult = rules.SetPackagesEnroute(m_listPackages, txtNote.Text.Trim());
            }

            // On any result other than Success the form stays open with the list intact, so OK can
            // be pressed again.
            if (nResult != WtRulesResultCodes.Success)
            {
                MessageBox.Show("Error saving " + FieldNamesCache.GetFieldName(Field.package) + ".", WtLanguageStrings.PACKAGETRACKER_PPC_ERROR_TITLE);
                return;
            }
            TransactionHasBeenDone = true;
            // Transactions are pushed only after the status change reported Success.
            PTSync.PushTransactions();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Cancelling leaves TransactionHasBeenDone false, which tells the caller that nothing was
        /// saved.
        /// </summary>
        protected override void ClickCancelButton()
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// A forced finish takes the cancel path, so the gathered packages are discarded rather
        /// than saved.
        /// </summary>
        public override void FinishAndCloseNow()
        {
            ClickCancelButton();
        }
    }
}
