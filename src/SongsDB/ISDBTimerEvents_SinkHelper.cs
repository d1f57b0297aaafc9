/*
 * Forwards each OnTimer call from the COM event source to the managed delegate in
 * m_OnTimerDelegate, passing the timer through unchanged.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace SongsDB
{
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ISDBTimerEvents_SinkHelper : ISDBTimerEvents
    {
        public int m_dwCookie;
        public ISDBTimerEvents_OnTimerEventHandler m_OnTimerDelegate;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnTimer(SDBTimer timer)
        {
            // A sink with no delegate ignores the call instead of throwing a
            // NullReferenceException back to whoever raised the event.
            if (this.m_OnTimerDelegate == null)
                return;

            this.m_OnTimerDelegate(timer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ISDBTimerEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnTimerDelegate = null;
        }
    }
}
