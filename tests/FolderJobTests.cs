/*
 * Runs the main window's folder jobs end to end on real temporary folders: in-place encryption and
 * decryption, the two ticked-file modes with extension settings, removal, read-only attributes,
 * the hover name label, the folder watcher and opening an encrypted file. Each test signs in
 * through a fresh Harness, loads a folder into the right tree with Harness.Load, ticks nodes with
 * Check, presses toolbar or menu items, then compares the folder's sorted relative file list. With
 * the plain-names toggle, encrypted files keep their name plus .crrn; EncryptInPlace leaves that
 * toggle alone and yields .crpn names, which the hover label turns back into the original.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UsbCrypt.Tests
{
    public class FolderJobTests
    {
        /// <summary>
        /// Ticks each direct child of the right tree's first root whose text equals one of
        /// fileNames; deeper nodes and unknown names are ignored, and nothing is ever unticked
        /// here.
        /// </summary>
        private static void Check(Harness h, params string[] fileNames)
        {
            foreach (TreeNode node in ((TreeView)Harness.Get(h.Main, "Trv1")).Nodes[0].Nodes)
            {
                if (fileNames.Contains(node.Text))
                {
                    node.Checked = true;
                }
            }
        }

        [Fact]
        public void InPlaceWithPlainNamesAndTripleDes()
        {
            using (Harness h = new Harness())
            {
                h.Start();
                // TSMimage and the plain-names item each invert a toggle, so one click each gives
                // in-place output named as the original plus .crrn.
                Harness.Click(h.Main, "TSMimage");
                Harness.Click(h.Main, "ファイル名を暗号化しないToolStripMenuItem");
                // The settings form is shown so its controls exist, the Triple DES radio is picked
                // and applied, and the form is disposed before any file work starts.
                SettingsForm settings = new SettingsForm(h.Main, h.Id, h.Password);
                settings.Show();
                ((RadioButton)Harness.Get(settings, "radioTripleDes")).Checked = true;
                Harness.Click(settings, "butApply");
                settings.Dispose();
                string folder = h.MakeFolder("plain", "a.txt", "b.txt");
                byte[] original = File.ReadAllBytes(Path.Combine(folder, "a.txt"));
                h.Load(folder);

                Harness.Click(h.Main, "TSButEncrypt");
                Assert.Equal(new[] { "a.txt.crrn", "b.txt.crrn" }, Harness.Files(folder));
                byte[] encrypted = File.ReadAllBytes(Path.Combine(folder, "a.txt.crrn"));
                // The bytes on disk must decrypt with the sign-in password through
                // MainForm.DecryptBytes, so the file has to hold real ciphertext of a.txt, not
                // merely carry a new name.
                Assert.Equal(original, MainForm.DecryptBytes(ref encrypted, h.Password));

                Harness.Click(h.Main, "TSButDecrypt");
                Assert.Equal(new[] { "a.txt", "b.txt" }, Harness.Files(folder));
                Assert.Equal(original, File.ReadAllBytes(Path.Combine(folder, "a.txt")));
            }
        }

        [Fact]
        public void ExcludedExtensionsAndCheckedModes()
        {
            using (Harness h = new Harness())
            {
                h.Start();
                // Both values go straight into the user's encrypted settings file after sign-in:
                // log files are excluded from encryption and txt is stored under noexpand.
                h.Setting("nocrpt", "log");
                h.Setting("noexpand", "txt");
                string folder = h.MakeFolder("modes", "a.txt", "b.txt", "c.dat", "skip.log");
                // big.txt is written directly with 30000 characters, far larger than the other
                // files; the second run shows that neither its size nor the noexpand entry keeps
                // it plain.
                File.WriteAllText(Path.Combine(folder, "big.txt"), new string('z', 30000));
                Harness.Click(h.Main, "TSMimage");
                Harness.Click(h.Main, "ファイル名を暗号化しないToolStripMenuItem");

                // In TSdoCrypt mode only the ticked a.txt is encrypted; every unticked file keeps
                // its name.
                Harness.Click(h.Main, "TSdoCrypt");
                h.Load(folder);
                Check(h, "a.txt");
                Harness.Click(h.Main, "TSButEncrypt");
                Assert.Equal(new[] { "a.txt.crrn", "b.txt", "big.txt", "c.dat", "skip.log" }, Harness.Files(folder));

                // TSnotCrypt clears TSdoCrypt, and here the ticked b.txt is the one left alone
                // while big.txt and c.dat are encrypted; skip.log stays plain for its nocrpt
                // extension and a.txt.crrn is not encrypted a second time.
                Harness.Click(h.Main, "TSnotCrypt");
                Assert.False(((ToolStripMenuItem)Harness.Get(h.Main, "TSdoCrypt")).Checked);
                h.Load(folder);
                Check(h, "b.txt");
                Harness.Click(h.Main, "TSButEncrypt");
                Assert.Equal(new[] { "a.txt.crrn", "b.txt", "big.txt.crrn", "c.dat.crrn", "skip.log" }, Harness.Files(folder));
            }
        }

        [Fact]
        public void CheckedFilesAreWipedOrDeleted()
        {
            using (Harness h = new Harness())
            {
                h.Start();
                string folder = h.MakeFolder("remove", "a.txt", "b.txt", "c.txt");
                Directory.CreateDirectory(Path.Combine(folder, "keep"));
                h.Load(folder);
                // Check only sets ticks, so keep is unticked by hand next, proving that a folder
                // node unticked after ticking is spared.
                Check(h, "a.txt", "keep");
                ((TreeView)Harness.Get(h.Main, "Trv1")).Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "keep").Checked = false;
                // OK answers the one confirmation the removal item raises, and stays the answer
                // for the rest of the test.
                h.Answer = DialogResult.OK;
                Harness.Click(h.Main, "toolStripMenuItem2");
                Assert.Equal("ファイルを復活出来ない様に、完全に消去しますか？\r\n", h.Messages.Single());
                Assert.Equal(new[] { "b.txt", "c.txt" }, Harness.Files(folder));
                Assert.True(Directory.Exists(Path.Combine(folder, "keep")));

                Check(h, "b.txt");
                // The second removal item must take only the ticked b.txt, leaving c.txt.
                Harness.Click(h.Main, "chekkuToolStripMenuItem");
                Assert.Equal(new[] { "c.txt" }, Harness.Files(folder));
            }
        }

        [Fact]
        public void FilesBecomeReadOnlyAndWritable()
        {
            using (Harness h = new Harness())
            {
                h.Start();
                string folder = h.MakeFolder("attributes", "a.txt", "sub/b.txt");
                h.Load(folder);
                Harness.Click(h.Main, "読み取り専用にするToolStripMenuItem");
                // Harness.Files recurses, so sub/b.txt is checked as well as a.txt.
                Assert.All(Harness.Files(folder), f => Assert.True(new FileInfo(Path.Combine(folder, f)).IsReadOnly));

                Harness.Click(h.Main, "書き込み可にするToolStripMenuItem1");
                Assert.All(Harness.Files(folder), f => Assert.False(new FileInfo(Path.Combine(folder, f)).IsReadOnly));
            }
        }

        /// <summary>
        /// Toggles image mode once, encrypts the loaded folder with nothing ticked, then reloads so
        /// the tree shows the new name; Single throws unless exactly one file node remains.
        /// </summary>
        private static TreeNode EncryptInPlace(Harness h, string folder)
        {
            Harness.Click(h.Main, "TSMimage");
            h.Load(folder);
            Harness.Click(h.Main, "TSButEncrypt");
            h.Load(folder);
            return ((TreeView)Harness.Get(h.Main, "Trv1")).Nodes[0].Nodes.Cast<TreeNode>().Single();
        }

        [Fact]
        public void HoverShowsTheDecryptedNameAndTheWatcherListsAFileCreatedOutside()
        {
            using (Harness h = new Harness())
            {
                h.Start();
                h.MakeFolder("watched", "a.txt");
                string folder = h.Root + "\\watched";     //the left tree joins a folder to its parent with '\'
                TreeView files = (TreeView)Harness.Get(h.Main, "Trv1");
                TreeNode encrypted = EncryptInPlace(h, folder);
                // Without the plain-names toggle the new name ends in .crpn, yet hovering must
                // still show the original a.txt in lblname.
                Assert.EndsWith(".crpn", encrypted.Text);
                Harness.Call(files, "OnNodeMouseHover", new TreeNodeMouseHoverEventArgs(encrypted));
                Label name = (Label)Harness.Get(h.Main, "lblname");
                Assert.Equal("a.txt", name.Text);
                Assert.True(name.Visible);

                // Two 300 ms pumps add up to about 600 ms, past the hold, before a file is created
                // from outside the program.
                Harness.Pump();
                Harness.Pump();     //timer2 holds the watcher back for 500 ms after each load
                File.WriteAllText(Path.Combine(folder, "new.txt"), "from outside");
                // Polls in 300 ms pumps for up to about 6 seconds until the watcher has added a
                // second node.
                for (int i = 0; i < 20 && files.Nodes[0].Nodes.Count < 2; i++)
                {
                    Harness.Pump();
                }
                Assert.Contains(files.Nodes[0].Nodes.Cast<TreeNode>(), n => n.Text == "new.txt");
            }
        }

        [Fact]
        public void OpeningAnEncryptedFileTriesItsApplicationAndEncryptsItAgain()
        {
            using (Harness h = new Harness())
            {
                h.Start();
                string folder = h.MakeFolder("open", "a.txt");
                string original = File.ReadAllText(Path.Combine(folder, "a.txt"));
                ((TreeView)Harness.Get(h.Main, "Trv1")).SelectedNode = EncryptInPlace(h, folder);
                // Messages from the encryption run are dropped so the next assertion sees only the
                // open attempt.
                h.Messages.Clear();

                Harness.Click(h.Main, "アプリケーションでファイルを開くToolStripMenuItem");
                Assert.Equal("このファイルはアプリケーションを関連付けられていません。", h.Messages.Single());
                // When no application opens the file, it must end up encrypted again, so exactly
                // one .crpn file is present before decryption restores the text.
                Assert.Single(Harness.Files(folder), f => f.EndsWith(".crpn"));
                Harness.Click(h.Main, "TSButDecrypt");
                Assert.Equal(new[] { "a.txt" }, Harness.Files(folder));
                Assert.Equal(original, File.ReadAllText(Path.Combine(folder, "a.txt")));
            }
        }
    }
}
