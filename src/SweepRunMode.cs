/*
 * Selects a single or a continuous run, as used by the OPP mode and by scope Start.
 */
using System;
using MindWorks.Nimbus;

namespace Dorletix.DLSeries
{
  public enum SweepRunMode
  {
    [Command("SINGle")]
    Single = 0,
    [Command("CONTinuous")]
    Continuous = 1,
  }
}
