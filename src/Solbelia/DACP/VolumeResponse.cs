using System;
using System.Globalization;
using System.Net;

namespace Solbelia.DACP {
	/// <summary>
	/// The player's volume, 0 to 100: read from setproperty's dmcp.volume, or served to getproperty.
	/// </summary>
	public class VolumeResponse : SessionBoundResponse {
		public int Cmvo;

		public VolumeResponse(HttpListenerRequest request) : base(request) {
			string volume = request.QueryString["dmcp.volume"];
			if (volume != null) {
				Cmvo = (int) Math.Round(double.Parse(volume, CultureInfo.InvariantCulture));
			}
		}

		public override byte[] GetBytes() {
			return CreateDACPResponseBytes("cmgt", bw => {
				StreamInteger(bw, "mstt", Mstt);
				StreamInteger(bw, "cmvo", Cmvo);
			});
		}
	}
}
