/*
 * An immutable voltage and current pair; its constructor is internal, so only this assembly
 * creates values.
 */
namespace Dorletix.DLSeries
{
    using System;

    public struct VoltageCurrentResult
    {
        /// <summary>
        /// Properties are get-only, so values are fixed once this constructor has run.
        /// </summary>
        internal VoltageCurrentResult(Double voltage, Double current)
        {
            Voltage = voltage;
            Current = current;
        }

        /// <summary>
        /// Gets Current
        /// </summary>
        public Double Current { get; }
        /// <summary>
        /// Gets Voltage
        /// </summary>
        public Double Voltage { get; }
    }
}
