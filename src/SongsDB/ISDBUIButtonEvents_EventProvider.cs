/*
 * Connects .NET OnClick handlers to a COM event source through its connection point. The
 * constructor only stores the source as an IConnectionPointContainer. The first add calls Init to
 * look up the connection point and create the sink list, then advises a new sink helper that
 * carries the delegate and its cookie. Remove unadvises the first sink whose delegate equals the
 * argument, and after the last one it releases the connection point so a later add runs Init
 * again; add and remove both lock on the instance.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace SongsDB
{

 internal sealed class ISDBUIButtonEvents_EventProvider : global::SongsDB.ISDBUIButtonEvents_Event, IDisposable
 {
  private IConnectionPointContainer m_ConnectionPointContainer;

  /// <summary>
  /// Holds one sink helper per advised handler, in add order; null before the first add and again
  /// after the last remove.
  /// </summary>
  private ArrayList m_aEventSinkHelpers;

  /// <summary>
  /// A null value tells add that Init must run before advising.
  /// </summary>
  private IConnectionPoint m_ConnectionPoint;

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void Init()
  {
   IConnectionPoint connectionPoint = null;
   // Interface ID of the event interface whose connection point is requested.
   global::System.Guid riid = new global::System.Guid(new byte[16]
   {
    37, 255, 75, 203, 16, 31, 91, 73, 129, 42,
    174, 120, 253, 192, 161, 99
   });
   m_ConnectionPointContainer.FindConnectionPoint(ref riid, out connectionPoint);
   m_ConnectionPoint = connectionPoint;
   m_aEventSinkHelpers = new ArrayList();
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void add_OnClick(global::SongsDB.ISDBUIButtonEvents_OnClickEventHandler A_1)
  {
   Monitor.Enter(this);
   try
   {
    if (m_ConnectionPoint == null)
    {
     Init();
    }
    global::SongsDB.ISDBUIButtonEvents_SinkHelper sinkHelper = new global::SongsDB.ISDBUIButtonEvents_SinkHelper();
    int cookie = 0;
    // The cookie returned here is the only handle that remove can pass to Unadvise, so it is
    // stored on the sink.
    m_ConnectionPoint.Advise(sinkHelper, out cookie);
    sinkHelper.m_dwCookie = cookie;
    sinkHelper.m_OnClickDelegate = A_1;
    m_aEventSinkHelpers.Add(sinkHelper);
   }
   finally
   {
    Monitor.Exit(this);
   }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void remove_OnClick(global::SongsDB.ISDBUIButtonEvents_OnClickEventHandler A_1)
  {
   Monitor.Enter(this);
   try
   {
    // A null list means no handler is advised, so the call does nothing.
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
    global::SongsDB.ISDBUIButtonEvents_SinkHelper sinkHelper;
    while (true)
    {
     sinkHelper = (global::SongsDB.ISDBUIButtonEvents_SinkHelper)m_aEventSinkHelpers[index];
     // Delegate equality compares target and method, so if the same handler was added twice, one
     // remove unadvises only the first of the two sinks.
     if (sinkHelper.m_OnClickDelegate != null && sinkHelper.m_OnClickDelegate.Equals(A_1))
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
    // count was read before RemoveAt, so with one sink count is 1, the list is now empty and the
    // connection point is released.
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
  public ISDBUIButtonEvents_EventProvider(object A_1)
  {
   m_ConnectionPointContainer = (IConnectionPointContainer)A_1;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Dispose()
  {
   // Unadvises the sinks still advised and lets the connection point go.
   EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
   GC.SuppressFinalize(this);
  }
 }
}
