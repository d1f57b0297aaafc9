/*
 * Sink object for ISDBUITranspPanelEvents with no handler methods and no delegates; it only
 * carries a connection cookie, set to zero when constructed.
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
	public sealed class ISDBUITranspPanelEvents_SinkHelper : ISDBUITranspPanelEvents
	{
		public int m_dwCookie;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ISDBUITranspPanelEvents_SinkHelper()
		{
			AssemblyInitializer.Initialize();
			m_dwCookie = 0;
		}
	}
}
