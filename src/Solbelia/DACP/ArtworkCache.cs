/*
 * Keeps one ArtworkResponse per ItemId in a single shared instance. Add replaces any earlier entry
 * with the same id, and FindByID returns null when nothing is stored. Both lock the dictionary so
 * that request threads can share it.
 */
using System.Collections.Generic;

namespace Solbelia.DACP {
	/// <summary>
	/// The artwork already served, by album id.
	/// </summary>
	public class ArtworkCache {
		private static readonly ArtworkCache instance = new ArtworkCache();

		private readonly Dictionary<int, ArtworkResponse> artwork = new Dictionary<int, ArtworkResponse>();

		public static ArtworkCache Instance {
			get { return instance; }
		}

		public void Add(ArtworkResponse response) {
			lock (artwork) {
				artwork[response.ItemId] = response;
			}
		}

		public ArtworkResponse FindByID(int itemId) {
			lock (artwork) {
				ArtworkResponse response;
				return artwork.TryGetValue(itemId, out response) ? response : null;
			}
		}
	}
}
