namespace Dorletix.DLSeries
{
    using System;

    /// <summary>
    /// This has the same shape as the OCP interface, with MinimumPower in place of MinimumCurrent.
    /// Mode uses SweepRunMode. Every setter can throw NimbusException if the instrument rejects the
    /// value, and all but Mode can throw NimbusRangeException.
    /// </summary>
    public partial interface IDLSeriesLoadingLevelAOPP
    {
        /// <summary>
        /// Gets or sets OPP end.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        /// <exception cref="NimbusException">failed to set value to instrument.</exception>
        Double End { get; set; }

        /// <summary>
        /// Gets or sets OPP minimum power.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        /// <exception cref="NimbusException">failed to set value to instrument.</exception>
        Double MinimumPower { get; set; }

        /// <summary>
        /// Gets or sets OPP mode.
        /// </summary>
        /// <exception cref="NimbusException">failed to set value to instrument.</exception>
        SweepRunMode Mode { get; set; }

        /// <summary>
        /// Gets or sets OPP period.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        /// <exception cref="NimbusException">failed to set value to instrument.</exception>
        Double Period { get; set; }

        /// <summary>
        /// Gets or sets OPP resent time.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        /// <exception cref="NimbusException">failed to set value to instrument.</exception>
        Double RecoveryTime { get; set; }

        /// <summary>
        /// Gets or sets OPP start.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        /// <exception cref="NimbusException">failed to set value to instrument.</exception>
        Double Start { get; set; }

        /// <summary>
        /// Gets or sets OPP voltage trip.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        /// <exception cref="NimbusException">failed to set value to instrument.</exception>
        Double VoltageTrip { get; set; }
    }
}
