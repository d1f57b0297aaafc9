/*
 * Lets managed code subscribe to the eleven UI events of a COM source object. The constructor
 * keeps the source's connection-point container. The first handler added looks up the connection
 * point through Init. Every add then creates its own sink helper, advises it and keeps it in one
 * list shared by all events. A remove finds the first helper holding an equal delegate for that
 * event, unadvises it, and releases the connection point when that was the last helper. All
 * accessors lock the instance, and Dispose tears down whatever is still attached.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace SongsDB
{
    internal sealed partial class ISDBUICommonEvents_EventProvider : ISDBUICommonEvents_Event, IDisposable
    {
        /// <summary>
        /// Every event on this provider goes through one connection point and one list of sink
        /// helpers. Each helper carries one handler and its cookie.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Null until the first add, and null again after the last remove or after Dispose. A
        /// non-null value means the source has already been asked for the connection point.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Holds the helpers of all eleven events together, in the order they were added. Its total
        /// Count, not a count per event, decides when the connection point is let go.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Called only from the add accessors, which already hold the instance lock, so Init takes
        /// no lock of its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            // new Guid(byte[]) needs exactly 16 bytes. Changing any of them would ask the source
            // for a different interface.
            Guid riid = new Guid(new byte[16]
              {
            141,
            5,
            215,
            122,
            65,
            38,
            220,
            77,
            132,
            54,
            190,
            170,
            129,
            162,
            147,
            254
              });
            // This asks the source object for the connection point of the event interface that
            // this fixed interface ID identifies. The result is stored as returned, without a null
            // check, and Advise then uses it directly.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out connectionPoint);
            // If FindConnectionPoint throws, both fields keep their old null values and the
            // calling add fails before advising, so the next add runs Init again.
            this.m_ConnectionPoint = connectionPoint;
            // A new list is created on every Init. Init only runs when the connection point is
            // null, and by then the previous list has already been nulled by the last remove.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// OnResize shows the add and remove pattern in full. The ten events below repeat it, each
        /// with its own delegate field on the helper.
        /// </summary>
        public event ISDBUICommonEvents_OnResizeEventHandler OnResize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // The instance itself is the lock. All add and remove accessors here share it, so
                // the list, the connection point and Init are never touched by two threads at
                // once.
                Monitor.Enter(this);
                try
                {
                    // The connection point is looked up on the first add, and again after the last
                    // remove has released it. Init also replaces the helper list, so the list and
                    // the connection point are always created and cleared together.
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    // Each handler gets its own sink object and its own Advise call. The source
                    // therefore holds one connection per handler rather than one shared sink.
                    ISDBUICommonEvents_SinkHelper sinkHelper = new ISDBUICommonEvents_SinkHelper();
                    int pdwCookie = 0;
                    // The source calls back into this sink for every event on the interface. Only
                    // the delegate set below is non-null, so the other callbacks on this helper do
                    // nothing.
                    this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                    // The cookie returned by Advise is the only handle Unadvise accepts later, so
                    // it must be stored on the helper that owns the connection.
                    sinkHelper.m_dwCookie = pdwCookie;
                    sinkHelper.m_OnResizeDelegate = value;
                    // The helper is added to the list only after Advise succeeds. If Advise
                    // throws, no helper with a missing cookie is left in the list.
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
                    // A null list means nothing was ever added, or the last handler was already
                    // removed. Removing a handler that was never added is then a silent no-op.
                    if (this.m_aEventSinkHelpers == null)
                        return;
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    // An empty list returns here, so the loop body always runs against at least
                    // one element.
                    if (index >= count)
                        return;
                    do
                    {
                        ISDBUICommonEvents_SinkHelper sinkHelper = (ISDBUICommonEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // Every helper holds exactly one delegate, so helpers that carry other
                        // events have a null field here and are skipped. Delegate equality picks
                        // the first helper whose handler matches. If the same handler was added
                        // twice, one remove detaches only one of the two.
                        if (sinkHelper.m_OnResizeDelegate != null && sinkHelper.m_OnResizeDelegate.Equals(value))
                        {
                            // The helper leaves the list before Unadvise is called. If Unadvise
                            // throws, the helper is already gone and cannot be matched again, and
                            // the lock is still released by the finally block.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // count was read before RemoveAt, so a value of 1 means the removed
                            // helper was the last one. The connection point is then released and
                            // both fields are nulled, and the next add calls Init again to
                            // reconnect from scratch.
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

        /// <summary>
        /// Click handlers share the connection point and helper list with every other event. Adding
        /// one while any other event already has a handler skips Init and only adds one more
        /// advised sink.
        /// </summary>
        public event ISDBUICommonEvents_OnClickEventHandler OnClick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    ISDBUICommonEvents_SinkHelper sinkHelper = new ISDBUICommonEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                    sinkHelper.m_dwCookie = pdwCookie;
                    // A null value is stored as it is. The sink is still advised and kept in the
                    // list, but a remove can never match it because the remove tests the field for
                    // null first.
                    sinkHelper.m_OnClickDelegate = value;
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
                    if (this.m_aEventSinkHelpers == null)
                        return;
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index >= count)
                        return;
                    do
                    {
                        ISDBUICommonEvents_SinkHelper sinkHelper = (ISDBUICommonEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // Example: the list holds [resize handler r, click handler c] and c is
                        // removed. count is 2. Index 0 has a null click field and is skipped.
                        // Index 1 matches and is removed and unadvised, and because count was 2
                        // the connection point stays open for r.
                        if (sinkHelper.m_OnClickDelegate != null && sinkHelper.m_OnClickDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // The test counts helpers of every event, so the connection point
                            // closes only when no handler of any event is left.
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

        /// <summary>
        /// Double-click handlers follow the same path. Each add makes one helper whose only
        /// non-null delegate is m_OnDblClickDelegate.
        /// </summary>
        public event ISDBUICommonEvents_OnDblClickEventHandler OnDblClick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    ISDBUICommonEvents_SinkHelper sinkHelper = new ISDBUICommonEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                    sinkHelper.m_dwCookie = pdwCookie;
                    // A combined delegate added in one call is stored whole in one helper. Only an
                    // equal combined delegate removes it, and removing one of its parts alone
                    // finds no match.
                    sinkHelper.m_OnDblClickDelegate = value;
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
                    if (this.m_aEventSinkHelpers == null)
                        return;
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index >= count)
                        return;
                    do
                    {
                        ISDBUICommonEvents_SinkHelper sinkHelper = (ISDBUICommonEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // Delegate.Equals compares target and method, not the reference. A new
                        // delegate made from the same method on the same object therefore detaches
                        // the handler that was added earlier.
                        if (sinkHelper.m_OnDblClickDelegate != null && sinkHelper.m_OnDblClickDelegate.Equals(value))
                        {
                            // Removing from the middle shifts later helpers down one place, but
                            // the loop breaks right after, so the shift never skips an element.
                            // Example: [a, b, c] with b removed leaves [a, c] and stops at index
                            // 1.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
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

        /// <summary>
        /// Enter handlers show how a failed first add leaves state behind, as the add accessor
        /// below traces.
        /// </summary>
        public event ISDBUICommonEvents_OnEnterEventHandler OnEnter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    ISDBUICommonEvents_SinkHelper sinkHelper = new ISDBUICommonEvents_SinkHelper();
                    int pdwCookie = 0;
                    // If Advise throws on the first add, Init has already stored the connection
                    // point and an empty list. Both remain, and the next add reuses them without
                    // calling Init.
                    this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                    sinkHelper.m_dwCookie = pdwCookie;
                    sinkHelper.m_OnEnterDelegate = value;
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
                    if (this.m_aEventSinkHelpers == null)
                        return;
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    // After such a failed first add the list is empty but not null, so it is this
                    // return, not the null check, that stops the remove.
                    if (index >= count)
                        return;
                    do
                    {
                        ISDBUICommonEvents_SinkHelper sinkHelper = (ISDBUICommonEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // A handler that was never added matches nothing. The loop runs to count
                        // and exits with the list and the connection point unchanged, and nothing
                        // is thrown.
                        if (sinkHelper.m_OnEnterDelegate != null && sinkHelper.m_OnEnterDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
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

        /// <summary>
        /// Exit handlers behave like the others. The add accessor below shows what adding the same
        /// handler twice produces.
        /// </summary>
        public event ISDBUICommonEvents_OnExitEventHandler OnExit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    ISDBUICommonEvents_SinkHelper sinkHelper = new ISDBUICommonEvents_SinkHelper();
                    int pdwCookie = 0;
                    // Advise is called again even for a handler that is already present. Adding
                    // the same exit handler twice therefore gives two helpers with two separate
                    // cookies.
                    this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                    sinkHelper.m_dwCookie = pdwCookie;
                    sinkHelper.m_OnExitDelegate = value;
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
                    if (this.m_aEventSinkHelpers == null)
                        return;
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index >= count)
                        return;
                    do
                    {
                        ISDBUICommonEvents_SinkHelper sinkHelper = (ISDBUICommonEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (sinkHelper.m_OnExitDelegate != null && sinkHelper.m_OnExitDelegate.Equals(value))
                        {
                            // Example: after h is added twice the list is [h1, h2]. A single
                            // remove takes h1 at index 0 with count 2, so h2 stays advised and the
                            // connection point stays open.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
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

        /// <summary>
        /// Mouse-down handlers use the same scheme. The accessors below show where the cookie comes
        /// from and what a failed Unadvise leaves behind.
        /// </summary>
        public event ISDBUICommonEvents_OnMouseDownEventHandler OnMouseDown
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    ISDBUICommonEvents_SinkHelper sinkHelper = new ISDBUICommonEvents_SinkHelper();
                    int pdwCookie = 0;
                    // The cookie comes back only through this out parameter. On success the
                    // starting 0 is replaced, and when Advise throws the 0 is never stored.
                    this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                    sinkHelper.m_dwCookie = pdwCookie;
                    sinkHelper.m_OnMouseDownDelegate = value;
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
                    if (this.m_aEventSinkHelpers == null)
                        return;
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index >= count)
                        return;
                    do
                    {
                        ISDBUICommonEvents_SinkHelper sinkHelper = (ISDBUICommonEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (sinkHelper.m_OnMouseDownDelegate != null && sinkHelper.m_OnMouseDownDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // If Unadvise throws, the helper is already out of the list but the
                            // release below is skipped. When it was the last helper, an empty list
                            // and the open connection point remain, and the next add reuses them.
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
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

        /// <summary>
        /// Mouse-move handlers, attached and detached like the others through the shared list.
        /// </summary>
        public event ISDBUICommonEvents_OnMouseMoveEventHandler OnMouseMove
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                Monitor.Enter(this);
                try
                {
                    // Init replaces the helper list without checking it. This loses nothing
                    // because a null connection point here always comes with a null or empty list.
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    ISDBUICommonEvents_SinkHelper sinkHelper = new ISDBUICommonEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                    sinkHelper.m_dwCookie = pdwCookie;
                    sinkHelper.m_OnMouseMoveDelegate = value;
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
                    if (this.m_aEventSinkHelpers == null)
                        return;
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index >= count)
                        return;
                    do
                    {
                        ISDBUICommonEvents_SinkHelper sinkHelper = (ISDBUICommonEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // A helper only matches through this event's own field. A handler attached
                        // to another event is never detached by this remove, even when it calls
                        // the same method.
                        if (sinkHelper.m_OnMouseMoveDelegate != null && sinkHelper.m_OnMouseMoveDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Example: with [move m, key k], removing m sees count 2 and only
                            // unadvises m's cookie. Removing k later sees count 1 and releases the
                            // connection point.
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

        /// <summary>
        /// Mouse-up handlers follow the same lock, advise and list steps as the events above.
        /// </summary>
        public event ISDBUICommonEvents_OnMouseUpEventHandler OnMouseUp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Because the lock is the instance itself, any other code that locks this provider
                // object also blocks these accessors and the shared teardown until it lets go.
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    ISDBUICommonEvents_SinkHelper sinkHelper = new ISDBUICommonEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                    sinkHelper.m_dwCookie = pdwCookie;
                    sinkHelper.m_OnMouseUpDelegate = value;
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
                    if (this.m_aEventSinkHelpers == null)
                        return;
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index >= count)
                        return;
                    do
                    {
                        ISDBUICommonEvents_SinkHelper sinkHelper = (ISDBUICommonEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // Only the first matching helper is touched. The loop never scans past it,
                        // even if later helpers hold equal delegates.
                        if (sinkHelper.m_OnMouseUpDelegate != null && sinkHelper.m_OnMouseUpDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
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

        /// <summary>
        /// Key-down handlers follow the same pattern, each through its own helper and cookie.
        /// </summary>
        public event ISDBUICommonEvents_OnKeyDownEventHandler OnKeyDown
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    ISDBUICommonEvents_SinkHelper sinkHelper = new ISDBUICommonEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                    sinkHelper.m_dwCookie = pdwCookie;
                    sinkHelper.m_OnKeyDownDelegate = value;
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
                    if (this.m_aEventSinkHelpers == null)
                        return;
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index >= count)
                        return;
                    do
                    {
                        // The cast cannot fail for entries put there by the add accessors, which
                        // are the only code that adds to this private list.
                        ISDBUICommonEvents_SinkHelper sinkHelper = (ISDBUICommonEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (sinkHelper.m_OnKeyDownDelegate != null && sinkHelper.m_OnKeyDownDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // The cookie passed here is the one stored on this helper when it was
                            // added, so only this handler's connection is ended and the other
                            // helpers stay advised.
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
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

        /// <summary>
        /// Key-up handlers follow the same pattern. The remove below shows how they behave after
        /// Dispose.
        /// </summary>
        public event ISDBUICommonEvents_OnKeyUpEventHandler OnKeyUp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    ISDBUICommonEvents_SinkHelper sinkHelper = new ISDBUICommonEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                    sinkHelper.m_dwCookie = pdwCookie;
                    sinkHelper.m_OnKeyUpDelegate = value;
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
                    // After Dispose this field is null, so removing a handler from a disposed
                    // provider returns here without calling into the source.
                    if (this.m_aEventSinkHelpers == null)
                        return;
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index >= count)
                        return;
                    do
                    {
                        ISDBUICommonEvents_SinkHelper sinkHelper = (ISDBUICommonEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (sinkHelper.m_OnKeyUpDelegate != null && sinkHelper.m_OnKeyUpDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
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

        /// <summary>
        /// Key-press handlers, the last of the eleven events, follow the same pattern.
        /// </summary>
        public event ISDBUICommonEvents_OnKeyPressEventHandler OnKeyPress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    ISDBUICommonEvents_SinkHelper sinkHelper = new ISDBUICommonEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                    sinkHelper.m_dwCookie = pdwCookie;
                    sinkHelper.m_OnKeyPressDelegate = value;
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
                    if (this.m_aEventSinkHelpers == null)
                        return;
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index >= count)
                        return;
                    do
                    {
                        ISDBUICommonEvents_SinkHelper sinkHelper = (ISDBUICommonEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // Example: the list holds [click c, key-press p, key-press p] and p is
                        // removed. count is 3. Index 0 has a null key-press field and is skipped.
                        // Index 1 matches and is removed and unadvised. The connection stays open,
                        // leaving [c, p].
                        if (sinkHelper.m_OnKeyPressDelegate != null && sinkHelper.m_OnKeyPressDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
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

        /// <summary>
        /// The container reference is the only state set here. It is kept for the provider's whole
        /// life and asked again by Init after every release of the connection point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ISDBUICommonEvents_EventProvider(object eventSource)
        {
            // The cast throws InvalidCastException when the source does not support connection
            // points. No connection is made here; that waits for the first handler to be added.
            this.m_ConnectionPointContainer = (IConnectionPointContainer)eventSource;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Dispose runs the finalization logic directly and then suppresses the finalizer, so
            // that logic runs once here rather than again during garbage collection.
            this.Finalize();
            // SuppressFinalize only takes this object off the finalization queue. A second Dispose
            // runs the teardown again, finds both fields null and does nothing.
            GC.SuppressFinalize(this);
        }
    }
}
