using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;

namespace Solbelia.DACP {
	/// <summary>
	/// Serves track listings: a query's songs, a playlist's songs or the songs now playing.
	/// </summary>
	public class TracksResponse : SessionBoundResponse {
		private static readonly Regex CONTAINER = new Regex(@"/containers/(\d+)/");

		private readonly LinkedList<TrackNode> mlcl = new LinkedList<TrackNode>();

		public TracksResponse(HttpListenerRequest request) : base(request) {
			Muty = 0;
			if (request != null) {
				Match container = CONTAINER.Match(request.Url.AbsolutePath);
				if (container.Success) {
					PlaylistId = int.Parse(container.Groups[1].Value);
				}
			}
			// the track query has no artist column of its own: an artist is matched in the metadata
			string[] artists = QueryParams.GetValues("filter-artist");
			if (artists != null) {
				QueryParams.Remove("filter-artist");
				foreach (string artist in artists) {
					QueryParams.Add("filter-x", artist);
				}
			}
		}

		public LinkedList<TrackNode> Mlcl {
			get { return mlcl; }
		}

		public int PlaylistId { get; private set; }

		public void AddTrackNode(TrackNode node) {
			mlcl.AddLast(node);
		}

		public string GetQuery() {
			return HttpRequest == null ? "" : HttpRequest.QueryString["query"];
		}

		public string GetQuerySort() {
			return HttpRequest == null ? null : HttpRequest.QueryString["sort"];
		}

		/// <summary>
		/// The position that cue play starts at: index=N, or the start of index=A-B.
		/// </summary>
		public int GetQueryIndex() {
			string index = HttpRequest == null ? null : HttpRequest.QueryString["index"];
			int value;
			int.TryParse(index == null ? null : index.Split('-')[0], out value);
			return value;
		}

		public override byte[] GetBytes() {
			List<byte[]> nodes = new List<byte[]>();
			foreach (TrackNode node in mlcl) {
				nodes.Add(node.GetBytes());
			}
			return CreateDACPResponseBytes("apso", bw => StreamListing(bw, nodes.Count, Join(nodes)));
		}
	}
}
