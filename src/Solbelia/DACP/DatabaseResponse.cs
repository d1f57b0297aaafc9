/*
 * Encodes the one library as a single mlit item inside an avdb listing with a count of 1. The
 * caller fills the four public fields before calling GetBytes. Mctc is written under mimc, while
 * mctc itself is always written as 1.
 */
using System.IO;
using System.Net;

namespace Solbelia.DACP {
	/// <summary>
	/// Serves /databases: the one library of the player.
	/// </summary>
	public class DatabaseResponse : SessionBoundResponse {
		public int Miid;
		public ulong Mper;
		public string Minm;
		public int Mctc;

		public DatabaseResponse(HttpListenerRequest request) : base(request) {
		}

		public override byte[] GetBytes() {
			byte[] item = CreateDACPResponseBytes("mlit", bw => {
				StreamInteger(bw, "miid", Miid);
				StreamLong(bw, "mper", Mper);
				StreamString(bw, "minm", Minm);
				StreamInteger(bw, "mimc", Mctc);
				StreamInteger(bw, "mctc", 1);
			});
			return CreateDACPResponseBytes("avdb", bw => StreamListing(bw, 1, item));
		}
	}
}
