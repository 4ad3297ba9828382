/*
 * Names the status byte bits 2, 4, 16, 32 and 64, with None as zero, declared out of numeric
 * order.
 */
namespace Dorletix.DLSeries
{
  public enum StatusByteFlags
  {
    ErrorQueue = 4,
    MessageAvailable = 16,
    ServiceRequest = 64,
    None = 0,
    StandardEventStatus = 32,
    DeviceStatus = 2,
  }
}
