/*
 * Sink object for radio-button events whose m_dwCookie holds a connection cookie, set to 0 by the
 * internal constructor.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

#pragma warning disable 1591
namespace SongsDB
{
	/// <summary>
	/// Представляет описание компонента события ISDBUIRadioButtonEvents для компонента ISDBUIRadioButton
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class ISDBUIRadioButtonEvents_SinkHelper : ISDBUIRadioButtonEvents
	{
		public int m_dwCookie;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal ISDBUIRadioButtonEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
}
