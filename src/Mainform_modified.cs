/*
 * Runs the main window's scan buttons and its list buttons over a SQLite table named ScanList,
 * which holds executable paths with their MD5 hashes, a ProtectedBit and an allow/block Status.
 * The scan button does one of three jobs: a scan of the whole system drive, a folder scan, or
 * adding a single file. The drive and folder scans run on a worker thread that signals a second,
 * waiting thread through a ManualResetEvent, and the waiting thread hands the UI updates back to
 * the form with Invoke. The shared flags appOpr and dbOpr mark a background scan in progress, and
 * the other handlers refuse to run while appOpr is 1. Allow, block and remove act on the rows
 * selected in scanListView, matching database rows by the hash shown in sub-item 2.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
namespace AppcGui_new_
{
	public partial class mainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Chooses its work from whichever scan radio button is checked. It returns early, changing
		/// nothing, while appOpr or analyseOn is 1.
		/// </summary>
		private void bt_scanStart_Click(object sender, System.EventArgs e) {
			string scanPath;
			int action;
			ServiceController p = new ServiceController("appcsrv");
			// Opened writable (second argument true) because a successful initial scan may rewrite
			// the AppcUpdateMode value under this key.
			RegistryKey UpdateKey= Registry.LocalMachine.OpenSubKey(@"software\SELLAZA Hyderabad\AppSamvid\", true);
			OperatingSystem os = Environment.OSVersion;
			// ver.Major decides which extensions a single-file add accepts: above 5 it takes exe,
			// jar, class and war, otherwise only exe. It is also passed on to scanFolder.
			Version ver = os.Version;
			// appOpr is set to 1 just before the scan threads start, and it goes back to 0 only
			// inside the Invoke callback after the scan ends.
			if(appOpr ==1)
			{
				MessageBox.Show("Either Initial System Scan or Folder Scan is in progress.","AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Information);
				tb_scanPath.Clear();
				return;
			}
			if(analyseOn ==1)
			{
				MessageBox.Show("Files are being Analysed, Please try after completion of the operation.","AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			
			if(rB_InitScan.Checked)
			{
				int scan_ret=-1;
				//Initial Scan 
				if(p.Status.Equals(ServiceControllerStatus.Running)) {
					MessageBox.Show("AppSamvid's Whitelist Enforcement is enabled\nThis will replace existing list of files in the database.","AppSamvid : Initial File Scan",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}

				if(MessageBox.Show("This will scan your System Drive for executable files. The scanning proceess will take time depending upon size of your System Drive and number of files on it. \n\nOnce started, Initial Scan cannot be Aborted. \n\nAre you sure you want to start Initial File Scan?\n\n","AppSamvid : Initial File Scan",MessageBoxButtons.YesNo,MessageBoxIcon.Information)==DialogResult.No)
				{
					return;
				}
				
				try
				{
					bt_scanStart.Enabled=false;
					toolStripProgressBar1.Enabled=true;
					toolStripProgressBar1.Visible=true;
					toolStripStatusLabel2.Text = "System is being Scanned for Executable Files, This will take time...";
					comboBox_scan.Enabled=false;
					// The busy flags are set before either thread starts, so any other handler
					// clicked during the scan already sees them.
					dbOpr=true;
					appOpr=1;
					// waitEvent starts unsignalled. Thread t sets it once scan returns, and t1
					// blocks on it, so t1's UI work never runs before scan_ret holds the real
					// result.
					ManualResetEvent waitEvent = new ManualResetEvent(false);
					Thread t = new Thread(() =>
					{ 

						// Strips every backslash from the drive root, so "C:\" becomes "C:" before
						// it is passed to scan.
						string sc = SystemDriveRoot.Replace(@"\","");
						// scan_ret is captured by both lambdas. It starts at -1; 0 counts as
						// success, and any other value is shown to the user as the error number.
						scan_ret = scan(sc);
						waitEvent.Set();
					  
					});
					t.Start();
					// t1 exists only to wait, so the UI thread itself never blocks and the form
					// stays responsive for the whole scan.
					Thread t1 = new Thread(() =>
					{ 
					waitEvent.WaitOne();
					// Controls may only be touched on the UI thread, so all result handling,
					// including clearing the busy flags, is marshalled through Invoke.
					Invoke((MethodInvoker)delegate {
					if(scan_ret!=0)
					{
						toolStripStatusLabel2.Text="Initial Scan Failed";
						MessageBox.Show("Scan Failed with error no = "+scan_ret.ToString(),"AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Error);
					}

					else
					{
						// The registry value is cast straight to int, so it must be stored as a
						// DWORD. A value of 2 is rewritten as 0 and the list is refreshed through
						// queryDesc, and this happens only after a successful scan.
						if((int)UpdateKey.GetValue("AppcUpdateMode")==2) 
						{
							UpdateKey.SetValue("AppcUpdateMode",0,RegistryValueKind.DWord);
							queryDesc();
						}
							// After a successful initial scan, the initial-scan option is hidden
							// and the folder and file options replace it. The scan state then
							// reads Completed and enforcement reads Suspended, with rb_Suspend
							// checked to match.
							rB_FileScan.Enabled=true;
							rB_FileScan.Visible=true;
							rB_Dirscan.Enabled=true;
							rB_Dirscan.Visible=true;
							rB_InitScan.Enabled=false;
							rB_InitScan.Visible=false;
							comboBox_scan.Visible=true;
							comboBox_scan.Enabled=false;
							lbl_ScanPath.Visible=true;
							lbl_ScanPath.Enabled=true;
							lbl_ScanPathVal.Visible=true;
							lbl_ScanPathVal.Enabled=true;
							label13.Visible=true;
							lbl_InitScanVal.Text="Completed";
							lbl_AppSamvidStateVal.Text="Suspended";
							rb_Suspend.Checked=true;
							toolStripStatusLabel2.Text = "Scan completed!!!"; 
							as_notifyIcon.BalloonTipText= "Initial System Scan Completed Successfully!!!";
							as_notifyIcon.BalloonTipTitle="AppSamvid";
							as_notifyIcon.ShowBalloonTip(1);
					}
					

							// These lines sit outside the if/else, so the busy flags are cleared
							// after a failed scan as well as after a successful one.
							dbOpr=false;
							appOpr=0;
					});
					});
					t1.Start();
				}
				catch(Exception ex)
				{
					MessageBox.Show("Exception : "+ex.Message,"Appsamvid",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
			}
			else if(rB_Dirscan.Checked)
			{
				// SelectedIndex is -1 when no action has been chosen in the combo box.
				if(comboBox_scan.SelectedIndex <= -1)
				{
					MessageBox.Show("Please select any one of the action","AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				else
				{
					// The combo text sets the Status value: "Allow" gives 1, "Select" is a
					// placeholder and is rejected, and any other item gives 0.
					if(comboBox_scan.SelectedItem.ToString()=="Allow")
					{
						action=1;
					}
					else if(comboBox_scan.SelectedItem.ToString()=="Select")
					{
						MessageBox.Show("Please select Add as option.","AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Information);
						return;
					}
					else
						action=0;
				}
				
				try 
				{
					if(String.IsNullOrEmpty(tb_scanPath.Text))
					{
						MessageBox.Show("Folder is not selected for scanning","AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Information);
						return;
					}
					else
					{
						
						// scanPath and action are plain locals captured by the thread lambdas.
						// Later edits to the text box therefore do not reach the running scan.
						scanPath = tb_scanPath.Text;
						comboBox_scan.Enabled=false;
						bt_scanStart.Enabled=false;
						dbOpr=true;
						appOpr=1;
						ManualResetEvent waitEvent = new ManualResetEvent(false);
						Thread t = new Thread(() =>
						{ 

							// sqlite_con_temp is opened on the worker thread and closed by t1
							// after the vacuum, so it stays open across both threads for the whole
							// folder scan.
							sqlite_con_temp.Open();
							scanFolder(scanPath,action,ver.Major);
							waitEvent.Set();
					  
						});
						t.Start();
						Thread t1 = new Thread(() =>
						{ 
							waitEvent.WaitOne();
							// updateScanList runs on t1 before the vacuum, while sqlite_con_temp
							// is still open.
							updateScanList();
							sqlite_cmd_temp=sqlite_con_temp.CreateCommand();
							// VACUUM rebuilds the database file and reclaims the space freed by
							// the rows the scan changed.
							sqlite_cmd_temp.CommandText="vacuum;";
							sqlite_cmd_temp.ExecuteNonQuery();
							sqlite_con_temp.Close();
							Invoke((MethodInvoker)delegate {
							comboBox_scan.SelectedIndex=-1;
							comboBox_scan.Enabled=false;
							queryDesc();
							toolStripStatusLabel2.Text="Folder Scan Completed.";
							bt_scanStart.Enabled=false;
							// SelectedIndex is set first to -1 and then to 0, so the combo box
							// ends on its first item, disabled.
							comboBox_scan.SelectedIndex=0;
							comboBox_scan.Enabled=false;
							rB_FileScan.Checked =false;
							as_notifyIcon.BalloonTipText="'"+scanPath+"' Folder Scan Completed Successfully!!!";
							as_notifyIcon.BalloonTipTitle="AppSamvid";
							as_notifyIcon.BalloonTipIcon=ToolTipIcon.Info;
							as_notifyIcon.ShowBalloonTip(1);
							tb_scanPath.Clear();
							lbl_ScanPathVal.Text="";
							dbOpr=false;
							appOpr=0;
							});
					  
						});
						t1.Start();
					}
				} 
				catch(Exception ex) 
				{
                    MessageBox.Show("Exception : "+ex.Message,"AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
			}
			else if(rB_FileScan.Checked)
			{
				int dotIndex; 
				// counter starts at -1. If the count query returns no row, counter stays -1, which
				// is not 0, so the code takes the update branch instead of inserting.
				int counter=-1;

				if(comboBox_scan.SelectedIndex <= -1)
				{
					MessageBox.Show("Please select any one of the action","AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				else
				{
					if(comboBox_scan.SelectedItem.ToString()=="Allow")
					{
						action=1;
					}
					else if(comboBox_scan.SelectedItem.ToString()=="Select")
					{
						MessageBox.Show("Please select Add as option.","AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Information);
						return;
					}
					else
						action=0;
				}
				

				if(String.IsNullOrEmpty(tb_scanPath.Text))
				{
					MessageBox.Show("File is not selected for scanning","AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				else
				{
					scanPath = tb_scanPath.Text;
				}
				SetConnection();
				// sql_con is closed on both exits below: the catch block closes it before
				// returning, and the normal path closes it before queryDesc.
				sql_con.Open();

				try
				{

					if(ver.Major > 5)
					{
					// The extension is whatever follows the last dot, compared in lower case; for
					// example "C:\tools\App.EXE" gives "exe". With no dot, LastIndexOf returns -1
					// and Substring(0) yields the whole path.
					dotIndex = scanPath.LastIndexOf(".");
					if((scanPath.Substring(dotIndex+1).ToLower() == "exe" || scanPath.Substring(dotIndex+1).ToLower() == "jar" || scanPath.Substring(dotIndex+1).ToLower() == "class" || scanPath.Substring(dotIndex+1).ToLower() == "war"))
					{
						// The file is opened read-only with FileShare.Read, so other processes can
						// still read it while it is hashed.
						FileStream fs = new FileStream(scanPath, System.IO.FileMode.Open, System.IO.FileAccess.Read,System.IO.FileShare.Read);
						System.Security.Cryptography.MD5CryptoServiceProvider md5_check = new System.Security.Cryptography.MD5CryptoServiceProvider();
						byte[] hash_value = md5_check.ComputeHash(fs);
						fs.Close();
						StringBuilder md5_tmp = new StringBuilder();
						// Each byte becomes two lowercase hex digits, so the 16-byte MD5 gives a
						// 32-character string; for example byte 0x0A becomes "0a".
						for (int x= 0;x<hash_value.Length;x++) 
						{
							md5_tmp.Append(hash_value[x].ToString("x2"));
						}
                     
 
						sql_cmd=sql_con.CreateCommand();
						SQLiteParameter sqlite_parameter=new SQLiteParameter();
						sqlite_parameter = sql_cmd.CreateParameter();
						// The path is bound as a positional parameter, and the hash is built into
						// the text. The count covers only rows that match both path and hash.
						sql_cmd.CommandText =  "Select COUNT(*) from ScanList Where Path = ? AND Hash ='"+md5_tmp.ToString()+"' ";
						sqlite_parameter.Value=scanPath;
						sql_cmd.Parameters.Add(sqlite_parameter);
						sqlite_datareader = sql_cmd.ExecuteReader();

						if (sqlite_datareader.Read())
							counter=int.Parse(sqlite_datareader["COUNT(*)"].ToString());
						sqlite_datareader.Close();
					
						// If no row matches, a new row is inserted with ProtectedBit '0' and the
						// chosen Status. If one does, the status is updated instead.
						if(counter==0) 
						{
							sql_cmd=sql_con.CreateCommand();
							sql_cmd.CommandText =  "Insert into ScanList (Path,Hash,ProtectedBit,Status) Values (?,'"+md5_tmp+"','0','"+action.ToString()+"')";
							SQLiteParameter sqlite_parameter2=new SQLiteParameter();
							sqlite_parameter2 = sql_cmd.CreateParameter();
							sqlite_parameter2.Value=scanPath;
							sql_cmd.Parameters.Add(sqlite_parameter2);
							sql_cmd.ExecuteNonQuery();
					
							toolStripStatusLabel2.Text="'"+scanPath+"' file are added into the list.";
						}
						else
						{
							sql_cmd=sql_con.CreateCommand();
							// The update matches on the hash alone, so every row with the same
							// content hash, under any path, gets the new status.
							sql_cmd.CommandText =  "update ScanList set Status ='"+action.ToString()+"' where Hash ='"+md5_tmp+"'";
							sql_cmd.ExecuteNonQuery();
							toolStripStatusLabel2.Text="'"+scanPath+"' is updated.";
						
						}
					}
					else
					{
						MessageBox.Show(scanPath+" is not added into the list.","AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
					}

					else

					{
						// On OS major versions 5 and below, the same hash, count and
						// insert-or-update steps run, but only for .exe files.
						dotIndex = scanPath.LastIndexOf(".");
						if((scanPath.Substring(dotIndex+1).ToLower() == "exe"))
						{
							FileStream fs = new FileStream(scanPath, System.IO.FileMode.Open, System.IO.FileAccess.Read,System.IO.FileShare.Read);
							System.Security.Cryptography.MD5CryptoServiceProvider md5_check = new System.Security.Cryptography.MD5CryptoServiceProvider();
							byte[] hash_value = md5_check.ComputeHash(fs);
							fs.Close();
							StringBuilder md5_tmp = new StringBuilder();
							for (int x= 0;x<hash_value.Length;x++) 
							{
								md5_tmp.Append(hash_value[x].ToString("x2"));
							}
                     
 
							sql_cmd=sql_con.CreateCommand();
							SQLiteParameter sqlite_parameter=new SQLiteParameter();
							sqlite_parameter = sql_cmd.CreateParameter();
							sql_cmd.CommandText =  "Select COUNT(*) from ScanList Where Path = ? AND Hash ='"+md5_tmp.ToString()+"' ";
							sqlite_parameter.Value=scanPath;
							sql_cmd.Parameters.Add(sqlite_parameter);
							sqlite_datareader = sql_cmd.ExecuteReader();

							if (sqlite_datareader.Read())
								counter=int.Parse(sqlite_datareader["COUNT(*)"].ToString());
							sqlite_datareader.Close();
					
							if(counter==0) 
							{
								sql_cmd=sql_con.CreateCommand();
								sql_cmd.CommandText =  "Insert into ScanList (Path,Hash,ProtectedBit,Status) Values (?,'"+md5_tmp+"','0','"+action.ToString()+"')";
								SQLiteParameter sqlite_parameter2=new SQLiteParameter();
								sqlite_parameter2 = sql_cmd.CreateParameter();
								sqlite_parameter2.Value=scanPath;
								sql_cmd.Parameters.Add(sqlite_parameter2);
								sql_cmd.ExecuteNonQuery();
					
								toolStripStatusLabel2.Text="'"+scanPath+"' files are added to the list.";
							}
							else
							{
								sql_cmd=sql_con.CreateCommand();
								sql_cmd.CommandText =  "update ScanList set Status ='"+action.ToString()+"' where Hash ='"+md5_tmp+"'";
								sql_cmd.ExecuteNonQuery();
								toolStripStatusLabel2.Text="'"+scanPath+"' is updated.";
						
							}
						}
						else
						{
							MessageBox.Show(scanPath+" is not added into the list.","AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Information);
						}
					}
				}
				catch(Exception ex)
				{
					// On any failure, the connection is closed and the path is cleared. The method
					// then returns before resetting the combo box and radio buttons.
					MessageBox.Show("Exception : "+ex.Message,"AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					sql_con.Close();
					tb_scanPath.Clear();
					lbl_ScanPathVal.Text="";
					return;
				}
				tb_scanPath.Clear();
				lbl_ScanPathVal.Text="";
				comboBox_scan.SelectedIndex=0;
				comboBox_scan.Enabled=false;
				rB_FileScan.Checked=false;
				bt_scanStart.Enabled=false;
				sql_con.Close();
				queryDesc();

			}
			else
			{
				MessageBox.Show("Please select one of the Scan option before you apply","AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
				
			}
			
			
		
		}

		private void bt_Exit_Click(object sender, System.EventArgs e)
		{
			// The tray icon is disposed before exit so that it leaves the notification area at
			// once.
			as_notifyIcon.Dispose();
			Application.Exit();
		}

		private void scanListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			toolStripStatusLabel2.Text=scanListView.SelectedItems.Count.ToString()+ " Row(s) selected";
		}

		/// <summary>
		/// Lists only the ScanList rows whose Path starts with the system drive root. It refuses to
		/// run while a scan or an analysis is in progress.
		/// </summary>
		private void radioButton11_Click(object sender, System.EventArgs e)
		{
			if(appOpr ==1)
			{
				MessageBox.Show("Either Initial File Scan or Folder Scan is in progress. You will be able to use this option after this scan in finished","AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			if(analyseOn ==1)
			{
				MessageBox.Show("Files are being analysed, List will be updated after completion of the operation.","AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			else
			{
				bool t = false;
				DataTable dt = new DataTable () ;
				string syst = SystemDriveRoot;
				// LIKE with a trailing % gives a prefix match; for example, root "C:\" matches
				// "C:\Windows\x.exe".
				string query = "SELECT * FROM ScanList where Path LIKE '"+syst+"%'";
				scanListView.Items.Clear();
				groupBox6.Enabled = true;
				groupBox4.Enabled = true;
				Cursor.Current = Cursors.WaitCursor;
				// Retrieving_Data receives the query and returns a table and a flag through out
				// parameters; this handler uses neither.
				Retrieving_Data(out dt,out t,query);
				Cursor.Current = Cursors.Default;
				toolStripStatusLabel2.Text="View System Drive Applications";
			}
		}

		private void radioButton12_Click(object sender, System.EventArgs e)
		{
			
			if(appOpr ==1)
			{
				MessageBox.Show("Either Initial System Scan or Folder Scan is in progress.","AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			if(analyseOn ==1)
			{
				MessageBox.Show("Files are are being analysed, List will be updated after completion of the operation.","AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}

			else
			{
				string syst = SystemDriveRoot;
				// NOT LIKE gives the complement of the system-drive view: every row whose Path
				// lies outside the drive root.
				string query = "SELECT * FROM ScanList where Path NOT LIKE '"+syst+"%'";
				bool t = false;
				DataTable dt = new DataTable () ;
				scanListView.Items.Clear();
				groupBox6.Enabled = true;
				groupBox4.Enabled = true;
				Cursor.Current = Cursors.WaitCursor;
				Retrieving_Data(out dt,out t,query);
				Cursor.Current = Cursors.Default;
				toolStripStatusLabel2.Text="View Remaining Applications";
			}
		}

		/// <summary>
		/// Sets Status to 1 for each selected row, first in the database and then in the list's
		/// status column.
		/// </summary>
		private void bt_allow_Click(object sender, System.EventArgs e)
		{
			// selectedItems is the list view's live selection collection, and the optional Cache
			// pass below walks it a second time.
			ListView.SelectedListViewItemCollection selectedItems = this.scanListView.SelectedItems;
			if(appOpr ==1)
			{
				MessageBox.Show("Allow Application : Please try after completion of scanning","AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}

			if(scanListView.SelectedItems.Count ==0)
			{
				toolStripStatusLabel2.Text="Allow operation : Row(s) is not selected"; 
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			SetConnection();
			sql_con.Open();
			foreach(ListViewItem item in selectedItems){
			
				try
				{
					sql_cmd=sql_con.CreateCommand();
					// Matching by hash (sub-item 2) means that every path sharing that content
					// hash is allowed together. The value is stored as the text "1".
					sql_cmd.CommandText="update ScanList set Status ='"+1.ToString()+"' where Hash = ?";
					SQLiteParameter hash_parameter = sql_cmd.CreateParameter();
					hash_parameter.Value=item.SubItems[2].Text;
					sql_cmd.Parameters.Add(hash_parameter);
					sql_cmd.ExecuteNonQuery();
					sql_cmd.Dispose();
					// Sub-item 4 is the visible status column. It changes only when the update
					// succeeds, because an exception skips this line.
					item.SubItems[4].Text="Allow";
				}
				catch(Exception er)
				{
					MessageBox.Show("Exception:: "+er.Message,"AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				}
				Cursor.Current = Cursors.Default;
			}
			toolStripStatusLabel2.Text="Allow operation completed";
			sql_con.Close();
			// The connection is closed and disposed here, and SetConnection is called again before
			// the second pass opens it.
			sql_con.Dispose();
			// On OS major versions below 6, the Cache rows for the selected paths (sub-item 1) are
			// also deleted after the status change.
			if(Environment.OSVersion.Version.Major < 6) 
			{
			SetConnection();
			sql_con.Open();
			foreach(ListViewItem item in selectedItems){
			
				try
				{
					sql_cmd2=sql_con.CreateCommand();
					sql_cmd2.CommandText="delete from Cache  where  Path = ?";
					SQLiteParameter path_parameter = sql_cmd2.CreateParameter();
					path_parameter.Value=item.SubItems[1].Text;
					sql_cmd2.Parameters.Add(path_parameter);
					sql_cmd2.ExecuteNonQuery();
					sql_cmd2.Dispose();

				}
				catch(Exception er)
				{
					MessageBox.Show("Exception:: "+er.Message,"AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				}
				Cursor.Current = Cursors.Default;
			}
			toolStripStatusLabel2.Text="Block operation completed";
			sql_con.Close();
			sql_con.Dispose();

			}

		}

		/// <summary>
		/// Mirrors the allow handler but writes Status 0 and shows "Block". It has the same
		/// optional Cache cleanup on older OS versions.
		/// </summary>
		private void bt_block_Click(object sender, System.EventArgs e)
		{

			ListView.SelectedListViewItemCollection selectedItems = this.scanListView.SelectedItems;
			if(appOpr ==1)
			{
				MessageBox.Show("Block Application : Please try after completion of scanning","AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Information); 
				return;
			}
			if(scanListView.SelectedItems.Count ==0)
			{
				toolStripStatusLabel2.Text="Block operation : Row(s) is not selected"; 
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			SetConnection();
			sql_con.Open();
			foreach(ListViewItem item in selectedItems){
			
				try
				{
					sql_cmd=sql_con.CreateCommand();
					// As with allow, the update matches by hash, so every path with that hash is
					// blocked.
					sql_cmd.CommandText="update ScanList set Status ='"+0.ToString()+"' where Hash = ?";
					SQLiteParameter hash_parameter = sql_cmd.CreateParameter();
					hash_parameter.Value=item.SubItems[2].Text;
					sql_cmd.Parameters.Add(hash_parameter);
					sql_cmd.ExecuteNonQuery();
					sql_cmd.Dispose();
					item.SubItems[4].Text="Block";
				}
				catch(Exception er)
				{
					MessageBox.Show("Exception : "+er.Message,"AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
				Cursor.Current = Cursors.Default;
			}
			
			toolStripStatusLabel2.Text="Block operation completed";
			sql_con.Close();
			sql_con.Dispose();
			if(Environment.OSVersion.Version.Major < 6) 
			{
			SetConnection();
			sql_con.Open();
			foreach(ListViewItem item in selectedItems){
			
				try
				{
					sql_cmd2=sql_con.CreateCommand();
					sql_cmd2.CommandText="delete from Cache where  Path = ?";
					SQLiteParameter path_parameter = sql_cmd2.CreateParameter();
					path_parameter.Value=item.SubItems[1].Text;
					sql_cmd2.Parameters.Add(path_parameter);
					sql_cmd2.ExecuteNonQuery();
					sql_cmd2.Dispose();

				}
				catch(Exception er)
				{
					MessageBox.Show("Exception:: "+er.Message,"AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				}
				Cursor.Current = Cursors.Default;
			}
			toolStripStatusLabel2.Text="Block operation completed";
			sql_con.Close();
			sql_con.Dispose();

			}
		}

		/// <summary>
		/// Deletes the selected rows whose ProtectedBit is "0" from both ScanList and the list
		/// view, and counts the protected rows it skips.
		/// </summary>
		private void bt_remove_Click(object sender, System.EventArgs e)
		{
			string pb = "" ;
			int pid = 0;
			if(appOpr ==1)
			{
				MessageBox.Show("Remove Application : Please try after completion of scanning","AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			if(scanListView.SelectedItems.Count ==0)
			{
				toolStripStatusLabel2.Text="Delete operation : Row(s) is not selected"; 
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			SetConnection();
			sql_con.Open();

			// An index loop is used because items are removed during the walk. The i-- after
			// Remove stops the loop from skipping the item that shifts down; for example, removing
			// index 3 moves the old index 4 into slot 3.
			for(int i=0;i < scanListView.Items.Count;i++)
			{
				try
				{
					if(scanListView.Items[i].Selected==true)
					{
						sql_cmd=sql_con.CreateCommand();
						sql_cmd.CommandText="SELECT ProtectedBit From ScanList where Hash = ?";
						SQLiteParameter hash_parameter = sql_cmd.CreateParameter();
						hash_parameter.Value=scanListView.Items[i].SubItems[2].Text;
						sql_cmd.Parameters.Add(hash_parameter);
						sqlite_datareader = sql_cmd.ExecuteReader();
						if(sqlite_datareader.Read())
							pb = sqlite_datareader["ProtectedBit"].ToString();
						
						sqlite_datareader.Close();
						// Only rows whose ProtectedBit reads "0" are deleted; any other value is
						// counted in pid and left in place.
						if(pb =="0")
						{
							// The delete reuses sql_cmd with its hash parameter still bound, so it
							// removes every ScanList row with that hash.
							sql_cmd.CommandText="Delete From ScanList where Hash = ?";
							sql_cmd.ExecuteNonQuery();
							scanListView.Items[i].Remove();
							i--;
						}
						else
							pid=pid + 1;
					}
				}
				catch(Exception er)
				{
					MessageBox.Show("Exception : "+er.Message,"AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}
			// A single summary message is shown, however many protected rows were skipped.
			if(pid>0)
				MessageBox.Show("Windows Protected application's cannot be deleted.One or more selected applications is protected.","AppSamvid",MessageBoxButtons.OK,MessageBoxIcon.Information);
			
			toolStripStatusLabel2.Text="Delete operation completed";
			sql_con.Close();
			Cursor.Current = Cursors.Default;
			
		}

		
	}
}
