namespace Dorletix.DLSeries
{
    /// <summary>
    /// Provides full remote access to a Dorletix DL215 Electronic Load instrument and direct
    /// access to the underlying measurement and control instrumentation.
    /// </summary>
    public partial interface IDLSeries
    {
        /// <summary>
        /// Gets load system interface
        /// </summary>
        IDLSeriesSystem System { get; }

        /// <summary>
        /// Gets load front panel loading interface
        /// </summary>
        IDLSeriesLoading Loading { get; }

        /// <summary>
        /// Gets load digital interface
        /// </summary>
        IDLSeriesDigital Digital { get; }

        /// <summary>
        /// Gets measurement interface
        /// </summary>
        IDLSeriesMeasurement Measurement { get; }

        /// <summary>
        /// Gets load status interface
        /// </summary>
        IDLSeriesStatus Status { get; }
    }
}
