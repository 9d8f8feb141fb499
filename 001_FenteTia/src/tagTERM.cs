using System;
using System.Runtime.InteropServices;

namespace FenteTia
{
    /// <summary>
    /// Passed by reference to ISoldevioLexema and ISoldevioLexema2. The engine's field layout is
    /// not recorded in the repository, so no field is declared; the native side would read and
    /// write past this struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct tagTERM
    {
    }
}
