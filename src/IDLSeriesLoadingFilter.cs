namespace Dorletix.DLSeries
{
    using System;

    /// <summary>
    /// Rising and falling filters are independent. Each current value and each time value has its
    /// own Enabled flag, so setting a value does not switch it on. Setting any of the four values
    /// out of range throws NimbusRangeException.
    /// </summary>
    public partial interface IDLSeriesLoadingFilter
    {
        /// <summary>
        /// Gets or sets filalling current filter.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        Double FallingCurrentFilter { get; set; }

        /// <summary>
        /// Gets or sets fallingcurrentfilterenabled.
        /// </summary>
        Boolean FallingCurrentFilterEnabled { get; set; }

        /// <summary>
        /// Gets or sets fallingcurrenttimefilter.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        Double FallingCurrentTimeFilter { get; set; }

        /// <summary>
        /// Gets or sets fallingcurrenttimefilterenabled.
        /// </summary>
        Boolean FallingCurrentTimeFilterEnabled { get; set; }

        /// <summary>
        /// Gets or sets filrisingcurrentfilter.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        Double RisingCurrentFilter { get; set; }

        /// <summary>
        /// Gets or sets risingcurrentfilterenabled.
        /// </summary>
        Boolean RisingCurrentFilterEnabled { get; set; }

        /// <summary>
        /// Gets or sets risingcurrenttimefilter.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        Double RisingCurrentTimeFilter { get; set; }

        /// <summary>
        /// Gets or sets risingcurrenttimefilterenabled.
        /// </summary>
        Boolean RisingCurrentTimeFilterEnabled { get; set; }
    }
}
