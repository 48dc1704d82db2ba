/*
 * Maps a numeric type to a titled message box with a matching icon and buttons, and returns the
 * button pressed. Any type other than 0, 1 or 3 shows an error box, so 2 and out-of-range values
 * look the same. Only type 3 can return Cancel.
 */
using System.Windows.Forms;

namespace RenreZa.app
{
    /// <summary>
    /// 提示框: type 0 warning, 1 information, 2 error, 3 question with OK/Cancel
    /// </summary>
    class CMessageBox
    {
        public static DialogResult ShowMsg(string text, int type)
        {
            switch (type)
            {
                case 0: return MessageBox.Show(text, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                case 1: return MessageBox.Show(text, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                case 3: return MessageBox.Show(text, "Question", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                default: return MessageBox.Show(text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
