namespace Dorletix.DLSeries
{
    using System;

    public struct SynchronousPulseMeasurementResult
    {
        /// <summary>
        /// This has the same fields and argument order as RealTimeMeasurementResult. The two are
        /// separate types, so neither converts to the other.
        /// </summary>
        internal SynchronousPulseMeasurementResult(Double voltage, Double current, Double power, Double conductance, Double resistance)
        {
            Voltage = voltage;
            Current = current;
            Power = power;
            Conductance = conductance;
            Resistance = resistance;
        }

        /// <summary>
        /// Gets the measured voltage
        /// </summary>
        public Double Voltage { get; }
        /// <summary>
        /// Gets the measured current
        /// </summary>
        public Double Current { get; }
        /// <summary>
        /// Gets the measured power
        /// </summary>
        public Double Power { get; }
        /// <summary>
        /// Gets the measured conductance
        /// </summary>
        public Double Conductance { get; }
        /// <summary>
        /// Gets the measured resistance
        /// </summary>
        public Double Resistance { get; }
    }
}
