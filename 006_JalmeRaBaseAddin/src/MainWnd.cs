/*
 * Provides two Win32 helpers. MainWnd wraps the window that is in the foreground at construction
 * as an IWin32Window, so it can serve as a dialog owner. SaveClipboard copies the clipboard in its
 * constructor and then empties it. Its Dispose puts the copy back, so code inside a using block
 * can use the clipboard without losing the user's contents.
 */
using System;
using System.Windows.Forms;

namespace JalmeRa.BaseAddin
{
	//-------------------------------------------------------------------------------------
	public class MainWnd : IWin32Window
	{
		//----------------------------------------------------------------------------------
		public MainWnd()
		{
			// The handle is taken once. Later changes of the foreground window do not update it.
			hWnd = WinAPI.GetForegroundWindow();
		}
		//----------------------------------------------------------------------------------
		public IntPtr Handle
		{
			get { return hWnd; }
		}
		private IntPtr hWnd;
	}

	//-------------------------------------------------------------------------------------
	public class SaveClipboard : IDisposable
	{
		//----------------------------------------------------------------------------------
		public SaveClipboard()
		{
			_data = new DataObject();
			IDataObject dataobj = Clipboard.GetDataObject();
			if(dataobj != null)
			{
				// Passing false lists only the formats stored as-is, not converted variants, so
				// the restore brings back just the original set.
				string[] formats = dataobj.GetFormats(false);
				foreach(string format in formats)
				{
					object data = dataobj.GetData(format, false);
					if (null != data)
						_data.SetData(format, false, data);
				}
			}
			// The clipboard is cleared only after every format has been copied.
			EmptyClipboard();
		}
		//----------------------------------------------------------------------------------
		public void Dispose()
		{
			try
			{
				string[] formats = _data.GetFormats(false);
				if(formats == null || formats.Length == 0)
				{
					// When nothing was saved, the clipboard is cleared rather than filled with an
					// empty object.
					EmptyClipboard();
				}
				else
				{
					// Passing true keeps the data on the clipboard after this process exits.
					Clipboard.SetDataObject(_data, true);
				}
			} 
			catch { } // No need to ensure inside lock - resoure needed in this thread only
		}
		private DataObject _data;
		
		//----------------------------------------------------------------------------------
		private void EmptyClipboard()
		{
			if (WinAPI.OpenClipboard())
			{
				WinAPI.EmptyClipboard();
				WinAPI.CloseClipboard();
			}
		}
	}
}
