using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;

namespace AppcGui_new_
{
	// Token: 0x02000004 RID: 4
	public partial class mainForm : Form
	{
		// Token: 0x0600003C RID: 60 RVA: 0x000056BC File Offset: 0x000038BC
		private void scanListView_MouseClick(object sender, MouseEventArgs e)
		{
			this.listView = (sender as ListView);
			if (e.Button == MouseButtons.Right)
			{
				try
				{
					if (this.listView.SelectedItems.Count > 0)
					{
						this.focus = this.listView.SelectedItems[0].Index;
						this.selectedNoRow = this.listView.SelectedItems.Count;
						for (int i = 0; i < this.listView.SelectedItems.Count; i++)
						{
							ListViewItem listViewItem = this.listView.SelectedItems[i];
							this.rowAppName[i] = listViewItem.SubItems[1].Text;
							this.rowHash[i] = listViewItem.SubItems[2].Text;
							this.rowDetails[i] = listViewItem.SubItems[6].Text;
						}
						this.contextMenuStrip2.Show(Cursor.Position);
					}
					this.focus += this.selectedNoRow / 2;
				}
				catch (Exception)
				{
					MessageBox.Show("File analaysis, Exception occured.\r\nCheck if File exists.\r\nYou can select maximum of 20 files to analse.", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}

		// Token: 0x0600003D RID: 61 RVA: 0x00005790 File Offset: 0x00003990
		private void analyzeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			double score = 0.0;
			bool isMalicious = false;
			int analysedCount = 0;
			int row = 0;
			string connectionString = "Data Source=" + this.ScanList + ";Version=3;New=False;Compress=True;";
			if (mainForm.appOpr == 1)
			{
				MessageBox.Show("Either Initial System Scan or Folder Scan is running, try after completion of Scan operation.", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			try
			{
				row = 0;
				while (row < this.selectedNoRow)
				{
					score = 0.0;
					if ((this.rowAppName[row].ToLower().Contains(".exe") || this.rowAppName[row].ToLower().Contains(".dll")) && mainForm.IsFileMalicious(this.rowAppName[row], out score, out isMalicious))
					{
						using (SQLiteConnection sqliteConnection = new SQLiteConnection(connectionString))
						{
							using (SQLiteCommand sqliteCommand = new SQLiteCommand())
							{
								sqliteCommand.CommandText = "INSERT into analysisList (Hash,score) Values (@rhash,@skore)";
								sqliteCommand.Connection = sqliteConnection;
								sqliteCommand.Parameters.Add(new SQLiteParameter("@rhash", this.rowHash[row]));
								sqliteCommand.Parameters.Add(new SQLiteParameter("@skore", score));
								sqliteConnection.Open();
								sqliteCommand.ExecuteNonQuery();
								sqliteCommand.CommandText = "UPDATE ScanList SET PEDetect = @skore WHERE hash = @rhash";
								sqliteCommand.Parameters.Add(new SQLiteParameter("@skore", score));
								sqliteCommand.Parameters.Add(new SQLiteParameter("@rhash", this.rowHash[row]));
								sqliteCommand.ExecuteNonQuery();
							}
						}
						analysedCount++;
					}
					row++;
				}
				if (analysedCount > 0)
				{
					if (this.radioButton11.Checked)
					{
						this.radioButton11_Click(sender, e);
					}
					else if (this.radioButton12.Checked)
					{
						this.radioButton12_Click(sender, e);
					}
				}
				else
				{
					MessageBox.Show("This file cannot be analysed.", "AppSamvid: Analysis", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				if (this.editVisible)
				{
					this.listView.Items[this.focus].Selected = true;
					this.listView.Items[this.focus].EnsureVisible();
				}
				this.toolStripStatusLabel2.Text = "Analysis Completed for (" + analysedCount.ToString() + "/" + this.selectedNoRow.ToString() + ") row(s).";
			}
			catch (Exception ex)
			{
				MessageBox.Show(" analyzeToolStripMenuItem_Click() :: Following Exception Occured: " + ex.Message);
			}
		}

		// Token: 0x0600003E RID: 62 RVA: 0x00005A5C File Offset: 0x00003C5C
		private void detailsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				new ShowDetails(this.rowAppName[0], this.rowHash[0], this.rowDetails[0]).ShowDialog();
			}
			catch (Exception)
			{
				MessageBox.Show("Please analyze the selected binary first.", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		// Token: 0x0600003F RID: 63 RVA: 0x00005AD4 File Offset: 0x00003CD4
		private void checkMenuOptions(object sender, CancelEventArgs e)
		{
			if (this.selectedNoRow == 1)
			{
				this.contextMenuStrip2.Items.Add(this.detailsToolStripMenuItem);
				return;
			}
			this.contextMenuStrip2.Items.Remove(this.detailsToolStripMenuItem);
		}

		// Token: 0x06000041 RID: 65 RVA: 0x00005C64 File Offset: 0x00003E64
		private void button1_Click(object sender, EventArgs e)
		{
			string systemDrive = SystemDriveRoot;
			bool IsMalicious = false;
			bool IsSuccess = false;
			string appname = null;
			string hash = null;
			double score = 0.0;
			if (mainForm.appOpr == 1)
			{
				MessageBox.Show("Either Initial System Scan or Folder Scan is running, Please try after completion of Scan.", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			if (!this.radioButton11.Checked && !this.radioButton12.Checked)
			{
				MessageBox.Show("Please Select Drive Applications or Other Remaining Application.", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (MessageBox.Show("This will analyse all the files in the database, This process may take time depending upon no. of files in the database.\n\nAre you sure you want to Analyse All Files ?\n\n", "AppSamvid : Analyse All", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
			{
				return;
			}
			this.toolStripStatusLabel2.Text = "Files are being analysed, wait for few minutes.";
			this.groupBox6.Enabled = false;
			this.groupBox4.Enabled = false;
			Thread thread = new Thread(delegate ()
			{
				string str = "Data Source=" + this.ScanList + ";Version=3;New=False;Compress=True;";
				try
				{
					using (SQLiteConnection sqliteConnection = new SQLiteConnection(str))
					{
						using (SQLiteCommand sqliteCommand = new SQLiteCommand())
						{
							sqliteCommand.Connection = sqliteConnection;
							if (this.radioButton11.Checked)
							{
								sqliteCommand.CommandText = "SELECT * FROM ScanList where Path LIKE @drive";
								sqliteCommand.Parameters.Add(new SQLiteParameter("@drive", systemDrive + "%"));
							}
							if (this.radioButton12.Checked)
							{
								sqliteCommand.CommandText = "SELECT * FROM ScanList where Path NOT LIKE @drive";
								sqliteCommand.Parameters.Add(new SQLiteParameter("@drive", systemDrive + "%"));
							}
							sqliteConnection.Open();
							using (SQLiteDataReader sqliteDataReader = sqliteCommand.ExecuteReader())
							{
								mainForm.analyseOn = 1;
								while (sqliteDataReader.Read())
								{
									appname = sqliteDataReader["Path"].ToString();
									hash = sqliteDataReader["Hash"].ToString();
									if (appname.ToLower().Contains(".exe") || appname.ToLower().Contains(".dll"))
									{
										IsSuccess = mainForm.IsFileMalicious(appname, out score, out IsMalicious);
										if (IsSuccess)
										{
											try
											{
												using (SQLiteCommand sqliteCommand2 = new SQLiteCommand())
												{
													sqliteCommand2.Connection = sqliteConnection;
													sqliteCommand2.CommandText = "INSERT into analysisList (Hash,score) Values (@hsh,@skore)";
													sqliteCommand2.Parameters.Add(new SQLiteParameter("@hsh", hash));
													sqliteCommand2.Parameters.Add(new SQLiteParameter("@skore", score));
													sqliteCommand2.ExecuteNonQuery();
													sqliteCommand2.CommandText = "UPDATE ScanList SET PEDetect = @skore WHERE hash = @hsh ";
													sqliteCommand2.Parameters.Add(new SQLiteParameter("@skore", score));
													sqliteCommand2.Parameters.Add(new SQLiteParameter("@hsh", hash));
													sqliteCommand2.ExecuteNonQuery();
												}
											}
											catch (Exception ex)
											{
												MessageBox.Show("Exception in Insert/update: " + ex.Message, "AppSamvid: Analyse All", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
											}
										}
									}
								}
								mainForm.analyseOn = 0;
							}
						}
					}
				}
				catch (Exception ex2)
				{
					MessageBox.Show("Exception Reading:" + ex2.Message, "AppSamvid: Analyse All", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					mainForm.analyseOn = 0;
				}
				this.Invoke((MethodInvoker)delegate
				{
				if (this.radioButton11.Checked)
				{
					this.radioButton11_Click(sender, e);
				}
				else if (this.radioButton12.Checked)
				{
					this.radioButton12_Click(sender, e);
				}
				this.toolStripStatusLabel2.Text = "Analysis All Operation Completed.";
				this.groupBox6.Enabled = true;
				this.groupBox4.Enabled = true;
				});
			});
			thread.Start();
		}

		// Token: 0x06000045 RID: 69 RVA: 0x00006962 File Offset: 0x00004B62
		private void scanListView_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		// Token: 0x06000046 RID: 70 RVA: 0x00006962 File Offset: 0x00004B62
		private void homesplitContainer_Panel1_Paint(object sender, PaintEventArgs e)
		{
		}

		// Token: 0x06000047 RID: 71 RVA: 0x00006962 File Offset: 0x00004B62
		private void rB_protection_CheckedChanged(object sender, EventArgs e)
		{
		}

		// Token: 0x06000049 RID: 73 RVA: 0x00006962 File Offset: 0x00004B62
		private void SettingOptions_Enter(object sender, EventArgs e)
		{
		}

		// Token: 0x0600004A RID: 74 RVA: 0x00006962 File Offset: 0x00004B62
		private void groupBox6_Enter(object sender, EventArgs e)
		{
		}

		// Token: 0x0600004C RID: 76 RVA: 0x00006962 File Offset: 0x00004B62
		private void rb_Suspend_CheckedChanged(object sender, EventArgs e)
		{
		}

		// Token: 0x0600004E RID: 78 RVA: 0x00006990 File Offset: 0x00004B90
		private void linkLabel4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			AboutUs aboutUs = new AboutUs();
			aboutUs.ShowDialog();
		}

		// Token: 0x06000052 RID: 82 RVA: 0x00006962 File Offset: 0x00004B62
		private void rB_protectionE_CheckedChanged(object sender, EventArgs e)
		{
		}

		// Token: 0x06000055 RID: 85 RVA: 0x00006962 File Offset: 0x00004B62
		private void rB_InitScan_CheckedChanged(object sender, EventArgs e)
		{
			this.bt_scanStart.Enabled = this.rB_InitScan.Checked;
		}

		// Token: 0x06000056 RID: 86 RVA: 0x00006962 File Offset: 0x00004B62
		private void lbl_TotApps_Click(object sender, EventArgs e)
		{
		}

		// Token: 0x06000057 RID: 87 RVA: 0x00006962 File Offset: 0x00004B62
		private void lbl_AppSamvidStateVal_Click(object sender, EventArgs e)
		{
		}

		// Token: 0x0600006B RID: 107 RVA: 0x00002128 File Offset: 0x00000328
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
