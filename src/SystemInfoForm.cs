/*
 * Dialog for one drive given by the caller. Its button runs mountvol with /p on that drive and
 * waits for it to finish. Exit code 0 is shown as success, any other code as failure, and the
 * exception message is added if the process could not start. It also has a static helper that
 * names the Windows version.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace UsbCrypt
{
    //USBの安全な取り外し画面
    public class SystemInfoForm : Form
    {
        private Label lblDrive;
        private Button butEject;
        private Label lblResult;
        private string drive;

        public SystemInfoForm(string drive)
        {
            this.drive = drive;
            InitializeComponent();
            lblDrive.Text = "ドライブ: " + drive;
        }

        //Windowsのバージョン名
        public static string GetWindowsVersionName()
        {
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform != PlatformID.Win32NT)
            {
                return os.Platform.ToString();
            }
            // NT 5.0 is named 2000 and any other 5.x is named XP; every other NT version comes
            // back as the raw version string.
            if (os.Version.Major == 5)
            {
                return os.Version.Minor == 0 ? "2000" : "XP";
            }
            return os.Version.ToString();
        }

        //mountvol <ドライブ> /p でドライブを取り外す
        private void butEject_Click(object sender, EventArgs e)
        {
            try
            {
                Process process = Process.Start(new ProcessStartInfo("mountvol", "\"" + drive + "\" /p") { UseShellExecute = false });
                // Blocks the UI thread until mountvol exits, so the label is set only after the
                // real result is known.
                process.WaitForExit();
                if (process.ExitCode == 0)
                {
                    lblResult.Text = drive + " を安全に取り外せます。";
                }
                else
                {
                    lblResult.Text = drive + " を取り外せませんでした。";
                }
            }
            catch (Exception ex)
            {
                lblResult.Text = drive + " を取り外せませんでした。" + ex.Message;
            }
        }

        private void InitializeComponent()
        {
            lblDrive = new Label();
            butEject = new Button();
            lblResult = new Label();
            SuspendLayout();
            lblDrive.Location = new Point(12, 12);
            lblDrive.Size = new Size(300, 20);
            butEject.Location = new Point(12, 40);
            butEject.Size = new Size(160, 25);
            butEject.Text = "USBの安全な取り外し";
            butEject.Click += new EventHandler(butEject_Click);
            lblResult.Location = new Point(12, 75);
            lblResult.Size = new Size(300, 40);
            ClientSize = new Size(324, 124);
            Controls.Add(lblDrive);
            Controls.Add(butEject);
            Controls.Add(lblResult);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Text = "USBの安全な取り外し";
            ResumeLayout(false);
        }
    }
}
