using System.Net;

namespace Solbelia.DACP {
	/// <summary>
	/// Serves getproperty: the player status fields of a status update, in a 'cmgt' reply.
	/// </summary>
	public class PropertyResponse : PlayerStatusUpdateResponse {
		public PropertyResponse(HttpListenerRequest request) : base(request) {
		}

		public override byte[] GetBytes() {
			byte[] status = base.GetBytes();
			byte[] payload = new byte[status.Length - 8];
			System.Array.Copy(status, 8, payload, 0, payload.Length);
			return CreateDACPResponseBytes("cmgt", payload);
		}
	}
}
