namespace Dorletix.DLSeries
{
    /// <summary>
    /// This mirrors IDLSeriesLoadingLevelB member for member, so changes here belong there too.
    /// Mode uses LoadingLevelMode, whose simulated default for level B is Basic.
    /// </summary>
    public partial interface IDLSeriesLoadingLevelA
    {
        /// <summary>
        /// Gets or sets loadinglevel.mode.
        /// </summary>
        LoadingLevelMode Mode { get; set; }

        /// <summary>
        /// Gets the arbitrary interface.
        /// </summary>
        IDLSeriesLoadingLevelAArbitrary Arbitrary { get; }

        /// <summary>
        /// Gets the basic interface.
        /// </summary>
        IDLSeriesLoadingLevelABasic Basic { get; }

        /// <summary>
        /// Gets the OCP interface.
        /// </summary>
        IDLSeriesLoadingLevelAOCP OCP { get; }

        /// <summary>
        /// Gets the OPP interface.
        /// </summary>
        IDLSeriesLoadingLevelAOPP OPP { get; }

        /// <summary>
        /// Gets the open interface.
        /// </summary>
        IDLSeriesLoadingLevelAOpen Open { get; }

        /// <summary>
        /// Gets the short interface.
        /// </summary>
        IDLSeriesLoadingLevelAShort Short { get; }

        /// <summary>
        /// Gets the sweep interface.
        /// </summary>
        IDLSeriesLoadingLevelASweep Sweep { get; }

        /// <summary>
        /// Gets the table interface.
        /// </summary>
        IDLSeriesLoadingLevelATable Table { get; }
    }
}
