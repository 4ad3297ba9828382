namespace Dorletix.DLSeries
{
    using System;

    /// <summary>
    /// This mirrors the level A arbitrary interface, with only ArbitraryEntry overloads. Both
    /// append methods throw NimbusException when the instrument reports an error.
    /// </summary>
    public partial interface IDLSeriesLoadingLevelBArbitrary
    {
        /// <summary>
        /// Gets arbitrary loading entrycount.
        /// </summary>
        Int32 EntryCount { get; }

        /// <summary>
        /// Appends a point to the arbitrary loading list.
        /// </summary>
        /// <param name="entry">entry</param>
        /// <exception cref="NimbusException">An error has been reported by the instrument.</exception>
        void AppendEntry(ArbitraryEntry entry);

        /// <summary>
        /// Appends a first point to the arbitrary loading list.
        /// </summary>
        /// <param name="entry">entry</param>
        /// <exception cref="NimbusException">An error has been reported by the instrument.</exception>
        void AppendFirstEntry(ArbitraryEntry entry);

        /// <summary>
        /// Queries the arbitrary loading points.
        /// </summary>
        ArbitraryEntry[] QueryEntries();
    }
}
