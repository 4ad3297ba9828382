namespace MindWorks.Nimbus
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Text.RegularExpressions;
    using System.Threading;
    using Ivi.Driver;
    using Ivi.Visa;

    /// <summary>
    /// The base of every driver: it opens the session, parses the options, holds the driver lock,
    /// keeps the values that simulation returns, and polls the instrument for errors.
    /// </summary>
    public abstract class Driver : IDisposable, IServiceProvider
    {
        // simulated last values, keyed by the accessor that set them
        private readonly Dictionary<String, Object> cache = new Dictionary<String, Object>();
        private readonly Object syncRoot = new Object();
        private LockType lockType;
        private String accessKey;
        private Int32 ioTimeout;
        private Int32 openTimeout;
        private Int32 lockTimeout;
        private Boolean disposed;

        protected Driver()
        {
            DefaultImplementation = new DefaultImplementation(this);
        }

        internal event EventHandler<WarningEventArgs> Warning;

        internal event EventHandler<CoercionEventArgs> Coercion;

        internal event EventHandler<InterchangeCheckWarningEventArgs> InterchangeCheckWarning;

        internal DriverSession Session { get; private set; }

        internal IMessageBasedSession IO { get; private set; }

        internal DefaultImplementation DefaultImplementation { get; }

        /// <summary>
        /// Opens the driver. The three numbers are the I/O, open and lock timeouts in
        /// milliseconds. In simulation no resource is opened and nothing is sent.
        /// </summary>
        protected void Initialize(String resourceName, Boolean idQuery, Boolean reset, String options, LockType lockType, String accessKey, Int32 ioTimeout, Int32 openTimeout, Int32 lockTimeout)
        {
            this.Session = new DriverSession(resourceName, InitOptions.Parse(options));
            this.lockType = lockType;
            this.accessKey = accessKey;
            this.ioTimeout = ioTimeout;
            this.openTimeout = openTimeout;
            this.lockTimeout = lockTimeout;
            try
            {
                if (!this.Session.InitOptions.SimulationEnabled)
                {
                    this.InitializeIO();
                }

                if (idQuery)
                {
                    this.DefaultImplementation.Inherent.QueryIdentity();
                    this.CheckInstrumentSupported();
                }

                if (reset)
                {
                    this.DefaultImplementation.Inherent.Reset();
                }
            }
            catch
            {
                this.CloseSession();
                throw;
            }
        }

        /// <summary>
        /// Opens the resource, sets its I/O timeout and, for a lock type other than None, locks it
        /// with the access key.
        /// </summary>
        protected virtual void InitializeIO()
        {
            this.IO = (IMessageBasedSession)GlobalResourceManager.Open(this.Session.ResourceName, this.openTimeout);
            this.IO.TimeoutMilliseconds = this.ioTimeout;
            if (this.lockType != LockType.None)
            {
                this.IO.LockResource(this.lockTimeout, this.accessKey);
            }
        }

        /// <summary>
        /// Refuses an instrument that the driver does not support; the base accepts any.
        /// </summary>
        internal virtual void CheckInstrumentSupported()
        {
        }

        /// <summary>
        /// Runs when the driver closes, before its I/O session is closed.
        /// </summary>
        protected virtual void CleanupUnmanagedResources()
        {
        }

        /// <summary>
        /// Takes the driver lock for the calling thread; the same thread may take it again. It is
        /// released when the result is disposed.
        /// </summary>
        internal IIviDriverLock AcquireLock()
        {
            return this.AcquireLock(Timeout.InfiniteTimeSpan);
        }

        /// <summary>
        /// Takes the driver lock as AcquireLock does, waiting at most maxTime for it.
        /// </summary>
        internal IIviDriverLock AcquireLock(TimeSpan maxTime)
        {
            if (!Monitor.TryEnter(this.syncRoot, maxTime))
            {
                throw new TimeoutException("The driver lock was not free within " + maxTime.TotalMilliseconds + " ms.");
            }

            return new DriverLock(this.syncRoot);
        }

        internal void CheckDisposed()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(this.GetType().Name);
            }
        }

        /// <summary>
        /// Gets the value that the calling property's setter last stored in simulation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DynamicSecurityMethod]
        internal Boolean GetCacheValue(out Object value)
        {
            return this.cache.TryGetValue(CallerKey(), out value);
        }

        /// <summary>
        /// Stores the value for the calling property's getter in simulation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DynamicSecurityMethod]
        internal void UpdateCacheValue(Object value)
        {
            this.cache[CallerKey()] = value;
        }

        internal void ClearCache()
        {
            this.cache.Clear();
        }

        /// <summary>
        /// With QueryInstrStatus on and no simulation, reads the instrument's error queue and
        /// throws its error, if any.
        /// </summary>
        internal void PollInstrumentErrors()
        {
            if (this.Session.InitOptions.QueryInstrumentStatusEnabled && !this.Session.InitOptions.SimulationEnabled)
            {
                ErrorQueryResult error = this.DefaultImplementation.Inherent.ErrorQuery();
                if (error.Code != 0)
                {
                    throw ErrorService.InstrumentStatus(error.Code, error.Message);
                }
            }
        }

        /// <summary>
        /// Maps reply text to the enum member whose Command text or name it is, ignoring case.
        /// </summary>
        internal T ConvertStringToEnum<T>(String text) where T : struct
        {
            String reply = text.Trim();
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                CommandAttribute command = field.GetCustomAttribute<CommandAttribute>();
                if (String.Equals(field.Name, reply, StringComparison.OrdinalIgnoreCase) || (command != null && String.Equals(command.Command, reply, StringComparison.OrdinalIgnoreCase)))
                {
                    return (T)field.GetValue(null);
                }
            }

            throw ErrorService.UnexpectedResponse("Unexpected response for " + typeof(T).Name + ": " + text);
        }

        /// <summary>
        /// Closes the I/O session; every later call is refused.
        /// </summary>
        internal void CloseSession()
        {
            using (this.AcquireLock())
            {
                if (this.disposed)
                {
                    return;
                }

                this.disposed = true;
                this.CleanupUnmanagedResources();
                if (this.IO != null)
                {
                    this.IO.Dispose();
                }

                this.ClearCache();
            }
        }

        public void Dispose()
        {
            this.CloseSession();
        }

        public Object GetService(Type serviceType)
        {
            return serviceType != null && serviceType.IsInstanceOfType(this) ? this : null;
        }

        /// <summary>
        /// Names the accessor that called GetCacheValue or UpdateCacheValue with its declaring
        /// interface, so that same-named properties of different interfaces keep apart and a
        /// getter finds what its setter stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static String CallerKey()
        {
            MethodBase accessor = new StackFrame(2).GetMethod();
            return accessor.DeclaringType.FullName + "|" + Regex.Replace(accessor.Name, @"(^|\.)[gs]et_", "$1");
        }
    }
}
