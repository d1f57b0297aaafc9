/*
 * Lets managed code subscribe to a COM menu item's click event through the connection-point
 * protocol. The connection point is looked up lazily on the first subscription. Each handler gets
 * its own sink helper, advised separately and kept in a list. The list and the connection point
 * are guarded by locking on this instance. When the last sink is removed, the connection point is
 * released and both fields are reset to null, so a later subscription looks the point up again.
 */
namespace SongsDB {

using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Security.Permissions;
using System.Threading;
using Protection;

internal sealed partial class ISDBMenuItemEvents_EventProvider : ISDBMenuItemEvents_Event, IDisposable {

  #region Helper methods

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void Init() {
    IConnectionPoint pConnectionPoint;
    // IID of the sink interface whose connection point is requested from the container.
    Guid iid_sink = new Guid("{ddfebcda-7991-47f0-b3ff-6eaadacd05e2}");

    m_ConnectionPointContainer.FindConnectionPoint(ref iid_sink, out pConnectionPoint);

    m_ConnectionPoint = pConnectionPoint;
    m_aEventSinkHelpers = new ArrayList();
  }

  #endregion

  #region ISDBMenuItemEvents_Event Members

  public event ISDBMenuItemEvents_OnClickEventHandler OnClick {
    [MethodImpl(MethodImplOptions.NoInlining)]
    add {
      Monitor.Enter(this);
      try {
        // Null both before the first subscription and after the last one was removed, and Init
        // rebuilds the list as well.
        if (m_ConnectionPoint == null) {
          Init();
        }

        ISDBMenuItemEvents_SinkHelper sinkHelper = new ISDBMenuItemEvents_SinkHelper();
        int pdwCookie = 0;

        // Each handler is advised separately, so two handlers mean two sinks and two cookies.
        m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);

        sinkHelper.m_dwCookie = pdwCookie;
        sinkHelper.m_OnClickDelegate = value;

        m_aEventSinkHelpers.Add(sinkHelper);
      }
      finally {
        Monitor.Exit(this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    remove {
      Monitor.Enter(this);
      try {
        if (m_aEventSinkHelpers != null) {
          int count = m_aEventSinkHelpers.Count;

          for (int i=0; i < count; i++) {
            ISDBMenuItemEvents_SinkHelper sinkHelper = (ISDBMenuItemEvents_SinkHelper) m_aEventSinkHelpers[i];

            // Delegate equality compares target and method, and the loop stops at the first match,
            // so a handler added twice must be removed twice.
            if (sinkHelper.m_OnClickDelegate != null && sinkHelper.m_OnClickDelegate.Equals(value)) {
              m_aEventSinkHelpers.RemoveAt(i);
              m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
              // count was read before RemoveAt, so a value of 1 means the list is now empty.
              if (count == 1) {
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
              }
              break;
            }
          }
        }
      }
      finally {
        Monitor.Exit(this);
      }
    }
  }

  #endregion

  #region Construction

  [MethodImpl(MethodImplOptions.NoInlining)]
  public ISDBMenuItemEvents_EventProvider(object A_1) {
    StartupGuard.Initialize();

    // The cast throws InvalidCastException when A_1 does not support IConnectionPointContainer.
    m_ConnectionPointContainer = (IConnectionPointContainer) A_1;
  }

  #endregion

  #region IDisposable Members

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Dispose() {
    ReleaseEventSinks();
    GC.SuppressFinalize(this);
  }

  #endregion

  #region Fields

  private IConnectionPointContainer m_ConnectionPointContainer;
  private ArrayList m_aEventSinkHelpers;
  private IConnectionPoint m_ConnectionPoint;

  #endregion
}

}
