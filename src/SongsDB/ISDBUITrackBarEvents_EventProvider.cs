/*
 * Subscribes managed OnChange handlers to a COM object's trackbar event connection point, one sink
 * helper per handler. The constructor only stores the object as an IConnectionPointContainer. The
 * first add_OnChange calls Init to find the connection point and create the helper list, and each
 * add Advises a new helper and keeps it with its cookie. remove_OnChange Unadvises the first
 * helper whose delegate equals the argument, and every add and remove holds a lock on this
 * provider.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
using System.Threading;
namespace SongsDB
{
	/// <summary>
	/// Same lifecycle as the multi-line edit provider: lazy lookup on the first add, release when
	/// the last handler is removed.
	/// </summary>
	internal sealed class ISDBUITrackBarEvents_EventProvider : ISDBUITrackBarEvents_Event, IDisposable
	{
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one sink helper per successful add, in add order. It is null before the first add
		/// and again after the last helper is removed.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
			// The 16 bytes build the IID that tells FindConnectionPoint which connection point on
			// the container to return.
			Guid riid = new Guid(new byte[]
			{
				207,
				126,
				31,
				158,
				251,
				75,
				134,
				69,
				161,
				157,
				98,
				209,
				213,
				77,
				159,
				138
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out connectionPoint);
			this.m_ConnectionPoint = connectionPoint;
			this.m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void add_OnChange(ISDBUITrackBarEvents_OnChangeEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				ISDBUITrackBarEvents_SinkHelper sinkHelper = new ISDBUITrackBarEvents_SinkHelper();
				int pdwCookie = 0;
				// If Advise throws, the helper is never added to the list, and the finally block
				// still releases the lock.
				this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				// Combining with the new helper's still-null field yields A_1 itself, so each
				// helper holds exactly one handler.
				sinkHelper.m_OnChangeDelegate = (ISDBUITrackBarEvents_OnChangeEventHandler)Delegate.Combine(sinkHelper.m_OnChangeDelegate, A_1);
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void remove_OnChange(ISDBUITrackBarEvents_OnChangeEventHandler A_1)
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
							ISDBUITrackBarEvents_SinkHelper sinkHelper = (ISDBUITrackBarEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (sinkHelper.m_OnChangeDelegate != null && sinkHelper.m_OnChangeDelegate.Equals(A_1))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// count is the size before RemoveAt, so 1 means this was the last
								// helper.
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
		public ISDBUITrackBarEvents_EventProvider(object A_1)
		{
			this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
			GC.SuppressFinalize(this);
		}
	}
}
