/*
 * Connects managed OnChange handlers to a COM object's ISDBUIMaskEditEvents connection point. Each
 * add advises its own sink helper and keeps it in a list, and each remove unadvises and drops the
 * first helper with an equal handler. The connection point is looked up lazily and released with
 * the list when the last helper goes. Add and remove both lock on the provider instance.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Runtime.Versioning;

namespace SongsDB
{
	internal sealed partial class ISDBUIMaskEditEvents_EventProvider : ISDBUIMaskEditEvents_Event, IDisposable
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
				87,
				138,
				97,
				74,
				125,
				199,
				156,
				64,
				173,
				110,
				23,
				199,
				205,
				117,
				53,
				109
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pCP);
			m_ConnectionPoint = pCP;
			// Starting a fresh list here matches the state that the last remove leaves behind,
			// where both fields are null.
			m_aEventSinkHelpers = new ArrayList();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void add_OnChange(ISDBUIMaskEditEvents_OnChangeEventHandler A_1)
		{
			Monitor.Enter(this);
			ISDBUIMaskEditEvents_SinkHelper item;
			try
			{
				// Null on first use or after the last remove released it, so Init runs again in
				// either case.
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				item = new ISDBUIMaskEditEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(item, out pdwCookie);
				item.m_dwCookie = pdwCookie;
				// Assigned after Advise, so a call arriving before this line reaches a null
				// delegate and is ignored.
				item.m_OnChangeDelegate = A_1;
				m_aEventSinkHelpers.Add(item);
				return;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void remove_OnChange(ISDBUIMaskEditEvents_OnChangeEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						do
						{
							ISDBUIMaskEditEvents_SinkHelper sinkHelper = (ISDBUIMaskEditEvents_SinkHelper)m_aEventSinkHelpers[index];
							// Helpers with a null delegate never match, and only the first equal
							// handler is removed per call.
							if (sinkHelper.m_OnChangeDelegate != null && sinkHelper.m_OnChangeDelegate.Equals(A_1))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// count was read before RemoveAt: above 1 means helpers remain and
								// the connection stays open.
								if (count > 1)
								{
									break;
								}
								// The last helper is gone, so the connection point is released and
								// both fields are cleared for a later Init.
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
								break;
							}
							index++;
						}
						while (index < count);
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ISDBUIMaskEditEvents_EventProvider(object A_1)
		{
			AssemblyInitializer.Initialize();
			// Only the container is kept; lookup of the connection point waits for the first add.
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
