/*
 * Declares, for each player object that raises events, a dispatch-only source interface the player
 * calls, one delegate type per event, and an _Event interface through which managed code attaches
 * and detaches delegates. ComEventInterface on each _Event interface pairs it with its source
 * interface and names the provider class that turns an attach into a connection-point
 * subscription. Some _Event interfaces declare C# events, which allow += and -=. The rest declare
 * add_ and remove_ methods that callers invoke by name. Arguments pass positionally from source
 * method to sink helper to delegate, so all three must keep the same order and types.
 */
namespace SongsDB
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    // The player's outgoing (source) interfaces that the sink helpers implement, their delegates, and the
    // *_Event interfaces through which a subscriber reaches each event provider. The IIDs are the ones that
    // the providers' Init() look up. The DispIds are not in the files, so the runtime's own numbering applies.


    [ComImport, Guid("ABF1895B-1032-45E1-A119-8926831F7167"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ISDBApplicationEvents
    {
        /// <summary>
        /// The player invokes these members through IDispatch, so a managed sink implements them
        /// and never calls them itself. Each member has a matching delegate type below and an
        /// add_/remove_ pair on ISDBApplicationEvents_Event.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTrackProperties([In] SDBSongList Tracks);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnShutdown();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnPlay();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnPause();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnStop();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnChangedSelection();
        /// <summary>
        /// Tracks, Paths and Move arrive in that order, and the matching delegate repeats it. A
        /// sink that forwards them must keep that order, since all three are passed positionally.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnBeforeTracksMove([In] SDBSongList Tracks, [In] SDBStringList Paths, [In] bool Move);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTrackConverted([In] SDBSongData Source, [In] SDBSongData Target);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTrackAdded([In] SDBSongData Track);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnSeek();
        /// <summary>
        /// Only this member of the interface returns a value: the bool produced by the handler
        /// becomes the result of the player's call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool OnTrackDeleting([In] SDBSongData Track, [In] bool DeleteFile);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnIdle();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTrackListSelectionChanged();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnNowPlayingSelectionChanged();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnShuffleClicked();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnRepeatClicked();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnNowPlayingModified();
        /// <summary>
        /// OnTrackEnd, OnPlaybackEnd and OnCompletePlaybackEnd are separate members with separate
        /// delegate types, so a handler attached to one of them receives none of the others.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTrackEnd();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnOptionsChange();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnFilterChange();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTrackListFilling();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTrackListFilled();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnPlaybackEnd();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTrackSkipped([In] SDBSongData Track);
        /// <summary>
        /// URL, Success and ResultCode arrive together in one call, so a handler reads the outcome
        /// and the code from the same invocation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnDownloadFinished([In] string URL, [In] bool Success, [In] int ResultCode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTrackListModified();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnCompletePlaybackEnd();
    }
    /// <summary>
    /// Every delegate here is ComVisible(false), so it stays a managed-only type. The player
    /// reaches the sink through the source interface above, never through these delegates.
    /// </summary>
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnTrackPropertiesEventHandler([In] SDBSongList Tracks);
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnShutdownEventHandler();
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnPlayEventHandler();
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnPauseEventHandler();
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnStopEventHandler();
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnChangedSelectionEventHandler();
    /// <summary>
    /// Declares the same three parameters in the same order as OnBeforeTracksMove, which keeps a
    /// forwarding sink aligned with the source method.
    /// </summary>
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnBeforeTracksMoveEventHandler([In] SDBSongList Tracks, [In] SDBStringList Paths, [In] bool Move);
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnTrackConvertedEventHandler([In] SDBSongData Source, [In] SDBSongData Target);
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnTrackAddedEventHandler([In] SDBSongData Track);
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnSeekEventHandler();
    /// <summary>
    /// Because this delegate returns bool, combining several handlers into one instance and
    /// invoking it yields only the last handler's result; the earlier results are discarded.
    /// </summary>
    [ComVisible(false)]
    public delegate bool ISDBApplicationEvents_OnTrackDeletingEventHandler([In] SDBSongData Track, [In] bool DeleteFile);
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnIdleEventHandler();
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnTrackListSelectionChangedEventHandler();
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnNowPlayingSelectionChangedEventHandler();
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnShuffleClickedEventHandler();
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnRepeatClickedEventHandler();
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnNowPlayingModifiedEventHandler();
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnTrackEndEventHandler();
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnOptionsChangeEventHandler();
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnFilterChangeEventHandler();
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnTrackListFillingEventHandler();
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnTrackListFilledEventHandler();
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnPlaybackEndEventHandler();
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnTrackSkippedEventHandler([In] SDBSongData Track);
    /// <summary>
    /// The string and the two value parameters mirror OnDownloadFinished exactly, so a handler with
    /// a different parameter order would not match this type.
    /// </summary>
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnDownloadFinishedEventHandler([In] string URL, [In] bool Success, [In] int ResultCode);
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnTrackListModifiedEventHandler();
    [ComVisible(false)]
    public delegate void ISDBApplicationEvents_OnCompletePlaybackEndEventHandler();
    /// <summary>
    /// ComEventInterface tells the runtime which source interface this event interface stands for
    /// and which provider class implements it, here ISDBApplicationEvents_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(ISDBApplicationEvents), typeof(ISDBApplicationEvents_EventProvider)), ComVisible(false)]
    public interface ISDBApplicationEvents_Event
    {
        /// <summary>
        /// These are declared as plain methods rather than C# events. Callers attach a handler by
        /// calling add_OnTrackProperties(handler) directly, and the += syntax is not available
        /// through this interface.
        /// </summary>
        void add_OnTrackProperties(ISDBApplicationEvents_OnTrackPropertiesEventHandler A_1);
        /// <summary>
        /// Pass the same handler given to the add_ call, or an equal delegate. Two delegates
        /// compare equal when they have the same method and the same target.
        /// </summary>
        void remove_OnTrackProperties(ISDBApplicationEvents_OnTrackPropertiesEventHandler A_1);
        void add_OnShutdown(ISDBApplicationEvents_OnShutdownEventHandler A_1);
        void remove_OnShutdown(ISDBApplicationEvents_OnShutdownEventHandler A_1);
        void add_OnPlay(ISDBApplicationEvents_OnPlayEventHandler A_1);
        void remove_OnPlay(ISDBApplicationEvents_OnPlayEventHandler A_1);
        void add_OnPause(ISDBApplicationEvents_OnPauseEventHandler A_1);
        void remove_OnPause(ISDBApplicationEvents_OnPauseEventHandler A_1);
        void add_OnStop(ISDBApplicationEvents_OnStopEventHandler A_1);
        void remove_OnStop(ISDBApplicationEvents_OnStopEventHandler A_1);
        void add_OnChangedSelection(ISDBApplicationEvents_OnChangedSelectionEventHandler A_1);
        void remove_OnChangedSelection(ISDBApplicationEvents_OnChangedSelectionEventHandler A_1);
        void add_OnBeforeTracksMove(ISDBApplicationEvents_OnBeforeTracksMoveEventHandler A_1);
        void remove_OnBeforeTracksMove(ISDBApplicationEvents_OnBeforeTracksMoveEventHandler A_1);
        void add_OnTrackConverted(ISDBApplicationEvents_OnTrackConvertedEventHandler A_1);
        void remove_OnTrackConverted(ISDBApplicationEvents_OnTrackConvertedEventHandler A_1);
        void add_OnTrackAdded(ISDBApplicationEvents_OnTrackAddedEventHandler A_1);
        void remove_OnTrackAdded(ISDBApplicationEvents_OnTrackAddedEventHandler A_1);
        void add_OnSeek(ISDBApplicationEvents_OnSeekEventHandler A_1);
        void remove_OnSeek(ISDBApplicationEvents_OnSeekEventHandler A_1);
        /// <summary>
        /// OnTrackDeleting is the only application event whose handler returns a value, and it is
        /// attached through this add_ method like the void ones.
        /// </summary>
        void add_OnTrackDeleting(ISDBApplicationEvents_OnTrackDeletingEventHandler A_1);
        void remove_OnTrackDeleting(ISDBApplicationEvents_OnTrackDeletingEventHandler A_1);
        void add_OnIdle(ISDBApplicationEvents_OnIdleEventHandler A_1);
        void remove_OnIdle(ISDBApplicationEvents_OnIdleEventHandler A_1);
        void add_OnTrackListSelectionChanged(ISDBApplicationEvents_OnTrackListSelectionChangedEventHandler A_1);
        void remove_OnTrackListSelectionChanged(ISDBApplicationEvents_OnTrackListSelectionChangedEventHandler A_1);
        void add_OnNowPlayingSelectionChanged(ISDBApplicationEvents_OnNowPlayingSelectionChangedEventHandler A_1);
        void remove_OnNowPlayingSelectionChanged(ISDBApplicationEvents_OnNowPlayingSelectionChangedEventHandler A_1);
        void add_OnShuffleClicked(ISDBApplicationEvents_OnShuffleClickedEventHandler A_1);
        void remove_OnShuffleClicked(ISDBApplicationEvents_OnShuffleClickedEventHandler A_1);
        void add_OnRepeatClicked(ISDBApplicationEvents_OnRepeatClickedEventHandler A_1);
        void remove_OnRepeatClicked(ISDBApplicationEvents_OnRepeatClickedEventHandler A_1);
        void add_OnNowPlayingModified(ISDBApplicationEvents_OnNowPlayingModifiedEventHandler A_1);
        void remove_OnNowPlayingModified(ISDBApplicationEvents_OnNowPlayingModifiedEventHandler A_1);
        void add_OnTrackEnd(ISDBApplicationEvents_OnTrackEndEventHandler A_1);
        void remove_OnTrackEnd(ISDBApplicationEvents_OnTrackEndEventHandler A_1);
        void add_OnOptionsChange(ISDBApplicationEvents_OnOptionsChangeEventHandler A_1);
        void remove_OnOptionsChange(ISDBApplicationEvents_OnOptionsChangeEventHandler A_1);
        void add_OnFilterChange(ISDBApplicationEvents_OnFilterChangeEventHandler A_1);
        void remove_OnFilterChange(ISDBApplicationEvents_OnFilterChangeEventHandler A_1);
        void add_OnTrackListFilling(ISDBApplicationEvents_OnTrackListFillingEventHandler A_1);
        void remove_OnTrackListFilling(ISDBApplicationEvents_OnTrackListFillingEventHandler A_1);
        void add_OnTrackListFilled(ISDBApplicationEvents_OnTrackListFilledEventHandler A_1);
        void remove_OnTrackListFilled(ISDBApplicationEvents_OnTrackListFilledEventHandler A_1);
        void add_OnPlaybackEnd(ISDBApplicationEvents_OnPlaybackEndEventHandler A_1);
        void remove_OnPlaybackEnd(ISDBApplicationEvents_OnPlaybackEndEventHandler A_1);
        void add_OnTrackSkipped(ISDBApplicationEvents_OnTrackSkippedEventHandler A_1);
        void remove_OnTrackSkipped(ISDBApplicationEvents_OnTrackSkippedEventHandler A_1);
        void add_OnDownloadFinished(ISDBApplicationEvents_OnDownloadFinishedEventHandler A_1);
        void remove_OnDownloadFinished(ISDBApplicationEvents_OnDownloadFinishedEventHandler A_1);
        void add_OnTrackListModified(ISDBApplicationEvents_OnTrackListModifiedEventHandler A_1);
        void remove_OnTrackListModified(ISDBApplicationEvents_OnTrackListModifiedEventHandler A_1);
        void add_OnCompletePlaybackEnd(ISDBApplicationEvents_OnCompletePlaybackEndEventHandler A_1);
        void remove_OnCompletePlaybackEnd(ISDBApplicationEvents_OnCompletePlaybackEndEventHandler A_1);
    }

    [ComImport, Guid("7AD7058D-2641-4DDC-8436-BEAA81A293FE"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ISDBUICommonEvents
    {
        /// <summary>
        /// The Control argument is marshaled as IDispatch, so a handler receives it as a plain
        /// object and must cast it or use late binding before reading its members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnResize([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnClick([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnDblClick([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnEnter([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnExit([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
        /// <summary>
        /// X, Y, Button and Shift arrive as four ints in that order. OnMouseUp uses the same order,
        /// but OnMouseMove drops Button, so a move handler cannot share a signature with the other
        /// two.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMouseDown([In] int X, [In] int Y, [In] int Button, [In] int Shift);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMouseMove([In] int X, [In] int Y, [In] int Shift);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMouseUp([In] int X, [In] int Y, [In] int Button, [In] int Shift);
        /// <summary>
        /// Key here is an int code, whereas OnKeyPress passes a string, so key-down and key-up
        /// handlers need a different delegate shape from key-press handlers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnKeyDown([In] int Key, [In] int Shift);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnKeyUp([In] int Key, [In] int Shift);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnKeyPress([In] string Key);
    }
    /// <summary>
    /// Each delegate repeats the MarshalAs(IDispatch) of its source method, so the declared
    /// parameter matches what ISDBUICommonEvents_SinkHelper forwards to it unchanged.
    /// </summary>
    [ComVisible(false)]
    public delegate void ISDBUICommonEvents_OnResizeEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
    [ComVisible(false)]
    public delegate void ISDBUICommonEvents_OnClickEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
    [ComVisible(false)]
    public delegate void ISDBUICommonEvents_OnDblClickEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
    [ComVisible(false)]
    public delegate void ISDBUICommonEvents_OnEnterEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
    [ComVisible(false)]
    public delegate void ISDBUICommonEvents_OnExitEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
    /// <summary>
    /// The parameter order matches OnMouseDown exactly. The sink helper passes its four ints
    /// straight through, so reordering either declaration would silently swap values such as Button
    /// and Shift, since all of them are int.
    /// </summary>
    [ComVisible(false)]
    public delegate void ISDBUICommonEvents_OnMouseDownEventHandler([In] int X, [In] int Y, [In] int Button, [In] int Shift);
    [ComVisible(false)]
    public delegate void ISDBUICommonEvents_OnMouseMoveEventHandler([In] int X, [In] int Y, [In] int Shift);
    [ComVisible(false)]
    public delegate void ISDBUICommonEvents_OnMouseUpEventHandler([In] int X, [In] int Y, [In] int Button, [In] int Shift);
    [ComVisible(false)]
    public delegate void ISDBUICommonEvents_OnKeyDownEventHandler([In] int Key, [In] int Shift);
    [ComVisible(false)]
    public delegate void ISDBUICommonEvents_OnKeyUpEventHandler([In] int Key, [In] int Shift);
    /// <summary>
    /// Matches OnKeyPress, whose single argument is a string rather than the int key code of the
    /// key-down and key-up delegates.
    /// </summary>
    [ComVisible(false)]
    public delegate void ISDBUICommonEvents_OnKeyPressEventHandler([In] string Key);
    /// <summary>
    /// Unlike the application and tree-node event interfaces, this one declares real C# events, so
    /// subscribers can use += and -= on it.
    /// </summary>
    [ComEventInterface(typeof(ISDBUICommonEvents), typeof(ISDBUICommonEvents_EventProvider)), ComVisible(false)]
    public interface ISDBUICommonEvents_Event
    {
        /// <summary>
        /// Each event has its own delegate type even where signatures agree; OnResize through
        /// OnExit all take one object. A method fits any of them as a method group, but an existing
        /// delegate instance of one type cannot be passed where another is expected.
        /// </summary>
        event ISDBUICommonEvents_OnResizeEventHandler OnResize;
        event ISDBUICommonEvents_OnClickEventHandler OnClick;
        event ISDBUICommonEvents_OnDblClickEventHandler OnDblClick;
        event ISDBUICommonEvents_OnEnterEventHandler OnEnter;
        event ISDBUICommonEvents_OnExitEventHandler OnExit;
        event ISDBUICommonEvents_OnMouseDownEventHandler OnMouseDown;
        event ISDBUICommonEvents_OnMouseMoveEventHandler OnMouseMove;
        event ISDBUICommonEvents_OnMouseUpEventHandler OnMouseUp;
        event ISDBUICommonEvents_OnKeyDownEventHandler OnKeyDown;
        event ISDBUICommonEvents_OnKeyUpEventHandler OnKeyUp;
        event ISDBUICommonEvents_OnKeyPressEventHandler OnKeyPress;
    }

    [ComImport, Guid("17FD07A3-88C7-4604-AAAA-49A3565662BB"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ISDBTimerEvents
    {
        /// <summary>
        /// OnTimer passes a typed SDBTimer rather than an IDispatch object, so a handler can use
        /// the argument without a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTimer([In] SDBTimer Timer);
    }
    [ComVisible(false)]
    public delegate void ISDBTimerEvents_OnTimerEventHandler([In] SDBTimer Timer);
    /// <summary>
    /// Declares OnTimer as a C# event, so += and -= attach and detach timer handlers.
    /// </summary>
    [ComEventInterface(typeof(ISDBTimerEvents), typeof(ISDBTimerEvents_EventProvider)), ComVisible(false)]
    public interface ISDBTimerEvents_Event
    {
        event ISDBTimerEvents_OnTimerEventHandler OnTimer;
    }

    [ComImport, Guid("DDFEBCDA-7991-47F0-B3FF-6EAADACD05E2"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ISDBMenuItemEvents
    {
        /// <summary>
        /// A menu item reports a click with an IDispatch Control argument.
        /// ISDBUIButtonEvents.OnClick takes no argument at all.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnClick([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
    }
    [ComVisible(false)]
    public delegate void ISDBMenuItemEvents_OnClickEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
    /// <summary>
    /// Also declares a real event, so menu-item handlers attach with += rather than an explicit
    /// add_ call.
    /// </summary>
    [ComEventInterface(typeof(ISDBMenuItemEvents), typeof(ISDBMenuItemEvents_EventProvider)), ComVisible(false)]
    public interface ISDBMenuItemEvents_Event
    {
        event ISDBMenuItemEvents_OnClickEventHandler OnClick;
    }

    [ComImport, Guid("4114837B-1B8C-43E9-9185-A3BC7BA40742"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ISDBTreeNodeEvents
    {
        /// <summary>
        /// OnFillChildren and OnFillTracks each receive a typed SDBTreeNode and return nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnFillChildren([In] SDBTreeNode Node);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnFillTracks([In] SDBTreeNode Node);
        /// <summary>
        /// The four menu-item members all take an int MenuItem and return bool. The Show and Exec
        /// members share one signature, but each has its own delegate type below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool OnShowMenuItem([In] int MenuItem);
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool OnExecMenuItem([In] int MenuItem);
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool OnShowTrackMenuItem([In] int MenuItem);
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool OnExecTrackMenuItem([In] int MenuItem);
        /// <summary>
        /// Takes no arguments and returns decimal, which crosses the dispatch boundary under the
        /// default interop marshaling for System.Decimal.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        decimal OnGetFreeSpace();
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool OnCanEditNode([In] SDBTreeNode Node);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnNodeEdited([In] SDBTreeNode Node, [In] string NewText);
        /// <summary>
        /// OnNodeEditText hands text out through its return value, while OnNodeEdited receives text
        /// in through NewText, so the two calls carry text in opposite directions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        string OnNodeEditText([In] SDBTreeNode Node);
        /// <summary>
        /// Takes five arguments in a fixed order ending with the bool Test, and returns int. The
        /// delegate below repeats that order, and the two must stay aligned for each value to reach
        /// the right parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int OnNodeDragDrop([In] SDBTreeNode SrcNode, [In] SDBTreeNode DestNode, [In] SDBSongList Tracks, [In] int DropType, [In] bool Test);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int OnNodeFocused([In] SDBTreeNode Node);
    }
    [ComVisible(false)]
    public delegate void ISDBTreeNodeEvents_OnFillChildrenEventHandler([In] SDBTreeNode Node);
    [ComVisible(false)]
    public delegate void ISDBTreeNodeEvents_OnFillTracksEventHandler([In] SDBTreeNode Node);
    /// <summary>
    /// Like the other bool-returning delegates, combining several handlers into one instance keeps
    /// only the last handler's result when it is invoked.
    /// </summary>
    [ComVisible(false)]
    public delegate bool ISDBTreeNodeEvents_OnShowMenuItemEventHandler([In] int MenuItem);
    [ComVisible(false)]
    public delegate bool ISDBTreeNodeEvents_OnExecMenuItemEventHandler([In] int MenuItem);
    [ComVisible(false)]
    public delegate bool ISDBTreeNodeEvents_OnShowTrackMenuItemEventHandler([In] int MenuItem);
    [ComVisible(false)]
    public delegate bool ISDBTreeNodeEvents_OnExecTrackMenuItemEventHandler([In] int MenuItem);
    [ComVisible(false)]
    public delegate decimal ISDBTreeNodeEvents_OnGetFreeSpaceEventHandler();
    [ComVisible(false)]
    public delegate bool ISDBTreeNodeEvents_OnCanEditNodeEventHandler([In] SDBTreeNode Node);
    [ComVisible(false)]
    public delegate void ISDBTreeNodeEvents_OnNodeEditedEventHandler([In] SDBTreeNode Node, [In] string NewText);
    /// <summary>
    /// Returning string means a handler's result is the text handed back for OnNodeEditText. A
    /// combined instance returns only the last handler's string.
    /// </summary>
    [ComVisible(false)]
    public delegate string ISDBTreeNodeEvents_OnNodeEditTextEventHandler([In] SDBTreeNode Node);
    [ComVisible(false)]
    public delegate int ISDBTreeNodeEvents_OnNodeDragDropEventHandler([In] SDBTreeNode SrcNode, [In] SDBTreeNode DestNode, [In] SDBSongList Tracks, [In] int DropType, [In] bool Test);
    [ComVisible(false)]
    public delegate int ISDBTreeNodeEvents_OnNodeFocusedEventHandler([In] SDBTreeNode Node);
    /// <summary>
    /// Tree-node events use explicit add_/remove_ methods, so handlers are attached by calling
    /// add_OnFillChildren(handler) and its siblings rather than with +=.
    /// </summary>
    [ComEventInterface(typeof(ISDBTreeNodeEvents), typeof(ISDBTreeNodeEvents_EventProvider)), ComVisible(false)]
    public interface ISDBTreeNodeEvents_Event
    {
        void add_OnFillChildren(ISDBTreeNodeEvents_OnFillChildrenEventHandler A_1);
        void remove_OnFillChildren(ISDBTreeNodeEvents_OnFillChildrenEventHandler A_1);
        void add_OnFillTracks(ISDBTreeNodeEvents_OnFillTracksEventHandler A_1);
        void remove_OnFillTracks(ISDBTreeNodeEvents_OnFillTracksEventHandler A_1);
        void add_OnShowMenuItem(ISDBTreeNodeEvents_OnShowMenuItemEventHandler A_1);
        void remove_OnShowMenuItem(ISDBTreeNodeEvents_OnShowMenuItemEventHandler A_1);
        void add_OnExecMenuItem(ISDBTreeNodeEvents_OnExecMenuItemEventHandler A_1);
        void remove_OnExecMenuItem(ISDBTreeNodeEvents_OnExecMenuItemEventHandler A_1);
        void add_OnShowTrackMenuItem(ISDBTreeNodeEvents_OnShowTrackMenuItemEventHandler A_1);
        void remove_OnShowTrackMenuItem(ISDBTreeNodeEvents_OnShowTrackMenuItemEventHandler A_1);
        void add_OnExecTrackMenuItem(ISDBTreeNodeEvents_OnExecTrackMenuItemEventHandler A_1);
        void remove_OnExecTrackMenuItem(ISDBTreeNodeEvents_OnExecTrackMenuItemEventHandler A_1);
        void add_OnGetFreeSpace(ISDBTreeNodeEvents_OnGetFreeSpaceEventHandler A_1);
        void remove_OnGetFreeSpace(ISDBTreeNodeEvents_OnGetFreeSpaceEventHandler A_1);
        void add_OnCanEditNode(ISDBTreeNodeEvents_OnCanEditNodeEventHandler A_1);
        void remove_OnCanEditNode(ISDBTreeNodeEvents_OnCanEditNodeEventHandler A_1);
        void add_OnNodeEdited(ISDBTreeNodeEvents_OnNodeEditedEventHandler A_1);
        void remove_OnNodeEdited(ISDBTreeNodeEvents_OnNodeEditedEventHandler A_1);
        void add_OnNodeEditText(ISDBTreeNodeEvents_OnNodeEditTextEventHandler A_1);
        void remove_OnNodeEditText(ISDBTreeNodeEvents_OnNodeEditTextEventHandler A_1);
        /// <summary>
        /// The drag-drop handler returns int for every call, whatever value Test carries, so one
        /// handler must cover both values of that flag.
        /// </summary>
        void add_OnNodeDragDrop(ISDBTreeNodeEvents_OnNodeDragDropEventHandler A_1);
        void remove_OnNodeDragDrop(ISDBTreeNodeEvents_OnNodeDragDropEventHandler A_1);
        void add_OnNodeFocused(ISDBTreeNodeEvents_OnNodeFocusedEventHandler A_1);
        void remove_OnNodeFocused(ISDBTreeNodeEvents_OnNodeFocusedEventHandler A_1);
    }

    [ComImport, Guid("CB4BFF25-1F10-495B-812A-AE78FDC0A163"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ISDBUIButtonEvents
    {
        /// <summary>
        /// OnClick carries no arguments, so a handler that serves several buttons cannot tell them
        /// apart from the call alone. It has to capture its button when it is attached.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnClick();
    }
    [ComVisible(false)]
    public delegate void ISDBUIButtonEvents_OnClickEventHandler();
    /// <summary>
    /// Button clicks are attached through add_OnClick and detached through remove_OnClick, called
    /// by name.
    /// </summary>
    [ComEventInterface(typeof(ISDBUIButtonEvents), typeof(ISDBUIButtonEvents_EventProvider)), ComVisible(false)]
    public interface ISDBUIButtonEvents_Event
    {
        void add_OnClick(ISDBUIButtonEvents_OnClickEventHandler A_1);
        void remove_OnClick(ISDBUIButtonEvents_OnClickEventHandler A_1);
    }

    [ComImport, Guid("467E8FA3-AA2C-4828-A8B9-5AFE6C351E22"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ISDBUIDockablePanelEvents
    {
        /// <summary>
        /// OnClose and OnDockChanged both pass an IDispatch Control and share a signature, yet each
        /// needs its own delegate type when attached.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnClose([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnDockChanged([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
    }
    /// <summary>
    /// This delegate type differs from ISDBUIFormEvents_OnCloseEventHandler, so a delegate instance
    /// built for a form's close event cannot be passed here.
    /// </summary>
    [ComVisible(false)]
    public delegate void ISDBUIDockablePanelEvents_OnCloseEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
    [ComVisible(false)]
    public delegate void ISDBUIDockablePanelEvents_OnDockChangedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
    [ComEventInterface(typeof(ISDBUIDockablePanelEvents), typeof(ISDBUIDockablePanelEvents_EventProvider)), ComVisible(false)]
    public interface ISDBUIDockablePanelEvents_Event
    {
        void add_OnClose(ISDBUIDockablePanelEvents_OnCloseEventHandler A_1);
        void remove_OnClose(ISDBUIDockablePanelEvents_OnCloseEventHandler A_1);
        void add_OnDockChanged(ISDBUIDockablePanelEvents_OnDockChangedEventHandler A_1);
        void remove_OnDockChanged(ISDBUIDockablePanelEvents_OnDockChangedEventHandler A_1);
    }

    [ComImport, Guid("5D05EB93-3C97-4D3E-9567-449F08603E9F"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ISDBUIDropDownEvents
    {
        /// <summary>
        /// OnSelect and OnChange share a signature, so a handler meant for both must be attached
        /// through add_OnSelect and add_OnChange separately.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnSelect([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnChange([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
    }
    [ComVisible(false)]
    public delegate void ISDBUIDropDownEvents_OnSelectEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
    [ComVisible(false)]
    public delegate void ISDBUIDropDownEvents_OnChangeEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
    [ComEventInterface(typeof(ISDBUIDropDownEvents), typeof(ISDBUIDropDownEvents_EventProvider)), ComVisible(false)]
    public interface ISDBUIDropDownEvents_Event
    {
        void add_OnSelect(ISDBUIDropDownEvents_OnSelectEventHandler A_1);
        void remove_OnSelect(ISDBUIDropDownEvents_OnSelectEventHandler A_1);
        void add_OnChange(ISDBUIDropDownEvents_OnChangeEventHandler A_1);
        void remove_OnChange(ISDBUIDropDownEvents_OnChangeEventHandler A_1);
    }

    /// <summary>
    /// Declares no methods, and its _Event interface below declares no members, so there is nothing
    /// to attach through this pair. The same holds for the ActiveX, check box, group box, panel,
    /// radio button, transparent panel and tree-list item pairs that follow.
    /// </summary>
    [ComImport, Guid("2021D0EE-743F-48C2-9A71-2274D919A4B0"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ISDBUILabelEvents
    {
    }
    /// <summary>
    /// The attribute still names a source interface and a provider type, tying this empty event
    /// interface to them.
    /// </summary>
    [ComEventInterface(typeof(ISDBUILabelEvents), typeof(ISDBUILabelEvents_EventProvider)), ComVisible(false)]
    public interface ISDBUILabelEvents_Event
    {
    }

    [ComImport, Guid("F0FAD6A4-58E1-4A77-B9D7-38BEBB7E94DB"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ISDBUIActiveXEvents
    {
    }
    [ComEventInterface(typeof(ISDBUIActiveXEvents), typeof(ISDBUIActiveXEvents_EventProvider)), ComVisible(false)]
    public interface ISDBUIActiveXEvents_Event
    {
    }

    [ComImport, Guid("77542E92-A4C7-4E9D-BAC6-27BFEDFF5066"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ISDBUICheckBoxEvents
    {
    }
    [ComEventInterface(typeof(ISDBUICheckBoxEvents), typeof(ISDBUICheckBoxEvents_EventProvider)), ComVisible(false)]
    public interface ISDBUICheckBoxEvents_Event
    {
    }

    [ComImport, Guid("DC3B33DB-6EB4-4572-B78D-F3A7DE19DA13"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ISDBUIGroupBoxEvents
    {
    }
    [ComEventInterface(typeof(ISDBUIGroupBoxEvents), typeof(ISDBUIGroupBoxEvents_EventProvider)), ComVisible(false)]
    public interface ISDBUIGroupBoxEvents_Event
    {
    }

    [ComImport, Guid("7B77283E-8D67-4345-8DD4-52A85FBCA77D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ISDBUIPanelEvents
    {
    }
    [ComEventInterface(typeof(ISDBUIPanelEvents), typeof(ISDBUIPanelEvents_EventProvider)), ComVisible(false)]
    public interface ISDBUIPanelEvents_Event
    {
    }

    [ComImport, Guid("DFD15D10-15CB-4F67-A53B-2F566354A93B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ISDBUIRadioButtonEvents
    {
    }
    [ComEventInterface(typeof(ISDBUIRadioButtonEvents), typeof(ISDBUIRadioButtonEvents_EventProvider)), ComVisible(false)]
    public interface ISDBUIRadioButtonEvents_Event
    {
    }

    [ComImport, Guid("A1B9F539-6A04-418F-97F2-BECEBAAC9B82"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ISDBUITranspPanelEvents
    {
    }
    [ComEventInterface(typeof(ISDBUITranspPanelEvents), typeof(ISDBUITranspPanelEvents_EventProvider)), ComVisible(false)]
    public interface ISDBUITranspPanelEvents_Event
    {
    }

    [ComImport, Guid("6AD02240-8A94-4D3A-9BD0-0A0C346F92B5"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ISDBUITreeListItemEvents
    {
    }
    [ComEventInterface(typeof(ISDBUITreeListItemEvents), typeof(ISDBUITreeListItemEvents_EventProvider)), ComVisible(false)]
    public interface ISDBUITreeListItemEvents_Event
    {
    }

    /// <summary>
    /// Four add_/remove_ pairs cover OnGetText, OnFocusChanged, OnExpanding and OnChecked. Each
    /// takes its own delegate type, so handlers are attached by explicit calls such as
    /// add_OnExpanding(handler).
    /// </summary>
    [ComEventInterface(typeof(ISDBUITreeListEvents), typeof(ISDBUITreeListEvents_EventProvider)), ComVisible(false)]
    public interface ISDBUITreeListEvents_Event
    {
        void add_OnGetText(ISDBUITreeListEvents_OnGetTextEventHandler A_1);
        void remove_OnGetText(ISDBUITreeListEvents_OnGetTextEventHandler A_1);
        void add_OnFocusChanged(ISDBUITreeListEvents_OnFocusChangedEventHandler A_1);
        void remove_OnFocusChanged(ISDBUITreeListEvents_OnFocusChangedEventHandler A_1);
        void add_OnExpanding(ISDBUITreeListEvents_OnExpandingEventHandler A_1);
        void remove_OnExpanding(ISDBUITreeListEvents_OnExpandingEventHandler A_1);
        void add_OnChecked(ISDBUITreeListEvents_OnCheckedEventHandler A_1);
        void remove_OnChecked(ISDBUITreeListEvents_OnCheckedEventHandler A_1);
    }

    /// <summary>
    /// The edit control has its own OnKeyUp with its own delegate type, separate from
    /// ISDBUICommonEvents' OnKeyUp, so attaching a handler to one does not attach it to the other.
    /// </summary>
    [ComEventInterface(typeof(ISDBUIEditEvents), typeof(ISDBUIEditEvents_EventProvider)), ComVisible(false)]
    public interface ISDBUIEditEvents_Event
    {
        void add_OnChange(ISDBUIEditEvents_OnChangeEventHandler A_1);
        void remove_OnChange(ISDBUIEditEvents_OnChangeEventHandler A_1);
        void add_OnKeyUp(ISDBUIEditEvents_OnKeyUpEventHandler A_1);
        void remove_OnKeyUp(ISDBUIEditEvents_OnKeyUpEventHandler A_1);
    }

    [ComEventInterface(typeof(ISDBUIFormEvents), typeof(ISDBUIFormEvents_EventProvider)), ComVisible(false)]
    public interface ISDBUIFormEvents_Event
    {
        /// <summary>
        /// This OnClose takes ISDBUIFormEvents_OnCloseEventHandler, a different type from the
        /// dockable panel's close delegate, so one delegate instance cannot be passed to both.
        /// </summary>
        void add_OnClose(ISDBUIFormEvents_OnCloseEventHandler A_1);
        void remove_OnClose(ISDBUIFormEvents_OnCloseEventHandler A_1);
    }

    /// <summary>
    /// The list box, mask edit, multi-line edit, spin edit and trackbar each expose only OnChange
    /// through an add_/remove_ pair, and each uses a distinct delegate type.
    /// </summary>
    [ComEventInterface(typeof(ISDBUIListBoxEvents), typeof(ISDBUIListBoxEvents_EventProvider)), ComVisible(false)]
    public interface ISDBUIListBoxEvents_Event
    {
        void add_OnChange(ISDBUIListBoxEvents_OnChangeEventHandler A_1);
        void remove_OnChange(ISDBUIListBoxEvents_OnChangeEventHandler A_1);
    }

    [ComEventInterface(typeof(ISDBUIMaskEditEvents), typeof(ISDBUIMaskEditEvents_EventProvider)), ComVisible(false)]
    public interface ISDBUIMaskEditEvents_Event
    {
        void add_OnChange(ISDBUIMaskEditEvents_OnChangeEventHandler A_1);
        void remove_OnChange(ISDBUIMaskEditEvents_OnChangeEventHandler A_1);
    }

    [ComEventInterface(typeof(ISDBUIMultiLineEditEvents), typeof(ISDBUIMultiLineEditEvents_EventProvider)), ComVisible(false)]
    public interface ISDBUIMultiLineEditEvents_Event
    {
        void add_OnChange(ISDBUIMultiLineEditEvents_OnChangeEventHandler A_1);
        void remove_OnChange(ISDBUIMultiLineEditEvents_OnChangeEventHandler A_1);
    }

    [ComEventInterface(typeof(ISDBUISpinEditEvents), typeof(ISDBUISpinEditEvents_EventProvider)), ComVisible(false)]
    public interface ISDBUISpinEditEvents_Event
    {
        void add_OnChange(ISDBUISpinEditEvents_OnChangeEventHandler A_1);
        void remove_OnChange(ISDBUISpinEditEvents_OnChangeEventHandler A_1);
    }

    /// <summary>
    /// ISDBUITrackBarEvents_EventProvider implements this pair. Its add_OnChange Advises a new sink
    /// helper on every call, and its remove_OnChange detaches the first helper whose delegate
    /// equals the argument.
    /// </summary>
    [ComEventInterface(typeof(ISDBUITrackBarEvents), typeof(ISDBUITrackBarEvents_EventProvider)), ComVisible(false)]
    public interface ISDBUITrackBarEvents_Event
    {
        /// <summary>
        /// Adding the same handler twice creates two subscriptions, so the handler runs twice per
        /// change, and two remove_OnChange calls are needed to detach it fully.
        /// </summary>
        void add_OnChange(ISDBUITrackBarEvents_OnChangeEventHandler A_1);
        /// <summary>
        /// Removing a handler that was never added, or calling this before any add, leaves the
        /// provider unchanged. Removing the last one releases the connection point, and the next
        /// add looks it up again.
        /// </summary>
        void remove_OnChange(ISDBUITrackBarEvents_OnChangeEventHandler A_1);
    }
}
