/*
 * Stores the cookie a connection point returns on Advise. The attributes keep it hidden from type
 * libraries and suppress a generated class interface.
 */
namespace SongsDB {
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class ISDBUIGroupBoxEvents_SinkHelper: ISDBUIGroupBoxEvents {
		public int m_dwCookie;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ISDBUIGroupBoxEvents_SinkHelper() {
			ModuleGuard.Bootstrap.Initialize();
			m_dwCookie = 0;
			return;
		}
	}
}
