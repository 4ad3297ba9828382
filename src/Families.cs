/*
 * Names one instrument family and lists its single member model.
 */
namespace Dorletix.DLSeries
{
    using System;
    using MindWorks.Nimbus;

    [InstrumentFamilies]
    internal static class Families
    {
        /// <summary>
        /// nameof makes the value the text "DLSeries", so renaming the constant changes it.
        /// </summary>
        internal const String DLSeries = nameof(DLSeries);

        internal static readonly String[] DLSeriesMembers = { "DL215" };
    }
}
