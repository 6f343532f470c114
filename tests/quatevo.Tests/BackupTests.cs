/*
 * Tests backup, restore and the daily automatic backup against a database seeded with two
 * patients. They drive Backup_RestoreForm through its buttons and collect the messages each click
 * shows.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PKNKApplication.Forms;
using PKNKApplication.Mainframe;
using PKNKApplication.Modules.Login;
using SupportLibrary.BackupData;
using Xunit;

namespace quatevo.Tests
{
    public class BackupTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this seeding runs before every test.
        /// </summary>
        private ApplicationController controler = TestSupport.Start(
            "INSERT INTO patients (FirstName, Name, Address) VALUES ('Nguyễn Văn', 'An', 'Hà Nội'), ('Trần Thị', 'Bình', 'Huế');");
        private string file = Path.Combine(Path.GetTempPath(), "quatevo-test.sql");

        private static long Patients()
        {
            return Convert.ToInt64(TestSupport.Scalar("SELECT COUNT(*) FROM patients"));
        }

        private static string Click(Backup_RestoreForm form, string button)
        {
            // Returns every message shown during the click, joined with newlines, so a test can
            // compare the whole text.
            return string.Join("\n", TestSupport.Messages(() => TestSupport.Control<Button>(form, button).PerformClick()));
        }

        [Fact]
        public void A_backup_restored_brings_the_data_back_and_logs_out()
        {
            Backup_RestoreForm form = new Backup_RestoreForm();
            form.Show();
            TestSupport.Control<TextBox>(form, "txt_Dir").Text = file;
            Assert.Equal("Đã sao lưu xong dữ liệu!", Click(form, "bt_Backup"));
            // Removing one patient after the backup lets the restore prove it brought the row
            // back: the count goes 2, then 1, then 2 again.
            TestSupport.Exec("DELETE FROM " + TestSupport.DB_NAME + ".patients WHERE Name = 'Bình'");
            Assert.Equal(1, Patients());
            // A user is set here so that the later null check shows the restore logged it out.
            Entities.UserEntity admin = new Entities.UserEntity();
            controler.setUser(ref admin);

            TestSupport.Control<TextBox>(form, "txt_FileToRestore").Text = file;
            Assert.Equal("Đã khôi phục thành công dữ liệu! Hãy nhấn nút OK để đăng nhập lại!", Click(form, "bt_Restore"));

            Assert.Equal(2, Patients());
            Assert.Equal("Trần Thị", TestSupport.Scalar("SELECT FirstName FROM patients WHERE Name = 'Bình'"));
            Assert.True(form.IsDisposed);
            Assert.Null(controler.getUser());
            Assert.IsType<LoginForm>(controler.getModulePanel().Controls[0]);
        }

        [Fact]
        public void Restore_refuses_no_file_a_missing_file_and_an_empty_file()
        {
            Backup_RestoreForm form = new Backup_RestoreForm();
            form.Show();
            TextBox fileToRestore = TestSupport.Control<TextBox>(form, "txt_FileToRestore");
            // With txt_Dir left empty, the backup button only shows a message.
            Assert.Equal("Hãy chọn tên file để lưu dữ liệu sao lưu!", Click(form, "bt_Backup"));
            Assert.Equal("Hãy lựa chọn file để khôi phục dữ liệu!", Click(form, "bt_Restore"));
            fileToRestore.Text = file + ".khong-co";
            Assert.Equal("File dữ liểu để khôi phục dữ liệu không tồn tại!", Click(form, "bt_Restore"));
            File.WriteAllText(file, "");
            fileToRestore.Text = file;
            // An empty file is refused with its own message, and the count stays at the seeded 2.
            Assert.Equal("Không có dữ liệu trong file khôi phục dữ liệu.", Click(form, "bt_Restore"));

            Assert.Equal(2, Patients());
            form.Close();
        }

        [Fact]
        public void The_automatic_backup_writes_the_day_file_once()
        {
            string dayFile = Path.Combine(TestSupport.BackupDir, "Backup_" + DateTime.Now.ToString("yyyyMMdd") + ".sql");
            File.Delete(dayFile);

            controler.EnableAutomaticBackup(true);
            TestSupport.WaitFor(() => File.Exists(dayFile));
            // Gives the export that created the file time to finish before its write time is read.
            System.Threading.Thread.Sleep(1500);
            DateTime written = File.GetLastWriteTime(dayFile);
            // Restarting the timer makes it fire at once (due time 0); the day file already
            // exists, so BackupOfDay returns and the write time stays the same.
            BackupManager.getBackupManager().Enable(true);
            System.Threading.Thread.Sleep(1500);
            controler.EnableAutomaticBackup(false);

            Assert.Equal(written, File.GetLastWriteTime(dayFile));
            // The dump contains the seeded patient names.
            Assert.Contains("Nguyễn Văn", File.ReadAllText(dayFile));
        }
    }
}
