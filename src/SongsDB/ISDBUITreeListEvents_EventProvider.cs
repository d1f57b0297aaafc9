/*
 * Lets .NET handlers subscribe to four tree-list COM events (get text, focus changed, expanding,
 * checked), all through one shared connection point. The constructor only stores the source as an
 * IConnectionPointContainer, and the first add of any event calls Init to find the connection
 * point and create the sink list. Each add advises a new sink helper that holds that one delegate
 * and its cookie. Each remove unadvises the first sink whose delegate of that kind equals the
 * argument. When the last sink of any kind goes, the connection point is released and both fields
 * are nulled, so the next add starts again through Init; all add and remove methods lock on the
 * instance.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace SongsDB
{

 internal sealed class ISDBUITreeListEvents_EventProvider : global::SongsDB.ISDBUITreeListEvents_Event, IDisposable
 {
  private IConnectionPointContainer m_ConnectionPointContainer;

  /// <summary>
  /// Holds the sinks of all four events mixed in one list, so its count spans every event kind.
  /// </summary>
  private ArrayList m_aEventSinkHelpers;

  /// <summary>
  /// Null until the first add and again after the last remove; each add checks it to decide whether
  /// to call Init.
  /// </summary>
  private IConnectionPoint m_ConnectionPoint;

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void Init()
  {
   IConnectionPoint connectionPoint = null;
   // Interface ID of the tree-list event interface whose connection point is requested.
   global::System.Guid riid = new global::System.Guid(new byte[16]
   {
    169, 249, 96, 236, 139, 194, 27, 76, 170, 207,
    251, 247, 101, 118, 232, 143
   });
   m_ConnectionPointContainer.FindConnectionPoint(ref riid, out connectionPoint);
   m_ConnectionPoint = connectionPoint;
   m_aEventSinkHelpers = new ArrayList();
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void add_OnGetText(global::SongsDB.ISDBUITreeListEvents_OnGetTextEventHandler A_1)
  {
   // The lock keeps the lazy Init, Advise and list update of concurrent adds and removes from
   // interleaving.
   Monitor.Enter(this);
   try
   {
    if (m_ConnectionPoint == null)
    {
     Init();
    }
    global::SongsDB.ISDBUITreeListEvents_SinkHelper sinkHelper = new global::SongsDB.ISDBUITreeListEvents_SinkHelper();
    int cookie = 0;
    // Advise hands the sink to the COM source and returns the cookie that remove later passes to
    // Unadvise.
    m_ConnectionPoint.Advise(sinkHelper, out cookie);
    sinkHelper.m_dwCookie = cookie;
    sinkHelper.m_OnGetTextDelegate = A_1;
    m_aEventSinkHelpers.Add(sinkHelper);
   }
   finally
   {
    Monitor.Exit(this);
   }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void remove_OnGetText(global::SongsDB.ISDBUITreeListEvents_OnGetTextEventHandler A_1)
  {
   Monitor.Enter(this);
   try
   {
    // A null list means nothing is advised, for example after the last sink was removed, so the
    // method returns.
    if (m_aEventSinkHelpers == null)
    {
     return;
    }
    int count = m_aEventSinkHelpers.Count;
    int index = 0;
    if (0 >= count)
    {
     return;
    }
    global::SongsDB.ISDBUITreeListEvents_SinkHelper sinkHelper;
    while (true)
    {
     sinkHelper = (global::SongsDB.ISDBUITreeListEvents_SinkHelper)m_aEventSinkHelpers[index];
     // The add methods set only one delegate field per sink, so the null check skips sinks that
     // were added for other events.
     if (sinkHelper.m_OnGetTextDelegate != null && sinkHelper.m_OnGetTextDelegate.Equals(A_1))
     {
      break;
     }
     index++;
     if (index >= count)
     {
      return;
     }
    }
    m_aEventSinkHelpers.RemoveAt(index);
    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
    // Because count covers all event kinds, removing a get-text sink while a checked sink remains
    // gives count 2 and keeps the connection point; the later removal of the checked sink sees
    // count 1 and releases it.
    if (count <= 1)
    {
     Marshal.ReleaseComObject(m_ConnectionPoint);
     m_ConnectionPoint = null;
     m_aEventSinkHelpers = null;
    }
   }
   finally
   {
    Monitor.Exit(this);
   }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void add_OnFocusChanged(global::SongsDB.ISDBUITreeListEvents_OnFocusChangedEventHandler A_1)
  {
   Monitor.Enter(this);
   try
   {
    if (m_ConnectionPoint == null)
    {
     Init();
    }
    global::SongsDB.ISDBUITreeListEvents_SinkHelper sinkHelper = new global::SongsDB.ISDBUITreeListEvents_SinkHelper();
    int cookie = 0;
    m_ConnectionPoint.Advise(sinkHelper, out cookie);
    sinkHelper.m_dwCookie = cookie;
    // The sink carries only this delegate, so it has to be advised separately from sinks of the
    // other events.
    sinkHelper.m_OnFocusChangedDelegate = A_1;
    m_aEventSinkHelpers.Add(sinkHelper);
   }
   finally
   {
    Monitor.Exit(this);
   }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void remove_OnFocusChanged(global::SongsDB.ISDBUITreeListEvents_OnFocusChangedEventHandler A_1)
  {
   Monitor.Enter(this);
   try
   {
    if (m_aEventSinkHelpers == null)
    {
     return;
    }
    int count = m_aEventSinkHelpers.Count;
    int index = 0;
    if (0 >= count)
    {
     return;
    }
    global::SongsDB.ISDBUITreeListEvents_SinkHelper sinkHelper;
    while (true)
    {
     sinkHelper = (global::SongsDB.ISDBUITreeListEvents_SinkHelper)m_aEventSinkHelpers[index];
     // A handler that was never added, or was already removed, matches nothing, and the loop
     // returns without changing anything.
     if (sinkHelper.m_OnFocusChangedDelegate != null && sinkHelper.m_OnFocusChangedDelegate.Equals(A_1))
     {
      break;
     }
     index++;
     if (index >= count)
     {
      return;
     }
    }
    m_aEventSinkHelpers.RemoveAt(index);
    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
    // The Unadvise above runs before the connection point is released here.
    if (count <= 1)
    {
     Marshal.ReleaseComObject(m_ConnectionPoint);
     m_ConnectionPoint = null;
     m_aEventSinkHelpers = null;
    }
   }
   finally
   {
    Monitor.Exit(this);
   }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void add_OnExpanding(global::SongsDB.ISDBUITreeListEvents_OnExpandingEventHandler A_1)
  {
   Monitor.Enter(this);
   try
   {
    if (m_ConnectionPoint == null)
    {
     Init();
    }
    global::SongsDB.ISDBUITreeListEvents_SinkHelper sinkHelper = new global::SongsDB.ISDBUITreeListEvents_SinkHelper();
    int cookie = 0;
    m_ConnectionPoint.Advise(sinkHelper, out cookie);
    sinkHelper.m_dwCookie = cookie;
    // The list is added to only after Advise returns, so the sink is recorded only if Advise
    // succeeded.
    sinkHelper.m_OnExpandingDelegate = A_1;
    m_aEventSinkHelpers.Add(sinkHelper);
   }
   finally
   {
    Monitor.Exit(this);
   }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void remove_OnExpanding(global::SongsDB.ISDBUITreeListEvents_OnExpandingEventHandler A_1)
  {
   Monitor.Enter(this);
   try
   {
    if (m_aEventSinkHelpers == null)
    {
     return;
    }
    int count = m_aEventSinkHelpers.Count;
    int index = 0;
    if (0 >= count)
    {
     return;
    }
    global::SongsDB.ISDBUITreeListEvents_SinkHelper sinkHelper;
    while (true)
    {
     sinkHelper = (global::SongsDB.ISDBUITreeListEvents_SinkHelper)m_aEventSinkHelpers[index];
     // Delegate equality compares target and method, so after two adds of one handler, each remove
     // takes out one sink, starting with the earliest.
     if (sinkHelper.m_OnExpandingDelegate != null && sinkHelper.m_OnExpandingDelegate.Equals(A_1))
     {
      break;
     }
     index++;
     if (index >= count)
     {
      return;
     }
    }
    m_aEventSinkHelpers.RemoveAt(index);
    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
    // Nulling both fields sends the next add back through Init for a fresh connection point.
    if (count <= 1)
    {
     Marshal.ReleaseComObject(m_ConnectionPoint);
     m_ConnectionPoint = null;
     m_aEventSinkHelpers = null;
    }
   }
   finally
   {
    Monitor.Exit(this);
   }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void add_OnChecked(global::SongsDB.ISDBUITreeListEvents_OnCheckedEventHandler A_1)
  {
   Monitor.Enter(this);
   try
   {
    if (m_ConnectionPoint == null)
    {
     Init();
    }
    global::SongsDB.ISDBUITreeListEvents_SinkHelper sinkHelper = new global::SongsDB.ISDBUITreeListEvents_SinkHelper();
    int cookie = 0;
    m_ConnectionPoint.Advise(sinkHelper, out cookie);
    sinkHelper.m_dwCookie = cookie;
    sinkHelper.m_OnCheckedDelegate = A_1;
    m_aEventSinkHelpers.Add(sinkHelper);
   }
   finally
   {
    Monitor.Exit(this);
   }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void remove_OnChecked(global::SongsDB.ISDBUITreeListEvents_OnCheckedEventHandler A_1)
  {
   Monitor.Enter(this);
   try
   {
    if (m_aEventSinkHelpers == null)
    {
     return;
    }
    int count = m_aEventSinkHelpers.Count;
    int index = 0;
    if (0 >= count)
    {
     return;
    }
    global::SongsDB.ISDBUITreeListEvents_SinkHelper sinkHelper;
    while (true)
    {
     sinkHelper = (global::SongsDB.ISDBUITreeListEvents_SinkHelper)m_aEventSinkHelpers[index];
     // Matching is per event kind, so a checked handler cannot remove a sink that was added for
     // another event.
     if (sinkHelper.m_OnCheckedDelegate != null && sinkHelper.m_OnCheckedDelegate.Equals(A_1))
     {
      break;
     }
     index++;
     if (index >= count)
     {
      return;
     }
    }
    m_aEventSinkHelpers.RemoveAt(index);
    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
    // count was read before RemoveAt, so count 1 here means the list has just become empty.
    if (count <= 1)
    {
     Marshal.ReleaseComObject(m_ConnectionPoint);
     m_ConnectionPoint = null;
     m_aEventSinkHelpers = null;
    }
   }
   finally
   {
    Monitor.Exit(this);
   }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public ISDBUITreeListEvents_EventProvider(object A_1)
  {
   // The cast throws InvalidCastException when the source does not implement
   // IConnectionPointContainer; no connection point is looked up until the first add.
   m_ConnectionPointContainer = (IConnectionPointContainer)A_1;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Dispose()
  {
   // Unadvises the sinks still advised and releases the connection point.
   EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
   GC.SuppressFinalize(this);
  }
 }
}
