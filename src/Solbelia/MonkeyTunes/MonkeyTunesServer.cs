/*
 * Runs a DACP remote-control server inside MediaMonkey. It overrides DACPServer's handlers,
 * turning playback commands into calls on the SongsDB Player, and answers browse, playlist and
 * artwork requests by running SQL through the host Database and wrapping the rows in response
 * objects. All handlers share static state: the SDBApplication reference, cached browse responses,
 * the optional AirfoilControl, a stopwatch and a seek timer. The MediaMonkey property must
 * therefore be set before any request is served. Player events, queue changes and playlist
 * switches call ReleaseAllLatches, so clients waiting on a status update receive fresh state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using log4net;
using log4net.Config;
using Solbelia.DACP;
using Solbelia.MediaMonkeyPlugin;
using SongsDB;

namespace Solbelia.MonkeyTunes
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDispatch)]
    public partial class MonkeyTunesServer : DACPServer
    {
        #region Constants and Fields

        /// <summary>
        /// Returned by GetApplicationName. It is used in dialog titles, the log file path, the
        /// database name reported to clients and the DJ playlist title.
        /// </summary>
        public const string APPLICATION_NAME = "MonkeyTunes";

        /// <summary>
        /// One logger for the whole class, keyed by its declaring type. Its appenders come from the
        /// XML file that the constructor loads.
        /// </summary>
        private static readonly ILog LOG = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Synthetic playlist IDs for the three fixed containers that GetPlaylists always lists
        /// first. GetPlaylistTracks and SetPlaylist switch on PLAYLIST_DJ_ID and PLAYLIST_MUSIC_ID
        /// to route them to the now-playing list instead of a library playlist. The library ID is
        /// reported as the current playlist in every status answer.
        /// </summary>
        private const int PLAYLIST_LIBRARY_ID = 99999999;
        private const int PLAYLIST_MUSIC_ID = 99999998;
        private const int PLAYLIST_DJ_ID = 99999997;
        /// <summary>
        /// Values compared with SDBSongData.TrackType in the status switches to choose the Cmmk
        /// code sent to clients. The Tracktype = 0 filters in the SQL builders use the same music
        /// value.
        /// </summary>
        private const int MM_TRACKTYPE_MUSIC = 0;
        private const int MM_TRACKTYPE_PODCAST = 1;
        private const int MM_TRACKTYPE_AUDIOBOOK = 2;
        /// <summary>
        /// Compared with the current tree node's CustomNodeId in MediaMonkey_MenuVisible. This
        /// decides whether the plugin's menu items are visible.
        /// </summary>
        private const int MENU_MONKEYTUNES = 99999;
        /// <summary>
        /// Keys into MediaMonkey.Objects for the five menu items toggled together in
        /// MediaMonkey_MenuVisible. Each key must resolve to an SDBMenuItem, or the cast there
        /// throws.
        /// </summary>
        private const string MENU_VIEW_LOG = "mnuViewLog";
        private const string MENU_REFRESH_CACHE = "mnuRefreshCache";
        private const string MENU_SUPPORT = "mnuSupport";
        private const string MENU_WEBSITE = "mnuWebsite";
        private const string MENU_ABOUT = "mnuAbout";

        // main reference to the media monkey object
        private static SDBApplication mediaMonkey = null;
        /// <summary>
        /// Tree node passed to MediaMonkey_OnFillChildren after the pairing dialog closes and
        /// whenever the client list changes. This keeps the node's child list in step with paired
        /// clients.
        /// </summary>
        private static SDBTreeNode TreeNodeMT = null;

        /// <summary>
        /// Static response caches shared by every request. Each is filled only by an unfiltered,
        /// unindexed call to its getter and then returned as-is until RefreshCache nulls it.
        /// cachedArtistsResponse and cachedArtistsBrowseResponse are always stored together by
        /// GetArtists.
        /// </summary>
        private static ArtistsResponse cachedArtistsResponse = null;
        private static BrowseResponse cachedArtistsBrowseResponse = null;
        private static BrowseResponse cachedComposersResponse = null;
        private static BrowseResponse cachedGenresResponse = null;
        private static AlbumsResponse cachedAlbumsResponse = null;

        /// <summary>
        /// Null until InitializeAirfoil runs. GetSpeakers, SetSpeakers and volume changes check it,
        /// so the server works with only the local speaker when it is absent.
        /// </summary>
        private static AirfoilControl Airfoil = null;
        /// <summary>
        /// Compared against one hour (3600000 ms) in GetDatabaseInfo. Its Restart after a refresh
        /// begins the next hour-long window.
        /// </summary>
        private static readonly Stopwatch stopWatch = new Stopwatch();
        /// <summary>
        /// Ticks every 250 ms while a client holds fast-forward or rewind. Each tick runs
        /// OnTimedEvent, which moves playback 5000 units of PlaybackTime.
        /// </summary>
        private static readonly System.Timers.Timer timer = new System.Timers.Timer(250);
        /// <summary>
        /// Direction flag read by OnTimedEvent on every tick. ControlRewind sets it to true, and
        /// ControlFastForward sets it to false.
        /// </summary>
        private static bool isRewinding = false;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public MonkeyTunesServer()
        {
            // Configures logging before anything else so that later start-up messages are
            // captured. Any failure is logged and swallowed, so constructing the server never
            // throws.
            try
            {
                // Application.ExecutablePath is the host process's executable. The config file is
                // therefore looked up next to that executable, for example in the host's folder,
                // not next to this assembly.
                FileInfo srFileInfo = new FileInfo(Application.ExecutablePath);
                string LoggerPath = srFileInfo.Directory.FullName + @"\MonkeyTunes.config";
                FileInfo ConfigFile = new FileInfo(LoggerPath);
                // ConfigureAndWatch also watches the file, so edits to the logging config take
                // effect without restarting the host.
                XmlConfigurator.ConfigureAndWatch(ConfigFile);
                LOG.InfoFormat("MonkeyTunes {0} INITIALIZATION STARTING.", Version);
            }
            catch (Exception e)
            {
                LOG.Error("FAILED MonkeyTunes INITIALIZATION ERROR: " + e.Message, e);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The MediaMonkey main reference.
        /// </summary>
        public SDBApplication MediaMonkey
        {
            // Reads and writes the static field, so every instance sees the same host object.
            // Every DACP handler dereferences it, so it must be assigned before Start.
            get { return mediaMonkey; }
            set { mediaMonkey = value; }
        } //MediaMonkey

        #endregion

        #region Override Methods

        /// <summary>
        /// Wraps base.Start so a start failure never escapes. A DACPBonjourException shows an
        /// install prompt and opens a download page in the default browser. Any other exception is
        /// logged and shown in a message box. In both cases the method returns normally, so callers
        /// cannot tell from the return that the server is not running.
        /// </summary>
        protected override void Start()
        {
            LOG.Info("DACP Server Starting...");
            try
            {
                base.Start();
            }
            catch (DACPBonjourException)
            {
                MessageBox.Show("The Bonjour service was not available to broadcast the iTunes protocol from your computer.\n" +
                    "Please install the Bonjour service from Apple before running MonkeyTunes!",
                    "MonkeyTunes",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);
                Process.Start("http://www.apple.com/support/bonjour/");
            }
            catch (Exception ex)
            {
                LOG.Error(GetApplicationName() + " failed to Start. " + ex.Message, ex);
                MessageBox.Show(GetApplicationName() + " failed to Start.\n" + ex.Message,
                    GetApplicationName() + " Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Any exception from base.Stop is logged and not rethrown. Shutdown therefore continues
        /// even if the server fails to stop cleanly.
        /// </summary>
        protected override void Stop()
        {
            LOG.Info("DACP Server Stopping...");
            try
            {
                base.Stop();
            }
            catch (Exception ex)
            {
                LOG.Error("DACP Server Failed to Stop properly! ERROR:" + ex.Message, ex);
            }
        }

        public override string GetApplicationName()
        {
            return APPLICATION_NAME;
        }

        /// <summary>
        /// Initializes the Airfoil speaker control.
        /// </summary>
        public void InitializeAirfoil()
        {
            // Creates the AirfoilControl only on the first call. Later calls skip creation and the
            // two Print calls, so calling this twice keeps the same instance.
            LOG.InfoFormat("Initializing AirfoilControl", new object[0]);
            if (Airfoil == null)
            {
                Airfoil = new AirfoilControl();
                Airfoil.PrintSpeakerSets();
                Airfoil.PrintAudioSources();
            }
        }

        /// <summary>
        /// Opens the MonkeyTunes.log file.
        /// </summary>
        public void MenuViewLogFile_OnClick()
        {
            // Builds the path from the roaming application data folder, for example
            // AppData\Roaming plus MonkeyTunes\MonkeyTunes.log. It then hands the path to
            // Process.Start, which opens it with the application associated with .log files. Any
            // error from Process.Start propagates to the caller.
            LOG.Debug("Menu->View Log Called...");
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            path = Path.Combine(path, GetApplicationName());
            path += @"\" + GetApplicationName() + ".log";
            LOG.DebugFormat("Opening Log File. Path={0}", path);
            Process.Start(path);
        }

        /// <summary>
        /// Refresh the entire cache object in memory from the Database.
        /// </summary>
        public override void RefreshCache()
        {
            // Forces every cache to rebuild by nulling each field before calling its getter with
            // no request. When the getter takes its unfiltered, unindexed branch, it stores the
            // fresh result back into the same field. The order of null-then-get matters: calling a
            // getter before nulling its field would return the old cached object.
            LOG.Info("Menu->Refresh Cache called...");

            //force a refresh
            cachedArtistsResponse = null;
            // Both artist caches are cleared before GetArtists runs. That getter fills the count
            // response and the browse response together, and returns the cached pair only while
            // the count cache is non-null.
            cachedArtistsBrowseResponse = null;
            GetArtists(null);
            cachedComposersResponse = null;
            GetComposers(null);
            cachedGenresResponse = null;
            GetGenres(null);
            cachedAlbumsResponse = null;
            GetAlbums(null);

            LOG.Info("Refresh Cache complete...");
            LOG.Info("Calling Garbage Collector...");

            // Forces a collection after the rebuild so that the replaced response objects are
            // reclaimed immediately.
            GC.Collect();
        }

        /// <summary>
        /// Displays the support page for MonkeyTunes.
        /// </summary>
        public void MenuSupport_OnClick()
        {
            LOG.Debug("Menu->Support Called...");
            // Opens the support forum page in the default browser. Exceptions from Process.Start
            // are not caught here.
            Process.Start("http://www.pluginvendor.example/forums/forumdisplay.php?fid=19");
        }

        /// <summary>
        /// Displays the website page for MonkeyTunes.
        /// </summary>
        public void MenuWebsite_OnClick()
        {
            LOG.Debug("Menu->Website Called...");
            Process.Start("http://www.pluginvendor.example/monkeytunes");
        }

        /// <summary>
        /// Displays the About Dialog.
        /// </summary>
        public void MenuAbout_OnClick()
        {
            LOG.Debug("Menu->About Called...");

            // Reads AssemblyCopyrightAttribute from this assembly without inheritance. If the
            // attribute is missing, the hard-coded text below is shown instead.
            Object[] copyRightArray = Assembly.GetExecutingAssembly()
                .GetCustomAttributes(typeof (AssemblyCopyrightAttribute), false);

            string copyright = "Copyright 2012, Solbelia Software. All right reserved.";
            if (copyRightArray.Length > 0)
            {
                copyright = ((AssemblyCopyrightAttribute) copyRightArray[0]).Copyright;
            }
            MessageBox.Show(GetApplicationName() + @" Plugin" + Environment.NewLine + "Version: "
                            + Version + Environment.NewLine
                            + copyright + Environment.NewLine,
                            @"About " + GetApplicationName(),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
        }

        public void MenuPairing_OnClick()
        {
            // Passing null makes MediaMonkey_OnNodeFocused pair with the first advertised service
            // instead of a specific tree node's client.
            LOG.Debug("Menu->Pairing Dialog Called...");
            MediaMonkey_OnNodeFocused(null);
        }

        /// <summary>
        /// Shows the pairing dialog for the selected client and refreshes the client nodes.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>A random integer.</returns>
        private int MediaMonkey_OnNodeFocused(SDBTreeNode node)
        {
            // Chooses the service to pair and shows the pairing dialog. With a null node, it takes
            // the first key from PairingServer.Services in enumeration order; otherwise it uses
            // node.CustomData. Only an OK result from the dialog pairs the service with the
            // entered passcode. Any exception is logged. After that, the tree children are always
            // refilled. The returned number is random and carries no information.
            string key = "MonkeyTunes";
            try
            {
                if (node == null)
                {
                    // The loop breaks after its first iteration, so only the first entry's key is
                    // taken. If Services is empty, the key stays "MonkeyTunes".
                    foreach (KeyValuePair<string, ZeroconfService.NetService> pair in PairingServer.Services)
                    {
                        key = pair.Key;
                        break;
                    }
                }
                else
                {
                    key = node.CustomData;
                }
                // Looking up the chosen key may throw if it is not present. The outer catch logs
                // that, and control still reaches the tree refill below.
                ZeroconfService.NetService service = PairingServer.Services[key];
                if (service != null)
                {
                    MainForm pairingRequest = new MainForm();
                    if (pairingRequest.ShowDialog() == DialogResult.OK)
                    {
                        // The passcode typed into the dialog is passed with the selected service
                        // to PairingServer.PairService.
                        string guid = pairingRequest.GetPassCode();
                        LOG.DebugFormat("Pairing with new client with Guid = {0}", guid);
                        PairingServer.PairService(service, guid);
                    }
                }
                else
                {
                    LOG.DebugFormat("Unable to find key={0} in the Client List dictionary!", key);
                }
            }
            catch (Exception e)
            {
                LOG.Error("Failed to Start MonkeyTunes.", e);
            }
            LOG.Debug("Fill Children Starting...");
            // Runs whether pairing succeeded, was cancelled or threw, so the tree always shows the
            // current client list.
            MediaMonkey_OnFillChildren(TreeNodeMT);

            // A new Random is created on each call. Callers must not rely on the value being
            // meaningful or unique.
            Random random = new Random();
            return random.Next();
        }

        /// <summary>
        /// Handles the pop-up menu if its our node.
        /// </summary>
        private void MediaMonkey_MenuVisible()
        {
            // Shows the five plugin menu items only when the focused tree node carries
            // MENU_MONKEYTUNES as its CustomNodeId, and hides them otherwise. All five are toggled
            // to the same value.
            SDBTreeNode currentNode = MediaMonkey.MainTree.CurrentNode;
            bool value = (currentNode.CustomNodeId == MENU_MONKEYTUNES);

            // set our menu items and visibility
            SDBMenuItem menuItem = (SDBMenuItem) MediaMonkey.Objects[MENU_VIEW_LOG];
            menuItem.Visible = value;
            menuItem = (SDBMenuItem) MediaMonkey.Objects[MENU_REFRESH_CACHE];
            menuItem.Visible = value;
            menuItem = (SDBMenuItem) MediaMonkey.Objects[MENU_SUPPORT];
            menuItem.Visible = value;
            menuItem = (SDBMenuItem) MediaMonkey.Objects[MENU_WEBSITE];
            menuItem.Visible = value;
            menuItem = (SDBMenuItem) MediaMonkey.Objects[MENU_ABOUT];
            menuItem.Visible = value;
        }

        /// <summary>
        /// When a song begins to play tell the DACP Server.
        /// </summary>
        private void MediaMonkey_OnPlay()
        {
            // Every player event handler below does the same thing: it logs and releases all
            // latches. Clients blocked waiting for a status change then re-query and see the new
            // track, state, shuffle or repeat setting.
            LOG.Info("onPlay() Play received signaling MonkeyTunes server of new track...");
            ReleaseAllLatches();
        }

        /// <summary>
        /// When the song is paused 
        /// </summary>
        private void MediaMonkey_OnPause()
        {
            LOG.Info("onPause() Pause received signaling MonkeyTunes server of new track...");
            ReleaseAllLatches();
        }

        /// <summary>
        /// When the user stops the player.
        /// </summary>
        private void MediaMonkey_OnStop()
        {
            LOG.Info("onStop Stop received signaling MonkeyTunes server of new track...");
            ReleaseAllLatches();
        }

        /// <summary>
        /// Gets called when a track ends.
        /// </summary>
        private void MediaMonkey_OnTrackEnd()
        {
            LOG.Info("onTrackEnd() TrackEnd received signaling MonkeyTunes server of new track...");
            ReleaseAllLatches();
        }

        /// <summary>
        /// Gets called when the Now Playing list is changed when user presses Fastforward or Rewind.
        /// </summary>
        private void MediaMonkey_OnNowPlayingSelectionChanged()
        {
            LOG.Info("onNowPlayingSelectionChanged() NowPlayingSelectionChanged received signaling MonkeyTunes server of new track...");
            ReleaseAllLatches();
        }

        /// <summary>
        /// Occurs when the user toggles shuffle on or off.
        /// </summary>
        private void MediaMonkey_OnShuffleClicked()
        {
            LOG.Info("onShuffleClicked ToogleShuffle received signaling MonkeyTunes server of new track...");
            ReleaseAllLatches();
        }

        /// <summary>
        /// Occurs when the user toggles repeat on or off.
        /// </summary>
        private void MediaMonkey_OnRepeatClicked()
        {
            LOG.Info("onRepeatClicked ToogleShuffle received signaling MonkeyTunes server of new track...");
            ReleaseAllLatches();
        }

        /// <summary>
        /// Handles the OnShutdown event of the MediaMonkey plugin.
        /// </summary>
        private void MediaMonkey_OnShutdown()
        {
            // Stops the server first, then collects and waits for pending finalizers, so
            // finalizers of released objects run before the host finishes shutting down.
            LOG.Info(@"Starting MediaMonkey_OnShutdown...");
            Stop();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Called when a client is either added OR removed.
        /// </summary>
        public override void OnClientListChanged()
        {
            // Refills the tree node's children whenever a client is added or removed, so the node
            // list matches the paired clients.
            LOG.Info("OnClientListChanged Called...");
            MediaMonkey_OnFillChildren(TreeNodeMT);
        }

        #endregion

        #region DACP Interface Members

        /// <summary>
        /// Gets the database information.
        /// </summary>
        protected override DACPResponse GetDatabaseInfo(HttpListenerRequest request)
        {
            //releases all latches for the update thread
            ReleaseAllLatches();

            //see if we need to refresh cache after an hour
            if (stopWatch.ElapsedMilliseconds > 3600000)
            {
                // RefreshCache runs on the request thread, so this database-info call takes as
                // long as rebuilding all four browse caches.
                RefreshCache();
                stopWatch.Restart();
            }

            // Miid and Mper both carry the host's DatabaseID. The same ID is later reported as
            // CurrentDatabase in status answers.
            DatabaseResponse response = new DatabaseResponse(request);
            response.Minm = GetApplicationName();
            response.Miid = MediaMonkey.Database.DatabaseID;
            response.Mper = (ulong)MediaMonkey.Database.DatabaseID;

            // Counts songs whose TREVIEW is not 1, using RecordCount, which returns 0 when the
            // query yields no row.
            int count = RecordCount("SONGS", "IDSONG", " WHERE SONGS.TREVIEW <> 1 ");
            if (count == 0)
            {
                // An item count of zero is replaced with one, so an empty library is reported as
                // containing one item.
                count = 1;
            }
            response.Mctc = count;
            return response;
        }

        /// <summary>
        /// Gets the update.
        /// </summary>
        protected override DACPResponse GetUpdate(HttpListenerRequest request)
        {
            // Builds an UpdateResponse from the request alone; no player or database state is read
            // here.
            DACPResponse response = new UpdateResponse(request);
            return response;
        }

        /// <summary>
        /// Controls the play pause.
        /// </summary>
        protected override void ControlPlayPause(HttpListenerRequest request)
        {
            LOG.Debug("/ctrl-int/1/playpause Play or Pause requested by client...");
            // Toggles by asking isPlaying: a playing player is paused, and in every other state
            // Play is called.
            if (MediaMonkey.Player.isPlaying)
            {
                MediaMonkey.Player.Pause();
            }
            else
            {
                MediaMonkey.Player.Play();
            }
        }

        /// <summary>
        /// Controls the pause.
        /// </summary>
        protected override void ControlPause(HttpListenerRequest request)
        {
            LOG.Debug("/ctrl-int/1/pause Pause requested by client...");
            MediaMonkey.Player.Pause();
        }

        /// <summary>
        /// Controls the stop.
        /// </summary>
        protected override void ControlStop(HttpListenerRequest request)
        {
            LOG.Debug("/ctrl-int/1/stop Stop requested by client...");
            MediaMonkey.Player.Stop();
        }

        /// <summary>
        /// Controls the next item.
        /// </summary>
        protected override void ControlNextItem(HttpListenerRequest request)
        {
            LOG.Debug("/ctrl-int/1/nextitem Next requested by client...");
            MediaMonkey.Player.Next();
        }

        /// <summary>
        /// Controls the previous item.
        /// </summary>
        protected override void ControlPreviousItem(HttpListenerRequest request)
        {
            LOG.Debug("/ctrl-int/1/previtem Previous requested by client...");
            MediaMonkey.Player.Previous();
        }

        /// <summary>
        /// Controls the fast forward.
        /// </summary>
        protected override void ControlFastForward(HttpListenerRequest request)
        {
            LOG.Debug("/ctrl-int/1/beginff Fast Forward requested by client...");
            // The direction flag is set before the timer starts, so the first tick moves the right
            // way. AutoReset makes ticks repeat every 250 ms until ControlPlayResume stops the
            // timer. For example, holding for one second gives four ticks, or 20000 units of
            // PlaybackTime.
            isRewinding = false;
            timer.AutoReset = true;
            timer.Start();
        }

        /// <summary>
        /// Controls the rewind.
        /// </summary>
        protected override void ControlRewind(HttpListenerRequest request)
        {
            LOG.Debug("/ctrl-int/1/beginrew Rewind requested by client...");
            // Same as fast-forward, but with isRewinding set to true, so each tick subtracts
            // instead of adding.
            isRewinding = true;
            timer.AutoReset = true;
            timer.Start();
        }

        /// <summary>
        /// Controls the play resume.
        /// </summary>
        protected override void ControlPlayResume(HttpListenerRequest request)
        {
            LOG.Debug("/ctrl-int/1/playresume Resume requested by client...");
            // Stopping the timer ends seeking. Playback continues from wherever the last tick left
            // PlaybackTime, and the player is not told to play or pause.
            timer.Stop();
        }

        /// <summary>
        /// Controls the clear queue.
        /// </summary>
        protected override void ControlClearQueue(HttpListenerRequest request)
        {
            LOG.Debug("/ctrl-int/1/cue clear Clear Queue requested by client...");
            // Clears the host's now-playing list only. No latch is released here.
            MediaMonkey.Player.PlaylistClear();
        }

        /// <summary>
        /// ctrl-int/1/genius-seed
        /// </summary>
        /// <param name="request">The request.</param>
        protected override void ControlGeniusSeed(HttpListenerRequest request)
        {
            LOG.Debug("ControlGeniusSeed Client sent /ctrl-int/1/genius-seed...");
            // Accepted but ignored; the request only produces a warning in the log.
            LOG.Warn("Genius seed not implemented in MonkeyTunes (yet)!");
        }

        /// <summary>
        /// Called when the rewind and fast forward timer elapsed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ElapsedEventArgs"/> instance containing the event data.</param>
        private void OnTimedEvent(object sender, ElapsedEventArgs e)
        {
            LOG.DebugFormat("OnTimedEvent Rewinding...", new object[0]);
            // Ticks do nothing unless the player is playing and not still starting playback, so
            // seeking cannot move a stopped or loading track.
            if (MediaMonkey.Player.isPlaying && !MediaMonkey.Player.isStartingPlayback)
            {
                if (isRewinding)
                {
                    // we are rewinding check if too close to beginning 
                    if (MediaMonkey.Player.PlaybackTime - 5000 > 0)
                    {
                        // A jump happens only if it stays above zero. For example, at 3000 the
                        // test 3000 - 5000 > 0 fails, and the position stays at 3000 instead of
                        // being clamped to the start.
                        MediaMonkey.Player.PlaybackTime = MediaMonkey.Player.PlaybackTime - 5000;
                    }
                }
                else
                {
                    // we are going forward - check if too close to end
                    if (MediaMonkey.Player.PlaybackTime + 5000 < MediaMonkey.Player.CurrentSongLength)
                    {
                        // A jump happens only if it stays below the song length. With a length of
                        // 200000, a position of 196000 gives 201000, which is not less than the
                        // length, so the position stays near the end.
                        MediaMonkey.Player.PlaybackTime = MediaMonkey.Player.PlaybackTime + 5000;
                    }
                }
            }
        } //OnTimedEvent()

        /// <summary>
        /// Gets a property from MediaMonkey like CurrentVolume or CurrentSong.
        /// </summary>
        protected override DACPResponse GetProperty(HttpListenerRequest request)
        {
            DACPResponse response = null;
            try
            {
                // A missing properties parameter makes StartsWith throw. The catch logs it and the
                // method returns null.
                string requestString = request.QueryString["properties"];
                if (requestString.StartsWith(@"dmcp.volume"))
                {
                    VolumeResponse volResponse = new VolumeResponse(request);
                    // The host volume is a fraction scaled to 0–100 for the client. For example,
                    // 0.75 becomes 75.
                    volResponse.Cmvo = Convert.ToInt32(MediaMonkey.Player.Volume*100);
                    LOG.DebugFormat(@"Returning CurrentVolume = {0}", volResponse.Cmvo);
                    response = volResponse;
                }
                else
                {
                    PropertyResponse propResponse = new PropertyResponse(request);
                    SDBSongData song = MediaMonkey.Player.CurrentSong;
                    if (song != null)
                    {
                        // The two checks run in order, so if both isPlaying and isPaused are true,
                        // the paused code wins. When neither is true, Caps keeps the response
                        // object's default.
                        if (MediaMonkey.Player.isPlaying)
                        {
                            propResponse.Caps = 0x04;
                            LOG.Debug("/ctrl-int/1/getproperty Client asked for Player Status = playing...");
                        }
                        if (MediaMonkey.Player.isPaused)
                        {
                            propResponse.Caps = 0x03;
                            LOG.Debug("/ctrl-int/1/getproperty Client asked for Player Status = paused...");
                        }
                        propResponse.Cmvo = Convert.ToInt32(MediaMonkey.Player.Volume*100);
                        propResponse.Cavs = 0;
                        propResponse.Cave = 0;
                        // Shuffle is sent as 1 or 0 and repeat as 2 or 0, so a repeat-on state is
                        // always reported with the value 2.
                        propResponse.Cash = (byte) (MediaMonkey.Player.isShuffle ? 1 : 0);
                        propResponse.Carp = (byte) (MediaMonkey.Player.isRepeat ? 2 : 0);
                        propResponse.Cann = song.Title;
                        propResponse.Cana = song.ArtistName;
                        propResponse.Canl = song.AlbumName;
                        propResponse.Cang = song.Genre;
                        propResponse.Asai = (ulong) song.Album.ID;
                        // Cant is the remaining time and Cast the total. For example, a length of
                        // 240000 at position 60000 gives Cant 180000.
                        propResponse.Cant = song.SongLength - MediaMonkey.Player.PlaybackTime;
                        propResponse.Cast = song.SongLength;
                        propResponse.CurrentDatabase = MediaMonkey.Database.DatabaseID;
                        propResponse.CurrentPlaylist = PLAYLIST_LIBRARY_ID;
                        // The index into the host's now-playing list is reported while the
                        // playlist is always the library ID, so clients see the current position
                        // but not its source playlist.
                        propResponse.CurrentPlaylistTrack = MediaMonkey.Player.CurrentSongIndex;
                        propResponse.CurrentTrack = song.ID;
                        // Music is the default code. It is only replaced by the TrackType mapping
                        // when the host's major version is 4 or higher.
                        propResponse.Cmmk = 0x00000001;

                        //set track type
                        if (MediaMonkey.VersionHi >= 4)
                        {
                            // Maps TrackType to the client code: audiobook 8, podcast 4, music and
                            // 3 give 1, 4 through 7 give 2, and any other value falls back to 1.
                            // The same mapping appears in GetCurrentPlayerStatus, and the two must
                            // be kept identical.
                            switch (song.TrackType)
                            {
                                case MM_TRACKTYPE_AUDIOBOOK:
                                    propResponse.Cmmk = 0x00000008;
                                    break;
                                case MM_TRACKTYPE_PODCAST:
                                    propResponse.Cmmk = 0x00000004;
                                    break;
                                case MM_TRACKTYPE_MUSIC:
                                case 3:
                                    propResponse.Cmmk = 0x00000001;
                                    break;
                                case 4:
                                case 5:
                                case 6:
                                case 7:
                                    propResponse.Cmmk = 0x00000002;
                                    break;
                                default:
                                    propResponse.Cmmk = 0x00000001;
                                    break;
                            }
                        }
                    }
                    // When there is no current song, the PropertyResponse is still returned, but
                    // with none of the song fields set.
                    response = propResponse;
                }
            } catch (Exception e) {LOG.Error("Exception sending response:", e);}
            return response;
        }

        /// <summary>
        /// Gets the speakers.
        /// </summary>
        protected override DACPResponse GetSpeakers(HttpListenerRequest request)
        {
            // The local player is always the first speaker, with the name and the current volume
            // scaled to 0–100. When an AirfoilControl exists, it appends its own speakers to the
            // same response.
            SpeakerResponse spkResponse = new SpeakerResponse(request);
            spkResponse.AddSpeakers("MediaMonkey", 0, Convert.ToInt32(MediaMonkey.Player.Volume*100), 1);
            DACPResponse response = spkResponse;
            if (Airfoil != null)
            {
                response = spkResponse;
                Airfoil.AddSpeakers(spkResponse);
            }
            return response;
        }

        /// <summary>
        /// Sets the speakers.
        /// </summary>
        protected override void SetSpeakers(HttpListenerRequest request)
        {
            // Without an AirfoilControl there are no extra speakers to switch, so the request is
            // ignored.
            if (Airfoil == null)
            {
                return;
            }
            // The speakers parameter is decoded from hex into 64-bit IDs. Each ID is passed to
            // AirfoilControl.SetSpeakers in the order sent.
            ulong[] speakerArray = DACPResponse.ConvertHexParameterToInt64Array(request, "speakers");
            for (int index = 0; index < speakerArray.Length; index++)
            {
                ulong speakerId = speakerArray[index];
                LOG.DebugFormat("SetSpeaker {0}", speakerId);
                if (Airfoil != null)
                {
                    Airfoil.SetSpeakers(speakerId);
                }
            }
        }

        /// <summary>
        /// Sets the property.
        /// </summary>
        protected override DACPResponse SetProperty(HttpListenerRequest request)
        {
            // Dispatches on substrings of the raw URL in a fixed order, and the first match wins.
            // A URL containing both dmcp.volume and another key is treated as a volume change
            // only.
            string uriString = request.RawUrl;

            // Whatever branch runs, the method returns null, so every property set answers with no
            // content.
            DACPResponse response = new PropertyResponse(request);
            response = null; //set NoContent

            //dmcp.volume
            try
            {
                // Cmvo is parsed from the request by VolumeResponse and scaled to the host's
                // fraction. For example, 40 becomes 0.4. The same value goes to AirfoilControl
                // when one exists, so both outputs change together.
                if (uriString.Contains(@"dmcp.volume"))
                {
                    VolumeResponse volResponse = new VolumeResponse(request);
                    double volume = Convert.ToDouble(volResponse.Cmvo*0.01);
                    LOG.DebugFormat(@"Client requesting CurrentVolume to be set to = {0}", volume);
                    MediaMonkey.Player.Volume = volume;
                    if (Airfoil != null)
                    {
                        Airfoil.SetVolume((float) volume);
                    }
                    
                }
                    //dacp.playingtime
                else if (uriString.Contains(@"dacp.playingtime"))
                {
                    // The position is parsed as a decimal integer and written straight into
                    // PlaybackTime, in the same unit the status answers use for Cant and Cast.
                    string time = request.QueryString["dacp.playingtime"];
                    int position = Convert.ToInt32(time);
                    LOG.InfoFormat("Skipping to position: {0}", position);
                    MediaMonkey.Player.PlaybackTime = position;
                }
                    //dacp.shufflestate 
                else if (uriString.Contains(@"dacp.shufflestate"))
                {
                    // Shuffle and repeat delegate to the control methods, which read their own
                    // query parameters from the same request.
                    ControlShuffle(request);
                }
                    //dacp.repeatstate
                else if (uriString.Contains(@"dacp.repeatstate"))
                {
                    ControlRepeat(request);
                }
                    //dacp.addqueuetrack 
                else if (uriString.Contains(@"dacp.addqueuetrack"))
                {
                    // The item ID is hex-decoded and matched against IDSong. The loop breaks after
                    // the first row, so at most one track is appended to the now-playing list.
                    int track = DACPResponse.ConvertHexParameterToInt(request, "dacp.addqueuetrack");
                    LOG.InfoFormat("Client adding to queue track #{0}", track);
                    string trackString = string.Format("SELECT * from SONGS WHERE Songs.IDSong={0} ORDER BY Songs.TrackOrder", track);
                    SDBSongData song = null;
                    SDBSongIterator iterator = QuerySongs(trackString);
                    while (!iterator.EOF)
                    {
                        song = iterator.Item;
                        MediaMonkey.Player.PlaylistAddTrack(song);
                        break;
                    }
                    // Bumping the database revision marks a change for session-bound responses,
                    // even when no song matched.
                    SessionBoundResponse.IncrementDatabaseRevision();
                }
                    //dacp.setrating
                else if (uriString.Contains(@"dacp.setrating"))
                {
                    // Both of these rating keys are only logged; neither changes a rating.
                    LOG.Warn("Setrating is disabled because it is dangerous.");
                }
                    //daap.songrating
                else if (uriString.Contains(@"daap.songrating"))
                {
                    LOG.Warn("Songrating is disabled because it is dangerous.");
                }
                    //dacp.userrating
                else if (uriString.Contains(@"dacp.userrating"))
                {
                    // The rating is applied to the player's current song, not to the item-spec ID,
                    // which is decoded for logging only. A rating of zero or less becomes -1; for
                    // example, 0 becomes -1 while 60 stays 60. The update runs inside a
                    // transaction whose Commit sits in finally, so the transaction is always
                    // closed even if UpdateAll throws.
                    LOG.Debug("Client requesting rating change on current song...");
                    GC.Collect();
                    int itemId = DACPResponse.ConvertHexParameterToInt(request, "item-spec");
                    int newRating = Convert.ToInt32(request.QueryString["dacp.userrating"]);
                    if (newRating <= 0)
                    {
                        newRating = -1;
                    }
                    LOG.DebugFormat("Client requesting dacp.userrating on itemId = {0} rating = {1}", itemId, newRating);
                    SDBSongData song = MediaMonkey.Player.CurrentSong;
                    if (song != null)
                    {
                        try
                        {
                            MediaMonkey.Database.BeginTransaction();
                            SDBSongList songList = MediaMonkey.NewSongList;
                            song.Rating = newRating;
                            songList.Add(song);
                            songList.UpdateAll();
                        }
                        finally
                        {
                            MediaMonkey.Database.Commit();
                        }
                    }
                }
                else
                {
                    // Keys that match no branch are logged as warnings and otherwise ignored.
                    LOG.WarnFormat("Set property ignored: {0}", uriString);
                }
            }
            catch (Exception ex)
            {
                LOG.Error("Exception setting Property.  RawUrl = " + uriString, ex);
            }
            LOG.Debug("SetProperties complete");

            return response;
        }

        /// <summary>
        /// Gets the current status of the player.
        /// </summary>
        protected override DACPResponse GetCurrentPlayerStatus(HttpListenerRequest request)
        {
            // Fills the same fields as GetProperty's non-volume branch, in a slightly different
            // order. Changes to the Caps, Cmmk or time fields must be made in both places. An
            // exception part-way through is logged, and the partly filled response is still
            // returned.
            PlayerStatusUpdateResponse response = new PlayerStatusUpdateResponse(request);
            try
            {
                SDBSongData song = MediaMonkey.Player.CurrentSong;
                if (song != null)
                {
                    if (MediaMonkey.Player.isPlaying)
                    {
                        response.Caps = 0x04;
                        LOG.Debug("GetCurrentPlayerStatus IS PLAYING");
                    }
                    if (MediaMonkey.Player.isPaused)
                    {
                        response.Caps = 0x03;
                        LOG.Debug("GetCurrentPlayerStatus IS PAUSED");
                    }
                    response.Cmvo = Convert.ToInt32(MediaMonkey.Player.Volume*100);
                    response.Cavs = 0;
                    response.Cave = 0;
                    response.Cash = (byte) (MediaMonkey.Player.isShuffle ? 1 : 0);
                    response.Carp = (byte) (MediaMonkey.Player.isRepeat ? 2 : 0);
                    response.Cann = song.Title;
                    response.Cana = song.ArtistName;
                    response.Canl = song.AlbumName;
                    response.Cang = song.Genre;
                    response.Asai = (ulong) song.Album.ID;
                    response.Cant = song.SongLength - MediaMonkey.Player.PlaybackTime;
                    response.Cast = song.SongLength;
                    response.Cmmk = 0x00000001;

                    //set track type
                    if (MediaMonkey.VersionHi >= 4)
                    {
                        // Same TrackType-to-Cmmk mapping as in GetProperty: audiobook 8, podcast
                        // 4, music and 3 give 1, 4 through 7 give 2, and anything else gives 1.
                        switch (song.TrackType)
                        {
                            case MM_TRACKTYPE_AUDIOBOOK:
                                response.Cmmk = 0x00000008;
                                break;
                            case MM_TRACKTYPE_PODCAST:
                                response.Cmmk = 0x00000004;
                                break;
                            case MM_TRACKTYPE_MUSIC:
                            case 3:
                                response.Cmmk = 0x00000001;
                                break;
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                                response.Cmmk = 0x00000002;
                                break;
                            default:
                                response.Cmmk = 0x00000001;
                                break;
                        }
                    }
                    response.CurrentDatabase = MediaMonkey.Database.DatabaseID;
                    response.CurrentPlaylist = PLAYLIST_LIBRARY_ID;
                    response.CurrentPlaylistTrack = MediaMonkey.Player.CurrentSongIndex;
                    response.CurrentTrack = song.ID;
                }
            }
            catch (Exception e)
            {
                LOG.Error("Exception sending response:", e);
            }

            return response;
        }

        /// <summary>
        /// Gets the specified artwork for a file.
        /// </summary>
        protected override DACPResponse GetArtworkResponse(HttpListenerRequest request)
        {
            // Finds a song, then the album art, checking the artwork cache before any image work.
            // An ItemId of zero or less means the current song. Album requests are checked in the
            // cache by their ID first. Any other ID is resolved by FindTrackWithCoverByItemId, and
            // a miss returns null. If no art item is usable, the response is returned without
            // artwork.
            ArtworkResponse response = new ArtworkResponse(request);
            ArtworkResponse cacheResponse = null;
            try
            {
                SDBSongData track = null;
                if (response.ItemId <= 0)
                {
                    // If nothing is playing, the track stays null and the response is returned
                    // without artwork.
                    track = MediaMonkey.Player.CurrentSong;
                }
                else
                {
                    if (string.Equals(BrowseType.Album.ToString(), response.GroupType))
                    {
                        // Cached entries are shared objects, so copying the requested width and
                        // height onto them changes the sizes seen by the next request for the same
                        // album.
                        cacheResponse = ArtworkCache.Instance.FindByID(response.ItemId);
                        if (cacheResponse != null)
                        {
                            LOG.DebugFormat("GetArtworkResponse: Artwork in the cache for Album:{0}", response.ItemId);
                            cacheResponse.Width = response.Width;
                            cacheResponse.Height = response.Height;
                            return cacheResponse;
                        }
                    }
                    track = FindTrackWithCoverByItemId(response.ItemId, response.GroupType);
                    if (track == null)
                    {
                        // Null is returned instead of an empty artwork response when no song can
                        // be found for the ID.
                        return null;
                    }
                }
                if (track != null)
                {
                    // ItemId is replaced with the song's album ID, so every path looks up and keys
                    // the cache by album. An artist request therefore hits the cache for its first
                    // album.
                    response.ItemId = track.Album.ID;
                    LOG.DebugFormat("GetArtworkResponse: for TrackID:{0} Album ID:{1}", track.ID, response.ItemId);
                    cacheResponse = ArtworkCache.Instance.FindByID(response.ItemId);
                    if (cacheResponse != null)
                    {
                        LOG.DebugFormat("GetArtworkResponse: Artwork in the cache for Album:{0}", response.ItemId);
                        cacheResponse.Width = response.Width;
                        cacheResponse.Height = response.Height;
                        return cacheResponse;
                    }

                    // method 1: album art collection
                    SDBAlbumArtItem frontCoverItem = null;
                    // Only the first item in the song's AlbumArt collection is used; any further
                    // images are ignored.
                    if (track.AlbumArt != null && track.AlbumArt.Count > 0)
                    {
                        LOG.DebugFormat("GetArtworkResponse: Artwork collection has {0}.", track.AlbumArt.Count);
                        frontCoverItem = track.AlbumArt[0];
                    }
                    // end of method 1

                    // retrieve the album art picture as jpeg  
                    if (frontCoverItem != null)
                    {
                        // if already a file return it
                        if (frontCoverItem.ItemStorage == 1 && File.Exists(frontCoverItem.PicturePath))
                        {
                            // With ItemStorage 1 and an existing file, the image is passed to the
                            // response by path without any conversion.
                            LOG.DebugFormat("GetArtworkResponse: Artwork is a file path {0}.", frontCoverItem.PicturePath);
                            response.AddArtwork(frontCoverItem.PicturePath);
                            return response;
                        }
                        
                        // save image to temp file and return it in response
                        if (frontCoverItem.ItemStorage == 0)
                        {
                            // With ItemStorage 0, the image is converted by ConvertFormatEx with
                            // the fixed arguments shown and written to a new temp file. Other
                            // storage values, or a storage value of 1 whose file is missing, fall
                            // through and leave the response without artwork.
                            LOG.DebugFormat("GetArtworkResponse: Artwork is binary = {0}.", frontCoverItem.Description);
                            string outputFile = Path.GetTempFileName();
                            LOG.DebugFormat("GetArtworkResponse: Creating binary temp file at {0}.", outputFile);
                            // The second argument lets CreateTextFile overwrite the empty file
                            // that GetTempFileName has just created.
                            SDBTextFile file = MediaMonkey.Tools.FileSystem.CreateTextFile(outputFile, true);
                            try
                            {
                                SDBImage imagePNG = frontCoverItem.Image.ConvertFormatEx(768, 768, @"", 100, 0, 1);
                                file.WriteData(imagePNG.ImageData, imagePNG.ImageDataLen);
                            }
                            finally
                            {
                                // Closing in finally releases the file handle even when conversion
                                // or writing throws, so the temp file can still be removed by
                                // later code.
                                file.Close();
                            }
                            
                            // The temp file is deleted right after AddArtwork returns, so
                            // AddArtwork must have finished reading it by then.
                            response.AddArtwork(outputFile);

                            // delete temp file from disk
                            File.Delete(outputFile);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error("Exception retrieving artwork and adding to response:", ex);
            }
            return response;
        }

        /// <summary>
        /// Gets the all the playlists for the library.
        /// </summary>
        protected override DACPResponse GetPlaylists(HttpListenerRequest request)
        {
            // Lists three fixed containers followed by one node per library playlist returned by
            // the SQL below. An exception while reading rows is logged, and the nodes added so far
            // are still returned.
            LOG.Info("GetPlaylists Entering...");
            PlaylistsResponse response = new PlaylistsResponse(request);
            try
            {
                // An empty WHERE counts every song of every track type. The same total is shown
                // for both the library and the Music containers.
                int libraryMusicCount = RecordCount("SONGS", "IDSONG", "");

                PlaylistNode node = new PlaylistNode();
                node.Miid = PLAYLIST_LIBRARY_ID;
                node.Mper = (ulong) node.Miid;
                // The library container is named after the machine, for example "DESKTOP1
                // Library".
                node.Minm = Environment.MachineName + @" Library";
                node.Abpl = 1; //main item
                node.Mimc = libraryMusicCount;
                response.Mlcl.AddLast(node);

                node = new PlaylistNode();
                node.Miid = PLAYLIST_MUSIC_ID;
                node.Mper = (ulong) node.Miid;
                node.Minm = @"Music";
                node.Aesp = 1; //enhanced playlist
                node.Aeps = 6; //master playlist
                node.Mimc = libraryMusicCount;
                response.Mlcl.AddLast(node);

                node = new PlaylistNode();
                node.Miid = PLAYLIST_DJ_ID;
                node.Mper = (ulong) node.Miid;
                node.Minm = GetApplicationName() + @" DJ";
                node.Aesp = 1; //enhanced playlist
                node.Aeps = 2; //mediamonkey automatic playlist
                // The DJ container's item count is the current size of the host's now-playing
                // list, so it changes as the queue changes.
                node.Mimc = MediaMonkey.Player.CurrentPlaylist.Count;
                response.Mlcl.AddLast(node);

                // build the query
                StringBuilder builder = new StringBuilder();
                builder.Append("SELECT Playlists.IDPlaylist, ISNULL(Playlists.IDParent,-1) AS IDPARENT, ");
                // Titles show the parent title, two colons and the child title when
                // ShowParentPlaylists is set. In both forms, the child title has any "[folder] "
                // prefix removed by the replace. For example, the title "[Auto] Top" under folder
                // "Auto" with parent "Rock" becomes "Rock::Top", or "Top" when parents are not
                // shown. A missing parent uses the folder title, and an empty parent title uses
                // '<Library>'.
                if (PairingDatabase.ShowParentPlaylists)
                {
                    builder.Append(
                        "CASE WHEN PARENT.Title IS null THEN d.Title WHEN PARENT.Title = '' THEN '<Library>' ELSE PARENT.Title END + '::' + replace(Playlists.Title, '[' + d.Title + '] ', '') AS Title, ");
                }
                else
                {
                    builder.Append(
                        "CASE WHEN PARENT.Title IS null THEN d.Title WHEN PARENT.Title = '' THEN '<Library>' ELSE replace(Playlists.Title, '[' + d.Title + '] ', '') END AS Title, ");
                }
                // count child containers too...
                builder.Append("(SELECT Count(*) FROM Playlists c WHERE c.idparent = Playlists.idplaylist) AS COUNT ");
                builder.Append("FROM Playlists LEFT JOIN Playlists as PARENT ON Playlists.idparent = PARENT.idplaylist ");
                // The inner join keeps only playlists that have a PlaylistsVirtFold row, and the
                // LIKE drops titles matching '[<]%'. The rows are ordered by playlist ID.
                builder.Append("INNER JOIN PlaylistsVirtFold d ON d.VirtualID = Playlists.idplaylist WHERE Playlists.Title NOT LIKE '[<]%' ORDER BY 1");
                string sql = builder.ToString();
                LOG.InfoFormat("GetPlaylists Query: {0}", sql);
                SDBDBIterator iterator = (SDBDBIterator) MediaMonkey.Database.OpenSQL(sql);
                while (!iterator.EOF)
                {
                    // Columns are read by position: 0 is the ID, 2 the title and 3 the child
                    // count. Column 1, the parent ID, is selected but not read.
                    string playlistName = iterator[2];
                    int playlistCount = Convert.ToInt32(iterator[3]);

                    // filter out any weird playlists from MediaMonkey
                    if (!string.IsNullOrEmpty(playlistName) && !playlistName.Contains("[<]") && !playlistName.Contains("<>"))
                    {
                        playlistName = playlistName.Replace(@"'[<]", "");
                        node = new PlaylistNode();
                        node.Miid = Convert.ToInt32(iterator[0]);
                        node.Mper = (ulong) node.Miid;
                        node.Minm = playlistName;

                        // is parent?
                        if (playlistCount > 0)
                        {
                            node.Aesp = 1; //has children so make enhanced
                            node.Mimc = 1; // has children so make them think its all songs
                        }
                        else
                        {
                            // not a parent so must be a child
                            if (playlistCount <= 0)
                            {
                                playlistCount = 0;
                            }
                            node.Mimc = playlistCount;
                            int MM_TREETYPE_PLAYLIST = 103;
                            node.Meds = MM_TREETYPE_PLAYLIST;
                        }
                        response.Mlcl.AddLast(node);
                    }
                    // EOF only changes through Next, so a row that skips this call would loop
                    // forever. Filtered rows rely on it too.
                    iterator.Next(); //always call next!
                }
                iterator = null;
            }
            catch (Exception ex)
            {
                LOG.Error("Exception retrieving playlists. ", ex);
            }

            return response;
        }

        /// <summary>
        /// Gets the all Artist for the library.
        /// </summary>
        protected override DACPResponse GetArtists(HttpListenerRequest request)
        {
            // Builds two responses from one query: an ArtistsResponse for count-style requests and
            // a BrowseResponse for browse requests. Rows are added to both on every pass.
            // Group-type or filter-genre requests match GenreAll by substring. The cache is used
            // only with no filter and no index range.
            LOG.Info("GetArtists Entering...");
            BrowseResponse response = new BrowseResponse(request);
            ArtistsResponse artistResponse = new ArtistsResponse(request);
            DACPResponse responseUsed = artistResponse;
            bool justCounting = false;
            // A null request, as sent by RefreshCache, keeps the ArtistsResponse as the one to use
            // and return.
            if (request != null)
            {
                // The match needs this exact raw URL, including session-id=1 and the parameter
                // order. A request that differs in any character takes the browse path instead.
                if (request.RawUrl.Contains(@"/browse/artists?session-id=1&meta=dmap.itemname,daap.itemname,dmap.itemcount,daap.itemcount,dmap.itemid,daap.songalbumartistid"))
                {
                    //we are just providing the count so return artistResult
                    responseUsed = artistResponse;
                    justCounting = true;
                }
                else
                {
                    responseUsed = response;
                }
            }

            try
            {
                StringBuilder sql = new StringBuilder();
                string[] media = responseUsed.QueryParams.GetValues("group-type");
                string[] genreFilter = responseUsed.QueryParams.GetValues("filter-genre");
                // Both filters build the same base query with a GenreAll LIKE clause. group-type
                // takes precedence, so its values win when both are present.
                if (media != null)
                {
                    sql.Append("SELECT s.Artist, min(s.IDArtist) AS ARTISTID, sum(s.SongLength) AS SONGLENGTH,count() AS TOTALSONGS ");
                    sql.Append("FROM Songs s, Artists a WHERE s.IDArtist=a.IDArtist AND s.Tracktype = 0 ");
                    CreateFilterSql(sql, "AND s.GenreAll like '%{0}%' ", media);
                }
                else if (genreFilter != null)
                {
                    sql.Append("SELECT s.Artist, min(s.IDArtist) AS ARTISTID, sum(s.SongLength) AS SONGLENGTH,count() AS TOTALSONGS ");
                    sql.Append("FROM Songs s, Artists a WHERE s.IDArtist=a.IDArtist AND s.Tracktype = 0 ");
                    CreateFilterSql(sql, "AND s.GenreAll like '%{0}%' ", genreFilter);
                }
                else
                {
                    // An indexed request always queries, even when the cache is filled, because
                    // the cache holds the full unindexed list.
                    if (cachedArtistsResponse == null || responseUsed.IsIndexed)
                    {
                        sql.Append("SELECT s.Artist, min(s.IDArtist) AS ARTISTID, sum(s.SongLength) AS SONGLENGTH,count() AS TOTALSONGS ");
                        sql.Append("FROM Songs s, Artists a WHERE s.IDArtist=a.IDArtist AND s.Tracktype = 0 ");
                    }
                    else
                    {
                        if (justCounting)
                        {
                            LOG.Info("GetArtist Returning Totals ONLY Returning...");
                            // Which cached object is returned depends on the counting test above,
                            // so both caches must be filled together.
                            return cachedArtistsResponse;
                        }
                        else
                        {
                            LOG.Info("GetArtist Cache Returning...");
                            return cachedArtistsBrowseResponse;
                        }
                    }
                }
                // Rows are grouped by artist name, so each name appears once. min(IDArtist) picks
                // the smallest artist ID among rows with that name.
                sql.Append("GROUP BY s.Artist ORDER BY s.Artist ASC ");

                if (responseUsed.IsIndexed)
                {
                    // Start and end indexes are inclusive. For example, start 0 and end 49 give
                    // LIMIT 50 OFFSET 0.
                    sql.AppendFormat("LIMIT {0} OFFSET {1}", responseUsed.EndIndex - responseUsed.StartIndex + 1, responseUsed.StartIndex);
                }
                string Query = sql.ToString();
                LOG.InfoFormat("GetArtists Query: {0}", Query);
                SDBDBIterator iterator = (SDBDBIterator) MediaMonkey.Database.OpenSQL(Query);
                while (!iterator.EOF)
                {
                    string artistName = iterator[0];
                    int artistId = Convert.ToInt32(iterator[1]);
                    int songLength = Convert.ToInt32(iterator[2]);
                    int totalSongs = Convert.ToInt32(iterator[3]);

                    // Rows with a null or empty artist name are skipped. Both branches call Next,
                    // so the loop always advances.
                    if ((artistName == null) || artistName.Length == 0)
                    {
                        iterator.Next();
                    }
                    else
                    {
                        response.AddArtist(artistName);
                        artistResponse.AddArtistNode(artistId, artistName, songLength, totalSongs);
                        iterator.Next();
                    }
                }
                iterator = null;
                // Only a full, unfiltered result is cached, so a later filtered or paged request
                // never sees a partial list.
                if (media == null && genreFilter == null && !responseUsed.IsIndexed)
                {
                    cachedArtistsResponse = artistResponse;
                    cachedArtistsBrowseResponse = response;
                }
            }
            catch (Exception e)
            {
                LOG.Error("Exception retrieving artist list:", e);
            }

            return responseUsed;
        }

        /// <summary>
        /// Gets the genres for the library
        /// </summary>
        protected override DACPResponse GetGenres(HttpListenerRequest request)
        {
            // Lists distinct GenreAll strings for music tracks. A filter-composer request matches
            // VComposer exactly and bypasses the cache. Otherwise a filled cache is returned,
            // unless the request is indexed.
            LOG.Info("GetGenres Entering...");
            BrowseResponse response = new BrowseResponse(request);
            StringBuilder sql = new StringBuilder();
            try
            {
                sql.Append("SELECT s.GenreAll FROM Songs s ");
                sql.Append("WHERE s.Tracktype = 0 ");

                string[] filter = response.QueryParams.GetValues("filter-composer");
                if (filter != null)
                {
                    LOG.DebugFormat("filter = {0}", filter);
                    sql.Append("AND ");
                    // CreateFilterSql writes one VComposer clause per value, with single quotes
                    // doubled, and joins them with AND.
                    CreateFilterSql(sql, "s.VComposer='{0}' ", filter);
                }
                else if (cachedGenresResponse != null && !response.IsIndexed)
                {
                    LOG.Info("GetGenres Cache returning...");
                    return cachedGenresResponse;
                }
                // Grouping by GenreAll yields each distinct stored genre string once, even when it
                // combines several genres.
                sql.Append("GROUP BY s.GenreAll ORDER BY s.GenreAll ASC ");
                
                if (response.IsIndexed)
                {
                    sql.AppendFormat("LIMIT {0} OFFSET {1}", response.EndIndex - response.StartIndex + 1, response.StartIndex);
                }
                string Query = sql.ToString();
                FillBrowseResponse(response, Query, BrowseType.Genre);
                // The cache is written only for an unfiltered, unindexed query, matching the read
                // condition above.
                if (filter == null && !response.IsIndexed)
                {
                    cachedGenresResponse = response;
                }

            }
            catch (Exception ex)
            {
                LOG.Error("Exception retrieving genres...", ex);
            }
            return response;
        }

        /// <summary>
        /// Gets the composers for the library.
        /// </summary>
        protected override DACPResponse GetComposers(HttpListenerRequest request)
        {
            // The cache is checked before the query is built, and no filter parameters are read.
            // Every unindexed request therefore returns the same composer list once it has been
            // cached.
            LOG.Info("GetComposers Entering...");
            BrowseResponse response = new BrowseResponse(request);
            try
            {
                if (cachedComposersResponse != null && !response.IsIndexed)
                {
                    LOG.Info("GetComposers Cache returning...");
                    return cachedComposersResponse;
                }

                StringBuilder sql = new StringBuilder();
                // The table name is formatted in as SONGS, giving "SELECT s.Composer FROM SONGS s
                // WHERE s.Tracktype = 0 ".
                sql.AppendFormat(
                    @"SELECT s.Composer FROM {0} s WHERE s.Tracktype = 0 ", "SONGS");
                sql.Append(@"GROUP BY s.Composer ORDER BY s.Composer ASC ");
                if (response.IsIndexed)
                {
                    // The leading space separates LIMIT from the ORDER BY clause. The inclusive
                    // index range is converted to a row count, as in the other getters.
                    sql.AppendFormat(@" LIMIT {0} OFFSET {1}", response.EndIndex - response.StartIndex + 1, response.StartIndex);
                }
                string Query = sql.ToString();
                FillBrowseResponse(response, Query, BrowseType.Composer);
                if (!response.IsIndexed)
                {
                    cachedComposersResponse = response;
                }
            }
            catch (Exception ex)
            {
                LOG.Error("Exception retrieving composers...", ex);
            }
            return response;
        }

        /// <summary>
        /// Runs the SQL against the given browse response.
        /// </summary>
        private void FillBrowseResponse(BrowseResponse browseResponse, string sql, BrowseType type)
        {
            // Reads only column 0 of each row and adds non-empty values through the Add method
            // matching the type. Any BrowseType other than Artist, Composer or Genre adds nothing
            // but still advances the iterator.
            LOG.InfoFormat("FillBrowseResponse Query: {0}", sql);
            SDBDBIterator iterator = (SDBDBIterator) MediaMonkey.Database.OpenSQL(sql);
            while (!iterator.EOF)
            {
                string text = iterator[0];
                if ((text == null) || (text.Length == 0))
                {
                    iterator.Next();
                }
                else
                {
                    switch (type)
                    {
                        case BrowseType.Artist:
                            browseResponse.AddArtist(text);
                            break;
                        case BrowseType.Composer:
                            browseResponse.AddComposer(text);
                            break;
                        case BrowseType.Genre:
                            browseResponse.AddGenre(text);
                            break;
                    }
                    iterator.Next();
                }
            }
            iterator = null;
        }

        /// <summary>
        /// Gets the albums for the library.
        /// </summary>
        protected override DACPResponse GetAlbums(HttpListenerRequest request)
        {
            // Filters are taken in a fixed precedence: group-type (optionally narrowed by artist),
            // then an Album- or Artist-prefixed filter-id, then filter-artist, filter-album and
            // filter-genre. Only a request with none of these and no index range reads or writes
            // the cache. A parse failure in filter-id is logged, and the empty response is
            // returned.
            LOG.Info("GetAlbums Entering...");
            AlbumsResponse response = new AlbumsResponse(request);
            try
            {
                StringBuilder sql = new StringBuilder();
                string[] filterArtist = response.QueryParams.GetValues("filter-artist");
                string[] filterGenre = response.QueryParams.GetValues("filter-genre");
                string[] media = response.QueryParams.GetValues("group-type");
                string[] filterAlbum = response.QueryParams.GetValues("filter-album");
                string filterId = response.QueryParams["filter-id"];
                bool cacheResponse = false;

                // Rows are grouped by album title alone, so albums sharing a title are collapsed
                // into one node. The summed SongLength becomes the album length.
                sql.Append("SELECT a.IDAlbum, s.Album, s.Artist, sum(s.SongLength) AS SONGLENGTH ");
                sql.Append("FROM Songs s, Albums a ");
                sql.Append("WHERE s.IDAlbum=a.IDAlbum AND s.Tracktype = 0 ");

                if (media != null)
                {
                    sql.Append("AND ");
                    CreateFilterSql(sql, "s.GenreAll like '%{0}%' ", media);
                    if (filterArtist != null)
                    {
                        sql.Append("AND ");
                        // Within a group-type request, the artist filter uses a substring match,
                        // while the standalone filter-artist branch below uses LIKE without
                        // wildcards.
                        CreateFilterSql(sql, "s.Artist like '%{0}%' ", filterArtist);
                    }
                }
                else if ((filterId != null) &&
                         (filterId.StartsWith(BrowseType.Album.ToString()) || filterId.StartsWith(BrowseType.Artist.ToString())))
                {
                    //This is a query from an album cover artwork request
                    if (filterId.StartsWith(BrowseType.Album.ToString()))
                    {
                        LOG.Info("GetAlbums Album browse");
                        // The numeric suffix after the enum name is the ID. For example, "Album42"
                        // filters on IDAlbum=42. A non-numeric suffix makes Convert.ToInt32 throw.
                        sql.AppendFormat("AND s.IDAlbum={0} ", Convert.ToInt32(filterId.Substring(BrowseType.Album.ToString().Length)));
                    }
                    else if (filterId.StartsWith(BrowseType.Artist.ToString()))
                    {
                        LOG.Info("GetAlbums Artist browse");
                        sql.AppendFormat("AND s.IDArtist={0} ", Convert.ToInt32(filterId.Substring(BrowseType.Artist.ToString().Length)));
                    }
                }
                else if (filterArtist != null)
                {
                    sql.Append("AND ");
                    CreateFilterSql(sql, "s.Artist like '{0}' ", filterArtist);
                }
                else if (filterAlbum != null)
                {
                    sql.Append("AND ");
                    CreateFilterSql(sql, "s.Album like '{0}' ", filterAlbum);
                }
                else if (filterGenre != null)
                {
                    sql.Append("AND ");
                    CreateFilterSql(sql, "s.GenreAll like '%{0}%' ", filterGenre);
                }
                else if (!response.IsIndexed)
                {
                    if (cachedAlbumsResponse == null)
                    {
                        // This flag marks the query for caching. It is checked after the rows are
                        // read, so an exception while reading leaves the cache empty.
                        cacheResponse = true;
                    }
                    else
                    {
                        LOG.Info("GetAlbums Cache returning...");
                        return cachedAlbumsResponse;
                    }
                }
                sql.Append("GROUP BY s.Album ORDER BY s.Album ASC ");

                if (response.IsIndexed)
                {
                    sql.AppendFormat("LIMIT {0} OFFSET {1}", response.EndIndex - response.StartIndex + 1, response.StartIndex);
                }
                string Query = sql.ToString();
                LOG.InfoFormat("GetAlbums Query: {0}", Query);
                SDBDBIterator iterator = (SDBDBIterator) MediaMonkey.Database.OpenSQL(Query);

                while (!iterator.EOF)
                {
                    int albumId = Convert.ToInt32(iterator[0]);
                    string albumName = iterator[1];
                    string artistName = iterator[2];
                    int albumLength = Convert.ToInt32(iterator[3]);

                    // Rows missing either an album or an artist name are skipped. Only rows with
                    // both become album nodes.
                    if ((albumName == null) || (albumName.Length == 0))
                    {
                        iterator.Next();
                    }
                    else if ((artistName == null) || (artistName.Length == 0))
                    {
                        iterator.Next();
                    }
                    else
                    {
                        response.AddAlbumNode(albumId, albumName, artistName, albumLength);
                        iterator.Next();
                    }
                }
                iterator = null;
                if (cacheResponse)
                {
                    cachedAlbumsResponse = response;
                }
            }
            catch (Exception e)
            {
                LOG.Error("Exception retrieving albums", e);
            }
            return response;
        }

        /// <summary>
        /// Gets the list of tracks.
        /// </summary>
        protected override DACPResponse GetTracks(HttpListenerRequest request)
        {
            // Video type requests are logged and answered with an empty TracksResponse. Any other
            // request goes through BuildTracksSQL. An empty query string falls back to the
            // now-playing list instead of querying the library.
            LOG.Info("GetTracks Entering...");
            TracksResponse response = new TracksResponse(request);
            try
            {
                string type = response.QueryParams["type"];
                LOG.DebugFormat("GetTracks type ={0}", type);
                if ((type != null) && (type.StartsWith(@"movies") ||
                    type.StartsWith(@"videos") || type.StartsWith(@"tvshow")))
                {
                    LOG.Warn("GetTracks ignoring Video request!");
                }
                else
                {
                    string Query = BuildTracksSQL(response);

                    if (string.Empty.Equals(Query))
                    {
                        LOG.Warn("GetTracks called an empty SQL Query. Returning Now Playing...");
                        return GetNowPlaying(request);
                    }

                    SDBSongIterator iterator = QuerySongs(Query);
                    while (!iterator.EOF)
                    {
                        SDBSongData song = iterator.Item;
                        // Every matching song is converted and added; there is no cap here beyond
                        // any LIMIT that BuildTracksSQL added for an indexed request.
                        TrackNode node = convertSongToTrackNode(song);
                        response.AddTrackNode(node);
                        iterator.Next();
                    }
                }

                if (response.Mlcl.Count == 0)
                {
                    LOG.WarnFormat("GetTracks DACPResponse Returned Empty Query={0}", response.GetQuery());
                }
            }
            catch (Exception e)
            {
                LOG.Error("Exception retrieving tracks", e);
            }
            return response;
        }

        /// <summary>
        /// Queues the tracks.
        /// </summary>
        protected override void QueueTracks(HttpListenerRequest request, bool clearQueue, bool beginPlaying)
        {
            // Appends the songs matched by BuildTracksSQL to the now-playing list, first clearing
            // it if requested. An empty query replaces the response with the now-playing list,
            // which is then used only for its query index. ReleaseAllLatches runs after the try
            // block, so waiting clients are released even when queueing fails.
            LOG.Info("QueueTracks Entering...");
            try
            {
                TracksResponse response = new TracksResponse(request);
                string query = BuildTracksSQL(response);
                if (!string.Empty.Equals(query))
                {
                    if (clearQueue)
                    {
                        LOG.Info("QueueTracks Clearing Queue...");
                        MediaMonkey.Player.PlaylistClear();
                        // ClearQueue is reset only after an actual clear, so it stays set when the
                        // query is empty.
                        ClearQueue = false;
                    }
                    SDBSongIterator iterator = QuerySongs(query);
                    while (!iterator.EOF)
                    {
                        SDBSongData song = iterator.Item;
                        MediaMonkey.Player.PlaylistAddTrack(song);
                        iterator.Next();
                    }
                }
                else
                {
                    // play now playing list because empty query request
                    response = (TracksResponse) GetNowPlaying(request);
                }

                //respect beginPlaying AND Shuffle from streams/websites
                if (PairingDatabase.RespectClearCueCommand && beginPlaying)
                {
                    // start playing song, but which one?
                    MediaMonkey.Player.CurrentSongIndex = response.GetQueryIndex();

                    // start playback if not already playing
                    if (!MediaMonkey.Player.isPlaying)
                    {
                        // The index comes from the request, and Play runs only when the player is
                        // idle. ControlShuffle then sets shuffle from dacp.shufflestate, turning
                        // it off when that parameter is absent.
                        MediaMonkey.Player.Play();
                    }

                    //always shuffle
                    ControlShuffle(request);
                }
            }
            catch (Exception e)
            {
                LOG.Error("Exception Queueing tracks", e);
            }

            // release the waiting queue caller
            ReleaseAllLatches();
        }

        /// <summary>
        /// Gets the tracks from the specified playlist.
        /// </summary>
        protected override DACPResponse GetPlaylistTracks(HttpListenerRequest request)
        {
            // Both the DJ and Music IDs return the now-playing list. Any other ID, including the
            // library ID, is looked up as a library playlist. Large playlists are cut to their
            // first 500 tracks; for example, 1200 tracks yield indices 0 to 499.
            LOG.Info("GetPlaylistSongs Entering...");
            TracksResponse response = new TracksResponse(request);
            try
            {
                int playlistId = response.PlaylistId;
                switch (playlistId)
                {
                    case PLAYLIST_DJ_ID:
                        response = (TracksResponse) GetNowPlaying(request);
                        break;
                    case PLAYLIST_MUSIC_ID:
                        response = (TracksResponse) GetNowPlaying(request);
                        break;
                    default:
                        SDBPlaylist playlist = GetPlaylistById(response.PlaylistId);
                        if (playlist != null)
                        {
                            SDBSongList list = playlist.Tracks;
                            int count = list.Count;
                            if (count > 500)
                            {
                                count = 500; //optimize for only 500 items
                            }
                            for (int index = 0; index <= count - 1; index++)
                            {
                                SDBSongData track = list[index];
                                TrackNode node = convertSongToTrackNode(track);
                                response.AddTrackNode(node);
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LOG.Error("Exception getting Playlist tracks", ex);
            }
            return response;
        }

        /// <summary>
        /// Loads the requested playlist into the player and starts playback.
        /// </summary>
        protected override void SetPlaylist(HttpListenerRequest request)
        {
            // Decodes container-spec and song-index from hex. The DJ ID returns at once without
            // touching the player or the latches. The Music ID keeps the current queue. Any other
            // ID replaces the queue with that playlist's tracks when the playlist is found. Then
            // the song index is set, a positive value or else 0, playback is started if idle, and
            // latches are released.
            LOG.Info("SetPlaylist Triggered...");
            try
            {
                int playlistId = DACPResponse.ConvertHexParameterToInt(request, "container-spec");
                int song = DACPResponse.ConvertHexParameterToInt(request, "song-index");
                switch (playlistId)
                {
                    case PLAYLIST_DJ_ID:
                        return;
                    case PLAYLIST_MUSIC_ID:
                        break;
                    default:
                        LOG.InfoFormat("SetPlaylist container-spec = {0} song-index = {1}", playlistId, song);
                        SDBPlaylist playlist = GetPlaylistById(playlistId);
                        if (playlist != null)
                        {
                            MediaMonkey.Player.PlaylistClear();
                            MediaMonkey.Player.PlaylistAddTracks(playlist.Tracks);
                        }
                        break;
                }
                if (song > 0)
                {
                    MediaMonkey.Player.CurrentSongIndex = song;
                }
                else
                {
                    // Zero and negative indexes both select the first entry of the queue.
                    MediaMonkey.Player.CurrentSongIndex = 0;
                }
                if (!MediaMonkey.Player.isPlaying)
                {
                    MediaMonkey.Player.Play();
                }
                ReleaseAllLatches();
            }
            catch (Exception e)
            {
                LOG.Error("Exception setting playlist", e);
            }
        }

        /// <summary>
        /// Controls the shuffle.
        /// </summary>
        protected override void ControlShuffle(HttpListenerRequest request)
        {
            // Reads dacp.shufflestate as an integer and treats any non-zero value as on. For
            // example, "0" gives off and "1" gives on. A present value also starts playback if
            // idle. A missing parameter turns shuffle off. A non-numeric value throws, is logged,
            // and leaves shuffle unchanged.
            LOG.Debug("ControlShuffle Entering...");
            try
            {
                string shuffle = request.QueryString["dacp.shufflestate"];
                Boolean value = false;
                if (shuffle != null)
                {
                    if (!MediaMonkey.Player.isPlaying)
                    {
                        MediaMonkey.Player.Play();
                    }
                    value = Convert.ToBoolean(Convert.ToInt32(shuffle));
                }
                else
                {
                    value = false;
                }
                LOG.InfoFormat("ControlShuffle Setting Shuffle = {0}", value);
                MediaMonkey.Player.isShuffle = value;
            }
            catch (Exception ex)
            {
                LOG.Error("Exception on ControlShuffle: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Controls the repeat.
        /// </summary>
        protected override void ControlRepeat(HttpListenerRequest request)
        {
            LOG.Debug("ControlRepeat Entering...");
            try
            {
                string repeat = request.QueryString["dacp.repeatstate"];
                // A missing parameter parses as 0 because Convert.ToInt32 returns zero for a null
                // string, so repeat turns off.
                int iRepeat = Convert.ToInt32(repeat);
                Boolean value = false;
                switch (iRepeat)
                {
                    // Both 1 and 2 map to the host's single repeat flag, so the two client repeat
                    // modes cannot be told apart once set.
                    case 1:
                        value = true;
                        break;
                    case 2:
                        value = true;
                        break;
                    default:
                        value = false;
                        break;
                }
                LOG.InfoFormat("ControlRepeat Setting Repeat = {0}", value);
                MediaMonkey.Player.isRepeat = value;
            }
            catch (Exception ex)
            {
                LOG.Error("Exception on ControlRepeat: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Logouts the specified request.
        /// </summary>
        protected override void Logout(HttpListenerRequest request)
        {
            LOG.Info("Logout Entering...");
            // Logout keeps no session state here; it only forces a garbage collection.
            GC.Collect();
        }

        #region Playlist Calls

        /// <summary>
        /// Perform a playlist add
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        protected override DACPResponse PlaylistAdd(HttpListenerRequest request)
        {
            LOG.Debug("PlaylistAdd() received request by client");

            EditResponse response = new EditResponse(request);
            try
            {
                // Creates a child of the playlist returned by MediaMonkey[""] with the name from
                // the playlist-name query parameter, and returns the new playlist's ID in Miid.
                // Failures are logged, and the response is returned without an ID.
                string playlistName = response.QueryParams["com.apple.itunes.playlistname"];
                LOG.InfoFormat("PlaylistAdd() received request by client to add playlistName = {0}", playlistName);
                SDBPlaylist playlistRoot = MediaMonkey[""];
                SDBPlaylist playlist = (SDBPlaylist) playlistRoot.CreateChildPlaylist(playlistName);
                response.Miid = playlist.ID;
            }
            catch (Exception ex)
            {
                LOG.Error("Exception getting PlaylistAdd: ", ex);
            }
            return response;
        }

        /// <summary>
        /// Rename a playlist
        /// </summary>
        /// <param name="request">The request.</param>
        protected override DACPResponse PlaylistRename(HttpListenerRequest request)
        {
            LOG.Debug("PlaylistRename() received request by client");

            EditResponse response = new EditResponse(request);
            try
            {
                string playlistName = response.QueryParams["com.apple.itunes.playlistname"];
                LOG.InfoFormat("PlaylistRename() received request by client to rename playlistName = {0}", playlistName);
                // Unlike GetPlaylistById, this uses PlaylistByID on every host version. The
                // response echoes the same playlist ID back in Miid.
                SDBPlaylist playlist = MediaMonkey.PlaylistByID[response.PlaylistId];
                playlist.Title = playlistName;
                response.Miid = response.PlaylistId;
            }
            catch (Exception ex)
            {
                LOG.Error("Exception getting PlaylistRename: ", ex);
            }
            return response;
        }

        /// <summary>
        /// Remove a playlist
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        protected override DACPResponse PlaylistRemove(HttpListenerRequest request)
        {
            LOG.Debug("PlaylistRemove() received request by client");

            EditResponse response = new EditResponse(request);
            try
            {
                int playlistId = response.PlaylistId;
                LOG.InfoFormat("PlaylistRemove() received request by client to remove playlist ID = {0}", playlistId);
                SDBPlaylist playlist = MediaMonkey.PlaylistByID[playlistId];
                // Deletes the playlist found by ID and echoes that ID in Miid. A lookup or delete
                // failure is only logged.
                playlist.Delete();
                response.Miid = playlistId;
            }
            catch (Exception ex)
            {
                LOG.Error("Exception getting PlaylistRemove: ", ex);
            }
            return response;
        }

        /// <summary>
        /// Refresh a playlist
        /// </summary>
        /// <param name="request">The request.</param>
        protected override DACPResponse PlaylistRefresh(HttpListenerRequest request)
        {
            LOG.Debug("PlaylistRefresh() received request by client");
            LOG.Warn("PlaylistRefresh not applicable in MonkeyTunes.");
            // Refresh does nothing here; null gives the no-content answer.
            return null; //204
        }

        /// <summary>
        /// Add to the Playlist
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        protected override DACPResponse PlaylistAddTrack(HttpListenerRequest request)
        {
            LOG.Debug("PlaylistAddTrack() received request by client");

            EditResponse response = new EditResponse(request);
            try
            {
                SDBPlaylist playlist = GetPlaylistById(response.PlaylistId);
                if (playlist != null)
                {
                    // dmcp.record-index is parsed as a decimal track ID and added by ID. The edit
                    // node then reports the playlist's new track count. If the playlist is not
                    // found, the response is returned unchanged.
                    int trackId = Convert.ToInt32(response.QueryParams["dmcp.record-index"]);
                    LOG.DebugFormat("PlaylistAddTrack() received request to add to Playlist: trackId = {0} Playlist = {1}", trackId, playlist.Title);
                    playlist.AddTrackById(trackId);
                    response.AddEditNode(playlist.Tracks.Count);
                }
            }
            catch (Exception ex)
            {
                LOG.Error("Exception adding track to Playlist: ", ex);
            }
            return response;
        }

        /// <summary>
        /// Remove from the Playlist
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        protected override DACPResponse PlaylistRemoveTrack(HttpListenerRequest request)
        {
            LOG.Debug("PlaylistRemoveTrack() received request by client");

            EditResponse response = new EditResponse(request);
            try
            {
                SDBPlaylist playlist = GetPlaylistById(response.PlaylistId);
                // The index from the client counts from 1, so 3 selects list entry 2. A missing
                // playlist makes playlist.Title throw, and the catch logs it.
                int trackId = Convert.ToInt32(response.QueryParams["dmcp.record-index"]) - 1; //1 offset
                LOG.WarnFormat("PlaylistRemoveTrack() received request to remove from Playlist: trackId = {0} Playlist = {1}", trackId, playlist.Title);
                SDBSongList list = playlist.Tracks;
                SDBSongData track = list[trackId];
                if (track != null)
                {
                    // On major version 4 and above, the track is removed without the host's
                    // confirmation prompt. Older hosts use RemoveTrack.
                    if (MediaMonkey.VersionHi >= 4)
                    {
                        playlist.RemoveTrackNoConfirmation(track);
                    }
                    else
                    {
                        playlist.RemoveTrack(track);
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error("Exception removing a track to Playlist: ", ex);
            }
            return response;
        }

        /// <summary>
        /// Move a track in the Playlist
        /// </summary>
        /// <param name="request">The request.</param>
        protected override DACPResponse PlaylistMoveTrack(HttpListenerRequest request)
        {
            LOG.Debug("PlaylistMoveTrack() received request by client");
            EditResponse response = new EditResponse(request);
            try
            {
                String value = response.QueryParams["dmcp.move-to-index"];
                // The target index is only logged; the playlist order is not changed.
                LOG.InfoFormat("PlaylistMoveTrack() received request by client to move track to: {0}.  Move not supported yet by MM4.", value);
            }
            catch (Exception ex)
            {
                LOG.Error("Exception moving a track in Playlist: ", ex);
            }
            return response;
        }

        #endregion

        #region Now Playing Functions

        /// <summary>
        /// Gets the now playing
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        protected override DACPResponse GetNowPlaying(HttpListenerRequest request)
        {
            // Converts every entry of the host's current playlist, with no 500-track cap as in
            // GetPlaylistTracks. This is also the fallback answer for empty track queries and for
            // the DJ and Music containers.
            LOG.Debug("GetNowPlaying() Client requested NOW PLAYING list...");

            TracksResponse response = new TracksResponse(request);
            try
            {
                SDBSongList list = MediaMonkey.Player.CurrentPlaylist;

                int trackCount = list.Count;
                for (int index = 0; index <= trackCount - 1; index++)
                {
                    SDBSongData track = list[index];
                    TrackNode node = convertSongToTrackNode(track);
                    response.AddTrackNode(node);
                }
                if (response.Mlcl.Count == 0)
                {
                    LOG.WarnFormat("GetTracks DACPResponse Returned Empty NowPlaying={0}", response.GetQuery());
                }
            }
            catch (Exception e)
            {
                LOG.Error("Exception retrieving NOW PLAYING tracks", e);
            }
            return response;
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Builds the SQL statement based on the values passed in on the TracksResponse.
        /// </summary>
        /// <param name="tracksResponse">The tracks response.</param>
        /// <returns></returns>
        private string BuildTracksSQL(TracksResponse tracksResponse)
        {
            // Turns the request's query keys into the clause string passed to QuerySongs. Keys are
            // visited in AllKeys order, and each handled key appends its clause plus a
            // four-character tail, which is four spaces or " AND " when shuffle is set. The last
            // four characters are removed at the end. For example, filter-id=7 alone gives "WHERE
            // s.IDSong = 7 ORDER BY s.Artist ASC, s.Album ASC, s.TrackOrder ASC". An empty string
            // means nothing usable was found.
            StringBuilder builder = new StringBuilder();
            // A request without a User-Agent header makes StartsWith throw, and both callers catch
            // and log that. The prefix tested here switches on the empty-clause allowance and the
            // random default sort below.
            bool fromiTunes = tracksResponse.HttpRequest.UserAgent.StartsWith("iTunes-iPhone"); // iTunes

            // process all the query keys
            bool shuffle = false;
            string[] property = null;
            string[] allKeys = tracksResponse.QueryParams.AllKeys;
            string queryKey;
            for (int i = 0; i < allKeys.Length; i++)
            {
                queryKey = allKeys[i];
                property = tracksResponse.QueryParams.GetValues(queryKey);
                bool keyHandled = true;
                switch (queryKey)
                {
                    case "type":
                        string typeValue = tracksResponse.QueryParams[queryKey];
                        // Any type value containing "music" limits the result to track type 0.
                        // Every other value selects all non-music tracks.
                        if (typeValue.Contains(@"music"))
                        {
                            builder.AppendFormat(@"AND s.Tracktype = 0 ", typeValue);
                        }
                        else
                        {
                            builder.AppendFormat(@"AND s.Tracktype <> 0 ", typeValue);
                        }
                        shuffle = false;
                        break;
                    case "group-type":
                        // Only return Music tracks for music files
                        if (builder.Length > 4)
                        {
                            // Removes the previous four-character tail and joins with " AND "
                            // before this clause, which starts its own WHERE. The value is parsed
                            // as an integer track type.
                            builder.Remove(builder.Length - 4, 4);
                            builder.Append(@" AND ");
                        }
                        builder.AppendFormat(
                            @"WHERE s.Tracktype = {0} GROUP BY s.Composer ORDER BY s.Composer ASC", Convert.ToInt32(property[0]));
                        shuffle = true;
                        break;
                    case "filter":
                    case "filter-x":
                        //This is the general search criteria
                        if (property != null)
                        {
                            // A null value list adds nothing, but the key still counts as handled,
                            // so a tail is appended.
                            CreateFilterSql(builder, @"AND s.AllMetaData like '%{0}%' ", property);
                            shuffle = false;
                        }
                        break;
                    case "filter-composer":
                        // iPhone App, iTunes				
                        CreateFilterSql(builder, @"AND s.VComposer = '{0}' ", property);
                        shuffle = false;
                        break;
                    case "filter-album":
                        // iPhone App, iTunes
                        CreateFilterSql(builder, @"AND s.Album = '{0}' ", property);
                        shuffle = false;
                        break;
                    case "filter-id":
                        // Only the first filter-id value is used, parsed as a decimal song ID.
                        builder.AppendFormat(@"WHERE s.IDSong = {0}", Convert.ToInt32(property[0]));
                        shuffle = false;
                        break;
                    default:
                        keyHandled = false;
                        break;
                }

                // Unknown keys add neither a clause nor a tail, so they cannot upset the
                // trailing-character arithmetic.
                if (!keyHandled)
                {
                    continue;
                }

                // append an AND for next routine
                if (shuffle)
                {
                    builder.Append(" AND ");
                }
                else
                {
                    builder.Append("    ");
                }
            }
            LOG.Debug("End of processing keys...");

            // clean up hanging 'AND'
            if (builder.Length > 4)
            {
                // When no key was handled, the builder is empty or very short. Only the prefixed
                // clients continue with no filter, which makes the query return every song in the
                // chosen order.
                builder.Remove(builder.Length - 4, 4);
            }
            else
            {
                // must be an iTunes shuffle request: the sort below orders it
                if (!fromiTunes)
                {
                    LOG.Warn("ERROR:  BuildTracksSQL() unable to build correct SQL for query = " +
                             tracksResponse.GetQuery());
                    // The empty string tells GetTracks and QueueTracks to use the now-playing list
                    // instead.
                    return string.Empty;
                }
            }

            // handle the sort request
            string sort = tracksResponse.GetQuerySort();
            // Known sorts are album, artist and name. Anything else orders randomly for the
            // prefixed clients and by artist, album and track otherwise. The random branch has no
            // leading space, so it directly follows an empty clause.
            switch (sort)
            {
                case "album":
                    builder.Append(@" ORDER BY s.Album ASC, s.TrackOrder ASC");
                    break;
                case "artist":
                    builder.Append(@" ORDER BY s.Artist ASC, s.Album ASC, s.TrackOrder ASC");
                    break;
                case "name":
                    builder.Append(@" ORDER BY s.Title ASC");
                    break;
                default:
                    if (fromiTunes)
                    {
                        builder.Append(@"ORDER BY RND()");
                    }
                    else
                    {
                        builder.Append(@" ORDER BY s.Artist ASC, s.Album ASC, s.TrackOrder ASC");
                    }
                    break;
            }

            // if its indexed we only want a certain amount of results back
            if (tracksResponse.IsIndexed)
            {
                // Start and end indexes are inclusive. For example, 10 to 19 appends LIMIT 10
                // OFFSET 10.
                builder.AppendFormat(" LIMIT {0} OFFSET {1}", tracksResponse.EndIndex - tracksResponse.StartIndex + 1, tracksResponse.StartIndex);
            }

            string Query = builder.ToString();
            LOG.InfoFormat("BuildTracksSQL SQL: {0}", Query);
            return Query;
        }

        /// <summary>
        /// Find tracks with an album cover image associated with it. 
        /// Searches by album or by artist depending on the group type.
        /// </summary>
        /// <param name="Id">The album or artist id.</param>
        /// <param name="groupType">The group type.</param>
        /// <returns></returns>
        private SDBSongData FindTrackWithCoverByItemId(Int32 Id, string groupType)
        {
            // Returns the first song, in TrackOrder, of one album. With a group type, the album is
            // found in Albums by album ID for Album, or by artist ID for Artist and TrackArtist.
            // Any other group type throws NotSupportedException, which the artwork handler
            // catches. Without a group type, Id is used as the album ID directly. Whether the song
            // has any artwork is checked later by the caller.
            StringBuilder strSQL = null;
            string idFilter = "";
            SDBSongData track = null;
            bool useGroupType = (groupType != null && groupType.Length > 0);

            if (useGroupType)
            {
                strSQL = new StringBuilder();
                strSQL.Append("SELECT IdAlbum FROM Albums ");

                if (string.Equals(BrowseType.Album.ToString(), groupType))
                {
                    strSQL.AppendFormat("WHERE IdAlbum = {0}", Id);
                }
                else if (string.Equals(BrowseType.Artist.ToString(), groupType) || string.Equals(BrowseType.TrackArtist.ToString(), groupType))
                {
                    strSQL.AppendFormat("WHERE IdArtist = {0}", Id);
                }
                else
                {
                    throw new NotSupportedException("Specified group type is not supported: " + groupType + " for artwork lookup.");
                }

                // Up to five album rows are fetched, but the loop below reads only the first one.
                strSQL.Append(" LIMIT 5");

                var strSQLString = strSQL.ToString();

                LOG.DebugFormat("GetArtworkResponse: SQL {0}", strSQLString);
                var dbIterator = (SDBDBIterator)MediaMonkey.Database.OpenSQL(strSQLString);

                while (!dbIterator.EOF)
                {
                    idFilter = dbIterator[0];

                    LOG.DebugFormat("GetArtworkResponse: Filter After Search {0}", idFilter);

                    //Stop once we have value.
                    break;
                }
                dbIterator = null;
            }

            //If no idExist
            if (idFilter.Equals(""))
            {
                // With a group type, finding no album means there is no song to return, so null
                // goes back to the caller.
                if (useGroupType)
                {
                    //There is no real album Id so we break this loop.
                    return null;
                }
                else
                {
                    idFilter = string.Format("{0}", Id);
                }
            }

            // idFilter holds either the album ID found above or the caller's ID as text.
            string Query = string.Format("SELECT * from SONGS WHERE Songs.IDAlbum={0} ORDER BY Songs.TrackOrder", idFilter);

            LOG.DebugFormat("GetArtworkResponse: SQL {0}", Query);

            var iterator = QuerySongs(Query);

            while (!iterator.EOF)
            {
                // Only the first song is taken; a null result means the album has no songs.
                track = iterator.Item;
                break;
            }
            iterator = null;

            return track;
        }

        /// <summary>
        /// Runs the Query against the SDB Interface and returns an iterator.
        /// </summary>
        /// <param name="Query">The query.</param>
        /// <returns></returns>
        private SDBSongIterator QuerySongs(string Query)
        {
            LOG.DebugFormat("QuerySong() SQL: {0}", Query);
            // The query string is handed to the host unchanged. Callers build it with
            // BuildTracksSQL or a fixed SELECT.
            SDBSongIterator iterator = (SDBSongIterator) MediaMonkey.Database.QuerySongs(Query);
            return iterator;
        }

        /// <summary>
        /// Gets the record count for the given table.
        /// </summary>
        private int RecordCount(string table, string column, string where)
        {
            // Builds the count query with an upper-cased table name. For example, ("SONGS",
            // "IDSONG", " WHERE SONGS.TREVIEW <> 1 ") gives "SELECT count(IDSONG) FROM SONGS
            // WHERE SONGS.TREVIEW <> 1  LIMIT 1". Only the first row is read, and 0 is returned
            // when there are no rows.
            int ret = 0;
            string sql = string.Format(@"SELECT count({0}) FROM {1} {2} LIMIT 1", column,  table.ToUpper(), where);
            LOG.Debug(sql);
            SDBDBIterator iterator = (SDBDBIterator)MediaMonkey.Database.OpenSQL(sql);
            while (!iterator.EOF)
            {
                string values = iterator[0];
                LOG.InfoFormat("RecordCount SQL Total {0} = {1}", table.ToUpper(), values);
                ret = Convert.ToInt32(values);
                break;
            }
            iterator = null;
            return ret;
        }

        /// <summary>
        /// Creates the SQL required based on the type string.
        /// </summary>
        /// <param name="builder">The builder to use in creating the filter.</param>
        /// <param name="sql">The SQL that has a {0} with something to replace it for a filter.</param>
        /// <param name="property">The property criteria can be many values (iTunes sends many of same-type).</param>
        private void CreateFilterSql(StringBuilder builder, string sql, string[] property)
        {
            // A null builder, template or value list leaves the builder unchanged and only logs a
            // warning.
            if ((property == null) || (sql == null) || (builder == null))
            {
                LOG.Warn("CreateFilterSql() Called without SQL, Builder or Property criteria...");
                return;
            }
            LOG.DebugFormat("CreateFilterSql() filter-args = {0}", property);
            int valueLength = property.Length;

            for (int index = 0; index < valueLength; index++)
            {
                string value = property[index];
                // Each value is trimmed and its single quotes doubled before formatting, so a
                // value like O'Brien becomes O''Brien inside the SQL literal.
                string trimmedValue = value.Trim().Replace("'", "''");
                builder.AppendFormat(sql, trimmedValue.Trim());
                builder.Append(" AND ");
            }
            // Removing four characters cuts " AND " down to one space, so one value and the
            // template "s.GenreAll like '%{0}%' " leave "s.GenreAll like '%Rock%'  ".
            builder.Remove(builder.Length - 4, 4);
        }

        /// <summary>
        /// Converts the SDB playlist to a MediaMonkey playlist.
        /// </summary>
        private SDBPlaylist GetPlaylistById(int playlistId)
        {
            LOG.DebugFormat("GetPlaylistById playlistID:{0} ", playlistId);
            SDBPlaylist playlist = null;
            try
            {
                // Hosts with major version 4 or higher look the playlist up by ID directly. Older
                // hosts read the playlist's path from the Playlists table and look it up through
                // the host's path indexer. A missing row or any exception yields null.
                if (MediaMonkey.VersionHi >= 4)
                {
                    playlist = MediaMonkey.PlaylistByID[playlistId];
                }
                else
                {
                    string sql = string.Format(@"SELECT path FROM Playlists where idplaylist = {0}", playlistId);
                    LOG.InfoFormat("GetPlaylistById Query: {0}", sql);
                    SDBDBIterator iterator = (SDBDBIterator) MediaMonkey.Database.OpenSQL(sql);
                    while (!iterator.EOF)
                    {
                        string path = iterator[0];
                        LOG.InfoFormat("GetPlaylistById Path = {0}", path);
                        playlist = MediaMonkey[path];
                        break;
                    }
                    iterator = null;
                }
            }
            catch (Exception e)
            {
                LOG.Error(@"Exception getting playlist : " + e.Message, e);
            }
            return playlist;
        }

        /// <summary>
        /// Convert Song to Track node.
        /// </summary>
        /// <param name="track">The track.</param>
        /// <returns></returns>
        private TrackNode convertSongToTrackNode(SDBSongData track)
        {
            // Maps song fields onto a TrackNode. A disc number of zero or less becomes 1, and a
            // negative rating becomes 0. This pairs with the -1 written by the userrating handler,
            // so an unrated song shows 0 while 80 stays 80. TrackOrder is narrowed to ushort and
            // the rating to a byte.
            TrackNode node = new TrackNode
                                 {
                                     Asai = (ulong) track.Album.ID,
                                     Asal = track.AlbumName,
                                     Asar = track.ArtistName
                                 };
            node.Asdn = track.DiscNumber > 0 ? Convert.ToByte(track.DiscNumber) : 1;
            node.Asgn = track.Genre;
            node.Asri = (ulong) track.Artist.ID;
            node.Astm = track.SongLength;
            node.Astn = (ushort) track.TrackOrder;
            node.Asur = (track.Rating < 0) ? (byte) 0 : Convert.ToByte(track.Rating);
            node.Asyr = track.Year;
            node.Miid = track.ID;
            node.Minm = track.Title;
            return node;
        }

        #endregion
    }
}
