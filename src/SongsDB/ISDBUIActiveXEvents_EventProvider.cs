/*
 * Casts a COM object to IConnectionPointContainer and keeps it. On Init, it looks up one
 * connection point by a fixed interface ID and starts an empty list for sink helpers. The
 * constructor only casts, so no connection point is looked up until Init runs. Dispose hands the
 * connection point and the list to a shared cleanup routine.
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
	internal sealed partial class ISDBUIActiveXEvents_EventProvider : ISDBUIActiveXEvents_Event, IDisposable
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
				164,
				214,
				250,
				240,
				225,
				88,
				119,
				74,
				185,
				215,
				56,
				190,
				187,
				126,
				148,
				219
			});
			// FindConnectionPoint raises an exception if the container has no point for this ID;
			// both fields are assigned only afterwards, so they are then left as they were.
			m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pCP);
			m_ConnectionPoint = pCP;
			m_aEventSinkHelpers = new ArrayList();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ISDBUIActiveXEvents_EventProvider(object A_1)
		{
			AssemblyInitializer.Initialize();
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
