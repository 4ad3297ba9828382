/*
 * Declares the level B table setting: hold time, power level and voltage limit, plus a list of
 * voltage and current entries that is built by appending and read back through QueryEntries and
 * EntryCount.
 */
using Ivi.Driver;

namespace Dorletix.DLSeries
{
  public partial interface IDLSeriesLoadingLevelBTable
  {
    double HoldTime
    { get; set; }
    int EntryCount
    { get; }
    double PowerLevel
    { get; set; }
    double VoltageLimit
    { get; set; }
    void AppendEntry(TableEntry entry);
    /// <summary>
    /// Takes voltage and current as separate values instead of a TableEntry; AppendFirstEntry
    /// offers the same two forms.
    /// </summary>
    void AppendEntry(double voltage, double current );
    void AppendFirstEntry(TableEntry entry);
    void AppendFirstEntry(double voltage, double current );
    TableEntry[] QueryEntries();
  }
}
