namespace Dorletix.DLSeries
{
    using System;

    /// <summary>
    /// Only the driver can build a filled value. A default value has DataAvailable and Completed
    /// false and HighestPower 0.
    /// </summary>
    public struct OPPTestResult
    {
        internal OPPTestResult(Boolean dataAvailable, Boolean completed, Double highestPower)
        {
            DataAvailable = dataAvailable;
            Completed = completed;
            HighestPower = highestPower;
        }

        /// <summary>
        /// Gets a value indicating whether or not data is available
        /// </summary>
        public Boolean DataAvailable { get; }
        /// <summary>
        /// Gets a value indicating whether or not the test completed
        /// </summary>
        public Boolean Completed { get; }
        /// <summary>
        /// Gets the highest power in the test results
        /// </summary>
        public Double HighestPower { get; }
    }
}
