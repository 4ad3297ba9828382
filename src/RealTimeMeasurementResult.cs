namespace Dorletix.DLSeries
{
    using System;

    public struct RealTimeMeasurementResult
    {
        /// <summary>
        /// The argument order is voltage, current, power, conductance, resistance. All are doubles,
        /// so a misordered call still compiles.
        /// </summary>
        internal RealTimeMeasurementResult(Double voltage, Double current, Double power, Double conductance, Double resistance)
        {
            Voltage = voltage;
            Current = current;
            Power = power;
            Conductance = conductance;
            Resistance = resistance;
        }

        /// <summary>
        /// Gets Conductance
        /// </summary>
        public Double Conductance { get; }
        /// <summary>
        /// Gets Current
        /// </summary>
        public Double Current { get; }
        /// <summary>
        /// Gets Power
        /// </summary>
        public Double Power { get; }
        /// <summary>
        /// Gets Resistance
        /// </summary>
        public Double Resistance { get; }
        /// <summary>
        /// Gets Voltage
        /// </summary>
        public Double Voltage { get; }
    }
}
