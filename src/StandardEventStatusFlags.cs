/*
 * Names the standard event status bits; each value other than None is a single bit, declared out
 * of numeric order.
 */
namespace Dorletix.DLSeries
{
  public enum StandardEventStatusFlags
  {
    None = 0,
    OperationComplete = 1,
    CommandError = 32,
    DeviceError = 8,
    ExecutionError = 16,
    QueryError = 4,
  }
}
