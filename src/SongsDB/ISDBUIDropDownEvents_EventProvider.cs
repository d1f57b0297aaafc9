/*
 * Connects managed OnSelect and OnChange handlers to a COM object's connection point. Each add
 * call advises a new sink helper of its own and appends it to one list that both events share.
 * Each remove call unadvises the first helper holding an equal handler. The connection point is
 * looked up on the first add and released when the last helper of either event goes, so a later
 * add looks it up again. Every add and remove locks on the provider instance, so the list and the
 * connection point change under one lock.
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
	internal sealed partial class ISDBUIDropDownEvents_EventProvider : ISDBUIDropDownEvents_Event, IDisposable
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
				147,
				235,
				5,
				93,
				151,
				60,
				62,
				77,
				149,
				103,
				68,
				159,
				8,
				96,
				62,
				159
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pCP);
			m_ConnectionPoint = pCP;
			// A fresh empty list replaces any earlier one, so helpers from a previous connection
			// are never carried over.
			m_aEventSinkHelpers = new ArrayList();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void add_OnSelect(ISDBUIDropDownEvents_OnSelectEventHandler A_1)
		{
			Monitor.Enter(this);
			ISDBUIDropDownEvents_SinkHelper item;
			try
			{
				// Null both before the first add and after the last remove, so in either case Init
				// runs again here.
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				item = new ISDBUIDropDownEvents_SinkHelper();
				int pdwCookie = 0;
				// The cookie Advise returns is the only key Unadvise accepts, so it is stored on
				// the helper it belongs to.
				m_ConnectionPoint.Advise(item, out pdwCookie);
				item.m_dwCookie = pdwCookie;
				// The handler is set only after Advise; an event raised in between reaches a
				// helper whose delegate is still null, and that event is ignored.
				item.m_OnSelectDelegate = A_1;
				m_aEventSinkHelpers.Add(item);
				return;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void remove_OnSelect(ISDBUIDropDownEvents_OnSelectEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{
				// Null before any add or after the last remove; the call then does nothing, as it
				// also does when no helper matches.
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						do
						{
							ISDBUIDropDownEvents_SinkHelper sinkHelper = (ISDBUIDropDownEvents_SinkHelper)m_aEventSinkHelpers[index];
							// Matches by delegate equality and stops at the first hit, so a
							// handler added twice needs two removes; OnChange helpers have a null
							// OnSelect delegate and are skipped.
							if (sinkHelper.m_OnSelectDelegate != null && sinkHelper.m_OnSelectDelegate.Equals(A_1))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// count is taken before RemoveAt and covers helpers of both
								// events: with 3 helpers, removing one leaves 2 and keeps the
								// connection; only when count was 1 is the list now empty.
								if (count > 1)
								{
									break;
								}
								// Releases the runtime's reference to the connection point and
								// clears both fields, which puts the provider back in its pre-Init
								// state.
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
		public void add_OnChange(ISDBUIDropDownEvents_OnChangeEventHandler A_1)
		{
			Monitor.Enter(this);
			ISDBUIDropDownEvents_SinkHelper item;
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				item = new ISDBUIDropDownEvents_SinkHelper();
				int pdwCookie = 0;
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
		public void remove_OnChange(ISDBUIDropDownEvents_OnChangeEventHandler A_1)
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
							ISDBUIDropDownEvents_SinkHelper sinkHelper = (ISDBUIDropDownEvents_SinkHelper)m_aEventSinkHelpers[index];
							// Matches only helpers made by add_OnChange; the shared count rule
							// below then decides, as in remove_OnSelect, whether the connection
							// point is released.
							if (sinkHelper.m_OnChangeDelegate != null && sinkHelper.m_OnChangeDelegate.Equals(A_1))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (count > 1)
								{
									break;
								}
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
		public ISDBUIDropDownEvents_EventProvider(object A_1)
		{
			AssemblyInitializer.Initialize();
			// The cast fails with InvalidCastException if the object does not expose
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
