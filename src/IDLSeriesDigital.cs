namespace Dorletix.DLSeries
{
    /// <summary>
    /// The two ports have identical members but separate interface types.
    /// </summary>
    public partial interface IDLSeriesDigital
    {
        /// <summary>
        /// Gets the digital port one interface
        /// </summary>
        IDLSeriesDigitalPort1 Port1 { get; }

        /// <summary>
        /// Gets the digital port two interface
        /// </summary>
        IDLSeriesDigitalPort2 Port2 { get; }
    }
}
