/*
 * Checks that values written through SettingsForm or MainForm reach the same encrypted per-user
 * file and change the main window, and that a wrong password neither reads nor overwrites that
 * file. It also checks that the settings dialog can close itself without leaving the main window
 * disabled, and that the option menu toggles survive a new sign-in.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UsbCrypt.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsFormValueReachesMainWindowAndWrongPasswordReadsNothing()
        {
            using (Harness h = new Harness())
            {
                h.Start();
                TreeView folders = (TreeView)Harness.Get(h.Main, "tV1");
                Assert.Contains(folders.Nodes.Cast<TreeNode>(), n => n.Text == h.Desktop);
                SettingsForm settings = new SettingsForm(h.Main, h.Id, h.Password);
                settings.Show();
                ((CheckBox)Harness.Get(settings, "checkDeskTop")).Checked = false;
                // No apply button is pressed, yet the unticked desktop value must already be
                // stored, as the following steps expect.
                settings.Dispose();

                // The left tree is rebuilt by hand and must now lack the desktop node.
                h.Main.RefreshFolderTree();
                Assert.DoesNotContain(folders.Nodes.Cast<TreeNode>(), n => n.Text == h.Desktop);
                // The key read is checDeskTop, not the checkbox name; a wrong password yields an
                // empty string and exactly one message box.
                Assert.Equal(string.Empty, SettingsForm.ReadSetting(h.SettingsFile, "checDeskTop", "wrong"));
                Assert.StartsWith("ファイルが復号出来ません", h.Messages.Single());

                //a write under the wrong password leaves the file as it was
                SettingsForm.WriteSetting(h.SettingsFile, "nocrpt", "txt", "wrong");
                MainForm.WriteSettingValue(h.SettingsFile, "nocrpt", "txt", "wrong");
                // After both wrong-password writes the stored desktop value is still False,
                // readable through SettingsForm.
                Assert.Equal(false.ToString(), SettingsForm.ReadSetting(h.SettingsFile, "checDeskTop", h.Password));
                MainForm.WriteSettingValue(h.SettingsFile, "checkMyDocumen", false.ToString(), h.Password);
                Assert.Equal(false.ToString(), MainForm.ReadSettingValue(h.SettingsFile, "checkMyDocumen", h.Password));
                // A MainForm write under the right password leaves the SettingsForm key intact,
                // since both go to SettingsFile.
                Assert.Equal(false.ToString(), SettingsForm.ReadSetting(h.SettingsFile, "checDeskTop", h.Password));
            }
        }

        [Fact]
        public void MainWindowIsUsableAfterTheSettingsDialogClosesItself()
        {
            using (Harness h = new Harness())
            {
                h.Start();
                // The close click is queued before the menu click, so it runs from the opened
                // dialog's message loop while the menu click has not yet returned.
                h.Main.BeginInvoke((MethodInvoker)delegate { Harness.Click(Application.OpenForms.OfType<SettingsForm>().Single(), "butGeneralClose"); });
                Harness.Click(h.Main, "設定表示SToolStripMenuItem");
                Assert.Empty(Application.OpenForms.OfType<SettingsForm>());
                Assert.True(h.Main.Enabled);
            }
        }

        [Fact]
        public void OptionMenuTogglesPersistForTheUser()
        {
            string[] items = { "TSMUnEnc", "タスクトレイに入れるToolStripMenuItem", "ファイル名を暗号化しないToolStripMenuItem", "長いファイル名は暗号化しないToolStripMenuItem", "TSnotCrypt", "TSMimage" };
            using (Harness h = new Harness())
            {
                h.Start();
                bool[] before = items.Select(i => ((ToolStripMenuItem)Harness.Get(h.Main, i)).Checked).ToArray();
                foreach (string item in items)
                {
                    Harness.Click(h.Main, item);
                }
                h.Restart();
                bool[] after = items.Select(i => ((ToolStripMenuItem)Harness.Get(h.Main, i)).Checked).ToArray();
                // Each item was clicked once, so every state read after the new sign-in must be
                // the inverse of the one before.
                Assert.Equal(before.Select(b => !b), after);
            }
        }
    }
}
