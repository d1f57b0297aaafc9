// Stand-in for the MediaMonkey player: its songs, lists, iterators and album art, read from the
// library (Library.cs).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using SongsDB;

namespace MediaMonkey
{
    public class SongData : SDBSongData
    {
        public const string COLUMNS = "s.IDSong, s.Title, s.Artist, s.Album, s.GenreAll, s.IDAlbum, s.IDArtist, s.SongLength, s.Tracktype, s.Rating, s.DiscNumber, s.TrackOrder, s.Year";

        private readonly Library library;
        private readonly object[] row;

        public SongData(Library library, object[] row)
        {
            this.library = library;
            this.row = row;
            // Rating is read once here and kept in memory; it is the only field that can be set,
            // while the player lets a song's other fields be changed too.
            Rating = Number(9);
        }

        /// <summary>
        /// The songs that a query of the player's songs selects (COLUMNS, in their order).
        /// </summary>
        public static List<SDBSongData> Load(Library library, string sql, params object[] values)
        {
            List<SDBSongData> songs = new List<SDBSongData>();
            foreach (object[] row in library.Query(sql, values))
            {
                songs.Add(new SongData(library, row));
            }
            return songs;
        }

        private int Number(int column)
        {
            return row[column] == null ? 0 : Convert.ToInt32(row[column]);
        }

        public int ID { get { return Number(0); } }
        public string Title { get { return (string) row[1]; } }
        public string ArtistName { get { return (string) row[2]; } }
        public string AlbumName { get { return (string) row[3]; } }
        public string Genre { get { return (string) row[4]; } }
        public SDBAlbum Album { get { return new Item(Number(5)); } }
        public SDBArtist Artist { get { return new Item(Number(6)); } }
        public int SongLength { get { return Number(7); } }
        public int TrackType { get { return Number(8); } }
        public int Rating { get; set; }
        public int DiscNumber { get { return Number(10); } }
        public int TrackOrder { get { return Number(11); } }
        public int Year { get { return Number(12); } }

        public SDBAlbumArtList AlbumArt
        {
            get { return new AlbumArtList(library.Query("SELECT CoverStorage, CoverPath, Description, CoverData FROM Covers WHERE IDAlbum = @0 ORDER BY IDCover", Number(5))); }
        }

        /// <summary>
        /// Writes the song's rating to the library.
        /// </summary>
        public void Update()
        {
            library.Execute("UPDATE Songs SET Rating = @0 WHERE IDSong = @1", Rating, ID);
        }
    }

    /// <summary>
    /// An album or artist, known by its id.
    /// </summary>
    public class Item : SDBAlbum, SDBArtist
    {
        public Item(int id)
        {
            ID = id;
        }

        public int ID { get; private set; }

        /// <summary>
        /// Does nothing here; in the player, UpdateDB writes the album's or artist's changes to the
        /// library.
        /// </summary>
        public void UpdateDB()
        {
        }
    }

    public class SongList : SDBSongList
    {
        private readonly List<SDBSongData> songs;

        public SongList(List<SDBSongData> songs)
        {
            this.songs = songs;
        }

        public int Count { get { return songs.Count; } }

        public SDBSongData this[int Index] { get { return Index >= 0 && Index < songs.Count ? songs[Index] : null; } }

        public List<SDBSongData> Songs { get { return songs; } }

        public void Add(SDBSongData Track)
        {
            songs.Add(Track);
        }

        public void UpdateAll()
        {
            foreach (SongData song in songs)
            {
                song.Update();
            }
        }
    }

    public class SongIterator : SDBSongIterator
    {
        private readonly List<SDBSongData> songs;
        private int index;

        public SongIterator(List<SDBSongData> songs)
        {
            this.songs = songs;
        }

        public bool EOF { get { return index >= songs.Count; } }
        public SDBSongData Item { get { return songs[index]; } }

        public void Next()
        {
            index++;
        }
    }

    public class DBIterator : SDBDBIterator
    {
        private readonly List<object[]> rows;
        private int index;

        public DBIterator(List<object[]> rows)
        {
            this.rows = rows;
        }

        public bool EOF { get { return index >= rows.Count; } }

        public string this[int Index]
        {
            get { return rows[index][Index] == null ? null : Convert.ToString(rows[index][Index]); }
        }

        public void Next()
        {
            index++;
        }
    }

    public class AlbumArtList : SDBAlbumArtList
    {
        private readonly List<object[]> covers;

        public AlbumArtList(List<object[]> covers)
        {
            this.covers = covers;
        }

        public int Count { get { return covers.Count; } }
        public SDBAlbumArtItem this[int Index] { get { return new AlbumArtItem(covers[Index]); } }

        public void Delete(int Index)
        {
            // Always throws here, while the player removes the cover at Index.
            throw new NotSupportedException();
        }

        public void UpdateDB()
        {
        }
    }

    /// <summary>
    /// A cover: a picture file (ItemStorage 1) or image bytes kept in the library (ItemStorage 0).
    /// </summary>
    public class AlbumArtItem : SDBAlbumArtItem
    {
        private readonly object[] cover;

        public AlbumArtItem(object[] cover)
        {
            this.cover = cover;
        }

        public int ItemStorage { get { return Convert.ToInt32(cover[0]); } }
        public string PicturePath { get { return (string) cover[1]; } }
        public string Description { get { return (string) cover[2]; } }
        public SDBImage Image { get { return new Picture((byte[]) cover[3]); } }
    }

    public class Picture : SDBImage
    {
        private readonly byte[] data;

        public Picture(byte[] data)
        {
            this.data = data;
        }

        public object ImageData { get { return data; } }
        public int ImageDataLen { get { return data.Length; } }

        /// <summary>
        /// The image scaled to fit the size asked, as PNG.
        /// </summary>
        public SDBImage ConvertFormatEx(int MaxWidth, int MaxHeight, string Format, int Quality, int Flags, int Mode)
        {
            // Format, Quality, Flags and Mode are ignored, so the result is always PNG, shrunk to
            // fit within MaxWidth by MaxHeight and never enlarged; the player converts to the
            // Format asked.
            using (Image image = System.Drawing.Image.FromStream(new MemoryStream(data)))
            {
                double scale = Math.Min(1.0, Math.Min((double) MaxWidth / image.Width, (double) MaxHeight / image.Height));
                using (Bitmap scaled = new Bitmap(image, Math.Max(1, (int) (image.Width * scale)), Math.Max(1, (int) (image.Height * scale))))
                using (MemoryStream png = new MemoryStream())
                {
                    scaled.Save(png, ImageFormat.Png);
                    return new Picture(png.ToArray());
                }
            }
        }
    }

    public class Tools : SDBTools, SDBFileSystem
    {
        public SDBFileSystem FileSystem { get { return this; } }

        public SDBTextFile CreateTextFile(string FileName, bool Overwrite)
        {
            return new TextFile(new FileStream(FileName, Overwrite ? FileMode.Create : FileMode.CreateNew));
        }
    }

    public class TextFile : SDBTextFile
    {
        private readonly FileStream stream;

        public TextFile(FileStream stream)
        {
            this.stream = stream;
        }

        public void WriteData(object Data, int Length)
        {
            stream.Write((byte[]) Data, 0, Length);
        }

        public void Close()
        {
            stream.Close();
        }
    }
}
