/*
 * Thin static wrappers that pass text, caption and optionally buttons and icon to MessageBox.Show
 * and return its result.
 */
using System.Windows.Forms;

namespace SupportLibrary.Forms
{
    public class ExMessageBox
    {
        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
