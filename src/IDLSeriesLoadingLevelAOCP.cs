namespace Dorletix.DLSeries
{
    using System;

    /// <summary>
    /// Mode uses SweepRunMode, not the sweep group's SweepMode. Every setter can throw
    /// NimbusException if the instrument rejects the value. Every setter except Mode can also throw
    /// NimbusRangeException for an out-of-range value. This mirrors the level B OCP interface
    /// member for member.
    /// </summary>
    public partial interface IDLSeriesLoadingLevelAOCP
    {
        /// <summary>
        /// Gets or sets OCP end.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        /// <exception cref="NimbusException">failed to set value to instrument.</exception>
        Double End { get; set; }

        /// <summary>
        /// Gets or sets OCP minimum current.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        /// <exception cref="NimbusException">failed to set value to instrument.</exception>
        Double MinimumCurrent { get; set; }

        /// <summary>
        /// Gets or sets OCP mode.
        /// </summary>
        /// <exception cref="NimbusException">failed to set value to instrument.</exception>
        SweepRunMode Mode { get; set; }

        /// <summary>
        /// Gets or sets OCP period.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        /// <exception cref="NimbusException">failed to set value to instrument.</exception>
        Double Period { get; set; }

        /// <summary>
        /// Gets or sets OCP resent time.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        /// <exception cref="NimbusException">failed to set value to instrument.</exception>
        Double RecoveryTime { get; set; }

        /// <summary>
        /// Gets or sets OCP start.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        /// <exception cref="NimbusException">failed to set value to instrument.</exception>
        Double Start { get; set; }

        /// <summary>
        /// Gets or sets OCP voltage trip.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        /// <exception cref="NimbusException">failed to set value to instrument.</exception>
        Double VoltageTrip { get; set; }
    }
}
