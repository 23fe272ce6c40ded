/*
 * One scenario about quitting. An auto folder and a watched folder are registered through
 * settings, in-place and auto modes are switched on, and Exit gets the queued answers OK, Yes and
 * Cancel. The auto folder is encrypted, the watched folder's plain file triggers the
 * unencrypted-file warning, and Cancel keeps the window alive. Closing the window asks the same.
 * After Restart, signing in decrypts the auto folder again.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UsbCrypt.Tests
{
    public class ExitTests
    {
        [Fact]
        public void ExitEncryptsTheAutoFolderThenCancelOnAnUnencryptedRegisteredFileKeepsRunningAndSignInDecrypts()
        {
            using (Harness h = new Harness())
            {
                h.Start();
                string auto = h.MakeFolder("auto", "a.txt");
                string original = File.ReadAllText(Path.Combine(auto, "a.txt"));
                string registered = h.MakeFolder("registered", "plain.txt");
                SettingsForm settings = new SettingsForm(h.Main, h.Id, h.Password);
                settings.Show();
                TabControl tabs = (TabControl)Harness.Get(settings, "tabControl");
                tabs.SelectedTab = (TabPage)Harness.Get(settings, "tabAutoFolder");
                ((TextBox)Harness.Get(settings, "txtAutoFolderSelect")).Text = auto;
                Harness.Click(settings, "butAutoFolderSave");
                tabs.SelectedTab = (TabPage)Harness.Get(settings, "tabWatchFolder");
                ((TextBox)Harness.Get(settings, "txtWatchFolder")).Text = registered;
                Harness.Click(settings, "butWatchSave");
                settings.Dispose();
                Harness.Click(h.Main, "TSMimage");
                Harness.Click(h.Main, "TSMAuto");
                h.Messages.Clear();

                // Queued answers are used by successive message boxes in order; Messages[1] is the
                // auto-folder notice and the last message is the unencrypted-file warning.
                h.Answers.Enqueue(DialogResult.OK);
                h.Answers.Enqueue(DialogResult.Yes);
                h.Answers.Enqueue(DialogResult.Cancel);
                Harness.Click(h.Main, "終了XToolStripMenuItem");
                Assert.StartsWith("自動フォルダーが設定されています", h.Messages[1]);
                Assert.Equal("暗号化されていないファイルが見つかりました。このまま終了してよろしいでしょうか？", h.Messages.Last());
                Assert.Single(Harness.Files(auto), f => f.EndsWith(".crpn"));
                Assert.Equal(new[] { "plain.txt" }, Harness.Files(registered));
                Assert.False(h.Main.IsDisposed);

                //closing the window (not to the tray) asks the same, and Cancel keeps it open and image mode working
                Harness.Click(h.Main, "タスクトレイに入れるToolStripMenuItem");
                h.Answers.Enqueue(DialogResult.No);
                h.Answers.Enqueue(DialogResult.Cancel);
                // No, then Cancel, must leave the form undisposed.
                h.Main.Close();
                Assert.False(h.Main.IsDisposed);
                Harness.Click(h.Main, "TSMimage");
                string later = h.MakeFolder("later", "c.txt");
                h.Load(later);
                Harness.Click(h.Main, "TSButEncrypt");
                // The second TSMimage click returns to copy mode, so encryption writes a desktop
                // copy and later keeps its plain c.txt.
                Assert.Equal(new[] { "c.txt" }, Harness.Files(later));

                h.Restart();
                Assert.Equal(new[] { "a.txt" }, Harness.Files(auto));
                Assert.Equal(original, File.ReadAllText(Path.Combine(auto, "a.txt")));
            }
        }
    }
}
