/*
 * Receives OnClick calls through the ISDBMenuItemEvents interface and passes the argument to a
 * single managed delegate, ignoring the call when no delegate is set; m_dwCookie stays zero until
 * a caller stores a connection cookie in it.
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
	public sealed class ISDBMenuItemEvents_SinkHelper : ISDBMenuItemEvents
	{
		public ISDBMenuItemEvents_OnClickEventHandler m_OnClickDelegate;

		public int m_dwCookie;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnClick(object A_1)
		{
			if (m_OnClickDelegate != null)
			{
				m_OnClickDelegate.Invoke(A_1);
				return;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ISDBMenuItemEvents_SinkHelper()
		{
			AssemblyInitializer.Initialize();
			m_dwCookie = 0;
			m_OnClickDelegate = null;
		}
	}
}
