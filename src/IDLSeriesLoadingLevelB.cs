namespace Dorletix.DLSeries
{
    /// <summary>
    /// In the driver, every group here returns the driver object itself. Mode's simulated default
    /// is Basic.
    /// </summary>
    public partial interface IDLSeriesLoadingLevelB
    {
        /// <summary>
        /// Gets or sets loadinglevel.mode.
        /// </summary>
        LoadingLevelMode Mode { get; set; }

        /// <summary>
        /// Gets the arbitrary interface.
        /// </summary>
        IDLSeriesLoadingLevelBArbitrary Arbitrary { get; }

        /// <summary>
        /// Gets the basic interface.
        /// </summary>
        IDLSeriesLoadingLevelBBasic Basic { get; }

        /// <summary>
        /// Gets the OCP interface.
        /// </summary>
        IDLSeriesLoadingLevelBOCP OCP { get; }

        /// <summary>
        /// Gets the OPP interface.
        /// </summary>
        IDLSeriesLoadingLevelBOPP OPP { get; }

        /// <summary>
        /// Gets the open interface.
        /// </summary>
        IDLSeriesLoadingLevelBOpen Open { get; }

        /// <summary>
        /// Gets the short interface.
        /// </summary>
        IDLSeriesLoadingLevelBShort Short { get; }

        /// <summary>
        /// Gets the sweep interface.
        /// </summary>
        IDLSeriesLoadingLevelBSweep Sweep { get; }

        /// <summary>
        /// Gets the table interface.
        /// </summary>
        IDLSeriesLoadingLevelBTable Table { get; }
    }
}
