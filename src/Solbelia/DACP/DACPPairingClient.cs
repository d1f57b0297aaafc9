using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using log4net;
using ZeroconfService;

namespace Solbelia.DACP {
	/// <summary>
	/// The remote's side of pairing: publishes a _touch-remote._tcp service with a Pair value, shows
	/// a 4-digit passcode (in the log, as it has no window) and answers the player's /pair request.
	/// </summary>
	public class DACPPairingClient {
		private static readonly ILog LOG = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private readonly string name;
		private readonly ulong pairingGuid;
		private HttpListener listener;
		private NetService service;

		public DACPPairingClient(string name) {
			this.name = name;
			Random random = new Random();
			byte[] guid = new byte[8];
			random.NextBytes(guid);
			pairingGuid = BitConverter.ToUInt64(guid, 0) | 1;
			PassCode = random.Next(0, 10000).ToString("D4");
		}

		/// <summary>
		/// The passcode that the user types into the player.
		/// </summary>
		public string PassCode { get; private set; }

		/// <summary>
		/// The Pair value of the TXT record, which is also the GUID the remote logs in with.
		/// </summary>
		public string Pair {
			get { return pairingGuid.ToString("X16"); }
		}

		/// <summary>
		/// The pairing code for a Pair value and a passcode: the upper-case hex MD5 of the Pair value
		/// followed by each passcode digit as a UTF-16LE character.
		/// </summary>
		public static string PairingCode(string pair, string passcode) {
			StringBuilder text = new StringBuilder(pair);
			foreach (char digit in passcode) {
				text.Append(digit).Append('\0');
			}
			byte[] hash = MD5.Create().ComputeHash(Encoding.ASCII.GetBytes(text.ToString()));
			return BitConverter.ToString(hash).Replace("-", "");
		}

		public void Start() {
			// the passcode is told in the log: where no log is set up, on the console
			if (!LogManager.GetRepository().Configured) {
				log4net.Config.BasicConfigurator.Configure();
			}
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint) probe.LocalEndpoint).Port;
			probe.Stop();

			listener = new HttpListener();
			listener.Prefixes.Add("http://*:" + port + "/");
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();

			service = new NetService("local.", "_touch-remote._tcp", name, port);
			service.TXTRecord["DvNm"] = name;
			service.TXTRecord["RemV"] = "10000";
			service.TXTRecord["DvTy"] = "iPod";
			service.TXTRecord["RemN"] = "Remote";
			service.TXTRecord["txtvers"] = "1";
			service.TXTRecord["Pair"] = Pair;
			service.Publish();
			LOG.InfoFormat("Pairing client {0} started: enter passcode {1} in the player to pair it.", name, PassCode);
		}

		public void Stop() {
			if (service != null) {
				service.Stop();
			}
			if (listener != null) {
				listener.Close();
			}
		}

		private void Serve() {
			try {
				while (listener.IsListening) {
					HttpListenerContext context = listener.GetContext();
					byte[] reply = new byte[0];
					if (context.Request.Url.AbsolutePath == "/pair"
						&& PairingCode(Pair, PassCode) == context.Request.QueryString["pairingcode"]) {
						reply = DACPResponse.CreateDACPResponseBytes("cmpa", bw => {
							DACPResponse.StreamLong(bw, "cmpg", pairingGuid);
							DACPResponse.StreamString(bw, "cmpn", name);
							DACPResponse.StreamString(bw, "cmty", "iPod");
						});
						LOG.InfoFormat("Pairing client {0} paired with {1}.", name, context.Request.QueryString["servicename"]);
					} else {
						context.Response.StatusCode = 404;
					}
					context.Response.OutputStream.Write(reply, 0, reply.Length);
					context.Response.Close();
				}
			} catch (Exception e) {
				LOG.Debug("Pairing client stopped.", e);
			}
		}
	}
}
