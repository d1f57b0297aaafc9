/*
 * Connects .NET event subscriptions to the COM connection point of the object passed to the
 * constructor, opening one advise connection per subscribed delegate. The constructor only stores
 * that object as an IConnectionPointContainer. The first add accessor calls Init, which looks up
 * the connection point by a fixed interface identifier and creates the list of sink helpers. Each
 * add accessor makes a new sink helper, calls Advise with it, and records the returned cookie and
 * the delegate in the helper's field for that event before appending the helper to the list. Each
 * remove accessor finds the first helper whose field for that event equals the delegate and
 * unadvises it by cookie; when that helper was the only one left, it releases the connection point
 * and clears both fields, so the next add starts over with Init. All accessors lock on the
 * instance, so the list and the connection point change under one lock.
 */
namespace SongsDB {
	/// <summary>
	///    Adapter for handling events from the coclass SDBApplication .
	/// </summary>
	internal sealed partial class ISDBApplicationEvents_EventProvider : ISDBApplicationEvents_Event, System.IDisposable {
		/// <summary>
		///    Needed for access to IConnectionPoint from the interop dll.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		///    a lookup list of live connectionpoint event objects.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		///    The established connection between client and server.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		///    Standard initialization code for anyone implementing IConnectionPointContainer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Init() {
			// pCPT receives the connection point as an out argument. If FindConnectionPoint
			// throws, m_ConnectionPoint is never assigned and stays null, so the next add accessor
			// calls Init again.
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pCPT = null;
			// The 16 bytes form the identifier of the outgoing interface whose connection point is
			// requested. The Guid(byte[]) constructor needs exactly 16 bytes.
			System.Guid g = new System.Guid(new byte[] { 0x5b, 0x89, 0xf1, 0xab, 0x32, 0x10, 0xe1, 0x45, 0xa1, 0x19, 0x89, 0x26, 0x83, 0x1f, 0x71, 0x67 });
			// The identifier is passed by ref because the interop signature demands it. Init
			// relies on the constructor having stored a non-null container, because nothing here
			// checks it.
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCPT);
			// Assigned only after the lookup returns. The add accessors treat null here as meaning
			// that Init has not run yet or that the last subscription was removed.
			m_ConnectionPoint = pCPT;
			// Each run of Init makes a fresh list. The remove accessors null the list together
			// with m_ConnectionPoint, so the two fields are set and cleared together.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		///    Implementation of event subscriber interface to get events from the COM server.
		///    The code gets the subscribing client and assigns it to event call back interface.
		/// </summary>
		/// <summary>
		///    add definition for Event interface 'OnTrackProperties'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnTrackProperties(SongsDB.ISDBApplicationEvents_OnTrackPropertiesEventHandler A_1) {
			// Locks the instance so that concurrent add and remove calls, for any event of this
			// provider, touch the list and the connection point one at a time. Every accessor here
			// enters this same lock.
			System.Threading.Monitor.Enter(this);
			try {
				// Null means either that no subscription was ever made or that the last one was
				// removed and the connection point released. In both cases Init looks the
				// connection point up again from the container kept since construction.
				if (m_ConnectionPoint == null) {
					Init();
				}
				// Each subscription gets its own new helper, even when the same delegate is added
				// twice. Each helper therefore gets its own advise connection and cookie.
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				// The initial 0 is overwritten through the out argument when Advise returns.
				int cookie = 0;
				// Advise hands the helper to the COM server as an event sink and returns a cookie
				// that identifies this connection. If Advise throws, the helper is never recorded,
				// and the finally block still releases the lock.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				// The cookie has to stay with the helper because the remove accessor passes it to
				// Unadvise to end this exact connection.
				tmpEventSinkHelper.m_dwCookie = cookie;
				// Only this one delegate field is set. The helper's other event fields stay null,
				// which is how remove accessors for other events pass over this helper.
				tmpEventSinkHelper.m_OnTrackPropertiesDelegate = A_1;
				// Appended only after Advise has returned, so every helper in the list carries the
				// cookie of its connection.
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				// Runs even when Init, Advise or the list call throws, so a failure never leaves
				// the instance locked.
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnTrackProperties'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnTrackProperties(SongsDB.ISDBApplicationEvents_OnTrackPropertiesEventHandler A_1) {
			// Takes the same instance lock as the add accessors, so a removal cannot interleave
			// with an addition on the list or the connection point.
			System.Threading.Monitor.Enter(this);
			try {
				// The list is null before the first add and after the last remove. A removal in
				// either state does nothing and throws nothing.
				if (null != m_aEventSinkHelpers) {
					// count is read once. It stays correct because the loop breaks immediately
					// after its only RemoveAt.
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					// Keeps an empty list from running the loop body. With this guard the do-while
					// visits indices 0 through count-1, just like a for loop.
					if (i < count) {
						do {
							// Elements are added only by the add accessors, and they add sink
							// helpers only, so the cast holds.
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// Helpers created for other events have this field null and are
							// skipped. Delegate Equals compares target and method, so a delegate
							// built again from the same method on the same object still matches.
							if ( null != tmpEventSinkHelper.m_OnTrackPropertiesDelegate && tmpEventSinkHelper.m_OnTrackPropertiesDelegate.Equals(A_1) ) {
								// Only the first match is removed. A delegate added twice
								// therefore needs two remove calls, one for each advise
								// connection.
								m_aEventSinkHelpers.RemoveAt(i);
								// Ends the connection that Advise opened for this helper, using
								// the cookie saved when it was added.
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// count is the size before RemoveAt, so count <= 1 means the list
								// is now empty. For example, with three subscriptions count is 3
								// and the connection point is kept; when the last one goes, count
								// is 1 and the teardown runs.
								if (count <= 1) {
									// Releases this wrapper's reference to the connection point
									// now, instead of leaving it to garbage collection.
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									// With the connection point null, the next add accessor runs
									// Init again.
									m_ConnectionPoint = null;
									// The list is dropped along with the connection point, so Init
									// starts the next subscription with an empty list.
									m_aEventSinkHelpers = null;
								}
								// Stops after the first match. Because count was taken before the
								// removal, carrying on would index past the end of the shortened
								// list.
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				// Releases the lock even when Unadvise or ReleaseComObject throws.
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnShutdown'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnShutdown(SongsDB.ISDBApplicationEvents_OnShutdownEventHandler A_1) {
			// As with every accessor, the lock serializes this call against additions and removals
			// for all the other events.
			System.Threading.Monitor.Enter(this);
			try {
				// Whichever event is subscribed first runs Init; later subscriptions to any event
				// reuse that one connection point.
				if (m_ConnectionPoint == null) {
					Init();
				}
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// Each subscription opens a separate connection. Subscribing to OnShutdown and to
				// OnPlay therefore uses two helpers and two cookies on the same connection point.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				// The helper carries only the OnShutdown delegate, and remove_OnShutdown matches
				// on this field alone.
				tmpEventSinkHelper.m_OnShutdownDelegate = A_1;
				// The list mixes helpers for all events; the delegate field that is non-null tells
				// them apart.
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnShutdown'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnShutdown(SongsDB.ISDBApplicationEvents_OnShutdownEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// Removing an OnShutdown handler before any subscription exists finds a null list
				// and returns at once.
				if (null != m_aEventSinkHelpers) {
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// Only helpers whose OnShutdown field equals the argument match. A
							// delegate that was never added leaves both the list and the
							// connection point untouched.
							if ( null != tmpEventSinkHelper.m_OnShutdownDelegate && tmpEventSinkHelper.m_OnShutdownDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								// The cookie identifies this one connection, so the other
								// subscriptions still advised on the same connection point keep
								// receiving calls.
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// Teardown depends on the whole list, not on this event. With one
								// OnShutdown and one OnPlay subscription, count is 2 here, so the
								// connection point stays for OnPlay.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								// Leaving the loop right after the removal keeps the stale count
								// from being used again.
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnPlay'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnPlay(SongsDB.ISDBApplicationEvents_OnPlayEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// After every subscription has been removed, this check is true again, and Init
				// fetches a new connection point from the stored container.
				if (m_ConnectionPoint == null) {
					Init();
				}
				// The helper is created before Advise so the server has an object to hold. Its
				// cookie and delegate are set only after Advise returns.
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// The server returns a cookie for this connection; the accessor stores it in the
				// helper instead of returning it to the caller.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				tmpEventSinkHelper.m_OnPlayDelegate = A_1;
				// Adding the same delegate twice appends two helpers. Two adds of one handler give
				// a list of 2, and a single remove then leaves one connection still advised.
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnPlay'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnPlay(SongsDB.ISDBApplicationEvents_OnPlayEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// A null list means that no helper exists for any event, so there is nothing to
				// unadvise.
				if (null != m_aEventSinkHelpers) {
					// For example, with the list [OnPause helper, OnPlay helper], count is 2.
					// Index 0 is skipped because its OnPlay field is null, and index 1 matches and
					// is removed.
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// The null check comes first so that Equals is called only on a stored
							// delegate.
							if ( null != tmpEventSinkHelper.m_OnPlayDelegate && tmpEventSinkHelper.m_OnPlayDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// In that example count was 2, so the remaining OnPause helper
								// keeps the connection point alive.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnPause'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnPause(SongsDB.ISDBApplicationEvents_OnPauseEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// Init runs at most once while any subscription is active, because only the last
				// removal sets the connection point back to null.
				if (m_ConnectionPoint == null) {
					Init();
				}
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// If Advise fails here, m_ConnectionPoint and the list have already been set by
				// Init and stay in place for later calls.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				// This is the OnPause field, so the helper is found only by remove_OnPause.
				tmpEventSinkHelper.m_OnPauseDelegate = A_1;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnPause'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnPause(SongsDB.ISDBApplicationEvents_OnPauseEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// Before the first add or after the last remove, this returns without touching
				// m_ConnectionPoint, which is null at those times.
				if (null != m_aEventSinkHelpers) {
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// Equality needs the same target and method, so a handler bound to a
							// different object instance does not match, even when its method is
							// the same.
							if ( null != tmpEventSinkHelper.m_OnPauseDelegate && tmpEventSinkHelper.m_OnPauseDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// For example, when one OnPause subscription is alone in the list,
								// count is 1; after its removal the connection point is released
								// and the list is discarded.
								if (count <= 1) {
									// Nulling the field right after the release keeps any later
									// accessor from using the released wrapper.
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnStop'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnStop(SongsDB.ISDBApplicationEvents_OnStopEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// For example: add OnStop, remove it (teardown), then add OnStop again. The second
				// add finds null here and runs Init, which creates a new list and connection
				// point.
				if (m_ConnectionPoint == null) {
					Init();
				}
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// Each Advise result is kept only inside its helper, so the list is the only
				// record of which connections are open.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				// The delegate is stored after the cookie, but both are set before the helper
				// joins the list.
				tmpEventSinkHelper.m_OnStopDelegate = A_1;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnStop'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnStop(SongsDB.ISDBApplicationEvents_OnStopEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				if (null != m_aEventSinkHelpers) {
					// The loop bound comes from the list size at entry. The lock keeps other
					// accessors from changing it during the scan.
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// Helpers added for OnPlay, OnPause or any other event have a null
							// OnStop field and fail this test.
							if ( null != tmpEventSinkHelper.m_OnStopDelegate && tmpEventSinkHelper.m_OnStopDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								// Unadvise takes only the cookie, which is why every helper keeps
								// the value Advise returned.
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// The teardown is shared by all events. The last removal, whatever
								// its event, releases the connection point for all of them.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnChangedSelection'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnChangedSelection(SongsDB.ISDBApplicationEvents_OnChangedSelectionEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// The connection point is shared by all events, so the null check is the same in
				// every add accessor.
				if (m_ConnectionPoint == null) {
					Init();
				}
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// One advise connection per delegate: three OnChangedSelection handlers mean three
				// Advise calls and three cookies.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				// Only the OnChangedSelection field is filled; remove_OnChangedSelection compares
				// against it.
				tmpEventSinkHelper.m_OnChangedSelectionDelegate = A_1;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnChangedSelection'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnChangedSelection(SongsDB.ISDBApplicationEvents_OnChangedSelectionEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				if (null != m_aEventSinkHelpers) {
					// With three OnChangedSelection handlers and nothing else, count is 3, and
					// removing one leaves two helpers and an open connection point.
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// When two helpers hold equal delegates, the one added earlier sits at
							// the lower index and is the one removed.
							if ( null != tmpEventSinkHelper.m_OnChangedSelectionDelegate && tmpEventSinkHelper.m_OnChangedSelectionDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// Only when count was 1 does the removal empty the list and
								// trigger the release below.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnBeforeTracksMove'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnBeforeTracksMove(SongsDB.ISDBApplicationEvents_OnBeforeTracksMoveEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// Subscribing here after other events are already subscribed skips Init and reuses
				// the existing connection point.
				if (m_ConnectionPoint == null) {
					Init();
				}
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// A new cookie per call; the cookies of the other subscriptions on the same
				// connection point are unaffected.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				// The helper keeps the OnBeforeTracksMove handler in its own field, apart from the
				// fields for the other events.
				tmpEventSinkHelper.m_OnBeforeTracksMoveDelegate = A_1;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnBeforeTracksMove'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnBeforeTracksMove(SongsDB.ISDBApplicationEvents_OnBeforeTracksMoveEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// Calling remove with no active subscriptions is harmless: the list is null and
				// nothing runs.
				if (null != m_aEventSinkHelpers) {
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// A null handler argument never matches, because the stored field must
							// be non-null before Equals is called.
							if ( null != tmpEventSinkHelper.m_OnBeforeTracksMoveDelegate && tmpEventSinkHelper.m_OnBeforeTracksMoveDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								// The connection is ended after the helper has left the list, so a
								// later remove cannot find and unadvise the same cookie again.
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// With count 2, one helper remains and keeps the connection point;
								// with count 1, the provider returns to its state before the first
								// add.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnTrackConverted'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnTrackConverted(SongsDB.ISDBApplicationEvents_OnTrackConvertedEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// The lazy Init means that creating the provider alone asks nothing of the COM
				// object beyond the cast in the constructor.
				if (m_ConnectionPoint == null) {
					Init();
				}
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// Advise receives the helper object itself as the sink; the delegate is attached
				// to it only after the call returns.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				// Stores the OnTrackConverted handler; the remove accessor matches on exactly this
				// field.
				tmpEventSinkHelper.m_OnTrackConvertedDelegate = A_1;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnTrackConverted'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnTrackConverted(SongsDB.ISDBApplicationEvents_OnTrackConvertedEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// Skips the whole search when no list exists.
				if (null != m_aEventSinkHelpers) {
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// Matching is by delegate equality, not by reference to the same
							// delegate instance.
							if ( null != tmpEventSinkHelper.m_OnTrackConvertedDelegate && tmpEventSinkHelper.m_OnTrackConvertedDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// This check sits inside the match branch, so teardown never
								// happens when no helper was removed.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnTrackAdded'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnTrackAdded(SongsDB.ISDBApplicationEvents_OnTrackAddedEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// Either this is the first subscription or every earlier one has been removed; in
				// both cases the connection point is looked up again.
				if (m_ConnectionPoint == null) {
					Init();
				}
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// If the server rejects the connection, the exception leaves the accessor after
				// the lock is released, and no helper is added.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				// This is the only event field set on this helper.
				tmpEventSinkHelper.m_OnTrackAddedDelegate = A_1;
				// The list grows by one per successful add, whatever the event.
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnTrackAdded'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnTrackAdded(SongsDB.ISDBApplicationEvents_OnTrackAddedEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				if (null != m_aEventSinkHelpers) {
					// The list size covers helpers for all events, not only OnTrackAdded ones.
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// For example, with [OnTrackAdded h1, OnTrackAdded h2] and h2 passed
							// in, index 0 fails Equals, and index 1 matches and is removed.
							if ( null != tmpEventSinkHelper.m_OnTrackAddedDelegate && tmpEventSinkHelper.m_OnTrackAddedDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// In that example count was 2, so h1 stays advised and the
								// connection point is kept.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnSeek'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnSeek(SongsDB.ISDBApplicationEvents_OnSeekEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// Init can run again after a full teardown, each time producing a new list and a
				// newly found connection point.
				if (m_ConnectionPoint == null) {
					Init();
				}
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// The cookie is unique to this connection and is the only handle used to end it
				// later.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				// Only the OnSeek field is filled, leaving the helper invisible to the other
				// remove accessors.
				tmpEventSinkHelper.m_OnSeekDelegate = A_1;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnSeek'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnSeek(SongsDB.ISDBApplicationEvents_OnSeekEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// A null list also means that m_ConnectionPoint is null, so no Unadvise could be
				// made.
				if (null != m_aEventSinkHelpers) {
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// The first helper whose OnSeek field equals the handler is taken, and
							// later duplicates stay in place.
							if ( null != tmpEventSinkHelper.m_OnSeekDelegate && tmpEventSinkHelper.m_OnSeekDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								// Unadvise uses the cookie that add_OnSeek stored in this helper.
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// The comparison uses the size before removal: a value of 1 means
								// the list has just become empty.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnTrackDeleting'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnTrackDeleting(SongsDB.ISDBApplicationEvents_OnTrackDeletingEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// Shared lazy start: a later subscription to another event skips Init and uses the
				// connection point found here.
				if (m_ConnectionPoint == null) {
					Init();
				}
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// Each subscription opens its own connection, so the number of helpers in the list
				// equals the number of open connections from this provider.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				// The OnTrackDeleting handler is kept only in this helper's field.
				tmpEventSinkHelper.m_OnTrackDeletingDelegate = A_1;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnTrackDeleting'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnTrackDeleting(SongsDB.ISDBApplicationEvents_OnTrackDeletingEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// Returns quietly when nothing has been subscribed.
				if (null != m_aEventSinkHelpers) {
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// A handler for another event type sits in a different field and
							// cannot match here.
							if ( null != tmpEventSinkHelper.m_OnTrackDeletingDelegate && tmpEventSinkHelper.m_OnTrackDeletingDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// When the removed helper was the last of any kind, the shared
								// connection point is released.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnIdle'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnIdle(SongsDB.ISDBApplicationEvents_OnIdleEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// The connection point is null before any add and after the last remove, which are
				// the two cases where Init is needed.
				if (m_ConnectionPoint == null) {
					Init();
				}
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// Advise may throw if the server refuses; the lock is released in finally, and the
				// list is left without this helper.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				// Attaches the OnIdle handler to the helper that now owns the cookie.
				tmpEventSinkHelper.m_OnIdleDelegate = A_1;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnIdle'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnIdle(SongsDB.ISDBApplicationEvents_OnIdleEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// With no subscriptions there is no list to scan, so the call ends here.
				if (null != m_aEventSinkHelpers) {
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// The list is scanned from index 0, so the oldest matching
							// subscription is removed first.
							if ( null != tmpEventSinkHelper.m_OnIdleDelegate && tmpEventSinkHelper.m_OnIdleDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								// The connection tied to the saved cookie is ended, and the server
								// stops calling this helper.
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// The last removal for any event releases the connection point
								// shared by all of them.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnTrackListSelectionChanged'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnTrackListSelectionChanged(SongsDB.ISDBApplicationEvents_OnTrackListSelectionChangedEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// This is where a subscription made after a full teardown obtains the connection
				// point again.
				if (m_ConnectionPoint == null) {
					Init();
				}
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// Each Advise adds one connection; the list entry added below records it.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				// Only this event's field on the helper is set.
				tmpEventSinkHelper.m_OnTrackListSelectionChangedDelegate = A_1;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnTrackListSelectionChanged'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnTrackListSelectionChanged(SongsDB.ISDBApplicationEvents_OnTrackListSelectionChangedEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				if (null != m_aEventSinkHelpers) {
					// count includes helpers for all events, because one list holds them all.
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// Helpers for the other selection and track-list events keep this
							// field null and are passed over.
							if ( null != tmpEventSinkHelper.m_OnTrackListSelectionChangedDelegate && tmpEventSinkHelper.m_OnTrackListSelectionChangedDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								// The cookie saved when the handler was added identifies the
								// connection to end.
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// A count of 1 here means the removed helper was the only entry in
								// the list.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnNowPlayingSelectionChanged'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnNowPlayingSelectionChanged(SongsDB.ISDBApplicationEvents_OnNowPlayingSelectionChangedEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// Like the other add accessors, this depends on the constructor's container for
				// Init.
				if (m_ConnectionPoint == null) {
					Init();
				}
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// A separate connection per handler, even for repeated handlers.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				// The OnNowPlayingSelectionChanged handler is kept with its cookie in one helper.
				tmpEventSinkHelper.m_OnNowPlayingSelectionChangedDelegate = A_1;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnNowPlayingSelectionChanged'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnNowPlayingSelectionChanged(SongsDB.ISDBApplicationEvents_OnNowPlayingSelectionChangedEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// A remove before any add simply returns.
				if (null != m_aEventSinkHelpers) {
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// The match needs a non-null field and an equal delegate; anything
							// else moves on to the next index.
							if ( null != tmpEventSinkHelper.m_OnNowPlayingSelectionChangedDelegate && tmpEventSinkHelper.m_OnNowPlayingSelectionChangedDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// The release below happens only for the final remaining
								// subscription.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnShuffleClicked'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnShuffleClicked(SongsDB.ISDBApplicationEvents_OnShuffleClickedEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// For example, with OnPlay already subscribed, this check is false and the
				// existing connection point is used.
				if (m_ConnectionPoint == null) {
					Init();
				}
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// A new advise connection for this handler on the shared connection point.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				// The handler goes into the OnShuffleClicked field only.
				tmpEventSinkHelper.m_OnShuffleClickedDelegate = A_1;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnShuffleClicked'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnShuffleClicked(SongsDB.ISDBApplicationEvents_OnShuffleClickedEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				if (null != m_aEventSinkHelpers) {
					// A scan from 0 to count-1; count stays accurate because nothing is removed
					// before the break.
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// A handler that was never added never matches, and the list stays
							// unchanged.
							if ( null != tmpEventSinkHelper.m_OnShuffleClickedDelegate && tmpEventSinkHelper.m_OnShuffleClickedDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// With count 1, the list is empty after RemoveAt, so the provider
								// drops the connection point and its list.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnRepeatClicked'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnRepeatClicked(SongsDB.ISDBApplicationEvents_OnRepeatClickedEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// Init runs here only when no subscription of any event is active.
				if (m_ConnectionPoint == null) {
					Init();
				}
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// Advise gives back a cookie that belongs only to this new helper.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				// The OnRepeatClicked handler is stored; the other event fields stay null.
				tmpEventSinkHelper.m_OnRepeatClickedDelegate = A_1;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnRepeatClicked'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnRepeatClicked(SongsDB.ISDBApplicationEvents_OnRepeatClickedEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				if (null != m_aEventSinkHelpers) {
					// The count covers every subscription held by the provider.
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// Equal delegates match even when they are separate instances, because
							// Equals compares target and method.
							if ( null != tmpEventSinkHelper.m_OnRepeatClickedDelegate && tmpEventSinkHelper.m_OnRepeatClickedDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// When other subscriptions remain, count is above 1 and only this
								// helper's connection is ended.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnNowPlayingModified'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnNowPlayingModified(SongsDB.ISDBApplicationEvents_OnNowPlayingModifiedEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// After a full teardown, adding this event looks the connection point up again
				// through Init.
				if (m_ConnectionPoint == null) {
					Init();
				}
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// Each subscription has its own cookie, so ending one leaves the others working.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				// The OnNowPlayingModified handler stays with this helper until its remove
				// accessor finds it.
				tmpEventSinkHelper.m_OnNowPlayingModifiedDelegate = A_1;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnNowPlayingModified'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnNowPlayingModified(SongsDB.ISDBApplicationEvents_OnNowPlayingModifiedEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// A missing list means there are no subscriptions, and the method returns with no
				// effect.
				if (null != m_aEventSinkHelpers) {
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// Only helpers made by add_OnNowPlayingModified can pass this test.
							if ( null != tmpEventSinkHelper.m_OnNowPlayingModifiedDelegate && tmpEventSinkHelper.m_OnNowPlayingModifiedDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// This is the single place in the method that releases the
								// connection point, and it runs only for the last subscription.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnTrackEnd'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnTrackEnd(SongsDB.ISDBApplicationEvents_OnTrackEndEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// Subscribing again after everything was removed builds a new list through Init.
				if (m_ConnectionPoint == null) {
					Init();
				}
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// The cookie returned here is what remove_OnTrackEnd passes to Unadvise later.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				// The helper holds the OnTrackEnd handler in its own field.
				tmpEventSinkHelper.m_OnTrackEndDelegate = A_1;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnTrackEnd'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnTrackEnd(SongsDB.ISDBApplicationEvents_OnTrackEndEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				if (null != m_aEventSinkHelpers) {
					// Counting happens once, before any change to the list.
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// With two identical OnTrackEnd handlers, the earlier helper is
							// removed and the later one stays advised.
							if ( null != tmpEventSinkHelper.m_OnTrackEndDelegate && tmpEventSinkHelper.m_OnTrackEndDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// In that duplicate case count is 2, so the connection point stays
								// open for the remaining helper.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnOptionsChange'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnOptionsChange(SongsDB.ISDBApplicationEvents_OnOptionsChangeEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// Init is reached only when m_ConnectionPoint is null, so one connection point
				// serves all subscriptions at a time.
				if (m_ConnectionPoint == null) {
					Init();
				}
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// Opens this handler's own connection on the shared connection point.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				// Stores the OnOptionsChange handler; the other event fields are untouched.
				tmpEventSinkHelper.m_OnOptionsChangeDelegate = A_1;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnOptionsChange'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnOptionsChange(SongsDB.ISDBApplicationEvents_OnOptionsChangeEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// Nothing to remove when no list exists.
				if (null != m_aEventSinkHelpers) {
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// Passing a handler that was added for a different event does not
							// match, because each event has its own field.
							if ( null != tmpEventSinkHelper.m_OnOptionsChangeDelegate && tmpEventSinkHelper.m_OnOptionsChangeDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// Teardown happens for the final subscription only, whichever
								// event it belongs to.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnFilterChange'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnFilterChange(SongsDB.ISDBApplicationEvents_OnFilterChangeEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// As in each add accessor, a null connection point means that Init has to run
				// first.
				if (m_ConnectionPoint == null) {
					Init();
				}
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// Each call adds one advise connection and one cookie.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				// The OnFilterChange field is the one remove_OnFilterChange checks.
				tmpEventSinkHelper.m_OnFilterChangeDelegate = A_1;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnFilterChange'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnFilterChange(SongsDB.ISDBApplicationEvents_OnFilterChangeEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// An empty provider state makes removal a no-op.
				if (null != m_aEventSinkHelpers) {
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// Helpers that were created for other events fail the null check and
							// are skipped.
							if ( null != tmpEventSinkHelper.m_OnFilterChangeDelegate && tmpEventSinkHelper.m_OnFilterChangeDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// A count of 1 before removal means that no subscription remains
								// afterwards.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnTrackListFilling'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnTrackListFilling(SongsDB.ISDBApplicationEvents_OnTrackListFillingEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// The connection point found by Init is then shared by this handler and by every
				// later subscription until teardown.
				if (m_ConnectionPoint == null) {
					Init();
				}
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// The server receives the helper as its sink for this connection.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				// Only the OnTrackListFilling field receives the handler.
				tmpEventSinkHelper.m_OnTrackListFillingDelegate = A_1;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnTrackListFilling'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnTrackListFilling(SongsDB.ISDBApplicationEvents_OnTrackListFillingEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// Removal before any add, or after the last remove, returns without effect.
				if (null != m_aEventSinkHelpers) {
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// The earliest equal handler in list order is chosen for removal.
							if ( null != tmpEventSinkHelper.m_OnTrackListFillingDelegate && tmpEventSinkHelper.m_OnTrackListFillingDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// Releasing happens only when the list has just become empty.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnTrackListFilled'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnTrackListFilled(SongsDB.ISDBApplicationEvents_OnTrackListFilledEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// A null connection point also implies a null list, so Init recreates both.
				if (m_ConnectionPoint == null) {
					Init();
				}
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// Each subscription has its own connection, so counts of helpers and connections
				// match.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				// The OnTrackListFilled handler is tied to this helper's cookie.
				tmpEventSinkHelper.m_OnTrackListFilledDelegate = A_1;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnTrackListFilled'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnTrackListFilled(SongsDB.ISDBApplicationEvents_OnTrackListFilledEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// Returns immediately when no subscription exists.
				if (null != m_aEventSinkHelpers) {
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// Matching is limited to the OnTrackListFilled field of each helper.
							if ( null != tmpEventSinkHelper.m_OnTrackListFilledDelegate && tmpEventSinkHelper.m_OnTrackListFilledDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// For example, when OnTrackListFilled and OnTrackListFilling are
								// both subscribed, removing either one sees count 2 and keeps the
								// connection point.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnPlaybackEnd'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnPlaybackEnd(SongsDB.ISDBApplicationEvents_OnPlaybackEndEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// The first add after construction or after teardown triggers Init.
				if (m_ConnectionPoint == null) {
					Init();
				}
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// A connection is opened for this handler alone, regardless of other
				// subscriptions.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				// The helper records the OnPlaybackEnd handler next to its cookie.
				tmpEventSinkHelper.m_OnPlaybackEndDelegate = A_1;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnPlaybackEnd'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnPlaybackEnd(SongsDB.ISDBApplicationEvents_OnPlaybackEndEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// No list means nothing was subscribed, so nothing is done.
				if (null != m_aEventSinkHelpers) {
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// Only a helper that holds an equal OnPlaybackEnd handler is removed.
							if ( null != tmpEventSinkHelper.m_OnPlaybackEndDelegate && tmpEventSinkHelper.m_OnPlaybackEndDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// This condition is true only for the last helper in the list.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnTrackSkipped'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnTrackSkipped(SongsDB.ISDBApplicationEvents_OnTrackSkippedEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// Subscribing to OnTrackSkipped first runs Init; otherwise the existing connection
				// point is used.
				if (m_ConnectionPoint == null) {
					Init();
				}
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// Advise yields a cookie that identifies this single connection.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				// The OnTrackSkipped handler is the only event field set on the helper.
				tmpEventSinkHelper.m_OnTrackSkippedDelegate = A_1;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnTrackSkipped'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnTrackSkipped(SongsDB.ISDBApplicationEvents_OnTrackSkippedEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// Skips the scan when the list is absent.
				if (null != m_aEventSinkHelpers) {
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// A helper for a different event keeps this field null and does not
							// match.
							if ( null != tmpEventSinkHelper.m_OnTrackSkippedDelegate && tmpEventSinkHelper.m_OnTrackSkippedDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// When other subscriptions remain, count exceeds 1 and the
								// connection point stays.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnDownloadFinished'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnDownloadFinished(SongsDB.ISDBApplicationEvents_OnDownloadFinishedEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// The connection point is looked up lazily, on demand, by whichever add comes
				// first.
				if (m_ConnectionPoint == null) {
					Init();
				}
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// A separate Advise for this handler; other connections are unaffected.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				// The OnDownloadFinished handler is stored in its own field of the helper.
				tmpEventSinkHelper.m_OnDownloadFinishedDelegate = A_1;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnDownloadFinished'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnDownloadFinished(SongsDB.ISDBApplicationEvents_OnDownloadFinishedEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// Removal with no subscriptions does nothing.
				if (null != m_aEventSinkHelpers) {
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// The first equal OnDownloadFinished handler in the list is the one
							// taken.
							if ( null != tmpEventSinkHelper.m_OnDownloadFinishedDelegate && tmpEventSinkHelper.m_OnDownloadFinishedDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// Release occurs only once the last subscription of any event has
								// been removed.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnTrackListModified'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnTrackListModified(SongsDB.ISDBApplicationEvents_OnTrackListModifiedEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// Adding after a teardown goes through Init again to get a new connection point
				// and list.
				if (m_ConnectionPoint == null) {
					Init();
				}
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// The cookie for this connection is stored below with the helper.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				// The OnTrackListModified handler sits alone in this field.
				tmpEventSinkHelper.m_OnTrackListModifiedDelegate = A_1;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnTrackListModified'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnTrackListModified(SongsDB.ISDBApplicationEvents_OnTrackListModifiedEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// A null list signals that there are no subscriptions.
				if (null != m_aEventSinkHelpers) {
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// Helpers for other events fail the null check on this field.
							if ( null != tmpEventSinkHelper.m_OnTrackListModifiedDelegate && tmpEventSinkHelper.m_OnTrackListModifiedDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// With count 1, this removal empties the list, and the connection
								// point is released.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    add definition for Event interface 'OnCompletePlaybackEnd'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void add_OnCompletePlaybackEnd(SongsDB.ISDBApplicationEvents_OnCompletePlaybackEndEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// Like the other add accessors, this one starts the shared connection point only
				// when none is held.
				if (m_ConnectionPoint == null) {
					Init();
				}
				SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = new SongsDB.ISDBApplicationEvents_SinkHelper();
				int cookie = 0;
				// Opens one more connection for this handler, with its own cookie.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out cookie);
				tmpEventSinkHelper.m_dwCookie = cookie;
				// Only the OnCompletePlaybackEnd field is set on this helper.
				tmpEventSinkHelper.m_OnCompletePlaybackEndDelegate = A_1;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    remove definition for Event interface 'OnCompletePlaybackEnd'
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void remove_OnCompletePlaybackEnd(SongsDB.ISDBApplicationEvents_OnCompletePlaybackEndEventHandler A_1) {
			System.Threading.Monitor.Enter(this);
			try {
				// Before the first add or after the last remove, there is nothing to search.
				if (null != m_aEventSinkHelpers) {
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count) {
						do {
							SongsDB.ISDBApplicationEvents_SinkHelper tmpEventSinkHelper = (SongsDB.ISDBApplicationEvents_SinkHelper) m_aEventSinkHelpers[i];
							// The earliest helper whose OnCompletePlaybackEnd handler is equal
							// gets removed.
							if ( null != tmpEventSinkHelper.m_OnCompletePlaybackEndDelegate && tmpEventSinkHelper.m_OnCompletePlaybackEndDelegate.Equals(A_1) ) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
								// The final subscription's removal releases the shared connection
								// point and resets the provider.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						} while (i < count);
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		///    Constructor.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ISDBApplicationEvents_EventProvider(System.Object A_1)
		           {
// The cast throws InvalidCastException when the object does not implement
// IConnectionPointContainer. No connection is made here; Init finds the connection point on the
// first add.
m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) A_1;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dispose()
		           {
			           // Calls this class's Finalize method directly, outside the garbage
			           // collector.
			           Finalize();
			           // Because Finalize has already run, SuppressFinalize keeps the garbage
			           // collector from calling the finalizer again for this instance.
			           System.GC.SuppressFinalize(this);
		           }
	}
}
