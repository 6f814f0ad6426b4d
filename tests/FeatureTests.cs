/*
 * Checks the feature options, the tray menu, help and the About link against the AppcUpdateMode
 * registry value and the state of the AppcSrv service. Each test starts from Install(n). The tests
 * bear out these starting modes: 0 normal, 1 Installation Mode, 2 before the initial scan, and 3
 * Disabled. Apply checks a radio button, presses Apply and returns the texts of the message boxes
 * shown, answering them with the given buttons. The service state is read through a new
 * ServiceController at each read.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;
using AppcGui_new_;
using Xunit;
using static AppcGui.Tests.Helpers;

namespace AppcGui.Tests
{
    public class FeatureTests
    {
        private static ServiceControllerStatus Service
        {
            get { return new ServiceController("AppcSrv").Status; }
        }

        private static string Mode(mainForm form)
        {
            // In these tests the label reads Enforcement ON, Suspended, Disabled or Installation
            // Mode.
            return Get<Label>(form, "lbl_AppSamvidStateVal").Text;
        }

        private static System.Collections.Generic.List<string> Apply(mainForm form, string radio, params string[] answers)
        {
            // Checked is set directly rather than clicked; it picks the option that Apply then
            // acts on.
            Get<RadioButton>(form, radio).Checked = true;
            return Answering(() => Get<Button>(form, "bt_ApplyFeatures").PerformClick(), answers);
        }

        [Fact]
        public void EnableStartsTheServiceOnceFromDisabled()
        {
            Install(3);
            mainForm form = Start();
            // From mode 3, Enable starts the service and sets mode 0 without showing any box.
            Assert.Empty(Apply(form, "rB_protection"));
            Assert.Equal(ServiceControllerStatus.Running, Service);
            Assert.Equal(0, RegistryValue("AppcUpdateMode"));
            Assert.Equal("Enforcement ON", Mode(form));
            // A second Enable starts nothing; it only reports that enforcement is on.
            Assert.Equal(new[] { "Whitelist Enforcement is ON" }, Apply(form, "rB_protection"));
            form.Dispose();
        }

        [Fact]
        public void SuspendStopsTheServiceAndDisableSetsModeThree()
        {
            Install(0);
            // The service is started before the form opens, so the form loads showing Enforcement
            // ON.
            new ServiceController("AppcSrv").Start();
            mainForm form = Start();
            Assert.Equal("Enforcement ON", Mode(form));
            // Suspend stops the service silently. A second Suspend only says that protection is
            // already disabled.
            Assert.Empty(Apply(form, "rb_Suspend"));
            Assert.Equal(ServiceControllerStatus.Stopped, Service);
            Assert.Equal("Suspended", Mode(form));
            Assert.Equal(new[] { "Protection is already disabled" }, Apply(form, "rb_Suspend"));
            // Disable, with the service already stopped, sets mode 3 and shows Disabled.
            Assert.Empty(Apply(form, "rb_Disable"));
            Assert.Equal(3, RegistryValue("AppcUpdateMode"));
            Assert.Equal("Disabled", Mode(form));
            // Stopping a service that is not running is reported, not thrown.
            Assert.StartsWith("Exception : ", Answering(() => mainForm.StopProtection("AppcSrv")).Single());
            form.Dispose();
        }

        [Fact]
        public void InstallationModeRecordsUpdatesWhenLeft()
        {
            string db = Install(0);
            string exe = typeof(mainForm).Assembly.Location;
            mainForm form = Start();
            // Cancel on the warning leaves the mode at 0.
            Assert.StartsWith("If you switch to Installation Mode, Whitelist Enforcement will STOP.", Apply(form, "rB_update", "Cancel").Single());
            Assert.Equal(0, RegistryValue("AppcUpdateMode"));
            // OK sets mode 1. The service reads Running, the label shows Installation Mode, and
            // the radio's text turns to leaving the mode.
            Apply(form, "rB_update", "OK");
            Assert.Equal(1, RegistryValue("AppcUpdateMode"));
            Assert.Equal(ServiceControllerStatus.Running, Service);
            Assert.Equal("Installation Mode", Mode(form));
            Assert.Equal("Disable Installation Mode", Get<RadioButton>(form, "rB_update").Text);
            Assert.False(Get<RadioButton>(form, "rB_protection").Enabled || Get<RadioButton>(form, "rb_Suspend").Enabled);

            // Updates holds the exe twice and one path that does not exist.
            Sql(db + "appc.db", "INSERT INTO Updates (Path) VALUES ('" + exe + "'), ('" + exe + "'), ('/no/such/setup.exe')");
            Assert.Equal(new[] { "Unable to Enforce Whitelist as AppSamvid is in Installation Mode!" }, Apply(form, "rB_protection"));
            // Leaving Installation Mode sets mode 0 and stops the service. The updated exe becomes
            // a single ScanList row with Status 1 even though it was listed twice.
            Assert.Empty(Apply(form, "rB_update"));
            Assert.Equal(0, RegistryValue("AppcUpdateMode"));
            Assert.Equal(ServiceControllerStatus.Stopped, Service);
            Assert.Equal("Suspended", Mode(form));
            Assert.Equal("Switch to Installation Mode", Get<RadioButton>(form, "rB_update").Text);
            Assert.Equal(new[] { exe }, Query(db + "appc.db", "SELECT Path FROM ScanList WHERE Status = '1'").Select(r => r[0]));
            // A file that could not be read stays listed for the next time.
            Assert.Equal(new[] { "/no/such/setup.exe" }, Query(db + "appc.db", "SELECT Path FROM Updates").Select(r => r[0]));

            // Enters Installation Mode again, this time to leave it through Disable.
            Apply(form, "rB_update", "OK");
            Sql(db + "appc.db", "INSERT INTO Updates (Path) VALUES ('" + exe + "')");
            // Leaving through Disable also processes Updates. The result is Suspended with mode 0,
            // not mode 3.
            Assert.Empty(Apply(form, "rb_Disable"));
            Assert.Equal(0, RegistryValue("AppcUpdateMode"));
            Assert.Equal("Suspended", Mode(form));
            Assert.Equal(new[] { "/no/such/setup.exe" }, Query(db + "appc.db", "SELECT Path FROM Updates").Select(r => r[0]));
            form.Dispose();
        }

        [Fact]
        public void NothingIsAppliedBeforeTheInitialScan()
        {
            Install(2);
            mainForm form = Start();
            // Each of the three options is refused in mode 2 with the same box, and the service
            // and the mode stay unchanged.
            foreach (string radio in new[] { "rB_protection", "rb_Suspend", "rB_update" })
                Assert.Equal(new[] { "Unable to Apply the option as Initial Scan is not yet performed!" }, Apply(form, radio));
            Assert.Equal(ServiceControllerStatus.Stopped, Service);
            Assert.Equal(2, RegistryValue("AppcUpdateMode"));
            form.Dispose();
        }

        [Fact]
        public void TrayStatusFollowsModeAndService()
        {
            Install(1);
            mainForm form = Start();
            ContextMenuStrip tray = Get<ContextMenuStrip>(form, "contextMenuStrip1");
            ToolStripMenuItem status = Get<ToolStripMenuItem>(form, "currentStatusToolStripMenuItem");
            // In mode 1 the tray's status item names Installation Mode.
            tray.Show(0, 0);
            Assert.Equal("Current Status: Installation Mode enabled", status.Text);
            tray.Close();
            // Leaving Installation Mode and then starting the service by hand turns the item to
            // Protection enabled.
            Apply(form, "rB_update");
            new ServiceController("AppcSrv").Start();
            tray.Show(0, 0);
            Assert.Equal("Current Status: Protection enabled", status.Text);
            tray.Close();
            form.Dispose();
        }

        [Fact]
        public void TrayRestoresAndExitsOnlyWithThePassword()
        {
            Install(0);
            mainForm form = Start();
            // Closing the main window hides it to the tray instead of disposing it.
            form.Close();
            Assert.False(form.Visible);
            Assert.False(form.IsDisposed);

            // Cancelling the password prompt keeps the window hidden. AppCancel is absent
            // afterwards because the form read it and deleted it.
            Answering(() => Get<ToolStripMenuItem>(form, "restoreToolStripMenuItem").PerformClick(), null, f => f.CancelButton.PerformClick());
            Assert.False(form.Visible);
            Assert.Null(RegistryValue("AppCancel"));
            // Double-clicking the tray icon, then entering Helpers' Password and pressing OK,
            // shows the window again.
            Answering(() => Call(form, "as_notifyIcon_MouseDoubleClick", form, null), null, f =>
            {
                f.Controls.OfType<TextBox>().Single().Text = Password;
                f.AcceptButton.PerformClick();
            });
            Assert.True(form.Visible);

            // Closing the prompt through its close box counts as a cancel, so Exit leaves the
            // program running.
            Answering(() => Get<ToolStripMenuItem>(form, "exitToolStripMenuItem").PerformClick(), null, f => f.Close());
            Assert.False(form.IsDisposed);
            Answering(() => Get<ToolStripMenuItem>(form, "exitToolStripMenuItem").PerformClick(), null, f =>
            {
                f.Controls.OfType<TextBox>().Single().Text = Password;
                f.AcceptButton.PerformClick();
            });
            // Disposal is checked after the pending messages have been pumped.
            Application.DoEvents();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void HelpOpensTheUserGuideAndAboutUsShowsTheVersion()
        {
            Install(0);
            mainForm form = Start();
            // Get reads the private helpDoc field set on load.
            string guide = Get<string>(form, "helpDoc");
            // The guide sits in the base directory. AppcBinPath already ends in a separator, so
            // none is added before UserGuide.html.
            Assert.Equal(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/UserGuide.html", guide);
            Assert.Contains("Edit Whitelist", File.ReadAllText(guide));
            // Both the help link and the tray's User Guide item open the guide.
            Action openBoth = () =>
            {
                ClickLink(form, "linkLabel1");
                Get<ToolStripMenuItem>(form, "userGuideToolStripMenuItem").PerformClick();
            };
            // The guide goes to the desktop's opener, xdg-open; here a logging one first on PATH.
            string opener = Path.Combine(Root, "opener");
            Directory.CreateDirectory(opener);
            // The script appends its first argument to a log file, so each opening leaves exactly
            // one line.
            File.WriteAllText(opener + "/xdg-open", "#!/bin/sh\nprintf '%s\\n' \"$1\" >> " + opener + "/opened\n");
            System.Diagnostics.Process.Start("chmod", "+x " + opener + "/xdg-open").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            try
            {
                Environment.SetEnvironmentVariable("PATH", opener + ":" + path);
                Assert.Empty(Answering(openBoth));
                // Process.Start does not wait for the opener, so the log is polled until both
                // lines are there.
                WaitFor(() => File.Exists(opener + "/opened") && File.ReadAllLines(opener + "/opened").Length == 2, 10);
                Assert.Equal(new[] { guide, guide }, File.ReadAllLines(opener + "/opened"));

                // Without an opener both handlers say so.
                Environment.SetEnvironmentVariable("PATH", Root);
                var boxes = Answering(openBoth);
                Assert.Equal(2, boxes.Count);
                // The two handlers report the same failure differently: one shows the error text
                // alone, the other adds the "Exception : " prefix.
                Assert.Equal("Exception : " + boxes[0], boxes[1]);
            }
            finally
            {
                // PATH is restored even when an assertion fails, so the tests that follow see the
                // usual PATH.
                Environment.SetEnvironmentVariable("PATH", path);
            }

            string[] about = null;
            // linkLabel4 opens AboutUs. The callback reads its label texts and presses OK.
            Answering(() => ClickLink(form, "linkLabel4"), null, f =>
            {
                about = f.Controls.OfType<Label>().Select(l => l.Text).ToArray();
                f.AcceptButton.PerformClick();
            });
            // The version label is "Version " plus the product version, and one label repeats the
            // main window's caption.
            Assert.Contains("Version 1.0.0", about);
            Assert.Contains(form.Text, about);
            form.Dispose();
        }

        [Fact]
        public void ExitButtonEndsTheProgram()
        {
            Install(0);
            mainForm form = Start();
            // bt_Exit asks for no password; after one pump of messages the form is disposed.
            Get<Button>(form, "bt_Exit").PerformClick();
            Application.DoEvents();
            Assert.True(form.IsDisposed);
        }
    }
}
