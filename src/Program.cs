/*
 * Startup first requires administrator rights, then takes a named mutex so that only one instance
 * runs. It then shows the splash screen, runs the login dialog and, after a successful login, the
 * main form with the user string from that dialog. Once the main form closes, the splash is closed
 * and the mutex released.
 */
using System;
using RenreZa.app;
using System.Threading;
using System.Windows.Forms;
using System.Security.Principal;

namespace RenreZa
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            if (!isRunningAsAdmin()) {
                CMessageBox.ShowMsg("Log in as an administrator and then  run this application program.", 2);
                return ;
            }

			bool createdNew;
			// The mutex is requested as initially owned, and createdNew comes back false when
			// another process already holds this name.
			Mutex m = new Mutex( true, "YYRenreZa", out createdNew);
			if( !createdNew)
			{
				CMessageBox.ShowMsg("You can only run one instance at a time.", 2);
				Environment.Exit(1);
				return;
			}
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Splash.Show();
			DoStartup();
			Splash.Close();
			m.ReleaseMutex();
        }

        static bool isRunningAsAdmin() {
            bool result = false;

            try {
                WindowsIdentity id = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal( id);
                result = principal.IsInRole( WindowsBuiltInRole.Administrator);
            } catch( Exception ex) {
                // A failed role lookup is reported and leaves result false, so Main quits.
                CMessageBox.ShowMsg( ex.Message, 2);
            }

            return result;
        }

		static void DoStartup()
		{
			Cinf.isDemo=false;
			userlogin dlg = new userlogin ();
			// The short-circuit means the login dialog is never shown when the splash reported
			// errors.
			if(!Splash.errors&&dlg.ShowDialog() == DialogResult.OK)
				 Application.Run(new Form1(dlg.Userstr));
		}
	}
}
