/*
 * Gives every event provider in this namespace one shared teardown. Release runs under the
 * provider's own monitor. It unadvises each cookie in the provider's sink-helper list, releases
 * the connection point when it is a COM wrapper, and nulls both fields through their ref
 * parameters. Each provider's Finalize, and the menu-item provider's ReleaseEventSinks, only pass
 * their own two fields to Release.
 */
namespace SongsDB
{
    using System.Collections;
    using System.Runtime.InteropServices.ComTypes;

    // The cleanup that the providers' Dispose() calls: every sink still advised is unadvised and the
    // connection point is released, so the next add starts again from Init().
    internal static class EventProviderCleanup
    {
        /// <summary>
        /// The ref parameters write the nulls back into the provider's own fields. The provider is
        /// also the lock object.
        /// </summary>
        internal static void Release(object provider, ref IConnectionPoint connectionPoint, ref ArrayList sinkHelpers)
        {
            // This is the same monitor that the add and remove accessors enter, so no handler can
            // be added or removed while teardown is running.
            System.Threading.Monitor.Enter(provider);
            try
            {
                // A null list means either no handler was ever added or the last one was already
                // removed, and in both cases nothing is left to unadvise.
                if (connectionPoint != null && sinkHelpers != null)
                {
                    foreach (object sinkHelper in sinkHelpers)
                    {
                        // The list is an untyped ArrayList, so each cookie is read by reflection
                        // from the helper's public m_dwCookie field. If an Unadvise throws, the
                        // loop stops, the nulling below is skipped and the lock is still released.
                        connectionPoint.Unadvise((int) sinkHelper.GetType().GetField("m_dwCookie").GetValue(sinkHelper));
                    }
                }
                // ReleaseComObject throws for an object that is not a COM object, so a connection
                // point that is a managed object is only dropped.
                if (connectionPoint != null && System.Runtime.InteropServices.Marshal.IsComObject(connectionPoint))
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                }
                connectionPoint = null;
                sinkHelpers = null;
            }
            finally
            {
                // Exit runs in finally, so the monitor is released even when Unadvise or
                // ReleaseComObject throws.
                System.Threading.Monitor.Exit(provider);
            }
        }
    }

    internal sealed partial class ISDBApplicationEvents_EventProvider
    {
        /// <summary>
        /// Passes this provider's own connection point and helper list. The provider's Dispose
        /// calls this method and then suppresses finalization.
        /// </summary>
        private void Finalize()
        {
            EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
        }
    }

    internal sealed partial class ISDBUICommonEvents_EventProvider
    {
        private void Finalize()
        {
            EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
        }
    }

    internal sealed partial class ISDBTimerEvents_EventProvider
    {
        private void Finalize()
        {
            EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
        }
    }

    internal sealed partial class ISDBTreeNodeEvents_EventProvider
    {
        private void Finalize()
        {
            EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
        }
    }

    internal sealed partial class ISDBUICheckBoxEvents_EventProvider
    {
        private void Finalize()
        {
            EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
        }
    }

    internal sealed partial class ISDBUIDockablePanelEvents_EventProvider
    {
        private void Finalize()
        {
            EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
        }
    }

    internal sealed partial class ISDBUIFormEvents_EventProvider
    {
        private void Finalize()
        {
            EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
        }
    }

    internal sealed partial class ISDBUIGroupBoxEvents_EventProvider
    {
        private void Finalize()
        {
            EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
        }
    }

    internal sealed partial class ISDBUIPanelEvents_EventProvider
    {
        private void Finalize()
        {
            EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
        }
    }

    internal sealed partial class ISDBUIRadioButtonEvents_EventProvider
    {
        private void Finalize()
        {
            EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
        }
    }

    internal sealed partial class ISDBUISpinEditEvents_EventProvider
    {
        private void Finalize()
        {
            EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
        }
    }

    internal sealed partial class ISDBUITreeListItemEvents_EventProvider
    {
        private void Finalize()
        {
            EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
        }
    }

    internal sealed partial class ISDBMenuItemEvents_EventProvider
    {
        /// <summary>
        /// The menu-item provider runs the same teardown under this name.
        /// </summary>
        private void ReleaseEventSinks()
        {
            EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
        }
    }
}
