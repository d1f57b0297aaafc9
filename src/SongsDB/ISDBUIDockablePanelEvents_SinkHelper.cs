/*
 * Forwards the close and dock-change callbacks from the connection point to the delegates it
 * holds, and keeps its cookie for Unadvise. The provider sets only one delegate per sink, so each
 * sink reacts to one event and ignores the other.
 */
namespace SongsDB {
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class ISDBUIDockablePanelEvents_SinkHelper: ISDBUIDockablePanelEvents {
		public int m_dwCookie;
		public ISDBUIDockablePanelEvents_OnCloseEventHandler m_OnCloseDelegate;
		public ISDBUIDockablePanelEvents_OnDockChangedEventHandler m_OnDockChangedDelegate;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnClose(Object A_1) {
			// When no delegate is set, the callback does nothing.
			if (null != m_OnCloseDelegate) {
				m_OnCloseDelegate(A_1);
			}
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnDockChanged(Object A_1) {
			if (null != m_OnDockChangedDelegate) {
				m_OnDockChangedDelegate(A_1);
			}
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ISDBUIDockablePanelEvents_SinkHelper() {
			ModuleGuard.Bootstrap.Initialize();
			m_dwCookie = 0;
			m_OnCloseDelegate = null;
			m_OnDockChangedDelegate = null;
			return;
		}
	}
}
