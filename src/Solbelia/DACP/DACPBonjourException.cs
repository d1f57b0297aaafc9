using System;

namespace Solbelia.DACP {
	/// <summary>
	/// Thrown when the server cannot be published through Bonjour.
	/// </summary>
	public class DACPBonjourException : Exception {
		public DACPBonjourException(string message, Exception innerException) : base(message, innerException) {
		}
	}
}
