using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Entities.SystemInfoEntities;

namespace PKNKApplication.Forms.Splash
{
    /// <summary>
    /// Man hinh cho luc khoi dong, chay tren luong rieng: moi loi goi tu luong khac duoc chuyen sang luong cua no
    /// </summary>
    public class SplashForm : Form
    {
        private Label lblInfo;
        private ManualResetEvent synFlash = null;

        public SplashForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = Color.WhiteSmoke;
            ClientSize = new Size(400, 120);
            Text = "PKNK";
            lblInfo = new Label();
            lblInfo.Dock = DockStyle.Fill;
            lblInfo.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(lblInfo);
        }

        public ManualResetEvent SynFlash
        {
            get { return synFlash; }
            set { synFlash = value; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // luong cua man hinh cho khong giu tien trinh lai khi chuong trinh ket thuc
            Thread.CurrentThread.IsBackground = true;
            if (synFlash != null) synFlash.Set();
        }

        public void ShowInfo(string text)
        {
            Invoke((MethodInvoker)delegate { lblInfo.Text = text; });
        }

        /// <summary>
        /// Nhap thong tin ket noi; Luu: ghi DB_INFO va tra ve DialogResult.Ignore (khoi dong lai). Man hinh cho dong lai.
        /// </summary>
        public DialogResult ShowDBInfo(DBInfoEntity dbInfo)
        {
            DialogResult result = (DialogResult)Invoke((Func<DialogResult>)delegate
            {
                using (DBInfoForm form = new DBInfoForm(dbInfo))
                {
                    return form.ShowDialog(this);
                }
            });
            HideSplash();
            return result;
        }

        /// <summary>
        /// Khong ket noi duoc: Yes de nhap lai thong tin ket noi, No de thoat (man hinh cho dong lai)
        /// </summary>
        public DialogResult ShowMessageBox()
        {
            DialogResult result = (DialogResult)Invoke((Func<DialogResult>)delegate
            {
                return MessageBox.Show(this, "Không kết nối được đến cơ sở dữ liệu!\r\nBạn có muốn nhập lại thông tin kết nối không?",
                    "Thông báo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            });
            if (result == DialogResult.No) HideSplash();
            return result;
        }

        public void HideSplash()
        {
            Invoke((MethodInvoker)Close);
        }
    }
}
