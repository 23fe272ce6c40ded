/*
 * End-to-end encryption tests through the main window. By default the app writes an encrypted copy
 * to a cpt- folder on the desktop and decrypts it back to identical bytes. Repeated runs choose
 * new names instead of overwriting. After the TSMimage toggle, encryption works in the folder
 * itself. A folder inside a custom image folder is encrypted in place rather than copied again.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UsbCrypt.Tests
{
    public class EncryptDecryptTests
    {
        [Fact]
        public void ImageModeEncryptsIntoDesktopCopyAndDecryptsBack()
        {
            using (Harness h = new Harness())
            {
                h.Start();
                string folder = h.MakeFolder("docs", "a.txt", "sub/c.txt");
                // 12 characters repeated 3000 times gives a 36,000-character file, much larger
                // than the other two.
                File.WriteAllText(Path.Combine(folder, "big.txt"), string.Concat(Enumerable.Repeat("lorem ipsum ", 3000)));
                h.Load(folder);
                Harness.Click(h.Main, "TSButEncrypt");

                string image = Path.Combine(h.Desktop, "cpt-docs");
                string[] encrypted = Harness.Files(image);
                // Three sources give three outputs: one .crpp and two .crpn. One output stays
                // under sub/, and none shows a.txt or big in its name.
                Assert.Equal(3, encrypted.Length);
                Assert.Single(encrypted, f => f.EndsWith(".crpp"));
                Assert.Equal(2, encrypted.Count(f => f.EndsWith(".crpn")));
                Assert.Single(encrypted, f => f.StartsWith("sub/"));
                Assert.DoesNotContain(encrypted, f => f.Contains("a.txt") || f.Contains("big"));
                // The source folder still holds its three files, because this mode writes a copy.
                Assert.Equal(3, Harness.Files(folder).Length);

                Harness.Click(h.Main, "TSButDecrypt");
                // Decrypting the copy must restore the same relative paths and byte-identical
                // contents, with h.Messages still empty.
                Assert.Equal(Harness.Files(folder), Harness.Files(image));
                foreach (string file in Harness.Files(folder))
                {
                    Assert.Equal(File.ReadAllBytes(Path.Combine(folder, file)), File.ReadAllBytes(Path.Combine(image, file)));
                }
                Assert.Empty(h.Messages);
            }
        }

        [Fact]
        public void RepeatedRunsNeverOverwriteEarlierResults()
        {
            using (Harness h = new Harness())
            {
                h.Start();
                string folder = h.MakeFolder("again", "a.txt");
                string original = File.ReadAllText(Path.Combine(folder, "a.txt"));
                h.Load(folder);
                Harness.Click(h.Main, "TSButEncrypt");
                h.Load(folder);
                Harness.Click(h.Main, "TSButEncrypt");
                // The second copy goes to cpt-again-1 because cpt-again already exists.
                Assert.Single(Harness.Files(Path.Combine(h.Desktop, "cpt-again")));
                Assert.Single(Harness.Files(Path.Combine(h.Desktop, "cpt-again-1")));

                // After the TSMimage toggle the folder is encrypted in place. When a.txt is then
                // decrypted beside a newer a.txt, the decrypted file is written as a-1.txt and the
                // newer file is kept.
                Harness.Click(h.Main, "TSMimage");
                h.Load(folder);
                Harness.Click(h.Main, "TSButEncrypt");
                File.WriteAllText(Path.Combine(folder, "a.txt"), "newer");
                h.Load(folder);
                Harness.Click(h.Main, "TSButDecrypt");
                Assert.Equal(new[] { "a-1.txt", "a.txt" }, Harness.Files(folder));
                Assert.Equal("newer", File.ReadAllText(Path.Combine(folder, "a.txt")));
                Assert.Equal(original, File.ReadAllText(Path.Combine(folder, "a-1.txt")));
            }
        }

        [Fact]
        public void FolderInsideACustomImageFolderIsEncryptedInPlace()
        {
            using (Harness h = new Harness())
            {
                h.Start();
                // The image folder is set through the settings tab, so the copy lands in
                // imgs/docs1 instead of on the desktop.
                string images = Path.Combine(h.Root, "imgs");
                Directory.CreateDirectory(images);
                SettingsForm settings = new SettingsForm(h.Main, h.Id, h.Password);
                settings.Show();
                ((TabControl)Harness.Get(settings, "tabControl")).SelectedTab = (TabPage)Harness.Get(settings, "tabImageFolder");
                ((TextBox)Harness.Get(settings, "txtImage")).Text = images;
                Harness.Click(settings, "butImageSave");
                settings.Dispose();
                h.Load(h.MakeFolder("docs1", "a.txt", "b.txt"));
                Harness.Click(h.Main, "TSButEncrypt");
                string copy = Path.Combine(images, "docs1");
                h.Load(copy);
                Harness.Click(h.Main, "TSButDecrypt");
                Assert.Equal(new[] { "a.txt", "b.txt" }, Harness.Files(copy));

                // Encrypting a folder that already lies inside the image folder makes no further
                // copy: imgs still holds only docs1, whose files now all end in .crpn.
                h.Load(copy);
                Harness.Click(h.Main, "TSButEncrypt");
                Assert.Equal(new[] { copy }, Directory.GetDirectories(images));
                Assert.All(Harness.Files(copy), f => Assert.EndsWith(".crpn", f));
                h.Load(copy);
                // The reloaded root node must be painted PowderBlue.
                Assert.Equal(Color.PowderBlue, ((TreeView)Harness.Get(h.Main, "Trv1")).Nodes[0].BackColor);
            }
        }
    }
}
