/*
 * Drives the plug-in over HTTP, one remote job per test with a fresh PlayerHost each time, and
 * checks the DMAP replies with the Dmap helpers and the player's state through host.Player. Some
 * tests write rows into the library file with Library before asking, and others read rows back to
 * see that a remote's edit reached the library. Replies are picked apart by their four-letter
 * tags: Find reads one tag, FindAll gives every match and Strings gives a tag's string values. Get
 * with an out parameter gives the HTTP status code, so the refusals can be checked.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using MediaMonkey;
using Xunit;

namespace MonkeyTunes.Tests
{
    /// <summary>
    /// A remote's jobs, each a request to the plug-in as the player stand-in loads it, checked
    /// against the library that the test made.
    /// </summary>
    [Collection("port 3689")]
    public class RemoteTests
    {
        [Fact]
        public void LoginAcceptsOnlyPairedGuidAndRequestsNeedSession()
        {
            using (PlayerHost host = new PlayerHost())
            {
                int status;
                // A pairing guid that was never paired is refused with 503 instead of being given
                // a session.
                PlayerHost.Get("/login?pairing-guid=0x1111111111111111", out status);
                Assert.Equal(503, status);
                // A request carrying no session-id at all gets 403.
                PlayerHost.Get("/databases", out status);
                Assert.Equal(403, status);
                // A session id one above the live one also gets 403, so only the exact id opens
                // requests.
                PlayerHost.Get("/databases?session-id=" + (host.SessionId + 1), out status);
                Assert.Equal(403, status);

                // Logging out ends the session, so its id stops working afterwards.
                host.Remote("/logout");
                PlayerHost.Get("/databases?session-id=" + host.SessionId, out status);
                Assert.Equal(403, status);
            }
        }

        [Fact]
        public void DatabaseCountsSongs()
        {
            using (PlayerHost host = new PlayerHost())
            {
                // The database listing counts the library's five songs in mimc and carries the
                // server name in minm.
                byte[] reply = host.Remote("/databases");
                Assert.Equal(5, Dmap.Int(Dmap.Find(reply, "mimc")));
                Assert.Equal("MonkeyTunes", Dmap.Str(Dmap.Find(reply, "minm")));
            }
        }

        [Fact]
        public void PlaylistsAndTheirSongs()
        {
            using (PlayerHost host = new PlayerHost())
            {
                // The row goes straight into the library file, and the containers listing made
                // right after must already hold it, as the Single lookup for Late below shows.
                new Library(host.LibraryFile).Execute("INSERT INTO Playlists (IDPlaylist, IDParent, Title) VALUES (2, 1, 'Late')");
                byte[] playlists = host.Remote("/databases/1/containers");
                Assert.Contains("Evening", Dmap.Strings(playlists, "minm"));
                // Container 1 lists exactly these two songs, in this order.
                Assert.Equal(new[] { "Blue in Green", "Sinnerman" }, Dmap.Strings(host.Remote("/databases/1/containers/1/items"), "minm"));

                // the playlist that holds another is the folder, the one inside it a plain playlist
                List<byte[]> items = Dmap.FindAll(playlists, "mlit");
                // Single also demands that each name appear in exactly one listing item.
                Assert.NotEmpty(Dmap.FindAll(items.Single(item => Dmap.Strings(item, "minm").Contains("Evening")), "aeSP"));
                Assert.Empty(Dmap.FindAll(items.Single(item => Dmap.Strings(item, "minm").Contains("Late")), "aeSP"));
            }
        }

        [Fact]
        public void BrowseArtistsGenresComposers()
        {
            using (PlayerHost host = new PlayerHost())
            {
                // Each expected list is alphabetical, so browse replies come back sorted by name.
                Assert.Equal(new[] { "Miles Davis", "Nina Simone" }, Dmap.Strings(host.Remote("/databases/1/browse/artists"), "mlit"));
                Assert.Equal(new[] { "Blues", "Jazz" }, Dmap.Strings(host.Remote("/databases/1/browse/genres"), "mlit"));
                Assert.Contains("Bill Evans", Dmap.Strings(host.Remote("/databases/1/browse/composers"), "mlit"));
                // The filter narrows the artists to those with a Blues song, leaving only Nina
                // Simone.
                Assert.Equal(new[] { "Nina Simone" }, Dmap.Strings(host.Remote("/databases/1/browse/artists?filter=('daap.songgenre:Blues')"), "mlit"));
            }
        }

        [Fact]
        public void AlbumsWithArtistsAndByAlbumId()
        {
            using (PlayerHost host = new PlayerHost())
            {
                // a page of the albums, index=A-B naming rows A to B, and then all of them
                Assert.Equal(new[] { "Kind of Blue" }, Dmap.Strings(host.Remote("/databases/1/groups?group-type=albums&index=0-0"), "minm"));
                byte[] albums = host.Remote("/databases/1/groups?group-type=albums&type=music");
                Assert.Equal(new[] { "Kind of Blue", "Pastel Blues" }, Dmap.Strings(albums, "minm"));
                // The asaa values line up with the albums, giving each album's artist in the same
                // order.
                Assert.Equal(new[] { "Miles Davis", "Nina Simone" }, Dmap.Strings(albums, "asaa"));
                // A songalbumid query picks one album by its id, and a songartistid query picks
                // the albums of one artist.
                Assert.Equal(new[] { "Pastel Blues" }, Dmap.Strings(host.Remote("/databases/1/groups?group-type=albums&query=('daap.songalbumid:2')"), "minm"));
                Assert.Equal(new[] { "Kind of Blue" }, Dmap.Strings(host.Remote("/databases/1/groups?group-type=albums&query=('daap.songartistid:1')"), "minm"));
            }
        }

        [Fact]
        public void TracksByQuery()
        {
            using (PlayerHost host = new PlayerHost())
            {
                // sort=album yields the album's running order rather than alphabetical order, and
                // both query terms must hold, or all five songs would come back.
                Assert.Equal(new[] { "So What", "Freddie Freeloader", "Blue in Green" },
                    Dmap.Strings(host.Remote("/databases/1/items?type=music&sort=album&query=('daap.songalbum:Kind of Blue','com.apple.itunes.mediakind:1')"), "minm"));
                // Asterisks on both sides match inside the title, and the lower-case pattern still
                // finds Sinnerman.
                Assert.Equal(new[] { "Sinnerman" }, Dmap.Strings(host.Remote("/databases/1/items?type=music&query=('dmap.itemname:*sinner*')"), "minm"));
                Assert.Equal(new[] { "Be My Husband", "Sinnerman" }, Dmap.Strings(host.Remote("/databases/1/items?sort=album&query=('daap.songartist:Nina Simone')"), "minm"));
                // Sorted by name, the songs run Be My Husband, Blue in Green, Freddie Freeloader,
                // Sinnerman, So What. index=1-2 keeps rows 1 and 2 counting from 0, which gives
                // Blue in Green and Freddie Freeloader.
                byte[] page = host.Remote("/databases/1/items?type=music&sort=name&query=('com.apple.itunes.mediakind:1')&index=1-2");
                Assert.Equal(new[] { "Blue in Green", "Freddie Freeloader" }, Dmap.Strings(page, "minm"));
                // The first asyr in the page, from Blue in Green, must be 1959.
                Assert.Equal(1959, Dmap.Int(Dmap.Find(page, "asyr")));
            }
        }

        [Fact]
        public void CuePlayQueuesAndPlaysTheSongAtIndex()
        {
            using (PlayerHost host = new PlayerHost())
            {
                // Clearing empties the player's list, so the counts below cover only what these
                // cues add.
                host.Remote("/ctrl-int/1/cue?command=clear");
                // play queues every match of the query, the three Kind of Blue songs in album
                // order, and starts at index 1 counting from 0, which is Freddie Freeloader.
                host.Remote("/ctrl-int/1/cue?command=play&sort=album&index=1&query=('daap.songalbum:Kind of Blue')");
                Assert.Equal(3, host.Player.CurrentPlaylist.Count);
                Assert.Equal("Freddie Freeloader", host.Player.CurrentSong.Title);
                Assert.True(host.Player.isPlaying);

                // add appends item 5, Sinnerman, after the queued songs without replacing them,
                // and the test expects container 99999997 to list them in that order.
                host.Remote("/ctrl-int/1/cue?command=add&query=('dmap.itemid:5')");
                Assert.Equal(new[] { "So What", "Freddie Freeloader", "Blue in Green", "Sinnerman" },
                    Dmap.Strings(host.Remote("/databases/1/containers/99999997/items"), "minm"));
            }
        }

        [Fact]
        public void ITunesShuffleWithoutQueryQueuesAndListsTheWholeLibrary()
        {
            using (PlayerHost host = new PlayerHost())
            {
                // The second argument to Remote is the iTunes-iPhone/1.0 string; with it, a play
                // with no query queues all five songs and turns shuffle on.
                host.Remote("/ctrl-int/1/cue?command=play&dacp.shufflestate=1", "iTunes-iPhone/1.0");
                Assert.Equal(5, host.Player.CurrentPlaylist.Count);
                Assert.True(host.Player.isPlaying && host.Player.isShuffle);
                // With the same string, an items request with no query lists the whole library.
                Assert.Equal(5, Dmap.Strings(host.Remote("/databases/1/items", "iTunes-iPhone/1.0"), "minm").Count);
            }
        }

        [Fact]
        public void PlaybackControls()
        {
            using (PlayerHost host = new PlayerHost())
            {
                // Playing container 1 starts on Blue in Green, so nextitem and previtem each have
                // a neighbour to move to.
                host.Remote("/ctrl-int/1/playspec?container-spec='dmap.persistentid:0x1'");
                Assert.Equal("Blue in Green", host.Player.CurrentSong.Title);
                // playpause toggles, so two calls pause and then resume, while pause below only
                // pauses and stop ends play.
                host.Remote("/ctrl-int/1/playpause");
                Assert.True(host.Player.isPaused);
                host.Remote("/ctrl-int/1/playpause");
                Assert.False(host.Player.isPaused);
                host.Remote("/ctrl-int/1/nextitem");
                Assert.Equal("Sinnerman", host.Player.CurrentSong.Title);
                host.Remote("/ctrl-int/1/previtem");
                Assert.Equal("Blue in Green", host.Player.CurrentSong.Title);
                host.Remote("/ctrl-int/1/pause");
                Assert.True(host.Player.isPaused);
                host.Remote("/ctrl-int/1/stop");
                Assert.False(host.Player.isPlaying);
            }
        }

        [Fact]
        public void PropertiesVolumeShuffleRepeatRating()
        {
            using (PlayerHost host = new PlayerHost())
            {
                host.Remote("/ctrl-int/1/playspec?container-spec='dmap.persistentid:0x1'");
                // The remote's 42.000000 becomes 0.42 on the player and comes back as 42 from both
                // getproperty and getspeakers.
                host.Remote("/ctrl-int/1/setproperty?dmcp.volume=42.000000");
                Assert.Equal(0.42, host.Player.Volume, 3);
                Assert.Equal(42, Dmap.Int(Dmap.Find(host.Remote("/ctrl-int/1/getproperty?properties=dmcp.volume"), "cmvo")));
                Assert.Equal(42, Dmap.Int(Dmap.Find(host.Remote("/ctrl-int/1/getspeakers"), "cmvo")));

                host.Remote("/ctrl-int/1/setproperty?dacp.shufflestate=1");
                host.Remote("/ctrl-int/1/setproperty?dacp.repeatstate=2");
                host.Remote("/ctrl-int/1/setproperty?dacp.playingtime=30000");
                // One getproperty call asks for both property groups, and the reply carries the
                // shuffle, repeat and time tags together.
                byte[] status = host.Remote("/ctrl-int/1/getproperty?properties=dacp.playerstate,dacp.nowplaying");
                Assert.Equal(1, Dmap.Int(Dmap.Find(status, "cash")));
                Assert.Equal(2, Dmap.Int(Dmap.Find(status, "carp")));
                // cant is expected to be 337000 less the 30000 ms position just set, which is
                // 307000.
                Assert.Equal(337000 - 30000, Dmap.Int(Dmap.Find(status, "cant")));

                // item-spec names song 3 by a hex id, and the rating must reach the Songs table,
                // not just the player.
                host.Remote("/ctrl-int/1/setproperty?dacp.userrating=80&item-spec='dmap.itemid:0x3'");
                Assert.Equal("80", new Library(host.LibraryFile).Query("SELECT Rating FROM Songs WHERE IDSong = 3")[0][0].ToString());
            }
        }

        [Fact]
        public void ArtworkFromFileAndFromLibraryScaled()
        {
            using (PlayerHost host = new PlayerHost())
            {
                // A 1000 by 500 PNG is written into the host's folder to serve as a cover.
                string picture = Path.Combine(PlayerHost.Folder, "cover.png");
                using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(1000, 500))
                {
                    image.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
                }
                Library library = new Library(host.LibraryFile);
                // Album 2's cover is stored by path with CoverStorage 1, and album 1's as bytes in
                // the row with CoverStorage 0.
                library.Execute("INSERT INTO Covers (IDAlbum, CoverStorage, CoverPath) VALUES (2, 1, @0)", picture);
                library.Execute("INSERT INTO Covers (IDAlbum, CoverStorage, CoverData) VALUES (1, 0, @0)", File.ReadAllBytes(picture));

                // The path-stored cover comes back byte for byte, unscaled despite mw and mh of
                // 320.
                Assert.Equal(File.ReadAllBytes(picture), host.Remote("/databases/1/groups/2/extra_data/artwork?mw=320&mh=320&group-type=albums"));
                host.Remote("/ctrl-int/1/cue?command=clear");
                // Playing song 1 makes nowplayingartwork serve its album's stored bytes.
                host.Remote("/ctrl-int/1/cue?command=play&query=('dmap.itemid:1')");
                using (System.Drawing.Image served = System.Drawing.Image.FromStream(new MemoryStream(host.Remote("/ctrl-int/1/nowplayingartwork?mw=320&mh=320"))))
                {
                    // The served image keeps the 2:1 shape, with 1000 by 500 becoming 768 by 384,
                    // larger than the asked 320 in both directions.
                    Assert.Equal(768, served.Width);
                    Assert.Equal(384, served.Height);
                }
                int status;
                // No cover row exists for album 7, and the reply is 204.
                PlayerHost.Get("/databases/1/groups/7/extra_data/artwork?group-type=albums&session-id=" + host.SessionId, out status);
                Assert.Equal(204, status);
            }
        }

        [Fact]
        public void EditPlaylists()
        {
            using (PlayerHost host = new PlayerHost())
            {
                Library library = new Library(host.LibraryFile);
                // Adding a playlist returns its new id in miid, which every later request uses.
                int id = Dmap.Int(Dmap.Find(host.Remote("/databases/1/edit?action=add&edit-params=('dmap.itemname:Morning')"), "miid"));
                host.Remote("/databases/1/edit?action=rename&edit-params=('dmap.itemid:" + id + "','dmap.itemname:Dawn')");
                // Each edit is checked in the library's Playlists table as well as through the
                // remote.
                Assert.Equal("Dawn", library.Query("SELECT Title FROM Playlists WHERE IDPlaylist = @0", id)[0][0]);

                // Two songs go in by record-index, and the second add is expected to report 2 in
                // mcti.
                host.Remote("/databases/1/containers/" + id + "/edit?action=add&edit-params=('dmcp.record-index:4')");
                byte[] added = host.Remote("/databases/1/containers/" + id + "/edit?action=add&edit-params=('dmcp.record-index:1')");
                Assert.Equal(2, Dmap.Int(Dmap.Find(added, "mcti")));
                host.Remote("/databases/1/containers/" + id + "/edit?action=remove&edit-params=('dmcp.record-index:1')");
                // After removing record-index 1, only So What is left in the playlist.
                Assert.Equal(new[] { "So What" }, Dmap.Strings(host.Remote("/databases/1/containers/" + id + "/items"), "minm"));

                // Removing by item id deletes the Playlists row itself.
                host.Remote("/databases/1/edit?action=remove&edit-params=('dmap.itemid:" + id + "')");
                Assert.Empty(library.Query("SELECT Title FROM Playlists WHERE IDPlaylist = @0", id));
            }
        }

        [Fact]
        public void UpdateIsHeldUntilSomethingChanges()
        {
            using (PlayerHost host = new PlayerHost())
            {
                // Revision 1 answers at once, and musr in the reply is the revision to wait on.
                int revision = Dmap.Int(Dmap.Find(host.Remote("/update?revision-number=1"), "musr"));
                byte[] held = null;
                // A request made with the current revision is held open, so it runs on its own
                // thread.
                Thread remote = new Thread(() => held = host.Remote("/update?revision-number=" + revision));
                remote.Start();
                Assert.False(remote.Join(1500), "the update was not held");
                // Queueing item 2 through setproperty counts as a change and must release the held
                // request within 10 s.
                host.Remote("/ctrl-int/1/setproperty?dacp.addqueuetrack='dmap.itemid:0x2'");
                Assert.True(remote.Join(10000), "the change did not release the update");
                // The released reply carries a higher revision than the one it waited on.
                Assert.True(Dmap.Int(Dmap.Find(held, "musr")) > revision);
                // The queued song ends up first in the player's list.
                Assert.Equal("Freddie Freeloader", host.Player.CurrentPlaylist[0].Title);
            }
        }
    }
}
