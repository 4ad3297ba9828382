/*
 * Declares the level B sweep parameters: start, end, step count and dwell, plus enums choosing the
 * swept quantity and the sweep type.
 */
using System;
using Ivi.Driver;

namespace Dorletix.DLSeries
{
  public partial interface IDLSeriesLoadingLevelBSweep
  {
    double Dwell
    { get; set; }
    double End
    { get; set; }
    SweepMode Mode
    { get; set; }
    double Start
    { get; set; }
    int Steps
    { get; set; }
    SweepType Type
    { get; set; }
  }
}
