using Ivi.Driver;

namespace Dorletix.DLSeries
{
  public interface IDLSeriesLoadingPulseLimit
	{
    bool Enabled
    { get; set; }
		int Count
    { get; set; }
	}
}
