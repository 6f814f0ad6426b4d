/*
 * Handles the Apply action of a settings form that moves a protection service between enforcing,
 * suspended, disabled and installation states. Each branch reads a mode DWORD under an HKLM key
 * and checks the boot mode and the status of the Windows service through one ServiceController. It
 * then changes the service, rewrites the mode, and updates a status label and a tray balloon to
 * match. Turning installation mode off first drains the Updates table of a SQLite database: each
 * listed file is hashed with MD5, and executable-type files are copied into ScanList. The mode is
 * reread after each write, and the label changes only when the reread confirms the new value.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Principal;
using System.ServiceProcess;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Resources;
using System.IO;
using System.Security.AccessControl;
using Microsoft.Win32;
using System.Data.SQLite;

namespace AppcGui_new_
{
	public partial class mainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Native entry point in awlScanner.dll. The string is marshalled as LPWStr, a
		/// null-terminated UTF-16 pointer, and the int result is returned unchanged.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("awlScanner.dll")]
		public static extern int scan([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string str);


        /// <summary>
        /// Tray icon shared by every balloon notification. Each branch sets the text, title and
        /// icon before calling ShowBalloonTip, so no earlier setting carries over.
        /// </summary>
        private System.Windows.Forms.NotifyIcon as_notifyIcon;
        /// <summary>
        /// rB_update and rB_protection choose which group applies. The E and D buttons under each
        /// choose enable or disable, and rB_protectionDP chooses the persistent disable that writes
        /// mode 3.
        /// </summary>
        private System.Windows.Forms.RadioButton rB_updateE;
        private System.Windows.Forms.RadioButton rB_updateD;
        private System.Windows.Forms.RadioButton rB_update;
        private System.Windows.Forms.RadioButton rB_protectionD;
        private System.Windows.Forms.RadioButton rB_protectionE;
        private System.Windows.Forms.RadioButton rB_protection;
        /// <summary>
        /// Status label. Its text and colour are set only after the mode value reread from the
        /// registry matches the value just written.
        /// </summary>
        private System.Windows.Forms.Label lbl_AppSamvidStateVal;
        private System.Windows.Forms.RadioButton rB_protectionDP;
        #region old code 
        /// <summary>
        /// Rejects every option while the mode is 2 (initial scan pending). As the branches use
        /// them, mode 0 is the ordinary state (shown as Suspended once the service is stopped), 1
        /// is installation mode and 3 is disabled. If neither group is selected, only a message is
        /// shown; there is no return, but both later blocks are skipped because their radio buttons
        /// are unchecked.
        /// </summary>
        private void bt_ok_Click_old(object sender, System.EventArgs e)
		{
			// The same controller serves the whole click. Windows service names are
			// case-insensitive, so "appcsrv" here and "AppcSrv" passed to the helpers name the
			// same service.
			ServiceController serviceController1 = new ServiceController("appcsrv");
			// Opened writable because several branches write the mode. If the key is missing,
			// subKey is null and the next line throws; each (Int32) cast also throws unless the
			// value exists as a DWORD. Only the installation-mode try blocks catch such errors.
			RegistryKey subKey = Registry.LocalMachine.OpenSubKey(@"software\SELLAZA Hyderabad\AppSamvid\", true);
			if ((Int32)subKey.GetValue("AppcUpdateMode") == 2)
			{
				MessageBox.Show("Unable to Apply the Option you have selected because Initial Scan is not yet performed", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			else if ((!rB_update.Checked) && (!rB_protection.Checked))
			{
				MessageBox.Show("Please select one of the options to Apply", "Appsamvid", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			if (rB_protection.Checked)
			{
				// Safe mode and safe mode with networking both count as not Normal.
				BootMode bootMode = SystemInformation.BootMode;
				// Enabling is refused in safe mode, in installation mode (1) and while the scan is
				// pending (2). A disabled state (3) is first reset to 0, so enabling from Disabled
				// goes 3 → 0 and then starts the service.
				if (rB_protectionE.Checked)
				{
					if (bootMode != BootMode.Normal)
					{
						MessageBox.Show("System is in safe mode. In safe mode protection cannot be enabled", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
					else if ((Int32)subKey.GetValue("AppcUpdateMode") == 1)
					{
						MessageBox.Show("Unable to enable the protection because AppSamvid is in Installation Mode", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
					else if ((Int32)subKey.GetValue("AppcUpdateMode") == 2)
					{
						MessageBox.Show("Initial Scan not Performed yet. First perform initial scan then enable the Protection", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					else if ((Int32)subKey.GetValue("AppcUpdateMode") == 3)
					{
						subKey.SetValue("AppcUpdateMode", 0, RegistryValueKind.DWord);
					}
					// Any status other than Running, including StartPending or Paused, leads to
					// StartProtection. The label is then set without rereading the service status.
					if (!serviceController1.Status.Equals(ServiceControllerStatus.Running))
					{
						StartProtection("AppcSrv");
						lbl_AppSamvidStateVal.Text = "Enforcement ON";
						lbl_AppSamvidStateVal.ForeColor = Color.Green;
						as_notifyIcon.BalloonTipText = "AppSamvid Protection Enabled!!!";
						as_notifyIcon.BalloonTipTitle = "AppSamvid";
						as_notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
						as_notifyIcon.ShowBalloonTip(1);
					}
					else
					{
						MessageBox.Show("Protection is already enabled", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
				}
				else if (rB_protectionD.Checked)
				{
					// Suspend stops the service but leaves the mode at 0 rather than 3; a mode of
					// 3 is lowered to 0 after the stop.
					if ((Int32)subKey.GetValue("AppcUpdateMode") == 1)
					{
						MessageBox.Show("Unable to disable the protection because AppSamvid is in Installation Mode", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
					else if (!serviceController1.Status.Equals(ServiceControllerStatus.Stopped))
					{
						StopProtection("AppcSrv");
						if ((Int32)subKey.GetValue("AppcUpdateMode") == 3)
						{
							subKey.SetValue("AppcUpdateMode", 0, RegistryValueKind.DWord);
						}
                        // The label changes only if the reread value is 0.
                        if ((Int32)subKey.GetValue("AppcUpdateMode") == 0)
                        {
                            lbl_AppSamvidStateVal.Text = "Suspended";
							lbl_AppSamvidStateVal.ForeColor = Color.Red;
                        }
                        as_notifyIcon.BalloonTipText = "AppSamvid Protection Suspended!!!";
						as_notifyIcon.BalloonTipTitle = "AppSamvid";
						as_notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
						as_notifyIcon.ShowBalloonTip(1);
					}
                    else
                     {
                        // When the service is already stopped, a mode of 3 is simply lowered to 0
                        // and the label switched to Suspended, with no balloon. Any other mode
                        // produces the already-disabled message.
                        if ((Int32)subKey.GetValue("AppcUpdateMode") == 3)
                        {
                            subKey.SetValue("AppcUpdateMode", 0, RegistryValueKind.DWord);
                            if ((Int32)subKey.GetValue("AppcUpdateMode") == 0)
                            {
                                lbl_AppSamvidStateVal.Text = "Suspended";
                                lbl_AppSamvidStateVal.ForeColor = Color.Red;
                                return;
                            }
                        }
                        else
                        {
                            MessageBox.Show("Protection is already disabled", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        return;
                    }
                }
                else if(rB_protectionDP.Checked)
                {
                    // Unlike suspend, the persistent disable is allowed in safe mode. There the
                    // service is not touched and only mode 3 is written.
                    if (bootMode != BootMode.Normal)
                    {
                        // In safe mode, only set the registry key.
                        subKey.SetValue("AppcUpdateMode", 3, RegistryValueKind.DWord);
                        if ((Int32)subKey.GetValue("AppcUpdateMode") == 3)
                        {
                            lbl_AppSamvidStateVal.Text = "Disabled";
                            lbl_AppSamvidStateVal.ForeColor = Color.Red;
                        }
                        return;
                    }
                    else if ((Int32)subKey.GetValue("AppcUpdateMode") == 1)
                    {
                        MessageBox.Show("Unable to disable the protection because AppSamvid is in Installation Mode", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    else if (!serviceController1.Status.Equals(ServiceControllerStatus.Stopped))
                    {
                        // The running service is stopped before 3 is written, so the Disabled
                        // label follows both steps.
                        StopProtection("AppcSrv");
                        subKey.SetValue("AppcUpdateMode", 3, RegistryValueKind.DWord);
                        if ((Int32)subKey.GetValue("AppcUpdateMode") == 3)
                        {
                            lbl_AppSamvidStateVal.Text = "Disabled";
                            lbl_AppSamvidStateVal.ForeColor = Color.Red;
                        }
                        as_notifyIcon.BalloonTipText = "AppSamvid Protection Disabled!!!";
                        as_notifyIcon.BalloonTipTitle = "AppSamvid";
                        as_notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
                        as_notifyIcon.ShowBalloonTip(1);
                    }
                    else
                    {
                        // When the service is already stopped, only mode 0 is raised to 3. A mode
                        // already at 3, or any other value, gives the already-disabled message.
                        if ((Int32)subKey.GetValue("AppcUpdateMode") == 0)
                        {
                            subKey.SetValue("AppcUpdateMode", 3, RegistryValueKind.DWord);
                            if ((Int32)subKey.GetValue("AppcUpdateMode") == 3)
                            {
                                lbl_AppSamvidStateVal.Text = "Disabled";
                                lbl_AppSamvidStateVal.ForeColor = Color.Red;
                                return;
                            }
                        }
                        else
                        {
                            MessageBox.Show("Protection is already disabled", "Appsamvid", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        return;
                    }
                }
                else
				{
					// Reached when the protection group is chosen without any of its three
					// buttons.
					MessageBox.Show("Please select one of the Protection option before you apply", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			if (rB_update.Checked)
			{
				BootMode bootMode = SystemInformation.BootMode;
				if (rB_updateE.Checked)
				{
					// Both enabling and disabling installation mode are refused in safe mode.
					if (bootMode != BootMode.Normal)
					{
						MessageBox.Show("System is in safe mode. Installation mode cannot be enabled in safe mode", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
					try
					{
						if ((Int32)subKey.GetValue("AppcUpdateMode") != 1)
						{
							// Asks for confirmation because the service is restarted under mode 1.
							// Cancel returns with nothing changed.
							if (MessageBox.Show("If you turn ON the Installation Mode, protection will be disabled.\nIf you still you want to continue then click OK otherwise Cancel.", "AppSamvid", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
							{
								// The order is stop, write 1, then start, so the service is
								// started only after the value is 1. A service that was already
								// stopped is started here as well, because the Stopped check runs
								// after the write.
								if (serviceController1.Status.Equals(ServiceControllerStatus.Running))
								{
									serviceController1.Stop();
									// WaitForStatus throws System.ServiceProcess.TimeoutException
									// if ServiceTimeout passes first; the surrounding catch shows
									// it as a message.
									serviceController1.WaitForStatus(ServiceControllerStatus.Stopped, ServiceTimeout);
								}
								subKey.OpenSubKey("AppcUpdateMode", RegistryKeyPermissionCheck.Default, RegistryRights.SetValue);
								subKey.SetValue("AppcUpdateMode", 1, RegistryValueKind.DWord);
								if (serviceController1.Status.Equals(ServiceControllerStatus.Stopped))
								{
									serviceController1.Start();
									serviceController1.WaitForStatus(ServiceControllerStatus.Running, ServiceTimeout);
								}
								if ((Int32)subKey.GetValue("AppcUpdateMode") == 1)
								{
									lbl_AppSamvidStateVal.Text = "Installation Mode";
									lbl_AppSamvidStateVal.ForeColor = Color.Black;
								}
								as_notifyIcon.BalloonTipText = "AppSamvid Installation Mode Enabled!!!";
								as_notifyIcon.BalloonTipTitle = "AppSamvid";
								as_notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
								as_notifyIcon.ShowBalloonTip(1);
								subKey.Close();
							}
							else
							{
								return;
							}
						}
						else
						{
							MessageBox.Show("Installation Mode is already enabled", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}

					catch (Exception ex)
					{
						MessageBox.Show("Exception : " + ex.Message, "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}

				else if (rB_updateD.Checked)
				{
					if (bootMode != BootMode.Normal)
					{
						MessageBox.Show("System is in safe mode. Installation mode cannot be disabled in safe mode", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
					// Before leaving installation mode, every file recorded in Updates is moved
					// into ScanList with its current hash. This database work runs outside any
					// try, so a database error propagates out of the click.
					string path;
					int position;

					subKey.OpenSubKey("AppcUpdateMode", RegistryKeyPermissionCheck.Default, RegistryRights.SetValue);

					SetConnection();
					sql_con.Open();
					sql_cmd = sql_con.CreateCommand();
					// DISTINCT means a path logged several times is hashed once, and its single
					// DELETE later removes every duplicate row.
					sql_cmd.CommandText = "Select DISTINCT Path from Updates";
					sqlite_datareader = sql_cmd.ExecuteReader();
					while (sqlite_datareader.Read())
					{
						path = sqlite_datareader["Path"].ToString();
						// A failure for one path, such as a missing or locked file or a failed
						// insert, is swallowed and the loop continues. The Updates rows for that
						// path remain because the DELETE is not reached, so the next pass picks
						// the path up again.
						try
						{
							FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
							MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
							byte[] HashValue = md5.ComputeHash(fs);
							fs.Close();
							// Builds lowercase hex with two digits per byte: byte 0x0A gives "0a",
							// so the 16-byte MD5 becomes a 32-character string.
							StringBuilder sb = new StringBuilder();
							for (int i = 0; i < HashValue.Length; i++)
							{
								sb.Append(HashValue[i].ToString("x2"));
							}
							// The extension is the text after the last dot, so "C:\apps\Tool.EXE"
							// gives "exe" and matches. With no dot, LastIndexOf returns -1 and
							// Substring(0) is the whole path. Only .exe, .jar, .class and .war
							// files are inserted, with ProtectedBit '0' and Status '1'; every
							// other hashed file is just removed from Updates.
							position = path.LastIndexOf(".");
							if (path.Substring(position + 1).ToLower() == "exe" || path.Substring(position + 1).ToLower() == "jar" || path.Substring(position + 1).ToLower() == "class" || path.Substring(position + 1).ToLower() == "war")
							{
								// A fresh command for each statement keeps @path and @hash
								// parameters from earlier iterations from piling up on one
								// command.
								sql_cmd = sql_con.CreateCommand();
								sql_cmd.CommandText = "Insert into ScanList (Path,Hash,ProtectedBit,Status) Values (@path,@hash,'0','1')";
								sql_cmd.Parameters.AddWithValue("@path", path);
								sql_cmd.Parameters.AddWithValue("@hash", sb.ToString());
								sql_cmd.ExecuteNonQuery();
							}
							sql_cmd = sql_con.CreateCommand();
							sql_cmd.CommandText = "DELETE FROM Updates WHERE Path = @path";
							sql_cmd.Parameters.AddWithValue("@path", path);
							sql_cmd.ExecuteNonQuery();
						}
						catch (Exception)
						{
						}
					}
					sqlite_datareader.Close();
					sql_con.Close();
					try
					{
						// Only mode 1 is changed back. The service is stopped and the mode set to
						// 0 without a restart, so leaving installation mode ends in the suspended
						// state.
						if ((Int32)subKey.GetValue("AppcUpdateMode") == 1)
						{
							if (serviceController1.Status.Equals(ServiceControllerStatus.Running))
							{
								serviceController1.Stop();
								serviceController1.WaitForStatus(ServiceControllerStatus.Stopped, ServiceTimeout);
							}
							subKey.SetValue("AppcUpdateMode", 0, RegistryValueKind.DWord);
							// The label switches to Suspended only when the reread mode is 0 and
							// the service reports Stopped.
							if ((Int32)subKey.GetValue("AppcUpdateMode") == 0 && serviceController1.Status == ServiceControllerStatus.Stopped)
							{
								lbl_AppSamvidStateVal.Text = "Suspended";
								lbl_AppSamvidStateVal.ForeColor = Color.Red;
							}
                            as_notifyIcon.BalloonTipText = "AppSamvid Installation Mode Disabled!!!";
							as_notifyIcon.BalloonTipTitle = "AppSamvid";
							as_notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
							as_notifyIcon.ShowBalloonTip(1);
							
							subKey.Close();
						}
						else
						{
							MessageBox.Show("Installation Mode is already disabled", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					catch (Exception ex)
					{
						MessageBox.Show("Exception : " + ex.Message, "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				else
				{
					// Reached when the installation group is chosen without enable or disable.
					MessageBox.Show("Please select one of the Installation Mode options before you apply", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}
        #endregion old code
    }

}
