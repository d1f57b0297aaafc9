-- A small example library for the MediaMonkey stand-in, on the schema that MediaMonkey.exe creates.
INSERT INTO Artists (IDArtist, Artist) VALUES (1, 'Miles Davis'), (2, 'Nina Simone');
INSERT INTO Albums (IDAlbum, Album, IDArtist) VALUES (1, 'Kind of Blue', 1), (2, 'Pastel Blues', 2);
INSERT INTO Songs (IDSong, Title, Artist, IDArtist, Album, IDAlbum, GenreAll, Composer, SongLength, TrackOrder, DiscNumber, Year) VALUES
  (1, 'So What', 'Miles Davis', 1, 'Kind of Blue', 1, 'Jazz', 'Miles Davis', 562000, 1, 1, 1959),
  (2, 'Freddie Freeloader', 'Miles Davis', 1, 'Kind of Blue', 1, 'Jazz', 'Miles Davis', 589000, 2, 1, 1959),
  (3, 'Blue in Green', 'Miles Davis', 1, 'Kind of Blue', 1, 'Jazz', 'Bill Evans', 337000, 3, 1, 1959),
  (4, 'Be My Husband', 'Nina Simone', 2, 'Pastel Blues', 2, 'Blues', 'Andy Stroud', 171000, 1, 1, 1965),
  (5, 'Sinnerman', 'Nina Simone', 2, 'Pastel Blues', 2, 'Blues', 'Traditional', 622000, 2, 1, 1965);
INSERT INTO Playlists (IDPlaylist, IDParent, Title) VALUES (1, 0, 'Evening');
INSERT INTO PlaylistSongs (IDPlaylist, IDSong, SongOrder) VALUES (1, 3, 1), (1, 5, 2);
