using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FenteTia
{
    /// <summary>
    /// Base of ISoldevioLexema2, which repeats these five members first, in this order. The
    /// engine's interface ID is not recorded in the repository; the Guid below was made for this
    /// declaration, so the native object will not answer a cast to this interface.
    /// </summary>
    [ComImport, Guid("FD07189B-50D9-405E-B2D4-A5397092C292"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISoldevioLexema
    {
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
    }
}
