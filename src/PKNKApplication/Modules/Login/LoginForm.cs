/*
 * Shows a borderless login panel. Its button, also the form's Enter action, sends the trimmed user
 * name and the raw password to the owning LoginModule and reports any error it returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SupportLibrary.Forms;

namespace PKNKApplication.Modules.Login
{
    public class LoginForm : Form
    {
        private LoginModule module;
        private TextBox txtUserName;
        private TextBox txtPassword;
        private Button bntLogin;

        /// <summary>
        /// Controls sit at fixed pixel positions inside one group box; the module is kept for the
        /// login call.
        /// </summary>
        public LoginForm(LoginModule module)
        {
            this.module = module;
            FormBorderStyle = FormBorderStyle.None;
            BackColor = Color.WhiteSmoke;
            GroupBox groupBox = new GroupBox();
            groupBox.Text = "Đăng nhập hệ thống";
            groupBox.SetBounds(20, 20, 300, 130);
            Label lblUserName = new Label();
            lblUserName.Text = "Tên đăng nhập";
            lblUserName.SetBounds(12, 28, 90, 20);
            txtUserName = new TextBox();
            txtUserName.SetBounds(105, 25, 180, 20);
            Label lblPassword = new Label();
            lblPassword.Text = "Mật khẩu";
            lblPassword.SetBounds(12, 58, 90, 20);
            txtPassword = new TextBox();
            txtPassword.UseSystemPasswordChar = true;
            txtPassword.SetBounds(105, 55, 180, 20);
            bntLogin = new Button();
            bntLogin.Text = "Đăng nhập";
            bntLogin.SetBounds(195, 90, 90, 25);
            bntLogin.Click += new EventHandler(bntLogin_Click);
            groupBox.Controls.AddRange(new Control[] { lblUserName, txtUserName, lblPassword, txtPassword, bntLogin });
            Controls.Add(groupBox);
            AcceptButton = bntLogin;
        }

        /// <summary>
        /// Empties both fields and resets nothing else.
        /// </summary>
        public void Clear()
        {
            txtUserName.Text = "";
            txtPassword.Text = "";
        }

        private void bntLogin_Click(object sender, EventArgs e)
        {
            // Only the user name is trimmed, so spaces in a password are kept. A null result means
            // success and nothing more happens here. Any other string is shown as the error, and
            // focus returns to the password box for another try.
            string error = module.Login(txtUserName.Text.Trim(), txtPassword.Text);
            if (error != null)
            {
                ExMessageBox.Show(error, "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtPassword.Focus();
            }
        }
    }
}
