namespace MindWorks.Nimbus
{
    using System;
    using System.Threading;
    using Ivi.Driver;

    /// <summary>
    /// Holds a driver's lock, taken on the calling thread, until it is disposed.
    /// </summary>
    internal sealed class DriverLock : IIviDriverLock
    {
        private Object syncRoot;

        public DriverLock(Object syncRoot)
        {
            this.syncRoot = syncRoot;
        }

        public void Dispose()
        {
            Object held = Interlocked.Exchange(ref syncRoot, null);
            if (held != null)
            {
                Monitor.Exit(held);
            }
        }
    }
}
