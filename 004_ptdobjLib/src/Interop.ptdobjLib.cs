/*
 * Bridges COM connection-point events to .NET delegates for three event interfaces. For each
 * interface, a sink helper class implements the COM callback interface and forwards each call to
 * whichever delegate field is set. An event provider class wraps the source object's
 * IConnectionPointContainer. Adding a handler finds the connection point the first time, creates a
 * new sink holding just that delegate, advises it, and keeps the sink and its cookie in a list.
 * Removing a handler unadvises the first matching sink and releases the connection point once that
 * list is empty. All add and remove accessors of one provider lock the provider instance, so they
 * run one at a time.
 */
namespace ptdobjLib
{
	using System;
	using System.Reflection;
	using System.Runtime;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	
	/// <summary>
	/// Receives callbacks from the recordset event source. Each instance is advised on its own and
	/// gets one delegate from one add accessor. Every advised sink receives every callback, but
	/// only the sink whose matching field is set passes it on.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IPTDCtlRecordsetEvents_SinkHelper : _IPTDCtlRecordsetEvents
	{
		/// <summary>
		/// The delegate fields are public so the provider can fill them after construction. The
		/// provider's add accessors set exactly one of them per instance.
		/// </summary>
		public _IPTDCtlRecordsetEvents_OnBeforeSaveEventHandler m_OnBeforeSaveDelegate;
		public _IPTDCtlRecordsetEvents_OnAfterSaveEventHandler m_OnAfterSaveDelegate;
		public _IPTDCtlRecordsetEvents_OnDeleteRecordEventHandler m_OnDeleteRecordDelegate;
		public _IPTDCtlRecordsetEvents_OnNewRecordEventHandler m_OnNewRecordDelegate;
		public _IPTDCtlRecordsetEvents_OnChangeRecordEventHandler m_OnChangeRecordDelegate;
		public _IPTDCtlRecordsetEvents_OnOverwriteRecordEventHandler m_OnOverwriteRecordDelegate;
		/// <summary>
		/// Connection cookie returned by Advise. The provider passes it back to Unadvise so that
		/// exactly this sink is disconnected.
		/// </summary>
		public int m_dwCookie;
		public void OnBeforeSave()
		{
			if (m_OnBeforeSaveDelegate != null) m_OnBeforeSaveDelegate();
		}
		public void OnAfterSave()
		{
			if (m_OnAfterSaveDelegate != null) m_OnAfterSaveDelegate();
		}
		public void OnDeleteRecord(int record)
		{
			if (m_OnDeleteRecordDelegate != null) m_OnDeleteRecordDelegate(record);
		}
		public void OnNewRecord(int record)
		{
			if (m_OnNewRecordDelegate != null) m_OnNewRecordDelegate(record);
		}
		public void OnChangeRecord(int record)
		{
			if (m_OnChangeRecordDelegate != null) m_OnChangeRecordDelegate(record);
		}
		/// <summary>
		/// Returns the handler's integer result to the COM caller. With no overwrite handler on
		/// this sink, the answer is 0.
		/// </summary>
		public int OnOverwriteRecord(object source, object record)
		{
			if (m_OnOverwriteRecordDelegate != null) return m_OnOverwriteRecordDelegate(source, record);
			else return 0;
		}
		/// <summary>
		/// Internal, so only this assembly creates sinks. A new sink has a zero cookie and no
		/// delegates, so every callback does nothing until a delegate is assigned.
		/// </summary>
		internal _IPTDCtlRecordsetEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnBeforeSaveDelegate = null;
			m_OnAfterSaveDelegate = null;
			m_OnDeleteRecordDelegate = null;
			m_OnNewRecordDelegate = null;
			m_OnChangeRecordDelegate = null;
			m_OnOverwriteRecordDelegate = null;
		}
	}
	
	internal sealed partial class _IPTDCtlRecordsetEvents_EventProvider : _IPTDCtlRecordsetEvents_Event, IDisposable
	{
		/// <summary>
		/// The source object supplied at construction. Only Init uses it, to look up the connection
		/// point.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// The sinks currently advised, in the order they were added. It is null before the first
		/// add and again after the last sink is removed.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Connection point for the event interface. A null value also means "not initialised" and
		/// makes the next add call Init.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Looks up the connection point for the interface id built from the fixed byte array, then
		/// starts an empty sink list. Init only runs while m_ConnectionPoint is null, so replacing
		/// the list never drops advised sinks. If the lookup throws, m_ConnectionPoint stays null
		/// and the next add tries again.
		/// </summary>
		private void Init()
		{
			IConnectionPoint tmp = null;
			Guid g = new Guid(new byte[] {17, 12, 47, 23, 168, 108, 223, 64, 158, 232, 110, 181, 149, 43, 250, 60});
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
			m_ConnectionPoint = tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		public event _IPTDCtlRecordsetEvents_OnBeforeSaveEventHandler OnBeforeSave
		{
			add
			{
				// Locking the provider itself makes this accessor wait for every other add and
				// remove on the same instance, since they all share one list and one connection
				// point.
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					// Each handler gets its own sink, even when the same delegate is added twice.
					// Each such sink has its own cookie, and each later remove of that delegate
					// unadvises one of them.
					_IPTDCtlRecordsetEvents_SinkHelper tmp = new _IPTDCtlRecordsetEvents_SinkHelper();
					int cookie = 0;
					// If Advise throws, the finally block still releases the lock and the sink is
					// never added to the list. A callback that arrives before the delegate is
					// assigned below finds a null field and is ignored.
					m_ConnectionPoint.Advise(tmp, out cookie);
					tmp.m_dwCookie = cookie;
					tmp.m_OnBeforeSaveDelegate = value;
					m_aEventSinkHelpers.Add(tmp);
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
					// A null list means nothing was ever added or the connection was already
					// released, so this remove does nothing.
					if (m_aEventSinkHelpers != null)
					{
						// count is read before any removal, so count <= 1 below means the list
						// held only the sink being removed.
						int count = m_aEventSinkHelpers.Count;
						int i = 0;
						if (0 < count)
						{do
							{
								_IPTDCtlRecordsetEvents_SinkHelper tmp = (_IPTDCtlRecordsetEvents_SinkHelper)m_aEventSinkHelpers[i];
								// Delegate Equals compares target and method. A handler made from
								// the same method on the same object therefore matches, even when
								// it is a different delegate instance.
								if (tmp.m_OnBeforeSaveDelegate != null && tmp.m_OnBeforeSaveDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									// The stored cookie tells the source which of the advised
									// sinks to disconnect.
									m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
									// Example: with two sinks, count is 2, so removing one keeps
									// the connection. With one sink, count is 1, so the connection
									// point is released and both fields are reset, and the next
									// add runs Init again.
									if (count <= 1)
									{
										System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									// Leaving at once means only the first matching sink is
									// removed. It also means the index shift caused by RemoveAt
									// never affects the loop.
									break;
								}
								i = i + 1;
							}while (i < count);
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
		/// Uses the same add and remove steps as OnBeforeSave, but stores the handler in the
		/// after-save field of its own sink.
		/// </summary>
		public event _IPTDCtlRecordsetEvents_OnAfterSaveEventHandler OnAfterSave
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
					_IPTDCtlRecordsetEvents_SinkHelper tmp = new _IPTDCtlRecordsetEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(tmp, out cookie);
					tmp.m_dwCookie = cookie;
					tmp.m_OnAfterSaveDelegate = value;
					m_aEventSinkHelpers.Add(tmp);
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
					// This remove does nothing if no sink list exists yet or it was released by an
					// earlier remove.
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int i = 0;
						if (0 < count)
						{do
							{
								_IPTDCtlRecordsetEvents_SinkHelper tmp = (_IPTDCtlRecordsetEvents_SinkHelper)m_aEventSinkHelpers[i];
								if (tmp.m_OnAfterSaveDelegate != null && tmp.m_OnAfterSaveDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
									if (count <= 1)
									{
										System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								i = i + 1;
							}while (i < count);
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
		/// Follows the same add and remove steps. The int record number from the source reaches the
		/// handler unchanged.
		/// </summary>
		public event _IPTDCtlRecordsetEvents_OnDeleteRecordEventHandler OnDeleteRecord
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
					_IPTDCtlRecordsetEvents_SinkHelper tmp = new _IPTDCtlRecordsetEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(tmp, out cookie);
					tmp.m_dwCookie = cookie;
					tmp.m_OnDeleteRecordDelegate = value;
					m_aEventSinkHelpers.Add(tmp);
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
						int i = 0;
						if (0 < count)
						{do
							{
								_IPTDCtlRecordsetEvents_SinkHelper tmp = (_IPTDCtlRecordsetEvents_SinkHelper)m_aEventSinkHelpers[i];
								if (tmp.m_OnDeleteRecordDelegate != null && tmp.m_OnDeleteRecordDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
									// If this sink was the only one left, the connection point is
									// released, whichever event it served.
									if (count <= 1)
									{
										System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								i = i + 1;
							}while (i < count);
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
		/// Uses the same steps as the other record events. Only sinks whose new-record field is set
		/// forward the callback.
		/// </summary>
		public event _IPTDCtlRecordsetEvents_OnNewRecordEventHandler OnNewRecord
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
					_IPTDCtlRecordsetEvents_SinkHelper tmp = new _IPTDCtlRecordsetEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(tmp, out cookie);
					tmp.m_dwCookie = cookie;
					tmp.m_OnNewRecordDelegate = value;
					m_aEventSinkHelpers.Add(tmp);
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
						int i = 0;
						if (0 < count)
						{do
							{
								_IPTDCtlRecordsetEvents_SinkHelper tmp = (_IPTDCtlRecordsetEvents_SinkHelper)m_aEventSinkHelpers[i];
								if (tmp.m_OnNewRecordDelegate != null && tmp.m_OnNewRecordDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
									if (count <= 1)
									{
										System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								i = i + 1;
							}while (i < count);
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
		/// Change notifications use the same list and lock as the other recordset events on this
		/// provider.
		/// </summary>
		public event _IPTDCtlRecordsetEvents_OnChangeRecordEventHandler OnChangeRecord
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
					_IPTDCtlRecordsetEvents_SinkHelper tmp = new _IPTDCtlRecordsetEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(tmp, out cookie);
					tmp.m_dwCookie = cookie;
					tmp.m_OnChangeRecordDelegate = value;
					m_aEventSinkHelpers.Add(tmp);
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
						int i = 0;
						if (0 < count)
						{do
							{
								_IPTDCtlRecordsetEvents_SinkHelper tmp = (_IPTDCtlRecordsetEvents_SinkHelper)m_aEventSinkHelpers[i];
								if (tmp.m_OnChangeRecordDelegate != null && tmp.m_OnChangeRecordDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
									if (count <= 1)
									{
										System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								i = i + 1;
							}while (i < count);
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
		/// This is the only recordset event with a return value. Every other advised sink answers
		/// the callback with 0, because its overwrite field is null.
		/// </summary>
		public event _IPTDCtlRecordsetEvents_OnOverwriteRecordEventHandler OnOverwriteRecord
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
					_IPTDCtlRecordsetEvents_SinkHelper tmp = new _IPTDCtlRecordsetEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(tmp, out cookie);
					tmp.m_dwCookie = cookie;
					tmp.m_OnOverwriteRecordDelegate = value;
					m_aEventSinkHelpers.Add(tmp);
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
						int i = 0;
						if (0 < count)
						{do
							{
								_IPTDCtlRecordsetEvents_SinkHelper tmp = (_IPTDCtlRecordsetEvents_SinkHelper)m_aEventSinkHelpers[i];
								if (tmp.m_OnOverwriteRecordDelegate != null && tmp.m_OnOverwriteRecordDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
									// count was taken before RemoveAt, so 1 here means the list is
									// now empty.
									if (count <= 1)
									{
										System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								i = i + 1;
							}while (i < count);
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
		/// Only stores the container. The cast throws at once if the object does not expose
		/// IConnectionPointContainer, while the connection point is looked up on the first add.
		/// </summary>
		public _IPTDCtlRecordsetEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer) container;
		}
		/// <summary>
		/// Runs Finalize through reflection, which calls the most derived override, then suppresses
		/// finalization so the collector does not run it again.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}
	}
	
	
	/// <summary>
	/// Sink for the segmentation rules source. It has a single callback with no parameters, which
	/// it forwards only when a handler has been assigned.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IPTDSegmentationRulesEvents_SinkHelper : IPTDSegmentationRulesEvents
	{
		public IPTDSegmentationRulesEvents_OnChangeEventHandler m_OnChangeDelegate;
		/// <summary>
		/// Cookie from Advise, which the provider gives back to Unadvise when this sink's handler
		/// is removed.
		/// </summary>
		public int m_dwCookie;
		public void OnChange()
		{
			if (m_OnChangeDelegate != null) m_OnChangeDelegate();
		}
		/// <summary>
		/// Starts with no handler, so a callback arriving before assignment is ignored.
		/// </summary>
		internal IPTDSegmentationRulesEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnChangeDelegate = null;
		}
	}
	
	internal sealed partial class IPTDSegmentationRulesEvents_EventProvider : IPTDSegmentationRulesEvents_Event, IDisposable
	{
		/// <summary>
		/// Source object supplied at construction. It is only read by Init.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Sinks advised for OnChange. It is null before the first add and again after the last
		/// remove.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// A null value means the next add must call Init first.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Same lookup as the recordset provider, but for this interface's own id built from the
		/// fixed byte array. It also starts a fresh sink list.
		/// </summary>
		private void Init()
		{
			IConnectionPoint tmp = null;
			Guid g = new Guid(new byte[] {139, 216, 125, 239, 146, 10, 0, 78, 175, 169, 211, 250, 73, 110, 20, 68});
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
			m_ConnectionPoint = tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		/// <summary>
		/// This provider's only event, so every sink in the list holds an OnChange handler.
		/// </summary>
		public event IPTDSegmentationRulesEvents_OnChangeEventHandler OnChange
		{
			add
			{
				// Locks the provider instance so that adds and removes cannot change the list at
				// the same time.
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					IPTDSegmentationRulesEvents_SinkHelper tmp = new IPTDSegmentationRulesEvents_SinkHelper();
					int cookie = 0;
					// Advise gives back the cookie that the remove accessor later passes to
					// Unadvise for this sink.
					m_ConnectionPoint.Advise(tmp, out cookie);
					tmp.m_dwCookie = cookie;
					tmp.m_OnChangeDelegate = value;
					m_aEventSinkHelpers.Add(tmp);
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
					// Returns without effect when no handler is connected.
					if (m_aEventSinkHelpers != null)
					{
						// Example: with three sinks, count is 3, so removing one keeps the
						// connection point. Only the removal that starts with count 1 releases it.
						int count = m_aEventSinkHelpers.Count;
						int i = 0;
						if (0 < count)
						{do
							{
								IPTDSegmentationRulesEvents_SinkHelper tmp = (IPTDSegmentationRulesEvents_SinkHelper)m_aEventSinkHelpers[i];
								// Matches by delegate equality, so the first sink whose handler
								// equals value is the one that is disconnected.
								if (tmp.m_OnChangeDelegate != null && tmp.m_OnChangeDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
									if (count <= 1)
									{
										System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									// Stops after the first match, so one remove disconnects at
									// most one sink.
									break;
								}
								i = i + 1;
							}while (i < count);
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
		/// Only keeps the container. Looking up the connection point waits until the first handler
		/// is added.
		/// </summary>
		public IPTDSegmentationRulesEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer) container;
		}
		/// <summary>
		/// Calls Finalize through reflection and then stops the collector from finalizing this
		/// instance again.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}
	}
	
	
	/// <summary>
	/// Receives the memory object's callbacks: before and after property changes, record overwrites
	/// that return an int, and a notification before defragmenting.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IPTDMemoryEvents_SinkHelper : _IPTDMemoryEvents
	{
		public _IPTDMemoryEvents_OnBeforePropertiesChangeEventHandler m_OnBeforePropertiesChangeDelegate;
		public _IPTDMemoryEvents_OnAfterPropertiesChangeEventHandler m_OnAfterPropertiesChangeDelegate;
		public _IPTDMemoryEvents_OnOverwriteRecordEventHandler m_OnOverwriteRecordDelegate;
		public _IPTDMemoryEvents_OnBeforeDefragmentEventHandler m_OnBeforeDefragmentDelegate;
		/// <summary>
		/// Cookie for this sink's connection, which the provider hands back to Unadvise.
		/// </summary>
		public int m_dwCookie;
		/// <summary>
		/// Passes both the current and updated objects straight to the handler without inspecting
		/// them.
		/// </summary>
		public void OnBeforePropertiesChange(object current, object updated)
		{
			if (m_OnBeforePropertiesChangeDelegate != null) m_OnBeforePropertiesChangeDelegate(current, updated);
		}
		public void OnAfterPropertiesChange(object asg_updated)
		{
			if (m_OnAfterPropertiesChangeDelegate != null) m_OnAfterPropertiesChangeDelegate(asg_updated);
		}
		/// <summary>
		/// Sinks added for other memory events have no overwrite delegate and return 0 here.
		/// </summary>
		public int OnOverwriteRecord(object src_segment, object record)
		{
			if (m_OnOverwriteRecordDelegate != null) return m_OnOverwriteRecordDelegate(src_segment, record);
			else return 0;
		}
		public void OnBeforeDefragment()
		{
			if (m_OnBeforeDefragmentDelegate != null) m_OnBeforeDefragmentDelegate();
		}
		/// <summary>
		/// Starts with no delegates and a zero cookie until the provider fills them in after
		/// Advise.
		/// </summary>
		internal _IPTDMemoryEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnBeforePropertiesChangeDelegate = null;
			m_OnAfterPropertiesChangeDelegate = null;
			m_OnOverwriteRecordDelegate = null;
			m_OnBeforeDefragmentDelegate = null;
		}
	}
	
	internal sealed partial class _IPTDMemoryEvents_EventProvider : _IPTDMemoryEvents_Event, IDisposable
	{
		/// <summary>
		/// Source object supplied at construction and read only by Init.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Sinks advised for all four memory events share this one list.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Finds the connection point for the memory events interface id from the fixed byte array
		/// and creates the shared sink list. Init is only reached while no connection point is
		/// held.
		/// </summary>
		private void Init()
		{
			IConnectionPoint tmp = null;
			Guid g = new Guid(new byte[] {91, 24, 173, 18, 72, 45, 119, 71, 143, 168, 18, 220, 8, 48, 101, 243});
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
			m_ConnectionPoint = tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		/// <summary>
		/// Each handler added here gets its own sink and cookie, like the handlers of the other
		/// memory events.
		/// </summary>
		public event _IPTDMemoryEvents_OnBeforePropertiesChangeEventHandler OnBeforePropertiesChange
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
					_IPTDMemoryEvents_SinkHelper tmp = new _IPTDMemoryEvents_SinkHelper();
					int cookie = 0;
					// If Advise throws, the sink is not added and the lock is still released.
					m_ConnectionPoint.Advise(tmp, out cookie);
					tmp.m_dwCookie = cookie;
					tmp.m_OnBeforePropertiesChangeDelegate = value;
					m_aEventSinkHelpers.Add(tmp);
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
						// count is the list size before removal, so count <= 1 below means this
						// removal empties the list.
						int count = m_aEventSinkHelpers.Count;
						int i = 0;
						if (0 < count)
						{
							do
							{
								_IPTDMemoryEvents_SinkHelper tmp = (_IPTDMemoryEvents_SinkHelper)m_aEventSinkHelpers[i];
								if (tmp.m_OnBeforePropertiesChangeDelegate != null && tmp.m_OnBeforePropertiesChangeDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
									// Once the list is empty, the connection point is released and
									// both fields are set to null, so the next add of any memory
									// event starts again through Init.
									if (count <= 1)
									{
										System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									// Only the first equal handler is removed, so a handler added
									// twice needs two removes.
									break;
								}
								i = i + 1;
							}
							while (i < count);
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
		/// Same pattern, with the handler receiving only the updated object.
		/// </summary>
		public event _IPTDMemoryEvents_OnAfterPropertiesChangeEventHandler OnAfterPropertiesChange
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
					_IPTDMemoryEvents_SinkHelper tmp = new _IPTDMemoryEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(tmp, out cookie);
					tmp.m_dwCookie = cookie;
					tmp.m_OnAfterPropertiesChangeDelegate = value;
					m_aEventSinkHelpers.Add(tmp);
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
						int i = 0;
						if (0 < count)
						{
							do
							{
								_IPTDMemoryEvents_SinkHelper tmp = (_IPTDMemoryEvents_SinkHelper)m_aEventSinkHelpers[i];
								if (tmp.m_OnAfterPropertiesChangeDelegate != null && tmp.m_OnAfterPropertiesChangeDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
									if (count <= 1)
									{
										System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								i = i + 1;
							}
							while (i < count);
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
		/// Its handler's int result goes back to the source, while sinks without an overwrite
		/// handler answer 0.
		/// </summary>
		public event _IPTDMemoryEvents_OnOverwriteRecordEventHandler OnOverwriteRecord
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
					_IPTDMemoryEvents_SinkHelper tmp = new _IPTDMemoryEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(tmp, out cookie);
					tmp.m_dwCookie = cookie;
					tmp.m_OnOverwriteRecordDelegate = value;
					m_aEventSinkHelpers.Add(tmp);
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
						int i = 0;
						if (0 < count)
						{
							do
							{
								_IPTDMemoryEvents_SinkHelper tmp = (_IPTDMemoryEvents_SinkHelper)m_aEventSinkHelpers[i];
								if (tmp.m_OnOverwriteRecordDelegate != null && tmp.m_OnOverwriteRecordDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
									if (count <= 1)
									{
										System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								i = i + 1;
							}
							while (i < count);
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
		/// Follows the same add and remove steps as the other memory events. The notification
		/// carries no arguments.
		/// </summary>
		public event _IPTDMemoryEvents_OnBeforeDefragmentEventHandler OnBeforeDefragment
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
					_IPTDMemoryEvents_SinkHelper tmp = new _IPTDMemoryEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(tmp, out cookie);
					tmp.m_dwCookie = cookie;
					tmp.m_OnBeforeDefragmentDelegate = value;
					m_aEventSinkHelpers.Add(tmp);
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
						int i = 0;
						if (0 < count)
						{
							do
							{
								_IPTDMemoryEvents_SinkHelper tmp = (_IPTDMemoryEvents_SinkHelper)m_aEventSinkHelpers[i];
								if (tmp.m_OnBeforeDefragmentDelegate != null && tmp.m_OnBeforeDefragmentDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
									if (count <= 1)
									{
										System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								i = i + 1;
							}
							while (i < count);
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
		/// Casts the container at once, so an object without IConnectionPointContainer fails here
		/// rather than on the first add.
		/// </summary>
		public _IPTDMemoryEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}
		/// <summary>
		/// Invokes Finalize through reflection, then suppresses finalization so the collector does
		/// not run it again.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}
	}
}
