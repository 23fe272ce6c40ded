/*
 * Tests three main-window features. Encrypted folders are remembered in the Folder menu across
 * restarts. Swapped encrypted files cause a checksum report. Dropping onto the file tree encrypts
 * plain folders and decrypts encrypted ones.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UsbCrypt.Tests
{
    public class FavoritesIntegrityDropTests
    {
        [Fact]
        public void EncryptedFolderIsAFavoriteThatLoadsAgainAfterRestart()
        {
            using (Harness h = new Harness())
            {
                h.Start();
                string folder = h.MakeFolder("fav", "a.txt");
                h.Load(folder);
                Harness.Click(h.Main, "TSButEncrypt");
                // Saved explicitly before Restart; the menu then lists the source first and its
                // desktop copy second, numbered with a full-width colon.
                h.Main.SaveSettings();
                h.Restart();

                ToolStripMenuItem favorites = (ToolStripMenuItem)Harness.Get(h.Main, "フォルダFToolStripMenuItem");
                // Backslashes become slashes so the expected paths compare equal whichever
                // separator the menu used.
                Assert.Equal(new[] { "1：" + folder, "2：" + Path.Combine(h.Desktop, "cpt-fav") },
                    favorites.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text.Replace('\\', '/')));
                favorites.DropDownItems[0].PerformClick();
                TreeView files = (TreeView)Harness.Get(h.Main, "Trv1");
                Assert.Equal(folder, files.Nodes[0].Text);
                Assert.Equal("a.txt", files.Nodes[0].Nodes[0].Text);
            }
        }

        [Fact]
        public void ChangedFileIsReportedAfterDecrypt()
        {
            using (Harness h = new Harness())
            {
                h.Start();
                Harness.Click(h.Main, "TSMimage");
                // In-place mode, plain names and checksums on, so the outputs are a.txt.crrn and
                // bb.txt.crrn and can be found by name.
                Harness.Click(h.Main, "ファイル名を暗号化しないToolStripMenuItem");
                Harness.Click(h.Main, "TSMSum");
                string folder = h.MakeFolder("sum", "a.txt", "bb.txt");
                h.Load(folder);
                Harness.Click(h.Main, "TSButEncrypt");
                string a = Path.Combine(folder, "a.txt.crrn"), b = Path.Combine(folder, "bb.txt.crrn");
                byte[] first = File.ReadAllBytes(a);
                // Swapping the bytes makes each name hold the other file's data, which the
                // integrity check must catch.
                File.WriteAllBytes(a, File.ReadAllBytes(b));
                File.WriteAllBytes(b, first);

                // No answers the mismatch prompt; the list box must still log 整合性NG.
                h.Answer = DialogResult.No;
                Harness.Click(h.Main, "TSButDecrypt");
                Assert.StartsWith("ファイルの中身が異なります", h.Messages.Last());
                Assert.Contains("整合性NG", ((ListBox)Harness.Get(h.Main, "listBox1")).Items.Cast<string>());
            }
        }

        [Fact]
        public void DroppedFolderIsEncryptedAndDroppedEncryptedFolderDecrypted()
        {
            using (Harness h = new Harness())
            {
                h.Start();
                string folder = h.MakeFolder("drop", "a.txt", "sub/b.txt");
                Drop(h, folder);
                // A dropped folder goes under a desktop folder named after its parent, e.g. root
                // tmp1 gives cpt-tmp1/drop.
                string image = Path.Combine(h.Desktop, "cpt-" + Path.GetFileName(h.Root), "drop");
                Assert.Equal(2, Harness.Files(image).Count(f => f.EndsWith(".crpn")));

                Drop(h, image);
                Assert.Equal(Harness.Files(folder), Harness.Files(image));
                Assert.Equal(File.ReadAllText(Path.Combine(folder, "sub/b.txt")), File.ReadAllText(Path.Combine(image, "sub/b.txt")));

                //an empty folder is passed over; loose files are encrypted with the unchecked-only option on
                h.Messages.Clear();
                string empty = h.MakeFolder("empty");
                Directory.CreateDirectory(empty);
                Drop(h, empty);
                Harness.Click(h.Main, "TSnotCrypt");
                string loose = h.MakeFolder("loose", "c.txt", "d.txt");
                // Two loose files dropped with TSnotCrypt on give two .crpn files in cpt-loose,
                // named after their parent folder, and no message appears.
                Drop(h, Path.Combine(loose, "c.txt"), Path.Combine(loose, "d.txt"));
                Assert.Empty(h.Messages);
                Assert.Equal(2, Harness.Files(Path.Combine(h.Desktop, "cpt-loose")).Count(f => f.EndsWith(".crpn")));
            }
        }

        private static void Drop(Harness h, params string[] paths)
        {
            DataObject data = new DataObject(DataFormats.FileDrop, paths);
            // Simulates the drop by calling the handler by name with a FileDrop data object and
            // Move effects.
            Harness.Call(h.Main, "Trv1_DragDrop", h.Main, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
        }
    }
}
