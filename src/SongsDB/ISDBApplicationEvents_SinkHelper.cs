/*
 * Receives the application's COM event callbacks and forwards each one to a managed delegate held
 * in a public field, with one field per callback. The class implements ISDBApplicationEvents, and
 * COM reaches it only through that interface. Each method checks its own field; a null field makes
 * the callback do nothing. So a single instance serves only the handlers that have been assigned
 * to it. m_dwCookie is zero after construction and is there for the owner to store the connection
 * cookie in.
 */
namespace SongsDB {
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Protection;

/// <summary>
/// ClassInterfaceType.None gives COM clients no class interface, so they reach the object only
/// through the interfaces it implements; FHidden marks the type as hidden in the type library.
/// </summary>
[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class ISDBApplicationEvents_SinkHelper : ISDBApplicationEvents {

  #region ISDBApplicationEvents Members

  /// <summary>
  /// Every member of this class carries NoInlining, which keeps the JIT from inlining its body into
  /// callers.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnTrackProperties(SDBSongList A_1) {
    // A null field means no handler is attached for this callback, so the notification is dropped
    // without error.
    if (m_OnTrackPropertiesDelegate != null) {
      // The argument is passed through unchanged, so a null song list reaches the handler as null.
      m_OnTrackPropertiesDelegate(A_1);
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnShutdown() {
    if (m_OnShutdownDelegate != null) {
      m_OnShutdownDelegate();
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnPlay() {
    if (m_OnPlayDelegate != null) {
      m_OnPlayDelegate();
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnPause() {
    if (m_OnPauseDelegate != null) {
      m_OnPauseDelegate();
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnStop() {
    if (m_OnStopDelegate != null) {
      m_OnStopDelegate();
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnChangedSelection() {
    if (m_OnChangedSelectionDelegate != null) {
      m_OnChangedSelectionDelegate();
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnBeforeTracksMove(SDBSongList A_1, SDBStringList A_2, bool A_3) {
    // All three arguments go to the handler in the order COM delivered them, with no checks or
    // conversion.
    if (m_OnBeforeTracksMoveDelegate != null) {
      m_OnBeforeTracksMoveDelegate(A_1, A_2, A_3);
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnTrackConverted(SDBSongData A_1, SDBSongData A_2) {
    if (m_OnTrackConvertedDelegate != null) {
      m_OnTrackConvertedDelegate(A_1, A_2);
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnTrackAdded(SDBSongData A_1) {
    if (m_OnTrackAddedDelegate != null) {
      m_OnTrackAddedDelegate(A_1);
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnSeek() {
    if (m_OnSeekDelegate != null) {
      m_OnSeekDelegate();
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public bool OnTrackDeleting(SDBSongData A_1, bool A_2) {
    // This is the one callback that returns a value. With no handler it returns false; otherwise
    // && short-circuits past the null test and the handler's own bool is returned, so a handler
    // answering true makes this return true.
    return m_OnTrackDeletingDelegate != null && m_OnTrackDeletingDelegate(A_1, A_2);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnIdle() {
    if (m_OnIdleDelegate != null) {
      m_OnIdleDelegate();
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnTrackListSelectionChanged() {
    if (m_OnTrackListSelectionChangedDelegate != null) {
      m_OnTrackListSelectionChangedDelegate();
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnNowPlayingSelectionChanged() {
    if (m_OnNowPlayingSelectionChangedDelegate != null) {
      m_OnNowPlayingSelectionChangedDelegate();
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnShuffleClicked() {
    if (m_OnShuffleClickedDelegate != null) {
      m_OnShuffleClickedDelegate();
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnRepeatClicked() {
    if (m_OnRepeatClickedDelegate != null) {
      m_OnRepeatClickedDelegate();
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnNowPlayingModified() {
    if (m_OnNowPlayingModifiedDelegate != null) {
      m_OnNowPlayingModifiedDelegate();
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnTrackEnd() {
    if (m_OnTrackEndDelegate != null) {
      m_OnTrackEndDelegate();
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnOptionsChange() {
    if (m_OnOptionsChangeDelegate != null) {
      m_OnOptionsChangeDelegate();
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnFilterChange() {
    if (m_OnFilterChangeDelegate != null) {
      m_OnFilterChangeDelegate();
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnTrackListFilling() {
    if (m_OnTrackListFillingDelegate != null) {
      m_OnTrackListFillingDelegate();
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnTrackListFilled() {
    if (m_OnTrackListFilledDelegate != null) {
      m_OnTrackListFilledDelegate();
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnPlaybackEnd() {
    if (m_OnPlaybackEndDelegate != null) {
      m_OnPlaybackEndDelegate();
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnTrackSkipped(SDBSongData A_1) {
    if (m_OnTrackSkippedDelegate != null) {
      m_OnTrackSkippedDelegate(A_1);
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnDownloadFinished(string A_1, bool A_2, int A_3) {
    // The string, bool and int are handed to the handler as they arrive, with no validation of the
    // string or range check on the int.
    if (m_OnDownloadFinishedDelegate != null) {
      m_OnDownloadFinishedDelegate(A_1, A_2, A_3);
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnTrackListModified() {
    if (m_OnTrackListModifiedDelegate != null) {
      m_OnTrackListModifiedDelegate();
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnCompletePlaybackEnd() {
    if (m_OnCompletePlaybackEndDelegate != null) {
      m_OnCompletePlaybackEndDelegate();
    }
  }

  #endregion

  #region Data

  /// <summary>
  /// There are 27 delegate fields, one per callback, and each holds a single handler. They are
  /// public so the code that owns the sink can assign a handler right after creating it; assigning
  /// again replaces the earlier handler.
  /// </summary>
  public ISDBApplicationEvents_OnTrackPropertiesEventHandler m_OnTrackPropertiesDelegate;
  public ISDBApplicationEvents_OnShutdownEventHandler m_OnShutdownDelegate;
  public ISDBApplicationEvents_OnPlayEventHandler m_OnPlayDelegate;
  public ISDBApplicationEvents_OnPauseEventHandler m_OnPauseDelegate;
  public ISDBApplicationEvents_OnStopEventHandler m_OnStopDelegate;
  public ISDBApplicationEvents_OnChangedSelectionEventHandler m_OnChangedSelectionDelegate;
  public ISDBApplicationEvents_OnBeforeTracksMoveEventHandler m_OnBeforeTracksMoveDelegate;
  public ISDBApplicationEvents_OnTrackConvertedEventHandler m_OnTrackConvertedDelegate;
  public ISDBApplicationEvents_OnTrackAddedEventHandler m_OnTrackAddedDelegate;
  public ISDBApplicationEvents_OnSeekEventHandler m_OnSeekDelegate;
  /// <summary>
  /// The return value of this field's handler becomes the result of OnTrackDeleting, unlike the
  /// other fields, whose handlers return nothing.
  /// </summary>
  public ISDBApplicationEvents_OnTrackDeletingEventHandler m_OnTrackDeletingDelegate;
  public ISDBApplicationEvents_OnIdleEventHandler m_OnIdleDelegate;
  public ISDBApplicationEvents_OnTrackListSelectionChangedEventHandler m_OnTrackListSelectionChangedDelegate;
  public ISDBApplicationEvents_OnNowPlayingSelectionChangedEventHandler m_OnNowPlayingSelectionChangedDelegate;
  public ISDBApplicationEvents_OnShuffleClickedEventHandler m_OnShuffleClickedDelegate;
  public ISDBApplicationEvents_OnRepeatClickedEventHandler m_OnRepeatClickedDelegate;
  public ISDBApplicationEvents_OnNowPlayingModifiedEventHandler m_OnNowPlayingModifiedDelegate;
  public ISDBApplicationEvents_OnTrackEndEventHandler m_OnTrackEndDelegate;
  public ISDBApplicationEvents_OnOptionsChangeEventHandler m_OnOptionsChangeDelegate;
  public ISDBApplicationEvents_OnFilterChangeEventHandler m_OnFilterChangeDelegate;
  public ISDBApplicationEvents_OnTrackListFillingEventHandler m_OnTrackListFillingDelegate;
  public ISDBApplicationEvents_OnTrackListFilledEventHandler m_OnTrackListFilledDelegate;
  public ISDBApplicationEvents_OnPlaybackEndEventHandler m_OnPlaybackEndDelegate;
  public ISDBApplicationEvents_OnTrackSkippedEventHandler m_OnTrackSkippedDelegate;
  public ISDBApplicationEvents_OnDownloadFinishedEventHandler m_OnDownloadFinishedDelegate;
  public ISDBApplicationEvents_OnTrackListModifiedEventHandler m_OnTrackListModifiedDelegate;
  public ISDBApplicationEvents_OnCompletePlaybackEndEventHandler m_OnCompletePlaybackEndDelegate;

  /// <summary>
  /// Zero until the owner overwrites it after connecting the sink, as the menu-item provider below
  /// does for its own sink helper.
  /// </summary>
  public int m_dwCookie;

  #endregion

  #region Construction

  /// <summary>
  /// Internal, so sinks can be created only from within this assembly.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal ISDBApplicationEvents_SinkHelper() {
    // Runs before any field is assigned, on every construction.
    StartupGuard.Initialize();

    // init data members
    m_dwCookie = 0;
    m_OnTrackPropertiesDelegate = null;
    m_OnShutdownDelegate = null;
    m_OnPlayDelegate = null;
    m_OnPauseDelegate = null;
    m_OnStopDelegate = null;
    m_OnChangedSelectionDelegate = null;
    m_OnBeforeTracksMoveDelegate = null;
    m_OnTrackConvertedDelegate = null;
    m_OnTrackAddedDelegate = null;
    m_OnSeekDelegate = null;
    m_OnTrackDeletingDelegate = null;
    m_OnIdleDelegate = null;
    m_OnTrackListSelectionChangedDelegate = null;
    m_OnNowPlayingSelectionChangedDelegate = null;
    m_OnShuffleClickedDelegate = null;
    m_OnRepeatClickedDelegate = null;
    m_OnNowPlayingModifiedDelegate = null;
    m_OnTrackEndDelegate = null;
    m_OnOptionsChangeDelegate = null;
    m_OnFilterChangeDelegate = null;
    m_OnTrackListFillingDelegate = null;
    m_OnTrackListFilledDelegate = null;
    m_OnPlaybackEndDelegate = null;
    m_OnTrackSkippedDelegate = null;
    m_OnDownloadFinishedDelegate = null;
    m_OnTrackListModifiedDelegate = null;
    m_OnCompletePlaybackEndDelegate = null;
  }

  #endregion
}

}
