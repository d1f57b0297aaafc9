/*
 * Builds the speaker reply. Each AddSpeakers call stores one encoded mdcl entry, and GetBytes
 * writes mstt followed by the entries in the order they were added, with no listing count.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Solbelia.DACP {
	/// <summary>
	/// Serves getspeakers: the speakers that the player can play to.
	/// </summary>
	public class SpeakerResponse : SessionBoundResponse {
		private readonly List<byte[]> speakers = new List<byte[]>();

		public SpeakerResponse(HttpListenerRequest request) : base(request) {
		}

		public void AddSpeakers(string name, ulong id, int volume, byte active) {
			speakers.Add(CreateDACPResponseBytes("mdcl", bw => {
				// caia is written only when active is 1. Any other value, including 0, leaves the
				// tag out.
				if (active == 1) {
					StreamByte(bw, "caia", active);
				}
				StreamString(bw, "minm", name);
				StreamLong(bw, "msma", id);
				StreamInteger(bw, "cmvo", volume);
			}));
		}

		public override byte[] GetBytes() {
			return CreateDACPResponseBytes("casp", bw => {
				StreamInteger(bw, "mstt", Mstt);
				foreach (byte[] speaker in speakers) {
					bw.Write(speaker);
				}
			});
		}
	}
}
