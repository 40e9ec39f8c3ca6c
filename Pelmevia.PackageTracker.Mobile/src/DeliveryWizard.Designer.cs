namespace Pelmevia.PackageTracker.Mobile
{
    partial class DeliveryWizard
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeliveryWizard));
            this.listViewRouteStops = new System.Windows.Forms.ListView();
            this.lblRoute = new System.Windows.Forms.Label();
            this.lblPackageCount = new System.Windows.Forms.Label();
            this.imageButton1 = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.cbRoute = new System.Windows.Forms.ComboBox();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.SuspendLayout();
            // 
            // listViewRouteStops
            // 
            this.listViewRouteStops.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.listViewRouteStops.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewRouteStops.Location = new System.Drawing.Point(3, 39);
            this.listViewRouteStops.Name = "listViewRouteStops";
            this.listViewRouteStops.Size = new System.Drawing.Size(234, 200);
            this.listViewRouteStops.TabIndex = 0;
            this.listViewRouteStops.View = System.Windows.Forms.View.Details;
            this.listViewRouteStops.ItemActivate += new System.EventHandler(this.listViewRouteStops_ItemActivate);
            // 
            // lblRoute
            // 
            this.lblRoute.Location = new System.Drawing.Point(3, 13);
            this.lblRoute.Name = "lblRoute";
            this.lblRoute.Size = new System.Drawing.Size(115, 20);
            this.lblRoute.Text = "Choose a Route:";
            // 
            // lblPackageCount
            // 
            this.lblPackageCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPackageCount.Location = new System.Drawing.Point(3, 246);
            this.lblPackageCount.Name = "lblPackageCount";
            this.lblPackageCount.Size = new System.Drawing.Size(128, 20);
            this.lblPackageCount.Text = "Total: 0";
            // 
            // imageButton1
            // 
            this.imageButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.imageButton1.DisabledImage = ((System.Drawing.Image)(resources.GetObject("imageButton1.DisabledImage")));
            this.imageButton1.Image = ((System.Drawing.Image)(resources.GetObject("imageButton1.Image")));
            this.imageButton1.Location = new System.Drawing.Point(217, 243);
            this.imageButton1.Name = "imageButton1";
            this.imageButton1.Size = new System.Drawing.Size(20, 20);
            this.imageButton1.TabIndex = 8;
            this.imageButton1.Text = "imageButton1";
            this.imageButton1.ToolTip = "Close";
            this.imageButton1.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // cbRoute
            // 
            this.cbRoute.Location = new System.Drawing.Point(120, 10);
            this.cbRoute.Name = "cbRoute";
            this.cbRoute.Size = new System.Drawing.Size(117, 22);
            this.cbRoute.TabIndex = 10;
            this.cbRoute.SelectedIndexChanged += new System.EventHandler(this.cbRoute_SelectedIndexChanged);
            // 
            // DeliveryWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.imageButton1);
            this.Controls.Add(this.cbRoute);
            this.Controls.Add(this.lblPackageCount);
            this.Controls.Add(this.lblRoute);
            this.Controls.Add(this.listViewRouteStops);
            this.Menu = this.mainMenu1;
            this.Name = "DeliveryWizard";
            this.Load += new System.EventHandler(this.DeliveryWizard_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listViewRouteStops;
        private System.Windows.Forms.Label lblRoute;
        private System.Windows.Forms.Label lblPackageCount;
        private Pelmevia.Mobile.CustomControl.ImageButton imageButton1;
        private System.Windows.Forms.ComboBox cbRoute;
        private System.Windows.Forms.MainMenu mainMenu1;
    }
}
