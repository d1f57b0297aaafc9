/*
 * Lets managed code subscribe to a COM object's close event through its connection point.
 * add_OnClose calls Init on first use, advises a new sink carrying the handler, and keeps that
 * sink in a list. remove_OnClose unadvises the first sink with an equal handler and releases the
 * connection point once no sinks remain. Both methods lock this instance.
 */
namespace SongsDB {
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Collections;
	using System.Threading;
	
	internal sealed partial class ISDBUIFormEvents_EventProvider: ISDBUIFormEvents_Event, IDisposable {
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// This field is null until the first add and after the last remove, and add_OnClose calls
		/// Init whenever it is null.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Init() {
			IConnectionPoint tmp_ConnectionPoint = null;
			Guid tmp_uuid = new Guid(new Byte[] { 0x42, 0x7e, 0x69, 0xa3, 0x3e, 0x80, 0xad, 0x43, 0xa1, 0x95, 0x6d, 0xa9, 0x16, 0x42, 0x76, 0x74 });
			m_ConnectionPointContainer.FindConnectionPoint(ref tmp_uuid, out tmp_ConnectionPoint);
			m_ConnectionPoint = tmp_ConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void add_OnClose(ISDBUIFormEvents_OnCloseEventHandler A_1) {
			Monitor.Enter(this);
			try {
				int tmp_dwCookie;
				if (null == m_ConnectionPoint) {
					Init();
				}
				
				ISDBUIFormEvents_SinkHelper tmp_EventSink = new ISDBUIFormEvents_SinkHelper();
				m_ConnectionPoint.Advise(tmp_EventSink, out tmp_dwCookie);
				tmp_EventSink.m_dwCookie = tmp_dwCookie;
				// The delegate is set after Advise, so an event that arrives first meets a null
				// delegate and the sink drops it.
				tmp_EventSink.m_OnCloseDelegate = A_1;
				m_aEventSinkHelpers.Add(tmp_EventSink);
			}
			finally {
				Monitor.Exit(this);
			}
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void remove_OnClose(ISDBUIFormEvents_OnCloseEventHandler A_1) {
			Monitor.Enter(this);
			try {
				if (null != m_aEventSinkHelpers) {
					// The count is read before RemoveAt, so a value of 1 means the sink being
					// removed is the last one, which triggers the release below.
					int tmp_Count = m_aEventSinkHelpers.Count;
					int tmp_i = 0;
					if (tmp_i < tmp_Count)
						{
						do {
							ISDBUIFormEvents_SinkHelper tmp_SinkHelper = (ISDBUIFormEvents_SinkHelper)m_aEventSinkHelpers[tmp_i];
							if (null != tmp_SinkHelper.m_OnCloseDelegate) {
								if (tmp_SinkHelper.m_OnCloseDelegate.Equals(A_1)) {
									m_aEventSinkHelpers.RemoveAt(tmp_i);
									m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
									if (tmp_Count == 1) {
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									// The loop stops at the first match, so a handler added twice
									// must be removed twice, and an unknown handler changes
									// nothing.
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
		public ISDBUIFormEvents_EventProvider(Object A_1) {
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
