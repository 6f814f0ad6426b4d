/*
 * Builds a fixed dialog that shows one row's path, hash and analysis in three read-only text
 * boxes. OK, which is also the Accept button, closes it with DialogResult.OK.
 */
using System.Windows.Forms;

namespace AppcGui_new_
{
    /// <summary>
    /// Shows the path, hash and analysis of one whitelist row, read-only.
    /// </summary>
    public partial class ShowDetails : Form
    {
        public ShowDetails(string path, string hash, string details)
        {
            InitializeComponent();
            // The boxes are filled only after InitializeComponent has created them; before that
            // call the fields are still null.
            tb_path.Text = path;
            tb_hash.Text = hash;
            tb_details.Text = details;
        }

        private void InitializeComponent()
        {
            lbl_path = new Label();
            tb_path = new TextBox();
            lbl_hash = new Label();
            tb_hash = new TextBox();
            lbl_details = new Label();
            tb_details = new TextBox();
            bt_ok = new Button();
            SuspendLayout();
            // lbl_path
            lbl_path.AutoSize = true;
            lbl_path.Location = new System.Drawing.Point(12, 15);
            lbl_path.Name = "lbl_path";
            lbl_path.Size = new System.Drawing.Size(32, 13);
            lbl_path.TabIndex = 0;
            lbl_path.Text = "Path :";
            // tb_path
            tb_path.Location = new System.Drawing.Point(80, 12);
            tb_path.Name = "tb_path";
            tb_path.ReadOnly = true;
            tb_path.Size = new System.Drawing.Size(330, 20);
            tb_path.TabIndex = 1;
            // lbl_hash
            lbl_hash.AutoSize = true;
            lbl_hash.Location = new System.Drawing.Point(12, 41);
            lbl_hash.Name = "lbl_hash";
            lbl_hash.Size = new System.Drawing.Size(35, 13);
            lbl_hash.TabIndex = 2;
            lbl_hash.Text = "Hash :";
            // tb_hash
            tb_hash.Location = new System.Drawing.Point(80, 38);
            tb_hash.Name = "tb_hash";
            tb_hash.ReadOnly = true;
            tb_hash.Size = new System.Drawing.Size(330, 20);
            tb_hash.TabIndex = 3;
            // lbl_details
            lbl_details.AutoSize = true;
            lbl_details.Location = new System.Drawing.Point(12, 67);
            lbl_details.Name = "lbl_details";
            lbl_details.Size = new System.Drawing.Size(52, 13);
            lbl_details.TabIndex = 4;
            lbl_details.Text = "Analysis :";
            // tb_details
            tb_details.Location = new System.Drawing.Point(80, 64);
            tb_details.Name = "tb_details";
            tb_details.ReadOnly = true;
            tb_details.Size = new System.Drawing.Size(330, 20);
            tb_details.TabIndex = 5;
            // bt_ok
            bt_ok.DialogResult = DialogResult.OK;
            bt_ok.Location = new System.Drawing.Point(335, 94);
            bt_ok.Name = "bt_ok";
            bt_ok.Size = new System.Drawing.Size(75, 23);
            bt_ok.TabIndex = 6;
            bt_ok.Text = "OK";
            bt_ok.UseVisualStyleBackColor = true;
            // ShowDetails
            AcceptButton = bt_ok;
            ClientSize = new System.Drawing.Size(422, 129);
            Controls.Add(lbl_path);
            Controls.Add(tb_path);
            Controls.Add(lbl_hash);
            Controls.Add(tb_hash);
            Controls.Add(lbl_details);
            Controls.Add(tb_details);
            Controls.Add(bt_ok);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ShowDetails";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Show Details";
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.Label lbl_path;
        private System.Windows.Forms.TextBox tb_path;
        private System.Windows.Forms.Label lbl_hash;
        private System.Windows.Forms.TextBox tb_hash;
        private System.Windows.Forms.Label lbl_details;
        private System.Windows.Forms.TextBox tb_details;
        private System.Windows.Forms.Button bt_ok;
    }
}
