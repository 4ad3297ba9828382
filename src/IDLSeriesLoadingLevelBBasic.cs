namespace Dorletix.DLSeries
{
    using System;

    /// <summary>
    /// Every limit is paired with its own Enabled flag, so setting a limit does not switch it on.
    /// Setting any numeric limit or HoldTime out of range throws NimbusRangeException.
    /// </summary>
    public partial interface IDLSeriesLoadingLevelBBasic
    {
        /// <summary>
        /// Gets or sets basic resistance limit.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        Double ResistanceLimit { get; set; }

        /// <summary>
        /// Gets or sets basic current.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        Double CurrentLimit { get; set; }

        /// <summary>
        /// Gets or sets basic current limit enabled.
        /// </summary>
        Boolean CurrentLimitEnabled { get; set; }

        /// <summary>
        /// Gets or sets basic time.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        Double HoldTime { get; set; }

        /// <summary>
        /// Gets or sets basic power limit.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        Double PowerLimit { get; set; }

        /// <summary>
        /// Gets or sets basic power limit enabled.
        /// </summary>
        Boolean PowerLimitEnabled { get; set; }

        /// <summary>
        /// Gets or sets basic voltage limit.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        Double VoltageLimit { get; set; }

        /// <summary>
        /// Gets or sets basic voltage limit enabled.
        /// </summary>
        Boolean VoltageLimitEnabled { get; set; }

        /// <summary>
        /// Gets or sets basic resistance limit enabled.
        /// </summary>
        Boolean ResistanceLimitEnabled { get; set; }
    }
}
