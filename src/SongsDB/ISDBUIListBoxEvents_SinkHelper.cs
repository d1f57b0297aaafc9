/*
 * Receives OnChange calls through ISDBUIListBoxEvents and passes the argument to one managed
 * delegate if it is set; m_dwCookie holds the cookie from Advise, zero until the provider stores
 * it.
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
	public sealed class ISDBUIListBoxEvents_SinkHelper : ISDBUIListBoxEvents
	{
		public ISDBUIListBoxEvents_OnChangeEventHandler m_OnChangeDelegate;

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
		internal ISDBUIListBoxEvents_SinkHelper()
		{
			AssemblyInitializer.Initialize();
			m_dwCookie = 0;
			m_OnChangeDelegate = null;
		}
	}
}
