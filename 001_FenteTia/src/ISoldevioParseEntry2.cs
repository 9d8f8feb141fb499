/*
 * Extends the parse interface with ParseItems2, which takes its entries as a COM object instead of
 * a struct reference and also returns a stream.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FenteTia
{
    [ComImport, Guid("B835D7D8-04F7-4642-AC35-EDB6FBE4473B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISoldevioParseEntry2 : ISoldevioParseEntry
    {
        /// <summary>
        /// Both inherited methods are repeated in base order so the native slots line up, and
        /// ParseItems2 follows them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        new int OnProgress([In] int Progress, [In] int MaxProgress);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new short ParseItems([In] short Count, [In] ref FenteTia.tagDICTENTRY2 rDictEnties, [MarshalAs(UnmanagedType.IUnknown)] out object pStream);
        [MethodImpl(MethodImplOptions.InternalCall)]
        short ParseItems2([In, MarshalAs(UnmanagedType.IUnknown)] object pStreamEntry, [MarshalAs(UnmanagedType.IUnknown)] out object pStream);
    }
}
