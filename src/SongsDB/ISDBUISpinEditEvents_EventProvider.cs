/*
 * Lets managed code subscribe to a COM object's change event through its connection point.
 * add_OnChange calls Init on first use, advises a new sink carrying the handler, and keeps that
 * sink in a list. remove_OnChange unadvises the first sink whose handler is equal and releases the
 * connection point when that sink was the last one. Both methods run under a lock on this
 * instance.
 */
namespace SongsDB {
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Collections;
	using System.Threading;
	
	internal sealed partial class ISDBUISpinEditEvents_EventProvider: ISDBUISpinEditEvents_Event, IDisposable {
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// The list holds one entry per added handler. It is null before the first add and after
		/// the last remove, which is why remove_OnChange checks it first.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Init() {
			IConnectionPoint tmp_ConnectionPoint = null;
			Guid tmp_uuid = new Guid(new Byte[] { 0xf3, 0x08, 0xe6, 0xfa, 0xc5, 0x9c, 0x5a, 0x4a, 0x9c, 0x9f, 0x5e, 0x4c, 0x8b, 0x63, 0xa6, 0x4e });
			m_ConnectionPointContainer.FindConnectionPoint(ref tmp_uuid, out tmp_ConnectionPoint);
			m_ConnectionPoint = tmp_ConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void add_OnChange(ISDBUISpinEditEvents_OnChangeEventHandler A_1) {
			Monitor.Enter(this);
			try {
				int tmp_dwCookie;
				if (null == m_ConnectionPoint) {
					Init();
				}
				
				ISDBUISpinEditEvents_SinkHelper tmp_EventSink = new ISDBUISpinEditEvents_SinkHelper();
				// Each call advises its own sink, so the same delegate added twice is called twice
				// per change.
				m_ConnectionPoint.Advise(tmp_EventSink, out tmp_dwCookie);
				tmp_EventSink.m_dwCookie = tmp_dwCookie;
				tmp_EventSink.m_OnChangeDelegate = A_1;
				m_aEventSinkHelpers.Add(tmp_EventSink);
			}
			finally {
				Monitor.Exit(this);
			}
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void remove_OnChange(ISDBUISpinEditEvents_OnChangeEventHandler A_1) {
			Monitor.Enter(this);
			try {
				if (null != m_aEventSinkHelpers) {
					// The count is taken before removal. For example, with two handlers it is 2,
					// so removing one keeps the connection point alive for the other.
					int tmp_Count = m_aEventSinkHelpers.Count;
					int tmp_i = 0;
					if (tmp_i < tmp_Count)
						{
						do {
							ISDBUISpinEditEvents_SinkHelper tmp_SinkHelper = (ISDBUISpinEditEvents_SinkHelper)m_aEventSinkHelpers[tmp_i];
							if (null != tmp_SinkHelper.m_OnChangeDelegate) {
								if (tmp_SinkHelper.m_OnChangeDelegate.Equals(A_1)) {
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
		public ISDBUISpinEditEvents_EventProvider(Object A_1) {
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
