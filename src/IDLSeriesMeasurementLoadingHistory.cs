/*
 * Declares read-only access to the loading history: its start and end times, its span and whether
 * it is running. QueryData returns entries for a given count, time window and data kind.
 */
using System;

namespace Dorletix.DLSeries
{
  public partial interface IDLSeriesMeasurementLoadingHistory
  {
    DateTime End
    { get; }
    DateTime Start
    { get; }
    double Span
    { get; }
    bool IsRunning
    { get; }
    HistoryDataEntry[] QueryData(int numberOfEntries, double startTime, double endTime, HistoryDataKind dataKind);
    }
  }
