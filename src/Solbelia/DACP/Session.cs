using System;
using System.Collections.Generic;
using Solbelia.Core;

namespace Solbelia.DACP {
	/// <summary>
	/// The logged in remotes and the revisions that their waiting requests hold on.
	/// </summary>
	public class Session {
		#region Fields

		private static readonly object LOCK = new object();

		private static readonly HashSet<int> sessions = new HashSet<int>();

		private static readonly Random random = new Random();

		private static CountDownLatch latch = new CountDownLatch(1);

		// revision of the player state; PlayerStatusUpdateResponse answers a request for a
		// revision once it is reached
		public static int CtrlIntRevision = 1;

		// revision of the library; an update request for it is held until it changes
		public static int DatabaseRevision = 2;

		#endregion Fields

		#region Methods

		public static int Create() {
			lock (LOCK) {
				int id = random.Next(1, int.MaxValue);
				sessions.Add(id);
				return id;
			}
		}

		public static bool IsValid(int id) {
			lock (LOCK) {
				return sessions.Contains(id);
			}
		}

		public static void Remove(int id) {
			lock (LOCK) {
				sessions.Remove(id);
			}
		}

		/// <summary>
		/// The latch that the next change releases.
		/// </summary>
		public static CountDownLatch Latch {
			get {
				lock (LOCK) {
					return latch;
				}
			}
		}

		/// <summary>
		/// Advances the revisions and releases every waiting request.
		/// </summary>
		public static void ReleaseAll() {
			CountDownLatch released;
			lock (LOCK) {
				CtrlIntRevision++;
				DatabaseRevision++;
				released = latch;
				latch = new CountDownLatch(1);
			}
			released.CountDown();
		}

		#endregion Methods
	}
}
