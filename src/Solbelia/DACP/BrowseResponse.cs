/*
 * Collects names for a browse reply and encodes them under abro with a total count, a returned
 * count and one nested list. Add and GetBytes take the same lock, so a reply is never encoded
 * while a name is being added.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Solbelia.DACP {
	/// <summary>
	/// Serves /browse/artists, genres and composers: the names, in a list of their kind.
	/// </summary>
	public class BrowseResponse : SessionBoundResponse {
		private readonly List<string> names = new List<string>();

		private string listTag = "abar";

		public BrowseResponse(HttpListenerRequest request) : base(request) {
		}

		public void AddArtist(string name) {
			Add("abar", name);
		}

		public void AddComposer(string name) {
			Add("abcp", name);
		}

		public void AddGenre(string name) {
			Add("abgn", name);
		}

		private void Add(string tag, string name) {
			lock (names) {
				// Every Add overwrites listTag, so the whole list goes out under the tag of the
				// last name added. With no names it stays abar and the list is empty.
				listTag = tag;
				names.Add(name);
			}
		}

		public override byte[] GetBytes() {
			lock (names) {
				return CreateDACPResponseBytes("abro", bw => {
					StreamInteger(bw, "mstt", Mstt);
					// Both counts are always the full number of names, because this reply is never
					// paged.
					StreamInteger(bw, "mtco", names.Count);
					StreamInteger(bw, "mrco", names.Count);
					bw.Write(CreateDACPResponseBytes(listTag, list => names.ForEach(name => StreamString(list, "mlit", name))));
				});
			}
		}
	}
}
