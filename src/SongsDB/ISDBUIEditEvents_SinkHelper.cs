/*
 * Receives ISDBUIEditEvents calls and forwards OnChange and OnKeyUp to their own delegates. Each
 * method returns without effect while its delegate is null. The provider advises one instance per
 * handler, so normally only one of the two delegates is set on any instance.
 */
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.Versioning;

namespace SongsDB
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ISDBUIEditEvents_SinkHelper : ISDBUIEditEvents
    {
        public ISDBUIEditEvents_OnChangeEventHandler m_OnChangeDelegate;

        public ISDBUIEditEvents_OnKeyUpEventHandler m_OnKeyUpDelegate;

        /// <summary>
        /// Holds the Advise cookie; zero means no cookie has been stored yet.
        /// </summary>
        public int m_dwCookie;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnChange(object A_1)
        {
            if (m_OnChangeDelegate != null)
            {
                m_OnChangeDelegate.Invoke(A_1);
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnKeyUp(object A_1, int A_2, int A_3)
        {
            // Copying the field to a local means the null check and the call use the same delegate
            // even if the field is changed between them.
            ISDBUIEditEvents_OnKeyUpEventHandler handler = m_OnKeyUpDelegate;
            if (handler != null)
            {
                // All three arguments are passed through unchanged.
                handler(A_1, A_2, A_3);
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ISDBUIEditEvents_SinkHelper()
        {
            AssemblyInitializer.Initialize();

            m_dwCookie = 0;

            m_OnChangeDelegate = null;

            m_OnKeyUpDelegate = null;
        }
    }
}
