/*
 * Walks the left folder tree node by node from the filesystem root down to a test folder and
 * checks that the right tree then lists its file. It also checks that the stop button asks a
 * question and that Yes ends an encryption run, including in a folder whose name starts with cpt-.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UsbCrypt.Tests
{
    public class TreeAndStopTests
    {
        [Fact]
        public void LeftTreeWalksFromTheRootDriveDownToAFolder()
        {
            using (Harness h = new Harness())
            {
                h.Start();
                string folder = h.MakeFolder("walk", "a.txt");
                TreeView folders = (TreeView)Harness.Get(h.Main, "tV1");
                Harness.Click(h.Main, "ドライブ表示の更新ToolStripMenuItem");
                // After the drive refresh the desktop must appear exactly once; its text may carry
                // a trailing separator.
                Assert.Single(folders.Nodes.Cast<TreeNode>(), n => n.Text.TrimEnd('/', '\\') == h.Desktop);
                TreeNode node = folders.Nodes.Cast<TreeNode>().Single(n => n.Text == "My Computer").Nodes.Cast<TreeNode>().Single(n => n.Text == "/\\");
                // An absolute path split on '/' starts with an empty segment, which Skip(1) drops;
                // for /tmp/usbcrypt-x/walk the walk visits tmp, usbcrypt-x and walk. Each node is
                // selected before its children are searched, so the tree has to fill children on
                // selection.
                foreach (string segment in folder.Split('/').Skip(1))
                {
                    folders.SelectedNode = node;
                    node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == segment);
                }
                folders.SelectedNode = node;

                TreeView files = (TreeView)Harness.Get(h.Main, "Trv1");
                Assert.Equal("a.txt", files.Nodes[0].Nodes.Cast<TreeNode>().Single().Text);
                // Neither kind of error box may have appeared during the walk.
                Assert.DoesNotContain(h.Messages, m => m.StartsWith("Directory or path") || m.StartsWith("エラー"));
            }
        }

        [Fact]
        public void StopButtonDuringARunAsksAndYesStopsIt()
        {
            using (Harness h = new Harness())
            {
                h.Start();
                string folder = h.MakeFolder("stop", "a.txt", "b.txt", "c.txt");
                h.Load(folder);
                // The stop click is queued so it runs while the encryption click is still working
                // and pumping messages; the default Answer Yes confirms the stop.
                h.Main.BeginInvoke((MethodInvoker)delegate { Harness.Click(h.Main, "TSButTermination"); });
                Harness.Click(h.Main, "TSButEncrypt");

                Assert.Equal("処理をストップしますか？", h.Messages.Single());
                // No cpt-stop output folder may appear on the desktop, and the source files stay
                // untouched.
                Assert.False(Directory.Exists(Path.Combine(h.Desktop, "cpt-stop")));
                Assert.Equal(new[] { "a.txt", "b.txt", "c.txt" }, Harness.Files(folder));

                //a stopped run in a folder that image mode skips leaves image mode on
                h.Load(h.MakeFolder("cpt-stop", "a.txt"));
                h.Main.BeginInvoke((MethodInvoker)delegate { Harness.Click(h.Main, "TSButTermination"); });
                Harness.Click(h.Main, "TSButEncrypt");
                Assert.True(((ToolStripMenuItem)Harness.Get(h.Main, "TSMimage")).Checked);
            }
        }
    }
}
