/*
 * Checks a typed password against the stored one and records every exit that is not a verified OK.
 * The OK handler hashes the text with SHA-256, writes the digest as lowercase hex and compares it
 * with the Key value minus its last ten characters. On a match it sets DialogResult and the dialog
 * closes. On a mismatch the dialog stays open. The FormClosing handler runs for every kind of
 * close and writes the cancel flag unless the result is OK.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AppcGui_new_
{
    /// <summary>
    /// Asks for the administrator password before a tray action. OK closes the prompt only for the
    /// password whose SHA-256 is stored in Key (less its 10-character salt); any other way out
    /// writes AppCancel = 1 to the program's key, which the caller reads and deletes.
    /// </summary>
    public partial class admPassword : Form
    {
        public admPassword(string type)
        {
            InitializeComponent();
        }

        private void bt_ok_Click(object sender, EventArgs e)
        {
            RegistryKey appcKey = Registry.LocalMachine.OpenSubKey("software\\SELLAZA Hyderabad\\AppSamvid\\");
            string regKeyVal = (string)appcKey.GetValue("Key");
            appcKey.Close();
            StringBuilder pwdHash = new StringBuilder();
            foreach (byte b in new HashCalculate().hash256(Encoding.UTF8.GetBytes(tb_password.Text)))
                pwdHash.Append(b.ToString("x2"));
            // For example, a Key of 64 hex digits followed by a 10-character salt leaves exactly
            // the 64-digit SHA-256 hex to compare. The salt is only cut off; it is never mixed
            // into the hash.
            if (pwdHash.ToString() == regKeyVal.Substring(0, regKeyVal.Length - 10))
            {
                // Setting DialogResult closes a modal dialog. The FormClosing handler then sees OK
                // and writes nothing.
                DialogResult = DialogResult.OK;
                return;
            }
            MessageBox.Show("Administrator password is in-correct, try again with correct password.", "AppSamvid", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // The box is emptied so that the next try starts blank.
            tb_password.Clear();
        }

        private void admPassword_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This branch runs for the Cancel button, Escape (which goes through CancelButton) and
            // the window's close box alike, because none of them sets OK.
            if (DialogResult != DialogResult.OK)
            {
                // The key is left open: under Mono, closing it would hide the value from the key the
                // caller opened before the prompt.
                RegistryKey appcKey = Registry.LocalMachine.OpenSubKey("software\\SELLAZA Hyderabad\\AppSamvid\\", true);
                appcKey.SetValue("AppCancel", 1, RegistryValueKind.DWord);
            }
        }

        private void InitializeComponent()
        {
            lbl_password = new Label();
            tb_password = new TextBox();
            bt_ok = new Button();
            bt_cancel = new Button();
            SuspendLayout();
            // lbl_password
            lbl_password.AutoSize = true;
            lbl_password.Location = new System.Drawing.Point(12, 15);
            lbl_password.Name = "lbl_password";
            lbl_password.Size = new System.Drawing.Size(133, 13);
            lbl_password.TabIndex = 0;
            lbl_password.Text = "Administrator Password :";
            // tb_password
            tb_password.Location = new System.Drawing.Point(15, 35);
            tb_password.Name = "tb_password";
            tb_password.PasswordChar = '*';
            tb_password.Size = new System.Drawing.Size(250, 20);
            tb_password.TabIndex = 1;
            // bt_ok
            bt_ok.Location = new System.Drawing.Point(109, 66);
            bt_ok.Name = "bt_ok";
            bt_ok.Size = new System.Drawing.Size(75, 23);
            bt_ok.TabIndex = 2;
            bt_ok.Text = "OK";
            bt_ok.UseVisualStyleBackColor = true;
            bt_ok.Click += new EventHandler(bt_ok_Click);
            // bt_cancel
            bt_cancel.DialogResult = DialogResult.Cancel;
            bt_cancel.Location = new System.Drawing.Point(190, 66);
            bt_cancel.Name = "bt_cancel";
            bt_cancel.Size = new System.Drawing.Size(75, 23);
            bt_cancel.TabIndex = 3;
            bt_cancel.Text = "Cancel";
            bt_cancel.UseVisualStyleBackColor = true;
            // admPassword
            AcceptButton = bt_ok;
            CancelButton = bt_cancel;
            ClientSize = new System.Drawing.Size(280, 101);
            Controls.Add(lbl_password);
            Controls.Add(tb_password);
            Controls.Add(bt_ok);
            Controls.Add(bt_cancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "admPassword";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "AppSamvid: Administrator Password";
            FormClosing += new FormClosingEventHandler(admPassword_FormClosing);
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.Label lbl_password;
        private System.Windows.Forms.TextBox tb_password;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
    }
}
