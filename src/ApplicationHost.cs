/*
 * Sign-in window: the constructor keeps the command-line paths, creates the usbcryptset folder
 * under the app directory and fills in the ID and hint from usbcrypt.cry. On OK, if a per-user
 * <ID>.cry file exists, its text is decrypted with the typed password and must start with a tag,
 * or sign-in is refused. A user with no such file is let through. The values then go into
 * LaunchOptions, and this form hides and opens MainForm, passing itself along.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace UsbCrypt
{
    //サインイン画面：IDとパスワードを確認してメイン画面を開く
    public class ApplicationHost : Form
    {
        private Label lblId;
        private TextBox txtUserId;
        private Label lblPassword;
        private TextBox txtPassword;
        private Label lblHint;
        private TextBox txtHint;
        private Button butOk;
        private List<string> paths;

        public ApplicationHost(string[] args)
        {
            InitializeComponent();
            paths = new List<string>(args);
            // Created before the read so the settings path exists on first run; CreateDirectory
            // does nothing if the folder is already there.
            Directory.CreateDirectory(MainForm.GetAppDirectory() + "usbcryptset");
            string settingsPath = MainForm.GetAppDirectory() + "usbcryptset\\usbcrypt.cry";
            txtUserId.Text = SettingsForm.ReadSetting(settingsPath, "id", "SETTINGS_PASSWORD_PLACEHOLDER");
            // The hint key depends on the ID just read, so ID bob reads the key hintbob.
            txtHint.Text = SettingsForm.ReadSetting(settingsPath, "hint" + txtUserId.Text, "SETTINGS_PASSWORD_PLACEHOLDER");
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            if (txtUserId.Text == string.Empty || txtPassword.Text == string.Empty)
            {
                MessageBox.Show("IDとパスワードを入力して下さい。", "サインイン");
                return;
            }
            string settingsPath = MainForm.GetAppDirectory() + "usbcryptset\\" + txtUserId.Text + ".cry";
            if (File.Exists(settingsPath))
            {
                // The previous SuppressErrorDialogs value is restored right after the decrypt, so
                // only this one call runs with it set.
                bool suppress = SettingsForm.SuppressErrorDialogs;
                SettingsForm.SuppressErrorDialogs = true;
                string content = SettingsForm.DecryptRijndael(File.ReadAllText(settingsPath), txtPassword.Text);
                SettingsForm.SuppressErrorDialogs = suppress;
                //設定ファイルはタグで始まる
                if (!content.StartsWith("<"))
                {
                    MessageBox.Show("パスワードが違います。", "サインイン");
                    return;
                }
            }
            LaunchOptions options = new LaunchOptions();
            options.UserId = txtUserId.Text;
            options.Password = txtPassword.Text;
            options.Hint = txtHint.Text;
            options.Paths = paths;
            // Hide rather than Close: this form is the one Application.Run runs, so closing it
            // would end the message loop.
            Hide();
            new MainForm(this, options).Show();
        }

        private void InitializeComponent()
        {
            lblId = new Label();
            txtUserId = new TextBox();
            lblPassword = new Label();
            txtPassword = new TextBox();
            lblHint = new Label();
            txtHint = new TextBox();
            butOk = new Button();
            SuspendLayout();
            lblId.Location = new Point(12, 15);
            lblId.Size = new Size(80, 20);
            lblId.Text = "ID";
            txtUserId.Location = new Point(100, 12);
            txtUserId.Size = new Size(180, 20);
            lblPassword.Location = new Point(12, 45);
            lblPassword.Size = new Size(80, 20);
            lblPassword.Text = "パスワード";
            txtPassword.Location = new Point(100, 42);
            txtPassword.Size = new Size(180, 20);
            txtPassword.PasswordChar = '*';
            lblHint.Location = new Point(12, 75);
            lblHint.Size = new Size(80, 20);
            lblHint.Text = "ヒント";
            txtHint.Location = new Point(100, 72);
            txtHint.Size = new Size(180, 20);
            butOk.Location = new Point(205, 105);
            butOk.Size = new Size(75, 25);
            butOk.Text = "OK";
            butOk.Click += new EventHandler(butOk_Click);
            AcceptButton = butOk;
            ClientSize = new Size(294, 142);
            Controls.Add(lblId);
            Controls.Add(txtUserId);
            Controls.Add(lblPassword);
            Controls.Add(txtPassword);
            Controls.Add(lblHint);
            Controls.Add(txtHint);
            Controls.Add(butOk);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "USBCrypt サインイン";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
