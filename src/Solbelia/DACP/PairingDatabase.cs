using System;
using System.Collections.Generic;
using System.IO;

namespace Solbelia.DACP {
	/// <summary>
	/// The paired remotes and the user's settings, kept in MonkeyTunes.settings in the user's
	/// application data folder: one 'key=value' a line, a 'pairing=0x...' line for each remote.
	/// </summary>
	public static class PairingDatabase {
		#region Fields

		private static readonly object LOCK = new object();

		private static readonly HashSet<ulong> pairings = new HashSet<ulong>();

		private static bool showParentPlaylists = false;

		private static bool respectClearCueCommand = true;

		private static string loadedFrom;

		#endregion Fields

		#region Properties

		public static string FileName {
			get {
				string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MonkeyTunes");
				return Path.Combine(folder, "MonkeyTunes.settings");
			}
		}

		/// <summary>
		/// Shows each playlist's parent in its name.
		/// </summary>
		public static bool ShowParentPlaylists {
			get {
				Load();
				return showParentPlaylists;
			}
		}

		/// <summary>
		/// Starts playback when a remote queues songs to play.
		/// </summary>
		public static bool RespectClearCueCommand {
			get {
				Load();
				return respectClearCueCommand;
			}
		}

		#endregion Properties

		#region Methods

		public static bool IsPaired(ulong pairingGuid) {
			Load();
			lock (LOCK) {
				return pairings.Contains(pairingGuid);
			}
		}

		public static void AddPairing(ulong pairingGuid) {
			Load();
			lock (LOCK) {
				pairings.Add(pairingGuid);
				Directory.CreateDirectory(Path.GetDirectoryName(loadedFrom));
				List<string> lines = new List<string>();
				lines.Add("ShowParentPlaylists=" + showParentPlaylists);
				lines.Add("RespectClearCueCommand=" + respectClearCueCommand);
				foreach (ulong pairing in pairings) {
					lines.Add("pairing=0x" + pairing.ToString("X16"));
				}
				File.WriteAllLines(loadedFrom, lines.ToArray());
			}
		}

		/// <summary>
		/// Reads the settings file once.
		/// </summary>
		private static void Load() {
			lock (LOCK) {
				if (loadedFrom != null) {
					return;
				}
				string fileName = loadedFrom = FileName;
				if (!File.Exists(fileName)) {
					return;
				}
				foreach (string line in File.ReadAllLines(fileName)) {
					int split = line.IndexOf('=');
					if (split < 0) {
						continue;
					}
					string value = line.Substring(split + 1).Trim();
					switch (line.Substring(0, split).Trim()) {
						case "ShowParentPlaylists":
							showParentPlaylists = bool.Parse(value);
							break;
						case "RespectClearCueCommand":
							respectClearCueCommand = bool.Parse(value);
							break;
						case "pairing":
							pairings.Add(Convert.ToUInt64(value, 16));
							break;
					}
				}
			}
		}

		#endregion Methods
	}
}
