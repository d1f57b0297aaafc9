/*
 * Declares the COM interop surface that .NET code uses to call the player's scripting objects and
 * to receive its events. Event interfaces are dispatch-only: the player calls IDispatch::Invoke
 * with a DispId, and each delegate copies the matching event method's signature. Dual interfaces
 * such as the form, mask edit, tree list and web search expose callable methods. The coclasses at
 * the end are creatable wrappers that implement an interface pair and forward every extern member
 * into the COM object. No state is held on the .NET side, and each call or property read crosses
 * into COM.
 */
namespace SongsDB
{
    using System;
    using System.Management.Instrumentation;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dispinterface (IDispatch only): the player raises these events through
    /// IDispatch::Invoke, so only the DispId values matter. Method order does not. Changing a
    /// DispId silently stops the matching handler from firing.
    /// </summary>
    [ComImport, Guid("2AD694A2-A098-4CF6-A42B-0BA22BDC1742"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISDBUIEditEvents
    {
        /// <summary>
        /// OnChange is DispId 0xc9 and OnKeyUp is 0xca, so a sink must answer Invoke for both ids.
        /// Control is marshaled as IDispatch, so handlers receive a late-bound object and not a
        /// typed interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)]
        void OnChange([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
        /// <summary>
        /// Key and Shift arrive as plain ints, unchanged by marshaling. Their meaning comes from
        /// the player, not from this declaration.
        /// </summary>
        [DispId(0xca), MethodImpl(MethodImplOptions.InternalCall)]
        void OnKeyUp([In, MarshalAs(UnmanagedType.IDispatch)] object Control, [In] int Key, [In] int Shift);
    }

    /// <summary>
    /// The delegate's parameters and marshaling attributes mirror OnChange on the interface, so a
    /// handler of this type can be attached where that event is raised. ComVisible(false) keeps the
    /// delegate out of any exported type library.
    /// </summary>
    [ComVisible(false)]
    public delegate void ISDBUIEditEvents_OnChangeEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
    [ComVisible(false)]
    public delegate void ISDBUIEditEvents_OnKeyUpEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Control, [In] int Key, [In] int Shift);

    /// <summary>
    /// FDispatchable and FDual mark this interface dual and dispatchable, so early-bound calls go
    /// through the vtable. Members must keep the type library's slot order, and methods must not be
    /// inserted, removed or reordered, or calls land on the wrong slot.
    /// </summary>
    [ComImport, Guid("D91CA9B4-9849-43AA-BF9C-1C164F5DCC29"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ISDBUIForm
    {
        /// <summary>
        /// ShowModal is called through the dual vtable and returns the int that the form produces
        /// when its modal loop ends.
        /// </summary>
        [DispId(0xc9), MethodImpl(MethodImplOptions.InternalCall)]
        int ShowModal();
    }

    /// <summary>
    /// Form events have a single member, OnClose, at DispId 0xc9.
    /// </summary>
    [ComImport, Guid("A3697E42-803E-43AD-A195-6DA916427674"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ISDBUIFormEvents
    {
        [DispId(0xc9), MethodImpl(MethodImplOptions.InternalCall)]
        void OnClose([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
    }

    [ComVisible(false)]
    public delegate void ISDBUIFormEvents_OnCloseEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Control);

    /// <summary>
    /// List box events expose only OnChange, at DispId 0xc9.
    /// </summary>
    [ComImport, Guid("ADA91410-DEEA-4F89-A32E-768D243712A7"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ISDBUIListBoxEvents
    {
        [DispId(0xc9), MethodImpl(MethodImplOptions.InternalCall)]
        void OnChange([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
    }

    [ComVisible(false)]
    public delegate void ISDBUIListBoxEvents_OnChangeEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Control);

    [ComImport, Guid("012A5DF3-BB17-4ACD-9DFF-FCD7D8AA8338"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ISDBUIMaskEdit
    {
        /// <summary>
        /// The DispIds mix hex and decimal. Decimal 210 is 0xd2, which places AddMaskHelp between
        /// DeleteMask (0xcf) and ClearMaskHelp (0xd3) in id order. Any new DispId must keep that
        /// numeric scheme.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcb)]
        void AddMask([In, MarshalAs(UnmanagedType.BStr)] string Text);
        [DispId(0xcf), MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteMask([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(210)]
        void AddMaskHelp([In, MarshalAs(UnmanagedType.BStr)] string Value);
        [DispId(0xd3), MethodImpl(MethodImplOptions.InternalCall)]
        void ClearMaskHelp();
        [DispId(0xdb), MethodImpl(MethodImplOptions.InternalCall)]
        void MaskHelpPreset([In] int ID);
    }

    /// <summary>
    /// Here OnChange uses DispId 0xca, not the 0xc9 that the other OnChange events in this
    /// namespace use. A sink copied from another control would never see this event.
    /// </summary>
    [ComImport, Guid("4A618A57-C77D-409C-AD6E-17C7CD75356D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ISDBUIMaskEditEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xca)]
        void OnChange([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
    }

    [ComVisible(false)]
    public delegate void ISDBUIMaskEditEvents_OnChangeEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Control);

    /// <summary>
    /// The multi-line edit raises only OnChange, at DispId 0xc9.
    /// </summary>
    [ComImport, Guid("7F27FAD1-BCD3-49E6-A77F-4B8060FCBF7F"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ISDBUIMultiLineEditEvents
    {
        [DispId(0xc9), MethodImpl(MethodImplOptions.InternalCall)]
        void OnChange([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
    }

    [ComVisible(false)]
    public delegate void ISDBUIMultiLineEditEvents_OnChangeEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Control);

    /// <summary>
    /// The spin edit raises only OnChange, at DispId 0xc9.
    /// </summary>
    [ComImport, Guid("FAE608F3-9CC5-4A5A-9C9F-5E4C8B63A64E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ISDBUISpinEditEvents
    {
        [DispId(0xc9), MethodImpl(MethodImplOptions.InternalCall)]
        void OnChange([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
    }

    [ComVisible(false)]
    public delegate void ISDBUISpinEditEvents_OnChangeEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Control);

    /// <summary>
    /// The track bar raises only OnChange, at DispId 0xc9.
    /// </summary>
    [ComImport, Guid("9E1F7ECF-4BFB-4586-A19D-62D1D54D9F8A"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ISDBUITrackBarEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)]
        void OnChange([In, MarshalAs(UnmanagedType.IDispatch)] object Control);
    }

    [ComVisible(false)]
    public delegate void ISDBUITrackBarEvents_OnChangeEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Control);

    [ComImport, Guid("DE7D4489-2657-45CD-919C-AF5889E3228B"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ISDBUITreeList
    {
        /// <summary>
        /// AddNode takes the parent and returns the new item. Both are marshaled as interface
        /// pointers, so the caller gets a typed wrapper instead of a late-bound object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xca)]
        SDBUITreeListItem AddNode([In, MarshalAs(UnmanagedType.Interface)] SDBUITreeListItem Parent);
        /// <summary>
        /// Refresh takes no arguments and is called through the dual vtable like the other tree
        /// list methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcd)]
        void Refresh();
        /// <summary>
        /// DeleteNode takes the node as an interface pointer, the same type that AddNode returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xce)]
        void DeleteNode([In, MarshalAs(UnmanagedType.Interface)] SDBUITreeListItem Node);
        /// <summary>
        /// The caption is passed as a BSTR, so the string is copied across the boundary.
        /// </summary>
        [DispId(0xd0), MethodImpl(MethodImplOptions.InternalCall)]
        void HeaderAddColumn([In, MarshalAs(UnmanagedType.BStr)] string Caption);
    }

    [ComImport, Guid("EC60F9A9-C28B-4C1B-AACF-FBF76576E88F"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISDBUITreeListEvents
    {
        /// <summary>
        /// OnGetText is the only event in this namespace with a return value. The player reads the
        /// returned BSTR as the text for Node at Column, so a handler must return a string for
        /// every node and column it is asked about.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0xc9), MethodImpl(MethodImplOptions.InternalCall)]
        string OnGetText([In, MarshalAs(UnmanagedType.Interface)] SDBUITreeListItem Node, [In] int Column);
        [DispId(0xca), MethodImpl(MethodImplOptions.InternalCall)]
        void OnFocusChanged([In, MarshalAs(UnmanagedType.Interface)] SDBUITreeListItem Node, [In] int Column);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcb)]
        void OnExpanding([In, MarshalAs(UnmanagedType.Interface)] SDBUITreeListItem Node);
        [DispId(0xcc), MethodImpl(MethodImplOptions.InternalCall)]
        void OnChecked([In, MarshalAs(UnmanagedType.Interface)] SDBUITreeListItem Node);
    }

    /// <summary>
    /// The return MarshalAs on the delegate must match the interface method, so the string handed
    /// back travels as a BSTR.
    /// </summary>
    [ComVisible(false)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public delegate string ISDBUITreeListEvents_OnGetTextEventHandler([In, MarshalAs(UnmanagedType.Interface)] SDBUITreeListItem Node, [In] int Column);
    /// <summary>
    /// Focus change reports both the node and the column, like OnGetText.
    /// </summary>
    [ComVisible(false)]
    public delegate void ISDBUITreeListEvents_OnFocusChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] SDBUITreeListItem Node, [In] int Column);
    /// <summary>
    /// Expanding and checked events pass only the node, with no column.
    /// </summary>
    [ComVisible(false)]
    public delegate void ISDBUITreeListEvents_OnExpandingEventHandler([In, MarshalAs(UnmanagedType.Interface)] SDBUITreeListItem Node);
    [ComVisible(false)]
    public delegate void ISDBUITreeListEvents_OnCheckedEventHandler([In, MarshalAs(UnmanagedType.Interface)] SDBUITreeListItem Node);

    [ComImport, Guid("CD78FB7F-CBEB-4301-B97E-BE4466A05FED"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ISDBWebSearch
    {
        /// <summary>
        /// SetSearchResults and SmartUpdateTracks both take the list as an interface pointer, not
        /// as a late-bound object.
        /// </summary>
        [DispId(0xc9), MethodImpl(MethodImplOptions.InternalCall)]
        void SetSearchResults([In, MarshalAs(UnmanagedType.Interface)] SDBStringList Results);
        /// <summary>
        /// Decimal 202 equals 0xca, so this id sits right after SetSearchResults at 0xc9.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(202)]
        void SmartUpdateTracks([In, MarshalAs(UnmanagedType.Interface)] SDBStringList Tracks);
        /// <summary>
        /// RefreshViews and ClearTracksData take no arguments and return nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcd)]
        void RefreshViews();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xce)]
        void ClearTracksData();
    }

    /// <summary>
    /// Coclass wrapper. FCanCreate marks it creatable, and ClassInterfaceType.None means no
    /// class interface is generated. Calls go through the implemented interfaces, so each extern
    /// member's DispId must equal the one on its interface.
    /// </summary>
    [Guid("CBD2D647-2951-4B6B-9E4F-9F86460DFD5E"), ClassInterface(ClassInterfaceType.None), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SDBAlbumArtListClass : ISDBAlbumArtList, SDBAlbumArtList
    {
        /// <summary>
        /// Delete takes an index into the same collection that Count and the indexer below read.
        /// </summary>
        [DispId(0xcb), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Delete([In] int Index);
        [DispId(0xcc), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateDB();
        /// <summary>
        /// Count and the indexer carry no DispId. Calls reach them through the interface members
        /// they implement, so each getter stays an extern InternalCall with no managed body.
        /// </summary>
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The indexer's getter is extern, so each read crosses into the COM object and returns the
        /// item at Index.
        /// </summary>
        public virtual extern SDBAlbumArtItem this[int Index] { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// The album and artist wrappers each expose UpdateDB and a read-only ID.
    /// </summary>
    [Guid("DE84FCEF-2C39-4379-AAF9-6C4A24F546F7"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComImport]
    public class SDBAlbumClass : ISDBAlbum, SDBAlbum
    {
        /// <summary>
        /// UpdateDB is DispId 5 here but 0xcc in the album art list. DispIds are scoped to their
        /// own interface, so the same method name can map to different ids.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateDB();
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// The albums wrapper offers two sorts with adjacent ids, 0xc9 and 0xca.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport, ClassInterface(ClassInterfaceType.None), Guid("5191CAFF-A745-4FE5-A192-767CF809823D")]
    public class SDBAlbumsClass : ISDBAlbums, SDBAlbums
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)]
        public virtual extern void Sort();
        [DispId(0xca), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SortByArtist();
    }

    /// <summary>
    /// Same members and DispIds as the album wrapper: UpdateDB at 5 and an extern ID getter.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("678D2B8C-D4FA-4087-97E2-9E6CAA10322F"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class SDBArtistClass : ISDBArtist, SDBArtist
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void UpdateDB();
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// The artists wrapper exposes only Sort, at DispId 0xc9.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("D3823CB6-635D-40B9-8744-E6621A13815A"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SDBArtistsClass : ISDBArtists, SDBArtists
    {
        [DispId(0xc9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Sort();
    }

    /// <summary>
    /// The common dialog wrapper exposes ShowOpen at DispId 3 and ShowSave at DispId 4. Both take
    /// no arguments and return nothing, so results are not returned by these calls.
    /// </summary>
    [Guid("BEB50AAC-4796-44DC-ABCE-A017CC85489E"), ClassInterface(ClassInterfaceType.None), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SDBCommonDialogClass : ISDBCommonDialog, SDBCommonDialog
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void ShowOpen();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void ShowSave();
    }
}
