/*
 * Declares a COM interface whose ParseItems takes a count and dictionary entries and returns a
 * stream object as IUnknown.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FenteTia
{
    [ComImport, Guid("842C642C-C9B9-4093-81DE-C10DD43D7754"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISoldevioParseEntry : ISoldevioProgress
    {
        /// <summary>
        /// Redeclared with new because interop vtables leave out inherited members, so this must
        /// stay first to match the native slot order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        new int OnProgress([In] int Progress, [In] int MaxProgress);
        [MethodImpl(MethodImplOptions.InternalCall)]
        short ParseItems([In] short Count, [In] ref FenteTia.tagDICTENTRY2 rDictEnties, [MarshalAs(UnmanagedType.IUnknown)] out object pStream);
    }
}
