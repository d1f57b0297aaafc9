// Stand-in for the MediaMonkey player: the subscriptions to the application's events, each handed to the
// plug-in's event provider (EventSource.cs).
using SongsDB;

namespace MediaMonkey
{
    public partial class Application
    {
        public void add_OnTrackProperties(ISDBApplicationEvents_OnTrackPropertiesEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnTrackProperties(A_1); }
        public void remove_OnTrackProperties(ISDBApplicationEvents_OnTrackPropertiesEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnTrackProperties(A_1); }
        public void add_OnShutdown(ISDBApplicationEvents_OnShutdownEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnShutdown(A_1); }
        public void remove_OnShutdown(ISDBApplicationEvents_OnShutdownEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnShutdown(A_1); }
        public void add_OnPlay(ISDBApplicationEvents_OnPlayEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnPlay(A_1); }
        public void remove_OnPlay(ISDBApplicationEvents_OnPlayEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnPlay(A_1); }
        public void add_OnPause(ISDBApplicationEvents_OnPauseEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnPause(A_1); }
        public void remove_OnPause(ISDBApplicationEvents_OnPauseEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnPause(A_1); }
        public void add_OnStop(ISDBApplicationEvents_OnStopEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnStop(A_1); }
        public void remove_OnStop(ISDBApplicationEvents_OnStopEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnStop(A_1); }
        public void add_OnChangedSelection(ISDBApplicationEvents_OnChangedSelectionEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnChangedSelection(A_1); }
        public void remove_OnChangedSelection(ISDBApplicationEvents_OnChangedSelectionEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnChangedSelection(A_1); }
        public void add_OnBeforeTracksMove(ISDBApplicationEvents_OnBeforeTracksMoveEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnBeforeTracksMove(A_1); }
        public void remove_OnBeforeTracksMove(ISDBApplicationEvents_OnBeforeTracksMoveEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnBeforeTracksMove(A_1); }
        public void add_OnTrackConverted(ISDBApplicationEvents_OnTrackConvertedEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnTrackConverted(A_1); }
        public void remove_OnTrackConverted(ISDBApplicationEvents_OnTrackConvertedEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnTrackConverted(A_1); }
        public void add_OnTrackAdded(ISDBApplicationEvents_OnTrackAddedEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnTrackAdded(A_1); }
        public void remove_OnTrackAdded(ISDBApplicationEvents_OnTrackAddedEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnTrackAdded(A_1); }
        public void add_OnSeek(ISDBApplicationEvents_OnSeekEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnSeek(A_1); }
        public void remove_OnSeek(ISDBApplicationEvents_OnSeekEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnSeek(A_1); }
        public void add_OnTrackDeleting(ISDBApplicationEvents_OnTrackDeletingEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnTrackDeleting(A_1); }
        public void remove_OnTrackDeleting(ISDBApplicationEvents_OnTrackDeletingEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnTrackDeleting(A_1); }
        public void add_OnIdle(ISDBApplicationEvents_OnIdleEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnIdle(A_1); }
        public void remove_OnIdle(ISDBApplicationEvents_OnIdleEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnIdle(A_1); }
        public void add_OnTrackListSelectionChanged(ISDBApplicationEvents_OnTrackListSelectionChangedEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnTrackListSelectionChanged(A_1); }
        public void remove_OnTrackListSelectionChanged(ISDBApplicationEvents_OnTrackListSelectionChangedEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnTrackListSelectionChanged(A_1); }
        public void add_OnNowPlayingSelectionChanged(ISDBApplicationEvents_OnNowPlayingSelectionChangedEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnNowPlayingSelectionChanged(A_1); }
        public void remove_OnNowPlayingSelectionChanged(ISDBApplicationEvents_OnNowPlayingSelectionChangedEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnNowPlayingSelectionChanged(A_1); }
        public void add_OnShuffleClicked(ISDBApplicationEvents_OnShuffleClickedEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnShuffleClicked(A_1); }
        public void remove_OnShuffleClicked(ISDBApplicationEvents_OnShuffleClickedEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnShuffleClicked(A_1); }
        public void add_OnRepeatClicked(ISDBApplicationEvents_OnRepeatClickedEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnRepeatClicked(A_1); }
        public void remove_OnRepeatClicked(ISDBApplicationEvents_OnRepeatClickedEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnRepeatClicked(A_1); }
        public void add_OnNowPlayingModified(ISDBApplicationEvents_OnNowPlayingModifiedEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnNowPlayingModified(A_1); }
        public void remove_OnNowPlayingModified(ISDBApplicationEvents_OnNowPlayingModifiedEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnNowPlayingModified(A_1); }
        public void add_OnTrackEnd(ISDBApplicationEvents_OnTrackEndEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnTrackEnd(A_1); }
        public void remove_OnTrackEnd(ISDBApplicationEvents_OnTrackEndEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnTrackEnd(A_1); }
        public void add_OnOptionsChange(ISDBApplicationEvents_OnOptionsChangeEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnOptionsChange(A_1); }
        public void remove_OnOptionsChange(ISDBApplicationEvents_OnOptionsChangeEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnOptionsChange(A_1); }
        public void add_OnFilterChange(ISDBApplicationEvents_OnFilterChangeEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnFilterChange(A_1); }
        public void remove_OnFilterChange(ISDBApplicationEvents_OnFilterChangeEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnFilterChange(A_1); }
        public void add_OnTrackListFilling(ISDBApplicationEvents_OnTrackListFillingEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnTrackListFilling(A_1); }
        public void remove_OnTrackListFilling(ISDBApplicationEvents_OnTrackListFillingEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnTrackListFilling(A_1); }
        public void add_OnTrackListFilled(ISDBApplicationEvents_OnTrackListFilledEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnTrackListFilled(A_1); }
        public void remove_OnTrackListFilled(ISDBApplicationEvents_OnTrackListFilledEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnTrackListFilled(A_1); }
        public void add_OnPlaybackEnd(ISDBApplicationEvents_OnPlaybackEndEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnPlaybackEnd(A_1); }
        public void remove_OnPlaybackEnd(ISDBApplicationEvents_OnPlaybackEndEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnPlaybackEnd(A_1); }
        public void add_OnTrackSkipped(ISDBApplicationEvents_OnTrackSkippedEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnTrackSkipped(A_1); }
        public void remove_OnTrackSkipped(ISDBApplicationEvents_OnTrackSkippedEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnTrackSkipped(A_1); }
        public void add_OnDownloadFinished(ISDBApplicationEvents_OnDownloadFinishedEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnDownloadFinished(A_1); }
        public void remove_OnDownloadFinished(ISDBApplicationEvents_OnDownloadFinishedEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnDownloadFinished(A_1); }
        public void add_OnTrackListModified(ISDBApplicationEvents_OnTrackListModifiedEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnTrackListModified(A_1); }
        public void remove_OnTrackListModified(ISDBApplicationEvents_OnTrackListModifiedEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnTrackListModified(A_1); }
        public void add_OnCompletePlaybackEnd(ISDBApplicationEvents_OnCompletePlaybackEndEventHandler A_1) { Events<ISDBApplicationEvents_Event>().add_OnCompletePlaybackEnd(A_1); }
        public void remove_OnCompletePlaybackEnd(ISDBApplicationEvents_OnCompletePlaybackEndEventHandler A_1) { Events<ISDBApplicationEvents_Event>().remove_OnCompletePlaybackEnd(A_1); }
    }
}
