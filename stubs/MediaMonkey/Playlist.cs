// Stand-in for the MediaMonkey player: its playlists, kept in the library (Library.cs). The root
// playlist, whose children are the top-level playlists, has the id 0 and an empty title.
using System.Collections.Generic;
using SongsDB;

namespace MediaMonkey
{
    public class Playlist : SDBPlaylist
    {
        private readonly Library library;
        private string title;

        public Playlist(Library library, int id, string title)
        {
            this.library = library;
            ID = id;
            this.title = title;
        }

        /// <summary>
        /// The playlist with the id, or null.
        /// </summary>
        public static Playlist Find(Library library, string condition, object value)
        {
            List<object[]> rows = library.Query("SELECT IDPlaylist, Title FROM Playlists WHERE " + condition + " = @0", value);
            return rows.Count == 0 ? null : new Playlist(library, System.Convert.ToInt32(rows[0][0]), (string) rows[0][1]);
        }

        public int ID { get; private set; }

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                library.Execute("UPDATE Playlists SET Title = @0 WHERE IDPlaylist = @1", value, ID);
            }
        }

        public SDBSongList Tracks
        {
            get
            {
                return new SongList(SongData.Load(library, "SELECT " + SongData.COLUMNS
                    + " FROM PlaylistSongs p JOIN Songs s ON s.IDSong = p.IDSong WHERE p.IDPlaylist = @0 ORDER BY p.SongOrder, p.IDPlaylistSong", ID));
            }
        }

        public object CreateChildPlaylist(string Title)
        {
            long id = library.Insert("INSERT INTO Playlists (IDParent, Title) VALUES (@0, @1)", ID, Title);
            return new Playlist(library, (int) id, Title);
        }

        public void Delete()
        {
            library.Execute("DELETE FROM PlaylistSongs WHERE IDPlaylist = @0", ID);
            library.Execute("DELETE FROM Playlists WHERE IDPlaylist = @0", ID);
        }

        public void AddTrackById(int ID)
        {
            library.Execute("INSERT INTO PlaylistSongs (IDPlaylist, IDSong, SongOrder) SELECT @0, @1, IFNULL(MAX(SongOrder), 0) + 1 FROM PlaylistSongs WHERE IDPlaylist = @0", this.ID, ID);
        }

        /// <summary>
        /// RemoveTrack asks for no confirmation in this stub and removes the track at once, exactly
        /// as RemoveTrackNoConfirmation does.
        /// </summary>
        public void RemoveTrack(SDBSongData Track)
        {
            RemoveTrackNoConfirmation(Track);
        }

        public void RemoveTrackNoConfirmation(SDBSongData Track)
        {
            library.Execute("DELETE FROM PlaylistSongs WHERE IDPlaylistSong = (SELECT MIN(IDPlaylistSong) FROM PlaylistSongs WHERE IDPlaylist = @0 AND IDSong = @1)", ID, Track.ID);
        }
    }
}
