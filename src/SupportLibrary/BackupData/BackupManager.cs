using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ConfigSupport;
using Entities.Commons;
using ISevicesLib.Factories;
using MySqlConnector;
using MySQLServices;

namespace SupportLibrary.BackupData
{
    /// <summary>
    /// Sao luu, khoi phuc co so du lieu (MySqlBackup.NET) va sao luu tu dong moi ngay
    /// </summary>
    public class BackupManager
    {
        /// <summary>
        /// Chu ky kiem tra ban sao luu cua ngay (ms)
        /// </summary>
        private const int CHECK_PERIOD = 600000;
        private static BackupManager backupManager = null;
        private System.Threading.Timer timer = null;

        private BackupManager()
        {
        }

        public static BackupManager getBackupManager()
        {
            if (backupManager == null) backupManager = new BackupManager();
            return backupManager;
        }

        private MySqlCommand CreateCommand()
        {
            MySQLServiceFactory factory = (MySQLServiceFactory)AbstractServiceFactory.getServiceFactory();
            MySqlCommand command = new MySqlCommand();
            command.Connection = factory.getConnection();
            command.Connection.Open();
            return command;
        }

        public void Backup(string file)
        {
            using (MySqlCommand command = CreateCommand())
            using (MySqlBackup backup = new MySqlBackup(command))
            {
                backup.ExportToFile(file);
                command.Connection.Close();
            }
        }

        public void Restore(string file)
        {
            using (MySqlCommand command = CreateCommand())
            using (MySqlBackup backup = new MySqlBackup(command))
            {
                backup.ImportFromFile(file);
                command.Connection.Close();
            }
        }

        public void Enable(bool enable)
        {
            if (timer != null) timer.Dispose();
            timer = null;
            if (enable) timer = new System.Threading.Timer(BackupOfDay, null, 0, CHECK_PERIOD);
        }

        /// <summary>
        /// Ghi ban sao luu cua ngay hom nay vao thu muc BACKUP_INFO (hoac thu muc Backup canh chuong trinh) neu chua co
        /// </summary>
        private void BackupOfDay(object state)
        {
            BackupInfo backupInfo = ConfigManager.getConfiguration().getConfig("BACKUP_INFO") as BackupInfo;
            string dir = backupInfo != null ? backupInfo.Dir : new FileInfo(Application.ExecutablePath).Directory.FullName + "\\Backup";
            string file = Path.Combine(dir, "Backup_" + DateTime.Now.ToString("yyyyMMdd") + ".sql");
            if (File.Exists(file)) return;
            try
            {
                Directory.CreateDirectory(dir);
                Backup(file);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(Translator.ExceptionTranslator.UnknowException(ex));
            }
        }
    }
}
