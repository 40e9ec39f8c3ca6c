namespace Pelmevia.PackageTracker.Mobile
{
    partial class SignatureCapture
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignatureCapture));
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.pictureBoxSignature = new System.Windows.Forms.PictureBox();
            this.panelSignature = new System.Windows.Forms.Panel();
            this.imgBtnClear = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.imgBtnRotate = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.SuspendLayout();
            // 
            // pictureBoxSignature
            // 
            this.pictureBoxSignature.BackColor = System.Drawing.Color.White;
            this.pictureBoxSignature.Location = new System.Drawing.Point(5, 5);
            this.pictureBoxSignature.Name = "pictureBoxSignature";
            this.pictureBoxSignature.Size = new System.Drawing.Size(230, 228);
            this.pictureBoxSignature.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseMove);
            this.pictureBoxSignature.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxSignature_Paint);
            this.pictureBoxSignature.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxSignature_MouseUp);
            // 
            // panelSignature
            // 
            this.panelSignature.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelSignature.Location = new System.Drawing.Point(3, 3);
            this.panelSignature.Name = "panelSignature";
            this.panelSignature.Size = new System.Drawing.Size(234, 233);
            // 
            // imgBtnClear
            // 
            this.imgBtnClear.DisabledImage = ((System.Drawing.Image)(resources.GetObject("imgBtnClear.DisabledImage")));
            this.imgBtnClear.Image = ((System.Drawing.Image)(resources.GetObject("imgBtnClear.Image")));
            this.imgBtnClear.Location = new System.Drawing.Point(110, 242);
            this.imgBtnClear.Name = "imgBtnClear";
            this.imgBtnClear.Size = new System.Drawing.Size(20, 20);
            this.imgBtnClear.TabIndex = 20;
            this.imgBtnClear.ToolTip = "";
            this.imgBtnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // imgBtnRotate
            // 
            this.imgBtnRotate.DisabledImage = ((System.Drawing.Image)(resources.GetObject("imgBtnRotate.DisabledImage")));
            this.imgBtnRotate.Image = ((System.Drawing.Image)(resources.GetObject("imgBtnRotate.Image")));
            this.imgBtnRotate.Location = new System.Drawing.Point(158, 241);
            this.imgBtnRotate.Name = "imgBtnRotate";
            this.imgBtnRotate.Size = new System.Drawing.Size(20, 20);
            this.imgBtnRotate.TabIndex = 16;
            this.imgBtnRotate.ToolTip = "";
            this.imgBtnRotate.Click += new System.EventHandler(this.btnRotate_Click);
            // 
            // SignatureCapture
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.imgBtnClear);
            this.Controls.Add(this.imgBtnRotate);
            this.Controls.Add(this.pictureBoxSignature);
            this.Controls.Add(this.panelSignature);
            this.Name = "SignatureCapture";
            this.Size = new System.Drawing.Size(240, 268);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.PictureBox pictureBoxSignature;
        private System.Windows.Forms.Panel panelSignature;
        private Pelmevia.Mobile.CustomControl.ImageButton imgBtnRotate;
        private Pelmevia.Mobile.CustomControl.ImageButton imgBtnClear;
    }
}
