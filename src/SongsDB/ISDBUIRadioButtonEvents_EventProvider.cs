/*
 * Registers handlers for a COM object's radio-button events through a connection point. The
 * constructor keeps the object as a connection point container. Init looks up the connection point
 * for the interface ID below and starts an empty sink-helper list. Dispose runs Finalize and then
 * suppresses finalization.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
/// <summary>
/// Представляет класс для регистрации события ISDBUIRadioButtonEvents
/// </summary>

#pragma warning disable 1591
namespace SongsDB
{
    internal sealed partial class ISDBUIRadioButtonEvents_EventProvider :
        ISDBUIRadioButtonEvents_Event, System.IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Init()
        {
            IConnectionPoint pCP = null;
            // Interface ID passed to FindConnectionPoint, built from its 16 raw bytes.
            Guid g = new Guid(new byte[] { 16, 93, 209, 223, 203, 21, 103, 79, 165, 59, 47, 86, 99, 84, 169, 59 });
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new ArrayList();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ISDBUIRadioButtonEvents_EventProvider(Object A_1)
        {
            // Throws InvalidCastException if A_1 does not implement IConnectionPointContainer; no
            // connection point is looked up here.
            this.m_ConnectionPointContainer = (IConnectionPointContainer)A_1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
