namespace Dorletix.DLSeries
{
    using System;

    /// <summary>
    /// Mode uses SweepMode, unlike the OCP and OPP groups, which use SweepRunMode. Steps takes
    /// whole numbers only. All numeric setters throw NimbusRangeException when out of range.
    /// </summary>
    public partial interface IDLSeriesLoadingLevelASweep
    {
        /// <summary>
        /// Gets or sets sweep dwell.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        Double Dwell { get; set; }

        /// <summary>
        /// Gets or sets sweep end.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        Double End { get; set; }

        /// <summary>
        /// Gets or sets sweep mode.
        /// </summary>
        SweepMode Mode { get; set; }

        /// <summary>
        /// Gets or sets sweep start.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        Double Start { get; set; }

        /// <summary>
        /// Gets or sets sweep steps.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        Int32 Steps { get; set; }

        /// <summary>
        /// Gets or sets sweep loading type.
        /// </summary>
        SweepType Type { get; set; }
    }
}
