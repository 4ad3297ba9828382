namespace Dorletix.DLSeries
{
    using System;

    /// <summary>
    /// Represents a single entry in the DL215 history buffer. Corresponds to a
    /// single measurement record.
    /// </summary>
    public struct HistoryDataEntry
    {
        /// <summary>
        /// The arguments come in the order maximum, average, minimum, which differs from the
        /// property order. All three are doubles, so a swap compiles silently.
        /// </summary>
        internal HistoryDataEntry(Double maximum, Double average, Double minimum)
        {
            Maximum = maximum;
            Average = average;
            Minimum = minimum;
        }

        /// <summary>
        /// Gets Maximum
        /// </summary>
        public Double Maximum { get; }
        /// <summary>
        /// Gets Minimum
        /// </summary>
        public Double Minimum { get; }
        /// <summary>
        /// Gets Average
        /// </summary>
        public Double Average { get; }
    }
}
