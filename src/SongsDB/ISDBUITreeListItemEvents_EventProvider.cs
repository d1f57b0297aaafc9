/*
 * Holds a COM object's connection point container for one outgoing event interface. The
 * constructor casts and keeps the container. Init looks up the matching connection point and
 * creates an empty list for sinks. Dispose calls Finalize and then suppresses later finalization
 * by the collector.
 */
namespace SongsDB {
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Collections;
	
	internal sealed partial class ISDBUITreeListItemEvents_EventProvider: ISDBUITreeListItemEvents_Event, IDisposable {
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Init() {
			IConnectionPoint tmp_ConnectionPoint = null;
			Guid tmp_uuid = new Guid(new Byte[] { 0x40, 0x22, 0xd0, 0x6a, 0x94, 0x8a, 0x3a, 0x4d, 0x9b, 0xd0, 0x0a, 0x0c, 0x34, 0x6f, 0x92, 0xb5 });
			// Depends on the container cast in the constructor; a null argument there fails only
			// when this lookup runs.
			m_ConnectionPointContainer.FindConnectionPoint(ref tmp_uuid, out tmp_ConnectionPoint);
			m_ConnectionPoint = tmp_ConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ISDBUITreeListItemEvents_EventProvider(Object A_1) {
			ModuleGuard.Bootstrap.Initialize();
			m_ConnectionPointContainer = (IConnectionPointContainer) A_1;
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose() {
			// Keeps the collector from invoking the finalizer again after the direct call above.
			Finalize();
			GC.SuppressFinalize(this);
			return;
		}
	}
}
