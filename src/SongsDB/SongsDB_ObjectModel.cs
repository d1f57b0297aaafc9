/*
 * Interfaces with no implementation, through which the plug-in reaches the player's objects.
 * SDBApplication is the root: its properties lead to playback, the database, the library tree,
 * menus, tools and playlists. Track data moves as SDBSongList and SDBSongData, and cover images
 * move as SDBAlbumArtList, SDBAlbumArtItem and SDBImage. Several members return plain object, so
 * callers cast the result to the interface they expect.
 */
namespace SongsDB
{
    using System;

    // The part of the player's object model that the plug-in calls, as the coclass interfaces
    // (SDBx) through which it is reached. Only the members that the plug-in uses are declared;
    // the player hands in the objects. C# cannot declare indexed properties, so PlaylistByID and
    // Objects return an object with an indexer.

    public interface SDBApplication : ISDBApplicationEvents_Event
    {
        SDBPlayer Player { get; }
        SDBDatabase Database { get; }
        SDBTree MainTree { get; }
        SDBUI UI { get; }
        /// <summary>
        /// Objects can both read and store values by name. Values come back typed as object and
        /// must be cast before use.
        /// </summary>
        SDBObjects Objects { get; }
        int VersionHi { get; }
        SDBSongList NewSongList { get; }
        SDBTools Tools { get; }
        /// <summary>
        /// Lookups read as PlaylistByID[id]; the property returns a holder whose int indexer finds
        /// the playlist.
        /// </summary>
        SDBPlaylistByID PlaylistByID { get; }
        /// <summary>
        /// A second way in to playlists, keyed by title string instead of by the int ID used
        /// through PlaylistByID.
        /// </summary>
        SDBPlaylist this[string Title] { get; }
    }

    public interface SDBObjects
    {
        object this[string Name] { get; set; }
    }

    public interface SDBPlaylistByID
    {
        SDBPlaylist this[int ID] { get; }
    }

    public interface SDBPlayer
    {
        bool isPlaying { get; }
        bool isPaused { get; }
        bool isStartingPlayback { get; }
        bool isShuffle { get; set; }
        bool isRepeat { get; set; }
        int PlaybackTime { get; set; }
        int CurrentSongLength { get; }
        double Volume { get; set; }
        SDBSongData CurrentSong { get; }
        /// <summary>
        /// Settable, unlike CurrentSong, so code can move the player to another position in
        /// CurrentPlaylist.
        /// </summary>
        int CurrentSongIndex { get; set; }
        SDBSongList CurrentPlaylist { get; }
        void Play();
        void Pause();
        void Stop();
        void Next();
        void Previous();
        void PlaylistClear();
        void PlaylistAddTrack(SDBSongData Track);
        void PlaylistAddTracks(SDBSongList Tracks);
    }

    public interface SDBDatabase
    {
        int DatabaseID { get; }
        /// <summary>
        /// OpenSQL and QuerySongs return object, so the caller must cast to the iterator it
        /// expects; a cast to an interface the returned object lacks throws InvalidCastException at
        /// run time.
        /// </summary>
        object OpenSQL(string SQL);
        object QuerySongs(string SQL);
        /// <summary>
        /// No rollback member is declared, so through this interface a transaction begun here can
        /// only be ended by Commit.
        /// </summary>
        void BeginTransaction();
        void Commit();
    }

    public interface SDBTree
    {
        SDBTreeNode CurrentNode { get; }
        SDBTreeNode Node_Library { get; }
        SDBTreeNode CreateNode();
        void AddNode(SDBTreeNode Parent, SDBTreeNode Node, int Position);
        SDBTreeNode FirstChildNode(SDBTreeNode Node);
        void RemoveNode(SDBTreeNode Node);
    }

    /// <summary>
    /// Inheriting ISDBTreeNodeEvents_Event means a node reference also carries the events declared
    /// on that interface.
    /// </summary>
    public interface SDBTreeNode : ISDBTreeNodeEvents_Event
    {
        string Caption { get; set; }
        int CustomNodeId { get; set; }
        string CustomData { get; set; }
        bool HasChildren { get; set; }
    }

    public interface SDBUI
    {
        SDBMenuItem Menu_Pop_Tree { get; }
        SDBMenuItem AddMenuItem(SDBMenuItem Menu, int Group, int Position);
    }

    /// <summary>
    /// Like SDBTreeNode, a menu item also exposes the events of the interface it inherits.
    /// </summary>
    public interface SDBMenuItem : ISDBMenuItemEvents_Event
    {
        string Caption { get; set; }
        bool Visible { get; set; }
    }

    public interface SDBTools
    {
        SDBFileSystem FileSystem { get; }
    }

    public interface SDBFileSystem
    {
        SDBTextFile CreateTextFile(string FileName, bool Overwrite);
    }

    public interface SDBTextFile
    {
        /// <summary>
        /// Data is passed as object together with an explicit Length, because the interface has no
        /// typed buffer.
        /// </summary>
        void WriteData(object Data, int Length);
        void Close();
    }

    public interface SDBSongData
    {
        int ID { get; }
        string Title { get; }
        string ArtistName { get; }
        string AlbumName { get; }
        string Genre { get; }
        SDBAlbum Album { get; }
        SDBArtist Artist { get; }
        int SongLength { get; }
        int TrackType { get; }
        int Rating { get; set; }
        SDBAlbumArtList AlbumArt { get; }
        int DiscNumber { get; }
        int TrackOrder { get; }
        int Year { get; }
    }

    public interface SDBSongList
    {
        int Count { get; }
        /// <summary>
        /// Valid indices come from Count; an empty list has Count 0 and no valid index.
        /// </summary>
        SDBSongData this[int Index] { get; }
        void Add(SDBSongData Track);
        void UpdateAll();
    }

    public interface SDBSongIterator
    {
        /// <summary>
        /// Test EOF before reading Item, and call Next to move on.
        /// </summary>
        bool EOF { get; }
        SDBSongData Item { get; }
        void Next();
    }

    public interface SDBDBIterator
    {
        bool EOF { get; }
        /// <summary>
        /// Rows are read column by column through an int index, and every value comes back as a
        /// string.
        /// </summary>
        string this[int Index] { get; }
        void Next();
    }

    public interface SDBPlaylist
    {
        int ID { get; }
        string Title { get; set; }
        SDBSongList Tracks { get; }
        object CreateChildPlaylist(string Title);
        void Delete();
        void AddTrackById(int ID);
        void RemoveTrack(SDBSongData Track);
        void RemoveTrackNoConfirmation(SDBSongData Track);
    }

    public interface SDBAlbumArtItem
    {
        int ItemStorage { get; }
        string PicturePath { get; }
        string Description { get; }
        SDBImage Image { get; }
    }

    public interface SDBImage
    {
        object ImageData { get; }
        int ImageDataLen { get; }
        /// <summary>
        /// Returns a new SDBImage rather than changing this one, so the caller reads ImageData and
        /// ImageDataLen from the result.
        /// </summary>
        SDBImage ConvertFormatEx(int MaxWidth, int MaxHeight, string Format, int Quality, int Flags, int Mode);
    }

    public interface ISDBAlbumArtList
    {
        int Count { get; }
        SDBAlbumArtItem this[int Index] { get; }
        void Delete(int Index);
        void UpdateDB();
    }

    /// <summary>
    /// Adds nothing to ISDBAlbumArtList, so code may hold either type. The same pattern repeats for
    /// the album, artist and dialog pairs below.
    /// </summary>
    public interface SDBAlbumArtList : ISDBAlbumArtList
    {
    }

    public interface ISDBAlbum
    {
        int ID { get; }
        void UpdateDB();
    }

    public interface SDBAlbum : ISDBAlbum
    {
    }

    public interface ISDBArtist
    {
        int ID { get; }
        void UpdateDB();
    }

    public interface SDBArtist : ISDBArtist
    {
    }

    public interface ISDBAlbums
    {
        void Sort();
        void SortByArtist();
    }

    public interface SDBAlbums : ISDBAlbums
    {
    }

    public interface ISDBArtists
    {
        void Sort();
    }

    public interface SDBArtists : ISDBArtists
    {
    }

    public interface ISDBCommonDialog
    {
        void ShowOpen();
        void ShowSave();
    }

    public interface SDBCommonDialog : ISDBCommonDialog
    {
    }

    /// <summary>
    /// SDBStringList, SDBTimer and SDBUITreeListItem declare no members, so values of these types
    /// can only be passed along or cast.
    /// </summary>
    public interface SDBStringList
    {
    }

    public interface SDBTimer
    {
    }

    public interface SDBUITreeListItem
    {
    }
}
