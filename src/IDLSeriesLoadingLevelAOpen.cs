namespace Dorletix.DLSeries
{
    using System;

    /// <summary>
    /// HoldTime throws NimbusRangeException when set out of range.
    /// </summary>
    public partial interface IDLSeriesLoadingLevelAOpen
    {
        /// <summary>
        /// Gets or sets timeout.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        Double HoldTime { get; set; }
    }
}
