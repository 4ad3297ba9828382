/*
 * Declares system-level access. It covers an I/O timeout, raw reads and writes of bytes or
 * strings, and a DirectIO formatted I/O object. It also exposes the instrument clock and the SCPI
 * version string. States can be saved and recalled by memory location. Connection terminals,
 * trigger source and voltage sense are settable.
 */
using Ivi.Visa;
using Ivi.Driver;

namespace Dorletix.DLSeries
{
	public partial interface IDLSeriesSystem
	{
    PrecisionTimeSpan       IOTimeout
    { get; set; }
    IMessageBasedFormattedIO    DirectIO
    { get; }
    byte[]                  ReadBytes();
    string                  ReadString();
    void                    WriteBytes(byte[] Buffer);
    void                    WriteString(string Data);
    System.DateTime DateTime
    { get; set; }
		string                  ScpiVersion
		{ get; }
		/// <summary>
		/// Takes no memory location, unlike SaveState and RecallState below.
		/// </summary>
		void                    SaveDefaultState();
    void                    SaveState(int memoryLocation);
    void                    RecallState(int memoryLocation);
    ConnectionTerminals Terminals
    { get; set; }
    TriggerSource TriggerSource
    { get; set; }
    VoltageSense VoltageSense
    { get; set; }
	}
}
