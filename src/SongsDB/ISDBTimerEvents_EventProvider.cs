/*
 * Links the OnTimer event of a COM event source to .NET delegates. The provider keeps the source's
 * IConnectionPointContainer. Init looks up the connection point when a handler is added and none
 * is held. Each add creates a sink helper, advises it to the connection point, and stores the
 * returned cookie and the delegate in a list. Remove finds the first helper whose delegate equals
 * the given one and unadvises it by its cookie. When that helper was the only one, remove also
 * releases the connection point and clears the list, so the next add calls Init again. Add and
 * remove lock on the provider itself.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace SongsDB
{
    internal sealed partial class ISDBTimerEvents_EventProvider : ISDBTimerEvents_Event, IDisposable
    {
        /// <summary>
        /// Set by the constructor from the event source; Init asks it for the connection point.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        private IConnectionPoint m_ConnectionPoint;
        private ArrayList m_aEventSinkHelpers;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            // The id of the event interface whose connection point FindConnectionPoint is asked
            // for.
            Guid riid = new Guid(new byte[16]
              {
            163,
            7,
            253,
            23,
            199,
            136,
            4,
            70,
            170,
            170,
            73,
            163,
            86,
            86,
            98,
            187
              });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public event ISDBTimerEvents_OnTimerEventHandler OnTimer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                Monitor.Enter(this);
                try
                {
                    // Null before the first add and after the last remove, so the connection point
                    // is fetched again whenever it is needed.
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    ISDBTimerEvents_SinkHelper sinkHelper = new ISDBTimerEvents_SinkHelper();
                    int pdwCookie = 0;
                    // The cookie that Advise returns is kept in the helper, because Unadvise needs
                    // it to detach exactly this sink.
                    this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                    sinkHelper.m_dwCookie = pdwCookie;
                    sinkHelper.m_OnTimerDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                Monitor.Enter(this);
                try
                {
                    // Null after the last handler has been removed, so a remove at that point does
                    // nothing.
                    if (this.m_aEventSinkHelpers == null)
                        return;
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index >= count)
                        return;
                    do
                    {
                        ISDBTimerEvents_SinkHelper sinkHelper = (ISDBTimerEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // Only the first matching helper is removed, so a delegate added twice
                        // needs two removes.
                        if (sinkHelper.m_OnTimerDelegate != null && sinkHelper.m_OnTimerDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // count was read before RemoveAt, so a value of 1 means the list is
                            // now empty.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index++;
                    }
                    while (index < count);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ISDBTimerEvents_EventProvider(object eventSource)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer)eventSource;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
