/*
 * Shows a small version dialog. The constructor lays out the controls, then fills the version
 * label from the running assembly's version number and the text box with a fixed usage notice. The
 * close button disposes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Management;
using System.Security.AccessControl;
using Microsoft.Win32;
using System.Security.Principal;
using System.Net.Mail;

namespace UsbCrypt
{
    public class VersionForm : Form
    {
        private IContainer components;
        private GroupBox gbVersion;
        private Label lblCopyright;
        private Button btnClose;
        private TextBox txtNotice;
        private Label lblVer;
        private Label lblVersionCaption;

        public VersionForm()
        {
            InitializeComponent();
            // Any exception here is swallowed, so the dialog still opens, and the version label
            // keeps its designer text "label25".
            try
            {
                lblVer.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                // The "\r\n" separators show as line breaks only because txtNotice is Multiline.
                string notice = "このソフトウェアーの著作権はigotenが所持しています。" + "\r\n";
                notice += "個人使用、商用など用途は問いません。" + "\r\n";
                notice += "基本的には再配布も可能でですが、一報を下さい。" + "\r\n";
                notice += "ただし第3者のいかなる改造も認めません。";

                txtNotice.Text = notice;
            }
            catch
            { }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Disposing, not hiding, closes the window for good; showing this instance again would
            // throw ObjectDisposedException.
            Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            gbVersion = new GroupBox();
            lblCopyright = new Label();
            btnClose = new Button();
            txtNotice = new TextBox();
            lblVer = new Label();
            lblVersionCaption = new Label();
            gbVersion.SuspendLayout();
            SuspendLayout();
            gbVersion.Controls.Add(lblCopyright);
            gbVersion.Controls.Add(btnClose);
            gbVersion.Controls.Add(txtNotice);
            gbVersion.Controls.Add(lblVer);
            gbVersion.Controls.Add(lblVersionCaption);
            gbVersion.Dock = DockStyle.Fill;
            gbVersion.Location = new Point(0, 0);
            gbVersion.Name = "gbversion";
            gbVersion.Size = new Size(292, 266);
            gbVersion.TabIndex = 22;
            gbVersion.TabStop = false;
            lblCopyright.AutoSize = true;
            lblCopyright.Font = new Font("MS UI Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, 128);
            lblCopyright.Location = new Point(18, 207);
            lblCopyright.Name = "label25";
            lblCopyright.Size = new Size(109, 12);
            lblCopyright.TabIndex = 4;
            lblCopyright.Text = "Copyright　Braveren";
            btnClose.Location = new Point(232, 197);
            btnClose.Name = "button6";
            btnClose.Size = new Size(48, 33);
            btnClose.TabIndex = 1;
            btnClose.Text = "閉じる";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new EventHandler(btnClose_Click);
            txtNotice.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            txtNotice.Location = new Point(6, 63);
            txtNotice.Multiline = true;
            txtNotice.Name = "textBox8";
            txtNotice.Size = new Size(275, 124);
            txtNotice.TabIndex = 20;
            lblVer.AutoSize = true;
            lblVer.Font = new Font("MS UI Gothic", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
            lblVer.Location = new Point(120, 26);
            lblVer.Name = "lblVer";
            lblVer.Size = new Size(61, 16);
            lblVer.TabIndex = 10;
            lblVer.Text = "label25";
            lblVersionCaption.AutoSize = true;
            lblVersionCaption.Location = new Point(49, 30);
            lblVersionCaption.Name = "label8";
            lblVersionCaption.Size = new Size(44, 12);
            lblVersionCaption.TabIndex = 0;
            lblVersionCaption.Text = "Version";
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(292, 266);
            Controls.Add(gbVersion);
            Name = "FomVersion";
            Text = "USBCrypt バージョン情報";
            gbVersion.ResumeLayout(false);
            gbVersion.PerformLayout();
            ResumeLayout(false);
        }
    }
}
