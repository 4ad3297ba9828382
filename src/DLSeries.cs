using System;
using System.Text.RegularExpressions;
using System.Threading;
using Ivi.Driver;
using Ivi.Visa;
using MindWorks.Nimbus;

using InteropLib = Ivi.ConfigServer.Interop;

namespace Dorletix.DLSeries
{
   //==============================================================================
   // DLSeries.cs 
   //==============================================================================
   public sealed partial class DLSeries :
      Driver,
      IDLSeries,
      IDLSeriesDigital,
      IDLSeriesDigitalPort1,
      IDLSeriesDigitalPort2,
      IDLSeriesLoading,
      IDLSeriesLoadingBatteryTest,
      IDLSeriesLoadingFilter,
      IDLSeriesLoadingLevelA,
      IDLSeriesLoadingLevelB,
      IDLSeriesLoadingLevelBArbitrary,
      IDLSeriesLoadingLevelBBasic,
      IDLSeriesLoadingLevelBOCP,
      IDLSeriesLoadingLevelBOpen,
      IDLSeriesLoadingLevelBOPP,
      IDLSeriesLoadingLevelBShort,
      IDLSeriesLoadingLevelBSweep,
      IDLSeriesLoadingLevelBTable,
      IDLSeriesLoadingLevelAArbitrary,
      IDLSeriesLoadingLevelABasic,
      IDLSeriesLoadingLevelAOCP,
      IDLSeriesLoadingLevelAOpen,
      IDLSeriesLoadingLevelAOPP,
      IDLSeriesLoadingLevelAShort,
      IDLSeriesLoadingLevelASweep,
      IDLSeriesLoadingLevelATable,
      IDLSeriesLoadingOperation,
      IDLSeriesLoadingPulseLimit,
      IDLSeriesLoadingSoftStart,
      IDLSeriesMeasurement,
      IDLSeriesMeasurementLoadingHistory,
      IDLSeriesMeasurementRealTime,
      IDLSeriesMeasurementStandardHistory,
      IDLSeriesStatus,
      IDLSeriesStatusErrorQueue,
      IDLSeriesStatusStandardEvent,
      IDLSeriesStatusStatusByte,
      IDLSeriesMeasurementScope,
      IDLSeriesMeasurementScopeTrigger,
      IIviDriver,
      IServiceProvider,
      IDisposable,
      IIviDriverOperation,
      IIviDriverIdentity,
      IIviComponentIdentity,
      IIviDriverUtility,
      IDLSeriesSystem
   {
      //===========================================================================
      // Constructors
      //===========================================================================
      
      public DLSeries(string resourceName, bool idQuery, bool reset)
         : this(resourceName, idQuery, reset, string.Empty)
      {
      }
      
      /// <summary>
      /// This constructor opens the session without a multi-process lock and with an empty access
      /// key. The three timeout arguments are the same values the lock overload passes.
      /// </summary>
      public DLSeries(string resourceName, bool idQuery, bool reset, string options)
      {
         // initialize the driver without a lock
         this.Initialize(resourceName, idQuery, reset, options, LockType.None, string.Empty, IOConstants.DefaultTimeout, IOConstants.DefaultTimeout, 5000);
      }
      
      /// <summary>
      /// Same as the options constructor, except that the caller chooses the lock type and access
      /// key.
      /// </summary>
      public DLSeries(string resourceName, bool idQuery, bool reset, LockType lockType, string accessKey, string options)
      {
         // initialize the driver with the requested lock
         this.Initialize(resourceName, idQuery, reset, options, lockType, accessKey, IOConstants.DefaultTimeout, IOConstants.DefaultTimeout, 5000);
      }
      
      //===========================================================================
      // Driver Overrides
      //===========================================================================
      
      protected override void CleanupUnmanagedResources()
      {
      }
      
      /// <summary>
      /// The base class must run first so that this.IO holds the opened session before it is cast
      /// to a concrete VISA session type.
      /// </summary>
      protected override void InitializeIO()
      {
         base.InitializeIO();
         
         // socket connections terminate reads on a line feed
         ITcpipSocketSession socketSession = this.IO as ITcpipSocketSession;
         if (socketSession != null)
         {
            // Line feed (ASCII 10) ends each read on a socket, because a raw socket has no message
            // boundary of its own. Without it, Scanf calls would wait for the I/O timeout.
            socketSession.TerminationCharacter = 10;
            socketSession.TerminationCharacterEnabled = true;
            // A session is either a socket or a serial port, so returning here skips the serial
            // setup. Session types other than these two keep the base settings.
            return;
         }
         
         // serial connections run at a fixed baud rate
         ISerialSession serialSession = this.IO as ISerialSession;
         if (serialSession != null)
         {
            // The serial rate is fixed and not taken from the options string, so the instrument
            // must be set to match it.
            serialSession.BaudRate = 115200;
         }
      }
      
      /// <summary>
      /// The model reported by the instrument must be "DL" and exactly three digits. The match is
      /// case-sensitive, and leading and trailing whitespace is allowed. IgnorePatternWhitespace
      /// makes the literal spaces in the pattern ignored, so " DL300 " passes while "DL30",
      /// "DL3000" and "dl300" fail.
      /// </summary>
      internal override void CheckInstrumentSupported()
      {
         // the model must be "DL" followed by three digits
         if (!Regex.IsMatch(this.Session.InstrumentModel, @"^ \s* DL \d{3} \s* $", RegexOptions.IgnorePatternWhitespace))
         {
            // An unsupported model ends initialization with the IVI ID-query error.
            throw ErrorService.IdQuery();
         }
      }
      
      //===========================================================================
      // Properties [IIviDriver]
      //===========================================================================
      
      [DriverProperty(SuppressPollInstrumentErrors = true)]
      public IIviDriverOperation DriverOperation
      {
         [NimbusCompilerModified]
         get
         {
            // Each wrapped member takes the driver lock first and then checks for disposal, so a
            // call that races with Dispose fails inside the lock rather than touching a closed
            // session.
            IIviDriverOperation result;
            
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               result = this.DefaultImplementation.Inherent.DriverOperation;
            }
            
            // return the result
            return result;
         }
      }
      
      [DriverProperty(SuppressPollInstrumentErrors = true)]
      public IIviDriverIdentity Identity
      {
         [NimbusCompilerModified]
         get
         {
            IIviDriverIdentity result;
            
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               result = this.DefaultImplementation.Inherent.Identity;
            }
            
            // return the result
            return result;
         }
      }
      
      [DriverProperty(SuppressPollInstrumentErrors = true)]
      public IIviDriverUtility Utility
      {
         [NimbusCompilerModified]
         get
         {
            IIviDriverUtility result;
            
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               result = this.DefaultImplementation.Inherent.Utility;
            }
            
            // return the result
            return result;
         }
      }
      
      //===========================================================================
      // Methods [IIviDriver]
      //===========================================================================
      
      [DriverMethod(SuppressPollInstrumentErrors = true)]
      [NimbusCompilerModified]
      public void Close()
      {
         // lock the driver instance
         using (this.AcquireLock())
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
            
            // Close is forwarded under the lock, so it cannot run while another thread is in the
            // middle of an I/O call on this instance.
            this.DefaultImplementation.Inherent.Close();
         }
      }
      
      //===========================================================================
      // Properties [IIviDriverIdentity]
      //===========================================================================
      
      [DriverProperty(Lock = false, SuppressPollInstrumentErrors = true)]
      string IIviDriverIdentity.InstrumentManufacturer
      {
         // No lock is taken for identity strings, only the disposed check, so they can be read
         // while another thread holds the driver lock.
         [NimbusCompilerModified]
         get
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
            
            return this.DefaultImplementation.Inherent.InstrumentManufacturer;
         }
      }
      
      /// <summary>
      /// The model is read without the driver lock.
      /// </summary>
      [DriverProperty(Lock = false, SuppressPollInstrumentErrors = true)]
      string IIviDriverIdentity.InstrumentModel
      {
         [NimbusCompilerModified]
         get
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
            
            return this.DefaultImplementation.Inherent.InstrumentModel;
         }
      }
      
      /// <summary>
      /// The firmware revision is read without the driver lock.
      /// </summary>
      [DriverProperty(Lock = false, SuppressPollInstrumentErrors = true)]
      string IIviDriverIdentity.InstrumentFirmwareRevision
      {
         [NimbusCompilerModified]
         get
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
            
            return this.DefaultImplementation.Inherent.InstrumentFirmwareRevision;
         }
      }
      
      /// <summary>
      /// The identifier is read without the driver lock.
      /// </summary>
      [DriverProperty(Lock = false, SuppressPollInstrumentErrors = true)]
      string IIviDriverIdentity.Identifier
      {
         [NimbusCompilerModified]
         get
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
            
            return this.DefaultImplementation.Inherent.Identifier;
         }
      }
      
      /// <summary>
      /// The specification version is read without the driver lock.
      /// </summary>
      [DriverProperty(Lock = false, SuppressPollInstrumentErrors = true)]
      int IIviDriverIdentity.SpecificationMajorVersion
      {
         [NimbusCompilerModified]
         get
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
            
            return this.DefaultImplementation.Inherent.SpecificationMajorVersion;
         }
      }
      
      [DriverProperty(Lock = false, SuppressPollInstrumentErrors = true)]
      int IIviDriverIdentity.SpecificationMinorVersion
      {
         [NimbusCompilerModified]
         get
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
            
            return this.DefaultImplementation.Inherent.SpecificationMinorVersion;
         }
      }
      
      //===========================================================================
      // Methods [IIviDriverIdentity]
      //===========================================================================
      
      [DriverMethod(SuppressPollInstrumentErrors = true)]
      [NimbusCompilerModified]
      string[] IIviDriverIdentity.GetSupportedInstrumentModels()
      {
         // The result is captured inside the lock and returned after the lock is released.
         string[] result;
         
         // lock the driver instance
         using (this.AcquireLock())
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
            
            result = this.DefaultImplementation.Inherent.GetSupportedInstrumentModels();
         }
         
         // return the result
         return result;
      }
      
      [DriverMethod(SuppressPollInstrumentErrors = true)]
      [NimbusCompilerModified]
      string[] IIviDriverIdentity.GetGroupCapabilities()
      {
         string[] result;
         
         // lock the driver instance
         using (this.AcquireLock())
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
            
            result = this.DefaultImplementation.Inherent.GetGroupCapabilities();
         }
         
         // return the result
         return result;
      }
      
      //===========================================================================
      // Events [IIviDriverOperation]
      //===========================================================================
      
      [DriverEvent(SuppressPollInstrumentErrors = true)]
      event EventHandler<WarningEventArgs> IIviDriverOperation.Warning
      {
         // Handlers added through the interface are stored on the class's own Warning event, under
         // the driver lock.
         [NimbusCompilerModified]
         add
         {
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               this.Warning += value;
            }
         }
         
         [NimbusCompilerModified]
         remove
         {
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               this.Warning -= value;
            }
         }
      }
      
      [DriverEvent(SuppressPollInstrumentErrors = true)]
      event EventHandler<CoercionEventArgs> IIviDriverOperation.Coercion
      {
         // Handlers for Coercion are stored on the class's own Coercion event, under the driver
         // lock.
         [NimbusCompilerModified]
         add
         {
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               this.Coercion += value;
            }
         }
         
         [NimbusCompilerModified]
         remove
         {
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               this.Coercion -= value;
            }
         }
      }
      
      [DriverEvent(SuppressPollInstrumentErrors = true)]
      event EventHandler<InterchangeCheckWarningEventArgs> IIviDriverOperation.InterchangeCheckWarning
      {
         // Handlers for InterchangeCheckWarning are stored on the class's own
         // InterchangeCheckWarning event, under the driver lock.
         [NimbusCompilerModified]
         add
         {
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               this.InterchangeCheckWarning += value;
            }
         }
         
         [NimbusCompilerModified]
         remove
         {
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               this.InterchangeCheckWarning -= value;
            }
         }
      }
      
      //===========================================================================
      // Properties [IIviDriverOperation]
      //===========================================================================
      
      [DriverProperty(SuppressPollInstrumentErrors = true)]
      string IIviDriverOperation.LogicalName
      {
         [NimbusCompilerModified]
         get
         {
            string result;
            
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               result = this.DefaultImplementation.Inherent.LogicalName;
            }
            
            // return the result
            return result;
         }
      }
      
      [DriverProperty(SuppressPollInstrumentErrors = true)]
      string IIviDriverOperation.IOResourceDescriptor
      {
         [NimbusCompilerModified]
         get
         {
            string result;
            
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               result = this.DefaultImplementation.Inherent.IOResourceDescriptor;
            }
            
            // return the result
            return result;
         }
      }
      
      [DriverProperty(SuppressPollInstrumentErrors = true)]
      bool IIviDriverOperation.Cache
      {
         [NimbusCompilerModified]
         get
         {
            bool result;
            
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               result = this.DefaultImplementation.Inherent.Cache;
            }
            
            // return the result
            return result;
         }
         
         [NimbusCompilerModified]
         set
         {
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               // Turning Cache on or off is forwarded under the lock, so it does not change while
               // another call is reading cached values.
               this.DefaultImplementation.Inherent.Cache = value;
            }
         }
      }
      
      [DriverProperty(SuppressPollInstrumentErrors = true)]
      bool IIviDriverOperation.QueryInstrumentStatus
      {
         [NimbusCompilerModified]
         get
         {
            bool result;
            
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               result = this.DefaultImplementation.Inherent.QueryInstrumentStatus;
            }
            
            // return the result
            return result;
         }
         
         [NimbusCompilerModified]
         set
         {
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               this.DefaultImplementation.Inherent.QueryInstrumentStatus = value;
            }
         }
      }
      
      [DriverProperty(SuppressPollInstrumentErrors = true)]
      bool IIviDriverOperation.RangeCheck
      {
         [NimbusCompilerModified]
         get
         {
            bool result;
            
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               result = this.DefaultImplementation.Inherent.RangeCheck;
            }
            
            // return the result
            return result;
         }
         
         [NimbusCompilerModified]
         set
         {
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               this.DefaultImplementation.Inherent.RangeCheck = value;
            }
         }
      }
      
      [DriverProperty(SuppressPollInstrumentErrors = true)]
      bool IIviDriverOperation.Simulate
      {
         [NimbusCompilerModified]
         get
         {
            bool result;
            
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               result = this.DefaultImplementation.Inherent.Simulate;
            }
            
            // return the result
            return result;
         }
         
         [NimbusCompilerModified]
         set
         {
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               // The simulation flag is changed under the lock. Members that test
               // SimulationEnabled read it from the session's init options.
               this.DefaultImplementation.Inherent.Simulate = value;
            }
         }
      }
      
      [DriverProperty(SuppressPollInstrumentErrors = true)]
      string IIviDriverOperation.DriverSetup
      {
         [NimbusCompilerModified]
         get
         {
            string result;
            
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               result = this.DefaultImplementation.Inherent.DriverSetup;
            }
            
            // return the result
            return result;
         }
      }
      
      //===========================================================================
      // Methods [IIviDriverOperation]
      //===========================================================================
      
      [DriverMethod(SuppressPollInstrumentErrors = true)]
      [NimbusCompilerModified]
      void IIviDriverOperation.ResetInterchangeCheck()
      {
         // lock the driver instance
         using (this.AcquireLock())
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
            
            this.DefaultImplementation.Inherent.ResetInterchangeCheck();
         }
      }
      
      [DriverMethod(SuppressPollInstrumentErrors = true)]
      [NimbusCompilerModified]
      void IIviDriverOperation.InvalidateAllAttributes()
      {
         // lock the driver instance
         using (this.AcquireLock())
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
            
            this.DefaultImplementation.Inherent.InvalidateAllAttributes();
         }
      }
      
      //===========================================================================
      // Methods [IIviDriverUtility]
      //===========================================================================
      
      [DriverMethod(SuppressPollInstrumentErrors = true)]
      [NimbusCompilerModified]
      ErrorQueryResult IIviDriverUtility.ErrorQuery()
      {
         ErrorQueryResult result;
         
         // lock the driver instance
         using (this.AcquireLock())
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
            
            result = this.DefaultImplementation.Inherent.ErrorQuery();
         }
         
         // return the result
         return result;
      }
      
      /// <summary>
      /// The disposed check still runs first, so a disposed instance reports that error rather than
      /// NotSupportedException. On a live instance this method always throws.
      /// </summary>
      [DriverMethod(SuppressPollInstrumentErrors = true)]
      [NimbusCompilerModified]
      SelfTestResult IIviDriverUtility.SelfTest()
      {
         // lock the driver instance
         using (this.AcquireLock())
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
            
            // the instrument has no self test
            throw new NotSupportedException("Self test is not supported.");
         }
      }
      
      [DriverMethod(SuppressPollInstrumentErrors = true)]
      [NimbusCompilerModified]
      void IIviDriverUtility.Disable()
      {
         // lock the driver instance
         using (this.AcquireLock())
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
            
            // Disable is forwarded under the lock, so it cannot interleave with another thread's
            // commands.
            this.DefaultImplementation.Inherent.Disable();
         }
      }
      
      [DriverMethod(SuppressPollInstrumentErrors = true)]
      [NimbusCompilerModified]
      void IIviDriverUtility.ResetWithDefaults()
      {
         // lock the driver instance
         using (this.AcquireLock())
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
            
            this.DefaultImplementation.Inherent.ResetWithDefaults();
         }
      }
      
      [DriverMethod(SuppressPollInstrumentErrors = true)]
      [NimbusCompilerModified]
      void IIviDriverUtility.Reset()
      {
         // lock the driver instance
         using (this.AcquireLock())
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
            
            // Reset is forwarded under the lock, so it cannot interleave with another thread's
            // commands.
            this.DefaultImplementation.Inherent.Reset();
         }
      }
      
      /// <summary>
      /// No driver lock is taken around the lock request itself, only the disposed check. The
      /// returned lock object belongs to the caller to release.
      /// </summary>
      [DriverMethod(Lock = false, SuppressPollInstrumentErrors = true)]
      [NimbusCompilerModified]
      IIviDriverLock IIviDriverUtility.Lock()
      {
         // check to ensure the driver instance is still valid
         this.CheckDisposed();
         
         return this.DefaultImplementation.Inherent.Lock();
      }
      
      /// <summary>
      /// Same as Lock(), but the wait for the lock is bounded by maxTime.
      /// </summary>
      [DriverMethod(Lock = false, SuppressPollInstrumentErrors = true)]
      [NimbusCompilerModified]
      IIviDriverLock IIviDriverUtility.Lock(PrecisionTimeSpan maxTime)
      {
         // check to ensure the driver instance is still valid
         this.CheckDisposed();
         
         return this.DefaultImplementation.Inherent.Lock(maxTime);
      }
      
      //===========================================================================
      // Properties [IIviComponentIdentity]
      //===========================================================================
      
      [DriverProperty(Lock = false, SuppressPollInstrumentErrors = true)]
      string IIviComponentIdentity.Description
      {
         [NimbusCompilerModified]
         get
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
            
            return this.DefaultImplementation.Inherent.Description;
         }
      }
      
      [DriverProperty(Lock = false, SuppressPollInstrumentErrors = true)]
      string IIviComponentIdentity.Revision
      {
         [NimbusCompilerModified]
         get
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
            
            return this.DefaultImplementation.Inherent.Revision;
         }
      }
      
      [DriverProperty(Lock = false, SuppressPollInstrumentErrors = true)]
      string IIviComponentIdentity.Vendor
      {
         [NimbusCompilerModified]
         get
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
            
            return this.DefaultImplementation.Inherent.Vendor;
         }
      }
      
      //===========================================================================
      // Properties [IDLSeries]
      //===========================================================================
      
      [DriverProperty(SuppressPollInstrumentErrors = true)]
      public IDLSeriesSystem System
      {
         [NimbusCompilerModified]
         get
         {
            IDLSeriesSystem result;
            
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               // The sub-interfaces are all implemented by this one object, so every accessor
               // returns the same instance, typed as the interface.
               result = this;
            }
            
            // return the result
            return result;
         }
      }
      
      [DriverProperty(SuppressPollInstrumentErrors = true)]
      public IDLSeriesLoading Loading
      {
         [NimbusCompilerModified]
         get
         {
            IDLSeriesLoading result;
            
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               // Returns this same instance, typed as the loading interface.
               result = this;
            }
            
            // return the result
            return result;
         }
      }
      
      [DriverProperty(SuppressPollInstrumentErrors = true)]
      public IDLSeriesDigital Digital
      {
         [NimbusCompilerModified]
         get
         {
            IDLSeriesDigital result;
            
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               // Returns this same instance, typed as the digital interface.
               result = this;
            }
            
            // return the result
            return result;
         }
      }
      
      [DriverProperty(SuppressPollInstrumentErrors = true)]
      public IDLSeriesMeasurement Measurement
      {
         [NimbusCompilerModified]
         get
         {
            IDLSeriesMeasurement result;
            
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               // Returns this same instance, typed as the measurement interface.
               result = this;
            }
            
            // return the result
            return result;
         }
      }
      
      [DriverProperty(SuppressPollInstrumentErrors = true)]
      public IDLSeriesStatus Status
      {
         [NimbusCompilerModified]
         get
         {
            IDLSeriesStatus result;
            
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               // Returns this same instance, typed as the status interface.
               result = this;
            }
            
            // return the result
            return result;
         }
      }
      
      //===========================================================================
      // Properties [IDLSeriesSystem] (Rare, Advanced)
      //===========================================================================
      
      // PrecisionTimeSpan IOTimeout
      [DriverProperty(SuppressPollInstrumentErrors = true)]
      PrecisionTimeSpan IDLSeriesSystem.IOTimeout
      {
         // The timeout lives on the VISA session, which does not exist in simulation, so both
         // accessors throw there instead of returning a made-up value.
         [NimbusCompilerModified]
         get
         {
            PrecisionTimeSpan result;
            
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               // check to ensure the method is supported in simulation mode
               if (this.Session.InitOptions.SimulationEnabled)
               {
                  // the method is not supported in simulation mode, so throw an exception
                  throw ErrorService.OperationNotAvailableInSimulationMode("IOTimeout");
               }
               
               // get the I/O time-out
               result = PrecisionTimeSpan.FromMilliseconds(this.IO.TimeoutMilliseconds);
            }
            
            // return the result
            return result;
         }
         
         // Fractional milliseconds are truncated by the int cast. For example, 1.9 ms becomes a
         // timeout of 1 ms.
         [NimbusCompilerModified]
         set
         {
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
                  
               // check to ensure the method is supported in simulation mode
               if (this.Session.InitOptions.SimulationEnabled)
               {
                  // the method is not supported in simulation mode, so throw an exception
                  throw ErrorService.OperationNotAvailableInSimulationMode("IOTimeout");
               }
               
               // update the I/O time-out
               this.IO.TimeoutMilliseconds = (int) value.TotalMilliseconds;
            }
         }
      }
      
      // IMessageBasedFormattedIO DirectIO
      [DriverProperty(SuppressPollInstrumentErrors = true)]
      IMessageBasedFormattedIO IDLSeriesSystem.DirectIO
      {
         // This is the same formatted I/O object the driver uses for its own commands. Anything
         // left unread on it is seen by the next driver query.
         [NimbusCompilerModified]
         get
         {
            IMessageBasedFormattedIO result;
            
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               // check to ensure the method is supported in simulation mode
               if (this.Session.InitOptions.SimulationEnabled)
               {
                  // the method is not supported in simulation mode, so throw an exception
                  throw ErrorService.OperationNotAvailableInSimulationMode("DirectIO");
               }
               
               // get the I/O interface
               result = this.IO.FormattedIO;
            }
            
            // return the result
            return result;
         }
      }
      
      //===========================================================================
      // Methods [IDLSeriesSystem] (Rare, Advanced)
      //===========================================================================
      
      // byte[] ReadBytes()
      [DriverMethod(SuppressPollInstrumentErrors = true)]
      [NimbusCompilerModified]
      byte[] IDLSeriesSystem.ReadBytes()
      {
         // Raw reads bypass error polling and all driver formatting, and they are refused in
         // simulation because there is no session to read.
         byte[] result;
         
         // lock the driver instance
         using (this.AcquireLock())
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
            
            // check to ensure the method is supported in simulation mode
            if (this.Session.InitOptions.SimulationEnabled)
            {
               // the method is not supported in simulation mode, so throw an exception
               throw ErrorService.OperationNotAvailableInSimulationMode("ReadBytes");
            }
            
            // perform a direct I/O read
            result = this.IO.RawIO.Read();
         }
         
         // return the result
         return result;
      }
      
      // string ReadString()
      [DriverMethod(SuppressPollInstrumentErrors = true)]
      [NimbusCompilerModified]
      string IDLSeriesSystem.ReadString()
      {
         // The string read uses the raw session as well, so any termination handling is the one
         // set in InitializeIO.
         string result;
         
         // lock the driver instance
         using (this.AcquireLock())
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
               
            // check to ensure the method is supported in simulation mode
            if (this.Session.InitOptions.SimulationEnabled)
            {
               // the method is not supported in simulation mode, so throw an exception
               throw ErrorService.OperationNotAvailableInSimulationMode("ReadString");
            }
            
            // perform a direct I/O read
            result = this.IO.RawIO.ReadString();
         }
         
         // return the result
         return result;
      }
      
      // void WriteBytes(byte[] Buffer)
      [DriverMethod(SuppressPollInstrumentErrors = true)]
      [NimbusCompilerModified]
      void IDLSeriesSystem.WriteBytes(byte[] Buffer)
      {
         // lock the driver instance
         using (this.AcquireLock())
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
                  
            // key off the direct I/O reason
            switch (Buffer)
            {
               // null
               case null:
                  // Null is rejected before the simulation check, so a null buffer raises
                  // ArgumentNullException even in simulation mode.
                  throw new ArgumentNullException("Buffer");
               
               // valid directional I/O
               default:
                  // check to ensure the method is supported in simulation mode
                  if (this.Session.InitOptions.SimulationEnabled)
                  {
                     // the method is not supported in simulation mode, so throw an exception
                     throw ErrorService.OperationNotAvailableInSimulationMode("WriteBytes");
                  }
                  
                  // perform a direct I/O write
                  this.IO.RawIO.Write(Buffer);
                  break;
            }
         }
      }
      
      // void WriteString(string Data)
      [DriverMethod(SuppressPollInstrumentErrors = true)]
      [NimbusCompilerModified]
      void IDLSeriesSystem.WriteString(string Data)
      {
         // lock the driver instance
         using (this.AcquireLock())
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
                  
            // key off the direct I/O reason
            switch (Data)
            {
               // null
               case null:
                  // Null is rejected before the simulation check, so null data raises
                  // ArgumentNullException even in simulation mode.
                  throw new ArgumentNullException("Data");
               
               // valid directional I/O
               default:
                  // check to ensure the method is supported in simulation mode
                  if (this.Session.InitOptions.SimulationEnabled)
                  {
                     // the method is not supported in simulation mode, so throw an exception
                     throw ErrorService.OperationNotAvailableInSimulationMode("WriteString");
                  }
                  
                  // perform a direct I/O write
                  this.IO.RawIO.Write(Data);
                  break;
            }
         }
      }
      #region ---- Auto Generated SCPI Test?: True ----
      //===========================================================================
      // Properties [IDLSeriesSystem] (Extended)
      //===========================================================================
      
      #region [....] Properties
      #region SYST:DATE?
      #region ---- Remarks ----
      // This query reads the system date.
      #endregion // ---- Remarks ----
      
      #region ---- Method Notes ----
      // ScpiCmdStr  = "SYST:DATE {0}, {1}, {2}"
      #endregion // ---- Method Notes ----
      
      [DriverProperty]
      [Simulation(SimulationMode.LastValue, Default="11/20/2019")]
      System.DateTime IDLSeriesSystem.DateTime
      {
         [NimbusCompilerModified]
         get
         {
            System.DateTime result;
            int y;
            int m;
            int d;
               
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               // check to see if the driver is in simulation mode
               if (this.Session.InitOptions.SimulationEnabled)
               {
                  // the driver is in simulation mode, so obtain the cached value
                  object cached;
                  // In simulation the last value written through the setter is returned. Before
                  // any write, the default string is parsed with Convert.ToDateTime under the
                  // invariant culture, month first.
                  result = this.GetCacheValue(out cached) ? (System.DateTime) cached : global::System.Convert.ToDateTime("11/20/2019", global::System.Globalization.CultureInfo.InvariantCulture);
                  
                  // poll the instrument even though we are in simulation mode
                  this.PollInstrumentErrors();
               }
               else
               {
                  // perform the operation
                  this.IO.FormattedIO.PrintfAndFlush("SYST:DATE?\n");
                  // The date reply is read as three comma-separated integers in year, month, day
                  // order, and %*t discards the rest of the line up to the terminator. For
                  // example, "2019,11,20" gives y=2019, m=11, d=20. Errors are polled before the
                  // time is queried, so an instrument error on the date stops the read before
                  // SYST:TIME? is sent.
                  this.IO.FormattedIO.Scanf("%d,%d,%d%*t", out y, out m, out d);
                  
                  // poll the instrument for errors
                  this.PollInstrumentErrors();
                     
                  this.IO.FormattedIO.PrintfAndFlush("SYST:TIME?\n");
                  int hh;
                  int mm;
                  int ss;
                  // The time reply uses the same comma-separated layout in hour, minute, second
                  // order. For example, "13,5,9" gives 13:05:09.
                  this.IO.FormattedIO.Scanf("%d,%d,%d%*t", out hh, out mm, out ss);
                  
                  // poll the instrument for errors
                  this.PollInstrumentErrors();
                  
                  // Both replies must form a valid calendar moment, or the DateTime constructor
                  // throws ArgumentOutOfRangeException. For example, a month of 0 or an hour of 24
                  // is rejected. The result has DateTimeKind.Unspecified and whole seconds only.
                  result = new DateTime(y, m, d, hh, mm, ss);
                  
                  
                  // poll the instrument for errors
                  this.PollInstrumentErrors();
               }
            }
            
            // return the result
            return result;
         }
         
         // A real instrument gets one line with both commands joined by a semicolon, so date and
         // time are sent together. Fields are unpadded integers and sub-second parts are dropped.
         // For example, 2019-11-20 13:05:09.750 is sent as "SYST:DATE 2019,11,20;SYST:TIME
         // 13,5,9". In simulation the value is only cached for the getter.
         [NimbusCompilerModified]
         set
         {
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               // check to see if the driver is in simulation mode
               if (this.Session.InitOptions.SimulationEnabled)
               {
                  // the driver is in simulation mode, so cache the value
                  this.UpdateCacheValue(value);
                  
                  // poll the instrument even though we are in simulation mode
                  this.PollInstrumentErrors();
               }
               else
               {
                  // perform the operation
                  this.IO.FormattedIO.PrintfAndFlush(string.Format("SYST:DATE {0},{1},{2};SYST:TIME {3},{4},{5}\n", value.Year, value.Month, value.Day, value.Hour, value.Minute, value.Second));
                  
                  // poll the instrument for errors
                  this.PollInstrumentErrors();
                  // Errors are polled after the combined date and time command has been written.
                  this.PollInstrumentErrors();
               }
            }
         }
      }
      #endregion // SYST:DATE?
      #region SYST:VERS?
      #region ---- Remarks ----
      // This query returns the SCPI version of the instrument driver with which the
      // instrument complies.
      #endregion // ---- Remarks ----
      
      #region ---- Method Notes ----
      // ScpiCmdStr  = "SYST:VERS"
      #endregion // ---- Method Notes ----
      
      [DriverProperty]
      [Simulation(SimulationMode.ConstantValue, Default="1999.0")]
      string IDLSeriesSystem.ScpiVersion
      {
         // In simulation the version is a constant. It is never cached, so it does not follow
         // anything written elsewhere.
         [NimbusCompilerModified]
         get
         {
            string result;
               
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               // check to see if the driver is in simulation mode
               if (this.Session.InitOptions.SimulationEnabled)
               {
                  // the driver is in simulation mode, so return the constant simulated version
                  result =  "1999.0";
                  
                  // poll the instrument even though we are in simulation mode
                  this.PollInstrumentErrors();
               }
               else
               {
                  // perform the operation
                  this.IO.FormattedIO.PrintfAndFlush("SYST:VERS?\n");
                  // The reply is read up to the first carriage return or line feed, and the
                  // remainder is discarded, so a trailing CR never becomes part of the version
                  // string.
                  this.IO.FormattedIO.Scanf("%[^\r\n]%*t", out result);
                  
                  // poll the instrument for errors
                  this.PollInstrumentErrors();
               }
            }
            
            // return the result
            return result;
         }
      }
      #endregion // SYST:VERS?
      
      //===========================================================================
      // Methods [IDLSeriesSystem] (Extended)
      //===========================================================================
      
      
      #region [....] Methods
      #region *SDS
      #region ---- Remarks ----
      // This command writes the current state of the instrument to the 
      // service/factory settings. 
      #endregion // ---- Remarks ----
      
      #region ---- Method Notes ----
      // ScpiCmdStr  = "*SDS"
      #endregion // ---- Method Notes ----
      
      [DriverMethod]
      [NimbusCompilerModified]
      void IDLSeriesSystem.SaveDefaultState()
      {
         // lock the driver instance
         using (this.AcquireLock())
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
            
            // check to see if the driver is in simulation mode
            if (this.Session.InitOptions.SimulationEnabled)
            {
               // the driver is in simulation mode
               
               // poll the instrument even though we are in simulation mode
               this.PollInstrumentErrors();
            }
            else
            {
               // perform the operation
               this.IO.FormattedIO.PrintfAndFlush("*SDS" + "\n");
               
               // poll the instrument for errors
               this.PollInstrumentErrors();
            }
         }
      }
      #endregion // *SDS
      #region *SAV {1}
      #region ---- Remarks ----
      // This command sequence stores the current instrument state to the specified
      // location.  See the user's guide to determine acceptable memory locations.
      #endregion // ---- Remarks ----
      
      #region ---- Method Notes ----
      // ScpiCmdStr  = "*SAV {0}"
      #endregion // ---- Method Notes ----
      
      [DriverMethod]
      [NimbusCompilerModified]
      void IDLSeriesSystem.SaveState(int memoryLocation)
      {
         // lock the driver instance
         using (this.AcquireLock())
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
            
            // check to see if the driver is in simulation mode
            if (this.Session.InitOptions.SimulationEnabled)
            {
               // the driver is in simulation mode
               
               // poll the instrument even though we are in simulation mode
               this.PollInstrumentErrors();
            }
            else
            {
               // perform the operation
               this.IO.FormattedIO.PrintfAndFlush("*SAV %d" + "\n", memoryLocation);
               
               // poll the instrument for errors
               this.PollInstrumentErrors();
            }
         }
      }
      #endregion // *SAV {1}
      #region *RCL {1}
      #region ---- Remarks ----
      // This command sequence recalls the instrument state from the 
      // specified location.  See the user's guide to determine acceptable 
      // memory locations.
      #endregion // ---- Remarks ----
      
      #region ---- Method Notes ----
      // ScpiCmdStr  = "*RCL {0}"
      #endregion // ---- Method Notes ----
      
      [DriverMethod]
      [NimbusCompilerModified]
      void IDLSeriesSystem.RecallState(int memoryLocation)
      {
         // lock the driver instance
         using (this.AcquireLock())
         {
            // check to ensure the driver instance is still valid
            this.CheckDisposed();
            
            // check to see if the driver is in simulation mode
            if (this.Session.InitOptions.SimulationEnabled)
            {
               // the driver is in simulation mode
               
               // poll the instrument even though we are in simulation mode
               this.PollInstrumentErrors();
            }
            else
            {
               // perform the operation
               this.IO.FormattedIO.PrintfAndFlush("*RCL %d" + "\n", memoryLocation);
               
               // poll the instrument for errors
               this.PollInstrumentErrors();
            }
         }
      }
      #endregion // *RCL {1}
      #region ROUT:TERM?
      #region ---- Remarks ----
      // This command sets the connection terminal.
      #endregion // ---- Remarks ----
      
      #region ---- Method Notes ----
      // ScpiCmdStr  = "ROUT:TERM {0}"
      #endregion // ---- Method Notes ----
      
      [DriverProperty]
      [Simulation(SimulationMode.LastValue, Default="Front")]
      ConnectionTerminals IDLSeriesSystem.Terminals
      {
         // In simulation the getter returns the last value set, or Front if none has been set.
         [NimbusCompilerModified]
         get
         {
            ConnectionTerminals result;
               
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               // check to see if the driver is in simulation mode
               if (this.Session.InitOptions.SimulationEnabled)
               {
                  // the driver is in simulation mode, so obtain the cached value
                  object cached;
                  // Before any value is set in simulation, the default is parsed by name with
                  // Enum.Parse. That parse is case-sensitive and needs a ConnectionTerminals
                  // member named Front.
                  result = this.GetCacheValue(out cached) ? (ConnectionTerminals) cached : (ConnectionTerminals) Enum.Parse(typeof(ConnectionTerminals), "Front");
                  
                  // poll the instrument even though we are in simulation mode
                  this.PollInstrumentErrors();
               }
               else
               {
                  // perform the operation
                  this.IO.FormattedIO.PrintfAndFlush("ROUT:TERM?\n");
                  // Unlike the SCPI version read, only a line feed ends this reply, so the whole
                  // line up to LF is scanned into the enum result.
                  this.IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                  
                  // poll the instrument for errors
                  this.PollInstrumentErrors();
               }
            }
            
            // return the result
            return result;
         }
         
         // In simulation the value is only cached, so the getter returns it afterwards. On a real
         // instrument it is sent as the %s argument of ROUT:TERM.
         [NimbusCompilerModified]
         set
         {
            // lock the driver instance
            using (this.AcquireLock())
            {
               // check to ensure the driver instance is still valid
               this.CheckDisposed();
               
               // check to see if the driver is in simulation mode
               if (this.Session.InitOptions.SimulationEnabled)
               {
                  // the driver is in simulation mode, so cache the value
                  this.UpdateCacheValue(value);
                  
                  // poll the instrument even though we are in simulation mode
                  this.PollInstrumentErrors();
               }
               else
               {
                  // perform the operation
                  this.IO.FormattedIO.PrintfAndFlush("ROUT:TERM %s" + "\n", value);
                  
                  // poll the instrument for errors
                  this.PollInstrumentErrors();
               }
            }
         }
      }
      #endregion // ROUT:TERM?
      #endregion // ---- Methods [IDLSeriesSystem] (Extended) ----
      #endregion [....] // IDLSeriesSystem
      #endregion // ---- Auto Generated SCPI Test?: True ----
   }
}
