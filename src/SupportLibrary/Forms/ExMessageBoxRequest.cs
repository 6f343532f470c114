using System.Windows.Forms;

namespace SupportLibrary.Forms
{
    /// <summary>
    /// Thong bao yeu cau nguoi quan tri xu ly (khoa ban quyen)
    /// </summary>
    public class ExMessageBoxRequest
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text, "Yêu cầu", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
