/*
 * Creates a 16 MB file, formats it as ext2 and loop-mounts it at a unique folder under /media;
 * Dispose unmounts it if it is still mounted, then deletes the mount folder and the image. Every
 * external command must exit with 0, or the assertion in Run fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace UsbCrypt.Tests
{
    //A 16 MB ext2 image loop-mounted under /media, as Linux mounts a USB stick (needs root).
    public sealed class UsbStick : IDisposable
    {
        public readonly string MountPoint = "/media/usbcrypt-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly string image = Path.GetTempFileName();

        public UsbStick()
        {
            using (FileStream stream = File.OpenWrite(image))
            {
                // SetLength sizes the file without writing data, so mkfs sees a 16 MB device.
                stream.SetLength(16 * 1024 * 1024);
            }
            // -F lets mkfs.ext2 format a regular file, and -q keeps it quiet.
            Run("mkfs.ext2", "-q -F " + image);
            Directory.CreateDirectory(MountPoint);
            Run("mount", "-o loop " + image + " " + MountPoint);
        }

        public bool Mounted
        {
            // The spaces around the mount point stop a longer path that starts with it from
            // matching.
            get { return File.ReadAllText("/proc/mounts").Contains(" " + MountPoint + " "); }
        }

        private static void Run(string program, string arguments)
        {
            Process process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false });
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
        }

        public void Dispose()
        {
            if (Mounted)
            {
                // -l detaches lazily, so a mount that is still busy does not make umount fail.
                Run("umount", "-l " + MountPoint);
            }
            Directory.Delete(MountPoint);
            File.Delete(image);
        }
    }
}
