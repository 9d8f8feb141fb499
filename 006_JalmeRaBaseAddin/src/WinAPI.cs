/*
 * Holds Win32 and COM constants and P/Invoke declarations for windows, the clipboard, global
 * memory and object creation, plus three small wrappers. GetTopWindow climbs from the foreground
 * window to its outermost parent. OpenClipboard opens the clipboard for the foreground window.
 * CoCreateInstance creates a COM object by class id and turns a failing HRESULT into an exception.
 * The imports are declared here and called elsewhere.
 */
using System;
using System.Runtime.InteropServices;

namespace JalmeRa.BaseAddin
{
	public static class WinAPI
	{
		#region Constants

		/// <summary>
		/// GlobalAlloc flag for a movable, zero-filled block. A movable block must be locked with
		/// GlobalLock to get a pointer, then unlocked again.
		/// </summary>
		public const uint GHND = 0x0042;

        // интересующий аргумент для вызова CoCreateInstance
        public const uint CLSCTX_INPROC_SERVER = 0x1;
        /// <summary>
        /// These CLSCTX values are bit flags and can be combined with OR for the context argument
        /// of CoCreateInstance.
        /// </summary>
        public const uint CLSCTX_INPROC_HANDLER = 0x2;
        public const uint CLSCTX_LOCAL_SERVER = 0x4;
        public const uint CLSCTX_INPROC_SERVER16 = 0x8;
        public const uint CLSCTX_REMOTE_SERVER = 0x10;
        public const uint CLSCTX_INPROC_HANDLER16 = 0x20;
        public const uint CLSCTX_INPROC_SERVERX86 = 0x40;
        public const uint CLSCTX_INPROC_HANDLERX86 = 0x80;
        public const uint CLSCTX_ESERVER_HANDLER = 0x100;

        #endregion

		#region Imports

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr GetForegroundWindow();

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr GetParent(IntPtr hWnd);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern bool EnableWindow(IntPtr hWnd, bool bEnable);

		[DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
		public static extern UInt32 GetCurrentProcessId();

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern UInt32 GetWindowThreadProcessId(IntPtr hWnd, out UInt32 lpdwProcessId);

		/// <summary>
		/// Returns the outermost window above the foreground window. GetParent also returns the
		/// owner of an owned top-level window, so the loop climbs owners as well as parents. With
		/// no foreground window, the zero handle is returned.
		/// </summary>
		public static IntPtr GetTopWindow()
		{
			IntPtr hWnd = GetForegroundWindow();
			IntPtr hWndParent = GetParent(hWnd);
			while (IntPtr.Zero != hWndParent)
			{
				hWnd = hWndParent;
				hWndParent = GetParent(hWnd);
			}
			return hWnd;
		}
		#endregion

		#region Clipboard

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern bool OpenClipboard(IntPtr hWnd);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern bool CloseClipboard();

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern bool EmptyClipboard();

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern uint RegisterClipboardFormat(string lpszFormat);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr GetClipboardData(uint uFormat);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr SetClipboardData(uint uFormat, IntPtr hMem);

		/// <summary>
		/// Gives the clipboard to the foreground window. A successful open must be followed by
		/// CloseClipboard, or other programs cannot use the clipboard.
		/// </summary>
		public static bool OpenClipboard()
		{
            return OpenClipboard(GetForegroundWindow());
		}
		#endregion

		#region System

		/// <summary>
		/// Bound to RtlMoveMemory, which also copies correctly when the source and destination
		/// ranges overlap.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, EntryPoint = "RtlMoveMemory")]
		public static extern void CopyMemory(IntPtr Destination, IntPtr Source, uint Length);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetCurrentThreadId();

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern uint GetLastError();

        #endregion

        #region Memory

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		public static extern uint GlobalSize(IntPtr hMem);

		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr GlobalAlloc(uint uFlags, uint dwBytes);

		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr GlobalFree(IntPtr hMem);

		/// <summary>
		/// Each successful GlobalLock on a movable block should be matched by GlobalUnlock; the
		/// returned pointer is valid only while the block stays locked.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr GlobalLock(IntPtr hMem);

		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		public static extern bool GlobalUnlock(IntPtr hMem);

        #endregion

        #region COM

        [DllImport("ole32.dll")]
        internal static extern int CoCreateInstance(ref Guid rclsid,
            // Specifies the class object for which to create an object. 	 
        IntPtr pUnkOuter, // This is always zero.   
        uint dwClsContext, // Specifies the context within which the code that manages the object will run.  
        ref Guid riid, // Specifies the interface to retrieve. An LPGUID.  
        out stdole.IUnknown ppv); // Pointer to the interface on the newly created object. An LPVOID. Passing NULL in this parameter causes the call to fail with E_POINTER.

        /// <summary>
        /// Starts COM object  
        /// </summary>
        /// <seealso cref="http://msdn.microsoft.com/en-us/library/dd542667.aspx"/>

        public static Object CoCreateInstance(ref Guid rclsid, uint dwClsContext)
        {
            // The IUnknown interface id, which every COM class supports, so any class id can be
            // created this way; callers cast the returned object to the interface they need.
            Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");
            stdole.IUnknown result;
            int hr = CoCreateInstance(ref rclsid, IntPtr.Zero, dwClsContext, ref IID_IUnknown, out result);
            // Marshal.ThrowExceptionForHR throws only for failure codes, so a positive success
            // code falls through and the object is returned.
            if (hr != 0)
                Marshal.ThrowExceptionForHR(hr);
            return result;
        }
        #endregion
    }
}
