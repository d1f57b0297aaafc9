/*
 * Builds the artist listing the same way the album listing is built. Each AddArtistNode call
 * stores one encoded mlit node at once, and GetBytes wraps the joined nodes and their count under
 * agar.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Solbelia.DACP {
	/// <summary>
	/// Serves groups?group-type=artists: each artist with its song count and length.
	/// </summary>
	public class ArtistsResponse : SessionBoundResponse {
		private readonly List<byte[]> nodes = new List<byte[]>();

		public ArtistsResponse(HttpListenerRequest request) : base(request) {
		}

		public void AddArtistNode(int artistId, string artistName, int songLength, int totalSongs) {
			nodes.Add(CreateDACPResponseBytes("mlit", bw => {
				StreamInteger(bw, "miid", artistId);
				StreamLong(bw, "mper", (ulong) artistId);
				StreamString(bw, "minm", artistName);
				// The write order differs from the parameter order: totalSongs goes under mimc
				// here, and songLength goes under astm on the next line.
				StreamInteger(bw, "mimc", totalSongs);
				StreamInteger(bw, "astm", songLength);
			}));
		}

		public override byte[] GetBytes() {
			return CreateDACPResponseBytes("agar", bw => StreamListing(bw, nodes.Count, Join(nodes)));
		}
	}
}
