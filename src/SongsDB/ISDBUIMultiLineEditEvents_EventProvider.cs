/*
 * Connects managed OnChange handlers to a COM event source through its connection point. The
 * constructor only keeps the source as a connection point container, and the first add_OnChange
 * calls Init to find the point and create the sink list. Each add makes its own sink helper,
 * advises it and keeps the cookie, so every handler has one sink. remove_OnChange unadvises the
 * first sink whose delegate equals the handler, and both methods lock the provider itself so they
 * never interleave.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
using System.Threading;
namespace SongsDB
{
	internal sealed class ISDBUIMultiLineEditEvents_EventProvider : ISDBUIMultiLineEditEvents_Event, IDisposable
	{
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
			Guid riid = new Guid(new byte[]
			{
				209,
				250,
				39,
				127,
				211,
				188,
				230,
				73,
				167,
				127,
				75,
				128,
				96,
				252,
				191,
				127
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out connectionPoint);
			this.m_ConnectionPoint = connectionPoint;
			this.m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void add_OnChange(ISDBUIMultiLineEditEvents_OnChangeEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{
				// Init runs on the first add and again after the last removal, because that
				// removal nulls both the point and the list.
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				ISDBUIMultiLineEditEvents_SinkHelper sinkHelper = new ISDBUIMultiLineEditEvents_SinkHelper();
				int pdwCookie = 0;
				// The sink is advised before its delegate is set, so an event raised in between
				// reaches a null delegate and is dropped.
				this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				// Combining with a null delegate yields A_1 itself, so the Equals test in
				// remove_OnChange later matches this same handler.
				sinkHelper.m_OnChangeDelegate = (ISDBUIMultiLineEditEvents_OnChangeEventHandler)Delegate.Combine(sinkHelper.m_OnChangeDelegate, A_1);
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void remove_OnChange(ISDBUIMultiLineEditEvents_OnChangeEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < count)
					{
						while (true)
						{
							ISDBUIMultiLineEditEvents_SinkHelper sinkHelper = (ISDBUIMultiLineEditEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							// Adding one handler twice makes two sinks, and each remove unadvises
							// only the first match.
							if (sinkHelper.m_OnChangeDelegate != null && sinkHelper.m_OnChangeDelegate.Equals(A_1))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// count was read before RemoveAt, so 1 means the list is now
								// empty: one handler added and then removed releases the point.
								if (count == 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
									break;
								}
								break;
							}
							else
							{
								i++;
								if (i >= count)
								{
									break;
								}
							}
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ISDBUIMultiLineEditEvents_EventProvider(object A_1)
		{
			this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			// Live subscriptions are unadvised and the connection point is released.
			EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
			GC.SuppressFinalize(this);
		}
	}
}
#pragma warning restore 1591
