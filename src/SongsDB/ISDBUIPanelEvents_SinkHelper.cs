/*
 * Keeps the cookie issued by Advise. The attributes hide the class from type libraries and give it
 * no class interface.
 */
namespace SongsDB {
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class ISDBUIPanelEvents_SinkHelper: ISDBUIPanelEvents {
		public int m_dwCookie;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ISDBUIPanelEvents_SinkHelper() {
			ModuleGuard.Bootstrap.Initialize();
			m_dwCookie = 0;
			return;
		}
	}
}
