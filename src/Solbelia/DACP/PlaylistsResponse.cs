/*
 * Builds the reply that lists playlists from a caller-filled linked list of PlaylistNode. GetBytes
 * writes a status block with mstt, muty and two counts, then concatenates each node's own bytes
 * into an "mlcl" container. Both parts are joined and wrapped in an "adbs" container.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using log4net;

namespace Solbelia.DACP {
	/// <summary>
	/// Serves playlists
	/// </summary>
	public class PlaylistsResponse : SessionBoundResponse {
		#region Fields (2) 

		private static readonly ILog LOG = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private LinkedList<PlaylistNode> mlcl;

		#endregion Fields 

		#region Constructors (1) 
 
		/// <summary>
		/// Builds a new playlists response.
		/// </summary>
		public PlaylistsResponse(HttpListenerRequest request) : base(request) {
			mlcl = new LinkedList<PlaylistNode>();

			LOG.Debug("constructor PlaylistsResponse");
			
			// Muty is written as the "muty" byte in GetBytes.
			this.Muty = 0;
		}

		#endregion Constructors 

		#region Methods (1) 


		/// <summary>
		/// Gets the byte array of the response.
		/// </summary>
		/// <returns>The byte array of the response.</returns>
		public override byte[] GetBytes() {
			byte[] statusData = null;
			byte[] externalData = null;
			byte[] data = null;

			// Get embedded data.
			using (MemoryStream stream = new MemoryStream()) {
				BinaryWriter bw = new BinaryWriter(stream, new UTF8Encoding(false));

				DACPResponse.StreamInteger(bw, "mstt", this.Mstt);
				DACPResponse.StreamByte(bw, "muty", this.Muty);
				// Both counts are the full list size, since every node is sent. Mlcl must be
				// non-null when GetBytes runs, because Count is read here.
				DACPResponse.StreamInteger(bw, "mtco", this.Mlcl.Count);
				DACPResponse.StreamInteger(bw, "mrco", this.Mlcl.Count);

				bw.Flush();

				statusData = stream.ToArray();
			}


			// Get playlist data
			using (MemoryStream stream = new MemoryStream()) {
				// Nodes are written in list order. An empty list yields an "mlcl" container with
				// no content and counts of 0.
				foreach (PlaylistNode node in this.Mlcl) {
					byte[] bytes = node.GetBytes();
					stream.Write(bytes, 0, bytes.Length);
				}

				externalData = DACPResponse.CreateDACPResponseBytes("mlcl", stream.ToArray());
			}

			// Join statusData and externalData
			using (MemoryStream stream = new MemoryStream()) {
				// The status fields must come before the "mlcl" container, since the two are
				// concatenated in this order to form the "adbs" content.
				stream.Write(statusData, 0, statusData.Length);
				stream.Write(externalData, 0, externalData.Length);

				data = stream.ToArray();
			}

			// Build reply
			byte[] packet = DACPResponse.CreateDACPResponseBytes("adbs", data);
			return packet;
		}

		#endregion Methods 

		#region Properties (1) 

		// ReSharper disable InconsistentNaming
		public LinkedList<PlaylistNode> Mlcl {
			get { 
			return mlcl;
		}

			// Assigning replaces the whole list, and GetBytes serializes whichever list is current
			// when it is called.
			set { 
			mlcl = value;
		}
		}
		// ReSharper restore InconsistentNaming

		#endregion Properties 
	}
}
