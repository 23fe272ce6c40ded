/*
 * Closing the main window must only hide it while the tray icon stays visible; the test then feeds
 * the icon's private window a left press and release and expects the main window to be shown
 * again.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace UsbCrypt.Tests
{
    public class TrayTests
    {
        [Fact]
        public void ClosingHidesToTheTrayAndALeftClickOnTheIconBringsTheWindowBack()
        {
            using (Harness h = new Harness())
            {
                h.Start();
                NotifyIcon icon = (NotifyIcon)Harness.Get(h.Main, "notifyIcon1");
                h.Main.Close();
                Assert.False(h.Main.Visible);
                Assert.True(icon.Visible);

                //The tray hands the icon's window WM_USER with the mouse message (WM_LBUTTONDOWN, WM_LBUTTONUP) as LParam.
                Form window = (Form)Harness.Get(icon, "window");
                foreach (int mouseMessage in new[] { 0x201, 0x202 })
                {
                    // Reading window.Handle creates the handle if needed; each message goes
                    // straight to WndProc rather than through the message queue.
                    Harness.Call(window, "WndProc", Message.Create(window.Handle, 0x400, IntPtr.Zero, (IntPtr)mouseMessage));
                }
                Assert.True(h.Main.Visible);
            }
        }
    }
}
