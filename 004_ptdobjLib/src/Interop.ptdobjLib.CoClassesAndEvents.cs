/*
 * Declares the managed side of a COM library's event model: coclass interfaces that join each
 * default interface with an _Event interface, IDispatch source interfaces that the COM objects
 * call back through, one delegate type per callback, and event interfaces that map .NET events
 * onto those source interfaces through ComEventInterface. When a client adds a handler to one of
 * these events, the runtime uses the provider type named in the attribute to connect a sink. For
 * the memories events that sink is _IPTDCtlMemoriesEvents_SinkHelper, which passes each incoming
 * call on to the delegate it holds.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ptdobjLib
{
	/// <summary>
	/// Coclass interfaces of the *Class coclasses: each carries the default interface's IID and the
	/// events of its source interface, so `new PTDCtlRecordset()` creates a PTDCtlRecordsetClass.
	/// </summary>
	[ComImport]
	[Guid("884B9822-6A9F-4E22-B1C3-71CCF07BAE74")]
	[CoClass(typeof(PTDCtlRecordsetClass))]
	public interface PTDCtlRecordset : IPTDCtlRecordset, _IPTDCtlRecordsetEvents_Event
	{
	}

	/// <summary>
	/// Same CoClass pattern as the recordset interface. Handlers added to its events on this type
	/// go through _IPTDCtlMemoriesEvents_Event.
	/// </summary>
	[ComImport]
	[Guid("DACB9209-369F-4DD9-BF13-6487E046E9C1")]
	[CoClass(typeof(PTDCtlMemoriesClass))]
	public interface PTDCtlMemories : IPTDCtlMemories, _IPTDCtlMemoriesEvents_Event
	{
	}

	/// <summary>
	/// One reference gives both the IPTDCtlProjects members and the four project events of
	/// _IPTDCtlProjectsEvents_Event.
	/// </summary>
	[ComImport]
	[Guid("A66EACF5-877A-473F-BE5D-55A3AA4C2D10")]
	[CoClass(typeof(PTDCtlProjectsClass))]
	public interface PTDCtlProjects : IPTDCtlProjects, _IPTDCtlProjectsEvents_Event
	{
	}

	/// <summary>
	/// The coclasses behind the next three are not in this library's files (their CLSIDs are not
	/// known), so these carry no CoClass attribute and cannot be created with new.
	/// </summary>
	[ComImport]
	[Guid("B33D4178-6B43-4C73-A03C-1917481D77AF")]
	public interface PTDSegmentationRules : IPTDSegmentationRules, IPTDSegmentationRulesEvents_Event
	{
	}

	/// <summary>
	/// Joins IPTDMemory with the memory events, so handlers for OnOverwriteRecord or
	/// OnBeforeDefragment can be added on the same reference used to call IPTDMemory.
	/// </summary>
	[ComImport]
	[Guid("40250dcf-2e8d-4468-aef0-b5fbbad7f7c3")]
	public interface PTDMemory : IPTDMemory, _IPTDMemoryEvents_Event
	{
	}

	/// <summary>
	/// Inherits no _Event interface, so a PTDPropBag reference offers only IPTDPropBag's members
	/// and no events.
	/// </summary>
	[ComImport]
	[Guid("7cd3db9e-d514-4d50-adf7-c95c68d39631")]
	public interface PTDPropBag : IPTDPropBag
	{
	}

	/// <summary>
	/// Source interface of PTDCtlRecordsetClass; the IID is the one its event provider asks the
	/// connection point for. Methods and order are those of the sink helper; the DispIds count from 1
	/// in that order, as IPTDSegmentationRulesEvents.OnChange has DispId 1. A wrong DispId leaves
	/// that event undelivered.
	/// </summary>
	[ComImport]
	[Guid("172F0C11-6CA8-40DF-9EE8-6EB5952BFA3C")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(4096)]
	public interface _IPTDCtlRecordsetEvents
	{
		/// <summary>
		/// Takes no arguments, so nothing tells the handler which recordset raised it; a client
		/// that watches several recordsets needs a separate handler per instance to tell them
		/// apart.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnBeforeSave();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnAfterSave();

		/// <summary>
		/// Here the record arrives as a 32-bit int, whereas the projects and memories events pass
		/// 16-bit short indexes.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnDeleteRecord([In] int record);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnNewRecord([In] int record);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnChangeRecord([In] int record);

		/// <summary>
		/// This is the only recordset callback that returns a value: the handler's int goes back to
		/// the recordset as the call's result. Both arguments are VARIANTs (UnmanagedType.Struct)
		/// and arrive as whatever object the runtime converts each VARIANT to.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int OnOverwriteRecord([In][MarshalAs(UnmanagedType.Struct)] object source, [In][MarshalAs(UnmanagedType.Struct)] object record);
	}

	/// <summary>
	/// Source interface of PTDMemory; IID and DispIds as for the recordset events.
	/// </summary>
	[ComImport]
	[Guid("12AD185B-2D48-4777-8FA8-12DC083065F3")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(4096)]
	public interface _IPTDMemoryEvents
	{
		/// <summary>
		/// Takes two VARIANT arguments, current and updated, while OnAfterPropertiesChange receives
		/// only the updated one.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnBeforePropertiesChange([In][MarshalAs(UnmanagedType.Struct)] object current, [In][MarshalAs(UnmanagedType.Struct)] object updated);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnAfterPropertiesChange([In][MarshalAs(UnmanagedType.Struct)] object asg_updated);

		/// <summary>
		/// Has the same shape as the recordset's OnOverwriteRecord, but its DispId is 3 rather than
		/// 6, because DispIds are counted separately for each source interface. The handler's int
		/// is returned to the memory object.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int OnOverwriteRecord([In][MarshalAs(UnmanagedType.Struct)] object src_segment, [In][MarshalAs(UnmanagedType.Struct)] object record);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnBeforeDefragment();
	}

	/// <summary>
	/// Source interface of PTDCtlProjectsClass; IID and DispIds as for the recordset events.
	/// </summary>
	[ComImport]
	[Guid("AC51479C-F3E3-4711-A301-383597E497D3")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(4096)]
	public interface _IPTDCtlProjectsEvents
	{
		/// <summary>
		/// pProject comes in as an interface pointer, which the runtime wraps as an IPTDCtlProject
		/// before the handler sees it.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnNewProject([In][MarshalAs(UnmanagedType.Interface)] IPTDCtlProject pProject);

		/// <summary>
		/// The property-change and before-delete events identify the project by a 16-bit index,
		/// while the new and after-delete events pass the IPTDCtlProject itself.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnProjectPropChange([In] short idxProject);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnBeforeDeleteProject([In] short idxProject);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnAfterDeleteProject([In][MarshalAs(UnmanagedType.Interface)] IPTDCtlProject pProject);
	}

	/// <summary>
	/// Source interface of PTDCtlMemoriesClass. The IID and the event names come from its event
	/// provider; the parameters follow the projects events, as the memories collection mirrors the
	/// projects collection.
	/// </summary>
	[ComImport]
	[Guid("00CBC573-8C75-4078-886B-D7AE44E50836")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(4096)]
	public interface _IPTDCtlMemoriesEvents
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnNewMemory([In][MarshalAs(UnmanagedType.Interface)] IPTDCtlMemory pMemory);

		/// <summary>
		/// idxMemory is a 16-bit index rather than an object reference, just as idxProject is in
		/// the projects events.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnMemoryPropChange([In] short idxMemory);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnBeforeDeleteMemory([In] short idxMemory);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnAfterDeleteMemory([In][MarshalAs(UnmanagedType.Interface)] IPTDCtlMemory pMemory);
	}

	/// <summary>
	/// Each delegate has the same parameters and return type as one source-interface method.
	/// ComVisible(false) keeps these types out of any exported type library.
	/// </summary>
	[ComVisible(false)]
	public delegate void _IPTDCtlRecordsetEvents_OnBeforeSaveEventHandler();

	[ComVisible(false)]
	public delegate void _IPTDCtlRecordsetEvents_OnAfterSaveEventHandler();

	[ComVisible(false)]
	public delegate void _IPTDCtlRecordsetEvents_OnDeleteRecordEventHandler(int record);

	[ComVisible(false)]
	public delegate void _IPTDCtlRecordsetEvents_OnNewRecordEventHandler(int record);

	[ComVisible(false)]
	public delegate void _IPTDCtlRecordsetEvents_OnChangeRecordEventHandler(int record);

	/// <summary>
	/// Returns int to match _IPTDCtlRecordsetEvents.OnOverwriteRecord, so a handler's value can
	/// become the result passed back to the caller.
	/// </summary>
	[ComVisible(false)]
	public delegate int _IPTDCtlRecordsetEvents_OnOverwriteRecordEventHandler(object source, object record);

	[ComVisible(false)]
	public delegate void _IPTDMemoryEvents_OnBeforePropertiesChangeEventHandler(object current, object updated);

	[ComVisible(false)]
	public delegate void _IPTDMemoryEvents_OnAfterPropertiesChangeEventHandler(object asg_updated);

	[ComVisible(false)]
	public delegate int _IPTDMemoryEvents_OnOverwriteRecordEventHandler(object src_segment, object record);

	[ComVisible(false)]
	public delegate void _IPTDMemoryEvents_OnBeforeDefragmentEventHandler();

	[ComVisible(false)]
	public delegate void _IPTDCtlProjectsEvents_OnNewProjectEventHandler(IPTDCtlProject pProject);

	[ComVisible(false)]
	public delegate void _IPTDCtlProjectsEvents_OnProjectPropChangeEventHandler(short idxProject);

	[ComVisible(false)]
	public delegate void _IPTDCtlProjectsEvents_OnBeforeDeleteProjectEventHandler(short idxProject);

	[ComVisible(false)]
	public delegate void _IPTDCtlProjectsEvents_OnAfterDeleteProjectEventHandler(IPTDCtlProject pProject);

	[ComVisible(false)]
	public delegate void _IPTDCtlMemoriesEvents_OnNewMemoryEventHandler(IPTDCtlMemory pMemory);

	[ComVisible(false)]
	public delegate void _IPTDCtlMemoriesEvents_OnMemoryPropChangeEventHandler(short idxMemory);

	[ComVisible(false)]
	public delegate void _IPTDCtlMemoriesEvents_OnBeforeDeleteMemoryEventHandler(short idxMemory);

	[ComVisible(false)]
	public delegate void _IPTDCtlMemoriesEvents_OnAfterDeleteMemoryEventHandler(IPTDCtlMemory pMemory);

	/// <summary>
	/// ComEventInterface ties these .NET events to _IPTDCtlRecordsetEvents and names the provider
	/// type the runtime uses to add and remove handlers. TypeLibType(16) is FHidden.
	/// </summary>
	[ComVisible(false)]
	[ComEventInterface(typeof(_IPTDCtlRecordsetEvents), typeof(_IPTDCtlRecordsetEvents_EventProvider))]
	[TypeLibType(16)]
	public interface _IPTDCtlRecordsetEvents_Event
	{
		/// <summary>
		/// There is one event for each method of _IPTDCtlRecordsetEvents, with the same name and
		/// the matching delegate type.
		/// </summary>
		event _IPTDCtlRecordsetEvents_OnBeforeSaveEventHandler OnBeforeSave;

		event _IPTDCtlRecordsetEvents_OnAfterSaveEventHandler OnAfterSave;

		event _IPTDCtlRecordsetEvents_OnDeleteRecordEventHandler OnDeleteRecord;

		event _IPTDCtlRecordsetEvents_OnNewRecordEventHandler OnNewRecord;

		event _IPTDCtlRecordsetEvents_OnChangeRecordEventHandler OnChangeRecord;

		event _IPTDCtlRecordsetEvents_OnOverwriteRecordEventHandler OnOverwriteRecord;
	}

	/// <summary>
	/// Maps the four memory events onto _IPTDMemoryEvents in the same way.
	/// </summary>
	[ComVisible(false)]
	[ComEventInterface(typeof(_IPTDMemoryEvents), typeof(_IPTDMemoryEvents_EventProvider))]
	[TypeLibType(16)]
	public interface _IPTDMemoryEvents_Event
	{
		event _IPTDMemoryEvents_OnBeforePropertiesChangeEventHandler OnBeforePropertiesChange;

		event _IPTDMemoryEvents_OnAfterPropertiesChangeEventHandler OnAfterPropertiesChange;

		event _IPTDMemoryEvents_OnOverwriteRecordEventHandler OnOverwriteRecord;

		event _IPTDMemoryEvents_OnBeforeDefragmentEventHandler OnBeforeDefragment;
	}

	/// <summary>
	/// Maps the four project events onto _IPTDCtlProjectsEvents.
	/// </summary>
	[ComVisible(false)]
	[ComEventInterface(typeof(_IPTDCtlProjectsEvents), typeof(_IPTDCtlProjectsEvents_EventProvider))]
	[TypeLibType(16)]
	public interface _IPTDCtlProjectsEvents_Event
	{
		event _IPTDCtlProjectsEvents_OnNewProjectEventHandler OnNewProject;

		event _IPTDCtlProjectsEvents_OnProjectPropChangeEventHandler OnProjectPropChange;

		event _IPTDCtlProjectsEvents_OnBeforeDeleteProjectEventHandler OnBeforeDeleteProject;

		event _IPTDCtlProjectsEvents_OnAfterDeleteProjectEventHandler OnAfterDeleteProject;
	}

	/// <summary>
	/// Maps the four memories events onto _IPTDCtlMemoriesEvents; incoming calls reach handlers
	/// through the sink helper below.
	/// </summary>
	[ComVisible(false)]
	[ComEventInterface(typeof(_IPTDCtlMemoriesEvents), typeof(_IPTDCtlMemoriesEvents_EventProvider))]
	[TypeLibType(16)]
	public interface _IPTDCtlMemoriesEvents_Event
	{
		event _IPTDCtlMemoriesEvents_OnNewMemoryEventHandler OnNewMemory;

		event _IPTDCtlMemoriesEvents_OnMemoryPropChangeEventHandler OnMemoryPropChange;

		event _IPTDCtlMemoriesEvents_OnBeforeDeleteMemoryEventHandler OnBeforeDeleteMemory;

		event _IPTDCtlMemoriesEvents_OnAfterDeleteMemoryEventHandler OnAfterDeleteMemory;
	}

	/// <summary>
	/// This event interface exposes a single OnChange event, tied to IPTDSegmentationRulesEvents
	/// and its provider.
	/// </summary>
	[ComVisible(false)]
	[ComEventInterface(typeof(IPTDSegmentationRulesEvents), typeof(IPTDSegmentationRulesEvents_EventProvider))]
	[TypeLibType(16)]
	public interface IPTDSegmentationRulesEvents_Event
	{
		event IPTDSegmentationRulesEvents_OnChangeEventHandler OnChange;
	}

	/// <summary>
	/// Sink for the memories events, the counterpart of _IPTDCtlProjectsEvents_SinkHelper. One
	/// instance is advised per subscribed handler and only one of its delegates is set.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IPTDCtlMemoriesEvents_SinkHelper : _IPTDCtlMemoriesEvents
	{
		/// <summary>
		/// It is public so the code that advises this sink can store a value here. The constructor
		/// sets it to 0, and nothing in this class reads it.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// The four delegate fields are public and start out null. A call for an event whose field
		/// is still null returns without doing anything.
		/// </summary>
		public _IPTDCtlMemoriesEvents_OnNewMemoryEventHandler m_OnNewMemoryDelegate;

		public _IPTDCtlMemoriesEvents_OnMemoryPropChangeEventHandler m_OnMemoryPropChangeDelegate;

		public _IPTDCtlMemoriesEvents_OnBeforeDeleteMemoryEventHandler m_OnBeforeDeleteMemoryDelegate;

		public _IPTDCtlMemoriesEvents_OnAfterDeleteMemoryEventHandler m_OnAfterDeleteMemoryDelegate;

		/// <summary>
		/// Reached through IDispatch with DispId 1 of _IPTDCtlMemoriesEvents. The null check lets a
		/// sink set up for another event ignore this call.
		/// </summary>
		public void OnNewMemory(IPTDCtlMemory pMemory)
		{
			if (m_OnNewMemoryDelegate != null)
			{
				m_OnNewMemoryDelegate(pMemory);
			}
		}

		public void OnMemoryPropChange(short idxMemory)
		{
			if (m_OnMemoryPropChangeDelegate != null)
			{
				m_OnMemoryPropChangeDelegate(idxMemory);
			}
		}

		public void OnBeforeDeleteMemory(short idxMemory)
		{
			if (m_OnBeforeDeleteMemoryDelegate != null)
			{
				m_OnBeforeDeleteMemoryDelegate(idxMemory);
			}
		}

		/// <summary>
		/// pMemory is handed to the delegate unchanged.
		/// </summary>
		public void OnAfterDeleteMemory(IPTDCtlMemory pMemory)
		{
			if (m_OnAfterDeleteMemoryDelegate != null)
			{
				m_OnAfterDeleteMemoryDelegate(pMemory);
			}
		}

		/// <summary>
		/// The constructor is internal, so sinks are created only inside this assembly; each one
		/// starts with cookie 0 and no delegate.
		/// </summary>
		internal _IPTDCtlMemoriesEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnNewMemoryDelegate = null;
			m_OnMemoryPropChangeDelegate = null;
			m_OnBeforeDeleteMemoryDelegate = null;
			m_OnAfterDeleteMemoryDelegate = null;
		}
	}
}
