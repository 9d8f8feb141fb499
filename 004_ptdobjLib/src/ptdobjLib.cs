/*
 * Wraps a COM document-conversion component for .NET callers, with interfaces for converting files
 * to and from its format, for a short-indexed list of document paths and formats, and for a memory
 * collection that handles logon, creation, dialogs, lookup, deletion, import and text alignment.
 * Two event providers turn .NET event subscriptions into COM connection-point subscriptions. Each
 * provider gets its connection point lazily from a container on the first subscription. Every
 * handler gets its own sink object and cookie, kept in one list shared by all of that provider's
 * events. The connection point is released when the last sink in that list is removed.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ptdobjLib
{
	/// <summary>
	/// Calls go through the COM object's interface table using this GUID. The DispId values are the
	/// dispatch numbers used for late-bound calls through IDispatch.
	/// </summary>
	[ComImport]
	[Guid("077B1FEE-E7A9-4C71-A4F8-75F0CA38ADB2")]
	[TypeLibType(4288)]
	public interface IPTDConverter
	{
		/// <summary>
		/// Source and Target are passed as VARIANTs, so the COM side decides which value types it
		/// accepts. pProgress is handed over as a COM interface pointer for progress callbacks, and
		/// Reserv may be omitted.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ConvertToPTD([In][MarshalAs(UnmanagedType.Struct)] object Source, [In][MarshalAs(UnmanagedType.Struct)] object Target, [In][MarshalAs(UnmanagedType.Interface)] IPTDProgress pProgress, [Optional][In][MarshalAs(UnmanagedType.Struct)] object Reserv);

		/// <summary>
		/// Takes the same arguments as ConvertToPTD but uses dispatch number 7.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ConvertFromPTD([In][MarshalAs(UnmanagedType.Struct)] object Source, [In][MarshalAs(UnmanagedType.Struct)] object Target, [In][MarshalAs(UnmanagedType.Interface)] IPTDProgress pProgress, [Optional][In][MarshalAs(UnmanagedType.Struct)] object Reserv);
	}

	/// <summary>
	/// The index arguments are 16-bit shorts, so only positions up to Int16.MaxValue can be
	/// addressed.
	/// </summary>
	[ComImport]
	[Guid("F8E069FF-D1B7-4AF2-B456-21142E445777")]
	[TypeLibType(4288)]
	public interface IPTDCtlDocuments
	{
		/// <summary>
		/// The count comes back as a short, which matches the short Index arguments of GetAt,
		/// SetAt, InsertAt and DeleteAt.
		/// </summary>
		[DispId(1)]
		short Count
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Returns the path as a BSTR converted to a .NET string, and returns the entry's format
		/// code through the out parameter.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetAt([In] short Index, out int pFormat);

		/// <summary>
		/// The arguments come in the order index, format, path. InsertAt puts the path before the
		/// format, so the two are easy to swap by mistake.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetAt([In] short Index, [In] int Format, [In][MarshalAs(UnmanagedType.BStr)] string Path);

		/// <summary>
		/// The arguments come in the order index, path, format. SetAt puts the format before the
		/// path.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void InsertAt([In] short Index, [In][MarshalAs(UnmanagedType.BStr)] string Path, [In] int Format);

		/// <summary>
		/// Removes the entry at the given short index. Which index range is valid is decided by the
		/// COM object.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DeleteAt([In] short Index);
	}

	/// <summary>
	/// Items can be looked up by GUID or name through GUID2Index and Name2Index, which return short
	/// indices. Those indices can then be passed to the VARIANT-typed indexer, Delete or
	/// AlignTexts.
	/// </summary>
	[ComImport]
	[Guid("DACB9209-369F-4DD9-BF13-6487E046E9C1")]
	[TypeLibType(4288)]
	public interface IPTDCtlMemories
	{
		/// <summary>
		/// Default member (DispId 0), as on IPTDMemories2. The index travels as a VARIANT, so it
		/// may hold a number or a string; the component resolves it.
		/// </summary>
		[DispId(0)]
		IPTDCtlMemory this[[In][MarshalAs(UnmanagedType.Struct)] object Index]
		{
			[DispId(0)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Mode and Client go to the component unchanged. Reserved is optional and is sent as a
		/// VARIANT.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Logon([In] int Mode, [In][MarshalAs(UnmanagedType.BStr)] string Client, [Optional][In][MarshalAs(UnmanagedType.Struct)] object Reserved);

		/// <summary>
		/// pProps is marshaled as an IDispatch pointer, so the object passed in must be visible to
		/// COM through IDispatch.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPTDCtlMemory New([In][MarshalAs(UnmanagedType.IDispatch)] object pProps);

		/// <summary>
		/// Maps a GUID string to a short index that can be passed to the indexer or to Delete.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		short GUID2Index([In][MarshalAs(UnmanagedType.BStr)] string GUID);

		/// <summary>
		/// hWnd is passed as a VARIANT rather than as an IntPtr parameter. Filter is optional.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPTDCtlMemory DlgNewMemory([In][MarshalAs(UnmanagedType.Struct)] object hWnd, [Optional][In][MarshalAs(UnmanagedType.Struct)] object Filter);

		/// <summary>
		/// lMode is a plain int, and Params is an optional VARIANT.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPTDCtlMemory DlgMemories([In][MarshalAs(UnmanagedType.Struct)] object hWnd, [In] int lMode, [Optional][In][MarshalAs(UnmanagedType.Struct)] object Params);

		/// <summary>
		/// Maps a name to a short index, in the same way GUID2Index maps a GUID string.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		short Name2Index([In][MarshalAs(UnmanagedType.BStr)] string Name);

		/// <summary>
		/// The index is a VARIANT, so any value the indexer accepts can be passed here as well.
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Delete([In][MarshalAs(UnmanagedType.Struct)] object Index);

		/// <summary>
		/// Takes the target memory index, source and target texts, a segmentation rules object for
		/// each side, and an IDispatch progress object. It returns a recordset interface.
		/// </summary>
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PTDCtlRecordset AlignTexts([In][MarshalAs(UnmanagedType.Struct)] object ToMemIndex, [In][MarshalAs(UnmanagedType.Struct)] object Source, [In][MarshalAs(UnmanagedType.Interface)] PTDSegmentationRules pSourceRules, [In][MarshalAs(UnmanagedType.Struct)] object Target, [In][MarshalAs(UnmanagedType.Interface)] PTDSegmentationRules pTargetRules, [In][MarshalAs(UnmanagedType.IDispatch)] object pProgress);

		/// <summary>
		/// var is passed as a VARIANT, and the call returns the memory as an interface.
		/// </summary>
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPTDCtlMemory Import([In][MarshalAs(UnmanagedType.Struct)] object var);
	}

	/// <summary>
	/// Receives the COM event calls for the projects connection point and forwards each one to a
	/// .NET delegate. It is hidden from type libraries and exposes no class interface of its own.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IPTDCtlProjectsEvents_SinkHelper : _IPTDCtlProjectsEvents
	{
		/// <summary>
		/// Holds the cookie returned by Advise. The event provider passes it to Unadvise when this
		/// sink is removed.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Each sink fills in only one of the four delegate fields, so calls for the other events
		/// reach null fields and are dropped.
		/// </summary>
		public _IPTDCtlProjectsEvents_OnNewProjectEventHandler m_OnNewProjectDelegate;

		public _IPTDCtlProjectsEvents_OnProjectPropChangeEventHandler m_OnProjectPropChangeDelegate;

		public _IPTDCtlProjectsEvents_OnBeforeDeleteProjectEventHandler m_OnBeforeDeleteProjectDelegate;

		public _IPTDCtlProjectsEvents_OnAfterDeleteProjectEventHandler m_OnAfterDeleteProjectDelegate;

		/// <summary>
		/// This is called by the COM source. When no handler for this event is set on this sink,
		/// the call does nothing.
		/// </summary>
		public void OnNewProject(IPTDCtlProject pProject)
		{
			if (m_OnNewProjectDelegate != null)
			{
				m_OnNewProjectDelegate(pProject);
			}
		}

		public void OnProjectPropChange(short idxProject)
		{
			if (m_OnProjectPropChangeDelegate != null)
			{
				m_OnProjectPropChangeDelegate(idxProject);
			}
		}

		public void OnBeforeDeleteProject(short idxProject)
		{
			if (m_OnBeforeDeleteProjectDelegate != null)
			{
				m_OnBeforeDeleteProjectDelegate(idxProject);
			}
		}

		public void OnAfterDeleteProject(IPTDCtlProject pProject)
		{
			if (m_OnAfterDeleteProjectDelegate != null)
			{
				m_OnAfterDeleteProjectDelegate(pProject);
			}
		}

		/// <summary>
		/// Internal, so sinks are created only inside this assembly, and the event providers create
		/// them.
		/// </summary>
		internal _IPTDCtlProjectsEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnNewProjectDelegate = null;
			m_OnProjectPropChangeDelegate = null;
			m_OnBeforeDeleteProjectDelegate = null;
			m_OnAfterDeleteProjectDelegate = null;
		}
	}

	internal sealed partial class _IPTDCtlProjectsEvents_EventProvider : _IPTDCtlProjectsEvents_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor. Init then asks it for the connection point.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Holds the sinks of all four events in one list, and the remove accessors search it in
		/// order. It is null until the first subscription and again after the last one is removed.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// A null value means not connected, and the next add accessor calls Init to connect again.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Asks the container for the event interface's connection point and creates an empty sink
		/// list. The add accessors call it only when m_ConnectionPoint is null.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint ppCP = null;
			// The IID of the event interface is built from a 16-byte array in the byte order that
			// the Guid(byte[]) constructor expects.
			Guid guid = new Guid(new byte[]
			{
				156,
				71,
				81,
				172,
				227,
				243,
				17,
				71,
				163,
				1,
				56,
				53,
				151,
				228,
				151,
				211
			});
			// The result comes back through an out parameter and is stored in the field on the
			// next line.
			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out ppCP);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)ppCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public event _IPTDCtlProjectsEvents_OnNewProjectEventHandler OnNewProject
		{
			add
			{
				// The lock is on the provider instance, so adds and removes for all four events
				// are serialized against each other.
				System.Threading.Monitor.Enter(this);
				try
				{
					// On the first subscription, or after a teardown, the connection point is
					// looked up again.
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					int cookie = 0;
					_IPTDCtlProjectsEvents_SinkHelper sinkHelper = new _IPTDCtlProjectsEvents_SinkHelper();
					// A new sink is advised for every handler, so adding the same delegate twice
					// makes two COM connections and delivers each event twice.
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_OnNewProjectDelegate = value;
					// The sink is added to the list only after Advise has succeeded. If Advise
					// throws, nothing is recorded, and the finally block still releases the lock.
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					// If the list is null, nothing has been subscribed since the last teardown, so
					// removing a handler does nothing.
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						// count is read before any removal, so it counts the sinks of all four
						// events. A handler that does not match any sink leaves everything
						// unchanged.
						if (0 < count)
						{
							do
							{
								_IPTDCtlProjectsEvents_SinkHelper sinkHelper = (_IPTDCtlProjectsEvents_SinkHelper)m_aEventSinkHelpers[index];
								// Delegate equality compares the target and the method, so a
								// delegate built again from the same method and instance finds the
								// sink. Only the first match is removed.
								if (sinkHelper.m_OnNewProjectDelegate != null && sinkHelper.m_OnNewProjectDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									// The cookie from Advise ends this sink's connection, so the
									// COM object stops calling it.
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									// count is the size before RemoveAt. A value of 1 therefore
									// means the list is now empty. For example, with one
									// OnNewProject sink and one OnProjectPropChange sink, removing
									// the first sees count 2 and keeps the connection. Removing
									// the second sees count 1 and releases it.
									if (count <= 1)
									{
										// Releases the runtime's reference to the connection
										// point. Setting the fields to null makes the next add
										// call Init again.
										System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									// Stopping after the first match also keeps the loop from
									// reading indices that moved when RemoveAt shifted the list.
									break;
								}
								index++;
							}
							while (index < count);
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Uses the same add and remove pattern as OnNewProject, but fills
		/// m_OnProjectPropChangeDelegate.
		/// </summary>
		public event _IPTDCtlProjectsEvents_OnProjectPropChangeEventHandler OnProjectPropChange
		{
			add
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					int cookie = 0;
					_IPTDCtlProjectsEvents_SinkHelper sinkHelper = new _IPTDCtlProjectsEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_OnProjectPropChangeDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							do
							{
								_IPTDCtlProjectsEvents_SinkHelper sinkHelper = (_IPTDCtlProjectsEvents_SinkHelper)m_aEventSinkHelpers[index];
								if (sinkHelper.m_OnProjectPropChangeDelegate != null && sinkHelper.m_OnProjectPropChangeDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (count <= 1)
									{
										System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
							}
							while (index < count);
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Uses the same pattern, but fills m_OnBeforeDeleteProjectDelegate.
		/// </summary>
		public event _IPTDCtlProjectsEvents_OnBeforeDeleteProjectEventHandler OnBeforeDeleteProject
		{
			add
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					int cookie = 0;
					_IPTDCtlProjectsEvents_SinkHelper sinkHelper = new _IPTDCtlProjectsEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_OnBeforeDeleteProjectDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							do
							{
								_IPTDCtlProjectsEvents_SinkHelper sinkHelper = (_IPTDCtlProjectsEvents_SinkHelper)m_aEventSinkHelpers[index];
								if (sinkHelper.m_OnBeforeDeleteProjectDelegate != null && sinkHelper.m_OnBeforeDeleteProjectDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (count <= 1)
									{
										System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
							}
							while (index < count);
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Uses the same pattern, but fills m_OnAfterDeleteProjectDelegate.
		/// </summary>
		public event _IPTDCtlProjectsEvents_OnAfterDeleteProjectEventHandler OnAfterDeleteProject
		{
			add
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					int cookie = 0;
					_IPTDCtlProjectsEvents_SinkHelper sinkHelper = new _IPTDCtlProjectsEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_OnAfterDeleteProjectDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							do
							{
								_IPTDCtlProjectsEvents_SinkHelper sinkHelper = (_IPTDCtlProjectsEvents_SinkHelper)m_aEventSinkHelpers[index];
								if (sinkHelper.m_OnAfterDeleteProjectDelegate != null && sinkHelper.m_OnAfterDeleteProjectDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (count <= 1)
									{
										System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
							}
							while (index < count);
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// The cast queries the COM object for IConnectionPointContainer and throws
		/// InvalidCastException if the object does not support it. No connection point is requested
		/// until an event is subscribed.
		/// </summary>
		public _IPTDCtlProjectsEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
		}

		/// <summary>
		/// Removes no sinks and makes no Unadvise calls.
		/// </summary>
		public void Dispose()
		{
			// Runs object.Finalize on this instance through reflection. The next line then takes
			// the instance off the finalization queue.
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}

	internal sealed partial class _IPTDCtlMemoriesEvents_EventProvider : _IPTDCtlMemoriesEvents_Event, IDisposable
	{
		/// <summary>
		/// Works like the projects provider, but connects to the memories event interface and
		/// builds _IPTDCtlMemoriesEvents_SinkHelper sinks.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

		private System.Collections.ArrayList m_aEventSinkHelpers;

		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the memories connection point and creates an empty sink list. Each add accessor
		/// calls it only while m_ConnectionPoint is null.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint ppCP = null;
			// This is a different 16-byte IID from the projects provider's, in the byte order the
			// Guid(byte[]) constructor expects.
			Guid guid = new Guid(new byte[]
			{
				115,
				197,
				203,
				0,
				117,
				140,
				120,
				64,
				136,
				107,
				215,
				174,
				68,
				229,
				8,
				54
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out ppCP);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)ppCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Each subscription advises its own sink under the instance lock and stores the cookie for
		/// the matching remove.
		/// </summary>
		public event _IPTDCtlMemoriesEvents_OnNewMemoryEventHandler OnNewMemory
		{
			add
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					int cookie = 0;
					_IPTDCtlMemoriesEvents_SinkHelper sinkHelper = new _IPTDCtlMemoriesEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_OnNewMemoryDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							do
							{
								_IPTDCtlMemoriesEvents_SinkHelper sinkHelper = (_IPTDCtlMemoriesEvents_SinkHelper)m_aEventSinkHelpers[index];
								// Only the first sink whose OnNewMemory delegate equals the given
								// handler is unadvised and removed.
								if (sinkHelper.m_OnNewMemoryDelegate != null && sinkHelper.m_OnNewMemoryDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (count <= 1)
									{
										System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
							}
							while (index < count);
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Uses the same pattern as OnNewMemory, but fills m_OnMemoryPropChangeDelegate.
		/// </summary>
		public event _IPTDCtlMemoriesEvents_OnMemoryPropChangeEventHandler OnMemoryPropChange
		{
			add
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					int cookie = 0;
					_IPTDCtlMemoriesEvents_SinkHelper sinkHelper = new _IPTDCtlMemoriesEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_OnMemoryPropChangeDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							do
							{
								_IPTDCtlMemoriesEvents_SinkHelper sinkHelper = (_IPTDCtlMemoriesEvents_SinkHelper)m_aEventSinkHelpers[index];
								if (sinkHelper.m_OnMemoryPropChangeDelegate != null && sinkHelper.m_OnMemoryPropChangeDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									// The count before removal covers sinks of all four memory
									// events, so the connection point is released only when the
									// last sink of any event is removed.
									if (count <= 1)
									{
										System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
							}
							while (index < count);
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Uses the same pattern, but fills m_OnBeforeDeleteMemoryDelegate.
		/// </summary>
		public event _IPTDCtlMemoriesEvents_OnBeforeDeleteMemoryEventHandler OnBeforeDeleteMemory
		{
			add
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					int cookie = 0;
					_IPTDCtlMemoriesEvents_SinkHelper sinkHelper = new _IPTDCtlMemoriesEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_OnBeforeDeleteMemoryDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							do
							{
								_IPTDCtlMemoriesEvents_SinkHelper sinkHelper = (_IPTDCtlMemoriesEvents_SinkHelper)m_aEventSinkHelpers[index];
								if (sinkHelper.m_OnBeforeDeleteMemoryDelegate != null && sinkHelper.m_OnBeforeDeleteMemoryDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (count <= 1)
									{
										System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
							}
							while (index < count);
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Uses the same pattern, but fills m_OnAfterDeleteMemoryDelegate.
		/// </summary>
		public event _IPTDCtlMemoriesEvents_OnAfterDeleteMemoryEventHandler OnAfterDeleteMemory
		{
			add
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					int cookie = 0;
					_IPTDCtlMemoriesEvents_SinkHelper sinkHelper = new _IPTDCtlMemoriesEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_OnAfterDeleteMemoryDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							do
							{
								_IPTDCtlMemoriesEvents_SinkHelper sinkHelper = (_IPTDCtlMemoriesEvents_SinkHelper)m_aEventSinkHelpers[index];
								if (sinkHelper.m_OnAfterDeleteMemoryDelegate != null && sinkHelper.m_OnAfterDeleteMemoryDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (count <= 1)
									{
										System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
							}
							while (index < count);
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// The container must support IConnectionPointContainer, or the cast throws. The connection
		/// point is not requested until an event is subscribed.
		/// </summary>
		public _IPTDCtlMemoriesEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
		}

		/// <summary>
		/// Works like the projects provider's Dispose: it runs Finalize through reflection and then
		/// suppresses finalization, without unadvising any sinks.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
