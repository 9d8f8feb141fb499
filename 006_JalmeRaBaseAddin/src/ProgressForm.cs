using System;
using System.Runtime.Remoting;
using System.Windows.Forms;

namespace JalmeRa.BaseAddin
{
	//
	// Визуальное представление интерфейса прогресса перевода объекта или группы
	//
	public partial class ProgressForm : Form
	{
		internal TRANSMANLib.Manager manager;
		private IntPtr hWndParent;
		private TRANSMANLib.tagIFSTATE state;

		public ProgressForm()
		{
			InitializeComponent();
			// As in TranslateItemsForm, the parent is the window in the foreground while the form is
			// built; Shown disables it and FormClosed enables it again.
			hWndParent = WinAPI.GetForegroundWindow();
			manager = new TRANSMANLib.Manager();
			manager.TextChange += manager_TextChange;
			manager.StateChange += manager_StateChange;
			manager.ProgressChange += manager_ProgressChange;
		}
		
		//
		// Обработчики событий TransMan
		//
		private void manager_TextChange(string Caption)
		{
			textBox1.Text = Caption;
		}
		
		internal TRANSMANLib.tagIFSTATE State
		{
			get
			{
				// state is written by the manager's StateChange handler and read through State.
				// Both take the same lock.
				lock (this)
				{
					return state;
				}
			}
		}
		
		private void manager_StateChange(int TheState)
		{
			lock (this)
			{
				state = (TRANSMANLib.tagIFSTATE)TheState;
			}
		}
		
		private void manager_ProgressChange(int Progress, int MaxProgress)
		{
			if (MaxProgress > 0)
			{
				if (Progress > MaxProgress)
					Progress = MaxProgress;
				// The value is a percentage, for example 30 of 120 gives 25. Clamping keeps it at
				// 100 or below. A MaxProgress of zero or less is ignored, which avoids dividing by
				// zero.
				int Percent = Progress *100 / MaxProgress;
				progressBar1.Value = Percent;
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Нет состояния или собственно команды - остановка операции
			manager.Stop();
		}

		private void ProgressForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			WinAPI.EnableWindow(hWndParent, true);
			WinAPI.SetForegroundWindow(hWndParent);
		}

		private void ProgressForm_Shown(object sender, EventArgs e)
		{
			WinAPI.SetForegroundWindow(Handle);
			// Bringing this form to the front before disabling the parent keeps focus off the
			// disabled window. FormClosed undoes this in the opposite order.
			WinAPI.EnableWindow(hWndParent, false);
		}
	}
}
