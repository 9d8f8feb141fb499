/*
 * Declares managed views of COM dual interfaces whose objects are implemented natively. There is a
 * collection that creates, opens, imports and deletes items by index, GUID or name, and an item
 * interface that adds, queries, reads, modifies and deletes records by int locator. There are also
 * a project collection and a project, a property bag and its schema, a schema dialog helper and a
 * progress callback. No method has a managed body: each is marked InternalCall with Runtime code,
 * so the CLR forwards the call to the native object and marshals arguments as declared. Most
 * record and property data crosses as IDispatch or IUnknown arguments, and item lists cross as
 * arrays.
 */
namespace ptdobjLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dual, non-extensible interface identified by the Guid IID. Slots follow declaration order,
    /// so inserting or reordering members shifts every later slot for early-bound callers.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("0BBDD742-5973-4f88-831d-999c8c0acd07")]
    public interface IPTDMemories2 : IPTDMemories
    {
        /// <summary>
        /// DispId 0 makes this the default member, so late-bound callers can index the collection
        /// directly. Index is marshalled as a VARIANT, so the native side decides which key types
        /// it accepts.
        /// </summary>
        [DispId(0)]
        PTDMemory this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Strings cross as BSTRs. Reserved is Optional without a default, so C# callers that omit
        /// it pass Type.Missing, which reaches COM as a missing-parameter VARIANT.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Initialize([In] int Mode, [In, MarshalAs(UnmanagedType.BStr)] string Client, [In, MarshalAs(UnmanagedType.BStr)] string User, [In, MarshalAs(UnmanagedType.BStr)] string Path, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Reserved);
        /// <summary>
        /// pProps is passed as an IDispatch reference, and the returned interface pointer is
        /// wrapped as a PTDMemory.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PTDMemory New([In, MarshalAs(UnmanagedType.IDispatch)] object pProps);
        /// <summary>
        /// Count is a 16-bit short, as are the indexes returned by GUID2Index and Name2Index.
        /// </summary>
        [DispId(3)]
        short Count { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// The GUID is a BSTR rather than a System.Guid, so the caller must supply it already
        /// formatted as text.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        short GUID2Index([In, MarshalAs(UnmanagedType.BStr)] string GUID);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short Name2Index([In, MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// Index is a VARIANT here too, matching the indexer.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Delete([In, MarshalAs(UnmanagedType.Struct)] object Index);
        /// <summary>
        /// Returned as IDispatch but typed object, so callers must cast it or use late binding.
        /// </summary>
        [DispId(7)]
        object Credentials { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// pData is marshalled as a raw IUnknown pointer.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PTDMemory Import([In, MarshalAs(UnmanagedType.IUnknown)] object pData);
        /// <summary>
        /// System.Array parameters on COM interfaces marshal as SAFEARRAYs, so both LCID lists must
        /// be arrays the callee can read as SAFEARRAYs.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OwnerInitialize([In] int Mode, [In, MarshalAs(UnmanagedType.BStr)] string Path, [In, MarshalAs(UnmanagedType.IDispatch)] object pOwnerCredentials, [In] Array EnabledSourceLCIDs, [In] Array EnabledTargetLCIDs, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Reserved);
    }

    /// <summary>
    /// Single-record methods take or return an int locator, and batch methods take locator arrays
    /// or IUnknown streams and return arrays.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("40250dcf-2e8d-4468-aef0-b5fbbad7f7c3")]
    public interface IPTDMemory
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Open([In] int lMode, [In, MarshalAs(UnmanagedType.BStr)] string bstrPath);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void New([In] int lMode, [In, MarshalAs(UnmanagedType.BStr)] string bstrPath, [In, MarshalAs(UnmanagedType.IDispatch)] object pProps);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetProperties([In, MarshalAs(UnmanagedType.IDispatch)] object pProps);
        /// <summary>
        /// lOverwrite is an int rather than a bool, so the flag crosses as a 32-bit value.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddRecord([In, MarshalAs(UnmanagedType.IDispatch)] object pBag, [In] int lOverwrite);
        /// <summary>
        /// Reads records from an IUnknown stream and returns a SAFEARRAY marshalled as Array.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Array AddRecords([In, MarshalAs(UnmanagedType.IUnknown)] object pStream, [In] int lOverwrite);
        /// <summary>
        /// The query crosses as IDispatch and results are written to the IUnknown stream; the call
        /// also returns an Array.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Array QueryRecords([In, MarshalAs(UnmanagedType.IDispatch)] object pQuery, [In, MarshalAs(UnmanagedType.IUnknown)] object pStream);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetRecord([In] int Locator, [In, MarshalAs(UnmanagedType.IDispatch)] object pBag);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetRecords([In] Array Locators, [In, MarshalAs(UnmanagedType.IUnknown)] object pStream);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DeleteRecord([In] int Locator);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DeleteRecords([In] Array Locators);
        /// <summary>
        /// Takes the old locator and returns an int, in the same form as AddRecord.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ModifyRecord([In] int OldLocator, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        /// <summary>
        /// Hex DispIds continue the decimal numbering above: 0x10 is 16, 0x13 is 19, 0x15 is 21 and
        /// 0x16 is 22.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Array ModifyRecords([In] Array OldLocators, [In, MarshalAs(UnmanagedType.IUnknown)] object pStream, [In] int lOverwrite);
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Defragment();
        /// <summary>
        /// varCopy is a VARIANT, so the native side decides what target types it accepts.
        /// </summary>
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SaveCopyAs([In, MarshalAs(UnmanagedType.Struct)] object varCopy);
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SaveCopyAsPITM([In, MarshalAs(UnmanagedType.Struct)] object varCopy);
    }

    /// <summary>
    /// A managed class implementing this interface can be handed to native code as a callback.
    /// OnProgress receives a position and its maximum as ints and returns an int to the native
    /// caller.
    /// </summary>
    [ComImport, Guid("247e7f5f-fb8c-4428-9463-14e3bee569fb"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IPTDProgress
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int OnProgress([In] int Progress, [In] int MaxProgress);
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("731f6a8a-260f-4812-8756-dcf1eab29128")]
    public interface IPTDProject
    {
        /// <summary>
        /// Same Open and New signatures as IPTDMemory, but with different DispIds (1 and 2 rather
        /// than 1 and 4). Late-bound calls must use this interface's numbers.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Open([In] int lMode, [In, MarshalAs(UnmanagedType.BStr)] string bstrPath);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void New([In] int lMode, [In, MarshalAs(UnmanagedType.BStr)] string bstrPath, [In, MarshalAs(UnmanagedType.IDispatch)] object pProps);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetProperties([In, MarshalAs(UnmanagedType.IDispatch)] object pProps);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PutProperties([In, MarshalAs(UnmanagedType.IDispatch)] object pProps);
        /// <summary>
        /// Read-only; the path comes back as a BSTR.
        /// </summary>
        [DispId(5)]
        string Path { [return: MarshalAs(UnmanagedType.BStr)] [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// On COM interfaces a bool marshals as VARIANT_BOOL by default. The getter and setter
        /// share DispId 6, as one property.
        /// </summary>
        [DispId(6)]
        bool DeleteOnRelease { [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
    }

    /// <summary>
    /// Unlike the memories collection, New here returns a short rather than an interface pointer,
    /// and there is no indexer.
    /// </summary>
    [ComImport, Guid("1f044aae-2627-4796-b6e9-9612fab123f6"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IPTDProjects
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void Initialize([In] int Mode, [In, MarshalAs(UnmanagedType.BStr)] string Client, [In, MarshalAs(UnmanagedType.BStr)] string User, [In, MarshalAs(UnmanagedType.BStr)] string Path, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Reserved);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short New([In, MarshalAs(UnmanagedType.IDispatch)] object pProps);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GUID2Index([In, MarshalAs(UnmanagedType.BStr)] string GUID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void Delete([In, MarshalAs(UnmanagedType.Struct)] object Index);
        /// <summary>
        /// Besides the name, the lookup takes source and target LCIDs as ints.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short Name2Index([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] int lcidS, [In] int lcidT);
    }

    [ComImport, Guid("7cd3db9e-d514-4d50-adf7-c95c68d39631"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IPTDPropBag
    {
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveAll();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Assign([In, MarshalAs(UnmanagedType.IDispatch)] object pVal);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Write([In, MarshalAs(UnmanagedType.IUnknown)] object pVal);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Read([In, MarshalAs(UnmanagedType.IUnknown)] object pVal);
        /// <summary>
        /// pBuf is a byref byte, so the callee receives the address of the byte passed, and passing
        /// ref buffer[0] gives it the start of that array. pSize is sent in and copied back out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        void Write2([In] ref byte pBuf, [In, Out] ref int pSize);
        /// <summary>
        /// Only the buffer address is passed; no size accompanies it.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Read2([In] ref byte pBuf);
        /// <summary>
        /// Property ids are shorts throughout the bag and schema interfaces.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In] short PropID);
        /// <summary>
        /// PropIDs is a VARIANT, so a single id or a collection of ids both fit the signature.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Assign2([In, MarshalAs(UnmanagedType.Struct)] object PropIDs, [In, MarshalAs(UnmanagedType.IDispatch)] object pVal);
        /// <summary>
        /// Returns a VARIANT_BOOL marshalled to bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        bool Exists([In] short PropID);
    }

    /// <summary>
    /// C# cannot declare properties that take arguments, so each get_ and set_ pair marked
    /// SpecialName represents one property indexed by PropID. Each pair shares a DispId: 2, 6, 7
    /// and 10.
    /// </summary>
    [ComImport, Guid("f716e77a-41f6-48a2-9863-ba0f83ecb451"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IPTDPropBagSchema
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2), SpecialName]
        string get_DisplayName([In] short PropID);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        void set_DisplayName([In] short PropID, [In, MarshalAs(UnmanagedType.BStr)] string pVal);
        /// <summary>
        /// Both the group's property list and its name come back through out parameters, with the
        /// array as a SAFEARRAY and the name as a BSTR.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetGroup([In] short Index, out Array pProps, [MarshalAs(UnmanagedType.BStr)] out string pName);
        /// <summary>
        /// Props crosses as a SAFEARRAY and Name as a BSTR.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddGroup([In] Array Props, [In, MarshalAs(UnmanagedType.BStr)] string Name);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        void set_Description([In] short PropID, [In, MarshalAs(UnmanagedType.BStr)] string pVal);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        string get_Description([In] short PropID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7), SpecialName]
        void set_DataType([In] short PropID, [In] short pVal);
        /// <summary>
        /// The data type is a short value keyed by PropID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7), SpecialName]
        short get_DataType([In] short PropID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        void Clear();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        void ClearGroups();
        /// <summary>
        /// Default values are VARIANTs, so any type can cross in either direction.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        void set_DefaultValue([In] short PropID, [In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_DefaultValue([In] short PropID);
        /// <summary>
        /// pBag is marshalled as an interface pointer of the PTDPropBag type rather than as
        /// IDispatch.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResetToDefault([MarshalAs(UnmanagedType.Interface)] PTDPropBag pBag);
    }

    [ComImport, Guid("3a79d4f3-477f-46ff-9584-a2df8810d44f"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IPTDPropBagSchemaDlg
    {
        /// <summary>
        /// hWnd is marshalled as a VARIANT rather than a native handle type, so the caller must box
        /// the window handle.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EditDlgProp([In, MarshalAs(UnmanagedType.Struct)] object hWnd, [In] short PropID, [In, MarshalAs(UnmanagedType.Interface)] PTDPropBag pBag);
        /// <summary>
        /// Returns a BSTR for the given property of the bag.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string PreviewDlgProp([In] short PropID, [In, MarshalAs(UnmanagedType.Interface)] PTDPropBag pBag);
    }
}
