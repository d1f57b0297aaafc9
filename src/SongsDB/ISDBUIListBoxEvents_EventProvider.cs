/*
 * Connects managed OnChange handlers to a COM object's ISDBUIListBoxEvents connection point. Each
 * add call creates and advises a new sink helper and keeps it in a list. Each remove call
 * unadvises and drops the first helper with an equal handler. The connection point is found on the
 * first add and released once no helper is left. A lock on the provider instance serializes these
 * calls.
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
	internal sealed partial class ISDBUIListBoxEvents_EventProvider : ISDBUIListBoxEvents_Event, IDisposable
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
				16,
				20,
				169,
				173,
				234,
				222,
				137,
				79,
				163,
				46,
				118,
				141,
				36,
				55,
				18,
				167
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pCP);
			m_ConnectionPoint = pCP;
			// The list is created together with the connection point and cleared together with it,
			// so a non-null list always has a connection point beside it.
			m_aEventSinkHelpers = new ArrayList();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void add_OnChange(ISDBUIListBoxEvents_OnChangeEventHandler A_1)
		{
			Monitor.Enter(this);
			ISDBUIListBoxEvents_SinkHelper item;
			try
			{
				if (m_ConnectionPoint == null)
				{
					// Looks up the connection point when none is held, either at first use or
					// after the last handler was removed.
					Init();
				}
				item = new ISDBUIListBoxEvents_SinkHelper();
				int pdwCookie = 0;
				// The returned cookie is the only handle for disconnecting this helper later.
				m_ConnectionPoint.Advise(item, out pdwCookie);
				item.m_dwCookie = pdwCookie;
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
		public void remove_OnChange(ISDBUIListBoxEvents_OnChangeEventHandler A_1)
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
							ISDBUIListBoxEvents_SinkHelper sinkHelper = (ISDBUIListBoxEvents_SinkHelper)m_aEventSinkHelpers[index];
							// First helper with an equal delegate wins; adding the same handler
							// twice creates two helpers, which need two removes.
							if (sinkHelper.m_OnChangeDelegate != null && sinkHelper.m_OnChangeDelegate.Equals(A_1))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// With 2 helpers, removing one (count 2) keeps the connection;
								// removing the other (count 1) goes on to release it.
								if (count > 1)
								{
									break;
								}
								// The list is empty at this point, so the connection point is
								// released and both fields are nulled, which makes the next add
								// call Init.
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
		public ISDBUIListBoxEvents_EventProvider(object A_1)
		{
			AssemblyInitializer.Initialize();
			// The cast raises InvalidCastException when the object lacks
			// IConnectionPointContainer; nothing else happens until an add.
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
