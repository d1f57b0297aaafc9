using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using log4net;
using ZeroconfService;

namespace Solbelia.DACP {
	/// <summary>
	/// The player's side of pairing: finds the remotes that offer to pair (_touch-remote._tcp) and
	/// pairs one with the passcode that it shows.
	/// </summary>
	public class DACPPairingServer {
		private static readonly ILog LOG = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private readonly DACPServer server;
		private readonly string serviceName;
		private readonly Dictionary<string, NetService> services = new Dictionary<string, NetService>();
		private NetServiceBrowser browser;

		public DACPPairingServer(DACPServer server, string serviceName) {
			this.server = server;
			this.serviceName = serviceName;
		}

		/// <summary>
		/// The remotes found, by name.
		/// </summary>
		public IDictionary<string, NetService> Services {
			get { return services; }
		}

		public void Start() {
			browser = new NetServiceBrowser();
			browser.DidFindService += (sender, service) => Change(service, true);
			browser.DidRemoveService += (sender, service) => Change(service, false);
			browser.SearchForService("_touch-remote._tcp", "local.");
		}

		public void Stop() {
			if (browser != null) {
				browser.Stop();
			}
		}

		private void Change(NetService service, bool found) {
			LOG.InfoFormat("Remote {0} {1}.", service.Name, found ? "found" : "removed");
			lock (services) {
				if (found) {
					services[service.Name] = service;
				} else {
					services.Remove(service.Name);
				}
			}
			server.OnClientListChanged();
		}

		/// <summary>
		/// Asks the remote to pair with the passcode that it shows; once it agrees, its GUID may log in.
		/// </summary>
		public void PairService(NetService service, string passcode) {
			if (!service.Resolve()) {
				LOG.WarnFormat("Remote {0} is gone.", service.Name);
				return;
			}
			string code = DACPPairingClient.PairingCode(service.TXTRecord["Pair"], passcode);
			string url = string.Format("http://{0}:{1}/pair?pairingcode={2}&servicename={3}", service.HostName, service.Port, code, serviceName);
			try {
				using (WebClient client = new WebClient()) {
					PairingReply reply = new PairingReply(client.DownloadData(url));
					PairingDatabase.AddPairing(reply.PairingGuid);
					LOG.InfoFormat("Paired with {0} ({1}).", reply.Name, reply.Type);
				}
			} catch (WebException e) {
				LOG.Warn("Remote " + service.Name + " refused the passcode.", e);
			}
		}
	}
}
