/*
 * Declares an on/off switch and a count for the pulse limit.
 */
using Ivi.Driver;

namespace Dorletix.DLSeries
{
  public partial interface IDLSeriesLoadingPulseLimit
	{
    bool Enabled
    { get; set; }
		int Count
    { get; set; }
	}
}
