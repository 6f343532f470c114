using System.Collections.Generic;
using System.Windows.Forms;
using PKNKApplication.Mainframe;
using PKNKApplication.Modules.Login;
using Xunit;

namespace quatevo.Tests
{
    public class LoginTests
    {
        private ApplicationController controler = TestSupport.Start("");

        /// <summary>
        /// The login form is the first control of the module panel.
        /// </summary>
        private LoginForm LoginForm
        {
            get { return (LoginForm)controler.getModulePanel().Controls[0]; }
        }

        private List<string> Login(string userName, string password)
        {
            LoginForm form = LoginForm;
            TestSupport.Control<TextBox>(form, "txtUserName").Text = userName;
            TestSupport.Control<TextBox>(form, "txtPassword").Text = password;
            return TestSupport.Messages(() => TestSupport.Control<Button>(form, "bntLogin").PerformClick());
        }

        private string LogInItemText
        {
            get { return TestSupport.Control<MenuItem>(controler.MainframeView, "menuLogIn").Text; }
        }

        [Fact]
        public void Empty_or_wrong_login_is_refused_and_the_form_stays()
        {
            // An empty password is refused with its own message, before any lookup.
            Assert.Equal(new[] { "Hãy nhập tên đăng nhập và mật khẩu!" }, Login("admin", ""));
            Assert.Equal(new[] { "Tên đăng nhập hoặc mật khẩu không đúng!" }, Login("admin", "sai"));
            // An unknown user gets the same message as a wrong password.
            Assert.Equal(new[] { "Tên đăng nhập hoặc mật khẩu không đúng!" }, Login("khong_co", "admin"));
            // The admin row is stored as "salt:hash"; typing that value in is refused, since only
            // the password itself matches.
            string stored = (string)TestSupport.Scalar("SELECT Password FROM users WHERE UserName = 'admin'");
            Assert.Equal(new[] { "Tên đăng nhập hoặc mật khẩu không đúng!" }, Login("admin", stored));

            Assert.Null(controler.getUser());
            Assert.True(LoginForm.Visible);
            Assert.Equal("&Đăng nhập", LogInItemText);
        }

        [Fact]
        public void Admin_logs_in_sees_the_licence_message_and_logs_out()
        {
            List<string> messages = Login("admin", "admin");

            // With no licence key, an admin login shows the no-key message.
            Assert.Equal(new[] { "Phần mềm chưa có khóa bản quyền. Hãy liên hệ nhà cung cấp để đăng ký!" }, messages);
            Assert.Equal("admin", controler.getUser().UserName);
            Assert.Equal("&Đăng xuất", LogInItemText);
            Label userInfo = TestSupport.Control<Label>(controler.MainframeView, "lblUserInfo");
            Assert.Equal("Người dùng: Quản trị hệ thống", userInfo.Text);
            Assert.True(userInfo.Visible);
            Assert.False(LoginForm.Visible);

            controler.LogOut();

            Assert.Null(controler.getUser());
            Assert.Equal("&Đăng nhập", LogInItemText);
            Assert.True(LoginForm.Visible);
            Assert.False(userInfo.Visible);
        }

        [Fact]
        public void HardLogOut_closes_the_other_windows()
        {
            // With nobody logged in, HardLogOut still leaves the login form showing.
            controler.HardLogOut();
            Assert.True(LoginForm.Visible);

            Login("admin", "admin");
            // Other open windows are disposed by HardLogOut; the main window stays.
            Form[] others = { new Form(), new Form() };
            foreach (Form other in others) other.Show();

            controler.HardLogOut();

            Assert.All(others, other => Assert.True(other.IsDisposed));
            Assert.False(controler.MainframeView.IsDisposed);
            Assert.Null(controler.getUser());
            Assert.True(LoginForm.Visible);
        }
    }
}
