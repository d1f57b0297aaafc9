/*
 * Lets .NET code attach handlers to a COM object's tree-node events through the COM
 * connection-point protocol. The constructor only keeps the object as a connection point
 * container; the first add_ call runs Init, which looks up one connection point and creates the
 * list of sink helpers. Each add_ call advises a new sink helper that holds just that handler,
 * then records it in the list. Each remove_ call finds the first helper whose matching delegate
 * field equals the handler, unadvises it, and releases the connection point once the last helper
 * is gone. Every add_ and remove_ method shares these three fields and locks on the provider
 * instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
/// <summary>
/// Представляет класс для регистрации события ISDBTreeNodeEvents
/// </summary>
#pragma warning disable 1591
namespace SongsDB
{
    internal sealed partial class ISDBTreeNodeEvents_EventProvider :
        ISDBTreeNodeEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set only by the constructor; Init asks it for the connection point each time
        /// m_ConnectionPoint is null.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful add_ call, in subscription order, shared by all
        /// events; it is null before the first add_ and again after the last remove_, so every
        /// remove_ checks it for null.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first add_ and after the last helper is removed; add_ methods test this
        /// field, not the list, to decide whether Init must run.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called under the lock from an add_ method whenever m_ConnectionPoint is null, so it runs
        /// again after a full unsubscribe and fetches a new connection point.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Init()
        {
            IConnectionPoint pCP = null;
            // Interface ID passed to FindConnectionPoint, built from its 16 raw bytes with the
            // Guid(byte[]) constructor.
            Guid g = new Guid(new byte[] { 123, 131, 20, 65, 140, 27, 233, 67, 145, 133, 163, 188, 123, 164, 7, 66 });
            // If the container does not support this interface, the call throws and both fields
            // keep their old values; the exception reaches the add_ caller after the finally block
            // releases the lock.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = pCP;
            // A fresh, empty list is created each time, so a re-subscription after the last
            // remove_ starts with no helpers.
            m_aEventSinkHelpers = new ArrayList();
        }
        #region ISDBTreeNodeEvents_Event Members

        /// <summary>
        /// Subscribes one OnFillChildren handler; each call makes its own sink helper and its own
        /// Advise, so adding the same handler twice gives two helpers and two COM subscriptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void add_OnFillChildren(ISDBTreeNodeEvents_OnFillChildrenEventHandler A_1)
        {
            // Locks on the provider instance so that no concurrent add_ or remove_ of any event
            // changes Init, the list or the connection point.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Lazy setup: the first add_ of any event, or the first after all helpers were
                // removed, finds the connection point.
                if (m_ConnectionPoint == null)
                    Init();

                ISDBTreeNodeEvents_SinkHelper sinkHelper = new ISDBTreeNodeEvents_SinkHelper();
                // Advise writes the returned cookie straight into the helper's m_dwCookie, which
                // remove_ later passes to Unadvise; if Advise throws, the helper never reaches the
                // list.
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                m_aEventSinkHelpers.Add(sinkHelper);
                // This method assigns only the OnFillChildren delegate field, and
                // remove_OnFillChildren matches helpers by that field alone.
                sinkHelper.m_OnFillChildrenDelegate = A_1;
            }
            finally
            {
                // Released in finally so an exception from Init or Advise does not leave the
                // provider locked.
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one registration: it scans helpers from index 0, removes and unadvises the
        /// first whose OnFillChildren delegate equals A_1, and stops. A handler added twice needs
        /// two calls; an unmatched or null A_1 changes nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void remove_OnFillChildren(ISDBTreeNodeEvents_OnFillChildrenEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Null before any add_ and after the last helper was removed; removing is then a
                // no-op.
                if (m_aEventSinkHelpers != null)
                {
                    // Count is read once before the loop, which is enough because the loop stops
                    // right after its single RemoveAt.
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    // The guard keeps the do-while from reading index 0 of an empty list.
                    if (0 < count)
                        do
                        {
                            ISDBTreeNodeEvents_SinkHelper sinkHelper = (ISDBTreeNodeEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Delegate.Equals compares target and method, or the whole invocation
                            // list for multicast delegates, so a newly built delegate for the same
                            // method and instance still matches; the null test skips helpers with
                            // this field unset.
                            if (sinkHelper.m_OnFillChildrenDelegate != null && sinkHelper.m_OnFillChildrenDelegate.Equals(A_1))
                            {
                                // Removed from the list before Unadvise, so if Unadvise throws the
                                // helper is already gone from the list and the connection point is
                                // kept.
                                m_aEventSinkHelpers.RemoveAt(i);
                                // The cookie stored in this helper by Advise identifies which
                                // subscription to cancel.
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // count is the size before RemoveAt, so count <= 1 means this was
                                // the last helper of any event. Example: with 3 helpers count is 3
                                // and the connection point stays; with 1 the list is now empty and
                                // both fields are cleared.
                                if (count <= 1)
                                {
                                    // Drops the wrapper's reference to the connection point; the
                                    // next add_ gets a new one from Init.
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    // Clearing the list as well returns both fields to their state
                                    // before Init, which the null checks in add_ and remove_ rely
                                    // on.
                                    m_aEventSinkHelpers = null;
                                }
                                // Only the first match is removed per call.
                                break;
                            }
                            i++;
                        } while (i < count);
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an OnFillTracks handler; its helper joins the same list as helpers for every
        /// other event and so also keeps the shared connection point alive.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void add_OnFillTracks(ISDBTreeNodeEvents_OnFillTracksEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Init runs inside the lock, so two threads adding their first handlers at once
                // still share one connection point and one list.
                if (m_ConnectionPoint == null)
                    Init();

                ISDBTreeNodeEvents_SinkHelper sinkHelper = new ISDBTreeNodeEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                m_aEventSinkHelpers.Add(sinkHelper);
                sinkHelper.m_OnFillTracksDelegate = A_1;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches only on m_OnFillTracksDelegate, so a helper created by another add_ method is
        /// not removed here even when it holds an equal delegate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void remove_OnFillTracks(ISDBTreeNodeEvents_OnFillTracksEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                        do
                        {
                            ISDBTreeNodeEvents_SinkHelper sinkHelper = (ISDBTreeNodeEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (sinkHelper.m_OnFillTracksDelegate != null && sinkHelper.m_OnFillTracksDelegate.Equals(A_1))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Example: one OnFillTracks helper and one OnFillChildren helper;
                                // removing the OnFillTracks handler sees count 2, so the
                                // connection point stays for the other helper.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            i++;
                        } while (i < count);
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an OnShowMenuItem handler; a null A_1 still creates and advises a helper, and
        /// the non-null test in remove_OnShowMenuItem means that helper is not matched later.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void add_OnShowMenuItem(ISDBTreeNodeEvents_OnShowMenuItemEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();

                ISDBTreeNodeEvents_SinkHelper sinkHelper = new ISDBTreeNodeEvents_SinkHelper();
                // The out argument writes the cookie directly into the helper's public field.
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                m_aEventSinkHelpers.Add(sinkHelper);
                sinkHelper.m_OnShowMenuItemDelegate = A_1;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the earliest-added helper whose OnShowMenuItem delegate equals A_1, leaving
        /// later duplicates subscribed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void remove_OnShowMenuItem(ISDBTreeNodeEvents_OnShowMenuItemEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                        do
                        {
                            ISDBTreeNodeEvents_SinkHelper sinkHelper = (ISDBTreeNodeEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Equals rather than reference identity lets a caller unsubscribe with
                            // a separately created delegate for the same method and target.
                            if (sinkHelper.m_OnShowMenuItemDelegate != null && sinkHelper.m_OnShowMenuItemDelegate.Equals(A_1))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            i++;
                        } while (i < count);
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an OnExecMenuItem handler with the same one-helper-per-call steps.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void add_OnExecMenuItem(ISDBTreeNodeEvents_OnExecMenuItemEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();

                ISDBTreeNodeEvents_SinkHelper sinkHelper = new ISDBTreeNodeEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                // The helper is listed only after Advise succeeded, so every listed helper has a
                // cookie that Unadvise can use.
                m_aEventSinkHelpers.Add(sinkHelper);
                sinkHelper.m_OnExecMenuItemDelegate = A_1;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void remove_OnExecMenuItem(ISDBTreeNodeEvents_OnExecMenuItemEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    // The list can exist yet be empty, for example when Init succeeded but the
                    // first Advise threw; the loop is then skipped.
                    if (0 < count)
                        do
                        {
                            ISDBTreeNodeEvents_SinkHelper sinkHelper = (ISDBTreeNodeEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (sinkHelper.m_OnExecMenuItemDelegate != null && sinkHelper.m_OnExecMenuItemDelegate.Equals(A_1))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // After this, m_ConnectionPoint is null, so the next add_ of
                                    // any event calls Init again.
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            i++;
                        } while (i < count);
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an OnShowTrackMenuItem handler; the lock is Monitor.Enter on the instance
        /// itself, so other code locking the same provider object also blocks this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void add_OnShowTrackMenuItem(ISDBTreeNodeEvents_OnShowTrackMenuItemEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();

                ISDBTreeNodeEvents_SinkHelper sinkHelper = new ISDBTreeNodeEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                m_aEventSinkHelpers.Add(sinkHelper);
                sinkHelper.m_OnShowTrackMenuItemDelegate = A_1;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void remove_OnShowTrackMenuItem(ISDBTreeNodeEvents_OnShowTrackMenuItemEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                        do
                        {
                            ISDBTreeNodeEvents_SinkHelper sinkHelper = (ISDBTreeNodeEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Only the OnShowTrackMenuItem field is tested, and scanning from
                            // index 0 makes the earliest-added matching helper the one removed.
                            if (sinkHelper.m_OnShowTrackMenuItemDelegate != null && sinkHelper.m_OnShowTrackMenuItemDelegate.Equals(A_1))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // When count is 2 or more, helpers for other events remain advised
                                // on the same connection point.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            i++;
                        } while (i < count);
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an OnExecTrackMenuItem handler; if Advise fails here, helpers of other events
        /// already in the list stay advised and unaffected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void add_OnExecTrackMenuItem(ISDBTreeNodeEvents_OnExecTrackMenuItemEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();

                ISDBTreeNodeEvents_SinkHelper sinkHelper = new ISDBTreeNodeEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                m_aEventSinkHelpers.Add(sinkHelper);
                sinkHelper.m_OnExecTrackMenuItemDelegate = A_1;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void remove_OnExecTrackMenuItem(ISDBTreeNodeEvents_OnExecTrackMenuItemEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                        do
                        {
                            ISDBTreeNodeEvents_SinkHelper sinkHelper = (ISDBTreeNodeEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (sinkHelper.m_OnExecTrackMenuItemDelegate != null && sinkHelper.m_OnExecTrackMenuItemDelegate.Equals(A_1))
                            {
                                // RemoveAt shifts later helpers down by one; breaking right
                                // afterwards means the stale count and index are not used again.
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            i++;
                        } while (i < count);
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an OnGetFreeSpace handler using the shared connection point and helper list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void add_OnGetFreeSpace(ISDBTreeNodeEvents_OnGetFreeSpaceEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();

                ISDBTreeNodeEvents_SinkHelper sinkHelper = new ISDBTreeNodeEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                m_aEventSinkHelpers.Add(sinkHelper);
                // The handler is stored after the helper is advised and listed, all within the
                // same lock.
                sinkHelper.m_OnGetFreeSpaceDelegate = A_1;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void remove_OnGetFreeSpace(ISDBTreeNodeEvents_OnGetFreeSpaceEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                        do
                        {
                            ISDBTreeNodeEvents_SinkHelper sinkHelper = (ISDBTreeNodeEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (sinkHelper.m_OnGetFreeSpaceDelegate != null && sinkHelper.m_OnGetFreeSpaceDelegate.Equals(A_1))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Example: helpers added for OnGetFreeSpace and then
                                // OnCanEditNode; removing the OnGetFreeSpace handler finds it at
                                // index 0 with count 2, removes it and keeps the connection point
                                // for the remaining helper.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            i++;
                        } while (i < count);
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an OnCanEditNode handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void add_OnCanEditNode(ISDBTreeNodeEvents_OnCanEditNodeEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Once m_ConnectionPoint is set, the list is expected to exist too, because Init
                // creates it in the same call.
                if (m_ConnectionPoint == null)
                    Init();

                ISDBTreeNodeEvents_SinkHelper sinkHelper = new ISDBTreeNodeEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                m_aEventSinkHelpers.Add(sinkHelper);
                sinkHelper.m_OnCanEditNodeDelegate = A_1;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void remove_OnCanEditNode(ISDBTreeNodeEvents_OnCanEditNodeEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                        do
                        {
                            ISDBTreeNodeEvents_SinkHelper sinkHelper = (ISDBTreeNodeEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (sinkHelper.m_OnCanEditNodeDelegate != null && sinkHelper.m_OnCanEditNodeDelegate.Equals(A_1))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // Release happens while the lock is still held, so no add_ can
                                    // reach the connection point between its release and the
                                    // nulling below.
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            i++;
                        } while (i < count);
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an OnNodeEdited handler; each call adds exactly one entry to the shared list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void add_OnNodeEdited(ISDBTreeNodeEvents_OnNodeEditedEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();

                ISDBTreeNodeEvents_SinkHelper sinkHelper = new ISDBTreeNodeEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                m_aEventSinkHelpers.Add(sinkHelper);
                sinkHelper.m_OnNodeEditedDelegate = A_1;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void remove_OnNodeEdited(ISDBTreeNodeEvents_OnNodeEditedEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                        do
                        {
                            ISDBTreeNodeEvents_SinkHelper sinkHelper = (ISDBTreeNodeEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // The short-circuiting null test means Equals is only called on
                            // helpers that hold an OnNodeEdited delegate.
                            if (sinkHelper.m_OnNodeEditedDelegate != null && sinkHelper.m_OnNodeEditedDelegate.Equals(A_1))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Example: a single OnNodeEdited helper gives count 1, so after
                                // its removal the connection point is released and the list set to
                                // null.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            i++;
                        } while (i < count);
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an OnNodeEditText handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void add_OnNodeEditText(ISDBTreeNodeEvents_OnNodeEditTextEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();

                ISDBTreeNodeEvents_SinkHelper sinkHelper = new ISDBTreeNodeEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                m_aEventSinkHelpers.Add(sinkHelper);
                sinkHelper.m_OnNodeEditTextDelegate = A_1;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// With the list null, as before any subscription, this call returns without touching the
        /// connection point.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void remove_OnNodeEditText(ISDBTreeNodeEvents_OnNodeEditTextEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                        do
                        {
                            ISDBTreeNodeEvents_SinkHelper sinkHelper = (ISDBTreeNodeEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // A helper is matched by this event's delegate field, never by its
                            // position or cookie.
                            if (sinkHelper.m_OnNodeEditTextDelegate != null && sinkHelper.m_OnNodeEditTextDelegate.Equals(A_1))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            i++;
                        } while (i < count);
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an OnNodeDragDrop handler, calling Init first when no connection point is
        /// held.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void add_OnNodeDragDrop(ISDBTreeNodeEvents_OnNodeDragDropEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();

                ISDBTreeNodeEvents_SinkHelper sinkHelper = new ISDBTreeNodeEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                m_aEventSinkHelpers.Add(sinkHelper);
                sinkHelper.m_OnNodeDragDropDelegate = A_1;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void remove_OnNodeDragDrop(ISDBTreeNodeEvents_OnNodeDragDropEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                        do
                        {
                            ISDBTreeNodeEvents_SinkHelper sinkHelper = (ISDBTreeNodeEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Unmatched handlers fall through the whole scan and leave the list
                            // and connection point unchanged.
                            if (sinkHelper.m_OnNodeDragDropDelegate != null && sinkHelper.m_OnNodeDragDropDelegate.Equals(A_1))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            i++;
                        } while (i < count);
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an OnNodeFocused handler; like every add_ method, it advises a separate sink
        /// helper instead of combining delegates on one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void add_OnNodeFocused(ISDBTreeNodeEvents_OnNodeFocusedEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();

                ISDBTreeNodeEvents_SinkHelper sinkHelper = new ISDBTreeNodeEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                m_aEventSinkHelpers.Add(sinkHelper);
                sinkHelper.m_OnNodeFocusedDelegate = A_1;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void remove_OnNodeFocused(ISDBTreeNodeEvents_OnNodeFocusedEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                        do
                        {
                            ISDBTreeNodeEvents_SinkHelper sinkHelper = (ISDBTreeNodeEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Duplicate registrations of the same handler are removed one per
                            // call, earliest first.
                            if (sinkHelper.m_OnNodeFocusedDelegate != null && sinkHelper.m_OnNodeFocusedDelegate.Equals(A_1))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            i++;
                        } while (i < count);
                }
            }
            finally
            {
                // Released in finally so an exception from Unadvise or ReleaseComObject does not
                // leave the provider locked.
                System.Threading.Monitor.Exit(this);
            }
        }
        #endregion

        /// <summary>
        /// Stores the COM object as a connection point container without querying any connection
        /// point yet; the cast throws InvalidCastException if the object does not implement
        /// IConnectionPointContainer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ISDBTreeNodeEvents_EventProvider(Object A_1)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer)A_1;
        }

        /// <summary>
        /// Calls Finalize directly, then GC.SuppressFinalize keeps the garbage collector from
        /// calling the finalizer again for this object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
