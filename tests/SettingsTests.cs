/*
 * Tests the settings tab, index 2, with a fresh install and form for each test. The tests cover
 * Java detection from installs described in the registry, the password change rules and the tray
 * restore prompt, the potential-updater search over log.db and appc.db, and the shell context menu
 * option. Java writes fake installation folders and JavaSoft keys. ChangePassword fills the three
 * fields and returns the one box that Confirm raises.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AppcGui_new_;
using Microsoft.Win32;
using Xunit;
using static AppcGui.Tests.Helpers;

namespace AppcGui.Tests
{
    public class SettingsTests
    {
        private readonly string db = Install(0);
        private readonly mainForm form;

        public SettingsTests()
        {
            form = Start();
            Get<TabControl>(form, "appctabControl").SelectedIndex = 2;
        }

        /// <summary>
        /// Creates a home folder with launcher-named files in bin, plus other.exe and a java.exe
        /// under lib, then records CurrentVersion and, in a subkey named by that version, JavaHome;
        /// each file holds its own path as text, so no two files have equal content.
        /// </summary>
        private static string Java(string name, string version)
        {
            string home = Path.Combine(Root, name + System.Guid.NewGuid().ToString("N").Substring(0, 6));
            Directory.CreateDirectory(Path.Combine(home, "bin"));
            Directory.CreateDirectory(Path.Combine(home, "lib"));
            foreach (string exe in new[] { "bin/java.exe", "bin/javaw.exe", "bin/javaws.exe", "bin/other.exe", "lib/java.exe" })
                File.WriteAllText(Path.Combine(home, exe), home + exe);
            RegistryKey key = Registry.LocalMachine.CreateSubKey("software\\JavaSoft\\" + name + "\\");
            key.SetValue("CurrentVersion", version);
            key.CreateSubKey(version).SetValue("JavaHome", home);
            key.Close();
            return home;
        }

        [Fact]
        public void JavaSettingsRecordTheLaunchersOnce()
        {
            // Existing JavaSoft keys are removed so the first detection finds no installation.
            Registry.LocalMachine.DeleteSubKeyTree("software\\JavaSoft", false);
            ClickLink(form, "lbl_JavaSettings");
            Button detect = Get<Button>(form, "bt_conf");
            Assert.Equal(new[] { "No Java (JRE/JDK) installation detected" }, Answering(() => detect.PerformClick()));
            Assert.Equal("JRE Not-Installed", Get<Label>(form, "lbl_jre").Text);
            string jre = Java("Java Runtime Environment", "1.8");
            string jdk = Java("Java Development Kit", "11");
            // A launcher that is running (held open for reading) is still recorded.
            using (new FileStream(Path.Combine(jre, "bin", "javaw.exe"), FileMode.Open, FileAccess.Read, FileShare.Read))
                Assert.Equal(new[] { "Java Setting is configured" }, Answering(() => detect.PerformClick()));
            // The labels show each install's CurrentVersion.
            Assert.Equal("1.8", Get<Label>(form, "lbl_jre").Text);
            Assert.Equal("11", Get<Label>(form, "lbl_jdk").Text);
            // Detecting a third time must not add rows: the Java table holds exactly the three bin
            // launchers of each install, six paths, without other.exe, lib/java.exe or duplicates.
            Answering(() => detect.PerformClick());
            var launchers = new[] { "java.exe", "javaw.exe", "javaws.exe" };
            Assert.Equal(launchers.Select(n => Path.Combine(jdk, "bin", n)).Concat(launchers.Select(n => Path.Combine(jre, "bin", n))).OrderBy(p => p),
                Query(db + "appc.db", "SELECT Path FROM Java ORDER BY Path").Select(r => r[0]));
            Assert.Equal(new[] { "Java Settings" }, Answering(() => Get<Button>(form, "btn_JavaInfo").PerformClick()));
            // JavaSoft keys persist in the run-wide registry store under Root, so they are removed
            // here.
            Registry.LocalMachine.DeleteSubKeyTree("software\\JavaSoft", false);
            form.Dispose();
        }

        private string ChangePassword(string current, string fresh, string confirm)
        {
            Get<TextBox>(form, "cp_textBox").Text = current;
            Get<TextBox>(form, "np_textBox").Text = fresh;
            Get<TextBox>(form, "confirm_textBox").Text = confirm;
            // Single requires each Confirm click to raise exactly one box.
            return Answering(() => Get<Button>(form, "Confirm").PerformClick()).Single();
        }

        [Fact]
        public void PasswordChangeKeepsItsRulesAndTheNewPasswordOpensTheTray()
        {
            string key = (string)RegistryValue("Key");
            ClickLink(form, "lbl_PwdChange");
            // Empty fields, a wrong current password, a weak new one, a mismatched confirmation
            // and an unchanged password are each refused, and none of them alters Key.
            Assert.Equal("Either one or all fields is empty", ChangePassword(Password, "", ""));
            Assert.StartsWith("Current password is in-correct", ChangePassword("Wrong123", "New12345", "New12345"));
            Assert.StartsWith("Password must contains one upper case letter", ChangePassword(Password, "weakpass", "weakpass"));
            Assert.Equal("Both New Password and Confirm new Password is not matched.", ChangePassword(Password, "New12345", "New12346"));
            Assert.StartsWith("Your current password and New password are same", ChangePassword(Password, Password, Password));
            Assert.Equal(key, RegistryValue("Key"));
            Assert.Equal("Password successfully changed", ChangePassword(Password, "New12345", "New12345"));
            string changed = (string)RegistryValue("Key");
            // 74 characters are the 64-character hash of the new password plus a ten-character
            // tail, and the tail differs from the one Install wrote.
            Assert.Equal(74, changed.Length);
            Assert.Equal(Sha256("New12345"), changed.Substring(0, 64));
            Assert.NotEqual(key.Substring(64), changed.Substring(64));

            // With the form hidden, the restore item opens a prompt whose only text box gets the
            // new password; the form becoming visible shows that the new password is accepted.
            form.Hide();
            Answering(() => Get<ToolStripMenuItem>(form, "restoreToolStripMenuItem").PerformClick(), null, f =>
            {
                f.Controls.OfType<TextBox>().Single().Text = "New12345";
                f.AcceptButton.PerformClick();
            });
            Assert.True(form.Visible);
            form.Dispose();
        }

        [Fact]
        public void PotentialUpdatersAreFoundFromTheLogs()
        {
            ClickLink(form, "lbl_CheckUpdaters");
            RichTextBox box = Get<RichTextBox>(form, "richTextBox1");
            Button find = Get<Button>(form, "chkForUpdate");
            Assert.Equal(new[] { "Checks potential updaters" }, Answering(() => Get<Button>(form, "btn_CheckUpadters").PerformClick()));
            // With empty logs, the search reports that nothing qualifies.
            find.PerformClick();
            Assert.Contains("No file(s) found that can be recomended as Potential Updater!", box.Text);

            // first.exe's own parent is not in the log; app.exe has two parents.
            Sql(db + "log.db", "INSERT INTO logTable (appName,actionTaken,Pid,ParentPath,ParentPid,TimeInSec,FoundIn,Hash,State) VALUES "
                + "('C:\\a\\first.exe','Blocked_Unknown',201,'C:\\gone\\parent.exe',300,1000,'Unknown','hf','0'),"
                + "('C:\\new\\app.exe','Blocked_Unknown',200,'C:\\setup\\updater.exe',100,1000,'Unknown','ha','0'),"
                + "('C:\\setup\\updater.exe','Allow',100,'C:\\explorer.exe',10,900,'Allowed_SL','hu','1'),"
                + "('C:\\setup\\helper.exe','Allow',101,'C:\\explorer.exe',10,900,'Allowed_SL','hh','1');"
                + "INSERT INTO Analysis (Path,ParentPath,ParentPid,TimeInSec) VALUES ('C:\\a\\first.exe','C:\\setup\\updater.exe',100,950),"
                + "('C:\\new\\app.exe','C:\\setup\\updater.exe',100,950),('C:\\new\\app.exe','C:\\setup\\helper.exe',101,960)");
            // updater.exe and helper.exe are allowed in ScanList with the hashes the log gives
            // them; Analysis ties first.exe to updater.exe and app.exe to both, so both parents
            // are expected to be reported from ScanList and both children written to Updaterlist.
            Sql(db + "appc.db", "INSERT INTO ScanList (Path,Hash,ProtectedBit,Status) VALUES ('C:\\setup\\updater.exe','hu','0','1'),('C:\\setup\\helper.exe','hh','0','1')");
            find.PerformClick();
            Assert.Contains("C:\\setup\\updater.exe --- From ScanList", box.Text);
            Assert.Contains("C:\\setup\\helper.exe --- From ScanList", box.Text);
            Assert.Equal(new[] { "C:\\a\\first.exe", "C:\\new\\app.exe" }, Query(db + "log.db", "SELECT Path FROM Updaterlist ORDER BY Path").Select(r => r[0]));
            Assert.Contains("Sucessfully Completed", box.Text);
            // The earlier no-candidates text must not remain in the box.
            Assert.DoesNotContain("No file(s) found", box.Text);
            form.Dispose();
        }

        [Fact]
        public void ContextMenuOptionWritesAndDeletesTheShellKeys()
        {
            // Two file-type class names and two bare extensions, each expected to get its own
            // shell key.
            string[] classes = { "exefile", "jarfile", ".war", ".class" };
            ClickLink(form, "cm_linkLabel");
            // Saving with no option selected is refused with a box.
            Assert.Equal(new[] { "No Option Selected,Please Select an Option" }, Answering(() => Get<Button>(form, "cm_savebutton").PerformClick()));
            Get<RadioButton>(form, "cm_EnableRB").Checked = true;
            Get<Button>(form, "cm_savebutton").PerformClick();
            string bin = System.AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
            foreach (string name in classes)
            {
                RegistryKey shell = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Classes\\" + name + "\\shell\\AppSamvid_CM");
                Assert.Equal("Add to Whitelist", shell.GetValue(""));
                // The command runs Whitelist.exe from the program folder with the chosen file
                // passed as quoted %L.
                Assert.Equal("\"" + bin + "Whitelist.exe\" \"%L\"", shell.OpenSubKey("command").GetValue(""));
            }
            Get<RadioButton>(form, "cm_disableRB").Checked = true;
            Get<Button>(form, "cm_savebutton").PerformClick();
            // Disabling deletes AppSamvid_CM under all four classes.
            Assert.All(classes, name => Assert.Null(Registry.LocalMachine.OpenSubKey("SOFTWARE\\Classes\\" + name + "\\shell\\AppSamvid_CM")));
            form.Dispose();
        }
    }
}
