/*
 * Immutable bundle of server, port, database, user and password passed to a service factory when
 * it connects. The values are set once in the constructor and are not validated.
 */
namespace ISevicesLib
{
    public class ConnectInfo
    {
        public ConnectInfo(string server, int port, string dbName, string userName, string password)
        {
            Server = server;
            Port = port;
            DBName = dbName;
            UserName = userName;
            Password = password;
        }

        public string Server { get; private set; }
        public int Port { get; private set; }
        public string DBName { get; private set; }
        public string UserName { get; private set; }
        public string Password { get; private set; }
    }
}
