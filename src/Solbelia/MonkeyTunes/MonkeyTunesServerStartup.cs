using System;
using System.Collections.Generic;
using SongsDB;

namespace Solbelia.MonkeyTunes
{
    /// <summary>
    /// The plug-in's start in the player.
    /// </summary>
    public partial class MonkeyTunesServer
    {
        private const int TREE_POSITION_AFTER = 1;
        private const int TREE_POSITION_CHILD = 3;

        /// <summary>
        /// Called once by the player, after it has set MediaMonkey: attaches the handlers to the
        /// player's events, adds the MonkeyTunes node and menu, and starts the DACP server.
        /// </summary>
        public void OnStartup()
        {
            LOG.Info("MonkeyTunes starting in the player...");
            MediaMonkey.add_OnPlay(MediaMonkey_OnPlay);
            MediaMonkey.add_OnPause(MediaMonkey_OnPause);
            MediaMonkey.add_OnStop(MediaMonkey_OnStop);
            MediaMonkey.add_OnTrackEnd(MediaMonkey_OnTrackEnd);
            MediaMonkey.add_OnNowPlayingSelectionChanged(MediaMonkey_OnNowPlayingSelectionChanged);
            MediaMonkey.add_OnShuffleClicked(MediaMonkey_OnShuffleClicked);
            MediaMonkey.add_OnRepeatClicked(MediaMonkey_OnRepeatClicked);
            MediaMonkey.add_OnShutdown(MediaMonkey_OnShutdown);
            MediaMonkey.add_OnChangedSelection(MediaMonkey_MenuVisible);
            timer.Elapsed += OnTimedEvent;
            stopWatch.Start();

            SDBTree tree = MediaMonkey.MainTree;
            TreeNodeMT = tree.CreateNode();
            TreeNodeMT.Caption = GetApplicationName();
            TreeNodeMT.CustomNodeId = MENU_MONKEYTUNES;
            TreeNodeMT.HasChildren = true;
            TreeNodeMT.add_OnFillChildren(MediaMonkey_OnFillChildren);
            tree.AddNode(tree.Node_Library, TreeNodeMT, TREE_POSITION_AFTER);

            AddMenuItem(MENU_VIEW_LOG, "View Log", MenuViewLogFile_OnClick);
            AddMenuItem(MENU_REFRESH_CACHE, "Refresh Cache", RefreshCache);
            AddMenuItem(MENU_SUPPORT, "Support", MenuSupport_OnClick);
            AddMenuItem(MENU_WEBSITE, "Website", MenuWebsite_OnClick);
            AddMenuItem(MENU_ABOUT, "About", MenuAbout_OnClick);
            AddMenuItem(null, "Pair Remote", MenuPairing_OnClick);

            InitializeAirfoil();
            Start();
        }

        /// <summary>
        /// Adds an item to the tree's pop-up menu; a named one is registered in the player's objects.
        /// </summary>
        private void AddMenuItem(string name, string caption, Action onClick)
        {
            SDBMenuItem menuItem = MediaMonkey.UI.AddMenuItem(MediaMonkey.UI.Menu_Pop_Tree, 0, 0);
            menuItem.Caption = caption;
            menuItem.OnClick += control => onClick();
            if (name != null)
            {
                MediaMonkey.Objects[name] = menuItem;
            }
        }

        /// <summary>
        /// Lists the remotes that offer to pair under the MonkeyTunes node; focusing one pairs it.
        /// </summary>
        private void MediaMonkey_OnFillChildren(SDBTreeNode node)
        {
            SDBTree tree = MediaMonkey.MainTree;
            SDBTreeNode child;
            while ((child = tree.FirstChildNode(node)) != null)
            {
                tree.RemoveNode(child);
            }
            foreach (string key in new List<string>(PairingServer.Services.Keys))
            {
                child = tree.CreateNode();
                child.Caption = key;
                child.CustomData = key;
                child.add_OnNodeFocused(MediaMonkey_OnNodeFocused);
                tree.AddNode(node, child, TREE_POSITION_CHILD);
            }
        }
    }
}

namespace Solbelia.MediaMonkeyPlugin
{
}
