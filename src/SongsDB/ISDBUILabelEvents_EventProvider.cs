/*
 * Wraps a COM object as an IConnectionPointContainer for label events. Init builds an interface
 * ID, asks the container for that connection point and creates an empty sink list; no other member
 * of this class sets either field.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace SongsDB
{

 internal sealed class ISDBUILabelEvents_EventProvider : global::SongsDB.ISDBUILabelEvents_Event, IDisposable
 {
  private IConnectionPointContainer m_ConnectionPointContainer;

  private ArrayList m_aEventSinkHelpers;

  private IConnectionPoint m_ConnectionPoint;

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void Init()
  {
   IConnectionPoint connectionPoint = null;
   // Interface ID of the label event interface passed to FindConnectionPoint.
   global::System.Guid riid = new global::System.Guid(new byte[16]
   {
    238, 208, 33, 32, 63, 116, 194, 72, 154, 113,
    34, 116, 217, 25, 164, 176
   });
   m_ConnectionPointContainer.FindConnectionPoint(ref riid, out connectionPoint);
   m_ConnectionPoint = connectionPoint;
   m_aEventSinkHelpers = new ArrayList();
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public ISDBUILabelEvents_EventProvider(object A_1)
  {
   // The cast throws InvalidCastException when the object is not an IConnectionPointContainer.
   m_ConnectionPointContainer = (IConnectionPointContainer)A_1;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Dispose()
  {
   GC.SuppressFinalize(this);
  }
 }
}
