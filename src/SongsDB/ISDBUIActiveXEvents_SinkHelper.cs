/*
 * Sink object for the ISDBUIActiveXEvents interface that declares no handler methods and holds
 * only a connection cookie, set to zero at construction, so it forwards nothing to managed code.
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
	public sealed class ISDBUIActiveXEvents_SinkHelper : ISDBUIActiveXEvents
	{
		public int m_dwCookie;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ISDBUIActiveXEvents_SinkHelper()
		{
			AssemblyInitializer.Initialize();
			m_dwCookie = 0;
		}
	}
}
