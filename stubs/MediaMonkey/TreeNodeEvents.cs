// Stand-in for the MediaMonkey player: the subscriptions to the tree node's events, each handed to the
// plug-in's event provider (EventSource.cs).
using SongsDB;

namespace MediaMonkey
{
    public partial class TreeNode
    {
        public void add_OnFillChildren(ISDBTreeNodeEvents_OnFillChildrenEventHandler A_1) { Events<ISDBTreeNodeEvents_Event>().add_OnFillChildren(A_1); }
        public void remove_OnFillChildren(ISDBTreeNodeEvents_OnFillChildrenEventHandler A_1) { Events<ISDBTreeNodeEvents_Event>().remove_OnFillChildren(A_1); }
        public void add_OnFillTracks(ISDBTreeNodeEvents_OnFillTracksEventHandler A_1) { Events<ISDBTreeNodeEvents_Event>().add_OnFillTracks(A_1); }
        public void remove_OnFillTracks(ISDBTreeNodeEvents_OnFillTracksEventHandler A_1) { Events<ISDBTreeNodeEvents_Event>().remove_OnFillTracks(A_1); }
        public void add_OnShowMenuItem(ISDBTreeNodeEvents_OnShowMenuItemEventHandler A_1) { Events<ISDBTreeNodeEvents_Event>().add_OnShowMenuItem(A_1); }
        public void remove_OnShowMenuItem(ISDBTreeNodeEvents_OnShowMenuItemEventHandler A_1) { Events<ISDBTreeNodeEvents_Event>().remove_OnShowMenuItem(A_1); }
        public void add_OnExecMenuItem(ISDBTreeNodeEvents_OnExecMenuItemEventHandler A_1) { Events<ISDBTreeNodeEvents_Event>().add_OnExecMenuItem(A_1); }
        public void remove_OnExecMenuItem(ISDBTreeNodeEvents_OnExecMenuItemEventHandler A_1) { Events<ISDBTreeNodeEvents_Event>().remove_OnExecMenuItem(A_1); }
        public void add_OnShowTrackMenuItem(ISDBTreeNodeEvents_OnShowTrackMenuItemEventHandler A_1) { Events<ISDBTreeNodeEvents_Event>().add_OnShowTrackMenuItem(A_1); }
        public void remove_OnShowTrackMenuItem(ISDBTreeNodeEvents_OnShowTrackMenuItemEventHandler A_1) { Events<ISDBTreeNodeEvents_Event>().remove_OnShowTrackMenuItem(A_1); }
        public void add_OnExecTrackMenuItem(ISDBTreeNodeEvents_OnExecTrackMenuItemEventHandler A_1) { Events<ISDBTreeNodeEvents_Event>().add_OnExecTrackMenuItem(A_1); }
        public void remove_OnExecTrackMenuItem(ISDBTreeNodeEvents_OnExecTrackMenuItemEventHandler A_1) { Events<ISDBTreeNodeEvents_Event>().remove_OnExecTrackMenuItem(A_1); }
        public void add_OnGetFreeSpace(ISDBTreeNodeEvents_OnGetFreeSpaceEventHandler A_1) { Events<ISDBTreeNodeEvents_Event>().add_OnGetFreeSpace(A_1); }
        public void remove_OnGetFreeSpace(ISDBTreeNodeEvents_OnGetFreeSpaceEventHandler A_1) { Events<ISDBTreeNodeEvents_Event>().remove_OnGetFreeSpace(A_1); }
        public void add_OnCanEditNode(ISDBTreeNodeEvents_OnCanEditNodeEventHandler A_1) { Events<ISDBTreeNodeEvents_Event>().add_OnCanEditNode(A_1); }
        public void remove_OnCanEditNode(ISDBTreeNodeEvents_OnCanEditNodeEventHandler A_1) { Events<ISDBTreeNodeEvents_Event>().remove_OnCanEditNode(A_1); }
        public void add_OnNodeEdited(ISDBTreeNodeEvents_OnNodeEditedEventHandler A_1) { Events<ISDBTreeNodeEvents_Event>().add_OnNodeEdited(A_1); }
        public void remove_OnNodeEdited(ISDBTreeNodeEvents_OnNodeEditedEventHandler A_1) { Events<ISDBTreeNodeEvents_Event>().remove_OnNodeEdited(A_1); }
        public void add_OnNodeEditText(ISDBTreeNodeEvents_OnNodeEditTextEventHandler A_1) { Events<ISDBTreeNodeEvents_Event>().add_OnNodeEditText(A_1); }
        public void remove_OnNodeEditText(ISDBTreeNodeEvents_OnNodeEditTextEventHandler A_1) { Events<ISDBTreeNodeEvents_Event>().remove_OnNodeEditText(A_1); }
        public void add_OnNodeDragDrop(ISDBTreeNodeEvents_OnNodeDragDropEventHandler A_1) { Events<ISDBTreeNodeEvents_Event>().add_OnNodeDragDrop(A_1); }
        public void remove_OnNodeDragDrop(ISDBTreeNodeEvents_OnNodeDragDropEventHandler A_1) { Events<ISDBTreeNodeEvents_Event>().remove_OnNodeDragDrop(A_1); }
        public void add_OnNodeFocused(ISDBTreeNodeEvents_OnNodeFocusedEventHandler A_1) { Events<ISDBTreeNodeEvents_Event>().add_OnNodeFocused(A_1); }
        public void remove_OnNodeFocused(ISDBTreeNodeEvents_OnNodeFocusedEventHandler A_1) { Events<ISDBTreeNodeEvents_Event>().remove_OnNodeFocused(A_1); }
    }
}
