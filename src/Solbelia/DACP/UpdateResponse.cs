using System;
using System.Net;

namespace Solbelia.DACP {
	/// <summary>
	/// Serves /update: held while the library is at the revision that the remote names, until
	/// something changes.
	/// </summary>
	public class UpdateResponse : DACPResponse {
		public int Musr;

		public UpdateResponse(HttpListenerRequest request) : base(request) {
			int revision;
			int.TryParse(request.QueryString["revision-number"], out revision);
			while (revision >= Session.DatabaseRevision) {
				Session.Latch.Await(TimeSpan.FromSeconds(1));
			}
			Musr = Session.DatabaseRevision;
		}

		public override byte[] GetBytes() {
			return CreateDACPResponseBytes("mupd", bw => {
				StreamInteger(bw, "mstt", Mstt);
				StreamInteger(bw, "musr", Musr);
			});
		}
	}
}
