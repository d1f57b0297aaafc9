using System;
using System.Threading;
using System.Reflection;

using log4net;
using System.Runtime.CompilerServices;

namespace Solbelia.Core
{

    /// <summary>
    /// Mimics the Java CountDownLatch class with a ManualResetEvent and a counter
    /// </summary>
	public class CountDownLatch
	{
		private static readonly ILog LOG = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private readonly ManualResetEvent mutex;
		private int remaining;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CountDownLatch(int i) 
        {
            mutex = new ManualResetEvent(false);
            // A count of zero or less leaves the event unset, and CountDown then changes nothing.
            remaining = i;
        }

        /// <summary>
        /// Decrements the count by 1
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CountDown() 
        {
            // The lock keeps concurrent decrements from being lost and lets the zero check and Set
            // happen once.
            lock (mutex) 
            {
                // Calls after zero are ignored; the event stays set, so later waits return true at
                // once.
                if (remaining > 0) 
                {
                    remaining--;

                    if (0 == remaining)
                    {
                        LOG.Debug("Count down completed.");
                        mutex.Set();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the remaining element count
        /// </summary>
        public int Remaining 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                lock (mutex) 
                {
                    return remaining;
                }
            }
        }

        /// <summary>
        /// Causes the current thread to wait until the latch has counted
        /// down to zero within the given timeout period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Await(TimeSpan timeout) 
        {
            // Fractional milliseconds are truncated, e.g. 1.9 ms waits 1 ms; -1 ms waits
            // indefinitely.
            return mutex.WaitOne((int)timeout.TotalMilliseconds, false);
        }

        /// <summary>
        /// Causes the current thread to wait until the latch has counted
        /// down to zero within the given timeout period.
        /// </summary>
        /// <returns>true if the latch reached zero within the given timeout</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Await(int timeoutInMilliseconds) 
        {
            return mutex.WaitOne(timeoutInMilliseconds, false);
        }

        /// <summary>
        /// The Async WaitHandle to get access to the ManualResetEvent
        /// </summary>
        public WaitHandle AsyncWaitHandle 
        {
            // Exposes the event itself, so callers can combine it with other handles in
            // WaitHandle.WaitAny or WaitAll.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                return mutex; 
            }
        }
	}
}
