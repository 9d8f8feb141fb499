// Stands for the translation engine's type library ABOUTLib: the licence's usage counter. A
// client registers with its window, and the counter sends that window its service message; each
// one the window passes back counts one use. There is no licence here, so the counter refuses
// every use: it answers access denied (E_ACCESSDENIED) and ErrorString says why.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ABOUTLib
{
	public interface IPromtAppCounter
	{
		void Initialize(string Client, int hWnd, int Flags, object Reserved);
		// The window message the counter sends to the client's window.
		int ServiceMessageID { get; }
		void ProcessMessage(int hWnd, int wParam, int lParam, int Flags);
		string ErrorString { get; }
		void IdleWork(int hWnd);
	}

	public class PromtAppCounterClass : IPromtAppCounter
	{
		private const int E_ACCESSDENIED = unchecked((int)0x80070005);

		private string error = "";

		// Once the client has registered, the counter sends its window the service message. It is
		// passed to the window procedure of the window's control on the window's own thread.
		public void Initialize(string Client, int hWnd, int Flags, object Reserved)
		{
			error = "";
			Control window = Control.FromHandle(new IntPtr(hWnd));
			if (window == null)
				return;
			window.BeginInvoke(new MethodInvoker(delegate
			{
				object[] args = { Message.Create(window.Handle, ServiceMessageID, IntPtr.Zero, IntPtr.Zero) };
				typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, args);
			}));
		}

		// A message id from the range of registered window messages.
		public int ServiceMessageID
		{
			get { return 0xC0A1; }
		}

		public void ProcessMessage(int hWnd, int wParam, int lParam, int Flags)
		{
			Deny("No licence is installed.");
		}

		public string ErrorString
		{
			get { return error; }
		}

		// Uses are counted per message, so there is nothing to do between messages.
		public void IdleWork(int hWnd)
		{
		}

		private void Deny(string why)
		{
			error = why;
			throw new COMException(why, E_ACCESSDENIED);
		}
	}
}
