/*
 * Exercises the main form, the administrator password dialog, the list column sorter and the file
 * analysis routine through xUnit tests. Each test prepares an install through the shared helpers,
 * drives controls by name or through dialog callbacks, and then reads back labels, message box
 * texts, registry values or return values. The home screen tests seed the two SQLite databases
 * only after the form starts, so the counts change only when the refresh link is clicked.
 */
using System.Linq;
using System.IO;
using System.Windows.Forms;
using AppcGui_new_;
using Xunit;
using static AppcGui.Tests.Helpers;

namespace AppcGui.Tests
{
    public class StartTests
    {
        [Fact]
        public void HomeShowsModeScanStatusAndCountsFromTheDatabases()
        {
            // The returned path is a directory prefix that the database file names are appended
            // to.
            string db = Install(2);
            mainForm form = Start();
            Assert.Equal("Disabled", Get<Label>(form, "lbl_AppSamvidStateVal").Text);
            Assert.Equal("Not Performed", Get<Label>(form, "lbl_InitScanVal").Text);
            Assert.Equal("0", Get<Label>(form, "lbl_TotAppsVal").Text);
            // Both rows share hash h1, so the test expects a total of 2 but a distinct count of 1.
            Sql(db + "appc.db", "INSERT INTO ScanList (Path,Hash,ProtectedBit,Status) VALUES ('/a.exe','h1','0','1'),('/b.exe','h1','0','1')");
            // Only the Blocked_Unknown row should count as a block attempt, which gives 1.
            Sql(db + "log.db", "INSERT INTO logTable (appName,actionTaken) VALUES ('/c.exe','Blocked_Unknown'),('/d.exe','Allow')");
            // The labels still show 0 until this link refreshes them from the databases.
            ClickLink(form, "HelplinkLabel4");
            Assert.Equal("2", Get<Label>(form, "lbl_TotAppsVal").Text);
            Assert.Equal("1", Get<Label>(form, "lbl_DistAppsVal").Text);
            Assert.Equal("1", Get<Label>(form, "lbl_BlockAttemptsVal").Text);
            form.Dispose();
        }

        [Fact]
        public void HomeShowsInstallationMode()
        {
            Install(1);
            mainForm form = Start();
            Assert.Equal("Installation Mode", Get<Label>(form, "lbl_AppSamvidStateVal").Text);
            Assert.Equal("Completed", Get<Label>(form, "lbl_InitScanVal").Text);
            form.Dispose();
        }

        [Fact]
        public void PasswordPromptAcceptsOnlyTheAdministratorPassword()
        {
            Install(0);
            admPassword prompt = new admPassword("Secondary");
            DialogResult result = DialogResult.None;
            // The callback gets the open dialog, enters a wrong password and then the right one,
            // and the helper collects the text of each message box shown.
            var boxes = Answering(() => result = prompt.ShowDialog(), null, f =>
            {
                f.Controls.OfType<TextBox>().Single().Text = "Wrong123";
                f.AcceptButton.PerformClick();
                f.Controls.OfType<TextBox>().Single().Text = Password;
                f.AcceptButton.PerformClick();
            });
            // Only the wrong attempt should raise a box, and the correct one should close the
            // dialog with OK.
            Assert.Single(boxes);
            Assert.Contains("in-correct", boxes[0]);
            Assert.Equal(DialogResult.OK, result);
            Assert.Null(RegistryValue("AppCancel"));

            // Cancelling instead of entering a password is expected to set AppCancel to 1.
            Answering(() => new admPassword("Secondary").ShowDialog(), null, f => f.CancelButton.PerformClick());
            Assert.Equal(1, RegistryValue("AppCancel"));
        }

        [Fact]
        public void SorterComparesNumbersAsNumbersAndTextWithoutCase()
        {
            ListViewItem nine = new ListViewItem(new[] { "9", "beta" });
            ListViewItem ten = new ListViewItem(new[] { "10", "Alpha" });
            ListViewColumnSorter sorter = new ListViewColumnSorter { SortColumn = 0, Order = SortOrder.Ascending };
            // Compared as text, "9" would sort after "10", so a negative result shows the default
            // sort type compares numerically.
            Assert.True(sorter.Compare(nine, ten) < 0);
            sorter.Order = SortOrder.Descending;
            Assert.True(sorter.Compare(nine, ten) > 0);
            sorter.Order = SortOrder.None;
            // SortOrder.None makes every pair compare equal.
            Assert.Equal(0, sorter.Compare(nine, ten));
            sorter.SortColumn = 1;
            sorter.m_typeToSort = ListViewColumnSorter.SortType.Text;
            sorter.Order = SortOrder.Ascending;
            // "beta" sorts after "Alpha" once case is ignored.
            Assert.True(sorter.Compare(nine, ten) > 0);
            Assert.Equal(0, sorter.Compare(new ListViewItem(new[] { "1", "ALPHA" }), ten));
        }

        [Fact]
        public void AnalysisScoresPeImagesAndRefusesOtherFiles()
        {
            double score;
            bool malicious;
            // The test assembly's own file serves as a real PE image.
            Assert.True(mainForm.IsFileMalicious(typeof(mainForm).Assembly.Location, out score, out malicious));
            Assert.InRange(score, 1.0, 7.0);
            Assert.False(malicious);
            Assert.Equal(score, System.Math.Round(score, 2));
            string text = Path.Combine(Root, "notes.txt");
            Directory.CreateDirectory(Root);
            // The file starts with the MZ bytes but is not a real program, so analysis must refuse
            // it and report a score of 0.
            File.WriteAllText(text, "MZ but not a program");
            Assert.False(mainForm.IsFileMalicious(text, out score, out malicious));
            Assert.Equal(0.0, score);
        }
    }
}
