/*
 * Exposes the Level B OPP, Open, Short, Sweep and Table settings of the load as explicit interface
 * properties, each bound to one command path under SOUR:LVLB. Every accessor follows the same
 * path: take the driver lock, check disposal, then either serve the value from the simulation
 * cache or send the command or query and parse the reply, and finish by polling instrument errors.
 * The state these accessors share is the lock, the session's simulation flag and the per-property
 * cache reached through GetCacheValue and UpdateCacheValue. In this code no accessor calls another
 * or needs another to have run first.
 */
using System;
using Ivi.Driver;

namespace Dorletix.DLSeries
{
    /// <summary>
    /// Driver Description
    /// </summary>
	public sealed partial class DLSeries : MindWorks.Nimbus.Driver, IDLSeries, IDLSeriesDigital, IDLSeriesDigitalPort1, IDLSeriesDigitalPort2, IDLSeriesLoading, IDLSeriesLoadingBatteryTest, IDLSeriesLoadingFilter, IDLSeriesLoadingLevelA, IDLSeriesLoadingLevelB, IDLSeriesLoadingLevelBArbitrary, IDLSeriesLoadingLevelBBasic, IDLSeriesLoadingLevelBOCP, IDLSeriesLoadingLevelBOpen, IDLSeriesLoadingLevelBOPP, IDLSeriesLoadingLevelBShort, IDLSeriesLoadingLevelBSweep, IDLSeriesLoadingLevelBTable, IDLSeriesLoadingLevelAArbitrary, IDLSeriesLoadingLevelABasic, IDLSeriesLoadingLevelAOCP, IDLSeriesLoadingLevelAOpen, IDLSeriesLoadingLevelAOPP, IDLSeriesLoadingLevelAShort, IDLSeriesLoadingLevelASweep, IDLSeriesLoadingLevelATable, IDLSeriesLoadingOperation, IDLSeriesLoadingPulseLimit, IDLSeriesLoadingSoftStart, IDLSeriesMeasurement, IDLSeriesMeasurementLoadingHistory, IDLSeriesMeasurementRealTime, IDLSeriesMeasurementStandardHistory, IDLSeriesStatus, IDLSeriesStatusErrorQueue, IDLSeriesStatusStandardEvent, IDLSeriesStatusStatusByte, IDLSeriesMeasurementScope, IDLSeriesMeasurementScopeTrigger, IIviDriver, IServiceProvider, IDisposable, IIviDriverOperation, IIviDriverIdentity, IIviComponentIdentity, IIviDriverUtility, IDLSeriesSystem
	{
        /// <summary>
        /// OPP End property. In LastValue simulation the getter returns whatever the setter last
        /// cached, or 0 before any set. The Default text in the Simulation attribute and the
        /// literal the getter falls back to are both "0"; change them together so the declared and
        /// actual simulated defaults stay the same.
        /// </summary>
        [MindWorks.Nimbus.DriverProperty()]
		[MindWorks.Nimbus.Simulation(MindWorks.Nimbus.SimulationMode.LastValue,Default="0")]
		double IDLSeriesLoadingLevelBOPP.End
		{
			// The lock from AcquireLock is held for the whole write-then-read exchange, so another
			// thread cannot put its own command between this query and its reply. The using block
			// releases it on exit even if Scanf throws.
			[MindWorks.Nimbus.NimbusCompilerModified()]
			get {	using (AcquireLock())
				{
					// The disposal check runs inside the lock, so a concurrent dispose cannot slip
					// in between the check and the I/O that follows.
					CheckDisposed();
                    // In simulation the getter returns from this branch and never touches IO, so
                    // it works with no instrument attached.
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object val;
                        // GetCacheValue reports whether a value has been stored. When it hasn't,
                        // the fallback is used. Example: before any set this returns 0.0, and
                        // after a simulated set of 2.5 it returns 2.5. The (double) cast holds
                        // because the setter caches a double.
                        double simulatedValue = GetCacheValue(out val) ? (double)val : Convert.ToDouble("0");
                        // Errors are polled in the simulated path too, so both branches of the
                        // getter end with the same step.
                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    double tempResult;
                    // The trailing '?' makes this the query form of the setter's command.
                    // PrintfAndFlush sends the whole line immediately, so the instrument has the
                    // query before Scanf waits for the answer.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OPP:END?\n");
					// "%f" parses the numeric reply. "%*t" reads and discards the rest of the
					// response up to the terminator, so nothing is left in the buffer to be
					// misread by the next query.
					IO.FormattedIO.Scanf("%f%*t", out tempResult);
					// Errors are polled only after the reply has been fully read.
					PollInstrumentErrors();
					return tempResult;
				}
			}
			// The setter checks no range or sign. The value goes to the cache or the instrument
			// exactly as given, so any rejection can only surface through PollInstrumentErrors.
			[MindWorks.Nimbus.NimbusCompilerModified()]
			set {	using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						// Caching the value is what makes LastValue simulation work: the next
						// simulated get of this property returns it instead of the default.
						UpdateCacheValue(value);
                        PollInstrumentErrors();
						return;
					}                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OPP:END %0.15g\n", value);
					PollInstrumentErrors();
				}
			}
		}
		/// <summary>
		/// OPP minimum power, built exactly like End but with the MIN mnemonic. The query and set
		/// strings must keep the same mnemonic, or reads and writes would address different
		/// settings.
		/// </summary>
		[MindWorks.Nimbus.DriverProperty()]
		[MindWorks.Nimbus.Simulation(MindWorks.Nimbus.SimulationMode.LastValue,Default="0")]
		double IDLSeriesLoadingLevelBOPP.MinimumPower
		{
			[MindWorks.Nimbus.NimbusCompilerModified()]
			get {	using (AcquireLock())
				{
					CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object val;
                        // Same cache-or-default rule as End: 0.0 until a simulated set stores a
                        // value.
                        double simulatedValue = GetCacheValue(out val) ? (double)val : Convert.ToDouble("0");
                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    double tempResult;
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OPP:MIN?\n");
					IO.FormattedIO.Scanf("%f%*t", out tempResult);
					PollInstrumentErrors();
					return tempResult;
				}
			}
			[MindWorks.Nimbus.NimbusCompilerModified()]
			set {	using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						UpdateCacheValue(value);
                        PollInstrumentErrors();
						return;
					}                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OPP:MIN %0.15g\n", value);
					PollInstrumentErrors();
				}
			}
		}
		/// <summary>
		/// OPP run mode, typed as SweepRunMode, which is a different enum from the Sweep Mode
		/// property below. In simulation the default "Single" is turned into an enum value at run
		/// time by Enum.Parse.
		/// </summary>
		[MindWorks.Nimbus.DriverProperty()]
		[MindWorks.Nimbus.Simulation(MindWorks.Nimbus.SimulationMode.LastValue,Default="Single")]
		SweepRunMode IDLSeriesLoadingLevelBOPP.Mode
		{
			[MindWorks.Nimbus.NimbusCompilerModified()]
			get {	using (AcquireLock())
				{
					CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object value;
                        // If "Single" were not a member name of SweepRunMode, Enum.Parse would
                        // throw ArgumentException on the first simulated read that finds nothing
                        // in the cache. A cached value is cast directly, because the setter stores
                        // a SweepRunMode.
                        SweepRunMode simulatedValue = GetCacheValue(out value) ? (SweepRunMode)value : ((SweepRunMode)Enum.Parse(typeof(SweepRunMode), "Single"));
                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    SweepRunMode tempResult;
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OPP:MOD?\n");
					// "%[^\n]" captures the reply text up to the newline into the enum, then "%*t"
					// discards what remains. The instrument's reply text has to be something the
					// formatter can turn into a SweepRunMode.
					IO.FormattedIO.Scanf("%[^\n]%*t", out tempResult);
					PollInstrumentErrors();
					return tempResult;
				}
			}
			[MindWorks.Nimbus.NimbusCompilerModified()]
			set {	using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						UpdateCacheValue(value);
                        PollInstrumentErrors();
						return;
					}                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OPP:MOD %s\n", value);
					PollInstrumentErrors();
				}
			}
		}
		/// <summary>
		/// OPP period, a double with the same lock, simulation and error-poll structure as End.
		/// Only the PER mnemonic differs.
		/// </summary>
		[MindWorks.Nimbus.DriverProperty()]
		[MindWorks.Nimbus.Simulation(MindWorks.Nimbus.SimulationMode.LastValue,Default="0")]
		double IDLSeriesLoadingLevelBOPP.Period
		{
			[MindWorks.Nimbus.NimbusCompilerModified()]
			get {	using (AcquireLock())
				{
					CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object val;
                        // Returns 0.0 in simulation until a period has been set, then the last
                        // value set.
                        double simulatedValue = GetCacheValue(out val) ? (double)val : Convert.ToDouble("0");
                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    double tempResult;
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OPP:PER?\n");
					IO.FormattedIO.Scanf("%f%*t", out tempResult);
					PollInstrumentErrors();
					return tempResult;
				}
			}
			[MindWorks.Nimbus.NimbusCompilerModified()]
			set {	using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						UpdateCacheValue(value);
                        PollInstrumentErrors();
						return;
					}                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OPP:PER %0.15g\n", value);
					PollInstrumentErrors();
				}
			}
		}
		/// <summary>
		/// OPP recovery time, a double under the REC mnemonic. Its simulation behaviour is the same
		/// as the other OPP doubles.
		/// </summary>
		[MindWorks.Nimbus.DriverProperty()]
		[MindWorks.Nimbus.Simulation(MindWorks.Nimbus.SimulationMode.LastValue,Default="0")]
		double IDLSeriesLoadingLevelBOPP.RecoveryTime
		{
			[MindWorks.Nimbus.NimbusCompilerModified()]
			get {	using (AcquireLock())
				{
					CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object val;
                        double simulatedValue = GetCacheValue(out val) ? (double)val : Convert.ToDouble("0");
                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    double tempResult;
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OPP:REC?\n");
					IO.FormattedIO.Scanf("%f%*t", out tempResult);
					PollInstrumentErrors();
					return tempResult;
				}
			}
			[MindWorks.Nimbus.NimbusCompilerModified()]
			set {	using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						UpdateCacheValue(value);
                        PollInstrumentErrors();
						return;
					}                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OPP:REC %0.15g\n", value);
					PollInstrumentErrors();
				}
			}
		}
		/// <summary>
		/// OPP start value, under the STAR mnemonic. This code does not compare Start with End.
		/// Setting Start 10 and End 1 in simulation is accepted, and the two gets return 10 and 1.
		/// </summary>
		[MindWorks.Nimbus.DriverProperty()]
		[MindWorks.Nimbus.Simulation(MindWorks.Nimbus.SimulationMode.LastValue,Default="0")]
		double IDLSeriesLoadingLevelBOPP.Start
		{
			[MindWorks.Nimbus.NimbusCompilerModified()]
			get {	using (AcquireLock())
				{
					CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object val;
                        double simulatedValue = GetCacheValue(out val) ? (double)val : Convert.ToDouble("0");
                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    double tempResult;
                    // The query mnemonic is the four-letter short form STAR, matching the setter
                    // below.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OPP:STAR?\n");
					IO.FormattedIO.Scanf("%f%*t", out tempResult);
					PollInstrumentErrors();
					return tempResult;
				}
			}
			[MindWorks.Nimbus.NimbusCompilerModified()]
			set {	using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						UpdateCacheValue(value);
                        PollInstrumentErrors();
						return;
					}                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OPP:STAR %0.15g\n", value);
					PollInstrumentErrors();
				}
			}
		}
		/// <summary>
		/// OPP voltage trip, a double under the VTR mnemonic, with the same cache-or-query
		/// structure as the other OPP properties.
		/// </summary>
		[MindWorks.Nimbus.DriverProperty()]
		[MindWorks.Nimbus.Simulation(MindWorks.Nimbus.SimulationMode.LastValue,Default="0")]
		double IDLSeriesLoadingLevelBOPP.VoltageTrip
		{
			[MindWorks.Nimbus.NimbusCompilerModified()]
			get {	using (AcquireLock())
				{
					CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object val;
                        double simulatedValue = GetCacheValue(out val) ? (double)val : Convert.ToDouble("0");
                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    double tempResult;
                    // Reads back the trip value as a float and discards the rest of the line.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OPP:VTR?\n");
					IO.FormattedIO.Scanf("%f%*t", out tempResult);
					PollInstrumentErrors();
					return tempResult;
				}
			}
			[MindWorks.Nimbus.NimbusCompilerModified()]
			set {	using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						UpdateCacheValue(value);
                        PollInstrumentErrors();
						return;
					}                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OPP:VTR %0.15g\n", value);
					PollInstrumentErrors();
				}
			}
		}
		/// <summary>
		/// Open-mode hold time. Open, Short and Table each define a HoldTime property. Because they
		/// are explicit interface implementations, all three can live in one class, and callers
		/// reach each one only through its own interface type.
		/// </summary>
		[MindWorks.Nimbus.DriverProperty()]
		[MindWorks.Nimbus.Simulation(MindWorks.Nimbus.SimulationMode.LastValue,Default="0")]
		double IDLSeriesLoadingLevelBOpen.HoldTime
		{
			[MindWorks.Nimbus.NimbusCompilerModified()]
			get {	using (AcquireLock())
				{
					CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object val;
                        double simulatedValue = GetCacheValue(out val) ? (double)val : Convert.ToDouble("0");
                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    double tempResult;
                    // Queries the OPEN subtree. The Short and Table HoldTime properties use SHOR
                    // and TABL here instead.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OPEN:HOLD?\n");
					IO.FormattedIO.Scanf("%f%*t", out tempResult);
					PollInstrumentErrors();
					return tempResult;
				}
			}
			[MindWorks.Nimbus.NimbusCompilerModified()]
			set {	using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						UpdateCacheValue(value);
                        PollInstrumentErrors();
						return;
					}                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OPEN:HOLD %0.15g\n", value);
					PollInstrumentErrors();
				}
			}
		}
		/// <summary>
		/// Short-mode hold time. Its structure matches Open HoldTime, and only the SHOR node in the
		/// command path differs.
		/// </summary>
		[MindWorks.Nimbus.DriverProperty()]
		[MindWorks.Nimbus.Simulation(MindWorks.Nimbus.SimulationMode.LastValue,Default="0")]
		double IDLSeriesLoadingLevelBShort.HoldTime
		{
			[MindWorks.Nimbus.NimbusCompilerModified()]
			get {	using (AcquireLock())
				{
					CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object val;
                        double simulatedValue = GetCacheValue(out val) ? (double)val : Convert.ToDouble("0");
                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    double tempResult;
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:SHOR:HOLD?\n");
					IO.FormattedIO.Scanf("%f%*t", out tempResult);
					PollInstrumentErrors();
					return tempResult;
				}
			}
			[MindWorks.Nimbus.NimbusCompilerModified()]
			set {	using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						UpdateCacheValue(value);
                        PollInstrumentErrors();
						return;
					}                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:SHOR:HOLD %0.15g\n", value);
					PollInstrumentErrors();
				}
			}
		}
		/// <summary>
		/// The property named Dwell maps to the SWE:TIME mnemonic, not a DWEL one. Search for TIME
		/// when matching this property to instrument commands.
		/// </summary>
		[MindWorks.Nimbus.DriverProperty()]
		[MindWorks.Nimbus.Simulation(MindWorks.Nimbus.SimulationMode.LastValue,Default="0")]
		double IDLSeriesLoadingLevelBSweep.Dwell
		{
			[MindWorks.Nimbus.NimbusCompilerModified()]
			get {	using (AcquireLock())
				{
					CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object val;
                        double simulatedValue = GetCacheValue(out val) ? (double)val : Convert.ToDouble("0");
                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    double tempResult;
                    // Query form of the sweep dwell setting. The reply is parsed as a double.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:SWE:TIME?\n");
					IO.FormattedIO.Scanf("%f%*t", out tempResult);
					PollInstrumentErrors();
					return tempResult;
				}
			}
			[MindWorks.Nimbus.NimbusCompilerModified()]
			set {	using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						UpdateCacheValue(value);
                        PollInstrumentErrors();
						return;
					}                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:SWE:TIME %0.15g\n", value);
					PollInstrumentErrors();
				}
			}
		}
		/// <summary>
		/// Sweep end value, a double under SWE:END. This is separate from OPP End, which uses the
		/// OPP:END path.
		/// </summary>
		[MindWorks.Nimbus.DriverProperty()]
		[MindWorks.Nimbus.Simulation(MindWorks.Nimbus.SimulationMode.LastValue,Default="0")]
		double IDLSeriesLoadingLevelBSweep.End
		{
			[MindWorks.Nimbus.NimbusCompilerModified()]
			get {	using (AcquireLock())
				{
					CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object val;
                        double simulatedValue = GetCacheValue(out val) ? (double)val : Convert.ToDouble("0");
                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    double tempResult;
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:SWE:END?\n");
					IO.FormattedIO.Scanf("%f%*t", out tempResult);
					PollInstrumentErrors();
					return tempResult;
				}
			}
			[MindWorks.Nimbus.NimbusCompilerModified()]
			set {	using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						UpdateCacheValue(value);
                        PollInstrumentErrors();
						return;
					}                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:SWE:END %0.15g\n", value);
					PollInstrumentErrors();
				}
			}
		}
		/// <summary>
		/// Sweep mode, typed as SweepMode. In simulation it defaults to "Current" through
		/// Enum.Parse, and a cached value is cast back to SweepMode.
		/// </summary>
		[MindWorks.Nimbus.DriverProperty()]
		[MindWorks.Nimbus.Simulation(MindWorks.Nimbus.SimulationMode.LastValue,Default="Current")]
		SweepMode IDLSeriesLoadingLevelBSweep.Mode
		{
			[MindWorks.Nimbus.NimbusCompilerModified()]
			get {	using (AcquireLock())
				{
					CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object value;
                        SweepMode simulatedValue = GetCacheValue(out value) ? (SweepMode)value : ((SweepMode)Enum.Parse(typeof(SweepMode), "Current"));
                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    SweepMode tempResult;
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:SWE:MOD?\n");
					// Reads the mode reply up to the newline into the enum. This is the same
					// text-based exchange as OPP Mode.
					IO.FormattedIO.Scanf("%[^\n]%*t", out tempResult);
					PollInstrumentErrors();
					return tempResult;
				}
			}
			[MindWorks.Nimbus.NimbusCompilerModified()]
			set {	using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						UpdateCacheValue(value);
                        PollInstrumentErrors();
						return;
					}                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:SWE:MOD %s\n", value);
					PollInstrumentErrors();
				}
			}
		}
		/// <summary>
		/// Sweep start value, a double under SWE:STAR. Like OPP Start, this code does not check it
		/// against the sweep end.
		/// </summary>
		[MindWorks.Nimbus.DriverProperty()]
		[MindWorks.Nimbus.Simulation(MindWorks.Nimbus.SimulationMode.LastValue,Default="0")]
		double IDLSeriesLoadingLevelBSweep.Start
		{
			[MindWorks.Nimbus.NimbusCompilerModified()]
			get {	using (AcquireLock())
				{
					CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object val;
                        double simulatedValue = GetCacheValue(out val) ? (double)val : Convert.ToDouble("0");
                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    double tempResult;
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:SWE:STAR?\n");
					IO.FormattedIO.Scanf("%f%*t", out tempResult);
					PollInstrumentErrors();
					return tempResult;
				}
			}
			[MindWorks.Nimbus.NimbusCompilerModified()]
			set {	using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						UpdateCacheValue(value);
                        PollInstrumentErrors();
						return;
					}                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:SWE:STAR %0.15g\n", value);
					PollInstrumentErrors();
				}
			}
		}
		/// <summary>
		/// Sweep step count, an int. It uses "%d" both ways, so the value is never formatted as a
		/// float.
		/// </summary>
		[MindWorks.Nimbus.DriverProperty()]
		[MindWorks.Nimbus.Simulation(MindWorks.Nimbus.SimulationMode.LastValue,Default="0")]
		int IDLSeriesLoadingLevelBSweep.Steps
		{
			[MindWorks.Nimbus.NimbusCompilerModified()]
			get {	using (AcquireLock())
				{
					CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object val;
                        // The (int) cast relies on the setter caching an int. Before any set the
                        // simulated value is Convert.ToInt32("0"), which is 0.
                        int simulatedValue = GetCacheValue(out val) ? (int)val : Convert.ToInt32("0");
                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    int tempResult;
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:SWE:STEP?\n");
					// "%d" parses an integer reply. A reply in floating-point form may not parse
					// as expected here.
					IO.FormattedIO.Scanf("%d%*t", out tempResult);
					PollInstrumentErrors();
					return tempResult;
				}
			}
			[MindWorks.Nimbus.NimbusCompilerModified()]
			set {	using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						UpdateCacheValue(value);
                        PollInstrumentErrors();
						return;
					}                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:SWE:STEP %d\n", value);
					PollInstrumentErrors();
				}
			}
		}
		/// <summary>
		/// Sweep type, typed as SweepType. Its simulated default is "Linear", parsed by Enum.Parse
		/// when the cache is empty.
		/// </summary>
		[MindWorks.Nimbus.DriverProperty()]
		[MindWorks.Nimbus.Simulation(MindWorks.Nimbus.SimulationMode.LastValue,Default="Linear")]
		SweepType IDLSeriesLoadingLevelBSweep.Type
		{
			[MindWorks.Nimbus.NimbusCompilerModified()]
			get {	using (AcquireLock())
				{
					CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object value;
                        SweepType simulatedValue = GetCacheValue(out value) ? (SweepType)value : ((SweepType)Enum.Parse(typeof(SweepType), "Linear"));
                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    SweepType tempResult;
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:SWE:TYPE?\n");
					// Reads the type reply as text up to the newline into SweepType.
					IO.FormattedIO.Scanf("%[^\n]%*t", out tempResult);
					PollInstrumentErrors();
					return tempResult;
				}
			}
			[MindWorks.Nimbus.NimbusCompilerModified()]
			set {	using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						UpdateCacheValue(value);
                        PollInstrumentErrors();
						return;
					}                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:SWE:TYPE %s\n", value);
					PollInstrumentErrors();
				}
			}
		}
		/// <summary>
		/// Table-mode hold time, a double under TABL:HOLD, with the same lock, cache and error-poll
		/// structure as the other HoldTime properties.
		/// </summary>
		[MindWorks.Nimbus.DriverProperty()]
		[MindWorks.Nimbus.Simulation(MindWorks.Nimbus.SimulationMode.LastValue,Default="0")]
		double IDLSeriesLoadingLevelBTable.HoldTime
		{
			[MindWorks.Nimbus.NimbusCompilerModified()]
			get {	using (AcquireLock())
				{
					CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object val;
                        double simulatedValue = GetCacheValue(out val) ? (double)val : Convert.ToDouble("0");
                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    double tempResult;
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:TABL:HOLD?\n");
					IO.FormattedIO.Scanf("%f%*t", out tempResult);
					PollInstrumentErrors();
					return tempResult;
				}
			}
			[MindWorks.Nimbus.NimbusCompilerModified()]
			set {	using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						UpdateCacheValue(value);
                        PollInstrumentErrors();
						return;
					}                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:TABL:HOLD %0.15g\n", value);
					PollInstrumentErrors();
				}
			}
		}
		/// <summary>
		/// Table entry count is read-only: there is no setter, and its simulation mode is
		/// ConstantValue rather than LastValue.
		/// </summary>
		[MindWorks.Nimbus.DriverProperty()]
		[MindWorks.Nimbus.Simulation(MindWorks.Nimbus.SimulationMode.ConstantValue,Default="0")]
		int IDLSeriesLoadingLevelBTable.EntryCount
		{
			[MindWorks.Nimbus.NimbusCompilerModified()]
			get {	using (AcquireLock())
				{
					CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // The simulated branch skips the cache entirely, so the count is always 0
                        // in simulation no matter what other table settings were made.
                        int simulatedValue = Convert.ToInt32("0");
                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    int tempResult;
                    // Queries TABL:POIN:NUM, the number of table points the instrument holds.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:TABL:POIN:NUM?\n");
					// The count is parsed as an integer, and the rest of the reply line is
					// discarded.
					IO.FormattedIO.Scanf("%d%*t", out tempResult);
					PollInstrumentErrors();
					return tempResult;
				}
			}
		}
	}
}
