/*
 * Lets managed code subscribe to a COM object's close and dock-change events. Each add_ call looks
 * up the connection point through Init if needed, advises a new sink helper that carries only the
 * given delegate, and records that sink. Each remove_ call unadvises the first sink holding an
 * equal delegate by its cookie and releases the connection point once the last sink of either kind
 * is gone. All adds and removes lock this instance.
 */
namespace SongsDB {
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Collections;
	using System.Threading;
	
	internal sealed partial class ISDBUIDockablePanelEvents_EventProvider: ISDBUIDockablePanelEvents_Event, IDisposable {
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Sinks for both events share this list. It is null before the first add and again after
		/// the last remove.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null means the connection point has not been looked up yet or has been released, and the
		/// add_ methods call Init in that case.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Init() {
			IConnectionPoint tmp_ConnectionPoint = null;
			Guid tmp_uuid = new Guid(new Byte[] { 0xa3, 0x8f, 0x7e, 0x46, 0x2c, 0xaa, 0x28, 0x48, 0xa8, 0xb9, 0x5a, 0xfe, 0x6c, 0x35, 0x1e, 0x22 });
			m_ConnectionPointContainer.FindConnectionPoint(ref tmp_uuid, out tmp_ConnectionPoint);
			m_ConnectionPoint = tmp_ConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void add_OnClose(ISDBUIDockablePanelEvents_OnCloseEventHandler A_1) {
			Monitor.Enter(this);
			try {
				int tmp_dwCookie;
				if (null == m_ConnectionPoint) {
					Init();
				}
				
				ISDBUIDockablePanelEvents_SinkHelper tmp_EventSink = new ISDBUIDockablePanelEvents_SinkHelper();
				// Each handler gets its own sink and cookie, so adding the same delegate twice
				// creates two sinks and two calls per event.
				m_ConnectionPoint.Advise(tmp_EventSink, out tmp_dwCookie);
				tmp_EventSink.m_dwCookie = tmp_dwCookie;
				// The delegate is set after Advise, so an event arriving in between reaches a sink
				// whose delegate is still null, and its null check ignores it.
				tmp_EventSink.m_OnCloseDelegate = A_1;
				m_aEventSinkHelpers.Add(tmp_EventSink);
			}
			finally {
				Monitor.Exit(this);
			}
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void remove_OnClose(ISDBUIDockablePanelEvents_OnCloseEventHandler A_1) {
			Monitor.Enter(this);
			try {
				if (null != m_aEventSinkHelpers) {
					// The count is read before RemoveAt, so it is 1 exactly when the sink being
					// removed is the only one. For example, one close handler and one dock-change
					// handler give 2, so removing the close handler keeps the connection point.
					int tmp_Count = m_aEventSinkHelpers.Count;
					int tmp_i = 0;
					if (tmp_i < tmp_Count)
						{
						do {
							ISDBUIDockablePanelEvents_SinkHelper tmp_SinkHelper = (ISDBUIDockablePanelEvents_SinkHelper)m_aEventSinkHelpers[tmp_i];
							// Sinks made for the dock-change event have a null close delegate and
							// are skipped.
							if (null != tmp_SinkHelper.m_OnCloseDelegate) {
								if (tmp_SinkHelper.m_OnCloseDelegate.Equals(A_1)) {
									m_aEventSinkHelpers.RemoveAt(tmp_i);
									m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
									if (tmp_Count == 1) {
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									// Only the first equal delegate is removed. A handler added
									// twice needs two removes, and a handler that was never added
									// changes nothing.
									break;
								}
							}
							tmp_i++;
						} while (tmp_i < tmp_Count);
					}
				}
			}
			finally {
				Monitor.Exit(this);
			}
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void add_OnDockChanged(ISDBUIDockablePanelEvents_OnDockChangedEventHandler A_1) {
			Monitor.Enter(this);
			try {
				int tmp_dwCookie;
				if (null == m_ConnectionPoint) {
					Init();
				}
				
				ISDBUIDockablePanelEvents_SinkHelper tmp_EventSink = new ISDBUIDockablePanelEvents_SinkHelper();
				m_ConnectionPoint.Advise(tmp_EventSink, out tmp_dwCookie);
				tmp_EventSink.m_dwCookie = tmp_dwCookie;
				tmp_EventSink.m_OnDockChangedDelegate = A_1;
				m_aEventSinkHelpers.Add(tmp_EventSink);
			}
			finally {
				Monitor.Exit(this);
			}
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void remove_OnDockChanged(ISDBUIDockablePanelEvents_OnDockChangedEventHandler A_1) {
			Monitor.Enter(this);
			try {
				if (null != m_aEventSinkHelpers) {
					int tmp_Count = m_aEventSinkHelpers.Count;
					int tmp_i = 0;
					if (tmp_i < tmp_Count)
						{
						do {
							ISDBUIDockablePanelEvents_SinkHelper tmp_SinkHelper = (ISDBUIDockablePanelEvents_SinkHelper)m_aEventSinkHelpers[tmp_i];
							if (null != tmp_SinkHelper.m_OnDockChangedDelegate) {
								if (tmp_SinkHelper.m_OnDockChangedDelegate.Equals(A_1)) {
									m_aEventSinkHelpers.RemoveAt(tmp_i);
									m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
									if (tmp_Count == 1) {
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
							}
							tmp_i++;
						} while (tmp_i < tmp_Count);
					}
				}
			}
			finally {
				Monitor.Exit(this);
			}
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ISDBUIDockablePanelEvents_EventProvider(Object A_1) {
			ModuleGuard.Bootstrap.Initialize();
			m_ConnectionPointContainer = (IConnectionPointContainer) A_1;
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose() {
			Finalize();
			GC.SuppressFinalize(this);
			return;
		}
	}
}
