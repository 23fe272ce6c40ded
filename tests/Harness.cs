/*
 * Signs a throwaway user into the program, keeps its main window in Main and drives forms by
 * reflection on their private fields. A Timer polls open message-box forms every 50 ms, records
 * their text in Messages and closes them with the next queued answer or Answer, so modal boxes
 * return while a click is still running. Each instance owns a unique Id and a temporary Root
 * holding Desktop and the test folders; Dispose closes every MainForm and sign-in form and deletes
 * Root. Tests share OpenForms, PATH and environment variables, which is why the assembly runs them
 * one at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UsbCrypt.Tests
{
    //Drives the program's own forms: signs in through ApplicationHost, presses its buttons and
    //menu items, and answers the message boxes it shows.
    public sealed class Harness : IDisposable
    {
        /// <summary>
        /// A fresh id per harness means a fresh settings file, so no test sees another test's
        /// toggles.
        /// </summary>
        public readonly string Id = "t" + Guid.NewGuid().ToString("N").Substring(0, 8);
        public readonly string Password = "pw-harness";
        public readonly string Root = Path.Combine(Path.GetTempPath(), "usbcrypt-" + Guid.NewGuid().ToString("N"));
        public readonly string Desktop;
        public readonly List<string> Messages = new List<string>();
        public DialogResult Answer = DialogResult.Yes;
        public readonly Queue<DialogResult> Answers = new Queue<DialogResult>();     //taken in turn before Answer
        public MainForm Main;
        private List<Form> hosts = new List<Form>();
        private Timer answerer = new Timer();

        public Harness()
        {
            Desktop = Path.Combine(Root, "Desktop");
            Directory.CreateDirectory(Desktop);
            // The desktop variable points into Root; SettingsTests expects this folder to appear
            // as a node in the left tree.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Desktop);
            answerer.Interval = 50;
            answerer.Tick += delegate
            {
                // ToList copies the matches first, because closing a box changes OpenForms while
                // it is being enumerated.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    Messages.Add((string)Get(form, "msgbox_text"));
                    form.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : Answer;
                }
            };
            answerer.Start();
        }

        public string SettingsFile
        {
            // Built by plain concatenation, so GetAppDirectory's result has to end with a
            // separator for this path to be right.
            get { return MainForm.GetAppDirectory() + "usbcryptset/" + Id + ".cry"; }
        }

        public ApplicationHost SignIn(string id, string password, params string[] paths)
        {
            ApplicationHost host = new ApplicationHost(paths);
            hosts.Add(host);
            host.Show();
            ((TextBox)Get(host, "txtUserId")).Text = id;
            ((TextBox)Get(host, "txtPassword")).Text = password;
            Click(host, "butOk");
            // Main is overwritten even when sign-in is refused: no MainForm holds this host in its
            // host field, so Main becomes null, which SignInTests checks.
            Main = Application.OpenForms.OfType<MainForm>().LastOrDefault(f => Get(f, "host") == host);
            return host;
        }

        public MainForm Start(params string[] paths)
        {
            SignIn(Id, Password, paths);
            Assert.NotNull(Main);
            // One pump lets start-up timers and queued work settle before the test acts.
            Pump();
            return Main;
        }

        public void Restart()
        {
            // The old window is disposed first, so the new window can only learn the toggles from
            // the settings file.
            Main.Dispose();
            Start();
        }

        public string MakeFolder(string name, params string[] files)
        {
            string folder = Path.Combine(Root, name);
            foreach (string file in files)
            {
                string path = Path.Combine(folder, file);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // Content length depends on the name: a.txt gives 11 + 5 + 1 + 35 = 52 characters.
                // The folder itself is created only when at least one file is given.
                File.WriteAllText(path, "content of " + file + " " + new string('x', file.Length * 7));
            }
            return folder;
        }

        //Selects a folder the way the favorites menu does: sets the path and loads the right tree.
        public void Load(string folder)
        {
            ((ToolStripTextBox)Get(Main, "txtFolderPath")).Text = folder;
            Click(Main, "TSButExpand");
        }

        public void Setting(string key, string value)
        {
            SettingsForm.WriteSetting(SettingsFile, key, value, Password);
        }

        public static void Pump()
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Busy-waits 300 ms calling DoEvents so timers, BeginInvoke calls and watcher events
            // run on this thread.
            while (watch.ElapsedMilliseconds < 300)
            {
                Application.DoEvents();
            }
        }

        public static object Get(object target, string field)
        {
            // Looks only at fields declared on the runtime type; a missing name makes GetField
            // return null and GetValue throw.
            return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        public static void Click(object form, string field)
        {
            object item = Get(form, field);
            // Anything that is neither a ToolStripItem nor a Button fails the cast.
            if (item is ToolStripItem)
            {
                ((ToolStripItem)item).PerformClick();
            }
            else
            {
                ((Button)item).PerformClick();
            }
        }

        public static string[] Files(string folder)
        {
            // Paths are made relative to folder and sorted ordinally, so big.txt sorts before
            // c.dat and a nested file reads as sub/b.txt.
            return Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Select(f => f.Substring(folder.Length + 1)).OrderBy(f => f, StringComparer.Ordinal).ToArray();
        }

        public void Dispose()
        {
            // The timer stops first so it cannot answer boxes while windows are torn down; ToList
            // copies the form list before disposal changes OpenForms.
            answerer.Dispose();
            foreach (Form form in Application.OpenForms.OfType<MainForm>().Cast<Form>().Concat(hosts).ToList())
            {
                form.Dispose();
            }
            Directory.Delete(Root, true);
        }
    }
}
