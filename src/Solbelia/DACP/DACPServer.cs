/*
 * Runs the remote-control HTTP endpoint. Start opens an HttpListener on PORT, publishes the
 * service with its TXT record and starts the pairing server, and Stop undoes these and frees
 * requests that are waiting. Each accepted request gets a background thread running Serve, which
 * answers /server-info and /login itself. Requests with a valid session go through Dispatch and
 * DispatchControl to the abstract handlers that a subclass supplies. The chosen response becomes
 * the body, typed as tagged data or as PNG for artwork. An empty result becomes 204 and a failure
 * becomes 500.
 */
using System;
using System.Net;
using System.Reflection;
using System.Threading;
using log4net;
using ZeroconfService;

namespace Solbelia.DACP {
	/// <summary>
	/// Serves the DACP protocol over HTTP on port 3689: routes each request to its handler, which
	/// the player's plug-in implements, and keeps the remotes' sessions.
	/// </summary>
	public abstract class DACPServer {
		#region Fields

		private static readonly ILog LOG = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public const int PORT = 3689;

		/// <summary>
		/// Set by Start and nulled by Stop. OnRequest takes the listener from the async state
		/// rather than reading this field.
		/// </summary>
		private HttpListener listener;

		private NetService service;

		#endregion Fields

		#region Properties

		/// <summary>
		/// The version of the server's assembly.
		/// </summary>
		public static string Version {
			get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
		}

		/// <summary>
		/// Created only after publishing succeeds. Stop stops it but leaves the property set.
		/// </summary>
		public DACPPairingServer PairingServer { get; private set; }

		/// <summary>
		/// Set by cue?command=clear: the next songs queued to play replace the queue.
		/// </summary>
		public bool ClearQueue { get; set; }

		/// <summary>
		/// The id of the library, as it is published.
		/// </summary>
		private string DatabaseId {
			// The int hash is cast to ulong, which sign-extends it, then shifted left 16 bits,
			// ORed with 0x3689 and printed as 16 upper-case hex digits. A hash of 0x12345678 gives
			// "0000123456783689", and a hash of -1 gives "FFFFFFFFFFFF3689". Each read recomputes
			// the value from GetApplicationName.
			get { return ((ulong) GetApplicationName().GetHashCode() << 16 | 0x3689).ToString("X16"); }
		}

		#endregion Properties

		#region Methods

		public abstract string GetApplicationName();

		public abstract void RefreshCache();

		public abstract void OnClientListChanged();

		/// <summary>
		/// Starts serving, publishes the server as _touch-able._tcp and looks for remotes to pair.
		/// </summary>
		protected virtual void Start() {
			listener = new HttpListener();
			listener.Prefixes.Add("http://*:" + PORT + "/");
			listener.Start();
			// Accepting starts before the service is published, so requests can arrive while Start
			// is still running.
			listener.BeginGetContext(OnRequest, listener);
			try {
				// The same DatabaseId string is used as the service name and as DbId. All TXT keys
				// are filled in before Publish is called.
				service = new NetService("local.", "_touch-able._tcp", DatabaseId, PORT);
				service.TXTRecord["CtlN"] = GetApplicationName();
				service.TXTRecord["DbId"] = DatabaseId;
				service.TXTRecord["txtvers"] = "1";
				service.TXTRecord["Ver"] = "131073";
				service.TXTRecord["DvTy"] = "iTunes";
				service.Publish();
			} catch (Exception e) {
				// Any failure while creating or publishing the service is rethrown wrapped, with
				// the cause kept as the inner exception. In that case the pairing server is not
				// started.
				throw new DACPBonjourException("The server could not be published.", e);
			}
			// The pairing server receives this server and the same DatabaseId that was published.
			PairingServer = new DACPPairingServer(this, DatabaseId);
			PairingServer.Start();
			LOG.InfoFormat("{0} serving DACP on port {1}.", GetApplicationName(), PORT);
		}

		/// <summary>
		/// Tears down in reverse order: pairing, then the published service, then the listener.
		/// Each step is checked for null, so Stop also works after a Start that failed partway.
		/// Closing the listener makes the pending BeginGetContext end in OnRequest, which then
		/// returns without accepting again.
		/// </summary>
		protected virtual void Stop() {
			if (PairingServer != null) {
				PairingServer.Stop();
			}
			if (service != null) {
				service.Stop();
			}
			if (listener != null) {
				listener.Close();
				listener = null;
			}
			// Run last, so that requests still held open are released once no new requests can
			// arrive.
			ReleaseAllLatches();
		}

		/// <summary>
		/// Advances the revisions and releases every request waiting for a change.
		/// </summary>
		public static void ReleaseAllLatches() {
			Session.ReleaseAll();
		}

		private void OnRequest(IAsyncResult result) {
			// This is the listener that was passed as state to BeginGetContext, so the callback
			// never reads the field that Stop nulls.
			HttpListener current = (HttpListener) result.AsyncState;
			HttpListenerContext context;
			try {
				context = current.EndGetContext(result);
				// The next accept is queued before this request is served, so serving never blocks
				// accepting. Once the listener is closed, one of these two calls throws and the
				// accept loop ends.
				current.BeginGetContext(OnRequest, current);
			} catch (Exception) {
				return; // stopped
			}
			// a request may be held until something changes, so each has a thread of its own
			new Thread(() => Serve(context)) { IsBackground = true }.Start();
		}

		/// <summary>
		/// Runs on its own thread for each request. The status starts at the HttpListener default
		/// of 200. Branches that refuse a request set 403 or 503 and leave bytes null, and the
		/// block after them only turns a still-200 empty answer into 204.
		/// </summary>
		private void Serve(HttpListenerContext context) {
			HttpListenerRequest request = context.Request;
			HttpListenerResponse reply = context.Response;
			try {
				LOG.DebugFormat("Request: {0}", request.RawUrl);
				// Dropping trailing slashes lets "/login/" match "/login" and keeps the path split
				// in Dispatch free of an empty last segment.
				string path = request.Url.AbsolutePath.TrimEnd('/');
				int sessionId;
				// A missing or non-numeric session-id leaves sessionId at 0.
				int.TryParse(request.QueryString["session-id"], out sessionId);
				byte[] bytes = null;
				// Only /server-info and /login are answered without a valid session. A refused
				// request keeps its 403 because the empty-body branch only rewrites a status of
				// 200.
				if (path != "/server-info" && path != "/login" && !Session.IsValid(sessionId)) {
					reply.StatusCode = 403;
				} else if (path == "/server-info") {
					bytes = DACPResponse.CreateDACPResponseBytes("msrv", bw => {
						DACPResponse.StreamInteger(bw, "mstt", 200);
						DACPResponse.StreamInteger(bw, "mpro", 0x00020008);
						DACPResponse.StreamInteger(bw, "apro", 0x0003000A);
						DACPResponse.StreamString(bw, "minm", GetApplicationName());
						DACPResponse.StreamByte(bw, "mslr", 1);
						DACPResponse.StreamInteger(bw, "mstm", 1800);
						DACPResponse.StreamInteger(bw, "msdc", 1);
					});
				} else if (path == "/login") {
					string guid = request.QueryString["pairing-guid"];
					// The guid has its "0x" removed and is parsed as base-16 ulong, so
					// "0x00000000000000FF" becomes 255. A missing guid or an unpaired one gets
					// 503. Text that is not hex throws and ends up as 500.
					if (guid != null && PairingDatabase.IsPaired(Convert.ToUInt64(guid.Replace("0x", ""), 16))) {
						bytes = DACPResponse.CreateDACPResponseBytes("mlog", bw => {
							DACPResponse.StreamInteger(bw, "mstt", 200);
							// The id from Session.Create is returned under mlid. It is what later
							// requests must send as session-id to pass the check above.
							DACPResponse.StreamInteger(bw, "mlid", Session.Create());
						});
					} else {
						reply.StatusCode = 503;
					}
				} else {
					// A null response from a handler means no body, which the block below turns
					// into 204.
					DACPResponse response = Dispatch(path, request, sessionId);
					bytes = response == null ? null : response.GetBytes();
					if (response is ArtworkResponse) {
						// Setting the type here stops the tagged-data type below from replacing
						// it.
						reply.ContentType = "image/png";
					}
				}
				if (bytes == null || bytes.Length == 0) {
					if (reply.StatusCode == 200) {
						reply.StatusCode = 204;
					}
				} else {
					if (reply.ContentType == null) {
						reply.ContentType = "application/x-dmap-tagged";
					}
					// The length is set before the first write, since it cannot be changed once
					// the body has started.
					reply.ContentLength64 = bytes.Length;
					reply.OutputStream.Write(bytes, 0, bytes.Length);
				}
			} catch (Exception e) {
				LOG.Error("Exception serving " + request.RawUrl, e);
				// A throw anywhere above is logged with the raw URL and answered with 500. This
				// includes an unknown route, a handler's exception and a malformed pairing-guid.
				reply.StatusCode = 500;
			} finally {
				try {
					// Close runs in finally, so the connection is closed on every path, including
					// 403, 503 and 500.
					reply.Close();
				} catch (Exception) {
					// the remote went away
				}
			}
		}

		/// <summary>
		/// Routes the request to its handler; null for no content.
		/// </summary>
		private DACPResponse Dispatch(string path, HttpListenerRequest request, int sessionId) {
			// The path is split into segments. For example, "/databases/1/containers/5/items"
			// gives ["databases","1","containers","5","items"], so parts[2] is "containers", last
			// is "items", and the request goes to GetPlaylistTracks.
			string[] parts = path.Trim('/').Split('/');
			string action = request.QueryString["action"];
			switch (parts[0]) {
				case "logout":
					// The plug-in's Logout runs before the session is dropped, so it still sees a
					// live session. The null return becomes 204.
					Logout(request);
					Session.Remove(sessionId);
					return null;
				case "update":
					return GetUpdate(request);
				case "ctrl-int":
					// For "/ctrl-int/1/playpause" the command is "playpause". A path with fewer
					// than three segments passes "", which DispatchControl rejects.
					return DispatchControl(parts.Length > 2 ? parts[2] : "", request);
			}
			if (parts[0] != "databases") {
				throw new ArgumentException("Unknown request " + path);
			}
			// A bare "/databases" returns the library info. "/databases/1" alone has no third
			// segment and falls through to the throw at the end.
			if (parts.Length == 1) {
				return GetDatabaseInfo(request);
			}
			string last = parts[parts.Length - 1];
			// The third segment picks the area, and the last segment or the action query picks the
			// handler within it.
			switch (parts.Length > 2 ? parts[2] : "") {
				case "items":
					return GetTracks(request);
				case "browse":
					switch (last) {
						case "artists":
							return GetArtists(request);
						case "genres":
							return GetGenres(request);
						case "composers":
							return GetComposers(request);
					}
					break;
				case "groups":
					if (last == "artwork") {
						return GetArtworkResponse(request);
					}
					// Any group-type other than "artists", including a missing one, is answered
					// with albums.
					return request.QueryString["group-type"] == "artists" ? GetArtists(request) : GetAlbums(request);
				case "edit":
					// Edits are chosen by the action query. An unknown or missing action breaks
					// out to the throw below.
					switch (action) {
						case "add":
							return PlaylistAdd(request);
						case "rename":
							return PlaylistRename(request);
						case "remove":
							return PlaylistRemove(request);
						case "refresh":
							return PlaylistRefresh(request);
					}
					break;
				case "containers":
					// Exactly "/databases/{id}/containers" lists the playlists. Deeper container
					// paths end in items or carry an action.
					if (parts.Length == 3) {
						return GetPlaylists(request);
					}
					if (last == "items") {
						return GetPlaylistTracks(request);
					}
					switch (action) {
						case "add":
							return PlaylistAddTrack(request);
						case "remove":
							return PlaylistRemoveTrack(request);
						case "move":
							return PlaylistMoveTrack(request);
					}
					break;
			}
			// Every route not matched above ends here and is answered with 500 by Serve.
			throw new ArgumentException("Unknown request " + path);
		}

		/// <summary>
		/// Commands that only act return null, so their reply is 204. Only the five reading
		/// commands at the top return a body.
		/// </summary>
		private DACPResponse DispatchControl(string command, HttpListenerRequest request) {
			switch (command) {
				case "playstatusupdate":
					return GetCurrentPlayerStatus(request);
				case "getproperty":
					return GetProperty(request);
				case "setproperty":
					return SetProperty(request);
				case "getspeakers":
					return GetSpeakers(request);
				case "nowplayingartwork":
					return GetArtworkResponse(request);
				case "playpause":
					ControlPlayPause(request);
					break;
				case "pause":
					ControlPause(request);
					break;
				case "stop":
					ControlStop(request);
					break;
				case "nextitem":
					ControlNextItem(request);
					break;
				case "previtem":
					ControlPreviousItem(request);
					break;
				case "beginff":
					ControlFastForward(request);
					break;
				case "beginrew":
					ControlRewind(request);
					break;
				case "playresume":
					ControlPlayResume(request);
					break;
				case "playspec":
					SetPlaylist(request);
					break;
				case "setspeakers":
					SetSpeakers(request);
					break;
				case "genius-seed":
					ControlGeniusSeed(request);
					break;
				case "cue":
					// An unknown cue command breaks out with no handler called and gets 204. An
					// unknown control command throws instead.
					switch (request.QueryString["command"]) {
						case "clear":
							// The flag is set before the handler runs and stays set. Each later
							// cue play passes it on until something else resets it.
							ClearQueue = true;
							ControlClearQueue(request);
							break;
						case "play":
							// play passes the current ClearQueue value and asks for playback to
							// start. add never clears and never starts.
							QueueTracks(request, ClearQueue, true);
							break;
						case "add":
							QueueTracks(request, false, false);
							break;
					}
					break;
				default:
					throw new ArgumentException("Unknown control " + command);
			}
			return null;
		}

		/// <summary>
		/// Each handler reads its own query parameters from the raw request. The handlers that
		/// return DACPResponse may return null for an empty 204 reply, and the void ones always
		/// lead to 204 when they return normally.
		/// </summary>
		protected abstract DACPResponse GetDatabaseInfo(HttpListenerRequest request);
		protected abstract DACPResponse GetUpdate(HttpListenerRequest request);
		protected abstract void ControlPlayPause(HttpListenerRequest request);
		protected abstract void ControlPause(HttpListenerRequest request);
		protected abstract void ControlStop(HttpListenerRequest request);
		protected abstract void ControlNextItem(HttpListenerRequest request);
		protected abstract void ControlPreviousItem(HttpListenerRequest request);
		protected abstract void ControlFastForward(HttpListenerRequest request);
		protected abstract void ControlRewind(HttpListenerRequest request);
		protected abstract void ControlPlayResume(HttpListenerRequest request);
		protected abstract void ControlClearQueue(HttpListenerRequest request);
		protected abstract void ControlGeniusSeed(HttpListenerRequest request);
		protected abstract DACPResponse GetProperty(HttpListenerRequest request);
		protected abstract DACPResponse GetSpeakers(HttpListenerRequest request);
		protected abstract void SetSpeakers(HttpListenerRequest request);
		protected abstract DACPResponse SetProperty(HttpListenerRequest request);
		protected abstract DACPResponse GetCurrentPlayerStatus(HttpListenerRequest request);
		protected abstract DACPResponse GetArtworkResponse(HttpListenerRequest request);
		protected abstract DACPResponse GetPlaylists(HttpListenerRequest request);
		protected abstract DACPResponse GetArtists(HttpListenerRequest request);
		protected abstract DACPResponse GetGenres(HttpListenerRequest request);
		protected abstract DACPResponse GetComposers(HttpListenerRequest request);
		protected abstract DACPResponse GetAlbums(HttpListenerRequest request);
		protected abstract DACPResponse GetTracks(HttpListenerRequest request);
		protected abstract void QueueTracks(HttpListenerRequest request, bool clearQueue, bool beginPlaying);
		protected abstract DACPResponse GetPlaylistTracks(HttpListenerRequest request);
		protected abstract void SetPlaylist(HttpListenerRequest request);
		protected abstract void ControlShuffle(HttpListenerRequest request);
		protected abstract void ControlRepeat(HttpListenerRequest request);
		protected abstract void Logout(HttpListenerRequest request);
		protected abstract DACPResponse PlaylistAdd(HttpListenerRequest request);
		protected abstract DACPResponse PlaylistRename(HttpListenerRequest request);
		protected abstract DACPResponse PlaylistRemove(HttpListenerRequest request);
		protected abstract DACPResponse PlaylistRefresh(HttpListenerRequest request);
		protected abstract DACPResponse PlaylistAddTrack(HttpListenerRequest request);
		protected abstract DACPResponse PlaylistRemoveTrack(HttpListenerRequest request);
		protected abstract DACPResponse PlaylistMoveTrack(HttpListenerRequest request);
		protected abstract DACPResponse GetNowPlaying(HttpListenerRequest request);

		#endregion Methods
	}
}
