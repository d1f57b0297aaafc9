/*
 * Starts the plug-in inside a fresh PlayerHost for each test and checks what both the player and a
 * remote see. It covers the tree node and menus added at start and a held play-status request that
 * a player event sets free. It also covers fast-forward, the Refresh Cache menu, an event provider
 * that stops calling once disposed, and a server that stops when its host is disposed. The class
 * shares the port 3689 collection with RemoteTests, and xUnit runs tests of one collection one at
 * a time, so no two hosts ever serve on the port together.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using MediaMonkey;
using SongsDB;
using Xunit;

namespace MonkeyTunes.Tests
{
    /// <summary>
    /// The plug-in's start in the player, the player's events and menus, and its stop.
    /// </summary>
    [Collection("port 3689")]
    public class PluginTests
    {
        [Fact]
        public void StartAddsTreeNodeAndMenuAndServes()
        {
            using (PlayerHost host = new PlayerHost())
            {
                TreeNode node = ((Tree) host.Application.MainTree).Find("MonkeyTunes");
                Assert.Equal(99999, node.CustomNodeId);
                foreach (string name in new[] { "mnuViewLog", "mnuRefreshCache", "mnuSupport", "mnuWebsite", "mnuAbout" })
                {
                    // Each name must map to a MenuItem in the application's Objects, so a missing
                    // or misnamed menu fails here.
                    Assert.IsType<MenuItem>(host.Application.Objects[name]);
                }
                // server-info answers without any session-id, so this shows the server is
                // listening as soon as the host has been constructed.
                Assert.Equal("MonkeyTunes", Dmap.Str(Dmap.Find(PlayerHost.Get("/server-info"), "minm")));

                // the node's menu shows only while the node is selected
                Program.Act(host.Application, "focus Library");
                Assert.False(((MenuItem) host.Application.Objects["mnuAbout"]).Visible);
            }
        }

        [Fact]
        public void PlayerEventReleasesWaitingStatusUpdate()
        {
            using (PlayerHost host = new PlayerHost())
            {
                // Starts playback from container 1, so the status request with revision 1 answers
                // at once and names that container's first song.
                PlayerHost.Get("/ctrl-int/1/playspec?session-id=" + host.SessionId + "&container-spec='dmap.persistentid:0x1'");
                byte[] status = host.Remote("/ctrl-int/1/playstatusupdate?revision-number=1");
                Assert.Equal("Blue in Green", Dmap.Str(Dmap.Find(status, "cann")));
                // cmsr is the revision the next status request has to send to be held until
                // something changes.
                int next = Dmap.Int(Dmap.Find(status, "cmsr"));

                byte[] held = null;
                // The request runs on its own thread because the server keeps it open, and held is
                // read only after Join has returned true.
                Thread remote = new Thread(() => held = host.Remote("/ctrl-int/1/playstatusupdate?revision-number=" + next));
                remote.Start();
                // Not finishing within 1.5 s shows the server is waiting rather than answering.
                Assert.False(remote.Join(1500), "the update was not held");
                // Skipping to the next song in the player, not through the remote, is what must
                // release the held request within 10 s, with the new song in it.
                Program.Act(host.Application, "next");
                Assert.True(remote.Join(10000), "the player's event did not release the update");
                Assert.Equal("Sinnerman", Dmap.Str(Dmap.Find(held, "cann")));
            }
        }

        [Fact]
        public void FastForwardMovesPlaybackTime()
        {
            using (PlayerHost host = new PlayerHost())
            {
                // Container 1 is started so there is a song to seek in.
                host.Remote("/ctrl-int/1/playspec?container-spec='dmap.persistentid:0x1'");
                host.Remote("/ctrl-int/1/beginff");
                // Fast-forward runs while the test sleeps 1.2 s, and playresume ends it.
                Thread.Sleep(1200);
                host.Remote("/ctrl-int/1/playresume");
                int moved = host.Player.PlaybackTime;
                // Covering at least 10000 ms of position in 1.2 s of wall time shows seeking
                // rather than normal play, and the message reports how far it got.
                Assert.True(moved >= 10000, "moved " + moved);
                Thread.Sleep(600);
                // The time is unchanged 600 ms later, so the seeking stopped at playresume.
                Assert.Equal(moved, host.Player.PlaybackTime);
            }
        }

        [Fact]
        public void RefreshCacheMenuReloadsFromLibrary()
        {
            using (PlayerHost host = new PlayerHost())
            {
                // Refreshing first makes the cache match the library before rows are written
                // straight into the library file behind the plug-in.
                host.Plugin.RefreshCache();
                new Library(host.LibraryFile).Execute("INSERT INTO Artists VALUES (3, 'Ella Fitzgerald'); INSERT INTO Songs (IDSong, Title, Artist, IDArtist, Album, IDAlbum, GenreAll, Composer, SongLength) VALUES (9, 'Mack the Knife', 'Ella Fitzgerald', 3, 'Ella in Berlin', 3, 'Vocal', 'Kurt Weill', 280000)");
                // The cached artists still lack the new artist, so browse reads the cache and not
                // the library.
                Assert.DoesNotContain("Ella Fitzgerald", Dmap.Strings(host.Remote("/databases/1/browse/artists"), "mlit"));

                // The menu click alone has to reload the cache.
                Program.Act(host.Application, "click Refresh Cache");
                Assert.Contains("Ella Fitzgerald", Dmap.Strings(host.Remote("/databases/1/browse/artists"), "mlit"));

                // The added song is removed and the cache refreshed again so it no longer holds
                // it; the Artists row is left in place.
                new Library(host.LibraryFile).Execute("DELETE FROM Songs WHERE IDSong = 9");
                host.Plugin.RefreshCache();
            }
        }

        [Fact]
        public void DisposedEventProviderNoLongerCallsItsHandler()
        {
            MenuItem source = new MenuItem();
            // The ComEventInterface attribute on the event interface names the event provider
            // class, whose constructor is non-public (hence the binding flags) and takes the
            // object whose events it connects to.
            ComEventInterfaceAttribute events = (ComEventInterfaceAttribute) typeof(ISDBUIButtonEvents_Event).GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0];
            ISDBUIButtonEvents_Event provider = (ISDBUIButtonEvents_Event) Activator.CreateInstance(events.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { source }, null);
            int clicks = 0;
            // Adding a handler connects the provider to source, so a raised OnClick reaches it.
            provider.add_OnClick(() => clicks++);
            source.Raise<ISDBUIButtonEvents>(sink => sink.OnClick());
            ((IDisposable) provider).Dispose();
            // After Dispose, a second OnClick must not reach the handler, which leaves the count
            // at 1.
            source.Raise<ISDBUIButtonEvents>(sink => sink.OnClick());
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void ShutdownStopsServer()
        {
            // There is no using block, since the explicit Dispose is the step under test.
            PlayerHost host = new PlayerHost();
            host.Dispose();
            // With the server stopped, the request fails with a WebException instead of returning
            // a reply.
            Assert.Throws<System.Net.WebException>(() => PlayerHost.Get("/server-info"));
        }
    }
}
