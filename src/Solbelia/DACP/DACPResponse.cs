using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Solbelia.Core;

namespace Solbelia.DACP {
	/// <summary>
	/// Base of every DACP reply: the DMAP writers and the request's parameters, turned into the
	/// normalised keys that the handlers read.
	/// </summary>
	public abstract class DACPResponse {
		#region Fields

		// 'field:value' terms of a query, filter or edit-params expression
		private static readonly Regex TERM = new Regex(@"'([^':]+):((?:\\.|[^'\\])*)'");

		private readonly NameValueCollection queryParams = new NameValueCollection();

		public int Mstt = 200;

		public byte Muty;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Reads the request's parameters; a null request gives an empty set.
		/// </summary>
		protected DACPResponse(HttpListenerRequest request) {
			HttpRequest = request;
			if (request == null) {
				return;
			}
			NameValueCollection query = request.QueryString;
			foreach (string expression in new string[] { query["query"], query["filter"] }) {
				if (expression != null) {
					foreach (Match term in TERM.Matches(expression)) {
						AddTerm(term.Groups[1].Value, term.Groups[2].Value.Replace("\\", ""));
					}
				}
			}
			if (query["edit-params"] != null) {
				foreach (Match term in TERM.Matches(query["edit-params"])) {
					string key = term.Groups[1].Value == "dmap.itemname" ? "com.apple.itunes.playlistname" : term.Groups[1].Value;
					queryParams.Add(key, term.Groups[2].Value.Replace("\\", ""));
				}
			}
			foreach (string key in query.AllKeys) {
				// group-type names the grouping of the reply, not a filter
				if (key == null || key == "query" || key == "filter" || key == "edit-params" || key == "group-type") {
					continue;
				}
				queryParams.Add(key, query[key]);
			}
			string index = query["index"];
			if (index != null && index.Contains("-")) {
				string[] range = index.Split('-');
				IsIndexed = int.TryParse(range[0], out startIndex) & int.TryParse(range[1], out endIndex);
			}
		}

		#endregion Constructors

		#region Properties

		public HttpListenerRequest HttpRequest { get; private set; }

		public NameValueCollection QueryParams {
			get { return queryParams; }
		}

		public bool IsIndexed { get; private set; }

		private int startIndex;
		public int StartIndex {
			get { return startIndex; }
		}

		private int endIndex;
		public int EndIndex {
			get { return endIndex; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Gets the byte array of the response.
		/// </summary>
		public abstract byte[] GetBytes();

		/// <summary>
		/// Adds one query term under its normalised key.
		/// </summary>
		private void AddTerm(string field, string value) {
			bool wildcard = value.StartsWith("*") || value.EndsWith("*");
			value = value.Trim('*');
			switch (field) {
				case "com.apple.itunes.mediakind":
				case "com.apple.itunes.extended-media-kind":
				case "daap.songdatakind":
					return;
				case "dmap.itemname":
					queryParams.Add("filter", value);
					return;
				case "dmap.itemid":
				case "dmap.persistentid":
					queryParams.Add("filter-id", ConvertHexToLong(value).ToString());
					return;
				case "daap.songalbumid":
					queryParams.Add("filter-id", BrowseType.Album.ToString() + ConvertHexToLong(value));
					return;
				case "daap.songartistid":
				case "daap.songalbumartistid":
					queryParams.Add("filter-id", BrowseType.Artist.ToString() + ConvertHexToLong(value));
					return;
			}
			if (wildcard) {
				queryParams.Add("filter-x", value);
			} else if (field == "daap.songartist" || field == "daap.songalbumartist") {
				queryParams.Add("filter-artist", value);
			} else if (field == "daap.songgenre") {
				queryParams.Add("filter-genre", value);
			} else if (field == "daap.songalbum") {
				queryParams.Add("filter-album", value);
			} else if (field == "daap.songcomposer") {
				queryParams.Add("filter-composer", value);
			} else {
				queryParams.Add(field, value);
			}
		}

		private static long ConvertHexToLong(string value) {
			value = value.Trim('\'', ' ');
			value = value.Substring(value.LastIndexOf(':') + 1);
			if (value.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) {
				return long.Parse(value.Substring(2), NumberStyles.HexNumber);
			}
			return long.Parse(value);
		}

		/// <summary>
		/// Reads a parameter such as 0x1A, 12 or 'dmap.itemid:0x1A'; 0 when it is absent.
		/// </summary>
		public static int ConvertHexParameterToInt(HttpListenerRequest request, string name) {
			string value = request.QueryString[name];
			return string.IsNullOrEmpty(value) ? 0 : (int) ConvertHexToLong(value);
		}

		/// <summary>
		/// Reads a comma separated list of hex ids, such as speaker-id=0x1,0x2.
		/// </summary>
		public static ulong[] ConvertHexParameterToInt64Array(HttpListenerRequest request, string name) {
			string value = request.QueryString[name];
			if (string.IsNullOrEmpty(value)) {
				return new ulong[0];
			}
			string[] parts = value.Split(',');
			ulong[] ids = new ulong[parts.Length];
			for (int i = 0; i < parts.Length; i++) {
				ids[i] = (ulong) ConvertHexToLong(parts[i]);
			}
			return ids;
		}

		protected static void StreamTag(BinaryWriter bw, string tag, int length) {
			bw.Write(Encoding.ASCII.GetBytes(tag));
			bw.Write(Endian.ConvertInt32(length));
		}

		public static void StreamInteger(BinaryWriter bw, string tag, int value) {
			StreamTag(bw, tag, 4);
			bw.Write(Endian.ConvertInt32(value));
		}

		public static void StreamShort(BinaryWriter bw, string tag, short value) {
			StreamTag(bw, tag, 2);
			bw.Write(Endian.ConvertInt16(value));
		}

		public static void StreamByte(BinaryWriter bw, string tag, byte value) {
			StreamTag(bw, tag, 1);
			bw.Write(value);
		}

		public static void StreamLong(BinaryWriter bw, string tag, ulong value) {
			StreamTag(bw, tag, 8);
			bw.Write(Endian.ConvertUInt64(value));
		}

		public static void StreamString(BinaryWriter bw, string tag, string value) {
			byte[] bytes = new UTF8Encoding(false).GetBytes(value ?? "");
			StreamTag(bw, tag, bytes.Length);
			bw.Write(bytes);
		}

		public static void StreamIntArray(BinaryWriter bw, string tag, int[] values) {
			StreamTag(bw, tag, values.Length * 4);
			foreach (int value in values) {
				bw.Write(Endian.ConvertInt32(value));
			}
		}

		/// <summary>
		/// Wraps the payload in a container item with the given tag.
		/// </summary>
		public static byte[] CreateDACPResponseBytes(string tag, byte[] payload) {
			using (MemoryStream stream = new MemoryStream()) {
				BinaryWriter bw = new BinaryWriter(stream);
				StreamTag(bw, tag, payload.Length);
				bw.Write(payload);
				bw.Flush();
				return stream.ToArray();
			}
		}

		/// <summary>
		/// Builds a container from the items that the writer adds.
		/// </summary>
		public static byte[] CreateDACPResponseBytes(string tag, Action<BinaryWriter> write) {
			using (MemoryStream stream = new MemoryStream()) {
				BinaryWriter bw = new BinaryWriter(stream, new UTF8Encoding(false));
				write(bw);
				bw.Flush();
				return CreateDACPResponseBytes(tag, stream.ToArray());
			}
		}

		/// <summary>
		/// Joins the items' bytes in their order.
		/// </summary>
		public static byte[] Join(System.Collections.Generic.IEnumerable<byte[]> items) {
			using (MemoryStream stream = new MemoryStream()) {
				foreach (byte[] item in items) {
					stream.Write(item, 0, item.Length);
				}
				return stream.ToArray();
			}
		}

		/// <summary>
		/// Writes the status and listing counts, then the list container, as the listing replies
		/// begin.
		/// </summary>
		protected void StreamListing(BinaryWriter bw, int count, byte[] items) {
			StreamInteger(bw, "mstt", Mstt);
			StreamByte(bw, "muty", Muty);
			StreamInteger(bw, "mtco", count);
			StreamInteger(bw, "mrco", count);
			bw.Write(CreateDACPResponseBytes("mlcl", items));
		}

		#endregion Methods
	}
}
