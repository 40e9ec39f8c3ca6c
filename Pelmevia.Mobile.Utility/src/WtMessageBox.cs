/*
 * Shows a small modal message form with a read-only text area and up to three buttons.
 * WtMobileUtility's dialog helpers set Title, Message and MessageType on a new form and then call
 * ShowDialog. MessageType only hides or relabels buttons, so it is meant to be set once on a fresh
 * form. On load the form is centred, and the text area gets a vertical scroll bar only when the
 * estimated wrapped height of the message is greater than the box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pelmevia.Mobile.Utility
{
    public class WtMessageBox : System.Windows.Forms.Form
    {
        public WtMessageBox()
        {
            this.InitializeComponent();
            this.txtMsg.Text = "";
            this.TopMost = true;
        }

        #region public properties
        public string Message
        {
            // Trims before storing, so leading and trailing blank lines are dropped, and a null
            // value throws here.
            set { this.txtMsg.Text = value.Trim(); }
        }

        public string Title
        {
            set { this.Text = value; }
        }
        public string MessageType
        {//buttons wanted
            set 
            {
                // OK hides Yes and No, and YesNo hides OK. YesAllNo keeps all three buttons and
                // relabels OK, which btnOK_Click then checks by its text. Any other string leaves
                // all three buttons visible.
                switch (value)
                {
                    case ("OK"):
                        {
                            this.btnYes.Visible = false;
                            this.btnNo.Visible = false;
                            break;
                        }
                    case ("YesNo"):
                        {
                            this.btnOK.Visible = false;
                            break;
                        }
                    case ("YesAllNo"):
                        {
                            this.btnOK.Text = "Yes To All";
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        #endregion public properties

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The button label is the only marker of YesAllNo mode, and Ignore is the result that
            // stands for Yes To All. In plain OK mode no result is set here before Close.
            if (this.btnOK.Text == "Yes To All")
            {
                this.DialogResult = DialogResult.Ignore;
            }
            this.Close();
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        private void WtMessageBox_Load(object sender, EventArgs e)
        {
            this.ControlBox = false;
            this.MinimizeBox = false;
            this.MaximizeBox = false;

            // CenterForm also switches the form to DPI auto-scaling before it computes the
            // position from the screen bounds.
            WtMobileUtility.CenterForm(this);
            this.txtMsg.ReadOnly = true;
            this.txtMsg.BackColor = System.Drawing.Color.WhiteSmoke;

            ShowScrollBarWhenNeeded();
        }

        private void ShowScrollBarWhenNeeded()
        {
            Bitmap bmp = new Bitmap(this.txtMsg.Width, this.txtMsg.Height);
            Graphics graph = Graphics.FromImage(bmp);
            int totalHeight = 0;
            // The callers turn \n into \r\n, so each piece may end in \r; the Trim inside
            // MeasureString drops it before measuring.
            foreach (string line in this.txtMsg.Text.Split('\n'))
            {
                totalHeight += MeasureString(line, this.txtMsg.Font, bmp.Width, graph).Height;
            }

            // Example: the text box is 162 pixels high, so five lines measuring 35 pixels each
            // (175 in total) show the vertical bar, while a total of 160 hides it.
            if (totalHeight > this.txtMsg.Height)
            {
                this.txtMsg.ScrollBars = ScrollBars.Vertical;
            }
            else
            {
               this.txtMsg.ScrollBars = ScrollBars.None;
            }
            return;
        }

        /// <summary>
        /// Estimates wrapped text size by growing a line at each space until it is wider than
        /// width, then adding one line height. The last line adds one more line height.
        /// </summary>
        private Size MeasureString(string text, Font font, int width, Graphics g)
        {
            SizeF final_size = new SizeF(0.0f, 0.0f);
            int index = 0;
            int last_index = 0;
            string last_token = string.Empty;
            // The added space makes the last word end at a space, so the loop also visits it.
            text = text + " ";
            while (-1 != text.IndexOf(' ', index))
            {
                // The token runs from last_index to the next space, which is the line so far plus
                // the next word.
                string strToken = text.Substring(last_index, text.IndexOf(' ', index) - last_index).Trim();
                SizeF token_size = g.MeasureString(strToken, font);

                // On overflow, the previous token is measured, and its height less one pixel is
                // added as one finished line; if that token is wider, it also raises
                // final_size.Width. last_index moves to the last space at or before index - 2, or
                // to index when there is none, and the next token is cut from there.
                if (token_size.Width > width)
                {
                    token_size = g.MeasureString(last_token, font);
                    last_index = (index >= 2) ? text.LastIndexOf(' ', index - 2) : -1;

                    if (last_index < 0)
                    {
                        last_index = index;
                    }

                    final_size.Height += token_size.Height - 1;

                    if (final_size.Width < token_size.Width)
                    {
                        final_size.Width = token_size.Width;
                    }
                }

                index = text.IndexOf(' ', index) + 1;
                last_token = strToken;
            }
            // The last line adds the height of a single "A" less one pixel, so an empty or
            // one-word text still gives one line height.
            final_size.Height += g.MeasureString("A", font).Height - 1;
            return final_size.ToSize();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Pelmevia Generated Code

        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.txtMsg = new System.Windows.Forms.TextBox();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(70, 170);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(72, 20);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtMsg
            // 
            this.txtMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMsg.Location = new System.Drawing.Point(8, 8);
            this.txtMsg.Multiline = true;
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.Size = new System.Drawing.Size(207, 162);
            this.txtMsg.TabIndex = 1;
            this.txtMsg.TabStop = false;
            // 
            // btnYes
            // 
            this.btnYes.Location = new System.Drawing.Point(10, 170);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(56, 20);
            this.btnYes.TabIndex = 2;
            this.btnYes.Text = "Yes";
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // btnNo
            // 
            this.btnNo.Location = new System.Drawing.Point(146, 170);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(56, 20);
            this.btnNo.TabIndex = 3;
            this.btnNo.Text = "No";
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // WtMessageBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(210, 193);
            this.ControlBox = false;
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.txtMsg);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WtMessageBox";
            this.Load += new System.EventHandler(this.WtMessageBox_Load);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtMsg;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnNo;

        #endregion Pelmevia Generated Code
    }
}
