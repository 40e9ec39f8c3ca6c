namespace Pelmevia.PackageTracker.MobileInstaller
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblHelp = new System.Windows.Forms.Label();
            this.lblStep2 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtLogin = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblLogin = new System.Windows.Forms.Label();
            this.txtService = new System.Windows.Forms.TextBox();
            this.lblService = new System.Windows.Forms.Label();
            this.lblStep1 = new System.Windows.Forms.Label();
            this.lblInstruction = new System.Windows.Forms.Label();
            this.btnInstallAll = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblHelp);
            this.panel1.Controls.Add(this.lblStep2);
            this.panel1.Controls.Add(this.txtPassword);
            this.panel1.Controls.Add(this.txtLogin);
            this.panel1.Controls.Add(this.lblPassword);
            this.panel1.Controls.Add(this.lblLogin);
            this.panel1.Controls.Add(this.txtService);
            this.panel1.Controls.Add(this.lblService);
            this.panel1.Controls.Add(this.lblStep1);
            this.panel1.Controls.Add(this.lblInstruction);
            this.panel1.Controls.Add(this.btnInstallAll);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(491, 295);
            this.panel1.TabIndex = 10;
            // 
            // lblHelp
            // 
            this.lblHelp.AutoSize = true;
            this.lblHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHelp.Location = new System.Drawing.Point(62, 273);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(357, 13);
            this.lblHelp.TabIndex = 20;
            this.lblHelp.Text = "For help information, please click your Package Tracker web site help link.";
            // 
            // lblStep2
            // 
            this.lblStep2.AutoSize = true;
            this.lblStep2.Location = new System.Drawing.Point(12, 219);
            this.lblStep2.Name = "lblStep2";
            this.lblStep2.Size = new System.Drawing.Size(442, 13);
            this.lblStep2.TabIndex = 19;
            this.lblStep2.Text = "Step 2: Click the Install Program button to install the mobile application to your mobile device.";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(120, 181);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(144, 20);
            this.txtPassword.TabIndex = 18;
            // 
            // txtLogin
            // 
            this.txtLogin.Location = new System.Drawing.Point(120, 152);
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new System.Drawing.Size(144, 20);
            this.txtLogin.TabIndex = 17;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(41, 181);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(56, 13);
            this.lblPassword.TabIndex = 16;
            this.lblPassword.Text = "Password:";
            // 
            // lblLogin
            // 
            this.lblLogin.AutoSize = true;
            this.lblLogin.Location = new System.Drawing.Point(41, 154);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new System.Drawing.Size(67, 13);
            this.lblLogin.TabIndex = 15;
            this.lblLogin.Text = "Login Name:";
            // 
            // txtService
            // 
            this.txtService.Location = new System.Drawing.Point(120, 125);
            this.txtService.Name = "txtService";
            this.txtService.Size = new System.Drawing.Size(323, 20);
            this.txtService.TabIndex = 14;
            // 
            // lblService
            // 
            this.lblService.AutoSize = true;
            this.lblService.Location = new System.Drawing.Point(41, 127);
            this.lblService.Name = "lblService";
            this.lblService.Size = new System.Drawing.Size(71, 13);
            this.lblService.TabIndex = 13;
            this.lblService.Text = "Service URL:";
            // 
            // lblStep1
            // 
            this.lblStep1.Location = new System.Drawing.Point(12, 71);
            this.lblStep1.Name = "lblStep1";
            this.lblStep1.Size = new System.Drawing.Size(471, 42);
            this.lblStep1.TabIndex = 12;
            this.lblStep1.Text = "Step 1: Specify the Pelmevia Package Tracker web service to which your mobile device can connect. You can copy and paste Service URL from your Package Tracker web site Admin - Mobility Center page.";
            // 
            // lblInstruction
            // 
            this.lblInstruction.Location = new System.Drawing.Point(12, 13);
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.Size = new System.Drawing.Size(466, 51);
            this.lblInstruction.TabIndex = 11;
            this.lblInstruction.Text = "Welcome to Pelmevia Package Tracker mobile device application installer. This installer will guide you through installing the Pelmevia Package Tracker Mobile Application to your mobile device.";
            // 
            // btnInstallAll
            // 
            this.btnInstallAll.Location = new System.Drawing.Point(157, 244);
            this.btnInstallAll.Name = "btnInstallAll";
            this.btnInstallAll.Size = new System.Drawing.Size(169, 23);
            this.btnInstallAll.TabIndex = 10;
            this.btnInstallAll.Text = "Install Program";
            this.btnInstallAll.UseVisualStyleBackColor = true;
            this.btnInstallAll.Click += new System.EventHandler(this.btnInstallAll_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(517, 315);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Package Tracker Mobile Installer";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblStep2;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtLogin;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblLogin;
        private System.Windows.Forms.TextBox txtService;
        private System.Windows.Forms.Label lblService;
        private System.Windows.Forms.Label lblStep1;
        private System.Windows.Forms.Label lblInstruction;
        private System.Windows.Forms.Button btnInstallAll;
        private System.Windows.Forms.Label lblHelp;
    }
}
