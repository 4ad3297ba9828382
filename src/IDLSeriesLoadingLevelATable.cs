namespace Dorletix.DLSeries
{
    using System;

    /// <summary>
    /// In the level B counterpart, VoltageLimit is sent as VMIN and PowerLevel as PMAX. The
    /// TableEntry overloads forward to the voltage/current overloads. Simulated appends are not
    /// kept, so QueryEntries then returns an empty array.
    /// </summary>
    public partial interface IDLSeriesLoadingLevelATable
    {
        /// <summary>
        /// Gets or sets timeout.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        Double HoldTime { get; set; }

        /// <summary>
        /// Gets number of entries in table loading mode.
        /// </summary>
        Int32 EntryCount { get; }

        /// <summary>
        /// Gets or sets power level.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        Double PowerLevel { get; set; }

        /// <summary>
        /// Gets or sets loading level A table VMIN.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        Double VoltageLimit { get; set; }

        /// <summary>
        /// Appends a point to the table loading list.
        /// </summary>
        /// <param name="voltage">voltage</param>
        /// <param name="current">current</param>
        /// <exception cref="NimbusException">An error has been reported by the instrument.</exception>
        void AppendEntry(Double voltage, Double current);

        /// <summary>
        /// Appends a first point to the table loading list.
        /// </summary>
        /// <param name="voltage">voltage</param>
        /// <param name="current">current</param>
        /// <exception cref="NimbusException">An error has been reported by the instrument.</exception>
        void AppendFirstEntry(Double voltage, Double current);

        /// <summary>
        /// Appends a point to the table loading list.
        /// </summary>
        /// <param name="entry">entry</param>
        /// <exception cref="NimbusException">An error has been reported by the instrument.</exception>
        void AppendEntry(TableEntry entry);

        /// <summary>
        /// Appends a first point to the table loading list.
        /// </summary>
        /// <param name="entry">entry</param>
        /// <exception cref="NimbusException">An error has been reported by the instrument.</exception>
        void AppendFirstEntry(TableEntry entry);

        /// <summary>
        /// Queries the table loading points.
        /// </summary>
        TableEntry[] QueryEntries();
    }
}
