/*
 * Signs a new id in, which creates its settings file, then checks that a wrong or empty password
 * keeps the main window closed and shows the matching message. The sign-in form must keep the id
 * and show the saved hint, and the right password must still sign in afterwards.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace UsbCrypt.Tests
{
    public class SignInTests
    {
        [Fact]
        public void NewIdSignsInThenOnlyItsPasswordOpensTheMainWindow()
        {
            using (Harness h = new Harness())
            {
                h.Start();
                Assert.Equal(h.Id, ((ToolStripStatusLabel)Harness.Get(h.Main, "txtId")).Text);
                Assert.True(File.Exists(h.SettingsFile));
                h.Main.UserHint = "my hint";
                // The hint is saved before the window goes, so the refused sign-in form can show
                // it.
                h.Main.SaveSettings();
                h.Main.Dispose();

                ApplicationHost refused = h.SignIn(h.Id, "wrong");
                Assert.Null(h.Main);
                // Messages keeps every box in order, so the two refusals are read by index.
                Assert.Equal("パスワードが違います。", h.Messages[0]);
                Assert.Equal(h.Id, ((TextBox)Harness.Get(refused, "txtUserId")).Text);
                Assert.Equal("my hint", ((TextBox)Harness.Get(refused, "txtHint")).Text);

                h.SignIn(h.Id, "");
                Assert.Null(h.Main);
                Assert.Equal("IDとパスワードを入力して下さい。", h.Messages[1]);

                h.Start();
                Assert.Equal(h.Password, h.Main.Password);
            }
        }
    }
}
