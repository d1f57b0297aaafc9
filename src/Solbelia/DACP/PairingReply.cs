/*
 * Parses a pairing reply that arrives as a "cmpa" container of tagged fields. The constructor
 * steps through the fields after the container header and keeps only three of them: the 8-byte
 * "cmpg" pairing GUID, the "cmpn" name and the "cmty" type. It throws ArgumentException if the
 * data is malformed, has no GUID, or has no name, so any instance it returns has both. The parsed
 * values are exposed through properties with private setters.
 */
using System;
using System.Text;
using Solbelia.Core;

namespace Solbelia.DACP {
	/// <summary>
	/// In iTunes when pairing with an iPod Touch this appears
	///	    /// Enter the passcode shown on \"" + name + "\" to finish pairing";
	/// </summary>
	public class PairingReply {
		#region Fields (3) 

		private ulong pairingGuid;

		private string name;

		private string type;

		#endregion Fields 

		#region Constructors (1) 

		/// <summary>
		/// Builds the bare pairing reply and parses the received data from the server.
		/// </summary>
		/// <param name="data">Data received from the server.</param>
		public PairingReply(byte[] data) {
			// Zero marks "no GUID seen yet", which the check after the loop relies on, so a "cmpg"
			// field whose bytes are all zero also counts as missing.
			pairingGuid = 0;

			if (data == null) {
				throw new ArgumentNullException("data");
			}

			// 24 bytes is the smallest reply that could pass: an 8-byte container header plus an
			// 8-byte field header plus an 8-byte GUID value.
			if (data.Length < 24) {
				throw new ArgumentException("data too short", "data");
			}

			// check it!
			string containerTag = Encoding.ASCII.GetString(data, 0, 4);
			if (containerTag != "cmpa") {
				throw new ArgumentException("data didn't contain the expected data about what section we were receiving", "data");
			}

			// Parse the return
			int i = 8;
			while(i < data.Length) {
				// Each field needs a 4-byte tag and a 4-byte length before its value, and both are
				// read at i and i + 4.
				if (data.Length - i < 8) {
					throw new ArgumentException("data ended inside a field header", "data");
				}

				string tag = Encoding.ASCII.GetString(data, i, 4);
				int len = Endian.ConvertInt32(BitConverter.ToInt32(data, i + 4));
				// Because the length is bounded, GetString and Array.Copy never read past the
				// array. For example, with data.Length 30 and i at 8, len may be at most 14.
				if (len < 0 || len > data.Length - i - 8) {
					throw new ArgumentException("field length out of range", "data");
				}

				switch (tag) {
					case "cmpg":
						if (len != 8) {
							throw new ArgumentException("pairing guid wasn't 8 bytes as expected", "data");
						}

						byte[] guidBytes = new byte[8];
						Array.Copy(data, i + 8, guidBytes, 0, 8);
						// BitConverter.ToUInt64 uses the machine's byte order, so on a
						// little-endian machine this reversal makes the first wire byte the most
						// significant.
						Array.Reverse(guidBytes);

						pairingGuid = BitConverter.ToUInt64(guidBytes, 0);
						break;
					case "cmpn":
						// must ignore first 8 bytes, for some reason
						this.name = new UTF8Encoding(false).GetString(data, i+8, len);
						break;
					case "cmty":
						// must ignore first 8 bytes, for some reason
						this.type = new UTF8Encoding(false).GetString(data, i+8, len);
						break;
					// Unknown tags are not an error; the advance below skips them by their length.
					default:
						// do nothing!
						break;
				}

				// Since len was checked against the remaining bytes, i lands at most on
				// data.Length, and the loop ends exactly at the end of the array.
				i += len + 8;
			}

			if (pairingGuid == 0) {
				throw new ArgumentException("data didn't contain a pairing guid", "data");
			}

			// The type field has no matching check, so Type stays null when "cmty" is absent.
			if (string.IsNullOrEmpty(name)) { 
				throw new ArgumentException("data didn't contain a name field", "data"); 
			} 
		}

		#endregion Constructors 

		#region Properties (3) 

// ReSharper disable InconsistentNaming

		/// <summary>
		/// Gets the PairingGuid for the server.
		/// </summary>
		public ulong PairingGuid {
			get { 
			return pairingGuid;
		}

			private set { 
			pairingGuid = value;
		}
		}

		/// <summary>
		/// Gets the name of the server.
		/// </summary>
		public string Name {
			get { 
			return name;
		}

			private set { 
			name = value;
		}
		}

		/// <summary>
		/// Gets the type of server.
		/// </summary>
		public string Type {
			get { 
			return type;
		}

			private set { 
			type = value;
		}
		}

// ReSharper restore InconsistentNaming

		#endregion Properties 
	}
}
