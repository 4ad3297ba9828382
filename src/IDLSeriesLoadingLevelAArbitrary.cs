namespace Dorletix.DLSeries
{
    using System;

    /// <summary>
    /// This offers only ArbitraryEntry overloads, unlike the table interface, which also takes
    /// voltage and current separately. Both append methods throw NimbusException when the
    /// instrument reports an error.
    /// </summary>
    public partial interface IDLSeriesLoadingLevelAArbitrary
    {
        /// <summary>
        /// Gets arbitrary loading entrycount.
        /// </summary>
        Int32 EntryCount { get; }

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

        /// <summary>
        /// Appends a point to the arbitrary loading list.
        /// </summary>
        /// <param name="entry">entry</param>
        /// <exception cref="NimbusException">An error has been reported by the instrument.</exception>
        void AppendEntry(ArbitraryEntry entry);
    }
}
