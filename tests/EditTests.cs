/*
 * Drives the whitelist editor through its named controls, with a fresh install for each test. Each
 * test seeds ScanList with five rows, three with paths under the Linux root and two under D:\,
 * then opens tab 1. It then checks the list view, the status bar, message boxes and the database
 * after clicking buttons, radio buttons and menu items. radioButton11 lists the rows under the
 * system drive root, here "/", and radioButton12 lists the rest. Every test disposes its form at
 * the end.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AppcGui_new_;
using Xunit;
using static AppcGui.Tests.Helpers;

namespace AppcGui.Tests
{
    public class EditTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own install and form.
        /// Install returns the database folder with its trailing separator, so db + "appc.db" is
        /// the whitelist.
        /// </summary>
        private readonly string db = Install(0);
        /// <summary>
        /// The program's own assembly file is a real PE image that IsFileMalicious can score.
        /// </summary>
        private readonly string exe = typeof(mainForm).Assembly.Location;
        private readonly string fake;
        private readonly mainForm form;
        private readonly ListView list;

        public EditTests()
        {
            // A text file with an .exe name, which the analyzer rejects because it is not a PE
            // image.
            fake = Path.Combine(Root, "fake.exe");
            Directory.CreateDirectory(Root);
            File.WriteAllText(fake, "not a program");
            // Status 1 shows as Allow, 0 as Block and NULL as Unknown. TrustedUpdt 1 shows as Yes.
            // ProtectedBit 1 marks the row that removal refuses. The hashes h1 to h5 let the
            // queries find each row.
            Sql(db + "appc.db", "INSERT INTO ScanList (Path,Hash,ProtectedBit,Status,TrustedUpdt) VALUES ('" + exe + "','h1','0','1','0'),('" + fake + "','h2','0','0','1'),('/usr/bin/Kept.exe','h3','1',NULL,NULL),('D:\\Tools\\setup.exe','h4','0','1','0'),('D:\\Tools\\b.jar','h5','0','0','0')");
            form = Start();
            // Switching to tab 1 runs the tab-change handler, which reattaches the sorter and
            // refills the list.
            Get<TabControl>(form, "appctabControl").SelectedIndex = 1;
            list = Get<ListView>(form, "scanListView");
        }

        private void View(string radio)
        {
            // PerformClick checks the radio button; the tests then read the list that view shows.
            Get<RadioButton>(form, radio).PerformClick();
        }

        private string[] Column(int column)
        {
            // Returns the texts of one column in display order, so after a sort it shows the new
            // order.
            return list.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
        }

        private void Select(params int[] rows)
        {
            foreach (ListViewItem item in list.Items)
                item.Selected = rows.Contains(item.Index);
        }

        private string Status
        {
            get { return Get<ToolStripStatusLabel>(form, "toolStripStatusLabel2").Text; }
        }

        private static void Raise(Control control, string method, System.EventArgs args)
        {
            // Calls the protected On... method by reflection, so the control raises its event as
            // if clicked, with no real input.
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });
        }

        [Fact]
        public void ViewsListTheSystemDriveAndTheRest()
        {
            View("radioButton11");
            // Column 0 numbers the rows from 1 in view order.
            Assert.Equal(new[] { "1", "2", "3" }, Column(0));
            Assert.Equal(new[] { exe, fake, "/usr/bin/Kept.exe" }, Column(1));
            Assert.Equal(new[] { "No", "Yes", "No" }, Column(3));
            Assert.Equal(new[] { "Allow", "Block", "Unknown" }, Column(4));
            // Only the shape of column 5 is checked: two digits, two digits, four digits and a
            // space.
            Assert.All(Column(5), t => Assert.Matches(@"^\d\d/\d\d/\d{4} ", t));
            // Not Available in column 6 means the row has no analysis score yet.
            Assert.All(Column(6), t => Assert.Equal("Not Available", t));
            View("radioButton12");
            // The D:\ paths are not under "/", so they show only in the other view, in insertion
            // order.
            Assert.Equal(new[] { "D:\\Tools\\setup.exe", "D:\\Tools\\b.jar" }, Column(1));
            form.Dispose();
        }

        [Fact]
        public void WhitelistAndBlacklistSetTheStatusOfTheSelectedRows()
        {
            View("radioButton11");
            // Rows 1 and 2 (fake.exe, Block, and Kept.exe, Unknown) both become Allow; row 0 was
            // already Allow.
            Select(1, 2);
            Get<Button>(form, "bt_allow").PerformClick();
            Assert.Equal(new[] { "Allow", "Allow", "Allow" }, Column(4));
            // Block then turns rows 0 and 2 to Block, leaving the list as Block, Allow, Block.
            Select(0, 2);
            Get<Button>(form, "bt_block").PerformClick();
            Assert.Equal(new[] { "Block", "Allow", "Block" }, Column(4));
            // Ordered by hash h1, h2, h3, the stored Status matches the view, with Block stored as
            // 0 and Allow as 1.
            Assert.Equal(new[] { "0", "1", "0" }, Query(db + "appc.db", "SELECT Status FROM ScanList WHERE Hash IN ('h1','h2','h3') ORDER BY Hash").Select(r => r[0]));
            form.Dispose();
        }

        [Fact]
        public void RemoveDeletesUnprotectedRowsAndRefusesProtectedOnes()
        {
            View("radioButton11");
            Select(1, 2);
            // One message box reports the protected row, and the unprotected row selected with it
            // is still deleted.
            var boxes = Answering(() => Get<Button>(form, "bt_remove").PerformClick());
            Assert.Equal(new[] { "Windows Protected application's cannot be deleted.One or more selected applications is protected." }, boxes);
            Assert.Equal(new[] { exe, "/usr/bin/Kept.exe" }, Column(1));
            // Only h2, the fake file, is gone from the table; the D:\ rows are untouched.
            Assert.Equal(new[] { "h1", "h3", "h4", "h5" }, Query(db + "appc.db", "SELECT Hash FROM ScanList ORDER BY Hash").Select(r => r[0]));
            form.Dispose();
        }

        [Fact]
        public void TrustedUpdaterTakesExactlyOneRow()
        {
            View("radioButton12");
            // In the second view row 0 is D:\Tools\setup.exe, whose hash is h4.
            Select(0);
            Get<Button>(form, "bt_trusted").PerformClick();
            Assert.Equal("Yes", list.Items[0].SubItems[3].Text);
            Assert.Equal("1", Query(db + "appc.db", "SELECT TrustedUpdt FROM ScanList WHERE Hash = 'h4'").Single()[0]);
            // Not Trusted acts on the same row, which is still selected, and sets the value back
            // to 0.
            Get<Button>(form, "bt_nottrusted").PerformClick();
            Assert.Equal("0", Query(db + "appc.db", "SELECT TrustedUpdt FROM ScanList WHERE Hash = 'h4'").Single()[0]);
            // A selection of two rows is refused with a status-bar message rather than a box.
            Select(0, 1);
            Get<Button>(form, "bt_trusted").PerformClick();
            Assert.StartsWith("You have selected more than one application", Status);
            // With nothing selected the status names the operation that was refused, and h5, the
            // second row, stays at 0.
            Select();
            Get<Button>(form, "bt_nottrusted").PerformClick();
            Assert.Equal("Not Trusted operation : Row(s) is not selected", Status);
            Assert.Equal("0", Query(db + "appc.db", "SELECT TrustedUpdt FROM ScanList WHERE Hash = 'h5'").Single()[0]);
            form.Dispose();
        }

        [Fact]
        public void SearchMarksTheNextMatchAndReportsNoMatch()
        {
            View("radioButton11");
            // The search ignores case: KEPT marks /usr/bin/Kept.exe in yellow.
            Get<TextBox>(form, "tb_search").Text = "KEPT";
            Get<Button>(form, "bt_search").PerformClick();
            Assert.Equal(System.Drawing.Color.Yellow, list.Items[2].BackColor);
            // Text that matches another column, Block in Status, marks that row and clears the
            // earlier mark.
            Get<TextBox>(form, "tb_search").Text = "Block";
            Get<Button>(form, "bt_search").PerformClick();
            Assert.Equal(System.Drawing.Color.Yellow, list.Items[1].BackColor);
            Assert.NotEqual(System.Drawing.Color.Yellow, list.Items[2].BackColor);
            Get<TextBox>(form, "tb_search").Text = "nowhere";
            // When nothing matches, one box shows the searched text after a blank line.
            var boxes = Answering(() => Get<Button>(form, "bt_search").PerformClick());
            Assert.Equal(new[] { "The text you entered is Not Found:\n\nnowhere" }, boxes);
            form.Dispose();
        }

        [Fact]
        public void ColumnClicksSortAndReverseAfterTheLogsTab()
        {
            // Adds thirty rows with paths counting down from E:\z.exe and hashes n0 to n29.
            // Together with the two D:\ rows this gives 32 rows in the second view.
            Sql(db + "appc.db", string.Concat(Enumerable.Range(0, 30).Select(i => "INSERT INTO ScanList (Path,Hash) VALUES ('E:\\" + (char)('z' - i) + ".exe','n" + i + "');")));
            // Going to tab 3 and back reattaches the sorter twice before any column is clicked.
            Get<TabControl>(form, "appctabControl").SelectedIndex = 3;
            Get<TabControl>(form, "appctabControl").SelectedIndex = 1;
            View("radioButton12");
            // Before any click the rows keep their load order, numbered 1 to 32.
            Assert.Equal(Enumerable.Range(1, 32).Select(i => i.ToString()), Column(0));
            // The first click on column 1 sorts the paths in ascending order, ignoring case, so
            // D:\Tools\b.jar comes first.
            Raise(list, "OnColumnClick", new ColumnClickEventArgs(1));
            Assert.Equal(Column(1).OrderBy(p => p, System.StringComparer.CurrentCultureIgnoreCase), Column(1));
            Assert.Equal("D:\\Tools\\b.jar", Column(1)[0]);
            // A second click on the same column reverses the order, so E:\z.exe comes first.
            Raise(list, "OnColumnClick", new ColumnClickEventArgs(1));
            Assert.Equal("E:\\z.exe", Column(1)[0]);
            // Column 0 sorts as numbers, ascending and then reversed on the next click. Sorted as
            // text, 10 would come before 2.
            Raise(list, "OnColumnClick", new ColumnClickEventArgs(0));
            Assert.Equal(Enumerable.Range(1, 32).Select(i => i.ToString()), Column(0));
            Raise(list, "OnColumnClick", new ColumnClickEventArgs(0));
            Assert.Equal(Enumerable.Range(1, 32).Reverse().Select(i => i.ToString()), Column(0));
            form.Dispose();
        }

        [Fact]
        public void AnalyzeScoresSelectedProgramsAndShowDetailsShowsIt()
        {
            View("radioButton11");
            Select(0);
            // A right click with a row selected opens contextMenuStrip2, which then includes the
            // Details item.
            Raise(list, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            ContextMenuStrip menu = Get<ContextMenuStrip>(form, "contextMenuStrip2");
            Assert.True(menu.Items.Contains(Get<ToolStripMenuItem>(form, "detailsToolStripMenuItem")));
            menu.Close();
            // Analyze scores the selected file. The rounded score appears in column 6 and is
            // stored in analysisList under the row's hash.
            Get<ToolStripMenuItem>(form, "analyzeToolStripMenuItem").PerformClick();
            double score;
            bool malicious;
            mainForm.IsFileMalicious(exe, out score, out malicious);
            Assert.Equal(score.ToString(), list.Items[0].SubItems[6].Text);
            Assert.Equal(score.ToString(), Query(db + "appc.db", "SELECT score FROM analysisList WHERE Hash = 'h1'").Single()[0]);
            // The selection survives the refresh that follows the analysis.
            Assert.True(list.Items[0].Selected);

            Raise(list, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            menu.Close();
            string[] details = null;
            // Details opens ShowDetails. The callback reads its three boxes (path, hash, analysis)
            // and presses OK.
            Answering(() => Get<ToolStripMenuItem>(form, "detailsToolStripMenuItem").PerformClick(), null, f =>
            {
                details = f.Controls.OfType<TextBox>().Select(t => t.Text).ToArray();
                f.AcceptButton.PerformClick();
            });
            Assert.Equal(new[] { exe, "h1", score.ToString() }, details);

            // Row 1 is the text-only fake.exe. Its analysis fails with one box, and its cell stays
            // Not Available.
            Select(1);
            Raise(list, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            menu.Close();
            var boxes = Answering(() => Get<ToolStripMenuItem>(form, "analyzeToolStripMenuItem").PerformClick());
            Assert.Equal(new[] { "This file cannot be analysed." }, boxes);
            Assert.Equal("Not Available", list.Items[1].SubItems[6].Text);

            // Analyse All scores every listed program on a worker thread, then reloads the list.
            Sql(db + "appc.db", "UPDATE ScanList SET PEDetect = NULL");
            // button1_Click is Analyse All; "Yes" answers its confirmation box.
            Answering(() => Call(form, "button1_Click", form, System.EventArgs.Empty), new[] { "Yes" });
            // The work runs off the UI thread, so the test polls the status bar until it reports
            // completion.
            WaitFor(() => Status == "Analysis All Operation Completed.");
            Assert.Equal(score.ToString(), list.Items[0].SubItems[6].Text);
            form.Dispose();
        }
    }
}
