namespace Dorletix.DLSeries
{
    using System;

    /// <summary>
    /// Only the driver can build a filled value. A default value has DataAvailable and Completed
    /// false and HighestCurrent 0.
    /// </summary>
    public struct OCPTestResult
    {
        internal OCPTestResult(Boolean dataAvailable, Boolean completed, Double highestCurrent)
        {
            DataAvailable = dataAvailable;
            Completed = completed;
            HighestCurrent = highestCurrent;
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
        /// Gets a value indicating the highest current measured during the test
        /// </summary>
        public Double HighestCurrent { get; }
    }
}
