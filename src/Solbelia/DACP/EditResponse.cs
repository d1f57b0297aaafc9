/*
 * Builds the reply to a playlist edit: the constructor takes the playlist id from a /containers/N/
 * path, else from the dmap.itemid parameter; AddEditNode queues song counts, and GetBytes wraps
 * status, Miid and those counts in a 'medc' container.
 */
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;

namespace Solbelia.DACP {
	/// <summary>
	/// Serves the edit requests on playlists and on their songs.
	/// </summary>
	public class EditResponse : SessionBoundResponse {
		private static readonly Regex CONTAINER = new Regex(@"/containers/(\d+)/");

		private readonly List<byte[]> nodes = new List<byte[]>();

		public int Miid;

		public EditResponse(HttpListenerRequest request) : base(request) {
			Match container = CONTAINER.Match(request.Url.AbsolutePath);
			string itemId = QueryParams["dmap.itemid"];
			if (container.Success) {
				PlaylistId = int.Parse(container.Groups[1].Value);
			} else if (itemId != null) {
				// int.Parse accepts only decimal here, so a value such as 0x1A throws
				// FormatException.
				PlaylistId = int.Parse(itemId);
			}
		}

		public int PlaylistId { get; private set; }

		/// <summary>
		/// Adds the playlist's new song count to the reply.
		/// </summary>
		public void AddEditNode(int count) {
			nodes.Add(CreateDACPResponseBytes("mlit", bw => StreamInteger(bw, "mcti", count)));
		}

		public override byte[] GetBytes() {
			return CreateDACPResponseBytes("medc", bw => {
				StreamInteger(bw, "mstt", Mstt);
				StreamInteger(bw, "miid", Miid);
				// With no edit node added, the reply has no 'mlcl' list at all.
				if (nodes.Count > 0) {
					bw.Write(CreateDACPResponseBytes("mlcl", Join(nodes)));
				}
			});
		}
	}
}
