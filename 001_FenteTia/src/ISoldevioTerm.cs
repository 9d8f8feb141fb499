using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FenteTia
{
    /// <summary>
    /// Passed to and from ISoldevioLexema2 only as an interface pointer. Its members and the
    /// engine's interface ID are not recorded in the repository; the Guid below was made for
    /// this declaration.
    /// </summary>
    [ComImport, Guid("4C603D2B-72DB-4988-B311-66CC01004919"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISoldevioTerm
    {
    }
}
