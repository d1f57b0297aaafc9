/*
 * Forwards OnChange from a track bar's COM event source, with its sender argument, to
 * m_OnChangeDelegate, and ignores the call while no delegate is set.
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
	public sealed class ISDBUITrackBarEvents_SinkHelper : ISDBUITrackBarEvents
	{
		public ISDBUITrackBarEvents_OnChangeEventHandler m_OnChangeDelegate;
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
		internal ISDBUITrackBarEvents_SinkHelper()
		{
			// The cookie and delegate start empty until the sink is advised and given a handler.
			m_dwCookie = 0;
			m_OnChangeDelegate = null;
		}
	}
}
