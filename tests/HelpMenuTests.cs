/*
 * Checks the help menu: the version item must open one VersionForm, and the web help item must
 * launch a program named iexplore with the help address. A shell script of that name, placed first
 * on PATH, writes its arguments to a file that the test polls for.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UsbCrypt.Tests
{
    public class HelpMenuTests
    {
        [Fact]
        public void VersionItemOpensTheVersionBoxAndWebHelpStartsIexploreWithTheHelpAddress()
        {
            using (Harness h = new Harness())
            {
                h.Start();
                Harness.Click(h.Main, "USBCryptのバージョン情報ToolStripMenuItem");
                Application.OpenForms.OfType<VersionForm>().Single().Dispose();

                string bin = Path.Combine(h.Root, "bin");
                string recorded = Path.Combine(h.Root, "iexplore-args");
                Directory.CreateDirectory(bin);
                // The script writes to a .tmp file and renames it, so the poll never reads a
                // half-written file; echo adds the trailing newline the assertion expects.
                File.WriteAllText(Path.Combine(bin, "iexplore"), "#!/bin/sh\necho \"$@\" > '" + recorded + ".tmp' && mv '" + recorded + ".tmp' '" + recorded + "'\n");
                Process.Start("chmod", "+x " + Path.Combine(bin, "iexplore")).WaitForExit();
                string path = Environment.GetEnvironmentVariable("PATH");
                Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
                try
                {
                    Harness.Click(h.Main, "wEBヘルプWToolStripMenuItem");
                    for (int i = 0; i < 20 && !File.Exists(recorded); i++)
                    {
                        Harness.Pump();
                    }
                }
                finally
                {
                    // PATH is restored even when the click throws, since later tests run in this
                    // same process.
                    Environment.SetEnvironmentVariable("PATH", path);
                }
                Assert.Equal("http://help.example/usbcrypthelp/usbcrypt.html\n", File.ReadAllText(recorded));
            }
        }
    }
}
