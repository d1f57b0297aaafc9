/*
 * Implements the label event interface with no callback methods of its own, so it holds only
 * m_dwCookie, set to 0 at construction.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace SongsDB
{

 [ClassInterface(ClassInterfaceType.None)]
 [TypeLibType(TypeLibTypeFlags.FHidden)]
 public sealed class ISDBUILabelEvents_SinkHelper : global::SongsDB.ISDBUILabelEvents
 {
  public int m_dwCookie;

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal ISDBUILabelEvents_SinkHelper()
  {
   m_dwCookie = 0;
  }
 }
}
