/*
 * Receives OnChange from the COM source and calls the one delegate the event provider stored,
 * passing the sender object through unchanged; with no delegate set, the call is ignored.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
using System.Threading;
namespace SongsDB
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class ISDBUIMultiLineEditEvents_SinkHelper : ISDBUIMultiLineEditEvents
	{
		public ISDBUIMultiLineEditEvents_OnChangeEventHandler m_OnChangeDelegate;
		public int m_dwCookie;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnChange(object A_1)
		{
			if (m_OnChangeDelegate != null)
			{
				m_OnChangeDelegate(A_1);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ISDBUIMultiLineEditEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnChangeDelegate = null;
		}
	}
}
