/*
 * Drives pairing end to end. A DACPPairingClient advertises itself as a remote, and the test waits
 * until the plug-in shows a node for it. It pairs with a wrong passcode and checks that login is
 * refused with 503. It then pairs with the right passcode and checks that login gives a nonzero
 * session. A second test pins the pairing code: the MD5 of the pair string followed by each
 * passcode digit as a UTF-16 code unit, in uppercase hex.
 */
using System;
using System.Threading;
using Solbelia.DACP;
using Xunit;
using ZeroconfService;

namespace MonkeyTunes.Tests
{
    /// <summary>
    /// A remote offers to pair; the player pairs it with the passcode that it shows, and then the
    /// remote logs in.
    /// </summary>
    [Collection("port 3689")]
    public class PairingTests
    {
        /// <summary>
        /// Polls every 100 ms, at most 100 times (about 10 s), for the remote's node under
        /// MonkeyTunes. On timeout it falls through, so the assert below fails with a message
        /// instead of the indexer throwing.
        /// </summary>
        private static NetService WaitForRemote(PlayerHost host, string name)
        {
            // the node under MonkeyTunes comes after the service is known
            for (int i = 0; i < 100 && ((MediaMonkey.Tree) host.Application.MainTree).Find("MonkeyTunes/" + name) == null; i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(host.Plugin.PairingServer.Services.ContainsKey(name), "the remote was not found");
            return host.Plugin.PairingServer.Services[name];
        }

        [Fact]
        public void RemotePairsWithItsPasscodeAndLogsIn()
        {
            using (PlayerHost host = new PlayerHost())
            {
                // The name is unique per run, so records left by other runs cannot be taken for
                // this remote.
                string name = "Remote " + Guid.NewGuid().ToString("N");
                DACPPairingClient remote = new DACPPairingClient(name);
                remote.Start();
                try
                {
                    NetService service = WaitForRemote(host, name);
                    // The remote's node keeps the service name in CustomData.
                    Assert.Equal(name, ((MediaMonkey.Tree) host.Application.MainTree).Find("MonkeyTunes/" + name).CustomData);
                    // The next passcode, wrapping at 10000 and padded to four digits: "1234" gives
                    // "1235", and "9999" gives "0000".
                    string wrong = ((int.Parse(remote.PassCode) + 1) % 10000).ToString("D4");
                    host.Plugin.PairingServer.PairService(service, wrong);
                    int status;
                    // The out-status overload is used so that a refusal does not fail Get's own
                    // status assert.
                    PlayerHost.Get("/login?pairing-guid=0x" + remote.Pair, out status);
                    Assert.Equal(503, status);

                    host.Plugin.PairingServer.PairService(service, remote.PassCode);
                    Assert.True(Dmap.Int(Dmap.Find(PlayerHost.Get("/login?pairing-guid=0x" + remote.Pair), "mlid")) != 0);
                }
                finally
                {
                    // Stopped in finally, so a failed assert does not leave the remote
                    // advertising.
                    remote.Stop();
                }
            }
        }

        [Fact]
        public void PairingCodeIsMd5OfPairAndPasscodeDigitsAsUtf16()
        {
            // MD5 of "0000000000000001" followed by "1\0" "2\0" "3\0" "4\0"
            byte[] text = System.Text.Encoding.ASCII.GetBytes("00000000000000011\u00002\u00003\u00004\u0000");
            // BitConverter gives dash-separated uppercase hex; removing the dashes gives the
            // 32-character form that PairingCode must return.
            string expected = BitConverter.ToString(System.Security.Cryptography.MD5.Create().ComputeHash(text)).Replace("-", "");
            Assert.Equal(expected, DACPPairingClient.PairingCode("0000000000000001", "1234"));
        }
    }
}
