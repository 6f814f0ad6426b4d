/*
 * Handles the main form's actions on scanned applications and settings. These cover marking one
 * selected application's hash as trusted or not in the ScanList table, sorting and searching list
 * views, changing the administrator password kept as a salted hash in the registry, reading
 * installed Java versions, and starting or stopping a service. Folder scanning walks a directory
 * tree, hashes candidate executables with MD5 and records them in a temporary SQLite database
 * through sqlite_con_temp. updateScanList then merges those rows into the main database reached
 * through SetConnection and sql_con, and empties the temporary table. The handlers share appOpr,
 * which blocks list edits while it equals 1; lvwColumnSorter, used by both column-click handlers;
 * and lastItm, the one-based position of the last search hit, which strSearch and
 * tb_search_TextChanged keep in step.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.ServiceProcess;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AppcGui_new_
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// Saves the whole scanListView through saveList, then reruns the click handler of
        /// whichever of radioButton11 or radioButton12 is checked, passing on the same sender and
        /// arguments. If neither is checked, no handler runs but the status label still reports
        /// completion.
        /// </summary>
        private void btAllowAll_Click(object to, EventArgs ev)
        {
            // The message ties appOpr == 1 to a scan in progress; the save is refused until the
            // flag changes.
            if (appOpr == 1)
            {
                MessageBox.Show("Either Initial System Scan or Folder Scan is in progress.", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // On a false result from saveList the method stops here, so neither radio handler runs
            // and the status label is left unchanged.
            if (!saveList(scanListView))
            {
                MessageBox.Show("Allow all operation failed", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (radioButton11.Checked)
                radioButton11_Click(to, ev);
            else if (radioButton12.Checked)
                radioButton12_Click(to, ev);
            toolStripStatusLabel2.Text = "Allow all Operation completed";
        }

        /// <summary>
        /// Sets TrustedUpdt to '1' in ScanList for the selected row's hash and shows "Yes" in that
        /// row. It acts only when exactly one row is selected; with zero or several rows it only
        /// writes a status message.
        /// </summary>
        private void bt_trusted_Click(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection c = scanListView.SelectedItems;
            if (appOpr == 1)
            {
                MessageBox.Show("Trusted Application : Please try after completion of scanning", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (scanListView.SelectedItems.Count == 0)
            {
                toolStripStatusLabel2.Text = "Trusted operation : Row(s) is not selected";
            }
            else if (scanListView.SelectedItems.Count == 1)
            {
                Cursor.Current = Cursors.WaitCursor;
                // SetConnection prepares sql_con, which is opened here and closed after the loop.
                // Both calls sit outside the try, so a failure to open propagates out of the
                // handler.
                SetConnection();
                sql_con.Open();
                foreach (ListViewItem itm in c)
                {
                    try
                    {
                        sql_cmd = sql_con.CreateCommand();
                        // The hash bound to the ? placeholder comes from column 2 of the list
                        // item. The WHERE clause matches on Hash alone, so every ScanList row with
                        // that hash is marked, whatever its path.
                        sql_cmd.CommandText = "update ScanList set TrustedUpdt ='" + 1.ToString() + "' where Hash = ?";
                        SQLiteParameter pm = sql_cmd.CreateParameter();
                        pm.Value = itm.SubItems[2].Text;
                        sql_cmd.Parameters.Add(pm);
                        sql_cmd.ExecuteNonQuery();
                        // Changed only after ExecuteNonQuery returns, so a failed update shows its
                        // message and leaves the displayed value as it was.
                        itm.SubItems[3].Text = "Yes";
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Exception : " + ex.Message, "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                toolStripStatusLabel2.Text = "Trusted operation completed";
                sql_con.Close();
                Cursor.Current = Cursors.Default;
            }
            else
                toolStripStatusLabel2.Text = "You have selected more than one application, so Trusted Opetaion couldn't be completed ";
        }

        /// <summary>
        /// Mirrors bt_trusted_Click. With exactly one row selected, it writes '0' to TrustedUpdt
        /// for every ScanList row sharing that hash and shows "No" in column 3 of the item.
        /// </summary>
        private void bt_nottrusted_Click(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection o = scanListView.SelectedItems;
            if (appOpr == 1)
            {
                MessageBox.Show("Not Trusted Application : Please try after completion of scanning", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (scanListView.SelectedItems.Count == 0)
            {
                toolStripStatusLabel2.Text = "Not Trusted operation : Row(s) is not selected";
            }
            else if (scanListView.SelectedItems.Count == 1)
            {
                Cursor.Current = Cursors.WaitCursor;
                SetConnection();
                sql_con.Open();
                foreach (ListViewItem itm in o)
                {
                    try
                    {
                        sql_cmd = sql_con.CreateCommand();
                        // The flag is written as the text '0'; the hash from column 2 is bound as
                        // a parameter.
                        sql_cmd.CommandText = "update ScanList set TrustedUpdt ='" + 0.ToString() + "' where Hash = ?";
                        SQLiteParameter pm = sql_cmd.CreateParameter();
                        pm.Value = itm.SubItems[2].Text;
                        sql_cmd.Parameters.Add(pm);
                        sql_cmd.ExecuteNonQuery();
                        itm.SubItems[3].Text = "No";
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Exception : " + ex.Message, "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                toolStripStatusLabel2.Text = "Not Trusted operation completed";
                sql_con.Close();
                Cursor.Current = Cursors.Default;
            }
            else
                toolStripStatusLabel2.Text = "You have selected more than one application, so Not Trusted Opetaion couldn't be completed ";
        }

        /// <summary>
        /// Sorts scanListView through lvwColumnSorter. Column 0 compares as numbers, every other
        /// column as text, and a click on column 6 does nothing. Any exception during sorting is
        /// swallowed.
        /// </summary>
        private void scanListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                if (e.Column == 6)
                    return;
                if (e.Column != 6)
                {
                    // SortColumn holds the last sorted index and is shared with
                    // logView_ColumnClick. After a click in the log view, the first click here on
                    // the same index toggles the order instead of starting ascending.
                    if (e.Column == lvwColumnSorter.SortColumn)
                    {
                        if (e.Column == 0)
                            lvwColumnSorter.m_typeToSort = ListViewColumnSorter.SortType.Number;
                        else
                            lvwColumnSorter.m_typeToSort = ListViewColumnSorter.SortType.Text;
                        if (lvwColumnSorter.Order == SortOrder.Ascending)
                            lvwColumnSorter.Order = SortOrder.Descending;
                        else
                            lvwColumnSorter.Order = SortOrder.Ascending;
                    }
                    else
                    {
                        if (e.Column == 0)
                            lvwColumnSorter.m_typeToSort = ListViewColumnSorter.SortType.Number;
                        else
                            lvwColumnSorter.m_typeToSort = ListViewColumnSorter.SortType.Text;
                        // A new column always starts ascending; the next click on it then reaches
                        // the toggle branch above.
                        lvwColumnSorter.SortColumn = e.Column;
                        lvwColumnSorter.Order = SortOrder.Ascending;
                    }
                }
                if (e.Column != 6)
                    scanListView.Sort();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The button and the Enter key both call strSearch with the current box text, so repeating
        /// either continues from the row after the last hit.
        /// </summary>
        private void bt_search_Click(object sender, EventArgs e) { strSearch(tb_search.Text); }

        private void tb_search_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                strSearch(tb_search.Text);
        }

        /// <summary>
        /// Clears the previous highlight and resets lastItm, so a changed search text starts again
        /// from the first row. When lastItm exceeds the item count, rows were removed since the hit
        /// and the old row can't be addressed, so only the reset happens.
        /// </summary>
        private void tb_search_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (lastItm > scanListView.Items.Count)
                {
                    lastItm = 0;
                    return;
                }
                // lastItm is one-based: the highlighted row sits at index lastItm - 1, and 0 means
                // there is no current hit.
                if (lastItm > 0)
                    scanListView.Items[lastItm - 1].BackColor = Color.Empty;
                lastItm = 0;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Finds the next row at or after index lastItm with any cell containing str, scrolls it to
        /// the top, colours it yellow and clears the previous highlight. Example: a hit at row
        /// index 4 sets lastItm to 5, so the next call starts at index 5 and clears row 4. If
        /// nothing matches up to the end, the not-found message appears and lastItm keeps its
        /// value, so the old highlight stays.
        /// </summary>
        private void strSearch(string str)
        {
            bool flag = false;
            int i = 0;
            try
            {
                // Every column index up to Columns.Count is tried for each row; cells are checked
                // left to right and the first match in a row is enough.
                for (int k = lastItm; k < scanListView.Items.Count; k++)
                {
                    for (int j = 0; j < scanListView.Columns.Count; j++)
                    {
                        // A row with fewer subitems than the list has columns throws
                        // ArgumentOutOfRangeException here. The exception is caught, so the search
                        // moves on to the next column.
                        try
                        {
                            // The upper-cased comparison also finds what the exact comparison
                            // finds, so the test is effectively case-insensitive; for example
                            // "note" matches "NOTEPAD.EXE". The single | evaluates both sides.
                            if (scanListView.Items[k].SubItems[j].Text.IndexOf(str) > -1 | scanListView.Items[k].SubItems[j].Text.ToUpper().IndexOf(str.ToUpper()) > -1)
                            {
                                scanListView.TopItem = scanListView.Items[k];
                                if (lastItm > 0)
                                    scanListView.Items[lastItm - 1].BackColor = Color.Empty;
                                scanListView.Items[k].BackColor = Color.Yellow;
                                i++;
                                lastItm = k + 1;
                                flag = true;
                                // The break ends the column loop and flag then ends the row loop,
                                // so each call highlights at most one row.
                                break;
                            }
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                        }
                        catch (NullReferenceException)
                        {
                        }
                    }
                    if (flag)
                        break;
                }
                // i counts hits and can reach at most 1, so 0 means the search got to the last row
                // without a match.
                if (i == 0)
                    MessageBox.Show("The text you entered is Not Found:\n\n" + str, "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                return;
            }
        }

        /// <summary>
        /// Passes the current-password box; checkPwd reads the new and confirm values from their
        /// boxes directly.
        /// </summary>
        private void Confirm_Click(object sender, EventArgs e) { checkPwd(cp_textBox.Text); }

        /// <summary>
        /// Changes the administrator password stored as the registry value "Key" under HKLM. The
        /// checks run in order: all three boxes filled, current password matches, new password
        /// passes checkRegEx, new and confirm agree, and new differs from current. Only then is the
        /// value rewritten. Each of these outcomes clears all three boxes. A missing key or value
        /// surfaces as a NullReferenceException and is reported in a message box.
        /// </summary>
        private void checkPwd(string txtPwd)
        {
            try
            {
                // Opened with write access, which requires permission to write under HKLM; c1 is
                // reused later to store the new value.
                RegistryKey c1 = Registry.LocalMachine.OpenSubKey("software\\SELLAZA Hyderabad\\AppSamvid\\", true);
                string regKeyVal = (string)c1.GetValue("Key");
                // The stored value is the password hash followed by a salt, as written below.
                // Dropping its last 10 characters leaves the part compared with calcHash output;
                // for example, a 74-character value keeps its first 64. A value shorter than 10
                // characters makes Substring throw, which the general catch reports.
                regKeyVal = regKeyVal.Substring(0, regKeyVal.Length - 10);
                // Computed before the empty-field check, so an empty current password is hashed
                // but never compared.
                string pwdcheck = calcHash(txtPwd);
                if ("" == np_textBox.Text || "" == cp_textBox.Text || "" == confirm_textBox.Text)
                {
                    MessageBox.Show("Either one or all fields is empty", "AppSamvid: Change AppSamvid Administrator Password", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    cp_textBox.Clear();
                    np_textBox.Clear();
                    confirm_textBox.Clear();
                }
                else
                {
                    // Plain string equality between hex strings. calcHash emits lower-case digits,
                    // and the value this method writes is lower-cased, so the case agrees for
                    // values stored here.
                    if (pwdcheck == regKeyVal)
                    {
                        // The complexity rule applies only to the new password; the confirm box
                        // must simply match it below.
                        if (!checkRegEx(np_textBox.Text))
                        {
                            MessageBox.Show("Password must contains one upper case letter,one lower case letter,one Decimal digit and password length must be not less than 6 and not more than 14", "AppSamvid: Change AppSamvid Administrator Password", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            cp_textBox.Clear();
                            np_textBox.Clear();
                            confirm_textBox.Clear();
                        }
                        else
                        {
                            string pwdnew = calcHash(np_textBox.Text);
                            string pwdconf = calcHash(confirm_textBox.Text);
                            // New and confirm must be the same text exactly; for example, "Abc123"
                            // and "abc123" fail here.
                            if (np_textBox.Text == confirm_textBox.Text && pwdnew == pwdconf)
                            {
                                // Compares the hash of the new password with the unsalted stored
                                // hash, which rejects reusing the current password.
                                if (pwdnew != regKeyVal)
                                {
                                    var hashcalqc = new HashCalculate();
                                    // A fresh salt from HashCalculate is appended to the new hash
                                    // and the whole value is lower-cased before storing. The next
                                    // call of checkPwd drops the last 10 characters of this stored
                                    // value before comparing.
                                    var newsalt = (hashcalqc.GenerateSalt()).ToString();
                                    pwdnew = (pwdnew + newsalt).ToLower();
                                    var s11 = c1.OpenSubKey("Key", RegistryKeyPermissionCheck.Default, System.Security.AccessControl.RegistryRights.SetValue);
                                    // Written through c1, which was opened with write access at
                                    // the start, as a REG_SZ string.
                                    c1.SetValue("Key", pwdnew, RegistryValueKind.String);
                                    c1.Close();
                                    MessageBox.Show("Password successfully changed", "AppSamvid: Change AppSamvid Administrator Password", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    cp_textBox.Clear();
                                    np_textBox.Clear();
                                    confirm_textBox.Clear();
                                }
                                else
                                {
                                    MessageBox.Show("Your current password and New password are same, try again with the new password.", "AppSamvid: Change AppSamvid Administrator Password", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    cp_textBox.Clear();
                                    np_textBox.Clear();
                                    confirm_textBox.Clear();
                                }
                            }
                            else
                            {
                                MessageBox.Show("Both New Password and Confirm new Password is not matched.", "AppSamvid: Change AppSamvid Administrator Password", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                cp_textBox.Clear();
                                np_textBox.Clear();
                                confirm_textBox.Clear();
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("Current password is in-correct, try again with correct password.", "AppSamvid: Change AppSamvid Administrator Password", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        cp_textBox.Clear();
                        np_textBox.Clear();
                        confirm_textBox.Clear();
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                MessageBox.Show("Exception : " + ex.Message, "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception : " + ex.Message, "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of txtPwd with HashCalculate.hash256 and writes each byte as two
        /// lower-case hex digits; for example, byte 0x0A becomes "0a", so an n-byte hash yields 2n
        /// characters. An empty string is hashed as zero bytes.
        /// </summary>
        private string calcHash(string txtPwd)
        {
            StringBuilder Sb1 = new StringBuilder();
            HashCalculate hashcal = new HashCalculate();
            foreach (Byte b in hashcal.hash256(Encoding.UTF8.GetBytes(txtPwd)))
            {
                string s = b.ToString("x2");
                Sb1.Append(s);
            }
            return Sb1.ToString();
        }

        /// <summary>
        /// Applies the password rule: length 6 to 14 inclusive, with at least one upper-case
        /// letter, one lower-case letter and one decimal digit; other characters are allowed and
        /// ignored. "Abc123" passes, "abc123" fails for lack of an upper-case letter, and
        /// "Abc1234567890xy" fails at 15 characters. Null throws ArgumentException instead of
        /// returning false.
        /// </summary>
        private bool checkRegEx(string strPwd)
        {
            if (strPwd == null)
                throw new ArgumentException();
            bool lengthFlag = strPwd.Length >= 6 && !(strPwd.Length > 14);
            bool UpperFlag = false;
            bool LowerFlag = false;
            bool DigitFlag = false;
            // Characters are inspected only when the length fits, so an out-of-range length
            // returns false with all three flags still false.
            if (lengthFlag)
            {
                foreach (char ch in strPwd)
                {
                    // The else-if chain classifies each character once. char.IsUpper and IsLower
                    // use Unicode categories, so non-ASCII letters count, and IsDigit accepts any
                    // Unicode decimal digit.
                    if (char.IsUpper(ch))
                        UpperFlag = true;
                    else if (char.IsLower(ch))
                        LowerFlag = true;
                    else if (char.IsDigit(ch))
                        DigitFlag = true;
                }
            }
            return (lengthFlag & UpperFlag & LowerFlag & DigitFlag);
        }

        /// <summary>
        /// On systems whose OS major version is above 5, reads the CurrentVersion value of the Java
        /// Runtime Environment and Development Kit keys under HKLM. Each is shown in its text box
        /// and label, or a not-installed message is shown instead. Then, on any OS version, the
        /// texts of tb_jre and tb_jdk go to javaList.JavaExeScanlist after jInit. On older versions
        /// the boxes keep whatever they held before, and a not-installed message is passed in place
        /// of a version.
        /// </summary>
        private void bt_conf_Click(object sender, EventArgs e)
        {
            if (System.Environment.OSVersion.Version.Major > 5)
            {
                RegistryKey javaKey2 = Registry.LocalMachine.OpenSubKey("software\\JavaSoft\\Java Development Kit\\");
                RegistryKey javaRunTimekey2 = Registry.LocalMachine.OpenSubKey("software\\JavaSoft\\Java Runtime Environment\\");
                if (javaRunTimekey2 != null)
                {
                    try
                    {
                        // A key that exists without a CurrentVersion value casts to a null string.
                        // The ToString call then throws NullReferenceException, which selects the
                        // "Not-Installed Properly" text.
                        keyValjre = (string)javaRunTimekey2.GetValue("CurrentVersion");
                        tb_jre.Text = keyValjre.ToString();
                        lbl_jre.Text = keyValjre.ToString();
                        javaRunTimekey2.Close();
                    }
                    catch (NullReferenceException)
                    {
                        tb_jre.Text = "JRE Not-Installed Properly";
                        lbl_jre.Text = "JRE Not-Installed Properly";
                    }
                    catch (ArgumentNullException)
                    {
                        tb_jre.Text = "JRE Not-Installed Properly";
                        lbl_jre.Text = "JRE Not-Installed Properly";
                    }
                }
                else
                {
                    tb_jre.Text = "JRE Not-Installed";
                    lbl_jre.Text = "JRE Not-Installed";
                }
                // The JDK key is handled independently of the JRE key, so either can be present
                // without the other.
                if (javaKey2 != null)
                {
                    try
                    {
                        keyVal = (string)javaKey2.GetValue("CurrentVersion");
                        tb_jdk.Text = keyVal.ToString();
                        lbl_jdk.Text = keyVal.ToString();
                        javaKey2.Close();
                    }
                    catch (NullReferenceException)
                    {
                        tb_jdk.Text = "JDK Not-Installed Properly";
                        lbl_jdk.Text = "JDK Not-Installed Properly";
                    }
                    catch (ArgumentNullException)
                    {
                        tb_jdk.Text = "JDK Not-Installed Properly";
                        lbl_jdk.Text = "JDK Not-Installed Properly";
                    }
                }
                else
                {
                    tb_jdk.Text = "JDK Not-Installed";
                    lbl_jdk.Text = "JDK Not-Installed";
                }
            }
            javaList jg = new javaList();
            jg.jInit();
            jg.JavaExeScanlist(tb_jre.Text, tb_jdk.Text);
        }

        /// <summary>
        /// Sorts logView through the same lvwColumnSorter that scanListView uses. A click on column
        /// 4 does nothing. Column 0 sorts numerically, a click on column 3 also sorts by column 0
        /// numerically, and the remaining columns sort as text. A repeated click flips the order; a
        /// new column starts ascending.
        /// </summary>
        private void logView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                if (e.Column == 4)
                    return;
                if (e.Column != 4)
                {
                    if (e.Column == lvwColumnSorter.SortColumn)
                    {
                        if (e.Column == 0)
                            lvwColumnSorter.m_typeToSort = ListViewColumnSorter.SortType.Number;
                        else if (e.Column == 3)
                        {
                            lvwColumnSorter.SortColumn = 0;
                            lvwColumnSorter.m_typeToSort = ListViewColumnSorter.SortType.Number;
                        }
                        else
                            lvwColumnSorter.m_typeToSort = ListViewColumnSorter.SortType.Text;
                        if (lvwColumnSorter.Order == SortOrder.Ascending)
                            lvwColumnSorter.Order = SortOrder.Descending;
                        else
                            lvwColumnSorter.Order = SortOrder.Ascending;
                    }
                    else
                    {
                        if (e.Column == 0)
                        {
                            lvwColumnSorter.SortColumn = e.Column;
                            lvwColumnSorter.m_typeToSort = ListViewColumnSorter.SortType.Number;
                        }
                        else if (e.Column == 3)
                        {
                            lvwColumnSorter.SortColumn = 0;
                            lvwColumnSorter.m_typeToSort = ListViewColumnSorter.SortType.Number;
                        }
                        else
                        {
                            lvwColumnSorter.SortColumn = e.Column;
                            lvwColumnSorter.m_typeToSort = ListViewColumnSorter.SortType.Text;
                        }
                        // The new-column branch always starts ascending, including the column 3
                        // case that sorts on column 0.
                        lvwColumnSorter.Order = SortOrder.Ascending;
                    }
                }
                if (e.Column != 4)
                {
                    logView.Sort();
                    // Set after sorting, so for column 3 the sorter compared column 0 but records
                    // 3. The next click on column 3 then matches SortColumn and toggles the order
                    // instead of restarting at ascending.
                    lvwColumnSorter.SortColumn = e.Column;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Recursively scans sDir and its subdirectories and stores each candidate file's MD5 hash
        /// in the ScanList table reached through sqlite_con_temp, which the caller must already
        /// have opened. With osVer above 5, files ending in exe, jar, class or war are taken;
        /// otherwise only exe. A path not yet stored with the same hash gets a new row with Status
        /// set to action, and a known one has its Status updated. Errors on single files or on a
        /// directory's file listing are swallowed so the walk continues.
        /// </summary>
        private void scanFolder(string sDir, int action, int osVer)
        {
            int i;
            int j = 0;
            // z carries the COUNT result between files. COUNT(*) always returns one row, so each
            // file overwrites it before it is tested.
            int z = -1;
            int prt = 0;
            try
            {
                if (osVer > 5)
                {
                    foreach (string file in Directory.GetFiles(sDir))
                    {
                        // Invoke runs the label update on the form's UI thread, which lets this
                        // method run on another thread.
                        Invoke((MethodInvoker)delegate { toolStripStatusLabel2.Text = "Scanning :"; });
                        // The extension is the text after the last dot, compared in lower case, so
                        // "Setup.EXE" qualifies. A path with no dot gives i = -1, and the whole
                        // path is compared instead.
                        i = file.LastIndexOf(".");
                        if (file.Substring(i + 1).ToLower() == "exe" || file.Substring(i + 1).ToLower() == "jar" || file.Substring(i + 1).ToLower() == "class" || file.Substring(i + 1).ToLower() == "war")                        
                        {
                            try
                            {
                                // SfcIsFileProtected reports whether Windows system file
                                // protection covers the file; ProtectedBit becomes 1 if it does
                                // and 0 otherwise.
                                if (SfcIsFileProtected(IntPtr.Zero, file))
                                    prt = 1;
                                else
                                    prt = 0;
                                // FileShare.Read lets other readers keep the file open. A file
                                // that cannot be opened for reading throws IOException, which is
                                // caught below, and the file is skipped without a row.
                                FileStream fStream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
                                j++;
                                System.Security.Cryptography.MD5CryptoServiceProvider Md5CSP = new System.Security.Cryptography.MD5CryptoServiceProvider();
                                byte[] dBytes = Md5CSP.ComputeHash(fStream);
                                fStream.Close();
                                StringBuilder sBuilder1 = new StringBuilder();
                                Invoke((MethodInvoker)delegate { toolStripStatusLabel2.Text = "Scanning :" + file.ToString(); });
                                for (int k = 0; k < dBytes.Length; k++)
                                {
                                    // MD5 yields 16 bytes, written here as 32 lower-case hex
                                    // characters.
                                    sBuilder1.Append(dBytes[k].ToString("x2"));
                                }
                                sqlite_cmd_temp = sqlite_con_temp.CreateCommand();
                                SQLiteParameter pm = new SQLiteParameter();
                                pm = sqlite_cmd_temp.CreateParameter();
                                // The path is bound to the ? placeholder and the hash is part of
                                // the SQL text. A match needs both the same path and the same
                                // hash, so a changed file at a known path counts as new.
                                sqlite_cmd_temp.CommandText = "Select COUNT(*) from ScanList Where Path = ? AND Hash ='" + sBuilder1.ToString() + "' ";
                                pm.Value = file;
                                sqlite_cmd_temp.Parameters.Add(pm);
                                sqlite_DR_temp = sqlite_cmd_temp.ExecuteReader();
                                if (sqlite_DR_temp.Read())
                                {
                                    z = int.Parse(sqlite_DR_temp["COUNT(*)"].ToString());
                                }
                                sqlite_DR_temp.Close();
                                // A new row stores path, hash, prt and action as text; the insert
                                // is skipped if the temporary connection is no longer open.
                                if (z == 0)
                                {
                                    if (sqlite_con_temp.State == ConnectionState.Open)
                                    {
                                        SQLiteParameter pm1 = new SQLiteParameter();
                                        pm1 = sqlite_cmd_temp.CreateParameter();
                                        sqlite_cmd_temp.CommandText = "Insert into ScanList (Path,Hash,ProtectedBit,Status) Values (?,'" + sBuilder1 + "','" + prt + "','" + action + "')";
                                        pm1.Value = file;
                                        sqlite_cmd_temp.Parameters.Add(pm1);
                                        sqlite_cmd_temp.ExecuteNonQuery();
                                    }
                                    Application.DoEvents();
                                }
                                else if (z > 0 && sqlite_con_temp.State == ConnectionState.Open)
                                {
                                    // The update matches on hash alone, so every row with this
                                    // hash takes the new status, whatever its path.
                                    sqlite_cmd_temp.CommandText = "update ScanList set Status ='" + action + "' where Hash ='" + sBuilder1 + "'";
                                    sqlite_cmd_temp.ExecuteNonQuery();
                                }
                            }
                            catch (IOException) { }
                            catch (SQLiteException) { }
                            catch (Exception) { }
                        }
                    }
                }
                else
                {
                    // Repeats the steps of the branch above, limited to .exe files.
                    foreach (string file in Directory.GetFiles(sDir))
                    {
                        Invoke((MethodInvoker)delegate { toolStripStatusLabel2.Text = "Scanning :"; });
                        i = file.LastIndexOf(".");
                        if (file.Substring(i + 1).ToLower() == "exe")
                        {
                            try
                            {
                                if (SfcIsFileProtected(IntPtr.Zero, file))
                                    prt = 1;
                                else
                                    prt = 0;
                                FileStream fStream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
                                j++;
                                System.Security.Cryptography.MD5CryptoServiceProvider Md5CSP = new System.Security.Cryptography.MD5CryptoServiceProvider();
                                byte[] dBytes = Md5CSP.ComputeHash(fStream);
                                fStream.Close();
                                StringBuilder sBuilder1 = new StringBuilder();
                                Invoke((MethodInvoker)delegate { toolStripStatusLabel2.Text = "Scanning :" + file.ToString(); });
                                for (int p = 0; p < dBytes.Length; p++)
                                {
                                    sBuilder1.Append(dBytes[p].ToString("x2"));
                                }
                                sqlite_cmd_temp = sqlite_con_temp.CreateCommand();
                                SQLiteParameter pm = new SQLiteParameter();
                                pm = sqlite_cmd_temp.CreateParameter();
                                sqlite_cmd_temp.CommandText = "Select COUNT(*) from ScanList Where Path = ? AND Hash ='" + sBuilder1.ToString() + "' ";
                                pm.Value = file;
                                sqlite_cmd_temp.Parameters.Add(pm);
                                sqlite_DR_temp = sqlite_cmd_temp.ExecuteReader();
                                if (sqlite_DR_temp.Read())
                                {
                                    z = int.Parse(sqlite_DR_temp["COUNT(*)"].ToString());
                                }
                                sqlite_DR_temp.Close();
                                if (z == 0)
                                {
                                    if (sqlite_con_temp.State == ConnectionState.Open)
                                    {
                                        SQLiteParameter pm1 = new SQLiteParameter();
                                        pm1 = sqlite_cmd_temp.CreateParameter();
                                        sqlite_cmd_temp.CommandText = "Insert into ScanList (Path,Hash,ProtectedBit,Status) Values (?,'" + sBuilder1 + "','" + prt + "','" + action + "')";
                                        pm1.Value = file;
                                        sqlite_cmd_temp.Parameters.Add(pm1);
                                        sqlite_cmd_temp.ExecuteNonQuery();
                                    }
                                    Application.DoEvents();
                                }
                                else if (z > 0 && sqlite_con_temp.State == ConnectionState.Open)
                                {
                                    sqlite_cmd_temp.CommandText = "update ScanList set Status ='" + action + "' where Hash ='" + sBuilder1 + "'";
                                    sqlite_cmd_temp.ExecuteNonQuery();
                                }
                            }
                            catch (IOException) { }
                            catch (SQLiteException) { }
                            catch (Exception) { }
                        }
                    }
                }
            }
            catch (DirectoryNotFoundException) { }
            catch (UnauthorizedAccessException) { }
            catch (IOException) { }

            // Subdirectories are listed outside the try above, so a directory that cannot be
            // listed throws here. Inside the recursion, that exception is caught by the caller's
            // loop and only that subtree is skipped; at the top level it reaches whoever called
            // scanFolder.
            foreach (string subDir in Directory.GetDirectories(sDir))
            {
                try
                {
                    scanFolder(subDir, action, osVer);
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Moves the rows collected in the temporary database into the main database, then empties
        /// the temporary table. For each temporary row it counts main rows with the same Path and
        /// Hash: none means inserting all six columns, otherwise Status and TimeStamp are updated
        /// for rows with that hash. The DELETE runs only after every row is merged, so a failure
        /// leaves the temporary rows in place. In that case the method shows the error, closes
        /// sql_con and returns false.
        /// </summary>
        private bool updateScanList()
        {
            int z = -1;
            sqlite_cmd_temp = sqlite_con_temp.CreateCommand();
            // This one parameter object is bound to the ? of each per-row count command, with its
            // value reset from the current row's Path.
            SQLiteParameter pm = new SQLiteParameter();
            pm = sqlite_cmd_temp.CreateParameter();
            try
            {
                // The main connection is opened here and closed after the loop or in the catch;
                // the temporary connection is used as it already is.
                SetConnection();
                sql_con.Open();
                sqlite_cmd_temp = sqlite_con_temp.CreateCommand();
                sqlite_cmd_temp.CommandText = "SELECT * FROM ScanList";
                sqlite_DR_temp = sqlite_cmd_temp.ExecuteReader();
                int i = 0;
                while (sqlite_DR_temp.Read())
                {
                    i++;
                    sql_cmd = sql_con.CreateCommand();
                    // As in scanFolder, the path is a parameter and the hash is part of the SQL
                    // text, so a row matches only when both agree.
                    sql_cmd.CommandText = "Select COUNT(*) from ScanList Where Path = ? AND Hash ='" + sqlite_DR_temp["Hash"].ToString() + "' ";
                    pm.Value = sqlite_DR_temp["Path"].ToString();
                    sql_cmd.Parameters.Add(pm);
                    sqlite_datareader = sql_cmd.ExecuteReader();
                    if (sqlite_datareader.Read())
                    {
                        z = int.Parse(sqlite_datareader["COUNT(*)"].ToString());
                    }
                    sqlite_datareader.Close();
                    if (z == 0)
                    {
                        // The do-while repeats the insert while ExecuteNonQuery reports zero
                        // affected rows, and leaves the loop if sql_con is no longer open.
                        do
                        {
                            if (sql_con.State != ConnectionState.Open)
                                break;
                            SQLiteParameter pm1 = new SQLiteParameter();
                            pm1 = sql_cmd.CreateParameter();
                            sql_cmd.CommandText = "Insert into ScanList (Path,Hash,ProtectedBit,Status,TimeStamp,TrustedUpdt) Values (?,'" + sqlite_DR_temp["Hash"].ToString() + "','" + sqlite_DR_temp["ProtectedBit"].ToString() + "','" + sqlite_DR_temp["Status"].ToString() + "','" + sqlite_DR_temp["TimeStamp"].ToString() + "','" + sqlite_DR_temp["TrustedUpdt"].ToString() + "')";
                            pm1.Value = sqlite_DR_temp["Path"].ToString();
                            sql_cmd.Parameters.Add(pm1);
                        } while (sql_cmd.ExecuteNonQuery() == 0);
                        Application.DoEvents();
                    }
                    else if (z > 0)
                    {
                        // The update uses the same retry pattern; the count already found a row
                        // with this hash, so the first update affects at least one row.
                        do
                        {
                            if (sql_con.State != ConnectionState.Open)
                                break;
                            sql_cmd.CommandText = "update ScanList set Status ='" + sqlite_DR_temp["Status"].ToString() + "',TimeStamp = '" + sqlite_DR_temp["TimeStamp"].ToString() + "' where Hash ='" + sqlite_DR_temp["Hash"].ToString() + "'";
                        } while (sql_cmd.ExecuteNonQuery() == 0);
                    }
                }
                // Both readers finish before the DELETE, which runs on the temporary connection;
                // that connection is left open.
                sqlite_DR_temp.Close();
                sql_con.Close();
                sqlite_cmd_temp = sqlite_con_temp.CreateCommand();
                sqlite_cmd_temp.CommandText = "DELETE FROM ScanList";
                sqlite_cmd_temp.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception While UpdateScanList :" + ex.Message);
                sql_con.Close();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts the named Windows service and blocks the calling thread until it reports Running
        /// or ServiceTimeout elapses. A timeout, an unknown service name or a service that cannot
        /// start, such as one already running, ends in a message box instead of an exception to the
        /// caller.
        /// </summary>
        public static void StartProtection(string serviceName)
        {
            try
            {
                ServiceController sc = new ServiceController(serviceName);
                sc.Start();
                sc.WaitForStatus(ServiceControllerStatus.Running, ServiceTimeout);
            }
            catch (System.ServiceProcess.TimeoutException ex1)
            {
                MessageBox.Show("Exception : " + ex1.Message, "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception : " + ex.Message, "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Stops the named service and waits up to ServiceTimeout for Stopped. Any failure is shown
        /// in a message box and not rethrown, so the caller cannot tell success from failure.
        /// </summary>
        public static void StopProtection(string serviceName)
        {
            try
            {
                ServiceController sc = new ServiceController(serviceName);
                sc.Stop();
                sc.WaitForStatus(ServiceControllerStatus.Stopped, ServiceTimeout);
            }
            catch (System.ServiceProcess.TimeoutException ex)
            {
                MessageBox.Show("Exception : " + ex.Message, "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception : " + ex.Message, "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
