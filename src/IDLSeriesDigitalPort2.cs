namespace Dorletix.DLSeries
{
    /// <summary>
    /// Level is read-only, while State can be set. Both use DigitalOutputLevel.
    /// </summary>
    public partial interface IDLSeriesDigitalPort2
    {
        /// <summary>
        /// Gets or sets the mode
        /// </summary>
        DigitalMode Mode { get; set; }

        /// <summary>
        /// Gets or sets the state
        /// </summary>
        DigitalOutputLevel State { get; set; }

        /// <summary>
        /// Gets the level
        /// </summary>
        DigitalOutputLevel Level { get; }
    }
}
