/*
 * Dialog for writing a database backup to an .sql file and restoring from one, both through the
 * BackupManager accessor from SupportLibrary. The browse buttons only fill read-only text boxes
 * through file dialogs, and the action buttons then validate those paths and call Backup or
 * Restore. Both browsers start in a Backup folder beside the executable when it exists. The
 * restore browser first tries the backup path box and then the directory stored under the
 * BACKUP_INFO configuration key. A successful restore closes the form and forces a hard logout.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PKNKApplication.Forms
{
    /// <summary>
    /// Form for backing up and restoring data.
    /// </summary>
    public class Backup_RestoreForm : System.Windows.Forms.Form
    {
        #region Class Member Declarations

        private System.Windows.Forms.GroupBox groupBox_Backup;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bt_BrownBackup;
        /// <summary>
        /// Holds the backup target file chosen in bt_BrownBackup_Click and is read-only, so only
        /// the dialog sets it. bt_BrownRestore_Click also reads it as a candidate starting folder.
        /// </summary>
        private System.Windows.Forms.TextBox txt_Dir;
        private System.Windows.Forms.Button bt_Backup;
        private System.Windows.Forms.GroupBox groupBox_Restore;
        private System.Windows.Forms.Button bt_Restore;
        private System.Windows.Forms.Button bt_BrownRestore;
        /// <summary>
        /// Holds the .sql file chosen for restore and is read-only, so it is set only by the
        /// restore browse dialog.
        /// </summary>
        private System.Windows.Forms.TextBox txt_FileToRestore;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button bntClose;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        #endregion

        #region Constructor

        public Backup_RestoreForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #endregion

        #region Class Methods
         
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit Dispose call, not on the
            // finalizer path.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
    
        #endregion

        #region Windows Forms Designer Generated Code
       
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() 
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Backup_RestoreForm));
            this.groupBox_Backup = new System.Windows.Forms.GroupBox();
            this.bt_Backup = new System.Windows.Forms.Button();
            this.bt_BrownBackup = new System.Windows.Forms.Button();
            this.txt_Dir = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox_Restore = new System.Windows.Forms.GroupBox();
            this.bt_Restore = new System.Windows.Forms.Button();
            this.bt_BrownRestore = new System.Windows.Forms.Button();
            this.txt_FileToRestore = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.bntClose = new System.Windows.Forms.Button();
            this.groupBox_Backup.SuspendLayout();
            this.groupBox_Restore.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Backup
            // 
            this.groupBox_Backup.Controls.Add(this.bt_Backup);
            this.groupBox_Backup.Controls.Add(this.bt_BrownBackup);
            this.groupBox_Backup.Controls.Add(this.txt_Dir);
            this.groupBox_Backup.Controls.Add(this.label1);
            this.groupBox_Backup.Location = new System.Drawing.Point(12, 12);
            this.groupBox_Backup.Name = "groupBox_Backup";
            this.groupBox_Backup.Size = new System.Drawing.Size(441, 80);
            this.groupBox_Backup.TabIndex = 0;
            this.groupBox_Backup.TabStop = false;
            this.groupBox_Backup.Text = "Sao lưu dữ liệu";
            // 
            // bt_Backup
            // 
            this.bt_Backup.Image = global::quatevo.Properties.Resources.Pen_16x16;
            this.bt_Backup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_Backup.Location = new System.Drawing.Point(349, 46);
            this.bt_Backup.Name = "bt_Backup";
            this.bt_Backup.Size = new System.Drawing.Size(82, 23);
            this.bt_Backup.TabIndex = 1;
            this.bt_Backup.Text = "Sao lưu";
            this.bt_Backup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bt_Backup.UseVisualStyleBackColor = true;
            this.bt_Backup.Click += new System.EventHandler(this.bt_Backup_Click);
            // 
            // bt_BrownBackup
            // 
            this.bt_BrownBackup.Image = global::quatevo.Properties.Resources.Ok_16x16;
            this.bt_BrownBackup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_BrownBackup.Location = new System.Drawing.Point(349, 17);
            this.bt_BrownBackup.Name = "bt_BrownBackup";
            this.bt_BrownBackup.Size = new System.Drawing.Size(82, 23);
            this.bt_BrownBackup.TabIndex = 0;
            this.bt_BrownBackup.Text = "Đường dẫn";
            this.bt_BrownBackup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bt_BrownBackup.UseVisualStyleBackColor = true;
            this.bt_BrownBackup.Click += new System.EventHandler(this.bt_BrownBackup_Click);
            // 
            // txt_Dir
            // 
            this.txt_Dir.Location = new System.Drawing.Point(72, 19);
            this.txt_Dir.Name = "txt_Dir";
            this.txt_Dir.ReadOnly = true;
            this.txt_Dir.Size = new System.Drawing.Size(271, 20);
            this.txt_Dir.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Đường dẫn";
            // 
            // groupBox_Restore
            // 
            this.groupBox_Restore.Controls.Add(this.bt_Restore);
            this.groupBox_Restore.Controls.Add(this.bt_BrownRestore);
            this.groupBox_Restore.Controls.Add(this.txt_FileToRestore);
            this.groupBox_Restore.Controls.Add(this.label2);
            this.groupBox_Restore.Location = new System.Drawing.Point(12, 98);
            this.groupBox_Restore.Name = "groupBox_Restore";
            this.groupBox_Restore.Size = new System.Drawing.Size(441, 80);
            this.groupBox_Restore.TabIndex = 1;
            this.groupBox_Restore.TabStop = false;
            this.groupBox_Restore.Text = "Khôi phục dữ liệu";
            // 
            // bt_Restore
            // 
            this.bt_Restore.Image = global::quatevo.Properties.Resources.Info_16x16;
            this.bt_Restore.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_Restore.Location = new System.Drawing.Point(349, 46);
            this.bt_Restore.Name = "bt_Restore";
            this.bt_Restore.Size = new System.Drawing.Size(82, 23);
            this.bt_Restore.TabIndex = 1;
            this.bt_Restore.Text = "Khôi phục";
            this.bt_Restore.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bt_Restore.UseVisualStyleBackColor = true;
            this.bt_Restore.Click += new System.EventHandler(this.bt_Restore_Click);
            // 
            // bt_BrownRestore
            // 
            this.bt_BrownRestore.Image = global::quatevo.Properties.Resources.Ok_16x16;
            this.bt_BrownRestore.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_BrownRestore.Location = new System.Drawing.Point(349, 17);
            this.bt_BrownRestore.Name = "bt_BrownRestore";
            this.bt_BrownRestore.Size = new System.Drawing.Size(82, 23);
            this.bt_BrownRestore.TabIndex = 0;
            this.bt_BrownRestore.Text = "Đường dẫn";
            this.bt_BrownRestore.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bt_BrownRestore.UseVisualStyleBackColor = true;
            this.bt_BrownRestore.Click += new System.EventHandler(this.bt_BrownRestore_Click);
            // 
            // txt_FileToRestore
            // 
            this.txt_FileToRestore.Location = new System.Drawing.Point(72, 19);
            this.txt_FileToRestore.Name = "txt_FileToRestore";
            this.txt_FileToRestore.ReadOnly = true;
            this.txt_FileToRestore.Size = new System.Drawing.Size(271, 20);
            this.txt_FileToRestore.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Đường dẫn";
            // 
            // bntClose
            // 
            this.bntClose.Image = global::quatevo.Properties.Resources.Close_16x16;
            this.bntClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bntClose.Location = new System.Drawing.Point(361, 188);
            this.bntClose.Name = "bntClose";
            this.bntClose.Size = new System.Drawing.Size(82, 23);
            this.bntClose.TabIndex = 2;
            this.bntClose.Text = "&Đóng lại";
            this.bntClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bntClose.UseVisualStyleBackColor = true;
            this.bntClose.Click += new System.EventHandler(this.bntClose_Click);
            // 
            // Backup_RestoreForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(466, 220);
            this.ControlBox = false;
            this.Controls.Add(this.bntClose);
            this.Controls.Add(this.groupBox_Restore);
            this.Controls.Add(this.groupBox_Backup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Backup_RestoreForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sao lưu - Khôi phục dữ liệu";
            this.groupBox_Backup.ResumeLayout(false);
            this.groupBox_Backup.PerformLayout();
            this.groupBox_Restore.ResumeLayout(false);
            this.groupBox_Restore.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region events bind

        /// <summary>
        /// Opens a save dialog filtered to .sql files with the default name Backup. If the
        /// executable's folder has a Backup subfolder, that subfolder is the starting folder;
        /// otherwise the executable's folder is used. A cancelled dialog leaves txt_Dir unchanged.
        /// </summary>
        private void bt_BrownBackup_Click(object sender, EventArgs e)
        {
            FileDialog fd = new SaveFileDialog();
            System.IO.FileInfo file = new System.IO.FileInfo(Application.ExecutablePath);
            if (file.Directory.Exists)
            {
                string dirBackup = file.Directory.FullName;
                System.IO.DirectoryInfo dirBack = new System.IO.DirectoryInfo(dirBackup + "\\Backup");
                if (dirBack.Exists)
                {
                    dirBackup = dirBack.FullName;
                }
                fd.InitialDirectory = dirBackup;
                fd.FileName = "Backup";
            }
            fd.Filter = "SQL Files(*.sql)|*.sql";
            DialogResult re = fd.ShowDialog();
            if (re == DialogResult.OK)
            {
                txt_Dir.Text = fd.FileName;
            }
            
        }

        /// <summary>
        /// Runs the backup into the file named by txt_Dir. An empty path shows an error instead,
        /// and any exception from the backup is turned into a message by ExceptionTranslator rather
        /// than propagating.
        /// </summary>
        private void bt_Backup_Click(object sender, EventArgs e)
        {
            if (txt_Dir.Text == "")
            {
                SupportLibrary.Forms.ExMessageBox.Show("Hãy chọn tên file để lưu dữ liệu sao lưu!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                try
                {
                    SupportLibrary.BackupData.BackupManager.getBackupManager().Backup(txt_Dir.Text);
                    SupportLibrary.Forms.ExMessageBox.Show("Đã sao lưu xong dữ liệu!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    
                }
                catch (Exception ex)
                {
                    SupportLibrary.Forms.ExMessageBox.Show(Translator.ExceptionTranslator.UnknowException(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Picks the file to restore, choosing the dialog's starting folder in this order: txt_Dir
        /// if it names an existing directory, then the BACKUP_INFO configured directory, then the
        /// executable's Backup subfolder, then the executable's folder.
        /// </summary>
        private void bt_BrownRestore_Click(object sender, EventArgs e)
        {
            FileDialog fd = new OpenFileDialog();
          

            if (txt_Dir.Text != "")
            {
                System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(txt_Dir.Text);
                if (dir.Exists)
                {
                    fd.InitialDirectory = dir.FullName;
                    fd.Filter = "SQL Files(*.sql)|*.sql";
                    DialogResult rs = fd.ShowDialog();
                    if (rs == DialogResult.OK)
                    {
                        txt_FileToRestore.Text = fd.FileName;
                    }
                    // Returning here skips the configured-directory lookup below once the first
                    // dialog has been shown, whether or not the user confirmed it.
                    return;
                }
            }
            // The as cast yields null both when the key has no entry and when it holds another
            // type, and both cases take the executable-folder branch.
            Entities.Commons.BackupInfo backupinfo = ConfigSupport.ConfigManager.getConfiguration().getConfig("BACKUP_INFO") as Entities.Commons.BackupInfo;
            if (backupinfo == null)
            {
                System.IO.FileInfo file = new System.IO.FileInfo(Application.ExecutablePath);
                string dirBackup = file.Directory.FullName;
                System.IO.DirectoryInfo dirBack = new System.IO.DirectoryInfo(dirBackup + "\\Backup");
                if (dirBack.Exists)
                {
                    dirBackup = dirBack.FullName;
                }
                fd.InitialDirectory = dirBackup;
            }
            else
            {
                System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(backupinfo.Dir);
                if (dir.Exists)
                {
                    fd.InitialDirectory = dir.FullName;
                }
                else
                {
                    // The configured directory does not exist, so this falls back to the same
                    // executable-relative lookup used when no configuration is present.
                    System.IO.FileInfo file = new System.IO.FileInfo(Application.ExecutablePath);
                    dir = file.Directory;
                    string dirBackup = dir.FullName;
                    dir = new System.IO.DirectoryInfo(dirBackup + "\\Backup");
                    if (dir.Exists)
                    {
                        dirBackup = dir.FullName;
                    }
                    fd.InitialDirectory = dirBackup;
                }
            }
            fd.Filter = "SQL Files(*.sql)|*.sql";
            DialogResult re = fd.ShowDialog();
            if (re == DialogResult.OK)
            {
                txt_FileToRestore.Text = fd.FileName;
            }
        }

        /// <summary>
        /// Validates the chosen file in three steps before restoring: the path is not empty, the
        /// file exists, and its length is above zero. Each failure shows its own error and stops.
        /// </summary>
        private void bt_Restore_Click(object sender, EventArgs e)
        {
            if (txt_FileToRestore.Text == "")
            {
                SupportLibrary.Forms.ExMessageBox.Show("Hãy lựa chọn file để khôi phục dữ liệu!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                System.IO.FileInfo file = new System.IO.FileInfo(txt_FileToRestore.Text);
                if (!file.Exists)
                {
                    SupportLibrary.Forms.ExMessageBox.Show("File dữ liểu để khôi phục dữ liệu không tồn tại!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    if (file.Length == 0)
                    {
                        SupportLibrary.Forms.ExMessageBox.Show("Không có dữ liệu trong file khôi phục dữ liệu.", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        try
                        {
                            // The wait cursor covers the Restore call, which runs synchronously
                            // inside this click handler and blocks the UI until it returns.
                            Cursor.Current = Cursors.WaitCursor;
                            SupportLibrary.BackupData.BackupManager.getBackupManager().Restore(txt_FileToRestore.Text);
                            Cursor.Current = Cursors.Default;
                            SupportLibrary.Forms.ExMessageBox.Show("Đã khôi phục thành công dữ liệu! Hãy nhấn nút OK để đăng nhập lại!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Closes this form before calling HardLogOut on the main frame
                            // controller, matching the message that asks the user to log in again.
                            Close();
                            Mainframe.ApplicationController.getMainframeControler().HardLogOut();
                        }
                        catch (Exception ex)
                        {
                            // A failed restore leaves the form open with the chosen path still
                            // filled in, so the user can retry.
                            SupportLibrary.Forms.ExMessageBox.Show(Translator.ExceptionTranslator.UnknowException(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// The form's control box is hidden, so this button is the only built-in way to close the
        /// form.
        /// </summary>
        private void bntClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
