using Ivi.Driver;

using InteropLib = Ivi.ConfigServer.Interop;

namespace Dorletix.DLSeries
{
   //==============================================================================
   // DLSeriesBase.cs
   //==============================================================================

   // interfaces
   #region [....] DLSeriesBase Interface Definitions
   #region [....] IDLSeries Interface
   public partial interface IDLSeries
   {
   }
   
   #endregion // IDLSeries Interface
   
   #region [....] IDLSeriesSystem Interface
   public partial interface IDLSeriesSystem
   {
   }
   
   #endregion // IDLSeriesSystem Interface
   
   #region [....] IDLSeriesDigital Interface
   public partial interface IDLSeriesDigital
   {
   }
   
   public partial interface IDLSeriesDigitalPort1
   {
   }
   
   public partial interface IDLSeriesDigitalPort2
   {
   }
   
   #endregion // IDLSeriesDigital Interfaces
   
   #region [....] IDLSeriesLoading Interface
   public partial interface IDLSeriesLoading
   {
   }
   
   public partial interface IDLSeriesLoadingBatteryTest
   {
   }
   
   public partial interface IDLSeriesLoadingFilter
   {
   }
   
   public partial interface IDLSeriesLoadingLevelA
   {
   }
   
   public partial interface IDLSeriesLoadingLevelAArbitrary
   {
   }
   
   public partial interface IDLSeriesLoadingLevelABasic
   {
   }
   
   public partial interface IDLSeriesLoadingLevelAOCP
   {
   }
   
   public partial interface IDLSeriesLoadingLevelAOpen
   {
   }
   
   public partial interface IDLSeriesLoadingLevelAOPP
   {
   }
   
   public partial interface IDLSeriesLoadingLevelAShort
   {
   }
   
   public partial interface IDLSeriesLoadingLevelASweep
   {
   }
   
   public partial interface IDLSeriesLoadingLevelATable
   {
   }
   
   public partial interface IDLSeriesLoadingLevelB
   {
   }
   
   public partial interface IDLSeriesLoadingLevelBArbitrary
   {
   }
   
   public partial interface IDLSeriesLoadingLevelBBasic
   {
   }
   
   public partial interface IDLSeriesLoadingLevelBOCP
   {
   }
   
   public partial interface IDLSeriesLoadingLevelBOpen
   {
   }
   
   public partial interface IDLSeriesLoadingLevelBOPP
   {
   }
   
   public partial interface IDLSeriesLoadingLevelBShort
   {
   }
   
   public partial interface IDLSeriesLoadingLevelBSweep
   {
   }
   
   public partial interface IDLSeriesLoadingLevelBTable
   {
   }
   
   public partial interface IDLSeriesLoadingOperation
   {
   }
   
   public partial interface IDLSeriesLoadingPulseLimit
   {
   }
   
   public partial interface IDLSeriesLoadingSoftStart
   {
   }
   #endregion // IDLSeriesLoading Interface
   
   #region [....] IDLSeriesMeasurement Interface
   public partial interface IDLSeriesMeasurement
   {
   }
   
   public partial interface IDLSeriesMeasurementLoadingHistory
   {
   }
   
   
   public partial interface IDLSeriesMeasurementRealTime
   {
   }
   
   
   public partial interface IDLSeriesMeasurementStandardHistory
   {
   }
   #endregion // IDLSeriesMeasurement Interface
   
   #region [....] IDLSeriesStatus Interface
   public partial interface IDLSeriesStatus
   {
   }
   
   public partial interface IDLSeriesStatusErrorQueue
   {
   }
   
   public partial interface IDLSeriesStatusStandardEvent
   {
   }
   
   public partial interface IDLSeriesStatusStatusByte
   {
   }
   #endregion // IDLSeriesStatus Interface
   
   #region [....] IDLSeriesMeasurementScope Interface
   public partial interface IDLSeriesMeasurementScope
   {
   }
   
   
   public partial interface IDLSeriesMeasurementScopeTrigger
   {
   }
   
   #endregion // IDLSeriesMeasurementScope Interface
   
   #endregion // ---- IDLSeriesBase Interface Definitions ----
}
