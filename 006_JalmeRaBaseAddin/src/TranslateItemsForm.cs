/*
 * Shows a wait dialog for batch translation of items. The caller builds it with the item count,
 * then calls NextItem for each item and polls Stopped. Both members pump messages with DoEvents,
 * so a Stop click can set bStopped while the caller's loop runs on the UI thread. Shown disables
 * the window that was in the foreground at construction, and FormClosed enables it again.
 */
using System;
using System.Windows.Forms;

namespace JalmeRa.BaseAddin
{
	/// <summary>
	/// Обеспечивает форму ожидания при пакетном переводе элементов
	/// </summary>
	public partial class TranslateItemsForm : Form
	{
		//----------------------------------------------------------------------------------------
		public TranslateItemsForm(int count)
		{
			InitializeComponent();
			hWndParent = WinAPI.GetForegroundWindow();
			bStopped = false;
			// ProgressBar rejects a Value above Maximum, so NextItem may be called at most count
			// times.
			progress.Maximum = count;
		}

		//----------------------------------------------------------------------------------------
		public bool Stopped
		{
			get 
			{
				Application.DoEvents();
				return bStopped;
			}
		}

		//----------------------------------------------------------------------------------------
		public int NextItem()
		{
			// Returns the value before the increment, so the first call returns 0.
			int ret = progress.Value++;
			Application.DoEvents();
			return ret;
		}

		//----------------------------------------------------------------------------------------
		private void btnStop_Click(object sender, EventArgs e)
		{
			// Setting the flag does not stop anything by itself. The caller has to read Stopped
			// and end its own loop.
			bStopped = true;
		}

		//----------------------------------------------------------------------------------------
		private void TranslateItemsForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			WinAPI.EnableWindow(hWndParent, true);
			WinAPI.SetForegroundWindow(hWndParent);
		}

		//----------------------------------------------------------------------------------------
		private void TranslateItemsForm_Shown(object sender, EventArgs e)
		{
			WinAPI.SetForegroundWindow(Handle);
			WinAPI.EnableWindow(hWndParent, false);
		}

		//----------------------------------------------------------------------------------------
		IntPtr hWndParent;
		bool bStopped;
	}
}
