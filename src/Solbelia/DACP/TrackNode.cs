/*
 * Encodes one song as an mlit item for a track listing. Every field is written each time, with the
 * item id used again as mper and mikd fixed at 2.
 */
namespace Solbelia.DACP {
	/// <summary>
	/// One song of a track listing.
	/// </summary>
	public class TrackNode {
		public ulong Asai;
		public string Asal;
		public string Asar;
		public int Asdn;
		public string Asgn;
		public ulong Asri;
		public int Astm;
		public ushort Astn;
		public byte Asur;
		public int Asyr;
		public int Miid;
		public string Minm;

		public byte[] GetBytes() {
			return DACPResponse.CreateDACPResponseBytes("mlit", bw => {
				DACPResponse.StreamByte(bw, "mikd", 2);
				DACPResponse.StreamInteger(bw, "miid", Miid);
				DACPResponse.StreamLong(bw, "mper", (ulong) Miid);
				DACPResponse.StreamString(bw, "minm", Minm);
				DACPResponse.StreamString(bw, "asal", Asal);
				DACPResponse.StreamString(bw, "asar", Asar);
				DACPResponse.StreamLong(bw, "asai", Asai);
				DACPResponse.StreamLong(bw, "asri", Asri);
				DACPResponse.StreamString(bw, "asgn", Asgn);
				DACPResponse.StreamInteger(bw, "astm", Astm);
				// The 16-bit writes truncate their values. An Astn of 40000 goes out as -25536,
				// and an Asdn or Asyr above 32767 wraps in the same way. Years and disc numbers in
				// normal ranges pass through unchanged.
				DACPResponse.StreamShort(bw, "asdn", (short) Asdn);
				DACPResponse.StreamShort(bw, "astn", (short) Astn);
				DACPResponse.StreamByte(bw, "asur", Asur);
				DACPResponse.StreamShort(bw, "asyr", (short) Asyr);
			});
		}
	}
}
