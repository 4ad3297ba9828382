namespace MindWorks.Nimbus
{
    using System;

    /// <summary>
    /// Provides constants for I/O-related operations.
    /// </summary>
    public static class IOConstants
    {
        /// <summary>
        /// Indicates that the current timeout configured in the instrument driver should
        /// be used.
        /// </summary>
        public const Int32 CurrentTimeout = -1;

        /// <summary>
        /// Indicates that the default timeout configured in the instrument driver should
        /// be used.
        /// </summary>
        public const Int32 DefaultTimeout = 2000; //// Milliseconds
    }
}
