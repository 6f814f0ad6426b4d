/*
 * Whitelists files picked from the log view, searches logged process launches for "potential
 * updater" programs, switches between four settings panels, and adds or removes a shell
 * context-menu entry for four file classes. It works with two SQLite databases through shared
 * static handles: sql_con, sql_cmd and sqlite_datareader for ScanList, and sqlite_con_log,
 * sqlite_cmd_log and sqlite_DR_log for logTable, Analysis and Updaterlist. Each query replaces the
 * shared command and reader, so a reader is closed before the next query reuses the field. The
 * updater search walks parent-process records through findParentPid, recursiveSearch and
 * checkForTempFile, which call one another and store results in Updaterlist and the static
 * pNotFound and updPath.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Data.SQLite;
using System.Text;
using System.Security.Cryptography;
using System.ServiceProcess;
using Microsoft.Win32;
using System.Security.Principal;


namespace AppcGui_new_
{
    public partial class mainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Scan-list database handles shared by the handlers below. Each query assigns a new
        /// command and reader to these fields.
        /// </summary>
        public static SQLiteConnection sql_con;
        public static SQLiteCommand sql_cmd;
        public static SQLiteDataReader sqlite_datareader;




        private string ScanList;
        /// <summary>
        /// Log database handles for logTable, Analysis and Updaterlist. chkForUpdate_Click also
        /// points sql_cmd at this connection for its Updaterlist inserts.
        /// </summary>
        public static SQLiteConnection sqlite_con_log;
        public static SQLiteCommand sqlite_cmd_log;
        public static SQLiteDataReader sqlite_DR_log;
        private System.Windows.Forms.ColumnHeader Hash;
        private System.Windows.Forms.TabPage Settings;
        private System.Windows.Forms.GroupBox gb_PwdChange;
        private System.Windows.Forms.GroupBox gb_JavaSettings;
        private System.Windows.Forms.Button bt_conf;
        private System.Windows.Forms.Button bt_scanStart;


        private System.Windows.Forms.ComboBox comboBox_scan;

        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ListView logView;
        private System.Windows.Forms.GroupBox gb_CheckUpdaters;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Button chkForUpdate;

        private System.Windows.Forms.LinkLabel lbl_JavaSettings;
        private System.Windows.Forms.LinkLabel lbl_PwdChange;
        private System.Windows.Forms.LinkLabel lbl_CheckUpdaters;

        private System.Windows.Forms.GroupBox CM_groupbox;
        private System.Windows.Forms.RadioButton cm_disableRB;
        private System.Windows.Forms.RadioButton cm_EnableRB;
        private System.Windows.Forms.LinkLabel cm_linkLabel;
        /// <summary>
        /// Both are set only by checkForTempFile. pNotFound becomes true when a parent chain ends
        /// and is never reset here; updPath holds the last ParentPath read.
        /// </summary>
        public static bool pNotFound;
        public static string updPath;



        /// <summary>
        /// Whitelists the path in the selected row's second column (SubItems[1]). It inserts a new
        /// ScanList row with Status 1, or updates existing rows when the same path and hash are
        /// already listed. SelectedItems[0], SetConnection and Open all run before the try block,
        /// so an empty selection or a connection failure is not caught by the message box below.
        /// </summary>
        private void allowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int status = 1;
            int path_count = 0;
            string path;
            path = logView.SelectedItems[0].SubItems[1].Text;
            SetConnection();
            sql_con.Open();
            {
                try
                {
                    if (File.Exists(path) == true)
                    {
                        // FileShare.Read lets the file be hashed while other processes hold it
                        // open for reading. The stream is closed right after hashing, before any
                        // database work.
                        FileStream filestream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                        byte[] Hash = md5.ComputeHash(filestream);
                        filestream.Close();
                        StringBuilder sb = new StringBuilder();

                        // Each of the 16 MD5 bytes becomes two lowercase hex digits, giving a
                        // 32-character key. For example, byte 0x0A becomes "0a" and 0xFF becomes
                        // "ff".
                        for (int i = 0; i < Hash.Length; i++)
                        {
                            sb.Append(Hash[i].ToString("x2"));

                        }

                        sql_cmd = sql_con.CreateCommand();
                        SQLiteParameter PathParam = new SQLiteParameter();
                        PathParam = sql_cmd.CreateParameter();
                        // Counts rows matching both path and hash. Only the path is bound as a
                        // parameter; the hash text is placed into the SQL directly.
                        sql_cmd.CommandText = "Select COUNT(*) from ScanList Where Path = ? AND Hash ='" + sb.ToString() + "' ";
                        PathParam.Value = path;
                        sql_cmd.Parameters.Add(PathParam);
                        sqlite_datareader = sql_cmd.ExecuteReader();
                        if (sqlite_datareader.Read())
                        {
                            // The count column is read under its expression name "COUNT(*)".
                            path_count = int.Parse(sqlite_datareader["COUNT(*)"].ToString());
                        }
                        sqlite_datareader.Close();

                        // Because the count needs both path and hash to match, a path already
                        // listed with an older hash gets a second row instead of an update.
                        // ProtectedBit starts at 0.
                        if (path_count == 0)
                        {
                            sql_cmd = sql_con.CreateCommand();
                            sql_cmd.CommandText = "Insert into ScanList (Path,Hash,ProtectedBit,Status) Values (?,'" + sb + "','" + 0.ToString() + "','" + status.ToString() + "')";
                            SQLiteParameter filePath = new SQLiteParameter();
                            filePath = sql_cmd.CreateParameter();
                            filePath.Value = path;
                            sql_cmd.Parameters.Add(filePath);
                            sql_cmd.ExecuteNonQuery();
                            this.toolStripStatusLabel2.Text = "'" + path + "' files are added into the list.";

                        }
                        else
                        {
                            sql_cmd = sql_con.CreateCommand();
                            // The update filters on Hash only, so every row with this content hash
                            // gets Status 1 and the new timestamp, whatever its path. The pattern
                            // leaves the time fields unpadded, for example 9:5:3 rather than
                            // 09:05:03, and "/" follows the current culture's date separator.
                            sql_cmd.CommandText = "update ScanList set Status ='" + status.ToString() + "',TimeStamp = '" + DateTime.Now.ToString("dd/MM/yyyy H:m:s") + "' where Hash ='" + sb + "'";
                            sql_cmd.ExecuteNonQuery();
                            this.toolStripStatusLabel2.Text = "'" + path + "' is updated.";
                        }

                    }
                    else
                    {
                        // A missing file only shows a message; the database is left unchanged.
                        MessageBox.Show(path + " does not exist.", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }

                catch (Exception ex)
                {
                    MessageBox.Show("Exception : " + ex.Message, "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            // Reached after a caught exception as well, because the catch block does not return.
            sql_con.Close();
        }

        //----------Updater finding functions------------
        private void logAnalysis()
        {

            // Collects every blocked .exe entry in logTable and runs findParentPid on each one,
            // passing the app name as both startApp and appName. The log connection must already
            // be open, because this method does not open it.
            int i = 0;
            List<ListViewItem> tempList = new List<ListViewItem>();
            List<String[]> tempLogTable = new List<String[]>();
            // One array is reused for every row. The ListViewItem constructor builds its subitems
            // from the array's current strings, so later rows do not change earlier items.
            String[] appNameRow = new String[5];

            try
            {


                sqlite_cmd_log = sqlite_con_log.CreateCommand();
                sqlite_cmd_log.CommandText = "SELECT * FROM logTable WHERE actionTaken = 'Blocked_Unknown' AND appName LIKE '%.exe'";
                sqlite_DR_log = sqlite_cmd_log.ExecuteReader();
                // All rows are read and the reader closed before the loop starts, because
                // findParentPid issues its own queries through the same shared reader field.
                while (sqlite_DR_log.Read())
                {
                    appNameRow[0] = sqlite_DR_log["appName"].ToString();
                    appNameRow[1] = sqlite_DR_log["Pid"].ToString();
                    appNameRow[2] = sqlite_DR_log["ParentPath"].ToString();
                    appNameRow[3] = sqlite_DR_log["ParentPid"].ToString();
                    appNameRow[4] = sqlite_DR_log["TimeInSec"].ToString();
                    ListViewItem items = new ListViewItem(appNameRow);
                    tempList.Add(items);

                }
                sqlite_DR_log.Close();


                // Subitem order is 0 appName, 1 Pid, 2 ParentPath, 3 ParentPid, 4 TimeInSec.
                while (i < tempList.Count)
                {

                    findParentPid(tempList[i].SubItems[0].Text, tempList[i].SubItems[0].Text, tempList[i].SubItems[1].Text, tempList[i].SubItems[2].Text, tempList[i].SubItems[3].Text, tempList[i].SubItems[4].Text);
                    i++;

                }

            }
            catch (Exception e)
            {
                // An exception from any entry ends the whole loop, so the remaining entries are
                // not processed.
                MessageBox.Show(e.Message);
            }


        }

        /// <summary>
        /// Checks whether Analysis shows startApp launched by the process pPath/pPid at or before
        /// startTime. On a match, it looks up appName's FoundIn: "Allowed_SL" records pPath in
        /// Updaterlist. Otherwise, if the parent has Analysis history of its own, it records the
        /// top of its chain from checkForTempFile, or else pPath itself. It returns true whenever
        /// it inserts. On no match it climbs one level through recursiveSearch and returns false.
        /// Updaterlist.Path is UNIQUE, so inserting a duplicate throws to the caller.
        /// </summary>
        private bool findParentPid(string startApp, string appName, string Pid, string pPath, string pPid, string startTime)
        {
            // Starting at -1 means a count query that returns no row counts as no match.
            int counter = -1;
            List<ListViewItem> tempList = new List<ListViewItem>();
            String[] logRow = new String[4];
            string ppath_help = "";
            string foundIn = "";
            sqlite_cmd_log = sqlite_con_log.CreateCommand();


            // Path comparisons are case-insensitive through UPPER. startTime goes through
            // Convert.ToUInt64, so text that is not a non-negative integer throws before the query
            // runs.
            sqlite_cmd_log.CommandText = "SELECT COUNT(*) FROM Analysis WHERE UPPER(Path) =UPPER(@startApp) AND UPPER(ParentPath) =UPPER(@pPath) AND ParentPid =@pPid AND TimeInSec <= '" + Convert.ToUInt64(startTime) + "'";
            sqlite_cmd_log.Parameters.AddWithValue("@startApp", startApp);
            sqlite_cmd_log.Parameters.AddWithValue("@pPath", pPath);
            sqlite_cmd_log.Parameters.AddWithValue("@pPid", pPid);

            sqlite_DR_log = sqlite_cmd_log.ExecuteReader();

            if (sqlite_DR_log.Read())
            {
                counter = int.Parse(sqlite_DR_log["COUNT(*)"].ToString());
            }
            sqlite_DR_log.Close();
            if (counter > 0)
            {

                sqlite_cmd_log = sqlite_con_log.CreateCommand();
                // Only the first matching logtable row's FoundIn is used. If there is no row,
                // foundIn stays "" and the else branch runs.
                sqlite_cmd_log.CommandText = "SELECT FoundIn FROM logtable WHERE appName = @appName";
                sqlite_cmd_log.Parameters.AddWithValue("@appName", appName);
                sqlite_DR_log = sqlite_cmd_log.ExecuteReader();
                if (sqlite_DR_log.Read())
                {
                    foundIn = sqlite_DR_log["FoundIn"].ToString();
                }
                sqlite_DR_log.Close();

                if (foundIn == "Allowed_SL")
                {
                    sqlite_cmd_log = sqlite_con_log.CreateCommand();
                    sqlite_cmd_log.CommandText = "INSERT INTO Updaterlist (Path) VALUES (@path)";
                    sqlite_cmd_log.Parameters.AddWithValue("@path", pPath);
                    sqlite_cmd_log.ExecuteNonQuery();
                    return true;
                }
                else
                {

                    sqlite_cmd_log = sqlite_con_log.CreateCommand();
                    // Checks whether the parent itself appears in Analysis at or before startTime,
                    // which decides whether its chain is walked further up.
                    sqlite_cmd_log.CommandText = "SELECT COUNT(*) FROM Analysis WHERE UPPER(Path) = UPPER(@pPath) AND TimeInSec <= '" + Convert.ToUInt64(startTime) + "'";
                    sqlite_cmd_log.Parameters.AddWithValue("@pPath", pPath);
                    sqlite_DR_log = sqlite_cmd_log.ExecuteReader();
                    if (sqlite_DR_log.Read())
                    {
                        counter = int.Parse(sqlite_DR_log["COUNT(*)"].ToString());
                    }
                    sqlite_DR_log.Close();
                    if (counter > 0)
                    {
                        // checkForTempFile climbs the parent chain from pPath/pPid and returns the
                        // highest path it reaches, and that path is the one inserted.
                        ppath_help = checkForTempFile(pPath, pPid, startTime);
                        sqlite_cmd_log = sqlite_con_log.CreateCommand();
                        sqlite_cmd_log.CommandText = "INSERT INTO Updaterlist (Path) VALUES (@path)";
                        sqlite_cmd_log.Parameters.AddWithValue("@path", ppath_help);
                        sqlite_cmd_log.ExecuteNonQuery();



                    }
                    else
                    {
                        sqlite_cmd_log = sqlite_con_log.CreateCommand();
                        sqlite_cmd_log.CommandText = "INSERT INTO Updaterlist (Path) VALUES (@path)";
                        sqlite_cmd_log.Parameters.AddWithValue("@path", pPath);
                        sqlite_cmd_log.ExecuteNonQuery();
                    }
                    return true;
                }

            }
            else
            {
                // No matching launch was found, so the search moves to the parent's own logTable
                // record with the same startApp.
                recursiveSearch(startApp, Pid, pPath, pPid, startTime);

                return false;

            }

        }


        /// <summary>
        /// Follows a process up its ancestors. It finds the logTable row for Path/Pid at or before
        /// sTime; if there is none, it sets pNotFound and returns Path unchanged. Otherwise it
        /// stores the row's ParentPath in updPath. If that parent has Analysis history up to the
        /// row's own time, it recurses on the parent; if not, it returns the parent path. Worked
        /// example: X.exe/40 is logged at 850 with parent Y.exe/30, and Y.exe appears in Analysis
        /// by 850. The method recurses with ("Y.exe", "30", "850"). Y's row names parent Z.exe,
        /// which has no Analysis history by Y's time, so the result is "Z.exe".
        /// </summary>
        private string checkForTempFile(string Path, string Pid, string sTime)
        {

            int counter = -1;
            string ppath = "";
            string parent_pid = "";
            string ppath_time = "";
            sqlite_cmd_log = sqlite_con_log.CreateCommand();
            sqlite_cmd_log.CommandText = "SELECT * FROM logTable WHERE UPPER(appName) =UPPER(@path) AND Pid =@pid AND TimeInSec <= '" + Convert.ToUInt64(sTime) + "' ";
            sqlite_cmd_log.Parameters.AddWithValue("@path", Path);
            sqlite_cmd_log.Parameters.AddWithValue("@pid", Pid);
            sqlite_DR_log = sqlite_cmd_log.ExecuteReader();



            // Only the first matching row is used, even if several logged runs share this name and
            // pid.
            if (sqlite_DR_log.Read())
            {


                ppath = sqlite_DR_log["ParentPath"].ToString();
                updPath = ppath;
                parent_pid = sqlite_DR_log["ParentPid"].ToString();
                ppath_time = sqlite_DR_log["TimeInSec"].ToString();
            }
            else
            {
                sqlite_DR_log.Close();
                pNotFound = true;
                return Path;
            }
            sqlite_DR_log.Close();

            sqlite_cmd_log = sqlite_con_log.CreateCommand();
            sqlite_cmd_log.CommandText = "SELECT COUNT(*) FROM Analysis WHERE UPPER(Path) = UPPER(@ppath) AND TimeInSec <= '" + Convert.ToUInt64(ppath_time) + "'";
            sqlite_cmd_log.Parameters.AddWithValue("@ppath", ppath);
            sqlite_DR_log = sqlite_cmd_log.ExecuteReader();
            if (sqlite_DR_log.Read())
            {
                counter = int.Parse(sqlite_DR_log["COUNT(*)"].ToString());
            }
            sqlite_DR_log.Close();
            if (counter > 0)
            {
                // Each recursive step passes the time of the row just found, which is at most
                // sTime, so the time bound never grows as the chain is climbed.
                ppath = checkForTempFile(ppath, parent_pid, ppath_time);
                return ppath;
            }
            else
            {
                pNotFound = true;
                return updPath;
            }
        }

        /// <summary>
        /// Loads the logTable record of the parent pPath/pPid at or before sTime. It then calls
        /// findParentPid again with the same startApp, the parent as the current app, the
        /// grandparent as the new parent, and the parent's logged time. findParentPid and this
        /// method keep calling each other until Analysis matches or no logTable record is found. In
        /// the second case this method returns false.
        /// </summary>
        private bool recursiveSearch(string startApp, string Pid, string pPath, string pPid, string sTime)
        {
            bool queryResult = false;
            string appName = " ", Path = " ", ppath = " ", ppath_pid = " ";
            string appNameTime = "";
            sqlite_cmd_log = sqlite_con_log.CreateCommand();
            sqlite_cmd_log.CommandText = "SELECT * FROM logTable WHERE UPPER(appName) =UPPER(@pPath) AND Pid =@pPid AND TimeInSec <='" + Convert.ToUInt64(sTime) + "'  ";
            sqlite_cmd_log.Parameters.AddWithValue("@pPath", pPath);
            sqlite_cmd_log.Parameters.AddWithValue("@pPid", pPid);

            sqlite_DR_log = sqlite_cmd_log.ExecuteReader();
            if (sqlite_DR_log.Read())
            {
                appName = sqlite_DR_log["appName"].ToString();
                ppath = sqlite_DR_log["ParentPath"].ToString();
                ppath_pid = sqlite_DR_log["ParentPid"].ToString();
                appNameTime = sqlite_DR_log["TimeInSec"].ToString();
                queryResult = true;

            }
            else
            {
                sqlite_DR_log.Close();
                return false;
            }
            sqlite_DR_log.Close();


            // Always true here, because the case with no row has already returned.
            if (queryResult == true)
            {

                findParentPid(startApp, appName, Path, ppath, ppath_pid, appNameTime);

            }
            return true;
        }




        /// <summary>
        /// Empties Updaterlist, opening and closing the log connection itself. It therefore expects
        /// that connection to be closed when it is called. Among these methods only
        /// chkForUpdate_Click creates Updaterlist, so before that runs the DELETE fails and only
        /// the message box appears.
        /// </summary>
        private void linkLabel5_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                sqlite_con_log.Open();
                sqlite_cmd_log = sqlite_con_log.CreateCommand();
                sqlite_cmd_log.CommandText = "DELETE FROM Updaterlist";
                sqlite_cmd_log.ExecuteNonQuery();
                sqlite_con_log.Close();

            }
            catch (Exception ev)
            {
                MessageBox.Show(ev.Message);

            }
        }

        /// <summary>
        /// Runs the updater search and prints the findings in richTextBox1. For each unprocessed
        /// blocked .exe, it reads the entry's Analysis records up to its logged time. For each
        /// parent named there, it prints either ScanList paths sharing that parent's hash or the
        /// parent's name and FoundIn source. It then checks the entry's own logged parent against
        /// ScanList and adds every Analysis path launched by that parent to Updaterlist. noPFound
        /// turns false as soon as any ScanList match is printed.
        /// </summary>
        private void chkForUpdate_Click(object sender, EventArgs e)
        {
            int i = 0;
            List<ListViewItem> tempList = new List<ListViewItem>();
            string[] logRow = new String[6];
            List<ListViewItem> tempList2 = new List<ListViewItem>();
            string[] analysisRow = new string[2];
            bool noPFound = true;
            string pLogAppName = "", pLogHash = "", pLogForeign = "", pLogPpid = "", fileType = "";



            // Both connections are opened before the try block, so they must be closed on entry.
            // Every exit path of this handler closes them again.
            sqlite_con_log.Open();
            sql_con.Open();
            richTextBox1.Clear();
            sqlite_cmd_log = sqlite_con_log.CreateCommand();
            // The UNIQUE constraint makes a repeated path fail on insert. The empty catch around
            // the insert further down turns that into "store each path once".
            sqlite_cmd_log.CommandText = "CREATE TABLE IF NOT EXISTS Updaterlist( Path TEXT UNIQUE )";
            sqlite_cmd_log.ExecuteNonQuery();
            sqlite_cmd_log.CommandText = "DELETE FROM Updaterlist";
            sqlite_cmd_log.ExecuteNonQuery();






            try
            {
                sqlite_cmd_log = sqlite_con_log.CreateCommand();
                // Unlike logAnalysis, only rows with State '0' are taken.
                sqlite_cmd_log.CommandText = "SELECT * FROM logTable WHERE actionTaken = 'Blocked_Unknown' AND appName LIKE '%.exe' AND State = '0'";
                sqlite_DR_log = sqlite_cmd_log.ExecuteReader();
                while (sqlite_DR_log.Read())
                {
                    logRow[0] = sqlite_DR_log["appName"].ToString();
                    logRow[1] = sqlite_DR_log["Pid"].ToString();
                    logRow[2] = sqlite_DR_log["ParentPath"].ToString();
                    logRow[3] = sqlite_DR_log["ParentPid"].ToString();
                    logRow[4] = sqlite_DR_log["TimeInSec"].ToString();
                    logRow[5] = sqlite_DR_log["FoundIn"].ToString();
                    ListViewItem items = new ListViewItem(logRow);
                    tempList.Add(items);

                }
                sqlite_DR_log.Close();


                while (i < tempList.Count)
                {

                    // Cleared for each blocked entry, so the inner loop sees only the current
                    // entry's parent records.
                    if (tempList2.Count > 0)
                    {
                        tempList2.Clear();
                    }
                    sqlite_cmd_log = sqlite_con_log.CreateCommand();
                    // TimeInSec is converted with Convert.ToUInt64. A non-numeric time in any
                    // entry throws into the outer catch, which stops the whole search.
                    sqlite_cmd_log.CommandText = "SELECT * FROM Analysis WHERE UPPER(Path) =UPPER(@path) AND TimeInSec <= " + Convert.ToUInt64(tempList[i].SubItems[4].Text) + "";
                    sqlite_cmd_log.Parameters.AddWithValue("@path", tempList[i].SubItems[0].Text);
                    sqlite_DR_log = sqlite_cmd_log.ExecuteReader();
                    while (sqlite_DR_log.Read())
                    {

                        analysisRow[0] = sqlite_DR_log["ParentPath"].ToString();
                        analysisRow[1] = sqlite_DR_log["ParentPid"].ToString();
                        ListViewItem items2 = new ListViewItem(analysisRow);
                        tempList2.Add(items2);

                    }
                    sqlite_DR_log.Close();

                    for (int j = 0; j < tempList2.Count; j++)
                    {


                        sqlite_cmd_log = sqlite_con_log.CreateCommand();
                        sqlite_cmd_log.CommandText = "SELECT * FROM logTable WHERE UPPER(appName) =UPPER(@appName) AND Pid = @pid";
                        sqlite_cmd_log.Parameters.AddWithValue("@appName", tempList2[j].SubItems[0].Text);
                        sqlite_cmd_log.Parameters.AddWithValue("@pid", tempList2[j].SubItems[1].Text);
                        sqlite_DR_log = sqlite_cmd_log.ExecuteReader();

                        // If the parent has no logTable row, continue skips the ScanList checks
                        // and the Updaterlist step for this parent record.
                        if (sqlite_DR_log.Read())
                        {
                            pLogHash = sqlite_DR_log["Hash"].ToString();
                            pLogAppName = sqlite_DR_log["appName"].ToString();
                            pLogForeign = sqlite_DR_log["FoundIn"].ToString();
                            sqlite_DR_log.Close();
                        }
                        else
                        {
                            sqlite_DR_log.Close();
                            continue;
                        }

                        sql_cmd = sql_con.CreateCommand();
                        sql_cmd.CommandText = "SELECT * FROM ScanList WHERE Hash = @hash ";
                        sql_cmd.Parameters.AddWithValue("@hash", pLogHash);
                        sqlite_datareader = sql_cmd.ExecuteReader();

                        // HasRows decides the output: matching ScanList paths, or else the
                        // parent's own name and the table it was found in.
                        if (sqlite_datareader.HasRows)
                        {
                            while (sqlite_datareader.Read())
                            {
                                richTextBox1.AppendText(sqlite_datareader["Path"].ToString() + " --- From ScanList\n");
                                richTextBox1.SelectionBackColor = Color.AliceBlue;
                                richTextBox1.AppendText("\n ");

                            }
                            noPFound = false;
                        }
                        else
                        {
                            richTextBox1.AppendText(pLogAppName + " --- From " + pLogForeign + " \n");
                            richTextBox1.SelectionBackColor = Color.AliceBlue;
                            richTextBox1.AppendText("\n ");
                        }


                        sqlite_datareader.Close();

                        // Switches to the blocked entry's own ParentPath and ParentPid. These do
                        // not depend on j, so the steps below produce the same lookup on every
                        // pass of the inner loop.
                        pLogAppName = tempList[i].SubItems[2].Text;
                        pLogPpid = tempList[i].SubItems[3].Text;
                        pLogHash = null;
                        sqlite_cmd_log = sqlite_con_log.CreateCommand();
                        sqlite_cmd_log.CommandText = "SELECT * FROM logTable WHERE UPPER(appName) =UPPER(@appName) AND Pid = @pid";
                        sqlite_cmd_log.Parameters.AddWithValue("@appName", pLogAppName);
                        sqlite_cmd_log.Parameters.AddWithValue("@pid", pLogPpid);
                        sqlite_DR_log = sqlite_cmd_log.ExecuteReader();

                        if (sqlite_DR_log.Read())
                        {
                            pLogHash = sqlite_DR_log["Hash"].ToString();
                            sqlite_DR_log.Close();
                        }
                        else
                        {
                            sqlite_DR_log.Close();
                            continue;
                        }

                        sql_cmd = sql_con.CreateCommand();
                        sql_cmd.CommandText = "SELECT * FROM ScanList WHERE Hash = @hash ";
                        sql_cmd.Parameters.AddWithValue("@hash", pLogHash);
                        sqlite_datareader = sql_cmd.ExecuteReader();

                        // The header is printed whenever the parent's log row exists, even if no
                        // ScanList match follows it.
                        richTextBox1.AppendText("\n-------------Potential Updater  process log analysis(logTable)---------------------- \n");

                        if (sqlite_datareader.HasRows)
                        {
                            while (sqlite_datareader.Read())
                            {
                                richTextBox1.AppendText(sqlite_datareader["Path"].ToString() + "--- From logTable\n");
                                richTextBox1.SelectionBackColor = Color.AliceBlue;
                                richTextBox1.AppendText("\n ");

                            }
                            noPFound = false;






                        }

                        sqlite_datareader.Close();

                        sqlite_cmd_log = sqlite_con_log.CreateCommand();
                        // This comparison is exact and case-sensitive, unlike the UPPER
                        // comparisons used elsewhere in the search.
                        sqlite_cmd_log.CommandText = "SELECT * FROM Analysis WHERE ParentPath = @parentPath ";
                        sqlite_cmd_log.Parameters.AddWithValue("@parentPath", pLogAppName);
                        sqlite_DR_log = sqlite_cmd_log.ExecuteReader();

                        while (sqlite_DR_log.Read())
                        {
                            try
                            {
                                // Reuses sql_cmd on the log connection to insert each child path.
                                // UNIQUE violations are swallowed, so duplicates are skipped
                                // silently.
                                sql_cmd = sqlite_con_log.CreateCommand();
                                sql_cmd.CommandText = "INSERT INTO Updaterlist VALUES (@path)";
                                sql_cmd.Parameters.AddWithValue("@path", sqlite_DR_log["Path"].ToString());
                                sql_cmd.ExecuteNonQuery();
                            }
                            catch (Exception e2)
                            {
                            }




                        }
                        sqlite_DR_log.Close();

                    }
                    i++;
                }



            }
            catch (Exception ex)
            {
                // Any failure shows this message together with the exception text. It closes both
                // connections and returns without printing a summary.
                MessageBox.Show("This feature is not available for Windows XP!\n"+ex.Message);
                sql_con.Close();
                sqlite_con_log.Close();
                return;
            }

            // noPFound stays true only if no ScanList lookup returned rows during the whole
            // search.
            if (noPFound == true)
            {
                richTextBox1.AppendText("No file(s) found that can be recomended as Potential Updater!\n ");
            }
            else
            {
                richTextBox1.AppendText("---------------Sucessfully Completed----------------\n ");
            }

            
            sql_con.Close();

            sqlite_con_log.Close();




        }



        /// <summary>
        /// This and the three link handlers below work as a panel switcher: each shows its own
        /// group box, hides the other three, and colors its link red and the others blue. OS major
        /// version 5 (XP/Server 2003) disables bt_conf, and it stays disabled after leaving the
        /// panel.
        /// </summary>
        private void lbl_JavaSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {


            gb_JavaSettings.Visible = true;
            gb_JavaSettings.Enabled = true;
            gb_PwdChange.Visible = false;
            gb_CheckUpdaters.Visible = false;
            CM_groupbox.Visible = false;

            lbl_JavaSettings.LinkColor = Color.Red;
            lbl_PwdChange.LinkColor = Color.Blue;
            lbl_CheckUpdaters.LinkColor = Color.Blue;
            cm_linkLabel.LinkColor = Color.Blue;
            if (Environment.OSVersion.Version.Major < 6)
            {
                bt_conf.Enabled = false;
                MessageBox.Show("This option is not available for Windows XP/Server 2003 OS");

            }

        }

        private void lbl_PwdChange_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            gb_PwdChange.Visible = true;
            gb_JavaSettings.Visible = false;
            gb_CheckUpdaters.Visible = false;
            CM_groupbox.Visible = false;

            lbl_JavaSettings.LinkColor = Color.Blue;
            lbl_PwdChange.LinkColor = Color.Red;
            lbl_CheckUpdaters.LinkColor = Color.Blue;
            cm_linkLabel.LinkColor = Color.Blue;
        }

        private void lbl_CheckUpdaters_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            gb_CheckUpdaters.Visible = true;
            gb_JavaSettings.Visible = false;
            gb_PwdChange.Visible = false;
            CM_groupbox.Visible = false;

            lbl_JavaSettings.LinkColor = Color.Blue;
            lbl_PwdChange.LinkColor = Color.Blue;
            lbl_CheckUpdaters.LinkColor = Color.Red;
            cm_linkLabel.LinkColor = Color.Blue;
            // On major version 5, the text box is reset to a read-only notice and chkForUpdate is
            // disabled, so the updater search cannot start there.
            if (Environment.OSVersion.Version.Major < 6)
            {
                this.richTextBox1.Enabled = false;
                this.richTextBox1.Location = new System.Drawing.Point(10, 26);
                this.richTextBox1.Name = "richTextBox1";
                this.richTextBox1.ReadOnly = true;
                this.richTextBox1.Size = new System.Drawing.Size(349, 146);
                this.richTextBox1.TabIndex = 3;
                this.richTextBox1.Text = "This Option is not Available for Windows XP/Server 2003 OS";
                this.chkForUpdate.Enabled = false;
            }

        }

        /// <summary>
        /// Shows a short description message for the updater panel.
        /// </summary>
        private void btn_CheckUpadters_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Checks potential updaters", "AppSamvid");
        }

        /// <summary>
        /// Shows a short description message for the Java settings panel.
        /// </summary>
        private void btn_JavaInfo_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Java Settings", "AppSamvid");
        }

        private void gB_scan_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Index 0 counts as "no scan chosen" and disables bt_scanStart. Any other index, including
        /// -1 when the selection is cleared, enables it.
        /// </summary>
        private void comboBox_scan_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_scan.SelectedIndex != 0)
            {
                bt_scanStart.Enabled = true;
            }
            else
                bt_scanStart.Enabled = false;
        }

        //------------End of Updater finding functions-------------

        //-----------Context Menu Settings-------------
        public bool DeleteRegKeyTree()
        {


            // Removes the context-menu verb key named fileExt_String from the shell keys of
            // exefile, jarfile, .war and .class under HKEY_LOCAL_MACHINE. A missing shell key is
            // skipped because OpenSubKey returns null. DeleteSubKeyTree with false does not throw
            // when the verb is absent. Any exception, such as lacking write access to the machine
            // hive, returns false.
            string Path = @"SOFTWARE\Classes\exefile\shell\";
            string Path1 = @"SOFTWARE\Classes\jarfile\shell\";
            string Path2 = @"SOFTWARE\Classes\.war\shell\";
            string Path3 = @"SOFTWARE\Classes\.class\shell\";
            string fileExt_String = "AppSamvid_CM";
            try
            {
                RegistryKey single = Microsoft.Win32.Registry.LocalMachine;



                // The true argument opens the key for writing, which deletion requires.
                RegistryKey reg_Path = single.OpenSubKey(Path, true);
                if (reg_Path != null)
                    reg_Path.DeleteSubKeyTree(fileExt_String, false);
                RegistryKey reg_Path1 = single.OpenSubKey(Path1, true);
                if (reg_Path1 != null)
                    reg_Path1.DeleteSubKeyTree(fileExt_String, false);

                RegistryKey reg_Path2 = single.OpenSubKey(Path2, true);
                if (reg_Path2 != null)
                    reg_Path2.DeleteSubKeyTree(fileExt_String, false);

                RegistryKey reg_Path3 = single.OpenSubKey(Path3, true);
                if (reg_Path3 != null)
                    reg_Path3.DeleteSubKeyTree(fileExt_String, false);





            }
            catch (Exception e)
            {
                return false;
            }

            return true;


        }


        /// <summary>
        /// Registers a context-menu verb under
        /// HKEY_LOCAL_MACHINE\SOFTWARE\Classes\&lt;fileExt&gt;\shell. It sets display text,
        /// AppliesTo "files" and an icon, plus a command subkey that runs Whitelist.exe from the
        /// install folder on the clicked file. The install folder comes from AppcBinPath, read from
        /// the application's key in the native registry view or else under Wow6432Node. If neither
        /// key exists, it shows a message and returns false.
        /// </summary>
        public bool CreateRegKeyTree(string fileExt)
        {
            string Path = @"SOFTWARE\Classes\" + fileExt + @"\shell\AppSamvid_CM";
            string Path1 = @"SOFTWARE\Classes\" + fileExt + @"\shell\AppSamvid_CM\command";


            try
            {

                string args;
                RegistryKey single = Registry.LocalMachine;
                RegistryKey keyValueInt;
                keyValueInt = single.OpenSubKey(@"SOFTWARE\SELLAZA Hyderabad\AppSamvid");

                if (keyValueInt == null)
                {
                    keyValueInt = single.OpenSubKey(@"SOFTWARE\Wow6432Node\SELLAZA Hyderabad\AppSamvid");
                }

                if (keyValueInt == null)
                {
                    MessageBox.Show("Reading the registries failed. Please contact Administrator.", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                
                // The value is used as a prefix with no separator added, so it has to end with a
                // backslash. For example, "D:\bin\" yields "D:\bin\Whitelist.exe". A missing value
                // gives null, which concatenation treats as empty.
                args = (string)keyValueInt.GetValue("AppcBinPath");

                RegistryKey single1 = single.CreateSubKey(Path);
                if (single1 != null) 
                {
                    single1.SetValue("", "Add to Whitelist");
                    single1.SetValue("AppliesTo", "files");
                    single1.SetValue("icon", args + @"appsamvid.ico");

                    RegistryKey single11 = single.CreateSubKey(Path1);
                    if (single11 != null)
                    {
                        // Both the program path and %L, the clicked file's long path, are quoted,
                        // so paths containing spaces are passed as one argument each.
                        single11.SetValue("", "\"" + args + @"Whitelist.exe" + "\" " + "\"%L\"");
                    }
                }


            }
            catch (Exception e)
            {
                // Each failed call shows its own box, so enabling can show up to four messages.
                MessageBox.Show("Exception : " + e.Message, "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Applies the selected radio button. Disable removes the verb from all four file classes;
        /// Enable registers it on each. The status text is set whatever DeleteRegKeyTree or
        /// CreateRegKeyTree return.
        /// </summary>
        private void cm_savebutton_Click(object sender, EventArgs e)
        {
            if (cm_disableRB.Checked)
            {
                DeleteRegKeyTree();
                this.toolStripStatusLabel2.Text = "AppSamvid Context Menu Option Disabled.";
            }

            else if (cm_EnableRB.Checked)
            {
                string fileExt_String, fileExt_String1, fileExt_String2, fileExt_String3;
                fileExt_String = "exefile";
                fileExt_String1 = "jarfile";
                fileExt_String2 = ".war";
                fileExt_String3 = ".class";
                // exefile and jarfile are class keys, while .war and .class are extension keys
                // used directly. These are the same four keys DeleteRegKeyTree clears.
                CreateRegKeyTree(fileExt_String);

                CreateRegKeyTree(fileExt_String1);
                CreateRegKeyTree(fileExt_String2);
                CreateRegKeyTree(fileExt_String3);
                this.toolStripStatusLabel2.Text = "AppSamvid Context Menu Option Enabled.";


            }
            else
            {
                MessageBox.Show("No Option Selected,Please Select an Option", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        /// <summary>
        /// Shows the context-menu panel and marks its link red, following the same pattern as the
        /// other panel links.
        /// </summary>
        private void cm_linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CM_groupbox.Visible = true;
            gb_CheckUpdaters.Visible = false;
            gb_PwdChange.Visible = false;
            gb_JavaSettings.Visible = false;
            cm_linkLabel.LinkColor = Color.Red;
            lbl_JavaSettings.LinkColor = Color.Blue;
            lbl_PwdChange.LinkColor = Color.Blue;
            lbl_CheckUpdaters.LinkColor = Color.Blue;
        }

    }

}
