/*
 * Checks that the main form's start button serves the player's library. The test builds the
 * example library in a fresh folder under the player's default library name and makes that folder
 * current. It then calls the form's private click handler and checks server-info. Finally it pairs
 * and logs in a remote and counts the items of the databases reply. The player is always shut down
 * at the end, as PlayerHost.Dispose does for the other tests.
 */
using System;
using System.IO;
using System.Reflection;
using Solbelia.MonkeyTunes;
using Xunit;

namespace MonkeyTunes.Tests
{
    [Collection("port 3689")]
    public class MainFormTests
    {
        /// <summary>
        /// Exposes MainForm's server field, which the cleanup needs in order to reach the player
        /// and raise its shutdown.
        /// </summary>
        private class Window : MainForm
        {
            public MonkeyTunesServer Server { get { return server; } }
        }

        [Fact]
        public void StartButtonServesThePlayersLibrary()
        {
            string folder = Path.Combine(PlayerHost.Folder, Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            PlayerHost.CreateLibrary(Path.Combine(folder, MediaMonkey.Application.DEFAULT_LIBRARY));
            string current = Environment.CurrentDirectory;
            // The current directory is switched before the form is built and is restored in
            // finally, so later tests run from the old one.
            Environment.CurrentDirectory = folder;
            using (Window form = new Window())
            {
                try
                {
                    // The handler is private, so it is called by reflection with a null sender and
                    // empty arguments, as a click would call it.
                    typeof(MainForm).GetMethod("BtnStartMMClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                    Assert.Equal("MonkeyTunes", Dmap.Str(Dmap.Find(PlayerHost.Get("/server-info"), "minm")));
                    Solbelia.DACP.PairingDatabase.AddPairing(PlayerHost.PAIRED_GUID);
                    int session = Dmap.Int(Dmap.Find(PlayerHost.Get("/login?pairing-guid=0x" + PlayerHost.PAIRED_GUID.ToString("X16")), "mlid"));
                    // mimc is the reply's item count, which is 5 for the example library.
                    Assert.Equal(5, Dmap.Int(Dmap.Find(PlayerHost.Get("/databases?session-id=" + session), "mimc")));
                }
                finally
                {
                    Environment.CurrentDirectory = current;
                    ((MediaMonkey.Application) form.Server.MediaMonkey).Raise<SongsDB.ISDBApplicationEvents>(sink => sink.OnShutdown());
                }
            }
        }
    }
}
