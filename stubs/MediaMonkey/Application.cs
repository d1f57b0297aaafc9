// Stand-in for the MediaMonkey player: its application object, which the player hands to the
// plug-in, over a library file. A program that asks for the player by its COM name
// "SongsDB.SDBApplication" gets one on the library MM.DB in the current folder.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SongsDB;

namespace MediaMonkey
{
    [ComVisible(true), ProgId("SongsDB.SDBApplication")]
    public partial class Application : EventSource, SDBApplication
    {
        public const string DEFAULT_LIBRARY = "MM.DB";

        private readonly Library library;

        public Application() : this(DEFAULT_LIBRARY)
        {
        }

        public Application(string fileName)
        {
            library = new Library(fileName);
            Player = new Player(this);
            Database = new Database(library);
            MainTree = new Tree();
            UI = new UI();
            Objects = new Objects();
            Tools = new Tools();
            PlaylistByID = new PlaylistsByID(library);
        }

        public SDBPlayer Player { get; private set; }
        public SDBDatabase Database { get; private set; }
        public SDBTree MainTree { get; private set; }
        public SDBUI UI { get; private set; }
        public SDBObjects Objects { get; private set; }
        public SDBTools Tools { get; private set; }
        public SDBPlaylistByID PlaylistByID { get; private set; }
        /// <summary>
        /// VersionHi is fixed at 4 in this stub, whereas MediaMonkey reports the major version of
        /// the copy that is running.
        /// </summary>
        public int VersionHi { get { return 4; } }

        public SDBSongList NewSongList
        {
            get { return new SongList(new List<SDBSongData>()); }
        }

        /// <summary>
        /// The playlist with the title; "" is the root playlist.
        /// </summary>
        public SDBPlaylist this[string Title]
        {
            get { return Title == "" ? new Playlist(library, 0, "") : Playlist.Find(library, "Title", Title); }
        }
    }

    public class Database : SDBDatabase
    {
        private readonly Library library;

        public Database(Library library)
        {
            this.library = library;
        }

        public int DatabaseID { get { return 1; } }

        public object OpenSQL(string SQL)
        {
            return new DBIterator(library.Query(Library.Dialect(SQL)));
        }

        /// <summary>
        /// Songs by a whole SELECT of songs, or by a condition and ORDER BY on the songs s.
        /// </summary>
        public object QuerySongs(string SQL)
        {
            string query = SQL.Trim();
            if (query.StartsWith("SELECT", StringComparison.OrdinalIgnoreCase))
            {
                query = "SELECT " + SongData.COLUMNS + " FROM (" + query + ") s";
            }
            else
            {
                if (query.StartsWith("AND ", StringComparison.OrdinalIgnoreCase))
                {
                    query = "WHERE " + query.Substring(4);
                }
                else if (!query.StartsWith("WHERE", StringComparison.OrdinalIgnoreCase) && !query.StartsWith("ORDER", StringComparison.OrdinalIgnoreCase))
                {
                    query = "WHERE " + query;
                }
                query = "SELECT " + SongData.COLUMNS + " FROM Songs s " + query;
            }
            return new SongIterator(SongData.Load(library, Library.Dialect(query)));
        }

        public void BeginTransaction()
        {
            library.BeginTransaction();
        }

        public void Commit()
        {
            library.Commit();
        }
    }

    public class Objects : SDBObjects
    {
        private readonly Dictionary<string, object> objects = new Dictionary<string, object>();

        public object this[string Name]
        {
            get
            {
                object value;
                return objects.TryGetValue(Name, out value) ? value : null;
            }
            set { objects[Name] = value; }
        }
    }

    public class PlaylistsByID : SDBPlaylistByID
    {
        private readonly Library library;

        public PlaylistsByID(Library library)
        {
            this.library = library;
        }

        public SDBPlaylist this[int ID]
        {
            get { return Playlist.Find(library, "IDPlaylist", ID); }
        }
    }
}
