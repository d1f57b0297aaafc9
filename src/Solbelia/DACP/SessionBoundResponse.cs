using System.Net;

namespace Solbelia.DACP {
	/// <summary>
	/// A reply to a request made within a logged in session.
	/// </summary>
	public abstract class SessionBoundResponse : DACPResponse {
		protected SessionBoundResponse(HttpListenerRequest request) : base(request) {
		}

		/// <summary>
		/// Marks the library as changed and releases the remotes that wait for an update.
		/// </summary>
		public static void IncrementDatabaseRevision() {
			Session.ReleaseAll();
		}
	}
}
