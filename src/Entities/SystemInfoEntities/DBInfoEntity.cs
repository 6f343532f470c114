/*
 * Serializable database connection settings, stored under DB_INFO in the config file, with a
 * parser that reads them from connection-string text.
 */
using System;
using System.Data.Common;

namespace Entities.SystemInfoEntities
{
    [Serializable]
    public class DBInfoEntity
    {
        public string Server { get; set; }
        public int Port { get; set; }
        public string DBName { get; set; }
        public string UserName { get; set; }
        public string DBPass { get; set; }

        /// <summary>
        /// Doc thong tin ket noi dang "Server=...;Port=...;Database=...;User=...;Password=...", null khi khong doc duoc
        /// </summary>
        public static DBInfoEntity Convert(string text)
        {
            try
            {
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                // Keys are matched case-insensitively, so "server=" also works; ill-formed text
                // throws here.
                builder.ConnectionString = text;
                DBInfoEntity dbInfo = new DBInfoEntity();
                dbInfo.Server = (string)builder["Server"];
                // A missing key makes the indexer throw and a non-numeric port fails int.Parse;
                // the catch below turns either case into a null result.
                dbInfo.Port = int.Parse((string)builder["Port"]);
                dbInfo.DBName = (string)builder["Database"];
                dbInfo.UserName = (string)builder["User"];
                dbInfo.DBPass = (string)builder["Password"];
                return dbInfo;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
