// Stand-in for the ZeroconfService Bonjour wrapper's browser: it watches the record folder of a
// service type on this machine (see NetService.cs) and reports services found and removed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace ZeroconfService
{
    public delegate void NetServiceBrowserServiceEventHandler(NetServiceBrowser browser, NetService service);

    public class NetServiceBrowser
    {
        private readonly Dictionary<string, NetService> found = new Dictionary<string, NetService>();
        private Timer timer;
        private string type;
        private string domain;

        public event NetServiceBrowserServiceEventHandler DidFindService;
        public event NetServiceBrowserServiceEventHandler DidRemoveService;

        public void SearchForService(string type, string domain)
        {
            this.type = type;
            this.domain = domain;
            // Services come from record files polled every 500 ms on a timer thread, and the
            // events are raised on that thread, rather than from Bonjour's browsing of the
            // network.
            timer = new Timer(Poll, null, 0, 500);
        }

        public void Stop()
        {
            if (timer != null)
            {
                timer.Dispose();
            }
        }

        private void Poll(object state)
        {
            lock (found)
            {
                HashSet<string> present = new HashSet<string>();
                string folder = NetService.Folder(type);
                string[] records = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.service") : new string[0];
                foreach (string record in records)
                {
                    NetService service = new NetService(domain, type, Path.GetFileNameWithoutExtension(record), 0);
                    if (!service.Resolve())
                    {
                        continue;
                    }
                    present.Add(service.Name);
                    if (!found.ContainsKey(service.Name))
                    {
                        found[service.Name] = service;
                        if (DidFindService != null)
                        {
                            DidFindService(this, service);
                        }
                    }
                }
                foreach (string name in new List<string>(found.Keys))
                {
                    if (!present.Contains(name))
                    {
                        NetService service = found[name];
                        found.Remove(name);
                        if (DidRemoveService != null)
                        {
                            DidRemoveService(this, service);
                        }
                    }
                }
            }
        }
    }
}
