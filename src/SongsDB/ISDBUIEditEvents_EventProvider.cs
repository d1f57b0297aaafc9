/*
 * Connects managed OnChange and OnKeyUp handlers to a COM object's connection point through sink
 * helpers, one per add call. Helpers for both events live in a single list and share one advised
 * connection point. The connection point is found on the first add and released when removing the
 * last helper of either kind leaves the list empty. All add and remove calls lock on the provider
 * instance.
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
	internal sealed partial class ISDBUIEditEvents_EventProvider : ISDBUIEditEvents_Event, IDisposable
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
				162,
				148,
				214,
				42,
				152,
				160,
				246,
				76,
				164,
				43,
				11,
				162,
				43,
				220,
				23,
				66
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pCP);
			m_ConnectionPoint = pCP;
			// A new empty list is paired with the newly found connection point, so the list only
			// ever holds helpers advised on that point.
			m_aEventSinkHelpers = new ArrayList();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void add_OnChange(ISDBUIEditEvents_OnChangeEventHandler A_1)
		{
			Monitor.Enter(this);
			ISDBUIEditEvents_SinkHelper item;
			try
			{
				// True on first use and again after the last remove has released the connection.
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				item = new ISDBUIEditEvents_SinkHelper();
				int pdwCookie = 0;
				// The COM source can raise events on the helper from this point on, and the cookie
				// it returns is what remove later passes to Unadvise.
				m_ConnectionPoint.Advise(item, out pdwCookie);
				item.m_dwCookie = pdwCookie;
				// Only this delegate is set; the helper's OnKeyUp delegate stays null, so key-up
				// calls reaching it do nothing.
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
		public void remove_OnChange(ISDBUIEditEvents_OnChangeEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{
				// Null when nothing has been added since construction or since the last release.
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						do
						{
							ISDBUIEditEvents_SinkHelper sinkHelper = (ISDBUIEditEvents_SinkHelper)m_aEventSinkHelpers[index];
							// Equality here is delegate equality, so an equal handler passed to
							// remove matches even if it is a different delegate instance.
							if (sinkHelper.m_OnChangeDelegate != null && sinkHelper.m_OnChangeDelegate.Equals(A_1))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// count includes OnKeyUp helpers, so with one OnChange and one
								// OnKeyUp helper, removing the OnChange one (count 2) keeps the
								// connection open.
								if (count > 1)
								{
									break;
								}
								// Reached only when count was 1: the list is now empty, so the
								// connection point is released and both fields go back to null.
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
		public void add_OnKeyUp(ISDBUIEditEvents_OnKeyUpEventHandler A_1)
		{
			Monitor.Enter(this);
			ISDBUIEditEvents_SinkHelper item;
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				item = new ISDBUIEditEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(item, out pdwCookie);
				item.m_dwCookie = pdwCookie;
				// Only the key-up delegate is set, so this helper ignores change calls.
				item.m_OnKeyUpDelegate = A_1;
				m_aEventSinkHelpers.Add(item);
				return;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void remove_OnKeyUp(ISDBUIEditEvents_OnKeyUpEventHandler A_1)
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
							ISDBUIEditEvents_SinkHelper sinkHelper = (ISDBUIEditEvents_SinkHelper)m_aEventSinkHelpers[index];
							// Skips OnChange helpers because their OnKeyUp delegate is null, and
							// stops at the first equal handler.
							if (sinkHelper.m_OnKeyUpDelegate != null && sinkHelper.m_OnKeyUpDelegate.Equals(A_1))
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
		public ISDBUIEditEvents_EventProvider(object A_1)
		{
			AssemblyInitializer.Initialize();
			// Stores the container only; no connection is made until the first add.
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
