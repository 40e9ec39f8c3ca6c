/*
 * Delivery-by-route screen: the user picks a route in the combo box and the list fills with that
 * route's stops and the package count at each. Activating a stop opens the delivery transaction
 * dialog for that location's packages. Route and package data come from WtRouteRules and
 * WtPackageRules, which are built per call from the logged-on user. Each row's Tag holds the
 * location id so the activation handler can fetch packages directly. After each dialog the stops
 * are reloaded so the counts reflect the deliveries just made, and the next stop is preselected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelmevia.PackageTracker.Mobile.Rules;
using Pelmevia.PackageTracker.Mobile.Utility;
using Pelmevia.Mobile.Utility;
using Pelmevia.PackageTracker.Mobile.Common;
using Pelmevia.Mobile.Resources;
using Pelmevia.Utility;

namespace Pelmevia.PackageTracker.Mobile
{
    /// <summary>
    /// Form to handle delivery wizard
    /// </summary>
    public partial class DeliveryWizard : ScannableBaseForm
    {
        public DeliveryWizard()
        {
            PelmeviaLogger.Log(WtLogLevel.message, "Loading DeliveryWizard");
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // These calls touch designer-created controls, so they must follow
            // InitializeComponent.
            RemoveMenuIfCe();
            InitializeFieldNames();
            AddColumnHeaders();
            PopulateRoutes();

            cbRoute.Focus();
        }

        private void DeliveryWizard_Load(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
        }

        /// <summary>
        /// Programmatically close window when screen time is up
        /// </summary>
        public override void FinishAndCloseNow()
        {
            // Reuses the close handler, which ignores its arguments, so a timed close also reports
            // DialogResult.OK.
            btnClose_Click(null, null);
        }

        #region Fields

        /// <summary>
        /// Sets field names from Field Names Cache or uses defaults
        /// </summary>
        private void InitializeFieldNames()
        {
            Text = FieldNamesCache.GetFieldName(Field.deliver) + " by " + FieldNamesCache.GetFieldName(Field.route);
            lblRoute.Text = string.Format("Choose a {0}:", FieldNamesCache.GetFieldName(Field.route));
            imageButton1.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
        }

        /// <summary>
        /// Add column headers for list view using current field names
        /// </summary>
        private void AddColumnHeaders()
        {
            // Primary label name
            ColumnHeader chPrimaryLabel = new ColumnHeader();
            chPrimaryLabel.Text = FieldNamesCache.GetFieldName(Field.route) + " stop";
            // At the designer width of 234 the columns get 140 and 89 pixels (93 minus 4), leaving
            // a few pixels of the list unused.
            chPrimaryLabel.Width = (int)(listViewRouteStops.Width * 0.6);
            listViewRouteStops.Columns.Add(chPrimaryLabel);

            // Secondary label name
            ColumnHeader chSecondLabel = new ColumnHeader();
            chSecondLabel.Text = FieldNamesCache.GetFieldName(Field.package) + " count";
            chSecondLabel.Width = (int)(listViewRouteStops.Width * 0.4) - 4;
            listViewRouteStops.Columns.Add(chSecondLabel);
        }

        #endregion

        #region Routes

        private void PopulateRoutes()
        {
            cbRoute.Items.Clear();
            WtRouteRules routeRules = new WtRouteRules(WtPpcUtility.UserLoggedOn.UserID);
            List<WtDualObject> routes = routeRules.GetRoutes();
            // Each route object is added as-is, so the combo shows whatever its string form gives,
            // and LoadRouteStops reads Id back from SelectedItem.
            foreach (WtDualObject route in routes)
            {
                cbRoute.Items.Add(route);
            }
        }

        private void cbRoute_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadRouteStops();
        }

        #endregion


        #region List

        private void LoadRouteStops()
        {
            // Nothing is selected while the combo is empty, so there is nothing to load.
            if (cbRoute.SelectedItem == null)
                return;

            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();
            try
            {
                int routeId = (cbRoute.SelectedItem as WtDualObject).Id;
                WtRouteRules routeRules = new WtRouteRules(WtPpcUtility.UserLoggedOn.UserID);
                List<RouteStopInfo> stops = routeRules.GetRouteStops(routeId);

                // The list is cleared only after the stops query returns, so a failing query
                // leaves the previous rows in place.
                listViewRouteStops.Items.Clear();
                int totalPackageCount = 0;
                WtPackageRules packageRules = new WtPackageRules(WtPpcUtility.UserLoggedOn.CompanyID);
                foreach (RouteStopInfo stop in stops)
                {
                    ListViewItem lvi = new ListViewItem();
                    lvi.Tag = stop.LocationId;
                    lvi.Text = stop.LocationName;
                    // One count query runs per stop, and the sum of these counts feeds the total
                    // label.
                    int count = packageRules.GetPackageCountAtLocation(stop.LocationId);
                    totalPackageCount += count;
                    lvi.SubItems.Add(count.ToString());
                    listViewRouteStops.Items.Add(lvi);
                }
                lblPackageCount.Text = "Total: " + totalPackageCount;

                Cursor.Current = Cursors.Default;
                Cursor.Hide();
            }
            catch (Exception ex)
            {
                // The cursor is reset here too, so a failure does not leave the wait cursor
                // showing.
                Cursor.Current = Cursors.Default;
                Cursor.Hide();
                PelmeviaLogger.Log(WtLogLevel.error, "DeliveryWizard.LoadRouteStops(): " + ex.ToString());
                MessageBox.Show("Error loading route stops. " + ex.Message);
            }
        }

        private void listViewRouteStops_ItemActivate(object sender, EventArgs e)
        {
            // Acts only when exactly one row is selected, and a stop with no packages opens
            // nothing.
            if (listViewRouteStops.SelectedIndices.Count == 1)
            {
                int lvIndex = listViewRouteStops.SelectedIndices[0];
                object tag = listViewRouteStops.Items[lvIndex].Tag;
                WtPackageRules packageRules = new WtPackageRules(WtPpcUtility.UserLoggedOn.CompanyID);
                // Packages are fetched with the company id, as is the count in LoadRouteStops.
                List<PackageRecipient> listPackages = packageRules.GetPackagesAtLocation((int)tag);

                if (listPackages.Count > 0)
                {
                    TransactionBaseForm transForm = new TransactionBaseForm(PackageStatus.Deliver, listPackages);
                    transForm.ShowDialog();
                    // Reload route stops when done
                    LoadRouteStops();

                    // Highlight next location
                    lvIndex++;
                    // LoadRouteStops rebuilt the list, so the old selection is gone. The index is
                    // checked against the new row count, and nothing is selected after the last
                    // stop.
                    if (lvIndex < listViewRouteStops.Items.Count)
                    {
                        listViewRouteStops.Items[lvIndex].Selected = true;
                        listViewRouteStops.Items[lvIndex].Focused = true;
                    }
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

    }
}
