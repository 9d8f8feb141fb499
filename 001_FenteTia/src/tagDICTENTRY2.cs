using System;
using System.Runtime.InteropServices;

namespace FenteTia
{
    /// <summary>
    /// Passed by reference to ISoldevioParseEntry.ParseItems, together with a count of entries.
    /// The engine's field layout is not recorded in the repository, so no field is declared; the
    /// native side would read past this struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct tagDICTENTRY2
    {
    }
}
