/*
 * Builds a fixed-size About dialog of three labels and an OK button, which is also the Accept
 * button and closes it with DialogResult.OK. The version label is filled in after layout from the
 * product version.
 */
using System.Windows.Forms;

namespace AppcGui_new_
{
    /// <summary>
    /// Shows the program's title, its version and what it is.
    /// </summary>
    public partial class AboutUs : Form
    {
        public AboutUs()
        {
            InitializeComponent();
            lbl_version.Text = "Version " + Application.ProductVersion;
        }

        private void InitializeComponent()
        {
            lbl_title = new Label();
            lbl_version = new Label();
            lbl_desc = new Label();
            bt_ok = new Button();
            SuspendLayout();
            // lbl_title
            lbl_title.AutoSize = true;
            lbl_title.Location = new System.Drawing.Point(12, 15);
            lbl_title.Name = "lbl_title";
            lbl_title.Size = new System.Drawing.Size(206, 13);
            lbl_title.TabIndex = 0;
            lbl_title.Text = "AppSamvid - File Whitelisting Software";
            // lbl_version
            lbl_version.AutoSize = true;
            lbl_version.Location = new System.Drawing.Point(12, 38);
            lbl_version.Name = "lbl_version";
            lbl_version.Size = new System.Drawing.Size(42, 13);
            lbl_version.TabIndex = 1;
            // lbl_desc
            lbl_desc.AutoSize = true;
            lbl_desc.Location = new System.Drawing.Point(12, 61);
            lbl_desc.Name = "lbl_desc";
            lbl_desc.Size = new System.Drawing.Size(190, 13);
            lbl_desc.TabIndex = 2;
            lbl_desc.Text = "An Application whitelisting Solution";
            // bt_ok
            bt_ok.DialogResult = DialogResult.OK;
            bt_ok.Location = new System.Drawing.Point(187, 88);
            bt_ok.Name = "bt_ok";
            bt_ok.Size = new System.Drawing.Size(75, 23);
            bt_ok.TabIndex = 3;
            bt_ok.Text = "OK";
            bt_ok.UseVisualStyleBackColor = true;
            // AboutUs
            AcceptButton = bt_ok;
            ClientSize = new System.Drawing.Size(274, 123);
            Controls.Add(lbl_title);
            Controls.Add(lbl_version);
            Controls.Add(lbl_desc);
            Controls.Add(bt_ok);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutUs";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "About Us";
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.Label lbl_title;
        private System.Windows.Forms.Label lbl_version;
        private System.Windows.Forms.Label lbl_desc;
        private System.Windows.Forms.Button bt_ok;
    }
}
