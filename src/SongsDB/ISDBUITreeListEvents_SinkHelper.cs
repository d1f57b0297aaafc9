/*
 * Receives four tree-list callbacks from a COM event source and passes each to its own delegate
 * field. One sink can carry any subset of them, and a callback whose delegate is null is dropped.
 * OnGetText is the only callback that returns a value to the caller.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace SongsDB
{

 [ClassInterface(ClassInterfaceType.None)]
 [TypeLibType(TypeLibTypeFlags.FHidden)]
 public sealed class ISDBUITreeListEvents_SinkHelper : global::SongsDB.ISDBUITreeListEvents
 {
  public global::SongsDB.ISDBUITreeListEvents_OnGetTextEventHandler m_OnGetTextDelegate;

  public global::SongsDB.ISDBUITreeListEvents_OnFocusChangedEventHandler m_OnFocusChangedDelegate;

  public global::SongsDB.ISDBUITreeListEvents_OnExpandingEventHandler m_OnExpandingDelegate;

  public global::SongsDB.ISDBUITreeListEvents_OnCheckedEventHandler m_OnCheckedDelegate;

  public int m_dwCookie;

  [MethodImpl(MethodImplOptions.NoInlining)]
  public string OnGetText(global::SongsDB.SDBUITreeListItem A_1, int A_2)
  {
   if (m_OnGetTextDelegate != null)
   {
    // With several handlers combined into this delegate, only the string from the last one is
    // returned.
    return m_OnGetTextDelegate(A_1, A_2);
   }
   // With no handler, the event source receives null as the text.
   return null;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnFocusChanged(global::SongsDB.SDBUITreeListItem A_1, int A_2)
  {
   if (m_OnFocusChangedDelegate != null)
   {
    m_OnFocusChangedDelegate(A_1, A_2);
    return;
   }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnExpanding(global::SongsDB.SDBUITreeListItem A_1)
  {
   if (m_OnExpandingDelegate != null)
   {
    m_OnExpandingDelegate(A_1);
    return;
   }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnChecked(global::SongsDB.SDBUITreeListItem A_1)
  {
   if (m_OnCheckedDelegate != null)
   {
    m_OnCheckedDelegate(A_1);
    return;
   }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal ISDBUITreeListEvents_SinkHelper()
  {
   // All four delegates start null, so a sink given a handler for one event ignores the other
   // three callbacks.
   m_dwCookie = 0;
   m_OnGetTextDelegate = null;
   m_OnFocusChangedDelegate = null;
   m_OnExpandingDelegate = null;
   m_OnCheckedDelegate = null;
  }
 }
}
