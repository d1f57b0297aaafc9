using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
using System.Threading;
namespace SongsDB
{
	/// <summary>
	/// Receives OnChange calls from the control through the connection point and forwards them to
	/// the managed delegate; m_dwCookie is the value Advise returned, needed later for Unadvise.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class ISDBUIMultiLineEditEvents_SinkHelper : ISDBUIMultiLineEditEvents
	{
		public ISDBUIMultiLineEditEvents_OnChangeEventHandler m_OnChangeDelegate;
		public int m_dwCookie;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnChange(object A_1)
		{
			if (m_OnChangeDelegate != null)
			{
				m_OnChangeDelegate(A_1);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ISDBUIMultiLineEditEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnChangeDelegate = null;
		}
	}
	/// <summary>
	/// Keeps one sink helper per subscribed handler, each advised separately on the control's
	/// connection point, and unadvises them one at a time as handlers are removed.
	/// </summary>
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
			// The Guid names the event interface whose connection point is wanted; if the
			// container has none, the out value stays null and the Advise call in add fails.
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out connectionPoint);
			this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)connectionPoint;
			this.m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void add_OnChange(ISDBUIMultiLineEditEvents_OnChangeEventHandler A_1)
		{
			// All add and remove calls lock on this provider, so the helper list, the connection
			// point and Init are never touched by two threads at once.
			Monitor.Enter(this);
			try
			{
				// The connection point is looked up lazily on the first subscription and again
				// after the last one is removed, so an unused provider holds no connection point.
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				ISDBUIMultiLineEditEvents_SinkHelper iSDBUIMultiLineEditEvents_SinkHelper = new ISDBUIMultiLineEditEvents_SinkHelper();
				int pdwCookie = 0;
				// Advise runs before the delegate is attached, so an event raised in between
				// reaches a helper whose delegate is still null and is dropped by the null check
				// in OnChange.
				this.m_ConnectionPoint.Advise(iSDBUIMultiLineEditEvents_SinkHelper, out pdwCookie);
				iSDBUIMultiLineEditEvents_SinkHelper.m_dwCookie = pdwCookie;
				// Each add call gets its own helper and its own cookie, so the combined delegate
				// here always holds exactly one handler; that is what lets remove match it with
				// Equals.
				iSDBUIMultiLineEditEvents_SinkHelper.m_OnChangeDelegate = (ISDBUIMultiLineEditEvents_OnChangeEventHandler)Delegate.Combine(iSDBUIMultiLineEditEvents_SinkHelper.m_OnChangeDelegate, A_1);
				this.m_aEventSinkHelpers.Add(iSDBUIMultiLineEditEvents_SinkHelper);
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
				// The list is null before the first add and after the last remove; removing a
				// handler then, or one that was never added, does nothing.
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < count)
					{
						while (true)
						{
							ISDBUIMultiLineEditEvents_SinkHelper iSDBUIMultiLineEditEvents_SinkHelper = (ISDBUIMultiLineEditEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							// Only the first helper whose delegate equals the handler is removed;
							// a handler added twice has two helpers and needs two remove calls to
							// stop both.
							if (iSDBUIMultiLineEditEvents_SinkHelper.m_OnChangeDelegate != null && iSDBUIMultiLineEditEvents_SinkHelper.m_OnChangeDelegate.Equals(A_1))
							{
								// The helper leaves the list before Unadvise runs, so if Unadvise
								// throws the handler is already gone from this provider's
								// bookkeeping and a second remove call will not find it.
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(iSDBUIMultiLineEditEvents_SinkHelper.m_dwCookie);
								// count was read before RemoveAt, so 1 here means the list is now
								// empty; the connection point is then released and both fields
								// cleared, and the next add call runs Init again.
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
			// The cast throws InvalidCastException if the object does not expose
			// IConnectionPointContainer, so a bad source fails here rather than on the first
			// subscription.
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
	/// <summary>
	/// Same forwarding pattern as the multi-line edit helper, for the track bar's OnChange event.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class ISDBUITrackBarEvents_SinkHelper : ISDBUITrackBarEvents
	{
		public ISDBUITrackBarEvents_OnChangeEventHandler m_OnChangeDelegate;
		public int m_dwCookie;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnChange(object A_1)
		{
			if (m_OnChangeDelegate != null)
			{
				m_OnChangeDelegate(A_1);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ISDBUITrackBarEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnChangeDelegate = null;
		}
	}
	/// <summary>
	/// Same lifecycle as the multi-line edit provider: lazy lookup on the first add, release when
	/// the last handler is removed.
	/// </summary>
	internal sealed class ISDBUITrackBarEvents_EventProvider : ISDBUITrackBarEvents_Event, IDisposable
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
			this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)connectionPoint;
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
				ISDBUITrackBarEvents_SinkHelper iSDBUITrackBarEvents_SinkHelper = new ISDBUITrackBarEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise(iSDBUITrackBarEvents_SinkHelper, out pdwCookie);
				iSDBUITrackBarEvents_SinkHelper.m_dwCookie = pdwCookie;
				iSDBUITrackBarEvents_SinkHelper.m_OnChangeDelegate = (ISDBUITrackBarEvents_OnChangeEventHandler)Delegate.Combine(iSDBUITrackBarEvents_SinkHelper.m_OnChangeDelegate, A_1);
				this.m_aEventSinkHelpers.Add(iSDBUITrackBarEvents_SinkHelper);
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
							ISDBUITrackBarEvents_SinkHelper iSDBUITrackBarEvents_SinkHelper = (ISDBUITrackBarEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (iSDBUITrackBarEvents_SinkHelper.m_OnChangeDelegate != null && iSDBUITrackBarEvents_SinkHelper.m_OnChangeDelegate.Equals(A_1))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(iSDBUITrackBarEvents_SinkHelper.m_dwCookie);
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
	/// <summary>
	/// One helper carries a slot for every common-control event; each forwarding method checks its
	/// own delegate for null, so events with no handler are ignored.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class ISDBUICommonEvents_SinkHelper : ISDBUICommonEvents
	{
		public ISDBUICommonEvents_OnResizeEventHandler m_OnResizeDelegate;
		public ISDBUICommonEvents_OnClickEventHandler m_OnClickDelegate;
		public ISDBUICommonEvents_OnDblClickEventHandler m_OnDblClickDelegate;
		public ISDBUICommonEvents_OnEnterEventHandler m_OnEnterDelegate;
		public ISDBUICommonEvents_OnExitEventHandler m_OnExitDelegate;
		public ISDBUICommonEvents_OnMouseDownEventHandler m_OnMouseDownDelegate;
		public ISDBUICommonEvents_OnMouseMoveEventHandler m_OnMouseMoveDelegate;
		public ISDBUICommonEvents_OnMouseUpEventHandler m_OnMouseUpDelegate;
		public ISDBUICommonEvents_OnKeyDownEventHandler m_OnKeyDownDelegate;
		public ISDBUICommonEvents_OnKeyUpEventHandler m_OnKeyUpDelegate;
		public ISDBUICommonEvents_OnKeyPressEventHandler m_OnKeyPressDelegate;
		public int m_dwCookie;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnResize(object A_1)
		{
			if (m_OnResizeDelegate != null)
			{
				m_OnResizeDelegate(A_1);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnClick(object A_1)
		{
			if (m_OnClickDelegate != null)
			{
				m_OnClickDelegate(A_1);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnDblClick(object A_1)
		{
			if (m_OnDblClickDelegate != null)
			{
				m_OnDblClickDelegate(A_1);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnEnter(object A_1)
		{
			if (m_OnEnterDelegate != null)
			{
				m_OnEnterDelegate(A_1);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnExit(object A_1)
		{
			if (m_OnExitDelegate != null)
			{
				m_OnExitDelegate(A_1);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnMouseDown(int A_1, int A_2, int A_3, int A_4)
		{
			if (m_OnMouseDownDelegate != null)
			{
				m_OnMouseDownDelegate(A_1, A_2, A_3, A_4);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnMouseMove(int A_1, int A_2, int A_3)
		{
			if (m_OnMouseMoveDelegate != null)
			{
				m_OnMouseMoveDelegate(A_1, A_2, A_3);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnMouseUp(int A_1, int A_2, int A_3, int A_4)
		{
			if (m_OnMouseUpDelegate != null)
			{
				m_OnMouseUpDelegate(A_1, A_2, A_3, A_4);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnKeyDown(int A_1, int A_2)
		{
			if (m_OnKeyDownDelegate != null)
			{
				m_OnKeyDownDelegate(A_1, A_2);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnKeyUp(int A_1, int A_2)
		{
			if (m_OnKeyUpDelegate != null)
			{
				m_OnKeyUpDelegate(A_1, A_2);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnKeyPress(string A_1)
		{
			if (m_OnKeyPressDelegate != null)
			{
				m_OnKeyPressDelegate(A_1);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ISDBUICommonEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnResizeDelegate = null;
			m_OnClickDelegate = null;
			m_OnDblClickDelegate = null;
			m_OnEnterDelegate = null;
			m_OnExitDelegate = null;
			m_OnMouseDownDelegate = null;
			m_OnMouseMoveDelegate = null;
			m_OnMouseUpDelegate = null;
			m_OnKeyDownDelegate = null;
			m_OnKeyUpDelegate = null;
			m_OnKeyPressDelegate = null;
		}
	}
}
#pragma warning restore 1591
