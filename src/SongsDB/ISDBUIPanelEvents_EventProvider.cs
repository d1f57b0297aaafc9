/*
 * Wraps a COM object's connection point container for one outgoing event interface. The
 * constructor stores the cast container. Init queries it for that interface's connection point and
 * resets the sink list to empty. Dispose calls Finalize directly and then suppresses the
 * collector's own finalization.
 */
namespace SongsDB {
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Collections;
	
	internal sealed partial class ISDBUIPanelEvents_EventProvider: ISDBUIPanelEvents_Event, IDisposable {
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Init() {
			IConnectionPoint tmp_ConnectionPoint = null;
			Guid tmp_uuid = new Guid(new Byte[] { 0x3e, 0x28, 0x77, 0x7b, 0x67, 0x8d, 0x45, 0x43, 0x8d, 0xd4, 0x52, 0xa8, 0x5f, 0xbc, 0xa7, 0x7d });
			// Uses the container from the constructor; a null object passed there is only detected
			// at this call.
			m_ConnectionPointContainer.FindConnectionPoint(ref tmp_uuid, out tmp_ConnectionPoint);
			m_ConnectionPoint = tmp_ConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ISDBUIPanelEvents_EventProvider(Object A_1) {
			ModuleGuard.Bootstrap.Initialize();
			m_ConnectionPointContainer = (IConnectionPointContainer) A_1;
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose() {
			// Suppression ensures the finalizer body does not run again later.
			Finalize();
			GC.SuppressFinalize(this);
			return;
		}
	}
}
