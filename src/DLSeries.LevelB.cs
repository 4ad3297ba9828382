/*
 * Implements the level B loading members of the electronic load driver as explicit interface
 * members on one class. Each value accessor takes the lock from AcquireLock, calls CheckDisposed,
 * then either uses the simulation cache or sends a SCPI command under SOUR:LVLB and reads the
 * reply, and finishes with PollInstrumentErrors. The entry overloads that take a TableEntry unpack
 * it and call the two-value overloads through the interface. The sub-interface getters return this
 * same object, so a chain such as LevelB.Table reaches these members without any instrument
 * traffic.
 */
namespace Dorletix.DLSeries
{
    using System;
    using System.Linq;
    using MindWorks.Nimbus;
    using Ivi.Driver;
    using Ivi.Visa;

	public sealed partial class DLSeries : Driver, IDLSeries, IDLSeriesDigital, IDLSeriesDigitalPort1, IDLSeriesDigitalPort2, IDLSeriesLoading, IDLSeriesLoadingBatteryTest, IDLSeriesLoadingFilter, IDLSeriesLoadingLevelA, IDLSeriesLoadingLevelB, IDLSeriesLoadingLevelBArbitrary, IDLSeriesLoadingLevelBBasic, IDLSeriesLoadingLevelBOCP, IDLSeriesLoadingLevelBOpen, IDLSeriesLoadingLevelBOPP, IDLSeriesLoadingLevelBShort, IDLSeriesLoadingLevelBSweep, IDLSeriesLoadingLevelBTable, IDLSeriesLoadingLevelAArbitrary, IDLSeriesLoadingLevelABasic, IDLSeriesLoadingLevelAOCP, IDLSeriesLoadingLevelAOpen, IDLSeriesLoadingLevelAOPP, IDLSeriesLoadingLevelAShort, IDLSeriesLoadingLevelASweep, IDLSeriesLoadingLevelATable, IDLSeriesLoadingOperation, IDLSeriesLoadingPulseLimit, IDLSeriesLoadingSoftStart, IDLSeriesMeasurement, IDLSeriesMeasurementLoadingHistory, IDLSeriesMeasurementRealTime, IDLSeriesMeasurementStandardHistory, IDLSeriesStatus, IDLSeriesStatusErrorQueue, IDLSeriesStatusStandardEvent, IDLSeriesStatusStatusByte, IDLSeriesMeasurementScope, IDLSeriesMeasurementScopeTrigger, IDLSeriesSystem
	{
		/// <summary>
		/// Maps to SOUR:LVLB:TABL:PMAX; the attribute's Default "0" matches the fallback the
		/// simulated getter uses when nothing has been cached.
		/// </summary>
		[DriverProperty]
		[Simulation(SimulationMode.LastValue, Default = "0")]
		double IDLSeriesLoadingLevelBTable.PowerLevel
		{
			[NimbusCompilerModified]
			get
			{
				// The using block holds the lock from AcquireLock until after the error poll, so
				// the query, its reply and the poll fall under one acquisition.
				using(AcquireLock())
				{
					CheckDisposed();
					// In simulation no I/O happens: the getter returns the last value the setter
					// cached, or 0 if none was set.
					if (Session.InitOptions.SimulationEnabled)
					{
						Double simulatedValue = GetCacheValue(out Object cachedValue) ? (Double) cachedValue : Convert.ToDouble("0");
						PollInstrumentErrors();
						return simulatedValue;
					}
					// PrintfAndFlush sends the query at once, so the reply can be read on the next
					// line.
					IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:TABL:PMAX?\n");
					// %f reads one number and %*t discards the rest of the response through the
					// terminator, so nothing is left over for the next read.
					IO.FormattedIO.Scanf("%f%*t", out Double returnValue);
					// PollInstrumentErrors runs last on both the simulated and the real path, so
					// both end the same way.
					PollInstrumentErrors();
					return returnValue;
				}
			}
			[NimbusCompilerModified]
			set
			{
				using(AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						UpdateCacheValue(value);
						PollInstrumentErrors();
						return;
					}
					// %0.15g sends up to 15 significant digits with trailing zeros dropped: 0.1 is
					// sent as "0.1" and 1e20 as "1e+20".
					IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:TABL:PMAX %0.15g\n", value);
					PollInstrumentErrors();
				}
			}
		}
		/// <summary>
		/// Same pattern as PowerLevel, mapped to SOUR:LVLB:TABL:VMIN.
		/// </summary>
		[DriverProperty]
		[Simulation(SimulationMode.LastValue, Default = "0")]
		double IDLSeriesLoadingLevelBTable.VoltageLimit
		{
			[NimbusCompilerModified]
			get
			{
				using(AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						Double simulatedValue = GetCacheValue(out Object cachedValue) ? (Double) cachedValue : Convert.ToDouble("0");
						PollInstrumentErrors();
						return simulatedValue;
					}
					IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:TABL:VMIN?\n");
					IO.FormattedIO.Scanf("%f%*t", out Double returnValue);
					PollInstrumentErrors();
					return returnValue;
				}
			}
			[NimbusCompilerModified]
			set
			{
				using(AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						UpdateCacheValue(value);
						PollInstrumentErrors();
						return;
					}
					IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:TABL:VMIN %0.15g\n", value);
					PollInstrumentErrors();
				}
			}
		}
		[DriverMethod]
		[NimbusCompilerModified]
		void IDLSeriesLoadingLevelBTable.AppendEntry(TableEntry entry)
		{
			using(AcquireLock())
			{
				// The cast is needed because explicit members are reachable only through the
				// interface; the inner overload takes the lock again while this one holds it, so
				// AcquireLock must allow the same caller to reacquire it.
				CheckDisposed();
				((IDLSeriesLoadingLevelBTable) this).AppendEntry(entry.Voltage, entry.Current);
				// The error poll runs twice here, once inside the inner overload and once after it
				// returns.
				PollInstrumentErrors();
			}
		}
		[DriverMethod]
		[NimbusCompilerModified]
		void IDLSeriesLoadingLevelBTable.AppendEntry(Double voltage, Double current)
		{
			using(AcquireLock())
			{
				CheckDisposed();
				// A simulated append stores nothing, so a simulated QueryEntries still returns an
				// empty array after any number of appends.
				if (Session.InitOptions.SimulationEnabled)
				{
					PollInstrumentErrors();
					return;
				}
				// Voltage is sent first and current second, separated by a comma.
				IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:TABL:POIN:APND %0.15g,%0.15g\n", voltage, current);
				PollInstrumentErrors();
			}
		}
		[DriverMethod]
		[NimbusCompilerModified]
		void IDLSeriesLoadingLevelBTable.AppendFirstEntry(TableEntry entry)
		{
			using(AcquireLock())
			{
				// Unpacks the entry the same way AppendEntry does, with the same nested lock and
				// double error poll.
				CheckDisposed();
				((IDLSeriesLoadingLevelBTable) this).AppendFirstEntry(entry.Voltage, entry.Current);
				PollInstrumentErrors();
			}
		}
		[DriverMethod]
		[NimbusCompilerModified]
		void IDLSeriesLoadingLevelBTable.AppendFirstEntry(Double voltage, Double current)
		{
			using(AcquireLock())
			{
				CheckDisposed();
				if (Session.InitOptions.SimulationEnabled)
				{
					PollInstrumentErrors();
					return;
				}
				// Same shape as AppendEntry, but sends the POIN:FIRS command in place of
				// POIN:APND.
				IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:TABL:POIN:FIRS %0.15g,%0.15g\n", voltage, current);
				PollInstrumentErrors();
			}
		}
		[DriverMethod]
		[NimbusCompilerModified]
		TableEntry[] IDLSeriesLoadingLevelBTable.QueryEntries()
		{
			using(AcquireLock())
			{
				CheckDisposed();
				if (Session.InitOptions.SimulationEnabled)
				{
					// Simulation always yields an empty array, never null.
					TableEntry[] returnValue = new TableEntry[0];
					PollInstrumentErrors();
					return returnValue;
				}
				// LoadingLevel.LevelB selects this level in the shared QueryTableEntriesCore
				// helper; ToArray collects its sequence into a new array.
				TableEntry[] functionReturnValue = QueryTableEntriesCore(LoadingLevel.LevelB).ToArray();
				PollInstrumentErrors();
				return functionReturnValue;
			}
		}
		/// <summary>
		/// In simulation an unset Mode reads back as Basic.
		/// </summary>
		[DriverProperty]
		[Simulation(SimulationMode.LastValue, Default = "Basic")]
		LoadingLevelMode IDLSeriesLoadingLevelB.Mode
		{
			[NimbusCompilerModified]
			get
			{
				using(AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						// Enum.Parse turns the text "Basic" into LoadingLevelMode.Basic for the
						// default.
						LoadingLevelMode simulatedValue = GetCacheValue(out Object cachedValue) ? (LoadingLevelMode) cachedValue : (LoadingLevelMode) Enum.Parse(typeof(LoadingLevelMode), "Basic");
						PollInstrumentErrors();
						return simulatedValue;
					}
					IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:MODE?\n");
					// %[^\n] reads the reply text up to the newline as the mode value, and %*t
					// discards what remains through the terminator.
					IO.FormattedIO.Scanf("%[^\n]%*t", out LoadingLevelMode returnValue);
					PollInstrumentErrors();
					return returnValue;
				}
			}
			[NimbusCompilerModified]
			set
			{
				using(AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						UpdateCacheValue(value);
						PollInstrumentErrors();
						return;
					}
					// %s formats the enum value into the command text.
					IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:MODE %s\n", value);
					PollInstrumentErrors();
				}
			}
		}
		/// <summary>
		/// The navigation getters suppress error polling and never call PollInstrumentErrors, since
		/// they only return this after the disposal check.
		/// </summary>
		[DriverProperty(SuppressPollInstrumentErrors = true)]
		IDLSeriesLoadingLevelBArbitrary IDLSeriesLoadingLevelB.Arbitrary
		{
			[NimbusCompilerModified]
			get
			{
				using(AcquireLock())
				{
					CheckDisposed();
					// Returning this lets callers cast to the sub-interface and reach its explicit
					// members on the same instance.
					return this;
				}
			}
		}
		[DriverProperty(SuppressPollInstrumentErrors = true)]
		IDLSeriesLoadingLevelBBasic IDLSeriesLoadingLevelB.Basic
		{
			[NimbusCompilerModified]
			get
			{
				using(AcquireLock())
				{
					CheckDisposed();
					return this;
				}
			}
		}
		[DriverProperty(SuppressPollInstrumentErrors = true)]
		IDLSeriesLoadingLevelBOCP IDLSeriesLoadingLevelB.OCP
		{
			[NimbusCompilerModified]
			get
			{
				using(AcquireLock())
				{
					CheckDisposed();
					return this;
				}
			}
		}
		[DriverProperty(SuppressPollInstrumentErrors = true)]
		IDLSeriesLoadingLevelBOPP IDLSeriesLoadingLevelB.OPP
		{
			[NimbusCompilerModified]
			get
			{
				using(AcquireLock())
				{
					CheckDisposed();
					return this;
				}
			}
		}
		[DriverProperty(SuppressPollInstrumentErrors = true)]
		IDLSeriesLoadingLevelBOpen IDLSeriesLoadingLevelB.Open
		{
			[NimbusCompilerModified]
			get
			{
				using(AcquireLock())
				{
					CheckDisposed();
					return this;
				}
			}
		}
		[DriverProperty(SuppressPollInstrumentErrors = true)]
		IDLSeriesLoadingLevelBShort IDLSeriesLoadingLevelB.Short
		{
			[NimbusCompilerModified]
			get
			{
				using(AcquireLock())
				{
					CheckDisposed();
					return this;
				}
			}
		}
		[DriverProperty(SuppressPollInstrumentErrors = true)]
		IDLSeriesLoadingLevelBSweep IDLSeriesLoadingLevelB.Sweep
		{
			[NimbusCompilerModified]
			get
			{
				using(AcquireLock())
				{
					CheckDisposed();
					return this;
				}
			}
		}
		[DriverProperty(SuppressPollInstrumentErrors = true)]
		IDLSeriesLoadingLevelBTable IDLSeriesLoadingLevelB.Table
		{
			[NimbusCompilerModified]
			get
			{
				using(AcquireLock())
				{
					CheckDisposed();
					return this;
				}
			}
		}
	}
}
