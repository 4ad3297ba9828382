namespace Dorletix.DLSeries
{
    using System;

    /// <summary>
    /// Loading levels A and B each hold a complete configuration. VoltageTripEnabled,
    /// VoltageTripLevel, Method and RhfFactor sit outside both levels. Setting VoltageTripLevel or
    /// RhfFactor out of range throws NimbusRangeException.
    /// </summary>
    public partial interface IDLSeriesLoading
    {
        /// <summary>
        /// Get/set the voltage trip level
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        Double VoltageTripLevel { get; set; }

        /// <summary>
        /// Gets the filter interface
        /// </summary>
        IDLSeriesLoadingFilter Filter { get; }

        /// <summary>
        /// Get/set loading method
        /// </summary>
        LoadingMethod Method { get; set; }

        /// <summary>
        /// Get/set RHF factor
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        Double RhfFactor { get; set; }

        /// <summary>
        /// Gets the battery test interface
        /// </summary>
        IDLSeriesLoadingBatteryTest BatteryTest { get; }

        /// <summary>
        /// Gets the loading operation interface
        /// </summary>
        IDLSeriesLoadingOperation Operation { get; }

        /// <summary>
        /// Gets level A interface
        /// </summary>
        IDLSeriesLoadingLevelA LevelA { get; }

        /// <summary>
        /// Gets pulse limit interface
        /// </summary>
        IDLSeriesLoadingPulseLimit PulseLimit { get; }

        /// <summary>
        /// Gets soft start interface
        /// </summary>
        IDLSeriesLoadingSoftStart SoftStart { get; }

        /// <summary>
        /// Gets level B interface
        /// </summary>
        IDLSeriesLoadingLevelB LevelB { get; }

        /// <summary>
        /// Get/set voltage trip enabled
        /// </summary>
        Boolean VoltageTripEnabled { get; set; }
    }
}
