/*
 * Builds the main window's status, scan-list and log views from two SQLite databases, the registry
 * and the Windows service state, and handles the tray menu and link-label actions. queryDesc fills
 * the home-page counters and state labels. Refresh_LinkClicked calls it, or reloads the log view,
 * depending on the selected tab. The shared fields sql_con, sql_cmd and sqlite_datareader are
 * reused by several methods. Each method first calls SetConnection to get a fresh scan-database
 * connection, then opens and closes it itself. Most tray actions first show a modal password
 * dialog and stop if the registry value AppCancel is 1.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Win32;

namespace AppcGui_new_
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// Fills the home-page counters from the scan and log databases, then sets the state and
        /// initial-scan labels from AppcUpdateMode and, for modes 0 and 3, the "appcsrv" service
        /// status.
        /// </summary>
        private void queryDesc()
        {
            // Service status is only queried in the mode 0 and mode 3 branches below.
            ServiceController AppcSvc = new ServiceController("appcsrv");
            RegistryKey appcKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"software\SELLAZA Hyderabad\AppSamvid\",true);

            // SetConnection replaces sql_con with a new, unopened connection, so the Open that
            // follows works even though an earlier call closed the previous one.
            SetConnection();
            sql_con.Open();
            sql_cmd = sql_con.CreateCommand();
            // An aggregate without GROUP BY returns exactly one row, even on an empty table, so
            // Read succeeds and the label shows 0 rather than taking the error branch.
            sql_cmd.CommandText = "SELECT COUNT(*) FROM ScanList";
            sqlite_datareader = sql_cmd.ExecuteReader();
            if (sqlite_datareader.Read()) 
            {
                 // The reader is indexed by the literal expression text because the query gives no
                 // alias, and SQLite names the result column "COUNT(*)".
                 lbl_TotAppsVal.Text = sqlite_datareader["COUNT(*)"].ToString();
            }
            else
            {
                lbl_TotAppsVal.Text = "Error : "+sqlite_datareader["COUNT(*)"].ToString();
            }
            sqlite_datareader.Close();
            sql_cmd = sql_con.CreateCommand();
            // Counts unique hashes rather than rows. For example, rows with hashes A, A and B give
            // a total of 3 above and 2 here.
            sql_cmd.CommandText = "SELECT COUNT(Hash) FROM (SELECT DISTINCT Hash FROM ScanList)";
            sqlite_datareader = sql_cmd.ExecuteReader();
            if (sqlite_datareader.Read())
            {
                lbl_DistAppsVal.Text = sqlite_datareader["COUNT(Hash)"].ToString();
            }
            else
            {
                lbl_DistAppsVal.Text = "Error : " + sqlite_datareader["COUNT(Hash)"].ToString();
            }
            sqlite_datareader.Close();
            // The log connection is a shared field opened and closed inside this method, so it
            // must be closed on entry or Open throws.
            sqlite_con_log.Open();
            sqlite_cmd_log = sqlite_con_log.CreateCommand();
            // Only these three actionTaken spellings count as block attempts. Any other value,
            // including differently cased text, is left out of the count.
            sqlite_cmd_log.CommandText = "SELECT COUNT(*) FROM logTable WHERE actionTaken = 'Block' OR actionTaken = 'Blocked_Unknown' OR actionTaken = 'Blocked_Known'";
            sqlite_DR_log = sqlite_cmd_log.ExecuteReader();
            if (sqlite_DR_log.Read())
            {
                lbl_BlockAttemptsVal.Text = sqlite_DR_log["COUNT(*)"].ToString();
            }
            else
            {
                lbl_BlockAttemptsVal.Text = "Error : " + sqlite_DR_log["COUNT(*)"].ToString();
            }
            sqlite_DR_log.Close();
            sqlite_con_log.Close();
            sql_con.Close();
            sql_cmd.Dispose();
            // The registry value is unboxed straight to int, so it must exist as a DWORD. A
            // missing value or another type makes the cast throw, and no label in this chain is
            // changed.
            if ((int)appcKey.GetValue("AppcUpdateMode") == 1)
            {
                lbl_AppSamvidStateVal.Text = "Installation Mode";
                lbl_AppSamvidStateVal.ForeColor = System.Drawing.Color.Black;
                lbl_InitScanVal.Text = "Completed";
            }
            else if ((int)appcKey.GetValue("AppcUpdateMode") == 0)
            {
                // In mode 0 the label depends on the live service. Only Stopped and Running get
                // their own texts; states such as StartPending fall to "Un-Known".
                if (AppcSvc.Status.Equals(ServiceControllerStatus.Stopped))
                {
                    lbl_AppSamvidStateVal.Text = "Suspended";
                    lbl_AppSamvidStateVal.ForeColor = System.Drawing.Color.Red;
                    lbl_InitScanVal.Text = "Completed";
                }
                else if (AppcSvc.Status.Equals(ServiceControllerStatus.Running))
                {
                    lbl_AppSamvidStateVal.Text = "Enforcement ON";
                    lbl_AppSamvidStateVal.ForeColor = System.Drawing.Color.Green;
                    lbl_InitScanVal.Text = "Completed";
                }
                else
                {
                    lbl_AppSamvidStateVal.Text = "Un-Known";
                    lbl_InitScanVal.Text = "Completed";
                }

            }
            else if ((int)appcKey.GetValue("AppcUpdateMode") == 2)
            {
                // Mode 2 is the only branch that reports the initial scan as "Not Performed".
                lbl_AppSamvidStateVal.Text = "Disabled";
                lbl_AppSamvidStateVal.ForeColor = System.Drawing.Color.Red;
                lbl_InitScanVal.Text = "Not Performed";
            }
            else if((int)appcKey.GetValue("AppcUpdateMode") == 3)
            {
                // In mode 3 the labels change only when the service is Stopped. In any other
                // service state, the labels keep whatever text they had before.
                if (AppcSvc.Status.Equals(ServiceControllerStatus.Stopped))
                {
                    lbl_AppSamvidStateVal.Text = "Disabled";
                    lbl_AppSamvidStateVal.ForeColor = System.Drawing.Color.Red;
                    lbl_InitScanVal.Text = "Completed";
                
                }
            }
            else
            {
                // Any mode value outside 0 to 3 lands here. The label colour is left as it was, as
                // in the "Un-Known" branch above.
                lbl_AppSamvidStateVal.Text = "Un-Known";
                lbl_InitScanVal.Text = "Completed";
            }

        }
        /// <summary>
        /// Runs cmdStr against the scan database and appends one list-view row per record: index,
        /// path, hash, trusted-update flag, status, timestamp and PE detection. The query must
        /// return Path, Hash, TrustedUpdt, Status, TimeStamp and PEDetect columns, or the read
        /// throws, IsSuccess is false and the error is shown.
        /// </summary>
        private void Retrieving_Data(out DataTable Data, out bool IsSuccess, string cmdStr)
        {
            // IsSuccess turns true only when the first row is read. An empty result leaves it
            // false with no message, and the list view gets no new rows.
            IsSuccess = false;
            Data = new DataTable();
            // scanList only defines three columns and no rows are added to it. The caller receives
            // this schema in Data, and only when at least one row was read.
            DataTable scanList = new DataTable();
            try
            {
                List<ListViewItem> itemList = new List<ListViewItem>();
                scanList.Columns.Add("appPath", typeof(string));
                scanList.Columns.Add("Hash", typeof(string));
                scanList.Columns.Add("Status", typeof(string));
                SetConnection();
                sql_con.Open();
                sql_cmd = sql_con.CreateCommand();
                sql_cmd.CommandText = cmdStr;   
                sqlite_datareader = sql_cmd.ExecuteReader();

                // One buffer is filled per row. Slots 0 to 6 line up with the list view's columns:
                // index, path, hash, trusted flag, status, timestamp, PE detection.
                string[] rowData = new string[7];
                int count = 0;
                while (sqlite_datareader.Read())
                {
                    count++;
                    IsSuccess = true;
                    // The index is 1-based and follows reader order, so the first record shows
                    // "1".
                    rowData[0] = count.ToString();
                    rowData[1] = sqlite_datareader["Path"].ToString();
                    rowData[2] = sqlite_datareader["Hash"].ToString();
                    
                    // Only "1" maps to Yes. A "0", a NULL (DBNull converts to an empty string) or
                    // any other value all show No.
                    if ("1" == sqlite_datareader["TrustedUpdt"].ToString())
                    {
                        rowData[3] = "Yes";
                    }
                    else if ("0" == sqlite_datareader["TrustedUpdt"].ToString())
                    {
                        rowData[3] = "No";
                    }
                    else 
                    {
                        rowData[3] = "No";
                    }
                    // Unlike the trusted flag, anything other than "1" or "0", a NULL included, is
                    // shown as "Unknown" rather than folded into Block.
                    if ("1" == sqlite_datareader["Status"].ToString())
                    {
                        rowData[4] = "Allow";
                    }
                    else if ("0" == sqlite_datareader["Status"].ToString())
                    {
                        rowData[4] = "Block";
                    }
                    else
                    {
                        rowData[4] = "Unknown";
                    }
                    rowData[5] = sqlite_datareader["TimeStamp"].ToString();
                    // An empty string and a NULL column both give "" after ToString, so both show
                    // "Not Available".
                    if ("" == sqlite_datareader["PEDetect"].ToString())
                    {
                        rowData[6] = "Not Available";
                    }
                    else
                    {
                        rowData[6] = sqlite_datareader["PEDetect"].ToString();
                    } 
                    ListViewItem item = new ListViewItem(rowData);
                    itemList.Add(item);
                    // Pumps the message loop every 1000 rows while items are only being collected,
                    // not displayed. For example, 2500 rows pump twice, at rows 1000 and 2000.
                    if (count % 1000 == 0) { Application.DoEvents(); }
                }

                // The rows are added in one batch between BeginUpdate and EndUpdate, so the view
                // redraws once instead of once per item. Existing items are kept, not cleared.
                scanListView.BeginUpdate();
                scanListView.Items.AddRange(itemList.ToArray());
                scanListView.EndUpdate();
                if (IsSuccess)
                {
                    Data = scanList;
                }
                sqlite_datareader.Close();
                sql_con.Close();

            }
            catch (Exception ex)
            {
                // Any failure, such as a query missing one of the named columns, resets IsSuccess
                // and shows the message. It then closes the shared reader and connection that the
                // try block opened.
                IsSuccess = false;
                MessageBox.Show("Exception : " + ex.Message + ",Please try again.", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                sqlite_datareader.Close();
                sql_con.Close();

            }
        }

        /// <summary>
        /// Creates a new SQLiteConnection on the shared sql_con field every time, using the
        /// ScanList field as the data source. New=False asks the provider not to create a new
        /// database.
        /// </summary>
        public void SetConnection()
        {
            try
            {
                // Only the constructor is guarded here. Opening the connection happens in the
                // callers, outside this try.
                sql_con = new SQLiteConnection("Data Source=" + ScanList + ";Version=3;New=False;Compress=True;");

            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception : " + ex.Message, "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// The lstView argument is not read. The method marks every scan-list row with Status 1,
        /// which Retrieving_Data displays as "Allow".
        /// </summary>
        public bool saveList(ListView lstView)
        {
            SetConnection();
            sql_con.Open();
            sql_cmd = sql_con.CreateCommand();
            // With no WHERE clause, every row is updated regardless of its current status.
            sql_cmd.CommandText = "UPDATE ScanList SET Status= 1";
            // ExecuteNonQuery returns the number of affected rows, so an empty table yields 0 and
            // still counts as success. Only -1 returns false.
            if (sql_cmd.ExecuteNonQuery() != -1)
            {
                sql_con.Close();
                return true;
            }
            else
            {
                sql_con.Close();
                return false;
            }
        }
        // Enable protection from the tray menu
        private void protectionEnableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts the "AppcSrv" service after the password check passes, then shows a tray
            // balloon.
            RegistryKey appc_key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"software\SELLAZA Zenrirex\AppSamvid\", true);

            // ShowDialog blocks until the password form closes. The outcome is then read from the
            // registry, not from the dialog result.
            admPassword frm_admPwd = new admPassword("Secondary");
            frm_admPwd.ShowDialog();
            try
            {
                // If AppCancel is 1, the value is deleted so a later check starts clear, and the
                // action stops. If the value is missing, the cast throws, the catch closes the
                // key, and the code falls through to start protection.
                if ((int)appc_key.GetValue("AppCancel") == 1)
                {
                    appc_key.DeleteValue("AppCancel");
                    appc_key.Close();
                    return;
                }
            }
            catch { appc_key.Close(); }
            // The state label is set right after the call without checking the service status;
            // queryDesc re-reads the real status on the next refresh.
            StartProtection("AppcSrv");
            lbl_AppSamvidStateVal.Text = "Enforcement ON";
            lbl_AppSamvidStateVal.ForeColor = System.Drawing.Color.Green;
            as_notifyIcon.BalloonTipText = "AppSamvid Protection Enabled!!!";
            as_notifyIcon.BalloonTipTitle = "AppSamvid";
            as_notifyIcon.BalloonTipIcon = ToolTipIcon.Info;
            as_notifyIcon.ShowBalloonTip(1);
        }
        // Disable protection from the tray menu
        private void protectionDisableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Mirrors the enable handler with the same password and AppCancel check, but stops the
            // service and shows a warning balloon.
            RegistryKey appc_key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"software\SELLAZA Zenrirex\AppSamvid\", true);

            admPassword frm_admPwd = new admPassword("Secondary");
            frm_admPwd.ShowDialog();
            try
            {
                if ((int)appc_key.GetValue("AppCancel") == 1)
                {
                    appc_key.DeleteValue("AppCancel");
                    appc_key.Close();
                    return;
                }
            }
            catch { appc_key.Close(); }
            // As with enabling, the label is set to "Suspended" directly rather than read back
            // from the service.
            StopProtection("AppcSrv");
            lbl_AppSamvidStateVal.Text = "Suspended";
            lbl_AppSamvidStateVal.ForeColor = System.Drawing.Color.Red;
            as_notifyIcon.BalloonTipText = "AppSamvid Protection Disabled!!!";
            as_notifyIcon.BalloonTipTitle = "AppSamvid";
            as_notifyIcon.BalloonTipIcon = ToolTipIcon.Warning;
            as_notifyIcon.ShowBalloonTip(1);
        }
        // Restore the main window from the tray
        private void restoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Brings the hidden main window back after the same password and AppCancel check used
            // by the other tray actions.
            RegistryKey appc_key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"software\SELLAZA Hyderabad\AppSamvid\", true);
            admPassword frm_admPwd = new admPassword("Secondary");
            frm_admPwd.ShowDialog();
            try
            {
                if ((int)appc_key.GetValue("AppCancel") == 1)
                {
                    appc_key.DeleteValue("AppCancel");
                    appc_key.Close();
                    return;
                }
            }
            catch { appc_key.Close(); }
            // Show alone does not undo a minimized state, so WindowState is also reset to Normal.
            Show();
            this.WindowState = FormWindowState.Normal;
        }
        // Exit the application
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Quits the application after the password and AppCancel check.
            RegistryKey appc_key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"software\SELLAZA Hyderabad\AppSamvid\", true);

            admPassword frm_admPwd = new admPassword("Secondary");
            frm_admPwd.ShowDialog();
            try
            {
                if ((int)appc_key.GetValue("AppCancel") == 1)
                {
                    appc_key.DeleteValue("AppCancel");
                    appc_key.Close();
                    return;
                }
            }
            catch { appc_key.Close(); }
            // The tray icon is disposed before exiting so it does not linger in the notification
            // area. Application.Exit closes the form with CloseReason.ApplicationExitCall, which
            // mainForm_FormClosing does not cancel.
            as_notifyIcon.Dispose();
            Application.Exit();
        }

        // Sys-tray status information
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // Updates the status line of the tray menu each time the menu opens. There is no
            // password check, because it only reads state.
            ServiceController AppcSvc = new ServiceController("appcsrv");
            RegistryKey appcKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"software\SELLAZA Hyderabad\AppSamvid\", true);

            // Unlike queryDesc, mode 3 reports "Protection disabled" without checking the service.
            // Mode values outside 0 to 3 leave the previous text in place.
            if ((int)appcKey.GetValue("AppcUpdateMode") == 1)
            {
                currentStatusToolStripMenuItem.Text = "Current Status: Installation Mode enabled";
            }
            else if ((int)appcKey.GetValue("AppcUpdateMode") == 2)
            {
                currentStatusToolStripMenuItem.Text = "Current Status: Initial scan not performed";
            }
            else if ((int)appcKey.GetValue("AppcUpdateMode") == 3)
            {
                currentStatusToolStripMenuItem.Text = "Current Status: Protection disabled";
            }
            else if ((int)appcKey.GetValue("AppcUpdateMode") == 0)
            {
                // Only in mode 0 does the live service state decide the text. Any state other than
                // Stopped or Running leaves just the "Current Status:" prefix.
                if (AppcSvc.Status.Equals(ServiceControllerStatus.Stopped))
                {
                    currentStatusToolStripMenuItem.Text = "Current Status: Protection disabled";
                }
                else if (AppcSvc.Status.Equals(ServiceControllerStatus.Running))
                {
                    currentStatusToolStripMenuItem.Text = "Current Status: Protection enabled";
                }
                else
                {
                    currentStatusToolStripMenuItem.Text = "Current Status:";
                }
            }
            
        }

       //about us
        private void aboutUsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the About form modally; the tray and main window wait until it closes.
            AboutUs frm = new AboutUs();
            frm.ShowDialog();
        }
        private void userGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Only Win32Exception and FileNotFoundException are caught here. Any other
                // exception from OpenHelpDoc propagates out of the handler.
                OpenHelpDoc();
            }
            catch (Win32Exception ex)
            {
                MessageBox.Show("Exception : " + ex.Message, "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (FileNotFoundException ex)
            {
                MessageBox.Show("Exception : " + ex.Message, "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void as_notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking the tray icon does the same as the Restore menu item: a password
            // check, then show and un-minimize.
            RegistryKey appc_key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"software\SELLAZA Hyderabad\AppSamvid\", true);

            admPassword frm_admPwd = new admPassword("Secondary");
            frm_admPwd.ShowDialog();
            try
            {
                if ((int)appc_key.GetValue("AppCancel") == 1)
                {
                    appc_key.DeleteValue("AppCancel");
                    appc_key.Close();
                    return;
                }
            }
            catch { appc_key.Close(); }
            Show();
            this.WindowState = FormWindowState.Normal;
        }
        /// <summary>
        /// Sets a fixed balloon title and text and shows it. The icon type is not set here, so it
        /// keeps whatever an earlier balloon last set.
        /// </summary>
        private void Use_asNotify()
        {
            as_notifyIcon.BalloonTipText = "An Application whitelisting Solution";
            as_notifyIcon.BalloonTipTitle = "AppSamvid";
            as_notifyIcon.ShowBalloonTip(1);
        }

        private void mainForm_Resize(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Hides the window instead of closing it when the user closes it. Other close reasons,
        /// such as Application.Exit or a Windows shutdown, close the form normally.
        /// </summary>
        private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
        #region Mouse hover mouse leave
        /// <summary>
        /// The hover and leave handlers in this region are wired to radio buttons but do nothing.
        /// </summary>
        private void rB_protectionD_MouseHover(object sender, EventArgs e)
        {
        }

        private void rB_protectionD_MouseLeave(object sender, EventArgs e)
        {
        }

        private void rB_protectionDP_MouseHover(object sender, EventArgs e)
        {
        }

        private void rB_protectionDP_MouseLeave(object sender, EventArgs e)
        {
        }

        private void rB_protectionE_MouseHover(object sender, EventArgs e)
        {
        }

        private void rB_protectionE_MouseLeave(object sender, EventArgs e)
        {
        }
        private void rB_updateE_MouseHover(object sender, EventArgs e)
        {
        }

        private void rB_updateE_MouseLeave(object sender, EventArgs e)
        {
        }

        private void rB_updateD_MouseHover(object sender, EventArgs e)
        {
        }

        private void rB_updateD_MouseLeave(object sender, EventArgs e)
        {
        }
        private void rB_scanDFS_MouseHover(object sender, EventArgs e)
        {
        }

        private void rB_scanDFS_MouseLeave(object sender, EventArgs e)
        {
        }

        private void rB_FS_MouseHover(object sender, EventArgs e)
        {
        }

        private void rB_FS_MouseLeave(object sender, EventArgs e)
        {
        }

        private void rB_protection_MouseHover(object sender, EventArgs e)
        {
        }

        private void rB_protection_MouseLeave(object sender, EventArgs e)
        {
        }

        private void rB_update_MouseHover(object sender, EventArgs e)
        {
        }

        private void rB_update_MouseLeave(object sender, EventArgs e)
        {
        }
        #endregion

        private void rB_scanDFS_Click(object sender, EventArgs e)
        {
            // The path label and scan-option combo are cleared before the busy check, so they stay
            // empty even when the check refuses the action.
            lbl_ScanPathVal.Text = "";
            comboBox_scan.Text = "";
            // appOpr equal to 1 is treated as a scan in progress, and a new target cannot be
            // chosen until it changes.
            if (appOpr == 1)
            {
                MessageBox.Show("Either Initial System Scan or Folder Scan is in progress, please try after the completion of scan", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else
            {
                // A cancelled dialog leaves the earlier tb_scanPath value, but the path label has
                // already been cleared above.
                if (scanFolderDlg.ShowDialog() == DialogResult.OK)
                {
                    tb_scanPath.Text = scanFolderDlg.SelectedPath;
                    lbl_ScanPath.Visible = true;
                    lbl_ScanPathVal.Visible = true;
                    comboBox_scan.Enabled = true;
                    lbl_ScanPathVal.Text = scanFolderDlg.SelectedPath;
                    infoTip.SetToolTip(lbl_ScanPathVal, scanFolderDlg.SelectedPath);
                }
            }
        }

        private void rB_FS_Click(object sender, EventArgs e)
        {
            lbl_ScanPathVal.Text = "";
            comboBox_scan.Text = "";
            if (appOpr == 1)
            {
                MessageBox.Show("Either Initial System Scan or Folder Scan is in progress, please try after the completion of scan", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else
            {
                // Three filter entries; the first, .exe files, is selected by default. The Java
                // entry matches .jar, .class and .war files.
                openFileDialog1.Filter = "Executable (*.exe)|*.exe|Java Files (*.jar;*.class;*.war)|*.jar;*.class;*.war|All files (*.*)|*.*";
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    tb_scanPath.Text = openFileDialog1.FileName;
                    lbl_ScanPath.Visible = true;
                    lbl_ScanPathVal.Visible = true;
                    comboBox_scan.Enabled = true;
                    lbl_ScanPathVal.Text = openFileDialog1.FileName;
                    infoTip.SetToolTip(lbl_ScanPathVal, openFileDialog1.FileName);
                }
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //Open the User Guide
            try
            {
                // Unlike the user-guide menu item, this shows just the exception message without
                // the "Exception :" prefix.
                OpenHelpDoc();
            }
            catch (Win32Exception ex)
            {
                MessageBox.Show(ex.Message, "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            catch (FileNotFoundException ex)
            {
                MessageBox.Show(ex.Message, "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            return;
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The log connection is opened before the save dialog and closed at the end, whether
            // or not the user saves.
            SQLiteConnection mCon_log = new SQLiteConnection("Data Source=" + DBDir + "log.db;Version=3;New=False;Compress=True;");
            mCon_log.Open();

            saveFileDialog1.AddExtension = true;
            saveFileDialog1.Filter = "CSV Files (*.csv)|*.csv|All Files (*.*)|*.*";
            saveFileDialog1.FilterIndex= 1;
            saveFileDialog1.Title = "Save As";
            saveFileDialog1.CheckPathExists=true;
            saveFileDialog1.DefaultExt= ".csv";
            saveFileDialog1.ValidateNames=true;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {

                // The append argument is false, so an existing file at the chosen path is
                // overwritten.
                StreamWriter log_file = new StreamWriter(saveFileDialog1.FileName, false);

                SQLiteDataReader sqlite_DR_log;
                SQLiteCommand sqlite_cmd_log = mCon_log.CreateCommand();
                sqlite_cmd_log.CommandText = "SELECT * FROM logTable";

                sqlite_DR_log = sqlite_cmd_log.ExecuteReader();

                // Only slots 0 to 3 are used. Slot 0 holds the running count, which is not written
                // to the file.
                string[] rowData = new string[5];
                int count = 0;
                // The header names three columns and each line writes three fields. The running
                // count in rowData[0] is kept out of the file. A field holding a comma, quote or
                // line break is quoted, so it stays in its column.
                log_file.WriteLine("Path,Status,Time-Stamp");
                while (sqlite_DR_log.Read())
                {
                    count++;
                    rowData[0] = count.ToString();
                    rowData[1] = sqlite_DR_log["appName"].ToString();
                    rowData[2] = sqlite_DR_log["actionTaken"].ToString();
                    rowData[3] = sqlite_DR_log["Time"].ToString();
                    log_file.WriteLine(CsvField(rowData[1]) + "," + CsvField(rowData[2]) + "," + CsvField(rowData[3]));
                }
                log_file.Close();
                // The reader is closed only after the whole table has been written and the file
                // closed.
                if (!sqlite_DR_log.IsClosed)
                {
                    sqlite_DR_log.Close();
                }
                toolStripStatusLabel2.Text = "Export Log operation completed";
            }
            if (mCon_log.State == ConnectionState.Open)
            {
                mCon_log.Close();
            }
        }

        /// <summary>
        /// Applies standard CSV quoting. For example, a,b becomes "a,b" and say "hi" becomes "say
        /// ""hi""". A field with none of the four characters is returned unchanged.
        /// </summary>
        private static string CsvField(string field)
        {
            return field.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? field : "\"" + field.Replace("\"", "\"\"") + "\"";
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Points at the same log.db file the export and the Logs tab read.
            string temp_con = "Data Source=" + DBDir + "log.db;Version=3;New=False;Compress=True;";
            if (MessageBox.Show("Do you want to clear the logs?", "AppSamvid", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                SQLiteConnection tmpCon = new SQLiteConnection(temp_con);
                try
                {
                    tmpCon.Open();
                    DbCommand command = tmpCon.CreateCommand();
                    command.CommandText = "DELETE FROM logTable";
                    // The view is cleared only when at least one row was deleted. An already-empty
                    // table leaves logView as it is.
                    if (command.ExecuteNonQuery() > 0)
                    {
                        logView.Items.Clear();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Exception : " + ex.Message, "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Close runs after the catch, so the connection is closed on both the success and
                // the error path.
                tmpCon.Close();
            }
        }
        
        /// <summary>
        /// Reloads whichever tab is selected. The home and edit tabs refuse while appOpr is 1; the
        /// logs tab reloads at any time; the settings tab only collapses its panels.
        /// </summary>
        private void Refresh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (appctabControl.SelectedTab == Home)
            {
                if (appOpr == 1)
                {
                    MessageBox.Show("Either Initial System Scan or Folder Scan is running,please try again after the completion of scan", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                RegistryKey getMode = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"software\SELLAZA Hyderabad\AppSamvid\", true);
                // Read once and reused below. As in queryDesc, a missing or non-DWORD value makes
                // this unboxing throw.
                int theMode = (int)getMode.GetValue("AppcUpdateMode");
                // Mode 2 hides file and folder scanning and offers only the initial scan. It also
                // checks the Disable option and unchecks the protection, update and suspend
                // options.
                if (theMode == 2)
                {
                    rB_FileScan.Enabled = false;
                    rB_Dirscan.Enabled = false;
                    comboBox_scan.Enabled = false;
                    rB_FileScan.Visible = false;
                    rB_Dirscan.Visible = false;
                    comboBox_scan.Visible = false;
                    lbl_ScanPath.Visible = false;
                    label13.Visible = false;
                    comboBox_scan.Visible = false;
                    rB_InitScan.Visible = true;
                    rB_InitScan.Enabled = true;
                    rB_InitScan.Checked = true;
                    rB_protection.Checked = false;
                    rB_update.Checked = false;
                    rb_Suspend.Checked = false;
                    rb_Disable.Checked = true;
                }
                else
                {
                    // Every mode except 2 shows file and folder scanning. The scan-option combo
                    // stays disabled until a path is picked in rB_scanDFS_Click or rB_FS_Click.
                    rB_FileScan.Enabled = true;
                    rB_Dirscan.Enabled = true;
                    comboBox_scan.Enabled = false;
                    rB_InitScan.Enabled = false;
                    rB_FileScan.Visible = true;
                    rB_Dirscan.Visible = true;
                    comboBox_scan.Visible = true;
                    lbl_ScanPath.Visible = true;
                    label13.Visible = true;
                    comboBox_scan.Visible = true;
                    rB_InitScan.Visible = false;
                    // In mode 1 the update button becomes the way out of installation mode.
                    // Suspend and protection are disabled while it is active.
                    if (theMode == 1)
                    {
                        rB_update.Checked = true;
                        rb_Disable.Checked = false;
                        rb_Suspend.Enabled = false;
                        rB_protection.Enabled = false;
                        rB_update.Text = "Disable Installation Mode";
                    }
                    else if (theMode == 3)
                    {
                        rB_update.Text = "Switch to Installation Mode";
                        rb_Disable.Checked = true;
                    }
                    else if (theMode == 0)
                    {
                        // In mode 0 the checked option follows the live service. Any state other
                        // than Running or Stopped leaves both options as they were.
                        ServiceController AppcSvc = new ServiceController("appcsrv");
                        if (AppcSvc.Status == ServiceControllerStatus.Running)
                        {
                            rB_protection.Checked = true;
                        }
                        else if (AppcSvc.Status == ServiceControllerStatus.Stopped)
                        {
                            rb_Suspend.Checked = true;
                        }
                        rB_update.Text = "Switch to Installation Mode";
                    }
                    else
                    {
                        rB_update.Text = "Switch to Installation Mode";
                    }
                    
                }
                // Both option groups are disabled and any chosen scan target is cleared on every
                // home refresh, whatever the mode.
                gB_acp.Enabled = false;
                gB_update.Enabled = false;
                rB_Dirscan.Checked = false;
                rB_FileScan.Checked = false;
                lbl_ScanPathVal.Text = "";
                comboBox_scan.Text = "";
                // Re-reads the counters and state labels. Its label texts can override what was
                // set above.
                queryDesc();
                if (appOpr == 1)
                {
                    toolStripStatusLabel2.Text = "System is scanning, This will take few minutes...";
                }
                else
                {
                    toolStripStatusLabel2.Text = "Home Page";
                }
            }
            else if (appctabControl.SelectedTab == Logs)
            {
                // The Logs tab is rebuilt from scratch: the view is cleared, every logTable row is
                // re-read, and the items are added in one batch.
                SQLiteConnection mConLog = new SQLiteConnection("Data Source=" + DBDir + "log.db;Version=3;New=False;Compress=True;");
                mConLog.Open();
                try
                {
                
                    logView.Items.Clear();
                    DataTable logInfo = new DataTable();
                    SQLiteDataReader sqlite_DR_log;
                    List<ListViewItem> itemList = new List<ListViewItem>();
                    logInfo.Columns.Add("appName", typeof(string));
                    logInfo.Columns.Add("actionTaken", typeof(string));
                    logInfo.Columns.Add("Time", typeof(string));
                    SQLiteCommand sqlite_cmd_log = mConLog.CreateCommand();
                    sqlite_cmd_log.CommandText = "SELECT * FROM logTable";
                    sqlite_DR_log = sqlite_cmd_log.ExecuteReader();

                    // Only slots 0 to 3 are filled per row. Slot 2 holds actionTaken, which
                    // logView_MouseClick checks through SubItems[2].
                    string[] rowData = new string[5];
                    int count = 0;
                    while (sqlite_DR_log.Read())
                    {
                        count++;
                        rowData[0] = count.ToString();
                        rowData[1] = sqlite_DR_log["appName"].ToString();
                        rowData[2] = sqlite_DR_log["actionTaken"].ToString();
                        rowData[3] = sqlite_DR_log["Time"].ToString();
                        ListViewItem item = new ListViewItem(rowData);
                        itemList.Add(item);
                    }

                    logView.BeginUpdate();
                    logView.Items.AddRange(itemList.ToArray());
                    logView.EndUpdate();

                    if (!sqlite_DR_log.IsClosed)
                    {
                        sqlite_DR_log.Close();
                    }
                    // A new sorter is attached after loading, so any earlier sort column or order
                    // is reset.
                    lvwColumnSorter = new ListViewColumnSorter();
                    logView.ListViewItemSorter = lvwColumnSorter;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Exception : " + ex.Message + ",Please try again.", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                mConLog.Close(); 
            }
            else if (appctabControl.SelectedTab == Edit)
            {
                if (appOpr == 1)
                {
                    MessageBox.Show("Either Initial System Scan or Folder Scan is running,please try again after the completion of scan", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Re-runs the handler of whichever of the two radio buttons is checked. If neither
                // is checked, nothing is reloaded.
                if (radioButton11.Checked == true)
                {
                    radioButton11_Click(sender, e);
                }
                else if (radioButton12.Checked == true)
                {
                    radioButton12_Click(sender, e);
                }
            }
            else if (appctabControl.SelectedTab == Settings)
            {
                // Collapses all four settings panels and resets their link colours to blue.
                gb_PwdChange.Visible = false;
                gb_JavaSettings.Visible = false;
                gb_CheckUpdaters.Visible = false;
                CM_groupbox.Visible = false;
                lbl_JavaSettings.LinkColor = System.Drawing.Color.Blue;
                lbl_PwdChange.LinkColor = System.Drawing.Color.Blue;
                lbl_CheckUpdaters.LinkColor = System.Drawing.Color.Blue;
                cm_linkLabel.LinkColor = System.Drawing.Color.Blue;
            }
        }

        private void tb_logFilepath_Click(object sender, EventArgs e)
        {
        }

        private void as_notifyIcon_MouseMove(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Shows the log context menu on right-click, only when the first selected row's action is
        /// one of the three block values counted in queryDesc.
        /// </summary>
        private void logView_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                System.Drawing.Point loc = logView.PointToScreen(e.Location);
                // SubItems[2] is the actionTaken column, because SubItems[0] is the running index
                // and SubItems[1] the application name.
                if (logView.SelectedItems[0].SubItems[2].Text == "Block" || logView.SelectedItems[0].SubItems[2].Text == "Blocked_Unknown" || logView.SelectedItems[0].SubItems[2].Text == "Blocked_Known")
                {
                    logcontextMenuStrip.Show(loc);
                }
            }
        }
    }
}
