/*
 * Declares managed bindings for several COM components: an event interface and delegate for
 * changes to segmentation rules, the segmentation-rule interface, and three coclass wrappers for
 * project, memory and recordset collections. No member has a managed body. Each one is marked
 * InternalCall and forwarded by the runtime to the underlying COM object, which identifies the
 * member by its DispId. Values cross the boundary as BSTR strings, as VARIANTs (object parameters
 * marked Struct), as IDispatch or IUnknown pointers, and as SAFEARRAYs (System.Array). The memory
 * collection's AlignTexts links these parts: it takes a source and a target segmentation rule set
 * and returns a recordset. Events raised by the COM objects reach managed handlers through the
 * source interface named in each class's ComSourceInterfaces attribute.
 */
namespace ptdobjLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Callback interface for segmentation-rule changes. OnChange carries no arguments, so a
    /// handler learns only that something changed and must query the rule set to find out what.
    /// </summary>
    [Guid("EF7DD88B-0A92-4E00-AFA9-D3FA496E1444"), TypeLibType((short) 0x10c0), ComImport]
    public interface IPTDSegmentationRulesEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void OnChange();
    }

    /// <summary>
    /// Managed handler shape for OnChange. ComVisible(false) keeps this delegate out of what the
    /// assembly exposes to COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPTDSegmentationRulesEvents_OnChangeEventHandler();

    /// <summary>
    /// Holds two kinds of rules, each with its own get, put, new and delete methods addressed by an
    /// int index: symbol rules with before and after strings, and RE rules with a case flag and a
    /// rule text. This interface also segments text, opens the editing dialogs and reads and writes
    /// the rule set as a whole.
    /// </summary>
    [Guid("B33D4178-6B43-4C73-A03C-1917481D77AF"), TypeLibType((short) 0x10c0), ComImport]
    public interface IPTDSegmentationRules
    {
        /// <summary>
        /// All rule data comes back through out parameters. The marshaller turns each returned BSTR
        /// into a managed string and frees the native copy, so callers hold no native memory
        /// afterwards.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        short GetRule([In] int Index, out byte pType, [MarshalAs(UnmanagedType.BStr)] out string pSymbolsBefore, [MarshalAs(UnmanagedType.BStr)] out string pSymbolsAfter);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void PutRule([In] int Index, [In] byte Type, [In, MarshalAs(UnmanagedType.BStr)] string SymbolsBefore, [In, MarshalAs(UnmanagedType.BStr)] string SymbolsAfter, [In] short Symbol);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        int NewRule([In] byte Type, [In, MarshalAs(UnmanagedType.BStr)] string SymbolsBefore, [In, MarshalAs(UnmanagedType.BStr)] string SymbolsAfter, [In] short Symbol);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void DeleteRule([In] int Index);
        /// <summary>
        /// Unlike GetRule, this method returns the rule text as its return value and reports the
        /// type and the case flag through out parameters. In COM interop a bool crosses as a
        /// VARIANT_BOOL by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRERule([In] int Index, out byte pType, out bool pCase);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void PutRERule([In] int Index, [In] byte Type, [In] bool Case, [In, MarshalAs(UnmanagedType.BStr)] string Rule);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        int NewRERule([In] byte Type, [In] bool Case, [In, MarshalAs(UnmanagedType.BStr)] string Rule);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteRERule([In] int Index);
        /// <summary>
        /// The owner window travels as a VARIANT rather than as a typed handle. Every Dlg method in
        /// this file uses the same convention.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        void DlgEditRules([In, MarshalAs(UnmanagedType.Struct)] object hWnd);
        /// <summary>
        /// Takes one paragraph as a BSTR and returns a SAFEARRAY typed only as System.Array. The
        /// element type is not declared here, so callers must cast the elements they read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        Array SegmentPara([In, MarshalAs(UnmanagedType.BStr)] string bstr);
        /// <summary>
        /// Write returns the whole rule set as a single VARIANT, and Read accepts one. This is the
        /// only whole-set transfer pair on this interface. The layout of the value is decided on
        /// the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Write();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        void Read([In, MarshalAs(UnmanagedType.Struct)] object varData);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        void DlgEditRule([In, MarshalAs(UnmanagedType.Struct)] object hWnd, [In] int lIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        void DlgEditRERule([In, MarshalAs(UnmanagedType.Struct)] object hWnd, [In] int lIndex);
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        void AddAbbreviations([In] int Val);
    }

    /// <summary>
    /// Coclass wrapper for the project collection. Because the class is ComImport, creating it with
    /// new makes the runtime create the COM object registered under this Guid. The string in
    /// ComSourceInterfaces names the event interface whose calls surface as the four extern events
    /// below.
    /// </summary>
    [Guid("3CA97CFE-36D5-472F-B6C0-1D56EB62AC79"), ComSourceInterfaces("ptdobjLib._IPTDCtlProjectsEvents\0\0"), ClassInterface((short) 0), TypeLibType((short) 2), ComImport]
    public class PTDCtlProjectsClass : IPTDCtlProjects, PTDCtlProjects, _IPTDCtlProjectsEvents_Event
    {
        /// <summary>
        /// Reserved is optional. When a C# caller leaves it out, Type.Missing is passed, which
        /// reaches COM as a missing-argument VARIANT.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Logon([In] int Mode, [In, MarshalAs(UnmanagedType.BStr)] string Client, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Reserved);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPTDCtlProject New([In, MarshalAs(UnmanagedType.IDispatch)] object pProps);
        /// <summary>
        /// Maps a GUID string to a short index. Delete takes its Index as a VARIANT, so a value
        /// from this method is boxed when passed there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern short GUID2Index([In, MarshalAs(UnmanagedType.BStr)] string GUID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPTDCtlProject DlgNewProject([In, MarshalAs(UnmanagedType.Struct)] object hWnd);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPTDCtlProject DlgProjects([In, MarshalAs(UnmanagedType.Struct)] object hWnd, [In] int Mode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern void Delete([In, MarshalAs(UnmanagedType.Struct)] object Index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPTDCtlProject Import([In, MarshalAs(UnmanagedType.Struct)] object Storage);
        /// <summary>
        /// Adding a handler makes the runtime connect to the object's connection point for the
        /// project event interface. Removing handlers releases that connection.
        /// </summary>
        public virtual extern event _IPTDCtlProjectsEvents_OnNewProjectEventHandler OnNewProject;
        public virtual extern event _IPTDCtlProjectsEvents_OnProjectPropChangeEventHandler OnProjectPropChange;
        public virtual extern event _IPTDCtlProjectsEvents_OnBeforeDeleteProjectEventHandler OnBeforeDeleteProject;
        public virtual extern event _IPTDCtlProjectsEvents_OnAfterDeleteProjectEventHandler OnAfterDeleteProject;
    }

    /// <summary>
    /// Coclass wrapper for the memory collection. It mirrors the project collection, and adds a
    /// default indexer, lookup by name and text alignment.
    /// </summary>
    [Guid("1955BDD3-98F3-47D7-B7D8-B32868E451CE"), TypeLibType((short) 2), ClassInterface((short) 0), ComSourceInterfaces("ptdobjLib._IPTDCtlMemoriesEvents\0\0"), ComImport]
    public class PTDCtlMemoriesClass : IPTDCtlMemories, PTDCtlMemories, _IPTDCtlMemoriesEvents_Event
    {
        /// <summary>
        /// DispId 0 is the COM default member, so scripting clients can index the collection
        /// directly. The index is a VARIANT, so its accepted kinds are decided by the COM object.
        /// </summary>
        [DispId(0)]
        public virtual extern IPTDCtlMemory this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Logon([In] int Mode, [In, MarshalAs(UnmanagedType.BStr)] string Client, [In, MarshalAs(UnmanagedType.Struct), Optional] object Reserved);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPTDCtlMemory New([In, MarshalAs(UnmanagedType.IDispatch)] object pProps);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern short GUID2Index([In, MarshalAs(UnmanagedType.BStr)] string GUID);
        /// <summary>
        /// Filter is optional, like Params on DlgMemories. An omitted value arrives as a
        /// missing-argument VARIANT.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IPTDCtlMemory DlgNewMemory([In, MarshalAs(UnmanagedType.Struct)] object hWnd, [In, MarshalAs(UnmanagedType.Struct), Optional] object Filter);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IPTDCtlMemory DlgMemories([In, MarshalAs(UnmanagedType.Struct)] object hWnd, [In] int lMode, [In, MarshalAs(UnmanagedType.Struct), Optional] object Params);
        /// <summary>
        /// Works like GUID2Index, but looks up by name. Both return a short index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern short Name2Index([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Delete([In, MarshalAs(UnmanagedType.Struct)] object Index);
        /// <summary>
        /// Aligns a source text with a target text. Each side is segmented by its own rule set and
        /// described by a VARIANT, and the memory is chosen by ToMemIndex. The result comes back as
        /// a recordset interface rather than as the recordset class. pProgress is passed through as
        /// a plain IDispatch.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PTDCtlRecordset AlignTexts([In, MarshalAs(UnmanagedType.Struct)] object ToMemIndex, [In, MarshalAs(UnmanagedType.Struct)] object Source, [In, MarshalAs(UnmanagedType.Interface)] PTDSegmentationRules pSourceRules, [In, MarshalAs(UnmanagedType.Struct)] object Target, [In, MarshalAs(UnmanagedType.Interface)] PTDSegmentationRules pTargetRules, [In, MarshalAs(UnmanagedType.IDispatch)] object pProgress);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPTDCtlMemory Import([In, MarshalAs(UnmanagedType.Struct)] object var);
        /// <summary>
        /// Same connection-point wiring as the project collection, driven by the memory event
        /// interface.
        /// </summary>
        public virtual extern event _IPTDCtlMemoriesEvents_OnNewMemoryEventHandler OnNewMemory;
        public virtual extern event _IPTDCtlMemoriesEvents_OnMemoryPropChangeEventHandler OnMemoryPropChange;
        public virtual extern event _IPTDCtlMemoriesEvents_OnBeforeDeleteMemoryEventHandler OnBeforeDeleteMemory;
        public virtual extern event _IPTDCtlMemoriesEvents_OnAfterDeleteMemoryEventHandler OnAfterDeleteMemory;
    }

    /// <summary>
    /// Coclass wrapper for a recordset. Records move across as IDispatch objects and are addressed
    /// by int index.
    /// </summary>
    [Guid("7AA04A93-4F12-4447-AB08-CF9DB0409AA1"), ClassInterface((short) 0), TypeLibType((short) 2), ComSourceInterfaces("ptdobjLib._IPTDCtlRecordsetEvents\0\0"), ComImport]
    public class PTDCtlRecordsetClass : IPTDCtlRecordset, PTDCtlRecordset, _IPTDCtlRecordsetEvents_Event
    {
        /// <summary>
        /// Returns void and takes the record object as an input, so any data read has to come back
        /// through that object itself.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetAt([In] int Index, [In, MarshalAs(UnmanagedType.IDispatch)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void PutAt([In] int Index, [In, MarshalAs(UnmanagedType.IDispatch)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void InsertAt([In] int Index, [In, MarshalAs(UnmanagedType.IDispatch)] object pVal);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int Add([In, MarshalAs(UnmanagedType.IDispatch)] object pVal);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteAt([In] int Index);
        /// <summary>
        /// Save and Load take the stream as a raw IUnknown, so any COM stream object can be passed
        /// without a typed interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.IUnknown)] object pStream);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.IUnknown)] object pStream);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void Requery([In, MarshalAs(UnmanagedType.IDispatch)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern void UpdateAll(int lOverwrite);
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsModified([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern void AddTo([In] Array pRecords, [In, MarshalAs(UnmanagedType.Interface)] PTDCtlRecordset pVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        public virtual extern void DeleteAll();
        /// <summary>
        /// The search starts at record FromIndex and character FromPos within the property
        /// WherePropID, and the How flags are passed through. Every result, including the two
        /// extended position and length values, comes back only through out parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        public virtual extern void FindText([In] int FromIndex, [In] int FromPos, [In] short WherePropID, [In, MarshalAs(UnmanagedType.BStr)] string What, [In] int How, out int FoundIndex, out int FoundPos, out int FoundLen, out int FoundPosEx, out int FoundLenEx);
        /// <summary>
        /// The lFlags and pPercent SAFEARRAY arguments are passed to COM unchanged, and the int
        /// result is returned as is.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FindMatch([In] int FromIndex, [In] int lFlags, [In] Array pPercent);
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Supports([In] int Mode);
        /// <summary>
        /// Merge covers the range from lStartIndex to lEndIndex and Split acts at Pos within
        /// lIndex. Both act on the property named by PropID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        public virtual extern void Merge([In] int lStartIndex, [In] int lEndIndex, [In] short PropID);
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Split([In] int lIndex, [In] short PropID, [In] short Pos);
        /// <summary>
        /// Passes one bool to the COM object to switch the suppression of recordset events on or
        /// off.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
        public virtual extern void FreezeEvents([In] bool Freeze);
        /// <summary>
        /// Export takes an explicit SAFEARRAY of records, a target storage VARIANT and a converter
        /// CLSID string. Import below takes the same converter and progress arguments but no record
        /// list.
        /// </summary>
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Export([In] Array pRecords, [In, MarshalAs(UnmanagedType.Struct)] object TargetStorage, [In, MarshalAs(UnmanagedType.BStr)] string ConverterCLSID, [In, MarshalAs(UnmanagedType.IDispatch)] object pProgress);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        public virtual extern void Import([In, MarshalAs(UnmanagedType.Struct)] object SourceStorage, [In, MarshalAs(UnmanagedType.BStr)] string ConverterCLSID, [In, MarshalAs(UnmanagedType.IDispatch)] object pProgress);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        public virtual extern void ClearFormatting([In] int lIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
        public virtual extern bool HasFormatting([In] int lIndex);
        /// <summary>
        /// Replaces FromLen characters starting at FromPos in record FromIndex within the property
        /// WherePropID. The argument layout matches what FindText reports, so a found position and
        /// length can be passed straight back here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        public virtual extern void ReplaceText([In] int FromIndex, [In] int FromPos, [In] int FromLen, [In] short WherePropID, [In, MarshalAs(UnmanagedType.BStr)] string Replace);
        /// <summary>
        /// Six recordset events, wired through the recordset event interface named in
        /// ComSourceInterfaces.
        /// </summary>
        public virtual extern event _IPTDCtlRecordsetEvents_OnBeforeSaveEventHandler OnBeforeSave;
        public virtual extern event _IPTDCtlRecordsetEvents_OnAfterSaveEventHandler OnAfterSave;
        public virtual extern event _IPTDCtlRecordsetEvents_OnDeleteRecordEventHandler OnDeleteRecord;
        public virtual extern event _IPTDCtlRecordsetEvents_OnNewRecordEventHandler OnNewRecord;
        public virtual extern event _IPTDCtlRecordsetEvents_OnChangeRecordEventHandler OnChangeRecord;
        public virtual extern event _IPTDCtlRecordsetEvents_OnOverwriteRecordEventHandler OnOverwriteRecord;
    }
}
