/*
 * Encodes one playlist as an mlit item for a containers listing. miid, mper, minm and mimc are
 * always written. abpl, aeSP, aePS and meds are written only when nonzero, so a field left at its
 * default of 0 is omitted from the node entirely.
 */
namespace Solbelia.DACP {
	/// <summary>
	/// One playlist of a containers listing.
	/// </summary>
	public class PlaylistNode {
		public int Miid;
		public ulong Mper;
		public string Minm;
		public byte Abpl;
		public byte Aesp;
		public byte Aeps;
		public int Mimc;
		public int Meds;

		public byte[] GetBytes() {
			return DACPResponse.CreateDACPResponseBytes("mlit", bw => {
				DACPResponse.StreamInteger(bw, "miid", Miid);
				DACPResponse.StreamLong(bw, "mper", Mper);
				DACPResponse.StreamString(bw, "minm", Minm);
				DACPResponse.StreamInteger(bw, "mimc", Mimc);
				if (Abpl != 0) {
					DACPResponse.StreamByte(bw, "abpl", Abpl);
				}
				if (Aesp != 0) {
					DACPResponse.StreamByte(bw, "aeSP", Aesp);
				}
				if (Aeps != 0) {
					DACPResponse.StreamByte(bw, "aePS", Aeps);
				}
				if (Meds != 0) {
					DACPResponse.StreamInteger(bw, "meds", Meds);
				}
			});
		}
	}
}
