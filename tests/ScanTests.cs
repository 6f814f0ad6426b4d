/*
 * Tests scanning from the main form: the initial scan in update mode 2, a scanner failure, folder
 * scans and single-file scans with both Add actions, and refusals when path or action is missing.
 * Folder builds a small tree of files, and Choose picks a path by clicking a radio button and
 * accepting the dialog it opens. Background scans are awaited by pumping messages until the status
 * label shows the end and mainForm.appOpr is back at 0. Only then are appc.db and the labels read.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AppcGui_new_;
using Xunit;
using static AppcGui.Tests.Helpers;

namespace AppcGui.Tests
{
    public class ScanTests
    {
        /// <summary>
        /// Builds a tree with one.exe, a copy of the test assembly, and .JAR, .class and .war files
        /// at depths one and two, plus notes.txt and five.dll; folder scans are expected to add
        /// exactly the four files other than notes.txt and five.dll.
        /// </summary>
        private static string Folder()
        {
            string dir = Path.Combine(Root, "folder" + System.Guid.NewGuid().ToString("N").Substring(0, 6));
            Directory.CreateDirectory(Path.Combine(dir, "sub", "deeper"));
            File.Copy(typeof(mainForm).Assembly.Location, Path.Combine(dir, "one.exe"));
            File.WriteAllText(Path.Combine(dir, "sub", "two.JAR"), "jar");
            File.WriteAllText(Path.Combine(dir, "sub", "three.class"), "class");
            File.WriteAllText(Path.Combine(dir, "sub", "deeper", "four.war"), "war");
            File.WriteAllText(Path.Combine(dir, "sub", "notes.txt"), "text");
            File.WriteAllText(Path.Combine(dir, "five.dll"), "dll");
            return dir;
        }

        private static void Choose(mainForm form, string radio, string path)
        {
            // Both dialogs get the path because which one opens depends on the radio button; other
            // accepts whichever dialog appears.
            Get<FolderBrowserDialog>(form, "scanFolderDlg").SelectedPath = path;
            Get<OpenFileDialog>(form, "openFileDialog1").FileName = path;
            Answering(() => Get<RadioButton>(form, radio).PerformClick(), null, dialog => dialog.AcceptButton.PerformClick());
        }

        [Fact]
        public void InitialScanFillsTheWhitelistAndCompletes()
        {
            // Mode 2 is the state in which the initial scan button is enabled.
            string db = Install(2);
            mainForm form = Start();
            Assert.True(Get<Button>(form, "bt_scanStart").Enabled);
            // Yes answers the confirmation box; the scan then continues in the background, hence
            // the waits.
            Answering(() => Get<Button>(form, "bt_scanStart").PerformClick(), new[] { "Yes" });
            WaitFor(() => Get<ToolStripStatusLabel>(form, "toolStripStatusLabel2").Text == "Scan completed!!!");
            // appOpr is static, so the wait is for the operation as a whole, not just the status
            // text, before the databases are read.
            WaitFor(() => mainForm.appOpr == 0);
            string rows = Query(db + "appc.db", "SELECT COUNT(*) FROM ScanList").Single()[0];
            Assert.NotEqual("0", rows);
            // The total-applications label must equal the ScanList row count.
            Assert.Equal(rows, Get<Label>(form, "lbl_TotAppsVal").Text);
            Assert.Equal("Completed", Get<Label>(form, "lbl_InitScanVal").Text);
            Assert.Equal("Suspended", Get<Label>(form, "lbl_AppSamvidStateVal").Text);
            Assert.Equal(0, RegistryValue("AppcUpdateMode"));
            Assert.True(Get<RadioButton>(form, "rB_Dirscan").Visible && Get<RadioButton>(form, "rB_FileScan").Visible);
            form.Dispose();
        }

        [Fact]
        public void InitialScanReportsTheScannerError()
        {
            string db = Install(2);
            mainForm form = Start();
            // appc.db is deleted after Start, so the scan fails; the box must report error number
            // 3 and the mode must stay 2.
            File.Delete(db + "appc.db");
            // The waits sit inside act because the failure box opens during the background scan
            // and has to be answered while the test waits.
            var boxes = Answering(() =>
            {
                Get<Button>(form, "bt_scanStart").PerformClick();
                WaitFor(() => Get<ToolStripStatusLabel>(form, "toolStripStatusLabel2").Text == "Initial Scan Failed");
                WaitFor(() => mainForm.appOpr == 0);
            }, new[] { "Yes" });
            Assert.Contains("Scan Failed with error no = 3", boxes);
            Assert.Equal(2, RegistryValue("AppcUpdateMode"));
            form.Dispose();
        }

        [Fact]
        public void FolderScanAddsEachExecutableAsAllowThenBlock()
        {
            string db = Install(0);
            string dir = Folder();
            mainForm form = Start();
            foreach (int action in new[] { 1, 2 })
            {
                Choose(form, "rB_Dirscan", dir);
                Assert.Equal(dir, Get<TextBox>(form, "tb_scanPath").Text);
                // Index 1 adds as allowed (status "1") and index 2 as blocked (status "0"); the
                // second pass still finds four rows, all now "0", so rescanning updates rows
                // rather than duplicating them.
                Get<ComboBox>(form, "comboBox_scan").SelectedIndex = action;
                Get<Button>(form, "bt_scanStart").PerformClick();
                WaitFor(() => Get<ToolStripStatusLabel>(form, "toolStripStatusLabel2").Text == "Folder Scan Completed.");
                WaitFor(() => mainForm.appOpr == 0);
                var rows = Query(db + "appc.db", "SELECT Path, Status FROM ScanList ORDER BY Path");
                // Ordinal ordering makes the comparison independent of culture-based ordering.
                Assert.Equal(new[] { "four.war", "one.exe", "three.class", "two.JAR" }, rows.Select(r => Path.GetFileName(r[0])).OrderBy(n => n, System.StringComparer.Ordinal));
                Assert.All(rows, r => Assert.Equal(action == 1 ? "1" : "0", r[1]));
                Assert.Equal("4", Get<Label>(form, "lbl_TotAppsVal").Text);
                // The status label is cleared so the second pass cannot be satisfied by the first
                // pass's text.
                Get<ToolStripStatusLabel>(form, "toolStripStatusLabel2").Text = "";
            }
            // temp.db ends empty after both scans.
            Assert.Empty(Query(db + "temp.db", "SELECT * FROM ScanList"));
            form.Dispose();
        }

        [Fact]
        public void FileScanAddsUpdatesAndRefusesOtherFiles()
        {
            string db = Install(0);
            string dir = Folder();
            mainForm form = Start();
            foreach (int action in new[] { 1, 2 })
            {
                Choose(form, "rB_FileScan", Path.Combine(dir, "one.exe"));
                Get<ComboBox>(form, "comboBox_scan").SelectedIndex = action;
                Get<Button>(form, "bt_scanStart").PerformClick();
                // A file scan finishes within the click, so the status is read without waiting;
                // pass 1 stores "1" and pass 2 changes the same single row to "0".
                Assert.Equal(action == 1 ? "1" : "0", Query(db + "appc.db", "SELECT Status FROM ScanList").Single()[0]);
            }
            Assert.Equal("1", Get<Label>(form, "lbl_TotAppsVal").Text);
            // notes.txt is refused with a box, and ScanList keeps its one row.
            Choose(form, "rB_FileScan", Path.Combine(dir, "sub", "notes.txt"));
            Get<ComboBox>(form, "comboBox_scan").SelectedIndex = 1;
            var boxes = Answering(() => Get<Button>(form, "bt_scanStart").PerformClick());
            Assert.Equal(new[] { Path.Combine(dir, "sub", "notes.txt") + " is not added into the list." }, boxes);
            Assert.Single(Query(db + "appc.db", "SELECT * FROM ScanList"));
            form.Dispose();
        }

        [Fact]
        public void ScanWithoutActionOrPathIsRefused()
        {
            string db = Install(0);
            mainForm form = Start();
            Get<RadioButton>(form, "rB_Dirscan").Checked = true;
            Get<ComboBox>(form, "comboBox_scan").SelectedIndex = 1;
            // The handler is called directly, with Dirscan checked but no path chosen; after a
            // path is set, action index 0 is refused too, and neither attempt adds a row or leaves
            // appOpr set.
            var boxes = Answering(() => Call(form, "bt_scanStart_Click", form, System.EventArgs.Empty));
            Assert.Equal(new[] { "Folder is not selected for scanning" }, boxes);
            Get<TextBox>(form, "tb_scanPath").Text = Folder();
            Get<ComboBox>(form, "comboBox_scan").SelectedIndex = 0;
            boxes = Answering(() => Call(form, "bt_scanStart_Click", form, System.EventArgs.Empty));
            Assert.Equal(new[] { "Please select Add as option." }, boxes);
            Assert.Empty(Query(db + "appc.db", "SELECT * FROM ScanList"));
            Assert.Equal(0, mainForm.appOpr);
            form.Dispose();
        }
    }
}
