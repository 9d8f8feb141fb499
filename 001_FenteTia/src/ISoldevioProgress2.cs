using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FenteTia
{
    /// <summary>
    /// This interface does not derive from ISoldevioProgress, so OnProgress2 takes the first slot
    /// after IUnknown.
    /// </summary>
    [ComImport, Guid("A9C3FF61-F958-43DB-98F5-972C0E573617"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISoldevioProgress2
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        int OnProgress2([In] int Progress, [In] int MaxProgress, [In] int StatusID, [In] short StatusParamSize, [In, MarshalAs(UnmanagedType.LPStr)] ref string pStatusParams);
    }
}
