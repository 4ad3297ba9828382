/*
 * Declares the standard history: read-only start and end times, span and running flag, and
 * QueryData for a given count, time window and data kind. Unlike the loading history, it adds
 * StartDataCollection and StopDataCollection to control when data is collected.
 */
using System;

namespace Dorletix.DLSeries
{
  public partial interface IDLSeriesMeasurementStandardHistory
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
    void StartDataCollection();
    void StopDataCollection();
    }
  }
