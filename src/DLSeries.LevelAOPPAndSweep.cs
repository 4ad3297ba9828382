/*
 * Implements the level A over-current, over-power, open, short and sweep settings of the driver as
 * explicit interface properties, each mapped to one instrument header under SOUR:LVLA. Every
 * getter and setter follows the same order: take the lock, call CheckDisposed, then branch on
 * Session.InitOptions.SimulationEnabled. With simulation on, the value goes to or comes from the
 * cache instead of the instrument. Otherwise a command is written with PrintfAndFlush and, for
 * reads, the reply is parsed with Scanf. PollInstrumentErrors runs last on every path, still
 * inside the lock.
 */
using System;
using MindWorks.Nimbus;

namespace Dorletix.DLSeries
{
	/// <summary>Property and methods specific to DLSeries level A loading.</summary>
	public sealed partial class DLSeries:
        MindWorks.Nimbus.Driver,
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

        Ivi.Driver.IIviDriver,
        global::System.IServiceProvider,
        global::System.IDisposable,
        Ivi.Driver.IIviDriverOperation,
        Ivi.Driver.IIviDriverIdentity,
        Ivi.Driver.IIviComponentIdentity,
        Ivi.Driver.IIviDriverUtility,
        
        IDLSeriesSystem
    {
		/// <summary>The starting amount of current (in Amps) for OCP test.</summary>
		[Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
        [DriverProperty()]
        double IDLSeriesLoadingLevelAOCP.Start {
            // The getter returns the cached value in simulation, or 0 when the cache has nothing,
            // which matches Default = "0" on the attribute; otherwise it asks the instrument with
            // the STAR query and parses the numeric reply.
            get
            {
                // The value is declared outside the lock so that either branch can assign it; in
                // the instrument branch Scanf assigns it through its out parameter.
                double value;
                // The using block releases the lock on every exit, including the early return from
                // the simulation branch and any exception thrown by the IO calls.
                using (AcquireLock())
                {
                    // CheckDisposed comes before any cache or IO access, so a disposed driver is
                    // rejected before anything is read or sent.
                    CheckDisposed();
                    // When simulation is enabled, the whole instrument exchange is skipped and the
                    // Simulation attribute's LastValue mode is served from the cache.
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // The (double) cast on the cached object is an unboxing conversion, so it
                        // works only if the stored object is a boxed double. The setter passes a
                        // double, which keeps this consistent.
                        if (GetCacheValue(out cachedValue))
                            value = (double)cachedValue;
                        else
                            value = Convert.ToDouble("0");
                            
						// The error poll runs even in simulation, so both branches end the same
						// way before returning.
						PollInstrumentErrors();
                        return value;
                    }
                    // PrintfAndFlush sends the query and flushes it, so the instrument has the
                    // full command before Scanf starts waiting for the reply.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:OCP:STAR?\n");
                    // %f parses the leading number and %*t reads and discards the rest of the
                    // response up to its terminator, so nothing is left over for the next read.
                    // For example, a reply of "2.5\n" yields 2.5.
                    IO.FormattedIO.Scanf("%f%*t", out value);
                    // Errors are polled only after the reply has been read, so the poll cannot
                    // take the place of the pending answer.
                    PollInstrumentErrors();
                    return value;
                }
            }
            // The setter writes the value and never reads it back; problems on the instrument side
            // show up only through PollInstrumentErrors.
            set {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // In simulation the value is only cached, and the getter above returns it
                        // later. No range check happens on either path.
                        UpdateCacheValue(value); 
                        PollInstrumentErrors();
                        return;
                    }
                    // %0.15g keeps up to 15 significant digits and drops trailing zeros. For
                    // example, 0.1 is sent as "SOUR:LVLA:OCP:STAR 0.1\n", and 1e20 is sent in
                    // exponent form as "1e+20".
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:OCP:STAR %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
        } // Start

		/// <summary>The upper voltage limit for the OCP test.</summary>
		[Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
        [DriverProperty()]
        double IDLSeriesLoadingLevelAOCP.VoltageTrip {
            // Same pattern as Start, using the OCP:VTR header, with a cached default of 0 when
            // simulating.
            get
            {
                double value;
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        if (GetCacheValue(out cachedValue))
                            value = (double)cachedValue;
                        else
                            value = Convert.ToDouble("0");
                            
						PollInstrumentErrors();
                        return value;
                    }
                    // The query and its Scanf sit in one lock scope, so callers that go through
                    // the same lock cannot slip another command between them.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:OCP:VTR?\n");
                    IO.FormattedIO.Scanf("%f%*t", out value);
                    PollInstrumentErrors();
                    return value;
                }
            }
            set {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value); 
                        PollInstrumentErrors();
                        return;
                    }
                    // For example, setting 12 sends "SOUR:LVLA:OCP:VTR 12\n".
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:OCP:VTR %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
        } // VoltageTrip

		#region IDLSeriesLoadingLevelAOPP Members

		// The OPP End property reads and writes the OPP:END header with the same lock, simulation
		// and error-poll sequence as the OCP properties.
		[Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
		[DriverProperty()]
		double IDLSeriesLoadingLevelAOPP.End
		{
			get
			{
				double value;
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						object cachedValue;
						// When GetCacheValue returns false, the fallback string "0" is converted
						// to 0.0, the same value as the attribute's Default.
						if (GetCacheValue(out cachedValue))
							value = (double)cachedValue;
						else
							value = Convert.ToDouble("0");
						
						PollInstrumentErrors();
						return value;
					}
					IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:OPP:END?\n");
					IO.FormattedIO.Scanf("%f%*t", out value);
					PollInstrumentErrors();
					return value;
				}
			}
			set
			{
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						UpdateCacheValue(value);
						PollInstrumentErrors();
						return;
					}
					// For example, a value of 150.25 is formatted as "SOUR:LVLA:OPP:END 150.25\n".
					IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:OPP:END %0.15g\n", value);
					PollInstrumentErrors();
				}
			}
		} // End

		// MinimumPower maps to the OPP:MIN header. Its simulation default is 0.
		[Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
		[DriverProperty()]
		double IDLSeriesLoadingLevelAOPP.MinimumPower
		{
			get
			{
				double value;
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						object cachedValue;
						if (GetCacheValue(out cachedValue))
							value = (double)cachedValue;
						else
							value = Convert.ToDouble("0");
						
						PollInstrumentErrors();
						return value;
					}
					// The numeric reply is parsed exactly as the other double getters parse
					// theirs, with %f followed by %*t.
					IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:OPP:MIN?\n");
					IO.FormattedIO.Scanf("%f%*t", out value);
					PollInstrumentErrors();
					return value;
				}
			}
			set
			{
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						UpdateCacheValue(value);
						PollInstrumentErrors();
						return;
					}
					IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:OPP:MIN %0.15g\n", value);
					PollInstrumentErrors();
				}
			}
		} // MinimumPower

		// The OPP Mode property is an enum. Its simulation default "Single" is turned into
		// SweepRunMode.Single by Enum.Parse, which would throw ArgumentException if that member
		// name did not exist.
		[Simulation(SimulationMode.LastValue, new string[] { }, Default = "Single")]
		[DriverProperty()]
		SweepRunMode IDLSeriesLoadingLevelAOPP.Mode
		{
			get
			{
				SweepRunMode value;
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						object cachedValue;
						// The cached object must be a boxed SweepRunMode for this unboxing cast to
						// succeed, and the setter stores a SweepRunMode.
						if (GetCacheValue(out cachedValue))
							value = (SweepRunMode)cachedValue;
						else
							value = (SweepRunMode)Enum.Parse(typeof(SweepRunMode), "Single");
						
						PollInstrumentErrors();
						return value;
					}
					IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:OPP:MOD?\n");
					// %[^\n] takes the whole reply line up to the newline rather than a number,
					// and Scanf delivers it into the SweepRunMode out value. %*t then drops the
					// remainder.
					IO.FormattedIO.Scanf("%[^\n]%*t", out value);
					PollInstrumentErrors();
					return value;
				}
			}
			set
			{
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						UpdateCacheValue(value);
						PollInstrumentErrors();
						return;
					}
					// %s formats the enum value as text in the command, unlike the numeric
					// setters, which use %0.15g.
					IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:OPP:MOD %s\n", value);
					PollInstrumentErrors();
				}
			}
		} // Mode

		// Period maps to the OPP:PER header, with a double value and a default of 0.
		[Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
		[DriverProperty()]
		double IDLSeriesLoadingLevelAOPP.Period
		{
			get
			{
				double value;
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						object cachedValue;
						if (GetCacheValue(out cachedValue))
							value = (double)cachedValue;
						else
							value = Convert.ToDouble("0");
						
						PollInstrumentErrors();
						return value;
					}
					IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:OPP:PER?\n");
					// The reply is read as a double. A reply that does not start with a number
					// leaves the outcome to Scanf's parsing.
					IO.FormattedIO.Scanf("%f%*t", out value);
					PollInstrumentErrors();
					return value;
				}
			}
			set
			{
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						UpdateCacheValue(value);
						PollInstrumentErrors();
						return;
					}
					IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:OPP:PER %0.15g\n", value);
					PollInstrumentErrors();
				}
			}
		} // Period

		// RecoveryTime maps to the OPP:REC header and follows the same double pattern.
		[Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
		[DriverProperty()]
		double IDLSeriesLoadingLevelAOPP.RecoveryTime
		{
			get
			{
				double value;
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						object cachedValue;
						if (GetCacheValue(out cachedValue))
							value = (double)cachedValue;
						else
							value = Convert.ToDouble("0");
						
						PollInstrumentErrors();
						return value;
					}
					IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:OPP:REC?\n");
					IO.FormattedIO.Scanf("%f%*t", out value);
					PollInstrumentErrors();
					return value;
				}
			}
			set
			{
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						UpdateCacheValue(value);
						PollInstrumentErrors();
						return;
					}
					// For example, setting 0.5 sends "SOUR:LVLA:OPP:REC 0.5\n".
					IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:OPP:REC %0.15g\n", value);
					PollInstrumentErrors();
				}
			}
		} // RecoveryTime

		// Because the property is an explicit interface member, this OPP Start can coexist with
		// the OCP Start above. Callers reach each one only through its own interface, and each
		// uses a different header (OPP:STAR versus OCP:STAR).
		[Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
		[DriverProperty()]
		double IDLSeriesLoadingLevelAOPP.Start
		{
			get
			{
				double value;
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						object cachedValue;
						if (GetCacheValue(out cachedValue))
							value = (double)cachedValue;
						else
							value = Convert.ToDouble("0");
						
						PollInstrumentErrors();
						return value;
					}
					IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:OPP:STAR?\n");
					IO.FormattedIO.Scanf("%f%*t", out value);
					PollInstrumentErrors();
					return value;
				}
			}
			set
			{
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						UpdateCacheValue(value);
						PollInstrumentErrors();
						return;
					}
					IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:OPP:STAR %0.15g\n", value);
					PollInstrumentErrors();
				}
			}
		} // Start

		// The OPP VoltageTrip uses the OPP:VTR header, separate from the OCP:VTR property above.
		[Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
		[DriverProperty()]
		double IDLSeriesLoadingLevelAOPP.VoltageTrip
		{
			get
			{
				double value;
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						object cachedValue;
						if (GetCacheValue(out cachedValue))
							value = (double)cachedValue;
						else
							value = Convert.ToDouble("0");
						
						PollInstrumentErrors();
						return value;
					}
					// The query and the read stay together inside the lock, then errors are polled
					// before the value is returned.
					IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:OPP:VTR?\n");
					IO.FormattedIO.Scanf("%f%*t", out value);
					PollInstrumentErrors();
					return value;
				}
			}
			set
			{
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						UpdateCacheValue(value);
						PollInstrumentErrors();
						return;
					}
					IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:OPP:VTR %0.15g\n", value);
					PollInstrumentErrors();
				}
			}
		} // VoltageTrip

		#endregion
        /// <summary>The amount of time (in seconds) for the open test to remain active.</summary>
		[Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
        [DriverProperty()]
        double IDLSeriesLoadingLevelAOpen.HoldTime {
            // The open-test HoldTime maps to the OPEN:HOLD header and keeps its own cache entry,
            // separate from the short-test HoldTime below.
            get
            {
                double value;
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        if (GetCacheValue(out cachedValue))
                            value = (double)cachedValue;
                        else
                            value = Convert.ToDouble("0");
                            
						PollInstrumentErrors();
                        return value;
                    }
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:OPEN:HOLD?\n");
                    IO.FormattedIO.Scanf("%f%*t", out value);
                    PollInstrumentErrors();
                    return value;
                }
            }
            set {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value); 
                        PollInstrumentErrors();
                        return;
                    }
                    // For example, setting 2 sends "SOUR:LVLA:OPEN:HOLD 2\n".
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:OPEN:HOLD %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
		} // HoldTime

		/// <summary>The amount of time (in seconds) for the short test to remain active.</summary>
		[Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
        [DriverProperty()]
        double IDLSeriesLoadingLevelAShort.HoldTime {
            // The short-test HoldTime uses the SHOR:HOLD header. It shares its name with the
            // open-test property and is told apart only by its interface.
            get
            {
                double value;
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        if (GetCacheValue(out cachedValue))
                            value = (double)cachedValue;
                        else
                            value = Convert.ToDouble("0");
                            
						PollInstrumentErrors();
                        return value;
                    }
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:SHOR:HOLD?\n");
                    IO.FormattedIO.Scanf("%f%*t", out value);
                    PollInstrumentErrors();
                    return value;
                }
            }
            set {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value); 
                        PollInstrumentErrors();
                        return;
                    }
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:SHOR:HOLD %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
        } // HoldTime

		/// <summary>The amount of time (in seconds) to remain on each step of the sweep test.</summary>
		[Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
        [DriverProperty()]
        double IDLSeriesLoadingLevelASweep.Dwell {
            // The Dwell property is sent to the instrument under the SWE:TIME header, not under a
            // header named after the property.
            get
            {
                double value;
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        if (GetCacheValue(out cachedValue))
                            value = (double)cachedValue;
                        else
                            value = Convert.ToDouble("0");
                            
						PollInstrumentErrors();
                        return value;
                    }
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:SWE:TIME?\n");
                    IO.FormattedIO.Scanf("%f%*t", out value);
                    PollInstrumentErrors();
                    return value;
                }
            }
            set {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value); 
                        PollInstrumentErrors();
                        return;
                    }
                    // For example, a dwell of 0.01 is sent as "SOUR:LVLA:SWE:TIME 0.01\n".
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:SWE:TIME %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
        } // Dwell

		/// <summary>The final sweep value (either amperage, voltage, or power) for a sweep test.</summary>
		[Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
        [DriverProperty()]
        double IDLSeriesLoadingLevelASweep.End {
            // The sweep End uses SWE:END. Whatever quantity it represents is taken as a plain
            // double here, with no unit conversion in this code.
            get
            {
                double value;
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        if (GetCacheValue(out cachedValue))
                            value = (double)cachedValue;
                        else
                            value = Convert.ToDouble("0");
                            
						PollInstrumentErrors();
                        return value;
                    }
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:SWE:END?\n");
                    IO.FormattedIO.Scanf("%f%*t", out value);
                    PollInstrumentErrors();
                    return value;
                }
            }
            set {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value); 
                        PollInstrumentErrors();
                        return;
                    }
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:SWE:END %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
        } // End

		/// <summary>The testing mode for the sweep test.</summary>
		[Simulation(SimulationMode.LastValue, new string[] { }, Default = "Current")]
        [DriverProperty()]
        SweepMode IDLSeriesLoadingLevelASweep.Mode {
            // The sweep Mode is a SweepMode enum with a simulation default of "Current", parsed by
            // Enum.Parse into the matching member.
            get
            {
                SweepMode value;
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        if (GetCacheValue(out cachedValue))
                            value = (SweepMode)cachedValue;
                        else
                            value = (SweepMode) Enum.Parse(typeof(SweepMode),"Current");
                            
						PollInstrumentErrors();
                        return value;
                    }
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:SWE:MOD?\n"  );
                    // As with the OPP mode, the whole reply line is scanned into the enum out
                    // value rather than parsed as a number.
                    IO.FormattedIO.Scanf("%[^\n]%*t", out value);
                    PollInstrumentErrors();
                    return value;
                }
            }
            set {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value); 
                        PollInstrumentErrors();
                        return;
                    }
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:SWE:MOD %s\n", value);
                    PollInstrumentErrors();
                }
            }
        } // Mode

		/// <summary>The starting sweep value (either amperage, voltage, or power) for a sweep test.</summary>
		[Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
        [DriverProperty()]
        double IDLSeriesLoadingLevelASweep.Start {
            // The sweep Start maps to SWE:STAR. The value is not checked against End in either
            // direction.
            get
            {
                double value;
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        if (GetCacheValue(out cachedValue))
                            value = (double)cachedValue;
                        else
                            value = Convert.ToDouble("0");
                            
						PollInstrumentErrors();
                        return value;
                    }
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:SWE:STAR?\n");
                    IO.FormattedIO.Scanf("%f%*t", out value);
                    PollInstrumentErrors();
                    return value;
                }
            }
            set {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value); 
                        PollInstrumentErrors();
                        return;
                    }
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:SWE:STAR %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
        } // Start

		/// <summary>The number of steps to use in performing the sweep test.</summary>
		[Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
        [DriverProperty()]
        int IDLSeriesLoadingLevelASweep.Steps
		{
            // Steps is the one integer property here. The cache fallback "0" goes through
            // Convert.ToInt32, and the reply is parsed with %d.
            get
            {
                int value;
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        if (GetCacheValue(out cachedValue))
                            value = (int)cachedValue;
                        else
                            value = Convert.ToInt32("0");
                            
						PollInstrumentErrors();
                        return value;
                    }
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:SWE:STEP?\n");
                    // %d reads a whole number. If the instrument answers with a decimal such as
                    // "10.0", how the fraction is handled depends on Scanf's parsing.
                    IO.FormattedIO.Scanf("%d%*t", out value);
                    PollInstrumentErrors();
                    return value;
                }
            }
            set {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value); 
                        PollInstrumentErrors();
                        return;
                    }
                    // %d writes the integer with no decimals. For example, 10 becomes
                    // "SOUR:LVLA:SWE:STEP 10\n".
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:SWE:STEP %d\n", value);
                    PollInstrumentErrors();
                }
            }
        } // Steps

    } // class
} // namespace
