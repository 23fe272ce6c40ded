/*
 * USB drive tests built on the Harness and UsbStick helpers. The first mounts a stick after
 * start-up and waits for the folder tree to list it. It checks the icons and that the stick
 * becomes the base drive, then ejects it through the safe-removal dialog. The second opens the
 * settings USB tab, checks the size figures and runs a free-space wipe, first cancelled and then
 * to the end.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UsbCrypt.Tests
{
    public class DriveTests
    {
        private static TreeNode FindDrive(Harness h, string mountPoint)
        {
            // Drives sit under the My Computer root, each shown as its mount point followed by a
            // backslash.
            TreeView folders = (TreeView)Harness.Get(h.Main, "tV1");
            TreeNode computer = folders.Nodes.Cast<TreeNode>().Single(n => n.Text == "My Computer");
            return computer.Nodes.Cast<TreeNode>().SingleOrDefault(n => n.Text == mountPoint + "\\");
        }

        private static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // DoEvents lets the once-a-second drive timer and other queued messages run while
            // waiting; after 5 seconds the assert fails instead of looping forever.
            while (!condition() && watch.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
            }
            Assert.True(condition());
        }

        [Fact]
        public void ArrivingUsbDriveIsListedAndSafeRemovalUnmountsIt()
        {
            using (Harness h = new Harness())
            {
                h.Start();
                using (UsbStick usb = new UsbStick())
                {
                    WaitFor(() => FindDrive(h, usb.MountPoint) != null);
                    Assert.Equal(5, FindDrive(h, usb.MountPoint).ImageIndex);
                    Assert.Equal(6, FindDrive(h, "/").ImageIndex);
                    Assert.True(((ToolStripStatusLabel)Harness.Get(h.Main, "lblUSB")).Enabled);
                    Assert.Equal(usb.MountPoint, h.Main.BaseDrivePath);

                    Harness.Click(h.Main, "toolStripMenuItemEject");
                    SystemInfoForm eject = Application.OpenForms.OfType<SystemInfoForm>().Single();
                    Harness.Click(eject, "butEject");
                    eject.Dispose();
                    // The eject click waits for mountvol, so the stick is already unmounted here,
                    // before the tree's next poll drops it.
                    Assert.False(usb.Mounted);
                    WaitFor(() => FindDrive(h, usb.MountPoint) == null);
                }
            }
        }

        [Fact]
        public void UsbTabShowsTheDriveAndWipesItsFreeSpace()
        {
            // Mounted before Start, unlike the arrival test, so the stick is present from the
            // first drive scan.
            using (UsbStick usb = new UsbStick())
            using (Harness h = new Harness())
            {
                h.Start();
                SettingsForm settings = new SettingsForm(h.Main, h.Id, h.Password);
                settings.Show();
                ((TabControl)Harness.Get(settings, "tabControl")).SelectedTab = (TabPage)Harness.Get(settings, "tabUsb");
                Harness.Pump();
                DriveInfo drive = new DriveInfo(usb.MountPoint);
                Assert.Equal(usb.MountPoint, ((TextBox)Harness.Get(settings, "txtUsbFolder")).Text);
                Assert.Equal(drive.TotalSize.ToString(), ((Label)Harness.Get(settings, "lblAllByte")).Text);
                Assert.Equal(drive.TotalFreeSpace.ToString(), ((Label)Harness.Get(settings, "lblNonUse")).Text);
                ProgressBar progress = (ProgressBar)Harness.Get(settings, "progressWipe");

                //中断 as soon as the first fill file appears
                System.Threading.Tasks.Task.Run(delegate
                {
                    System.Threading.SpinWait.SpinUntil(() => File.Exists(Path.Combine(usb.MountPoint, "$$$usb0.txt")), 5000);
                    settings.BeginInvoke((MethodInvoker)delegate { Harness.Click(settings, "butWipeCancel"); });
                });
                Harness.Click(settings, "butWipe");
                int cancelledAt = progress.Value;
                // A cancelled wipe must have moved the bar but stayed within its first half, and
                // must remove its fill files, leaving only lost+found.
                Assert.InRange(cancelledAt, 1, progress.Maximum / 2);
                Assert.Equal(new[] { "lost+found" }, Directory.GetFileSystemEntries(usb.MountPoint).Select(Path.GetFileName));

                Harness.Click(settings, "butWipe");
                // The full run must reach at least 90% of the bar, e.g. 90 of a maximum of 100,
                // and also clean up its fill files.
                Assert.InRange(progress.Value, progress.Maximum * 9 / 10, progress.Maximum);
                Assert.Equal(new[] { "lost+found" }, Directory.GetFileSystemEntries(usb.MountPoint).Select(Path.GetFileName));
                settings.Dispose();
            }
        }
    }
}
