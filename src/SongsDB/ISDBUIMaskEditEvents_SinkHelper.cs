/*
 * Receives OnChange calls through ISDBUIMaskEditEvents and forwards the argument to the stored
 * delegate, ignoring the call when it is null; m_dwCookie keeps the Advise cookie, zero until set.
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
	public sealed class ISDBUIMaskEditEvents_SinkHelper : ISDBUIMaskEditEvents
	{
		public ISDBUIMaskEditEvents_OnChangeEventHandler m_OnChangeDelegate;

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
		internal ISDBUIMaskEditEvents_SinkHelper()
		{
			AssemblyInitializer.Initialize();
			m_dwCookie = 0;
			m_OnChangeDelegate = null;
		}
	}
}
