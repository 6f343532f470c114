/*
 * Tests the licence-key handling of the program started by TestSupport.Start. Each test sets a
 * ProductCode key on the controller, or loads one from the database, and checks four things: the
 * reported licence state, the modules the key permits, whether the login toolbar button is
 * enabled, and the expiry warning shown after an admin logs in.
 */
using System;
using System.Windows.Forms;
using AccessPermissionManager;
using CommonVariables;
using DllProductCodeGenerator;
using PKNKApplication.Mainframe;
using SupportLibrary.LicenseKey;
using Xunit;

namespace quatevo.Tests
{
    public class LicenceTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this initializer gives every test a
        /// rebuilt database and a new main window.
        /// </summary>
        private ApplicationController controler = TestSupport.Start("");

        public void Dispose()
        {
            // Clears the key so it does not carry into the next test, which obtains its controller
            // through the same getMainframeControler call.
            controler.LicenseKey = null;
        }

        private Button LoginButton
        {
            // The login button is the first control of the private toolBar panel, read by
            // reflection; at start it is the only button there.
            get { return (Button)TestSupport.Control<FlowLayoutPanel>(controler.MainframeView, "toolBar").Controls[0]; }
        }

        /// <summary>
        /// Grants only MD_LOGIN, with an expiry daysLeft days from now; Key("1", "1", 5) expires
        /// five days ahead.
        /// </summary>
        private static ProductCode Key(string keyType, string warranty, int daysLeft)
        {
            ProductCode key = new ProductCode();
            key.keyType = keyType;
            key.warranty = warranty;
            key.expiredDate = DateTime.Now.AddDays(daysLeft);
            ModulePermission permission = new ModulePermission();
            permission.moduleID = "MD_LOGIN";
            permission.permission = true;
            key.modulePermissionList.Add(permission);
            return key;
        }

        [Fact]
        public void A_stored_key_is_refused_like_no_key_and_the_modules_stay_locked()
        {
            // A freshly built database has no stored key, so loading leaves the key null.
            controler.LoadLicenseKey();
            Assert.Null(controler.LicenseKey);

            TestSupport.Exec("INSERT INTO " + TestSupport.DB_NAME + ".configurations VALUES ('LICENSE_KEY', 'ABCD-EFGH-IJKL')");
            // A valid key is preset before loading, so the null that follows shows the loaded
            // result replaces it rather than keeping it.
            controler.LicenseKey = Key("0", "0", 10);
            controler.LoadLicenseKey();

            Assert.Null(controler.LicenseKey);
            // With no key, no module is permitted, the login button is disabled and the state is
            // NOT_FOUND.
            Assert.Empty(controler.getListModuleByLicenseKey());
            Assert.False(LoginButton.Enabled);
            Assert.Equal(LicenseKeyStates.NOT_FOUND, Permission.LicenseKeyState());
        }

        [Fact]
        public void A_key_permitting_a_module_enables_its_button()
        {
            controler.LicenseKey = Key("0", "0", 10);

            // Setting the key alone is enough: MD_LOGIN becomes the single permitted module and
            // its button turns on without a reload.
            Assert.Equal("MD_LOGIN", Assert.Single(controler.getListModuleByLicenseKey()).ModuleID);
            Assert.True(LoginButton.Enabled);
        }

        [Fact]
        public void LicenseKeyState_tells_the_states_apart()
        {
            // By these cases, keyType "1" is judged by the expiry date, while keyType "0" gives
            // WARRANTY_TIMEOUT when past its date with warranty "1" and ACCEPT when past it with
            // warranty "0".
            Assert.Equal(LicenseKeyStates.NOT_FOUND, Permission.LicenseKeyState());
            // The expiry is set to the current moment and is still accepted.
            EnvironmentVars.getEnvironmentVars().LicenseKey = Key("1", "0", 0);
            Assert.Equal(LicenseKeyStates.ACCEPT, Permission.LicenseKeyState());
            EnvironmentVars.getEnvironmentVars().LicenseKey = Key("1", "1", -1);
            Assert.Equal(LicenseKeyStates.EXPIRED, Permission.LicenseKeyState());
            EnvironmentVars.getEnvironmentVars().LicenseKey = Key("0", "1", -1);
            Assert.Equal(LicenseKeyStates.WARRANTY_TIMEOUT, Permission.LicenseKeyState());
            EnvironmentVars.getEnvironmentVars().LicenseKey = Key("0", "0", -1);
            Assert.Equal(LicenseKeyStates.ACCEPT, Permission.LicenseKeyState());
        }

        [Fact]
        public void A_key_close_to_its_end_warns_with_the_days_left()
        {
            // A key with five days left and an admin user; LoginSuccess must show exactly one
            // message, whose text carries the count 5.
            controler.LicenseKey = Key("1", "1", 5);
            Entities.UserEntity admin = new Entities.UserEntity();
            admin.IsAdmin = true;
            controler.setUser(ref admin);

            Assert.Equal(new[] { "Khóa bản quyền của phần mềm sẽ hết hạn sau 5 ngày. Hãy liên hệ nhà cung cấp để gia hạn!" },
                TestSupport.Messages(controler.LoginSuccess));
        }
    }
}
