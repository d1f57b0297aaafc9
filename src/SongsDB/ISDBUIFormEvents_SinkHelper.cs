/*
 * Receives the close callback from the connection point and passes its argument to the stored
 * delegate, doing nothing while that delegate is null. The provider hands the cookie kept here to
 * Unadvise.
 */
namespace SongsDB {
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ISDBUIFormEvents_SinkHelper: ISDBUIFormEvents {
		public int m_dwCookie;
		public ISDBUIFormEvents_OnCloseEventHandler m_OnCloseDelegate;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnClose(Object A_1) {
			if (null != m_OnCloseDelegate) {
				m_OnCloseDelegate(A_1);
			}
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ISDBUIFormEvents_SinkHelper() {
			ModuleGuard.Bootstrap.Initialize();
			m_dwCookie = 0;
			m_OnCloseDelegate = null;
			return;
		}
	}
}
