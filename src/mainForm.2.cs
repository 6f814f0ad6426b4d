/*
 * Handles the form's OK button. It turns the checked radio button into a change of protection
 * state, stored as the AppcUpdateMode DWORD under a writable LocalMachine registry key, and pairs
 * it with the service controller or the StartProtection and StopProtection members. The code reads
 * the values as follows: 1 is installation mode, 2 means the initial scan has not run, 3 is
 * disabled, and 0 is shown as Enforcement ON or Suspended depending on whether the service is
 * running. Leaving installation mode first flushes the SQLite Updates table: each recorded file
 * gets a lowercase hex MD5 hash, qualifying ones go into ScanList, and only then is the service
 * stopped and 0 written. Two radio click handlers switch which group box is enabled.
 */
using System.Resources;
using System;
using System.Drawing;
using System.Windows.Forms;


using System.IO;
using System.Diagnostics;


using System.ServiceProcess;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;

using System.Net.NetworkInformation;
using System.Security.Principal;

using System.Data.SQLite;
using System.Data;
using System.Security.Cryptography;
using System.Text;

namespace AppcGui_new_ {
    public partial class mainForm : System.Windows.Forms.Form {

        #region Button and Radio Button Controls

        /// <summary>
        /// Branches on the first checked radio button in this order: protection, installation,
        /// disable, suspend. The registry key and service controller are created fresh on each
        /// click, and mode 2 is rejected before any branch is chosen.
        /// </summary>
        private void bt_ok_Click (object sender, System.EventArgs e) {
            // ServiceController caches Status until it is refreshed. WaitForStatus refreshes it,
            // so the status checks that follow a Stop or Start wait see the new state.
            ServiceController controller_appSrv = new ServiceController("appcsrv");
            
            #region Installation Mode
            // Opened writable because several branches write AppcUpdateMode. After most writes the
            // value is read back, and the label changes only if the read-back matches.
            RegistryKey r_appSrv = Registry.LocalMachine.OpenSubKey("software\\SELLAZA Hyderabad\\AppSamvid\\", true);
        
            
            // Read once per click. Any value other than BootMode.Normal (FailSafe or
            // FailSafeWithNetwork) counts as safe mode in the branches below.
            var bootMode = System.Windows.Forms.SystemInformation.BootMode;
            // Value 2 blocks every option, including disable and suspend, until the initial scan
            // has run.
            if ((int)r_appSrv.GetValue("AppcUpdateMode") == 2) {
                System.Windows.Forms.MessageBox.Show("Unable to Apply the option as Initial Scan is not yet performed!", "AppSamvid", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }

            #region AppSamvid Protection
            // Enforcement is refused in safe mode and in installation mode. Otherwise it starts
            // the service if needed.
            if (rB_protection.Checked == true) {
                if (bootMode != System.Windows.Forms.BootMode.Normal){
                    System.Windows.Forms.MessageBox.Show("System is in Safe Mode. Whitelist Enforcement cannot be enabled", "AppSamvid", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return;
                }

                if ((int)r_appSrv.GetValue("AppcUpdateMode") == 1) {
                    System.Windows.Forms.MessageBox.Show("Unable to Enforce Whitelist as AppSamvid is in Installation Mode!", "AppSamvid", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return;
                }

                if ((int)r_appSrv.GetValue("AppcUpdateMode") == 2) {
                    System.Windows.Forms.MessageBox.Show("Initial Scan not Performed yet! First perform Initial Scan before enabling Whitelist Enforcement.", "AppSamvid", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                // Because 3 is reset to 0 before the service check, a click with the service
                // already running still clears the disabled value, even though only the 'already
                // ON' message appears.
                if ((int)r_appSrv.GetValue("AppcUpdateMode") == 3) {
                    // this means it is disabled... switching back to protection mode
                    r_appSrv.SetValue("AppcUpdateMode", 0x0, Microsoft.Win32.RegistryValueKind.DWord);
                }

                // StartProtection is called only when the service is not Running. The label is
                // then set to Enforcement ON without re-reading the service status.
                if (controller_appSrv.Status.Equals(System.ServiceProcess.ServiceControllerStatus.Running)!=true) {
                    StartProtection("AppcSrv");
                    lbl_AppSamvidStateVal.Text = "Enforcement ON";
                    lbl_AppSamvidStateVal.ForeColor = System.Drawing.Color.Green;
                    as_notifyIcon.BalloonTipText = "AppSamvid Whitelist Enforced !!!";
                    as_notifyIcon.BalloonTipTitle = "AppSamvid";
                    as_notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
                    as_notifyIcon.ShowBalloonTip(1);
                    return;
                }
                else {
                    MessageBox.Show("Whitelist Enforcement is ON", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            #endregion
            #region Installation Mode
            else if (rB_update.Checked == true) { // installation mode
                // Checked before the outer try, so safe mode blocks both entering and leaving
                // installation mode. The leaving path repeats the check.
                if (bootMode != System.Windows.Forms.BootMode.Normal){
                    System.Windows.Forms.MessageBox.Show("System is in Safe Mode. You cannot switch to Installation Mode", "AppSamvid", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return;
                }
                // Catches, among others, the System.ServiceProcess.TimeoutException that
                // WaitForStatus throws once ServiceTimeout elapses, and reports it in a message
                // box instead of leaving the handler.
                try {
                    // Any value other than 1 takes the entry path. Value 2 never gets here because
                    // of the earlier return, so 0 and 3 both switch straight to 1.
                    if ((int)r_appSrv.GetValue("AppcUpdateMode") != 1) { // not in installation mode
                        
                        if (System.Windows.Forms.MessageBox.Show("If you switch to Installation Mode, Whitelist Enforcement will STOP.\nIf you still you want to continue then click OK otherwise click Cancel.", "AppSamvid", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.OK) {
                            
                            // The order is stop, write 1, start, and each wait is bounded by
                            // ServiceTimeout. This way the service restarts only after the new
                            // value is in the registry.
                            if (controller_appSrv.Status.Equals(System.ServiceProcess.ServiceControllerStatus.Running)) {

                                controller_appSrv.Stop();
                                controller_appSrv.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, ServiceTimeout);
                            }
                            r_appSrv.OpenSubKey("AppcUpdateMode", Microsoft.Win32.RegistryKeyPermissionCheck.Default, System.Security.AccessControl.RegistryRights.SetValue);
                            r_appSrv.SetValue("AppcUpdateMode", 0x1, Microsoft.Win32.RegistryValueKind.DWord);
                            // Start is issued only if the service ended up Stopped. This also
                            // covers a service that was already stopped before the click.
                            if (controller_appSrv.Status.Equals(System.ServiceProcess.ServiceControllerStatus.Stopped)) {
                                controller_appSrv.Start();
                                controller_appSrv.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, ServiceTimeout);
                            }
                            // The label changes only if the read-back confirms 1. The button and
                            // balloon updates below run either way.
                            if ((int)r_appSrv.GetValue("AppcUpdateMode") == 1) {

                                lbl_AppSamvidStateVal.Text = "Installation Mode";
                                lbl_AppSamvidStateVal.ForeColor = System.Drawing.Color.Black;
                            }
                            // The other three options are disabled and this radio is relabelled.
                            // The next OK with it checked then takes the leaving path below.
                            rB_protection.Enabled = false;
                            rb_Suspend.Enabled = false;
                            rb_Disable.Enabled = false;
                            rB_update.Text = "Disable Installation Mode";
                            as_notifyIcon.BalloonTipText = "AppSamvid Installation Mode Enabled!!!";
                            as_notifyIcon.BalloonTipTitle = "AppSamvid";
                            as_notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
                            as_notifyIcon.ShowBalloonTip(1);
                            r_appSrv.Close();
                        }
                        else { // clicked cancel
                            return;
                        }
                    }

 
                    else { // in installation mode
                       
                        
                        if (bootMode != System.Windows.Forms.BootMode.Normal){
                            System.Windows.Forms.MessageBox.Show("System is in Safe Mode. Installation Mode cannot be disabled!", "AppSamvid", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            return;
                        }

                        // Before the mode is cleared, every distinct path in Updates is hashed,
                        // and files with the four listed extensions are added to ScanList. Inserts
                        // and deletes run on the same connection while the reader is still open.
                        string scanpath;
                        int extensionpos;
                        r_appSrv.OpenSubKey("AppcUpdateMode", Microsoft.Win32.RegistryKeyPermissionCheck.Default, System.Security.AccessControl.RegistryRights.SetValue);
                        // SetConnection is called before sql_con is opened. sql_con, sql_cmd and
                        // sqlite_datareader are form members that are reused here.
                        SetConnection();
                        sql_con.Open();
                        sql_cmd = sql_con.CreateCommand();
                        // DISTINCT gives each path one hash and at most one insert, even if
                        // Updates lists it several times. The DELETE by path later removes all of
                        // its rows.
                        sql_cmd.CommandText = "Select DISTINCT Path from Updates";
                        sqlite_datareader = sql_cmd.ExecuteReader();
                        while (sqlite_datareader.Read()) {
                            scanpath = sqlite_datareader["Path"].ToString();
                            
                            // Each path has its own try. A missing, locked or unreadable file
                            // throws before the DELETE, so its row stays in Updates for a later
                            // flush and the loop moves on. A failed insert also skips the delete.
                            try { 
                                // Opened read-only with FileShare.Read. Files that others hold
                                // open only for reading can still be hashed, but a file held open
                                // for writing makes this constructor throw.
                                FileStream fs = new FileStream(scanpath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                                byte[] retVal = md5.ComputeHash(fs);
                                fs.Close();

                                // Each of the 16 MD5 bytes becomes two lowercase hex digits,
                                // giving 32 characters. For example, the bytes 0x0A and 0xFF
                                // become "0aff".
                                StringBuilder sb = new StringBuilder();
                                for (int i = 0; i < retVal.Length; i++) {
                                    sb.Append(retVal[i].ToString("x2"));
                                }
                                // For C:\apps\tool.EXE, LastIndexOf finds the last dot, Substring
                                // gives "EXE" and ToLower gives "exe", so the file qualifies. With
                                // no dot, LastIndexOf returns -1 and Substring(0) is the whole
                                // lowercased path.
                                extensionpos = scanpath.LastIndexOf(".");
                                if ( scanpath.Substring(extensionpos+1).ToLower() == "exe" || scanpath.Substring(extensionpos+1).ToLower() == "jar" || scanpath.Substring(extensionpos+1).ToLower() == "class" || scanpath.Substring(extensionpos+1).ToLower() == "war" ) {

                                    sql_cmd = sql_con.CreateCommand();
                                    // New rows get ProtectedBit '0' and Status '1' as literals,
                                    // while the path and hash are bound as parameters.
                                    sql_cmd.CommandText = "Insert into ScanList (Path,Hash,ProtectedBit,Status) Values (@path,@hash,'0','1')";
                                    sql_cmd.Parameters.AddWithValue("@path", scanpath);
                                    sql_cmd.Parameters.AddWithValue("@hash", sb.ToString());
                                    sql_cmd.ExecuteNonQuery();
                                }
                                // The row is deleted for every path that was hashed, whatever its
                                // extension. Files with other extensions therefore leave Updates
                                // without reaching ScanList.
                                sql_cmd = sql_con.CreateCommand();
                                sql_cmd.CommandText = "DELETE FROM Updates WHERE Path = @path";
                                sql_cmd.Parameters.AddWithValue("@path", scanpath);
                                sql_cmd.ExecuteNonQuery();
                            }
                            catch (Exception) {
                            }
                        }

                        // The reader is closed before the connection. Registry and service changes
                        // happen only after the whole flush has finished.
                        sqlite_datareader.Close();
                        sql_con.Close();

                        try {
                            
                            // Re-read after the flush. If the value is no longer 1, only the
                            // already-disabled message is shown and the controls are left as they
                            // are.
                            if ((int)r_appSrv.GetValue("AppcUpdateMode") == 1) { 
                             
                                if (controller_appSrv.Status.Equals(System.ServiceProcess.ServiceControllerStatus.Running)) {

                                    // Leaving installation mode stops the service and does not
                                    // restart it. The end state is 0 with the service stopped,
                                    // which is shown as Suspended.
                                    controller_appSrv.Stop();
                                    controller_appSrv.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, ServiceTimeout);
                                }
                                r_appSrv.SetValue("AppcUpdateMode", 0x0, Microsoft.Win32.RegistryValueKind.DWord);
                                // Suspended is shown only when the read-back is 0 and the service
                                // reports Stopped.
                                if (((int)r_appSrv.GetValue("AppcUpdateMode") == 0x0) && (controller_appSrv.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)) {
                                    lbl_AppSamvidStateVal.Text = "Suspended";
                                    lbl_AppSamvidStateVal.ForeColor = System.Drawing.Color.Red;
                                }

                                rB_protection.Enabled = true;
                                rb_Suspend.Enabled = true;
                                // Suspend is checked so the selection matches the new state. The
                                // update radio gets its entry text back.
                                rb_Suspend.Checked = true;
                                rb_Disable.Enabled = true;
                                rB_update.Text = "Switch to Installation Mode";
                                as_notifyIcon.BalloonTipText = "AppSamvid Installation Mode Disabled!!!";
                                as_notifyIcon.BalloonTipTitle = "AppSamvid";
                                as_notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
                                as_notifyIcon.ShowBalloonTip(1);
                                r_appSrv.Close();
                            }
                            else {
                                System.Windows.Forms.MessageBox.Show("Installation Mode is already disabled", "AppSamvid", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                return;
                            }

                        }
                        catch (Exception ex) {
                            System.Windows.Forms.MessageBox.Show("Exception : " + ex.Message, "AppSamvid", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            return;
                        }

                    } //else for installation mode
                } //try
                catch (Exception ex) {
                    System.Windows.Forms.MessageBox.Show("Exception : " + ex.Message, "AppSamvid", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                }
            } //else if for update radio button
            #endregion

            #region Disable Protection

            else if (rb_Disable.Checked == true) { // disable protection
                // With disable checked while the value is 1, this runs the same flush and
                // stop-and-clear sequence as leaving installation mode. It ends at 0 (Suspended),
                // not 3, and only this path refuses safe mode.
                if ((int)r_appSrv.GetValue("AppcUpdateMode") == 1) {
                    if (bootMode != System.Windows.Forms.BootMode.Normal){
                        System.Windows.Forms.MessageBox.Show("System is in safe mode. Installation mode cannot be disabled in safe mode", "AppSamvid", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        return;
                    }
                    string scanpath;
                    int extensionpos;
                    r_appSrv.OpenSubKey("AppcUpdateMode", Microsoft.Win32.RegistryKeyPermissionCheck.Default, System.Security.AccessControl.RegistryRights.SetValue);
                    SetConnection();
                    sql_con.Open();
                    sql_cmd = sql_con.CreateCommand();
                    sql_cmd.CommandText = "Select DISTINCT Path from Updates";
                    sqlite_datareader = sql_cmd.ExecuteReader();
                    // Same per-path rules as above: failed paths stay in Updates, hashed paths are
                    // deleted from it, and exe, jar, class and war files go into ScanList.
                    while (sqlite_datareader.Read()) {
                        scanpath = sqlite_datareader["Path"].ToString();

                        try { 
                            FileStream fs = new FileStream(scanpath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                            byte[] retVal = md5.ComputeHash(fs);
                            fs.Close();

                            StringBuilder sb = new StringBuilder();
                            for (int i = 0; i < retVal.Length; i++) {
                                sb.Append(retVal[i].ToString("x2"));
                            }
                            extensionpos = scanpath.LastIndexOf(".");
                            if ( scanpath.Substring(extensionpos+1).ToLower() == "exe" || scanpath.Substring(extensionpos+1).ToLower() == "jar" || scanpath.Substring(extensionpos+1).ToLower() == "class" || scanpath.Substring(extensionpos+1).ToLower() == "war") {

                                sql_cmd = sql_con.CreateCommand();
                                sql_cmd.CommandText = "Insert into ScanList (Path,Hash,ProtectedBit,Status) Values (@path,@hash,'0','1')";
                                sql_cmd.Parameters.AddWithValue("@path", scanpath);
                                sql_cmd.Parameters.AddWithValue("@hash", sb.ToString());
                                sql_cmd.ExecuteNonQuery();
                            }
                            sql_cmd = sql_con.CreateCommand();
                            sql_cmd.CommandText = "DELETE FROM Updates WHERE Path = @path";
                            sql_cmd.Parameters.AddWithValue("@path", scanpath);
                            sql_cmd.ExecuteNonQuery();
                        }
                        catch (Exception) {
                        }
                    }

                    sqlite_datareader.Close();
                    sql_con.Close();

                    // Only this status-and-registry part is wrapped in a try. Exceptions from it
                    // are shown in a message box.
                    try {
                        
                        if ((int)r_appSrv.GetValue("AppcUpdateMode") == 1) { 
                         
                            if (controller_appSrv.Status.Equals(System.ServiceProcess.ServiceControllerStatus.Running)) {

                                controller_appSrv.Stop();
                                controller_appSrv.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, ServiceTimeout);
                            }
                            r_appSrv.SetValue("AppcUpdateMode", 0x0, Microsoft.Win32.RegistryValueKind.DWord);
                            if (((int)r_appSrv.GetValue("AppcUpdateMode") == 0x0) && (controller_appSrv.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)) {
                                lbl_AppSamvidStateVal.Text = "Suspended";
                                lbl_AppSamvidStateVal.ForeColor = System.Drawing.Color.Red;
                            }

                            rB_protection.Enabled = true;
                            rb_Suspend.Enabled = true;
                            // Only the disable radio's text is reset here, and no radio is
                            // re-checked. This differs from the leaving path of the installation
                            // branch.
                            rb_Disable.Text = "Disable";
                            as_notifyIcon.BalloonTipText = "AppSamvid Installation Mode Disabled!!!";
                            as_notifyIcon.BalloonTipTitle = "AppSamvid";
                            as_notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
                            as_notifyIcon.ShowBalloonTip(1);
                            r_appSrv.Close();
                        }
                        else {
                            System.Windows.Forms.MessageBox.Show("Installation Mode is already disabled", "AppSamvid", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        }

                    }
                    catch (Exception ex) {
                        System.Windows.Forms.MessageBox.Show("Exception : " + ex.Message, "AppSamvid", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    }



                }

                else {
                    // In safe mode the service is not touched. The value goes straight to 3 and
                    // the label is updated, with no balloon.
                    if (bootMode != System.Windows.Forms.BootMode.Normal) { // safe mode
                        r_appSrv.SetValue("AppcUpdateMode", 0x3, Microsoft.Win32.RegistryValueKind.DWord);
                        if ((int)r_appSrv.GetValue("AppcUpdateMode") == 3) {
                            lbl_AppSamvidStateVal.Text = "Disabled";
                            lbl_AppSamvidStateVal.ForeColor = System.Drawing.Color.Red;
                        }
                        return;
                    }
                    if ((int)r_appSrv.GetValue("AppcUpdateMode") == 1) {
                        System.Windows.Forms.MessageBox.Show("Unable to disable the protection because AppSamvid is in Installation Mode", "AppSamvid", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        return;
                    }
                    // Any service state other than Stopped (running, paused or pending) is passed
                    // to StopProtection before the value becomes 3.
                    if (controller_appSrv.Status.Equals(System.ServiceProcess.ServiceControllerStatus.Stopped) != true) {
                        StopProtection("AppcSrv");
                        r_appSrv.SetValue("AppcUpdateMode", 0x3, Microsoft.Win32.RegistryValueKind.DWord);
                        if ((int)r_appSrv.GetValue("AppcUpdateMode") == 3) {
                            lbl_AppSamvidStateVal.Text = "Disabled";
                            lbl_AppSamvidStateVal.ForeColor = System.Drawing.Color.Red;
                        }
                        as_notifyIcon.BalloonTipText = "AppSamvid Protection Disabled!!!";
                        as_notifyIcon.BalloonTipTitle = "AppSamvid";
                        as_notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
                        as_notifyIcon.ShowBalloonTip(1);
                        return;
                    }
                    // With the service already stopped, 0 moves to 3. Any other value that reaches
                    // here, such as 3, gets the already-disabled message.
                    if ((int)r_appSrv.GetValue("AppcUpdateMode") == 0) {
                        r_appSrv.SetValue("AppcUpdateMode", 0x3, Microsoft.Win32.RegistryValueKind.DWord);
                        if ((int)r_appSrv.GetValue("AppcUpdateMode") == 3) {
                            lbl_AppSamvidStateVal.Text = "Disabled";
                            lbl_AppSamvidStateVal.ForeColor = System.Drawing.Color.Red;
                            return;
                        }

                    }
                    else
                        System.Windows.Forms.MessageBox.Show("Protection is already disabled", "Appsamvid", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return;
                }
            } //else if for disable protection radio button 
            #endregion

            #region Suspend Protection
            else if (rb_Suspend.Checked == true) { // suspend protection
                
                
                // Suspend does not check the boot mode. It leaves the value at 0, or brings it
                // back to 0 from 3, with the service stopped.
                if ((int)r_appSrv.GetValue("AppcUpdateMode") == 1) {
                    System.Windows.Forms.MessageBox.Show("Unable to disable the protection because AppSamvid is in Installation Mode", "AppSamvid", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return;
                }
                if (controller_appSrv.Status.Equals(System.ServiceProcess.ServiceControllerStatus.Stopped) != true) {
                    StopProtection("AppcSrv");
                    // StopProtection runs first, then a disabled 3 is set back to 0. This keeps
                    // suspended (0, stopped) and disabled (3) as separate states.
                    if ((int)r_appSrv.GetValue("AppcUpdateMode") == 3) // disabled mode
                    {
                        r_appSrv.SetValue("AppcUpdateMode", 0x0, Microsoft.Win32.RegistryValueKind.DWord);
                    }
                    if ((int)r_appSrv.GetValue("AppcUpdateMode") == 0x0) {
                        lbl_AppSamvidStateVal.Text = "Suspended";
                        lbl_AppSamvidStateVal.ForeColor = System.Drawing.Color.Red;
                    }
                    as_notifyIcon.BalloonTipText = "AppSamvid Protection Suspended!!!";
                    as_notifyIcon.BalloonTipTitle = "AppSamvid";
                    as_notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
                    as_notifyIcon.ShowBalloonTip(1);
                    return;
                }
                else if ((int)r_appSrv.GetValue("AppcUpdateMode") == 3){
                    r_appSrv.SetValue("AppcUpdateMode", 0x0, Microsoft.Win32.RegistryValueKind.DWord);
                    if ((int)r_appSrv.GetValue("AppcUpdateMode") == 0) {
                        lbl_AppSamvidStateVal.Text = "Suspended";
                        lbl_AppSamvidStateVal.ForeColor = System.Drawing.Color.Red;
                        return;
                    }
                }
                else {
                    System.Windows.Forms.MessageBox.Show("Protection is already disabled", "AppSamvid", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
                return;
            } //else if for suspend protection radio button
            #endregion
            #endregion

        }


        /// <summary>
        /// Enables gB_acp and disables gB_update, so only one of the two groups can be edited at a
        /// time.
        /// </summary>
        private void rB_protection_Click(object sender, System.EventArgs e)
        {
            gB_acp.Enabled = true;
            gB_update.Enabled = false;
        }

        /// <summary>
        /// The reverse of rB_protection_Click: gB_update becomes editable and gB_acp is locked.
        /// </summary>
        private void rB_update_Click(object sender, System.EventArgs e)
        {
            gB_acp.Enabled = false;
            gB_update.Enabled = true;
        }

        #endregion
    }
}
