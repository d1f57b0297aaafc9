/*
 * Keeps a COM object's connection point container and manages one outgoing event interface on it.
 * The constructor casts and stores the container. Init finds the connection point for the
 * interface id below and gives it a fresh, empty sink list. Dispose calls Finalize and then tells
 * the collector not to finalize again.
 */
namespace SongsDB {
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Collections;
	
	internal sealed partial class ISDBUIGroupBoxEvents_EventProvider: ISDBUIGroupBoxEvents_Event, IDisposable {
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Init() {
			IConnectionPoint tmp_ConnectionPoint = null;
			Guid tmp_uuid = new Guid(new Byte[] { 0xdb, 0x33, 0x3b, 0xdc, 0xb4, 0x6e, 0x72, 0x45, 0xb7, 0x8d, 0xf3, 0xa7, 0xde, 0x19, 0xda, 0x13 });
			// The lookup goes through the container set in the constructor, so a null container
			// fails here and not earlier.
			m_ConnectionPointContainer.FindConnectionPoint(ref tmp_uuid, out tmp_ConnectionPoint);
			m_ConnectionPoint = tmp_ConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ISDBUIGroupBoxEvents_EventProvider(Object A_1) {
			ModuleGuard.Bootstrap.Initialize();
			m_ConnectionPointContainer = (IConnectionPointContainer) A_1;
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose() {
			Finalize();
			// After the explicit Finalize call, this stops the finalizer from running a second
			// time.
			GC.SuppressFinalize(this);
			return;
		}
	}
}
