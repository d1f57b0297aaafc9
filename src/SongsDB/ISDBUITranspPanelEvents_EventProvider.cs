/*
 * Keeps a COM object as an IConnectionPointContainer and, in Init, finds one connection point by a
 * fixed interface ID and pairs it with a new empty sink-helper list. The constructor does no
 * lookup of its own. Dispose passes the connection point and the list to the shared cleanup
 * routine.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Runtime.Versioning;

namespace SongsDB
{
	internal sealed partial class ISDBUITranspPanelEvents_EventProvider : ISDBUITranspPanelEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Init()
		{
			IConnectionPoint pCP = null;
			Guid riid = new Guid(new byte[16]
			{
				57,
				245,
				185,
				161,
				4,
				106,
				143,
				65,
				151,
				242,
				190,
				206,
				186,
				172,
				155,
				130
			});
			// A missing connection point for this ID raises an exception here, before either field
			// is assigned.
			m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pCP);
			m_ConnectionPoint = pCP;
			m_aEventSinkHelpers = new ArrayList();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ISDBUITranspPanelEvents_EventProvider(object A_1)
		{
			AssemblyInitializer.Initialize();
			// The explicit cast raises InvalidCastException if the object does not expose
			// IConnectionPointContainer.
			m_ConnectionPointContainer = (IConnectionPointContainer)A_1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			// Unadvises the sinks still advised and lets the connection point go, then suppresses
			// the finalizer.
			EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
			GC.SuppressFinalize(this);
		}
	}
}
