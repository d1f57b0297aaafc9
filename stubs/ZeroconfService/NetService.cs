// Stand-in for the ZeroconfService Bonjour wrapper (multicast DNS), which these machines lack.
// It keeps the wrapper's shape for what the DACP library calls and does the work on this machine
// only: a published service is a small record file in a folder shared under the temp directory,
// which browsers of its type see appear and disappear, and which resolves to 127.0.0.1.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace ZeroconfService
{
    /// <summary>
    /// A service of a type, published under a name on a port, with its TXT record.
    /// </summary>
    public class NetService
    {
        public NetService(string domain, string type, string name, int port)
        {
            Domain = domain;
            Type = type;
            Name = name;
            Port = port;
            TXTRecord = new Dictionary<string, string>();
        }

        public string Domain { get; private set; }
        public string Type { get; private set; }
        public string Name { get; private set; }
        public int Port { get; private set; }
        public string HostName { get; private set; }
        public IDictionary<string, string> TXTRecord { get; private set; }

        internal static string Folder(string type)
        {
            return Path.Combine(Path.Combine(Path.GetTempPath(), "ZeroconfService"), type);
        }

        private string RecordPath
        {
            get { return Path.Combine(Folder(Type), Name + ".service"); }
        }

        /// <summary>
        /// Publishes the service: its record names this process, its port and its TXT record.
        /// </summary>
        public void Publish()
        {
            Directory.CreateDirectory(Folder(Type));
            List<string> lines = new List<string>();
            lines.Add(Process.GetCurrentProcess().Id.ToString());
            lines.Add(Port.ToString());
            foreach (KeyValuePair<string, string> pair in TXTRecord)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(RecordPath, lines.ToArray());
        }

        public void Stop()
        {
            File.Delete(RecordPath);
        }

        /// <summary>
        /// Reads the published record: the host, port and TXT record. False when it is gone, or
        /// when the process that published it has ended.
        /// </summary>
        public bool Resolve()
        {
            string[] lines;
            try
            {
                lines = File.ReadAllLines(RecordPath);
                Process.GetProcessById(int.Parse(lines[0])).Dispose();
            }
            catch (Exception)
            {
                return false;
            }
            HostName = "127.0.0.1";
            Port = int.Parse(lines[1]);
            for (int i = 2; i < lines.Length; i++)
            {
                int split = lines[i].IndexOf('=');
                TXTRecord[lines[i].Substring(0, split)] = lines[i].Substring(split + 1);
            }
            return true;
        }
    }
}
