/*
 * Declares a COM interface over an external object holding an indexed list of terms, read and
 * changed by 16-bit index either as tagTERM structs or as ISoldevioTerm objects, plus an ANSI
 * property string.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace FenteTia
{
    [ComImport, Guid("232987A5-E3AC-4090-9107-08369EF7F948"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISoldevioLexema2 : ISoldevioLexema
    {
        /// <summary>
        /// Without PreserveSig, a failing HRESULT becomes an exception and the short is the
        /// trailing out parameter of the native getter.
        /// </summary>
        [DispId(1610678272)]
        short Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetTerm([In] short Index, out tagTERM pTerm);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutTerm([In] short Index, [In] ref tagTERM pTerm);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteTerm([In] short Index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        short InsertTerm([In] short Index, [In] ref tagTERM pTerm);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ISoldevioTerm GetTerm2([In] short Index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutTerm2([In] short Index, [In, MarshalAs(UnmanagedType.Interface)] ISoldevioTerm pTerm);
        [MethodImpl(MethodImplOptions.InternalCall)]
        short InsertTerm2([In] short Index, [In, MarshalAs(UnmanagedType.Interface)] ISoldevioTerm pTerm);
        /// <summary>
        /// The callee writes ANSI text into the StringBuilder's buffer, so its capacity must cover
        /// whatever the callee writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetProp([In] int Size, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder Prop);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutProp([In, MarshalAs(UnmanagedType.LPStr)] string Prop);
    }
}
