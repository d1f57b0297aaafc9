using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace Solbelia.DACP {
	/// <summary>
	/// Serves artwork: the image of an album or artist group, or of the song now playing.
	/// </summary>
	public class ArtworkResponse : SessionBoundResponse {
		private static readonly Regex GROUP = new Regex(@"/groups/(\d+)/extra_data/artwork");

		public int ItemId;
		public string GroupType;
		public int Width;
		public int Height;

		private byte[] image = new byte[0];

		public ArtworkResponse(HttpListenerRequest request) : base(request) {
			Match group = GROUP.Match(request.Url.AbsolutePath);
			if (group.Success) {
				ItemId = int.Parse(group.Groups[1].Value);
			}
			switch (request.QueryString["group-type"]) {
				case "albums":
					GroupType = BrowseType.Album.ToString();
					break;
				case "artists":
					GroupType = BrowseType.Artist.ToString();
					break;
			}
			int.TryParse(request.QueryString["mw"], out Width);
			int.TryParse(request.QueryString["mh"], out Height);
		}

		/// <summary>
		/// Reads the image file into the reply and keeps the reply for its album.
		/// </summary>
		public void AddArtwork(string path) {
			image = File.ReadAllBytes(path);
			ArtworkCache.Instance.Add(this);
		}

		public override byte[] GetBytes() {
			return image;
		}
	}
}
