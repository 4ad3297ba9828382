/*
 * Declares instrument status control: Clear, Preset, setting and waiting for operation complete,
 * and WaitToContinue. The standard event register, the status byte and the error queue are exposed
 * as child interfaces.
 */
using MindWorks.Nimbus;
using Ivi.Driver;
 
namespace Dorletix.DLSeries
{
	public partial interface IDLSeriesStatus
	{
		void Clear();
		void Preset();
		void SetOperationComplete();
		void WaitForOperationComplete();
		void WaitToContinue();
    IDLSeriesStatusStandardEvent    StandardEvent
    { get; }
    IDLSeriesStatusStatusByte       StatusByte
    { get; }
    IDLSeriesStatusErrorQueue       ErrorQueue
    { get; }
  }
}
