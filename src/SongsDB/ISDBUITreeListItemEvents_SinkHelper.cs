/*
 * Keeps the cookie a connection point hands back on Advise. The attributes hide the class from
 * type libraries and generate no class interface.
 */
namespace SongsDB {
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ISDBUITreeListItemEvents_SinkHelper: ISDBUITreeListItemEvents {
		public int m_dwCookie;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ISDBUITreeListItemEvents_SinkHelper() {
			ModuleGuard.Bootstrap.Initialize();
			m_dwCookie = 0;
			return;
		}
	}
}
