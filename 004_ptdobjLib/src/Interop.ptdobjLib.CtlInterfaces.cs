#pragma warning disable 1591

namespace ptdobjLib
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The Guid must equal the native interface's IID, because casting a wrapper to this type runs
    /// QueryInterface with it; a wrong value makes the cast throw InvalidCastException. With no
    /// InterfaceType attribute the interface defaults to dual, so early-bound calls go through
    /// vtable slots in declaration order. Inserting, removing or reordering a member shifts every
    /// later slot and sends calls to the wrong native method. The TypeLibType value is type-library
    /// metadata and does not change how arguments are marshaled.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("710E0011-D8D3-4D7C-88B8-AB28741B3EF0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    public interface IPTDCtlMemory
    {
        
        /// <summary>
        /// Both accessors carry DispId 1, so late-bound callers see a single property. The value
        /// crosses as an IDispatch pointer in each direction, so the getter yields a runtime
        /// callable wrapper typed only as object, and the setter needs an object that can be handed
        /// out as IDispatch.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        object Properties
        {
            // InternalCall marks the accessor as having no managed body: the runtime forwards the
            // call to the COM object. A failing HRESULT comes back as an exception, not as a
            // return code, because no member here uses PreserveSig.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// UnmanagedType.Struct on an object parameter means a VARIANT, whose variant type follows
        /// the managed value passed in. For example, an int goes as VT_I4 and a long as VT_I8, so
        /// the caller chooses the representation the native side receives.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void DlgProperties([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object hWnd);
        
        /// <summary>
        /// Read-only, so there is no setter slot in the vtable here; the result is an IDispatch
        /// wrapper typed as object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        object QueryPropSchema
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Read-only IDispatch getter with DispId 4; callers get back an untyped wrapper and must
        /// cast or use late binding to reach its members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object SvrMemory
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// The marshaler copies the returned BSTR into a managed string and frees the native copy;
        /// a null BSTR arrives as null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        string Title
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// A plain 32-bit int that maps directly to a native long, so no MarshalAs is needed;
        /// TargetLCID below has the same shape.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        int SourceLCID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        int TargetLCID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }
        
        /// <summary>
        /// Returned as a BSTR string rather than System.Guid, which is the same type the GUID2Index
        /// methods on the collection interfaces accept; callers wanting a Guid must parse it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        string GUID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
    }
    
    /// <summary>
    /// Several names repeat from IPTDCtlMemory with different DispIds: Title is 17 here against 5,
    /// SourceLCID is 15 against 6 and TargetLCID is 16 against 7. Late-bound code must therefore
    /// look IDs up per interface, and early-bound code depends on this declaration order, not on
    /// the IDs.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("5A43DFB5-05E0-4867-97DC-61DFF5DCB6AB")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    public interface IPTDCtlProject
    {
        
        /// <summary>
        /// Same shape as IPTDCtlMemory.Properties: DispId 1 on both accessors, with an IDispatch
        /// value in each direction.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        object Properties
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// hWnd travels as a VARIANT, not as a pointer-sized integer, so its variant type is
        /// whatever managed type the caller passes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void DlgProjectProp([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object hWnd);
        
        /// <summary>
        /// Flags goes as a plain int, SourceIF as a VARIANT and pProgress as IDispatch. The result
        /// comes back through an Interface-typed pointer as a PTDCtlRecordset wrapper, the same
        /// type Pretranslate takes as pVal and AddTo takes as its target.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PTDCtlRecordset Segment([System.Runtime.InteropServices.InAttribute()] int Flags, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object SourceIF, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pProgress);
        
        /// <summary>
        /// pSkip and pRecords are System.Array with no MarshalAs, which COM interop marshals as
        /// SAFEARRAYs. Each managed array's element type decides the SAFEARRAY's variant type, and
        /// the returned SAFEARRAY is converted back into a managed Array whose element type the
        /// caller must inspect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        System.Array Pretranslate([System.Runtime.InteropServices.InAttribute()] int Flags, [System.Runtime.InteropServices.InAttribute()] System.Array pSkip, [System.Runtime.InteropServices.InAttribute()] System.Array pRecords, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] PTDCtlRecordset pVal, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pProgress);
        
        /// <summary>
        /// Returns nothing: the only outputs are changes on the COM side, or an exception if the
        /// native call fails.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void TranslateRecord([System.Runtime.InteropServices.InAttribute()] int Flags, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pRecord);
        
        /// <summary>
        /// The recordset comes back through an out parameter, not the return value. The marshaler
        /// builds the wrapper after the native call returns, so ppVal holds a usable value only
        /// when no exception was thrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void TranslateSegmentTM([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string SourceIF, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out PTDCtlRecordset ppVal);
        
        /// <summary>
        /// Produces two outputs: ppSoldevioRanges as an IDispatch wrapper and pTargetIF as a BSTR
        /// converted to a managed string. The input SourceIF is a BSTR here, whereas Segment takes
        /// its SourceIF as a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void TranslateSegmentMT([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string SourceIF, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object ppSoldevioRanges, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pTargetIF);
        
        /// <summary>
        /// Read-only, returning a PTDCtlMemories wrapper through an Interface-typed pointer rather
        /// than IDispatch.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        PTDCtlMemories Memories
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Both records cross as IDispatch pointers and the call returns nothing, so any result
        /// shows only in the objects themselves.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void CopyTranslation([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pRecordFrom, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pRecordTo);
        
        /// <summary>
        /// Unlike most properties here, this one has a setter, so the getter and setter occupy two
        /// consecutive vtable slots that share DispId 10.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        PTDSegmentationRules SegmentationRules
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Read-only IDispatch property typed as object; DispId 11 is its late-bound ID.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        object SoldevioDocument
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Takes one record as IDispatch and returns nothing, the same calling shape as
        /// TranslateRecord without the Flags argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void TranslateSegmentByCopySource([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pRecord);
        
        /// <summary>
        /// Typed as IPTDCtlDocuments and marshaled as an interface pointer, so the wrapper can be
        /// used without a further cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        IPTDCtlDocuments Documents
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// lMode is a plain int and Storage is a VARIANT, the same form IPTDCtlProjects.Import
        /// takes its Storage in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void SaveCopyAs([System.Runtime.InteropServices.InAttribute()] int lMode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Storage);
        
        /// <summary>
        /// Read-only int with DispId 15; it sits between Documents and Title, and that vtable
        /// position must be kept.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        int SourceLCID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        int TargetLCID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            get;
        }
        
        /// <summary>
        /// Last slot of the interface; the BSTR result is copied into a managed string and the
        /// native copy freed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        string Title
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
    }
    
    /// <summary>
    /// Returns projects from New, DlgNewProject, DlgProjects and Import, all typed IPTDCtlProject.
    /// The DispIds run 1, 2, 5, 6, 7, 9 and 10; gaps are allowed, but early binding follows this
    /// declaration order.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [System.Runtime.InteropServices.Guid("A66EACF5-877A-473F-BE5D-55A3AA4C2D10")]
    public interface IPTDCtlProjects
    {
        
        /// <summary>
        /// Reserved is marked Optional, so C# callers may leave it out; the language then passes
        /// Type.Missing, which reaches the native side as a VARIANT signalling that the parameter
        /// was not given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Logon([System.Runtime.InteropServices.InAttribute()] int Mode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Client, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Reserved);
        
        /// <summary>
        /// pProps goes as an IDispatch pointer; the new project returns as an interface wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPTDCtlProject New([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pProps);
        
        /// <summary>
        /// Returns a 16-bit short index looked up from the GUID string, so indexes beyond 32767
        /// cannot be represented.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        short GUID2Index([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string GUID);
        
        /// <summary>
        /// Like DlgProjects below, it takes hWnd as a VARIANT and returns an IPTDCtlProject
        /// wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPTDCtlProject DlgNewProject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object hWnd);
        
        /// <summary>
        /// Adds an int Mode to the DlgNewProject shape; the result is again an IPTDCtlProject
        /// wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPTDCtlProject DlgProjects([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object hWnd, [System.Runtime.InteropServices.InAttribute()] int Mode);
        
        /// <summary>
        /// Index is a VARIANT, so its variant type follows the managed argument. For example, a
        /// short from GUID2Index is sent as VT_I2, while an int literal is sent as VT_I4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void Delete([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index);
        
        /// <summary>
        /// Storage is a VARIANT here, whereas IPTDMemories.Import takes an IUnknown pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPTDCtlProject Import([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Storage);
    }
    
    /// <summary>
    /// A record list addressed by int index through GetAt, PutAt, InsertAt, DeleteAt and the other
    /// index-taking members. Records cross as IDispatch pointers and whole sets as SAFEARRAYs plus
    /// PTDCtlRecordset wrappers. DispIds are sparse, so vtable order is the binding that matters
    /// for early calls.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("884B9822-6A9F-4E22-B1C3-71CCF07BAE74")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    public interface IPTDCtlRecordset
    {
        
        /// <summary>
        /// GetAt has no return value and no out parameter: pVal is an input IDispatch that the
        /// caller supplies.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void GetAt([System.Runtime.InteropServices.InAttribute()] int Index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVal);
        
        /// <summary>
        /// Same signature as GetAt and InsertAt: an int index plus an IDispatch record passed in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void PutAt([System.Runtime.InteropServices.InAttribute()] int Index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVal);
        
        /// <summary>
        /// Takes the index first, then the record, matching PutAt's argument order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void InsertAt([System.Runtime.InteropServices.InAttribute()] int Index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVal);
        
        /// <summary>
        /// The only record mutator that returns a value: the int comes straight back from the
        /// native call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        int Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVal);
        
        /// <summary>
        /// Takes just the int index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void DeleteAt([System.Runtime.InteropServices.InAttribute()] int Index);
        
        /// <summary>
        /// pStream crosses as a raw IUnknown pointer, so the object passed does not need an
        /// IDispatch implementation; Load below takes the same form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pStream);
        
        /// <summary>
        /// Mirrors Save with the same IUnknown parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void Load([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pStream);
        
        /// <summary>
        /// pVal goes as IDispatch, and nothing is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        void Requery([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVal);
        
        /// <summary>
        /// lOverwrite has no In attribute, but a by-value int is only ever passed inward anyway.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void UpdateAll(int lOverwrite);
        
        /// <summary>
        /// A bool return on a COM interface marshals by default as VARIANT_BOOL: the native 0
        /// becomes false and any nonzero value, normally -1, becomes true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        bool IsModified([System.Runtime.InteropServices.InAttribute()] int Index);
        
        /// <summary>
        /// pRecords is a SAFEARRAY built from the managed array, and pVal is the PTDCtlRecordset
        /// wrapper passed as an interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        void AddTo([System.Runtime.InteropServices.InAttribute()] System.Array pRecords, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] PTDCtlRecordset pVal);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        void DeleteAll();
        
        /// <summary>
        /// The five trailing ints are out parameters, written back after the call. Inputs are a
        /// start index and position, a 16-bit property id, the search text as a BSTR and an int
        /// How; the results are readable only if no exception is thrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        void FindText([System.Runtime.InteropServices.InAttribute()] int FromIndex, [System.Runtime.InteropServices.InAttribute()] int FromPos, [System.Runtime.InteropServices.InAttribute()] short WherePropID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string What, [System.Runtime.InteropServices.InAttribute()] int How, out int FoundIndex, out int FoundPos, out int FoundLen, out int FoundPosEx, out int FoundLenEx);
        
        /// <summary>
        /// pPercent is marshaled as a SAFEARRAY, and the int result is returned directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        int FindMatch([System.Runtime.InteropServices.InAttribute()] int FromIndex, [System.Runtime.InteropServices.InAttribute()] int lFlags, [System.Runtime.InteropServices.InAttribute()] System.Array pPercent);
        
        /// <summary>
        /// Returns a VARIANT_BOOL converted to bool, with the same 0/nonzero rule as IsModified.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        bool Supports([System.Runtime.InteropServices.InAttribute()] int Mode);
        
        /// <summary>
        /// PropID is a short, like WherePropID in FindText and ReplaceText, so property ids are
        /// 16-bit throughout this interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        void Merge([System.Runtime.InteropServices.InAttribute()] int lStartIndex, [System.Runtime.InteropServices.InAttribute()] int lEndIndex, [System.Runtime.InteropServices.InAttribute()] short PropID);
        
        /// <summary>
        /// Pos is a short, unlike the int positions in FindText and ReplaceText, so a split
        /// position above 32767 cannot be expressed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        void Split([System.Runtime.InteropServices.InAttribute()] int lIndex, [System.Runtime.InteropServices.InAttribute()] short PropID, [System.Runtime.InteropServices.InAttribute()] short Pos);
        
        /// <summary>
        /// The bool argument marshals as a VARIANT_BOOL, so true reaches the native side as -1 and
        /// false as 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        void FreezeEvents([System.Runtime.InteropServices.InAttribute()] bool Freeze);
        
        /// <summary>
        /// ConverterCLSID is a BSTR string, not a Guid. TargetStorage is a VARIANT, and pRecords
        /// becomes a SAFEARRAY.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        void Export([System.Runtime.InteropServices.InAttribute()] System.Array pRecords, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object TargetStorage, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ConverterCLSID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pProgress);
        
        /// <summary>
        /// Mirrors Export without the record array, taking a VARIANT SourceStorage, a BSTR
        /// ConverterCLSID and an IDispatch progress object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        void Import([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object SourceStorage, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ConverterCLSID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pProgress);
        
        /// <summary>
        /// Takes one int index; HasFormatting below takes the same index and returns a
        /// VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        void ClearFormatting([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        bool HasFormatting([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        /// <summary>
        /// Mixes int index, position and length with a short WherePropID, the same parameter types
        /// FindText uses. Offsets found by FindText can therefore be passed straight in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        void ReplaceText([System.Runtime.InteropServices.InAttribute()] int FromIndex, [System.Runtime.InteropServices.InAttribute()] int FromPos, [System.Runtime.InteropServices.InAttribute()] int FromLen, [System.Runtime.InteropServices.InAttribute()] short WherePropID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Replace);
    }
    
    /// <summary>
    /// Collection interface for PTDMemory objects, with an attribute order that differs from the
    /// others but has no effect. Name2Index gives it a second lookup besides GUID2Index, and its
    /// Import takes IUnknown data instead of a VARIANT storage.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [System.Runtime.InteropServices.Guid("F4D86B21-3321-4AE7-A9AC-1B3098FC1231")]
    public interface IPTDMemories
    {
        
        /// <summary>
        /// Client, User and Path are BSTRs. Reserved is Optional, so a C# caller may omit it and
        /// Type.Missing is sent in its place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Initialize([System.Runtime.InteropServices.InAttribute()] int Mode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Client, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string User, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Reserved);
        
        /// <summary>
        /// pProps goes as IDispatch, and the result comes back as a PTDMemory interface wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PTDMemory New([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pProps);
        
        /// <summary>
        /// Returns a 16-bit short, so indexes beyond 32767 cannot be represented; Name2Index below
        /// has the same limit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        short GUID2Index([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string GUID);
        
        /// <summary>
        /// Same shape as GUID2Index but keyed by name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        short Name2Index([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);
        
        /// <summary>
        /// Index is a VARIANT, so a short from GUID2Index or Name2Index goes as VT_I2 and an int as
        /// VT_I4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void Delete([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index);
        
        /// <summary>
        /// pData is passed as a raw IUnknown pointer, and the imported memory returns as a
        /// PTDMemory wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PTDMemory Import([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pData);
    }
}
