/*
 * Passes the parameterless OnClick event from a COM button event source to the delegate in
 * m_OnClickDelegate.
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
 public sealed class ISDBUIButtonEvents_SinkHelper : global::SongsDB.ISDBUIButtonEvents
 {
  public global::SongsDB.ISDBUIButtonEvents_OnClickEventHandler m_OnClickDelegate;

  public int m_dwCookie;

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnClick()
  {
   // A sink whose delegate is still null swallows the click instead of throwing.
   if (m_OnClickDelegate != null)
   {
    m_OnClickDelegate();
    return;
   }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal ISDBUIButtonEvents_SinkHelper()
  {
   m_dwCookie = 0;
   m_OnClickDelegate = null;
  }
 }
}
