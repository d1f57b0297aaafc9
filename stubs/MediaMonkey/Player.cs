// Stand-in for the MediaMonkey player: its player, which plays nothing but keeps the state that a
// player has (the now-playing list, the song, playing or paused, time, volume, shuffle, repeat) and
// raises the player's events whenever that state changes, whoever changed it.
using System;
using System.Collections.Generic;
using SongsDB;

namespace MediaMonkey
{
    public class Player : SDBPlayer
    {
        private readonly Application application;
        private readonly List<SDBSongData> nowPlaying = new List<SDBSongData>();
        private int currentSongIndex;
        private bool shuffle;
        private bool repeat;

        public Player(Application application)
        {
            this.application = application;
            Volume = 1.0;
        }

        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        /// <summary>
        /// Always false in this stub, which never starts real playback; MediaMonkey reports true
        /// while it is starting a song's playback.
        /// </summary>
        public bool isStartingPlayback { get { return false; } }
        /// <summary>
        /// PlaybackTime in this stub only holds the number last set, or 0 after a stop or a change
        /// of song. It does not advance while playing, and setting it seeks nothing, unlike
        /// MediaMonkey, where the time moves with the playing song and setting it seeks.
        /// </summary>
        public int PlaybackTime { get; set; }
        public double Volume { get; set; }

        public bool isShuffle
        {
            get { return shuffle; }
            set
            {
                shuffle = value;
                application.Raise<ISDBApplicationEvents>(sink => sink.OnShuffleClicked());
            }
        }

        public bool isRepeat
        {
            get { return repeat; }
            set
            {
                repeat = value;
                application.Raise<ISDBApplicationEvents>(sink => sink.OnRepeatClicked());
            }
        }

        public int CurrentSongLength
        {
            get { return CurrentSong == null ? 0 : CurrentSong.SongLength; }
        }

        public SDBSongData CurrentSong
        {
            get
            {
                lock (nowPlaying)
                {
                    return currentSongIndex < nowPlaying.Count ? nowPlaying[currentSongIndex] : null;
                }
            }
        }

        public int CurrentSongIndex
        {
            get { return currentSongIndex; }
            set
            {
                currentSongIndex = value;
                PlaybackTime = 0;
                application.Raise<ISDBApplicationEvents>(sink => sink.OnNowPlayingSelectionChanged());
            }
        }

        public SDBSongList CurrentPlaylist
        {
            get
            {
                lock (nowPlaying)
                {
                    return new SongList(new List<SDBSongData>(nowPlaying));
                }
            }
        }

        public void Play()
        {
            if (CurrentSong == null)
            {
                return;
            }
            isPlaying = true;
            isPaused = false;
            application.Raise<ISDBApplicationEvents>(sink => sink.OnPlay());
        }

        /// <summary>
        /// Pauses playback, or resumes it when it is paused.
        /// </summary>
        public void Pause()
        {
            if (!isPlaying)
            {
                return;
            }
            isPaused = !isPaused;
            application.Raise<ISDBApplicationEvents>(sink => sink.OnPause());
        }

        public void Stop()
        {
            isPlaying = false;
            isPaused = false;
            PlaybackTime = 0;
            application.Raise<ISDBApplicationEvents>(sink => sink.OnStop());
        }

        public void Next()
        {
            Move(shuffle ? new Random().Next(Math.Max(1, nowPlaying.Count)) : currentSongIndex + 1);
        }

        public void Previous()
        {
            Move(currentSongIndex - 1);
        }

        /// <summary>
        /// Ends the current song and goes to another; past either end it wraps with repeat, else stops.
        /// </summary>
        private void Move(int index)
        {
            if (isPlaying)
            {
                application.Raise<ISDBApplicationEvents>(sink => sink.OnTrackEnd());
            }
            int count = nowPlaying.Count;
            if (index < 0 || index >= count)
            {
                if (!repeat || count == 0)
                {
                    Stop();
                    return;
                }
                index = (index + count) % count;
            }
            CurrentSongIndex = index;
            if (isPlaying)
            {
                Play();
            }
        }

        public void PlaylistClear()
        {
            lock (nowPlaying)
            {
                nowPlaying.Clear();
            }
            currentSongIndex = 0;
            if (isPlaying)
            {
                Stop();
            }
        }

        public void PlaylistAddTrack(SDBSongData Track)
        {
            lock (nowPlaying)
            {
                nowPlaying.Add(Track);
            }
        }

        public void PlaylistAddTracks(SDBSongList Tracks)
        {
            for (int i = 0; i < Tracks.Count; i++)
            {
                PlaylistAddTrack(Tracks[i]);
            }
        }
    }
}
