/*
 * Receives tree-node event calls through the SongsDB.ISDBTreeNodeEvents interface and hands each
 * one to a matching public delegate field. Every method follows the same pattern: if its delegate
 * is non-null it is invoked with the same arguments and its result is passed back; otherwise the
 * method does nothing or returns the type's default (false, 0, a zero decimal or null). The
 * methods share no state beyond the delegate fields and the m_dwCookie integer, which the
 * constructor zeroes and nothing else here touches. Because the constructor is internal, only code
 * in the same assembly can create a helper, and that code must assign whichever delegates it wants
 * called. The attributes give the class no class interface and hide it in the type library, so COM
 * callers reach it only through the implemented interface.
 */
#pragma warning disable 1591

namespace SongsDB
{
    /// <summary>
    /// ISDBTreeNodeEvents_SinkHelper. 
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class ISDBTreeNodeEvents_SinkHelper : SongsDB.ISDBTreeNodeEvents
    {
        /// <summary>
        /// There is one delegate per interface method. Each is public and starts null. Any of them
        /// may stay null, in which case its method returns a default result instead of throwing.
        /// </summary>
        public SongsDB.ISDBTreeNodeEvents_OnFillChildrenEventHandler m_OnFillChildrenDelegate;
        public SongsDB.ISDBTreeNodeEvents_OnFillTracksEventHandler m_OnFillTracksDelegate;
        public SongsDB.ISDBTreeNodeEvents_OnShowMenuItemEventHandler m_OnShowMenuItemDelegate;
        public SongsDB.ISDBTreeNodeEvents_OnExecMenuItemEventHandler m_OnExecMenuItemDelegate;
        public SongsDB.ISDBTreeNodeEvents_OnShowTrackMenuItemEventHandler m_OnShowTrackMenuItemDelegate;
        public SongsDB.ISDBTreeNodeEvents_OnExecTrackMenuItemEventHandler m_OnExecTrackMenuItemDelegate;
        /// <summary>
        /// This delegate returns a decimal, so OnGetFreeSpace reports zero while it stays null.
        /// </summary>
        public SongsDB.ISDBTreeNodeEvents_OnGetFreeSpaceEventHandler m_OnGetFreeSpaceDelegate;
        public SongsDB.ISDBTreeNodeEvents_OnCanEditNodeEventHandler m_OnCanEditNodeDelegate;
        public SongsDB.ISDBTreeNodeEvents_OnNodeEditedEventHandler m_OnNodeEditedDelegate;
        public SongsDB.ISDBTreeNodeEvents_OnNodeEditTextEventHandler m_OnNodeEditTextDelegate;
        public SongsDB.ISDBTreeNodeEvents_OnNodeDragDropEventHandler m_OnNodeDragDropDelegate;
        public SongsDB.ISDBTreeNodeEvents_OnNodeFocusedEventHandler m_OnNodeFocusedDelegate;
        /// <summary>
        /// A plain integer that the constructor sets to zero. No method in this class reads or
        /// changes it, so its meaning comes from whatever code assigns it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// OnFillChildren.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void
        OnFillChildren(
            SongsDB.SDBTreeNode A_1)
        {
            {
                // This null check lets a subscriber handle only some events: with no handler
                // assigned, the call does nothing.
                if (m_OnFillChildrenDelegate != null)
                {
                    m_OnFillChildrenDelegate(A_1);
                }
            }
        }

        /// <summary>
        /// OnFillTracks.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void
        OnFillTracks(
            SongsDB.SDBTreeNode A_1)
        {
            {
                // This follows the same pattern as OnFillChildren, with nothing returned to the
                // caller.
                if (m_OnFillTracksDelegate != null)
                {
                    m_OnFillTracksDelegate(A_1);
                }
            }
        }

        /// <summary>
        /// OnShowMenuItem.
        /// </summary>
        /// <returns>
        /// VARIANT_BOOL
        /// </returns>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool
        OnShowMenuItem(
            int A_1)
        {
            {
                if (m_OnShowMenuItemDelegate != null)
                {
                    // If several handlers were combined into this delegate, all of them run in
                    // order and only the last one's bool is returned. For example, handlers
                    // returning true then false yield false.
                    return
                        m_OnShowMenuItemDelegate(A_1);
                }
            }
            
            // With no handler, the answer is false.
            return default(bool);
        }

        /// <summary>
        /// OnExecMenuItem.
        /// </summary>
        /// <returns>
        /// VARIANT_BOOL
        /// </returns>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool
        OnExecMenuItem(
            int A_1)
        {
            {
                if (m_OnExecMenuItemDelegate != null)
                {
                    return
                        m_OnExecMenuItemDelegate(A_1);
                }
            }
            
            // With no handler, execution is reported as false.
            return default(bool);
        }

        /// <summary>
        /// OnShowTrackMenuItem.
        /// </summary>
        /// <returns>
        /// VARIANT_BOOL
        /// </returns>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool
        OnShowTrackMenuItem(
            int A_1)
        {
            {
                // This is the track-menu counterpart of OnShowMenuItem and has the same fallback
                // of false.
                if (m_OnShowTrackMenuItemDelegate != null)
                {
                    return
                        m_OnShowTrackMenuItemDelegate(A_1);
                }
            }
            
            return default(bool);
        }

        /// <summary>
        /// OnExecTrackMenuItem.
        /// </summary>
        /// <returns>
        /// VARIANT_BOOL
        /// </returns>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool
        OnExecTrackMenuItem(
            int A_1)
        {
            {
                // This is the track-menu counterpart of OnExecMenuItem and also falls back to
                // false.
                if (m_OnExecTrackMenuItemDelegate != null)
                {
                    return
                        m_OnExecTrackMenuItemDelegate(A_1);
                }
            }
            
            return default(bool);
        }

        /// <summary>
        /// OnGetFreeSpace.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public decimal
        OnGetFreeSpace()
        {
            {
                if (m_OnGetFreeSpaceDelegate != null)
                {
                    // The handler takes no arguments, and its decimal result is returned
                    // unchanged.
                    return
                        m_OnGetFreeSpaceDelegate();
                }
            }
            
            // A zero decimal is the fallback value, returned as is.
            decimal
                dec_a =
                default(decimal);
            return
                dec_a;
        }

        /// <summary>
        /// OnCanEditNode.
        /// </summary>
        /// <returns>
        /// VARIANT_BOOL
        /// </returns>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool
        OnCanEditNode(
            SongsDB.SDBTreeNode A_1)
        {
            {
                // Without a handler, the node is reported as not editable, since the fallback is
                // false.
                if (m_OnCanEditNodeDelegate != null)
                {
                    return
                        m_OnCanEditNodeDelegate(A_1);
                }
            }
            
            return default(bool);
        }

        /// <summary>
        /// OnNodeEdited.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void
        OnNodeEdited(
            SongsDB.SDBTreeNode A_1,
            string A_2)
        {
            {
                if (m_OnNodeEditedDelegate != null)
                {
                    // Both the node and the string are passed to the handler as received; nothing
                    // here validates them.
                    m_OnNodeEditedDelegate(A_1, A_2);
                }
            }
        }

        /// <summary>
        /// OnNodeEditText.
        /// </summary>
        /// <returns>
        /// BSTR
        /// </returns>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string
        OnNodeEditText(
            SongsDB.SDBTreeNode A_1)
        {
            {
                // The handler's string is returned unchanged, including null if the handler
                // returns null.
                if (m_OnNodeEditTextDelegate != null)
                {
                    return
                        m_OnNodeEditTextDelegate(A_1);
                }
            }

            // With no handler, callers get null rather than an empty string, so code using the
            // result must handle null.
            return null;
        }

        /// <summary>
        /// OnNodeDragDrop.
        /// </summary>
        /// <returns>
        /// SDB_TREENODE_DRAGDROPEFFECT
        /// </returns>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int
        OnNodeDragDrop(
            SongsDB.SDBTreeNode A_1,
            SongsDB.SDBTreeNode A_2,
            SongsDB.SDBSongList A_3,
            int A_4,
            bool A_5)
        {
            {
                if (m_OnNodeDragDropDelegate != null)
                {
                    // All five arguments are forwarded in the same order, and the int result is
                    // returned without any range check.
                    return
                        m_OnNodeDragDropDelegate(A_1, A_2, A_3, A_4, A_5);
                }
            }
            
            // The fallback is 0; this class gives that value no meaning of its own.
            return default(int);
        }

        /// <summary>
        /// OnNodeFocused.
        /// </summary>
        /// <returns>
        /// SDB_TREENODE_FOCUS_RESULT
        /// </returns>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int
        OnNodeFocused(
            SongsDB.SDBTreeNode A_1)
        {
            {
                if (m_OnNodeFocusedDelegate != null)
                {
                    // The handler's int is returned unchanged.
                    return
                        m_OnNodeFocusedDelegate(A_1);
                }
            }
            
            // As with OnNodeDragDrop, the fallback is 0 and carries no meaning assigned here.
            return default(int);
        }

        /// <summary>
        /// ISDBTreeNodeEvents_SinkHelper.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal
        ISDBTreeNodeEvents_SinkHelper()
        {
            {
                // These assignments set the cookie and every delegate to the same values the
                // fields would already have by default, so a new helper forwards nothing until
                // handlers are assigned.
                this.m_dwCookie = 0;
                this.m_OnFillChildrenDelegate = null;
                this.m_OnFillTracksDelegate = null;
                this.m_OnShowMenuItemDelegate = null;
                this.m_OnExecMenuItemDelegate = null;
                this.m_OnShowTrackMenuItemDelegate = null;
                this.m_OnExecTrackMenuItemDelegate = null;
                this.m_OnGetFreeSpaceDelegate = null;
                this.m_OnCanEditNodeDelegate = null;
                this.m_OnNodeEditedDelegate = null;
                this.m_OnNodeEditTextDelegate = null;
                this.m_OnNodeDragDropDelegate = null;
                this.m_OnNodeFocusedDelegate = null;
            }
        }
    }
}

#pragma warning restore 1591
