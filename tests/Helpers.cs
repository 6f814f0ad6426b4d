/*
 * Builds a throwaway installation of the program for UI tests and drives its main form without a
 * user. The static constructor points Mono's registry at a temporary folder for this run. Install
 * then creates three SQLite databases from the src scripts and writes the registry values the form
 * reads, and Start shows the form so that its Load runs. Get, Call and ClickLink reach private
 * fields, methods and link handlers by reflection. Answering, Later and WaitFor keep the message
 * loop turning, so boxes and dialogs the form opens are answered by timers instead of blocking the
 * test.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Text;
using System.Windows.Forms;
using AppcGui_new_;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AppcGui.Tests
{
    /// <summary>
    /// Installs the program as the installer would (a temporary registry store and database folder),
    /// starts its main window, and answers its modal boxes.
    /// </summary>
    public static class Helpers
    {
        /// <summary>
        /// The plain password whose SHA-256 hex Install stores in Key; tests type it wherever the
        /// form asks for the current password.
        /// </summary>
        public const string Password = "Admin123";
        public const string KeyPath = "software\\SELLAZA Hyderabad\\AppSamvid\\";
        /// <summary>
        /// One new folder under the temp path per test run holds the registry store, every database
        /// folder and every file the tests create; nothing here deletes it.
        /// </summary>
        public static readonly string Root;

        /// <summary>
        /// A static constructor runs before Install or any other member of this class, so the
        /// registry path is in place before the first registry value is written.
        /// </summary>
        static Helpers()
        {
            Root = Path.Combine(Path.GetTempPath(), "appc-tests-" + Guid.NewGuid().ToString("N"));
            // Mono keeps Registry data under the folder named by MONO_REGISTRY_PATH, so all keys
            // the tests write, including JavaSoft and shell keys, land under Root.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
            // A worker thread that touches a control throws, as under a debugger on Windows.
            Control.CheckForIllegalCrossThreadCalls = true;
        }

        /// <summary>
        /// Walks up from the test binary's folder one parent at a time until a folder holding
        /// src/scanlist.sql is found, then returns the named file inside that src folder.
        /// </summary>
        public static string Source(string file)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "src", "scanlist.sql")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return Path.Combine(dir, "src", file);
        }

        /// <summary>Makes fresh databases and registry values for the given mode; returns the database folder.</summary>
        public static string Install(int mode)
        {
            // Each call gets its own folder named with eight hex characters, so tests never share
            // databases; the trailing slash stays because callers and AppcDBPath append file names
            // directly, as in db + "appc.db".
            string db = Path.Combine(Root, "db" + Guid.NewGuid().ToString("N").Substring(0, 8)) + "/";
            Directory.CreateDirectory(db);
            // appc.db gets the scan list schema followed by the appc script, log.db gets the log
            // script alone, and temp.db gets only the scan list schema.
            Sql(db + "appc.db", File.ReadAllText(Source("scanlist.sql")) + File.ReadAllText(Source("appc.sql")));
            Sql(db + "log.db", File.ReadAllText(Source("log.sql")));
            Sql(db + "temp.db", File.ReadAllText(Source("scanlist.sql")));
            // Deleting the whole key first drops values left by an earlier test in the same run;
            // false means an absent key is not an error.
            Registry.LocalMachine.DeleteSubKeyTree(KeyPath, false);
            RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyPath);
            key.SetValue("AppcBinPath", AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/");
            key.SetValue("AppcDBPath", db);
            // Stored as a DWord so that RegistryValue returns an int; scan tests install with 2
            // and expect 0 after a successful initial scan.
            key.SetValue("AppcUpdateMode", mode, RegistryValueKind.DWord);
            // Key is the 64-character hex hash followed by a ten-character tail, 74 characters in
            // all; the settings tests check that a password change keeps this layout and changes
            // the tail.
            key.SetValue("Key", Sha256(Password) + "0a1b2c3d4e");
            key.Close();
            ServiceController service = new ServiceController("AppcSrv");
            if (service.Status != ServiceControllerStatus.Stopped)
                service.Stop();
            return db;
        }

        /// <summary>
        /// Each byte becomes two lowercase hex digits, so the 32-byte digest gives 64 characters,
        /// the length of Key's hash part.
        /// </summary>
        public static string Sha256(string text)
        {
            return string.Concat(System.Security.Cryptography.SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        public static object RegistryValue(string name)
        {
            return Registry.LocalMachine.OpenSubKey(KeyPath).GetValue(name);
        }

        /// <summary>
        /// Opens a new connection per call and runs the whole text as one command, so a script with
        /// several statements, such as the schema files or a multi-row insert, runs at once; SQLite
        /// creates the file if it is missing.
        /// </summary>
        public static void Sql(string file, string sql)
        {
            using (SQLiteConnection con = new SQLiteConnection("Data Source=" + file))
            {
                con.Open();
                new SQLiteCommand(sql, con).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Every value is returned through ToString, so integer columns come back as "1" and NULL
        /// as an empty string; tests compare against such strings.
        /// </summary>
        public static List<string[]> Query(string file, string sql)
        {
            List<string[]> rows = new List<string[]>();
            using (SQLiteConnection con = new SQLiteConnection("Data Source=" + file))
            {
                con.Open();
                using (SQLiteDataReader reader = new SQLiteCommand(sql, con).ExecuteReader())
                    while (reader.Read())
                        rows.Add(Enumerable.Range(0, reader.FieldCount).Select(i => reader[i].ToString()).ToArray());
            }
            return rows;
        }

        /// <summary>Creates and shows the main window as Program does, so that Load runs.</summary>
        public static mainForm Start()
        {
            // Show creates the handle and raises Load; DoEvents then processes the messages Show
            // queued before the test touches any control.
            mainForm form = new mainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(object form, string field)
        {
            // The field is looked up on the runtime type, public or not, instance or static; a
            // wrong name makes GetField return null and GetValue throw, and a wrong T makes the
            // cast throw.
            return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(form);
        }

        public static void Call(object form, string method, params object[] args)
        {
            // Only non-public instance methods are found; tests use it to call a click handler
            // directly with a sender and EventArgs.
            form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        public static void ClickLink(object form, string link)
        {
            LinkLabel label = Get<LinkLabel>(form, link);
            // Invoking the protected OnLinkClicked with the label's first link raises LinkClicked
            // as a user click would, without the label being on screen.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(label, new object[] { new LinkLabelLinkClickedEventArgs(label.Links[0]) });
        }

        /// <summary>
        /// Runs act while a timer answers each message box with the next of answers (OK once they
        /// run out) and hands every other dialog to other. Returns the texts of the boxes.
        /// </summary>
        public static List<string> Answering(Action act, string[] answers = null, Action<Form> other = null)
        {
            List<string> texts = new List<string>();
            Queue<string> queue = new Queue<string>(answers ?? new string[0]);
            HashSet<Form> done = new HashSet<Form>();
            // A Windows Forms timer ticks on the UI thread whenever messages are pumped, including
            // inside the modal loop of a shown box, so it can answer the very box act is blocked
            // on.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Only visible modal forms not seen before are handled; done stops a box that is
                // still closing from getting a second click on a later tick.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !done.Contains(f)).ToList())
                {
                    done.Add(box);
                    FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    // A form without a msgbox_text field is not the program's message box, such as
                    // a file dialog or password prompt, so it goes to other or is left alone.
                    if (text == null)
                    {
                        if (other != null)
                            Later(() => other(box));
                        continue;
                    }
                    texts.Add((string)text.GetValue(box));
                    // For answers {"No"}, the first box gets No and every later box gets OK.
                    string answer = queue.Count > 0 ? queue.Dequeue() : "OK";
                    // Button captions are compared with ampersands removed, so "&Yes" matches
                    // "Yes"; First throws when no button carries the answer.
                    box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == answer).PerformClick();
                }
            };
            timer.Start();
            try
            {
                act();
            }
            finally
            {
                // Stopping in finally means a timer left from a failed act cannot answer boxes
                // raised by the next test.
                timer.Stop();
                timer.Dispose();
            }
            return texts;
        }

        /// <summary>Runs act from a timer of its own, so that a box it shows does not stop the caller's timer.</summary>
        public static void Later(Action act)
        {
            Timer once = new Timer { Interval = 1 };
            once.Tick += (s, e) =>
            {
                // Stopping before act makes the timer fire only once, even when act shows a box
                // whose modal loop pumps further ticks.
                once.Stop();
                act();
            };
            once.Start();
        }

        /// <summary>Pumps messages until done holds, for at most the given seconds.</summary>
        public static void WaitFor(Func<bool> done, int seconds = 120)
        {
            // Polls every 50 ms, with DoEvents letting UI-thread work such as status updates from
            // a background scan run in between; the last Assert checks done again, so reaching the
            // deadline fails with "timed out".
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            Assert.True(done(), "timed out");
        }
    }
}
