/*
 * Receives calls from the player through the ISDBUICommonEvents dispatch interface and hands each
 * one to the managed delegate stored for that event, passing the arguments through in the same
 * order. The delegate and cookie fields are public so the code that creates a helper can fill them
 * directly. The constructor is internal, so only this assembly creates helpers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
using System.Threading;
namespace SongsDB
{
	/// <summary>
	/// One helper carries a slot for every common-control event; each forwarding method checks its
	/// own delegate for null, so events with no handler are ignored.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class ISDBUICommonEvents_SinkHelper : ISDBUICommonEvents
	{
		public ISDBUICommonEvents_OnResizeEventHandler m_OnResizeDelegate;
		public ISDBUICommonEvents_OnClickEventHandler m_OnClickDelegate;
		public ISDBUICommonEvents_OnDblClickEventHandler m_OnDblClickDelegate;
		public ISDBUICommonEvents_OnEnterEventHandler m_OnEnterDelegate;
		public ISDBUICommonEvents_OnExitEventHandler m_OnExitDelegate;
		public ISDBUICommonEvents_OnMouseDownEventHandler m_OnMouseDownDelegate;
		public ISDBUICommonEvents_OnMouseMoveEventHandler m_OnMouseMoveDelegate;
		public ISDBUICommonEvents_OnMouseUpEventHandler m_OnMouseUpDelegate;
		public ISDBUICommonEvents_OnKeyDownEventHandler m_OnKeyDownDelegate;
		public ISDBUICommonEvents_OnKeyUpEventHandler m_OnKeyUpDelegate;
		public ISDBUICommonEvents_OnKeyPressEventHandler m_OnKeyPressDelegate;
		/// <summary>
		/// Set to 0 by the constructor; code that subscribes a helper stores the returned cookie in
		/// this field, as ISDBUITrackBarEvents_EventProvider does with its own helper.
		/// </summary>
		public int m_dwCookie;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnResize(object A_1)
		{
			if (m_OnResizeDelegate != null)
			{
				m_OnResizeDelegate(A_1);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnClick(object A_1)
		{
			if (m_OnClickDelegate != null)
			{
				m_OnClickDelegate(A_1);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnDblClick(object A_1)
		{
			if (m_OnDblClickDelegate != null)
			{
				m_OnDblClickDelegate(A_1);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnEnter(object A_1)
		{
			if (m_OnEnterDelegate != null)
			{
				m_OnEnterDelegate(A_1);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnExit(object A_1)
		{
			if (m_OnExitDelegate != null)
			{
				m_OnExitDelegate(A_1);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnMouseDown(int A_1, int A_2, int A_3, int A_4)
		{
			// A_1 to A_4 are X, Y, Button and Shift in the source interface's order. They are
			// forwarded unchanged, so the delegate must declare them in that same order.
			if (m_OnMouseDownDelegate != null)
			{
				m_OnMouseDownDelegate(A_1, A_2, A_3, A_4);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnMouseMove(int A_1, int A_2, int A_3)
		{
			if (m_OnMouseMoveDelegate != null)
			{
				m_OnMouseMoveDelegate(A_1, A_2, A_3);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnMouseUp(int A_1, int A_2, int A_3, int A_4)
		{
			if (m_OnMouseUpDelegate != null)
			{
				m_OnMouseUpDelegate(A_1, A_2, A_3, A_4);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnKeyDown(int A_1, int A_2)
		{
			if (m_OnKeyDownDelegate != null)
			{
				m_OnKeyDownDelegate(A_1, A_2);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnKeyUp(int A_1, int A_2)
		{
			if (m_OnKeyUpDelegate != null)
			{
				m_OnKeyUpDelegate(A_1, A_2);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnKeyPress(string A_1)
		{
			// OnKeyDown and OnKeyUp forward an int key and a Shift value, but this method forwards
			// the key as a single string.
			if (m_OnKeyPressDelegate != null)
			{
				m_OnKeyPressDelegate(A_1);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ISDBUICommonEvents_SinkHelper()
		{
			// All eleven slots start empty and the cookie starts at 0, so a freshly built helper
			// forwards nothing until its creator assigns a delegate.
			m_dwCookie = 0;
			m_OnResizeDelegate = null;
			m_OnClickDelegate = null;
			m_OnDblClickDelegate = null;
			m_OnEnterDelegate = null;
			m_OnExitDelegate = null;
			m_OnMouseDownDelegate = null;
			m_OnMouseMoveDelegate = null;
			m_OnMouseUpDelegate = null;
			m_OnKeyDownDelegate = null;
			m_OnKeyUpDelegate = null;
			m_OnKeyPressDelegate = null;
		}
	}
}
