// Stand-in for the MediaMonkey player, MediaMonkey.exe: it does the host's part and no more. It
// opens the library (creating its schema when the file is new), loads the MonkeyTunes plug-in,
// hands it the application and calls its start, then reads the user's actions as typed lines and
// raises the events that the player raises for them.
using System;
using Solbelia.MonkeyTunes;
using SongsDB;

namespace MediaMonkey
{
    public static class Program
    {
        private const string HELP = "play | pause | stop | next | previous | shuffle | repeat | click MENUITEM | expand NODE/PATH | focus NODE/PATH | show | quit";

        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: MediaMonkey.exe LIBRARY.DB");
                return 2;
            }
            Application application = new Application(args[0]);
            MonkeyTunesServer plugin = new MonkeyTunesServer();
            plugin.MediaMonkey = application;
            plugin.OnStartup();
            Console.WriteLine("MediaMonkey stand-in on " + args[0] + ". " + HELP);
            Show(application);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line == "quit")
                {
                    break;
                }
                try
                {
                    Act(application, line);
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: " + e.Message);
                }
                Show(application);
            }
            application.Raise<ISDBApplicationEvents>(sink => sink.OnShutdown());
            Console.WriteLine("MediaMonkey stand-in closed.");
            return 0;
        }

        /// <summary>
        /// Carries out one of the user's actions.
        /// </summary>
        public static void Act(Application application, string line)
        {
            string command = line.Split(' ')[0];
            string argument = line.Substring(command.Length).Trim();
            SDBPlayer player = application.Player;
            Tree tree = (Tree) application.MainTree;
            switch (command)
            {
                case "play":
                    player.Play();
                    break;
                case "pause":
                    player.Pause();
                    break;
                case "stop":
                    player.Stop();
                    break;
                case "next":
                    player.Next();
                    break;
                case "previous":
                    player.Previous();
                    break;
                case "shuffle":
                    player.isShuffle = !player.isShuffle;
                    break;
                case "repeat":
                    player.isRepeat = !player.isRepeat;
                    break;
                case "click":
                    foreach (MenuItem item in ((MenuItem) application.UI.Menu_Pop_Tree).Items)
                    {
                        // Only items of the tree's pop-up menu can be clicked here, and OnClick is
                        // raised for a matching caption whether or not the item is visible. This
                        // differs from the player, where a hidden menu item cannot be clicked at
                        // all, even though Show lists only the visible ones.
                        if (item.Caption == argument)
                        {
                            item.Raise<ISDBMenuItemEvents>(sink => sink.OnClick(item));
                            return;
                        }
                    }
                    throw new ArgumentException("no menu item " + argument);
                case "expand":
                case "focus":
                    TreeNode node = tree.Find(argument);
                    if (node == null)
                    {
                        throw new ArgumentException("no node " + argument);
                    }
                    if (command == "expand")
                    {
                        node.Raise<ISDBTreeNodeEvents>(sink => sink.OnFillChildren(node));
                        break;
                    }
                    tree.CurrentNode = node;
                    application.Raise<ISDBApplicationEvents>(sink => sink.OnChangedSelection());
                    node.Raise<ISDBTreeNodeEvents>(sink => sink.OnNodeFocused(node));
                    break;
                case "show":
                    break;
                default:
                    Console.WriteLine(HELP);
                    break;
            }
        }

        /// <summary>
        /// Prints what the player shows: the song now playing, the tree and the tree's menu.
        /// </summary>
        public static void Show(Application application)
        {
            SDBPlayer player = application.Player;
            SDBSongData song = player.CurrentSong;
            Console.WriteLine("Now playing: {0} [{1}] {2}/{3} songs, {4} ms, volume {5:0}%, shuffle {6}, repeat {7}",
                song == null ? "-" : song.ArtistName + " - " + song.Title,
                player.isPaused ? "paused" : player.isPlaying ? "playing" : "stopped",
                song == null ? 0 : player.CurrentSongIndex + 1, player.CurrentPlaylist.Count,
                player.PlaybackTime, player.Volume * 100, player.isShuffle ? "on" : "off", player.isRepeat ? "on" : "off");
            Console.WriteLine("Tree:");
            foreach (TreeNode node in ((Tree) application.MainTree).Roots)
            {
                Print(node, "  ");
            }
            Console.Write("Menu:");
            foreach (MenuItem item in ((MenuItem) application.UI.Menu_Pop_Tree).Items)
            {
                if (item.Visible)
                {
                    Console.Write(" [" + item.Caption + "]");
                }
            }
            Console.WriteLine();
        }

        private static void Print(TreeNode node, string indent)
        {
            Console.WriteLine(indent + node.Caption);
            foreach (TreeNode child in node.Children)
            {
                Print(child, indent + "  ");
            }
        }
    }
}
