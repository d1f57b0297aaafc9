/*
 * Holds the cookie returned when this object is advised on a connection point. The attributes hide
 * it from type libraries and give it no class interface.
 */
namespace SongsDB {
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ISDBUICheckBoxEvents_SinkHelper: ISDBUICheckBoxEvents {
		public int m_dwCookie;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ISDBUICheckBoxEvents_SinkHelper() {
			ModuleGuard.Bootstrap.Initialize();
			m_dwCookie = 0;
			return;
		}
	}
}
