namespace Dorletix.DLSeries
{
    using System;

    /// <summary>
    /// Only the driver can build a filled value. A default value has Status NotAvailable and all
    /// numbers 0.
    /// </summary>
    public struct BatteryTestResult
    {
        internal BatteryTestResult(BatteryTestResultStatus status, Double currentTripped, Double voltageTripped, Double efficiency)
        {
            Status = status;
            CurrentTripped = currentTripped;
            VoltageTripped = voltageTripped;
            Efficiency = efficiency;
        }

        /// <summary>
        /// Gets the state of the battery test
        /// </summary>
        public BatteryTestResultStatus Status { get; }
        /// <summary>
        /// Gets the current at which the test tripped
        /// </summary>
        public Double CurrentTripped { get; }
        /// <summary>
        /// Gets the voltage at which the test tripped
        /// </summary>
        public Double VoltageTripped { get; }
        /// <summary>
        /// Gets the efficiency measured by the test
        /// </summary>
        public Double Efficiency { get; }
    }
}
