/*
 * Wraps a COM object's connection point container so event sinks for one outgoing interface can be
 * managed. The constructor keeps the container, Init asks it for that interface's connection point
 * and starts an empty sink list, and Dispose runs Finalize and then suppresses finalization.
 */
namespace SongsDB {
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Collections;
	
	internal sealed partial class ISDBUICheckBoxEvents_EventProvider: ISDBUICheckBoxEvents_Event, IDisposable {
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Init() {
			IConnectionPoint tmp_ConnectionPoint = null;
			Guid tmp_uuid = new Guid(new Byte[] { 0x92, 0x2e, 0x54, 0x77, 0xc7, 0xa4, 0x9d, 0x4e, 0xba, 0xc6, 0x27, 0xbf, 0xed, 0xff, 0x50, 0x66 });
			// Relies on the container stored by the constructor; a null argument passed there only
			// fails at this call.
			m_ConnectionPointContainer.FindConnectionPoint(ref tmp_uuid, out tmp_ConnectionPoint);
			m_ConnectionPoint = tmp_ConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ISDBUICheckBoxEvents_EventProvider(Object A_1) {
			ModuleGuard.Bootstrap.Initialize();
			m_ConnectionPointContainer = (IConnectionPointContainer) A_1;
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose() {
			Finalize();
			// Prevents the collector from running the finalizer again after Finalize has already
			// been called directly.
			GC.SuppressFinalize(this);
			return;
		}
	}
}
