/*
 * Tests the log tab against a log.db seeded with three rows: the test assembly marked
 * Blocked_Unknown, a missing path marked Block, and an allowed path. The constructor installs,
 * seeds, starts the form and opens the log tab for each test. The tests then check listing,
 * sorting by column, CSV export, clearing with and without confirmation, and allowing a file from
 * the context menu, looking at both the list view and the databases.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AppcGui_new_;
using Xunit;
using static AppcGui.Tests.Helpers;

namespace AppcGui.Tests
{
    public class LogTests
    {
        /// <summary>
        /// xUnit creates a new instance of this class for each test, so each test gets its own
        /// database folder and form.
        /// </summary>
        private readonly string db = Install(0);
        /// <summary>
        /// A path that exists on disk, for the allow action that needs a real file.
        /// </summary>
        private readonly string exe = typeof(mainForm).Assembly.Location;
        private readonly mainForm form;
        private readonly ListView logs;

        public LogTests()
        {
            // The rows are inserted before Start, so the form lists them when it loads.
            Sql(db + "log.db", "INSERT INTO logTable (appName,actionTaken,Time) VALUES ('" + exe + "','Blocked_Unknown','13/12/2026 10:00:02'),"
                + "('/gone/tool.exe','Block','13/12/2026 10:00:01'),('/usr/bin/ok.exe','Allow','13/12/2026 10:00:03')");
            form = Start();
            // Tab index 3 is the log tab.
            Get<TabControl>(form, "appctabControl").SelectedIndex = 3;
            logs = Get<ListView>(form, "logView");
        }

        private string[] Column(int column)
        {
            return logs.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
        }

        private System.Collections.Generic.List<string> AllowFromLog(int row)
        {
            // Only the given row is left selected, so the allow action acts on that row alone.
            foreach (ListViewItem item in logs.Items)
                item.Selected = item.Index == row;
            // A right mouse click is raised on the list view; the test expects this to open the
            // log context menu, which is closed again before its Allow item is clicked.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(logs, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0) });
            Assert.True(Get<ContextMenuStrip>(form, "logcontextMenuStrip").Visible);
            Get<ContextMenuStrip>(form, "logcontextMenuStrip").Close();
            return Answering(() => Get<ToolStripMenuItem>(form, "allowToolStripMenuItem").PerformClick());
        }

        [Fact]
        public void LogsAreListedAndSortedByColumn()
        {
            // The first column numbers the rows 1 to 3 in insert order, which is also the order of
            // the status column.
            Assert.Equal(new[] { "1", "2", "3" }, Column(0));
            Assert.Equal(new[] { "Blocked_Unknown", "Block", "Allow" }, Column(2));
            // A click on the status column sorts it ascending, and a second click on the same
            // column restores the original order.
            typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(logs, new object[] { new ColumnClickEventArgs(2) });
            Assert.Equal(new[] { "Allow", "Block", "Blocked_Unknown" }, Column(2));
            typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(logs, new object[] { new ColumnClickEventArgs(2) });
            Assert.Equal(new[] { "Blocked_Unknown", "Block", "Allow" }, Column(2));
            form.Dispose();
        }

        [Fact]
        public void ExportWritesTheLogsAsCsv()
        {
            string csv = Path.Combine(Root, "export" + System.Guid.NewGuid().ToString("N").Substring(0, 6) + ".csv");
            Get<SaveFileDialog>(form, "saveFileDialog1").FileName = csv;
            // The save dialog is accepted with the preset FileName; the expected file holds a
            // header line and one comma-joined line per row in list order.
            Answering(() => ClickLink(form, "linkLabel2"), null, dialog => dialog.AcceptButton.PerformClick());
            Assert.Equal(new[] { "Path,Status,Time-Stamp", exe + ",Blocked_Unknown,13/12/2026 10:00:02", "/gone/tool.exe,Block,13/12/2026 10:00:01", "/usr/bin/ok.exe,Allow,13/12/2026 10:00:03" }, File.ReadAllLines(csv));
            form.Dispose();
        }

        [Fact]
        public void ClearEmptiesTheLogsOnlyWhenConfirmed()
        {
            // No leaves all three rows, while Yes empties both the list and logTable.
            Answering(() => ClickLink(form, "linkLabel3"), new[] { "No" });
            Assert.Equal(3, logs.Items.Count);
            Answering(() => ClickLink(form, "linkLabel3"), new[] { "Yes" });
            Assert.Empty(logs.Items);
            Assert.Empty(Query(db + "log.db", "SELECT * FROM logTable"));
            form.Dispose();
        }

        [Fact]
        public void BlockedFileIsAllowedFromTheLogAndAMissingOneIsReported()
        {
            // Allowing row 0 adds the exe to ScanList with status 1 and shows no box; after its
            // status is set to '0', a second allow sets it back to 1 instead of adding a second
            // row.
            Assert.Empty(AllowFromLog(0));
            Assert.Equal(new[] { exe, "1" }, Query(db + "appc.db", "SELECT Path, Status FROM ScanList").Single());
            Sql(db + "appc.db", "UPDATE ScanList SET Status = '0'");
            Assert.Empty(AllowFromLog(0));
            Assert.Equal(new[] { exe, "1" }, Query(db + "appc.db", "SELECT Path, Status FROM ScanList").Single());
            // Row 1 names a path that does not exist, so a box reports it and ScanList keeps its
            // single row.
            Assert.Equal(new[] { "/gone/tool.exe does not exist." }, AllowFromLog(1));
            Assert.Single(Query(db + "appc.db", "SELECT * FROM ScanList"));
            form.Dispose();
        }
    }
}
