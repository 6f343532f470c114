/*
 * Builds the MySQL connection string from ConnectInfo, creates one shared MySQLServices instance,
 * and proves connectivity by opening and closing a connection. All three service interfaces return
 * that same object, so Connect must have run before any Create call returns non-null.
 */
using ISevicesLib;
using ISevicesLib.Factories;
using MySqlConnector;

namespace MySQLServices
{
    /// <summary>
    /// Factory cua cac dich vu tren MySQL/MariaDB, ten kieu duoc ghi trong App.config
    /// </summary>
    public class MySQLServiceFactory : AbstractServiceFactory
    {
        private MySQLServices services = null;

        protected override void Connect(ConnectInfo connectInfo)
        {
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
            builder.Server = connectInfo.Server;
            builder.Port = (uint)connectInfo.Port;
            builder.Database = connectInfo.DBName;
            builder.UserID = connectInfo.UserName;
            builder.Password = connectInfo.Password;
            // utf8mb4 covers the full Unicode range for text sent and received on this connection.
            builder.CharacterSet = "utf8mb4";
            services = new MySQLServices(builder.ConnectionString);
            using (MySqlConnection connection = getConnection())
            {
                // Any failure here propagates out of Connect; InitServices wraps it in a
                // DBConnectionException and keeps the previous factory.
                connection.Open();
            }
        }

        public MySqlConnection getConnection()
        {
            return services.getConnection();
        }

        public override IBusinessServices CreateBusinessServices()
        {
            return services;
        }

        public override IParamServices CreateParamServices()
        {
            return services;
        }

        public override IModuleComponentServices CreateModuleComponentServices()
        {
            return services;
        }
    }
}
