/*
 * Shows the splash screen, sends unhandled UI-thread exceptions to a message box, then runs the
 * main GALVEVEL form until it closes.
 */
using System;
using System.Windows.Forms;

namespace GALVEVEL
{
	public class Start
	{
		[STAThread]
		public static void Main(string [] args)
		{
			Application.EnableVisualStyles();
			// This call must come before any window is created, so it stays ahead of the splash
			// screen.
			Application.SetCompatibleTextRenderingDefault(false);

			Splash.ShowSplash(400);

			// Attached before Application.Run, so UI-thread errors in the main form's loop reach
			// this handler.
			Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

			Application.Run(new GALVEVEL());    
		}

		private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			MessageBox.Show("В приложении в процессе работы произошла какая-то ошибка. На всякий случай сохраните данные.\nВнутренне сообщение:\n" + e.Exception.ToString(), "Ошибка исполнения", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}
}
