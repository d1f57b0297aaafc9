/*
 * Builds the album listing in two steps. AddAlbumNode encodes each album right away into a
 * finished mlit node, and GetBytes only joins the stored nodes under agal with their count, so
 * albums come out in the order they were added.
 */
using System.Collections.Generic;
using System.Net;

namespace Solbelia.DACP {
	/// <summary>
	/// Serves groups?group-type=albums: each album with its artist.
	/// </summary>
	public class AlbumsResponse : SessionBoundResponse {
		private readonly List<byte[]> nodes = new List<byte[]>();

		public AlbumsResponse(HttpListenerRequest request) : base(request) {
		}

		public void AddAlbumNode(int albumId, string albumName, string artistName, int albumLength) {
			nodes.Add(CreateDACPResponseBytes("mlit", bw => {
				StreamInteger(bw, "miid", albumId);
				// The album id is written a second time, widened to ulong. A negative id
				// sign-extends, so -1 becomes 0xFFFFFFFFFFFFFFFF.
				StreamLong(bw, "mper", (ulong) albumId);
				StreamString(bw, "minm", albumName);
				StreamString(bw, "asaa", artistName);
				StreamInteger(bw, "astm", albumLength);
			}));
		}

		public override byte[] GetBytes() {
			return CreateDACPResponseBytes("agal", bw => StreamListing(bw, nodes.Count, Join(nodes)));
		}
	}
}
