// Stand-in for the Ivi.Driver interfaces: the inherent interfaces that every driver implements,
// with the members the DLSeries driver and its runtime use.
namespace Ivi.Driver
{
    using System;

    /// <summary>
    /// In this stub IIviDriver does not extend IDisposable, unlike the IVI.NET Ivi.Driver
    /// interface, which does.
    /// </summary>
    public interface IIviDriver
    {
        IIviDriverOperation DriverOperation { get; }

        IIviDriverIdentity Identity { get; }

        IIviDriverUtility Utility { get; }

        void Close();
    }

    public interface IIviComponentIdentity
    {
        string Description { get; }

        string Revision { get; }

        string Vendor { get; }
    }

    public interface IIviDriverIdentity : IIviComponentIdentity
    {
        string Identifier { get; }

        string InstrumentManufacturer { get; }

        string InstrumentModel { get; }

        string InstrumentFirmwareRevision { get; }

        int SpecificationMajorVersion { get; }

        int SpecificationMinorVersion { get; }

        string[] GetSupportedInstrumentModels();

        string[] GetGroupCapabilities();
    }

    public interface IIviDriverOperation
    {
        bool Cache { get; set; }

        string DriverSetup { get; }

        string IOResourceDescriptor { get; }

        string LogicalName { get; }

        bool QueryInstrumentStatus { get; set; }

        bool RangeCheck { get; set; }

        bool Simulate { get; set; }

        event EventHandler<WarningEventArgs> Warning;

        event EventHandler<CoercionEventArgs> Coercion;

        event EventHandler<InterchangeCheckWarningEventArgs> InterchangeCheckWarning;

        void InvalidateAllAttributes();

        void ResetInterchangeCheck();
    }

    public interface IIviDriverUtility
    {
        void Disable();

        ErrorQueryResult ErrorQuery();

        IIviDriverLock Lock();

        IIviDriverLock Lock(PrecisionTimeSpan maxTime);

        void Reset();

        void ResetWithDefaults();

        SelfTestResult SelfTest();
    }

    /// <summary>
    /// Holds a driver's lock until it is disposed.
    /// </summary>
    public interface IIviDriverLock : IDisposable
    {
    }
}
