/*
 * Dialog for editing database connection settings, prefilled from an existing DBInfoEntity or from
 * defaults when none is given. Save checks the inputs, writes a new DBInfoEntity under DB_INFO
 * through ConfigManager, and closes with DialogResult.Ignore. Cancel closes with
 * DialogResult.Cancel and writes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ConfigSupport;
using Entities.SystemInfoEntities;

namespace PKNKApplication.Forms.Splash
{
    /// <summary>
    /// Thong tin ket noi co so du lieu; Luu ghi DB_INFO vao System.DAT
    /// </summary>
    public class DBInfoForm : Form
    {
        private TextBox txtServer;
        private TextBox txtPort;
        private TextBox txtDBName;
        private TextBox txtUserName;
        private TextBox txtDBPass;

        /// <summary>
        /// The layout is built in code: five labelled rows at fixed positions, with the two buttons
        /// placed below them.
        /// </summary>
        public DBInfoForm(DBInfoEntity dbInfo)
        {
            Text = "Thông tin kết nối cơ sở dữ liệu";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            BackColor = Color.WhiteSmoke;
            ClientSize = new Size(330, 200);
            // With a null dbInfo, the defaults are server localhost, port 3306 and database
            // quatevo, with empty credentials.
            txtServer = AddField("Máy chủ", 0, dbInfo == null ? "localhost" : dbInfo.Server);
            txtPort = AddField("Cổng", 1, dbInfo == null ? "3306" : dbInfo.Port.ToString());
            txtDBName = AddField("Cơ sở dữ liệu", 2, dbInfo == null ? "quatevo" : dbInfo.DBName);
            txtUserName = AddField("Tên đăng nhập", 3, dbInfo == null ? "" : dbInfo.UserName);
            txtDBPass = AddField("Mật khẩu", 4, dbInfo == null ? "" : dbInfo.DBPass);
            txtDBPass.UseSystemPasswordChar = true;
            Button bntSave = new Button();
            bntSave.Text = "&Lưu";
            bntSave.SetBounds(162, 165, 75, 25);
            bntSave.Click += new EventHandler(bntSave_Click);
            Button bntCancel = new Button();
            bntCancel.Text = "&Hủy bỏ";
            // Setting DialogResult on the button closes the modal form with Cancel without needing
            // a click handler.
            bntCancel.DialogResult = DialogResult.Cancel;
            bntCancel.SetBounds(243, 165, 75, 25);
            Controls.Add(bntSave);
            Controls.Add(bntCancel);
            // Enter triggers Save and Esc triggers Cancel.
            AcceptButton = bntSave;
            CancelButton = bntCancel;
        }

        private TextBox AddField(string label, int row, string value)
        {
            Label lbl = new Label();
            lbl.Text = label;
            // Rows are 30 pixels apart: row 4 puts the label at y = 135 and the text box at y =
            // 132, which leaves room for the buttons at y = 165.
            lbl.SetBounds(12, 15 + row * 30, 100, 20);
            TextBox txt = new TextBox();
            txt.Text = value;
            txt.SetBounds(118, 12 + row * 30, 200, 20);
            Controls.Add(lbl);
            Controls.Add(txt);
            return txt;
        }

        private void bntSave_Click(object sender, EventArgs e)
        {
            int port;
            // Server and database must be non-blank and the port must parse as an int, while user
            // name and password may be empty. For example, a port typed as "33o6" fails TryParse
            // and the dialog stays open.
            if (txtServer.Text.Trim() == "" || txtDBName.Text.Trim() == "" || !int.TryParse(txtPort.Text, out port))
            {
                MessageBox.Show(this, "Hãy nhập máy chủ, cổng (số) và tên cơ sở dữ liệu!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DBInfoEntity dbInfo = new DBInfoEntity();
            // Server and database are trimmed, but user name and password keep their exact text,
            // spaces included.
            dbInfo.Server = txtServer.Text.Trim();
            dbInfo.Port = port;
            dbInfo.DBName = txtDBName.Text.Trim();
            dbInfo.UserName = txtUserName.Text;
            dbInfo.DBPass = txtDBPass.Text;
            // The setting is written to the config file at once. ConfigManager.Init must have run
            // first, or getConfiguration returns null and this call throws.
            ConfigManager.getConfiguration().setConfig("DB_INFO", dbInfo);
            // Assigning DialogResult closes the modal dialog, and Ignore, not OK, is the value
            // returned after a successful save.
            DialogResult = DialogResult.Ignore;
        }
    }
}
