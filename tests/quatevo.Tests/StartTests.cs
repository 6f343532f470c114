/*
 * Checks startup. LoadData, run through TestSupport.Start, must leave the login module current and
 * visible with no user logged in. Initialising the services with a wrong database password must
 * throw DBConnectionException.
 */
using System.Configuration;
using System.Windows.Forms;
using AppcationExceptions.ConnectionException;
using ISevicesLib.Factories;
using PKNKApplication.Mainframe;
using PKNKApplication.Modules.Login;
using Xunit;

namespace quatevo.Tests
{
    public class StartTests
    {
        [Fact]
        public void LoadData_connects_and_shows_the_login_module()
        {
            ApplicationController controler = TestSupport.Start("");

            Assert.Equal("MD_LOGIN", controler.getCurrentModuleId());
            Panel modulePanel = controler.getModulePanel();
            // The login module's form must be the first control in the module panel and be shown.
            Assert.IsType<LoginForm>(modulePanel.Controls[0]);
            Assert.True(modulePanel.Controls[0].Visible);
            Assert.Null(controler.getUser());
        }

        [Fact]
        public void InitServices_refuses_a_wrong_password()
        {
            // The database is built so only the password can be at fault; the factory type and
            // assembly name come from the app configuration.
            TestSupport.CreateDatabase("");
            Assert.Throws<DBConnectionException>(() => AbstractServiceFactory.InitServices(TestSupport.ConnectInfo("wrong"),
                ConfigurationManager.AppSettings["ServicesFactoryType"], ConfigurationManager.AppSettings["ServicesAssemblyName"]));
        }
    }
}
