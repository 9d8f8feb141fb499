/*
 * Declares the base COM progress interface: one method taking two ints and returning an int
 * through the native retval parameter, with failing HRESULTs raised as exceptions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FenteTia
{
    [ComImport, Guid("44E7BB7F-FF3C-4960-B608-3C8FAE007EB8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISoldevioProgress
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        int OnProgress([In] int Progress, [In] int MaxProgress);
    }
}
