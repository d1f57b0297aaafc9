/*
 * Forwards OnChange from a spin edit's COM event source to m_OnChangeDelegate, passing the sender
 * on; a null delegate makes the call a no-op.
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
    public sealed class ISDBUISpinEditEvents_SinkHelper : ISDBUISpinEditEvents
    {
        public int m_dwCookie;
        public ISDBUISpinEditEvents_OnChangeEventHandler m_OnChangeDelegate;

        /// <summary>
        /// The sender arrives marshalled as a plain IUnknown, so the handler gets a COM object and
        /// has to cast it to the interface it needs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnChange([MarshalAs(UnmanagedType.IUnknown)] object sender)
        {
            if (this.m_OnChangeDelegate == null)
                return;

            this.m_OnChangeDelegate(sender);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ISDBUISpinEditEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnChangeDelegate = null;
        }
    }
}
