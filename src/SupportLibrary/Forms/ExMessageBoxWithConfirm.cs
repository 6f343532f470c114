/*
 * Shows a modal notice with a "do not show again" checkbox and remembers that choice under a
 * caller-given configuration key. Show checks the stored flag before building the dialog. It saves
 * true only when the checkbox was ticked.
 */
using System.Drawing;
using System.Windows.Forms;
using ConfigSupport;

namespace SupportLibrary.Forms
{
    /// <summary>
    /// Thong bao co o "Không hiển thị lại", ghi nho theo khoa trong System.DAT; chi nguoi quan tri duoc chon
    /// </summary>
    public class ExMessageBoxWithConfirm : Form
    {
        private CheckBox chkNotShow;

        private ExMessageBoxWithConfirm(string text, string caption, bool isAdmin)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 130);
            Label label = new Label();
            label.Text = text;
            label.SetBounds(12, 12, 336, 60);
            chkNotShow = new CheckBox();
            chkNotShow.Text = "Không hiển thị lại";
            // For non-admins the checkbox is disabled, so they can never set the flag.
            chkNotShow.Enabled = isAdmin;
            chkNotShow.SetBounds(12, 95, 200, 24);
            Button bntOk = new Button();
            bntOk.Text = "Đồng ý";
            bntOk.DialogResult = DialogResult.OK;
            bntOk.SetBounds(273, 95, 75, 24);
            AcceptButton = bntOk;
            Controls.AddRange(new Control[] { label, chkNotShow, bntOk });
        }

        public static void Show(string key, string text, string caption, bool isAdmin, IWin32Window owner)
        {
            ConfigManager configManager = ConfigManager.getConfiguration();
            // true.Equals needs the stored value to be the boolean true; a missing key, null or
            // any other value still shows the box.
            if (true.Equals(configManager.getConfig(key))) return;
            using (ExMessageBoxWithConfirm box = new ExMessageBoxWithConfirm(text, caption, isAdmin))
            {
                box.ShowDialog(owner);
                // The checkbox is read after ShowDialog returns, however the dialog was closed.
                if (box.chkNotShow.Checked) configManager.setConfig(key, true);
            }
        }
    }
}
