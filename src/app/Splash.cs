/*
 * Shows a borderless start-up window and reports progress text on it. Status has a visible effect
 * only after Show. Each set updates the label and pumps messages with DoEvents, so the text paints
 * while start-up work holds the UI thread. MessBox does not depend on the window: at 0 or above,
 * every status also opens a modal box, even after Close.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RenreZa.app
{
    /// <summary>
    /// 启动画面: shows the start-up status; a status set with MessBox 0 or above is also shown
    /// in a message box of that type.
    /// </summary>
    static class Splash
    {
        static Form frm;
        static Label lstatus;
        public static bool errors;
        /// <summary>
        /// -1 turns the boxes off; other values are passed on as CMessageBox types.
        /// </summary>
        public static int MessBox = -1;

        public static void Show()
        {
            frm = new Form();
            frm.FormBorderStyle = FormBorderStyle.None;
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.ClientSize = new Size(400, 120);
            frm.BackColor = Color.White;
            Label ltitle = new Label();
            ltitle.Text = Application.ProductName;
            ltitle.Font = new Font("Arial", 16F, FontStyle.Bold);
            ltitle.SetBounds(20, 20, 360, 40);
            lstatus = new Label();
            lstatus.SetBounds(20, 80, 360, 20);
            frm.Controls.Add(ltitle);
            frm.Controls.Add(lstatus);
            frm.Show();
            // DoEvents lets the form paint before the caller goes on, since no message loop is
            // running yet.
            Application.DoEvents();
        }

        public static void Close()
        {
            if (frm == null) { return; }
            frm.Close();
            // Clearing frm makes later Status sets skip the label, and makes a second Close do
            // nothing.
            frm = null;
        }

        public static string Status
        {
            set
            {
                if (frm != null)
                {
                    lstatus.Text = value;
                    Application.DoEvents();
                }
                if (MessBox >= 0)
                {
                    CMessageBox.ShowMsg(value, MessBox);
                }
            }
        }
    }
}
