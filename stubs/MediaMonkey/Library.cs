// Stand-in for the MediaMonkey player: its library, a SQLite file. The schema holds only the tables
// and columns that the plug-in's SQL and the stand-in use. The plug-in's SQL is written in the
// player's dialect; what SQLite lacks is mapped here: ISNULL(a,b), RND() and + between strings.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace MediaMonkey
{
    public class Library
    {
        private const string SCHEMA = @"
CREATE TABLE IF NOT EXISTS Artists (IDArtist INTEGER PRIMARY KEY, Artist TEXT);
CREATE TABLE IF NOT EXISTS Albums (IDAlbum INTEGER PRIMARY KEY, Album TEXT, IDArtist INTEGER);
CREATE TABLE IF NOT EXISTS Songs (IDSong INTEGER PRIMARY KEY, Title TEXT, Artist TEXT, IDArtist INTEGER,
  Album TEXT, IDAlbum INTEGER, GenreAll TEXT, Composer TEXT, SongLength INTEGER, TrackOrder INTEGER,
  DiscNumber INTEGER, Year INTEGER, Rating INTEGER DEFAULT -1, Tracktype INTEGER DEFAULT 0, TREVIEW INTEGER DEFAULT 0,
  VComposer TEXT GENERATED ALWAYS AS (Composer),
  AllMetaData TEXT GENERATED ALWAYS AS (IFNULL(Title,'') || ' ' || IFNULL(Artist,'') || ' ' || IFNULL(Album,'') || ' ' || IFNULL(GenreAll,'') || ' ' || IFNULL(Composer,'')));
CREATE TABLE IF NOT EXISTS Playlists (IDPlaylist INTEGER PRIMARY KEY, IDParent INTEGER DEFAULT 0, Title TEXT);
CREATE VIEW IF NOT EXISTS PlaylistsVirtFold AS SELECT IDPlaylist AS VirtualID, Title FROM Playlists;
CREATE TABLE IF NOT EXISTS PlaylistSongs (IDPlaylistSong INTEGER PRIMARY KEY, IDPlaylist INTEGER, IDSong INTEGER, SongOrder INTEGER);
CREATE TABLE IF NOT EXISTS Covers (IDCover INTEGER PRIMARY KEY, IDAlbum INTEGER, CoverStorage INTEGER, CoverPath TEXT, CoverData BLOB, Description TEXT);";

        private static readonly Regex ISNULL = new Regex(@"\bISNULL\s*\(", RegexOptions.IgnoreCase);
        private static readonly Regex RND = new Regex(@"\bRND\s*\(\s*\)", RegexOptions.IgnoreCase);
        /// <summary>
        /// Only a + touching a quoted literal becomes ||; a + between two columns or parameters
        /// stays SQLite addition, so concatenating two non-literal strings is not mapped.
        /// </summary>
        private static readonly Regex CONCAT = new Regex(@"(?<='[^']*')\s*\+\s*|\s*\+\s*(?='[^']*')");

        private readonly SqliteConnection connection;
        private SqliteTransaction transaction;

        public Library(string fileName)
        {
            connection = new SqliteConnection("Data Source=" + fileName);
            connection.Open();
            Execute(SCHEMA);
        }

        /// <summary>
        /// The player's SQL in SQLite's dialect.
        /// </summary>
        public static string Dialect(string sql)
        {
            sql = ISNULL.Replace(sql, "IFNULL(");
            sql = RND.Replace(sql, "random()");
            return CONCAT.Replace(sql, " || ");
        }

        /// <summary>
        /// Runs a statement; the values are the parameters @0, @1, ...
        /// </summary>
        public int Execute(string sql, params object[] values)
        {
            lock (connection)
            {
                using (SqliteCommand command = Command(sql, values))
                {
                    return command.ExecuteNonQuery();
                }
            }
        }

        public long Insert(string sql, params object[] values)
        {
            lock (connection)
            {
                Execute(sql, values);
                return (long) Query("SELECT last_insert_rowid()")[0][0];
            }
        }

        /// <summary>
        /// Runs a query and reads all its rows, each value as the player's iterators give it.
        /// </summary>
        public List<object[]> Query(string sql, params object[] values)
        {
            List<object[]> rows = new List<object[]>();
            lock (connection)
            {
                using (SqliteCommand command = Command(sql, values))
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++)
                        {
                            row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                        }
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        public void BeginTransaction()
        {
            lock (connection)
            {
                transaction = connection.BeginTransaction();
            }
        }

        public void Commit()
        {
            lock (connection)
            {
                if (transaction != null)
                {
                    transaction.Commit();
                    transaction = null;
                }
            }
        }

        private SqliteCommand Command(string sql, object[] values)
        {
            SqliteCommand command = new SqliteCommand(sql, connection, transaction);
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@" + i, values[i]);
            }
            return command;
        }
    }
}
