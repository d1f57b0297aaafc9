/*
 * Receives ISDBUIDropDownEvents calls and forwards each to its matching delegate. The provider
 * creates one instance per add call and sets only one of the two delegates on it. A call to the
 * other method finds null and returns without doing anything.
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
	public sealed class ISDBUIDropDownEvents_SinkHelper : ISDBUIDropDownEvents
	{
		public ISDBUIDropDownEvents_OnSelectEventHandler m_OnSelectDelegate;

		public ISDBUIDropDownEvents_OnChangeEventHandler m_OnChangeDelegate;

		/// <summary>
		/// Cookie from Advise, zero until set; remove passes it to Unadvise.
		/// </summary>
		public int m_dwCookie;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnSelect(object A_1)
		{
			if (m_OnSelectDelegate != null)
			{
				m_OnSelectDelegate.Invoke(A_1);
				return;
			}
		}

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
		internal ISDBUIDropDownEvents_SinkHelper()
		{
			AssemblyInitializer.Initialize();
			m_dwCookie = 0;
			m_OnSelectDelegate = null;
			m_OnChangeDelegate = null;
		}
	}
}
