/*
 * Exposes the instrument's measurement scope, its trigger settings, and the loading and standard
 * history readouts as explicit interface members on one driver object, turning each into a text
 * query or command over the formatted I/O session. Each member takes the driver lock and checks
 * the object is not disposed, then either answers from simulation or talks to the instrument,
 * calling PollInstrumentErrors before a normal return. In simulation, settable properties
 * round-trip through UpdateCacheValue and GetCacheValue, while read-only ones and data queries
 * return fixed defaults or empty arrays. The navigation properties return this, so the scope,
 * trigger and history interfaces are views of the same instance and share its session, lock and
 * cache. Bulk replies are split on semicolons into entries and on commas into fields, then parsed
 * with the invariant culture.
 */
using System;
using System.Globalization;
using MindWorks.Nimbus;
using Ivi.Visa;

namespace Dorletix.DLSeries
{
    public sealed partial class DLSeries : Driver, IDLSeries, IDLSeriesDigital, IDLSeriesDigitalPort1, IDLSeriesDigitalPort2, IDLSeriesLoading, IDLSeriesLoadingBatteryTest, IDLSeriesLoadingFilter, IDLSeriesLoadingLevelA, IDLSeriesLoadingLevelB, IDLSeriesLoadingLevelBArbitrary, IDLSeriesLoadingLevelBBasic, IDLSeriesLoadingLevelBOCP, IDLSeriesLoadingLevelBOpen, IDLSeriesLoadingLevelBOPP, IDLSeriesLoadingLevelBShort, IDLSeriesLoadingLevelBSweep, IDLSeriesLoadingLevelBTable, IDLSeriesLoadingLevelAArbitrary, IDLSeriesLoadingLevelABasic, IDLSeriesLoadingLevelAOCP, IDLSeriesLoadingLevelAOpen, IDLSeriesLoadingLevelAOPP, IDLSeriesLoadingLevelAShort, IDLSeriesLoadingLevelASweep, IDLSeriesLoadingLevelATable, IDLSeriesLoadingOperation, IDLSeriesLoadingPulseLimit, IDLSeriesLoadingSoftStart, IDLSeriesMeasurement, IDLSeriesMeasurementLoadingHistory, IDLSeriesMeasurementRealTime, IDLSeriesMeasurementStandardHistory, IDLSeriesStatus, IDLSeriesStatusErrorQueue, IDLSeriesStatusStandardEvent, IDLSeriesStatusStatusByte, IDLSeriesMeasurementScope, IDLSeriesMeasurementScopeTrigger, Ivi.Driver.IIviDriver, IServiceProvider, IDisposable, Ivi.Driver.IIviDriverOperation, Ivi.Driver.IIviDriverIdentity, Ivi.Driver.IIviComponentIdentity, Ivi.Driver.IIviDriverUtility, IDLSeriesSystem
    {
        /// <summary>
        /// Reads one voltage/current pair from the instrument in a single query and wraps it in a
        /// VoltageCurrentResult; in simulation it returns a default-constructed result without any
        /// I/O.
        /// </summary>
        [DriverMethod]
        VoltageCurrentResult IDLSeriesMeasurement.QueryLast()
        {
            // The lock is held for the whole write-then-read exchange, so another thread cannot
            // slip a command between the query and its reply; disposing the returned object
            // releases it even when parsing throws.
            using (AcquireLock())
            {
                CheckDisposed();

                // Simulation is checked before any I/O, so a simulated session never touches the
                // VISA connection; errors are still polled to keep the same call pattern as the
                // real path.
                if (Session.InitOptions.SimulationEnabled)
                {
                    var simulatedResults = new VoltageCurrentResult();
                    PollInstrumentErrors();
                    return simulatedResults;
                }

                // PrintfAndFlush sends the query and flushes it at once, which is needed before
                // Scanf can wait for the reply.
                IO.FormattedIO.PrintfAndFlush("MEAS:COMM?\n");
                double voltage;
                double current;
                // The reply is expected as two numbers separated by a comma, for example
                // "12.5,1.25" gives voltage 12.5 and current 1.25; the %*t part reads and discards
                // whatever remains up to the terminator so the next query starts from an empty
                // buffer.
                IO.FormattedIO.Scanf("%f,%f%*t", out voltage, out current);

                // The result is built before polling errors, so an instrument error raised by
                // PollInstrumentErrors discards it rather than returning a possibly bad reading.
                var results = new VoltageCurrentResult(voltage, current);

                PollInstrumentErrors();
                return results;
            }
        }


        /// <summary>
        /// Navigation property: it returns this object typed as the scope interface, so no extra
        /// state exists for the scope; SuppressPollInstrumentErrors is set because no instrument
        /// I/O happens here.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IDLSeriesMeasurementScope IDLSeriesMeasurement.Scope
        {
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();
                    // Returning inside the using block still releases the lock on exit; the lock
                    // here only serializes the disposed check with other members.
                    return this;
                }
            }
        }

        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IDLSeriesMeasurementLoadingHistory IDLSeriesMeasurement.LoadingHistory
        {
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();
                    return this;
                }
            }
        }

        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IDLSeriesMeasurementStandardHistory IDLSeriesMeasurement.StandardHistory
        {
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();
                    return this;
                }
            }
        }

        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IDLSeriesMeasurementRealTime IDLSeriesMeasurement.RealTime
        {
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();
                    return this;
                }
            }
        }


        /// <summary>
        /// Scope bandwidth as a double; in simulation it returns the last value written through the
        /// setter, or 0 before any write, matching the attribute's LastValue mode and default.
        /// </summary>
        [DriverProperty, Simulation(SimulationMode.LastValue, Default = "0")]
        double IDLSeriesMeasurementScope.Bandwidth
        {
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        double simulationResult;
                        object lastSetValue;
                        // GetCacheValue reports whether a value was stored by an earlier
                        // UpdateCacheValue call; the unboxing cast to double relies on the setter
                        // having stored a double.
                        var useLastSet = GetCacheValue(out lastSetValue);
                        simulationResult = useLastSet ? (double)lastSetValue : Convert.ToDouble("0");
                        PollInstrumentErrors();
                        return simulationResult;
                    }

                    // The getter and setter use the same command stem, with a trailing question
                    // mark for the query form.
                    IO.FormattedIO.PrintfAndFlush("MEAS:SCOP:BAND?\n");
                    double valueResult;
                    // %f reads one floating-point number and %*t drops the rest of the line, so
                    // any trailing text after the number is ignored rather than left in the
                    // buffer.
                    IO.FormattedIO.Scanf("%f%*t", out valueResult);

                    PollInstrumentErrors();
                    return valueResult;
                }
            }

            set
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // In simulation the value is only cached, with no range check, so a later
                        // get returns exactly what was set here.
                        UpdateCacheValue(value);
                        PollInstrumentErrors();
                        return;
                    }

                    // %0.15g writes up to fifteen significant digits in the shortest form, for
                    // example 0.1 goes out as "0.1" and 2500 as "2500".
                    IO.FormattedIO.PrintfAndFlush("MEAS:SCOP:BAND %0.15g\n", value);

                    PollInstrumentErrors();
                }
            }
        }


        /// <summary>
        /// Scope capture interval, read and written through the same command stem; it follows the
        /// same simulation, lock and error-poll pattern as Bandwidth.
        /// </summary>
        [DriverProperty, Simulation(SimulationMode.LastValue, Default = "0")]
        double IDLSeriesMeasurementScope.CaptureInterval
        {
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        double simulationResult;
                        object lastSetValue;
                        var useLastSet = GetCacheValue(out lastSetValue);
                        simulationResult = useLastSet ? (double)lastSetValue : Convert.ToDouble("0");
                        PollInstrumentErrors();
                        return simulationResult;
                    }

                    IO.FormattedIO.PrintfAndFlush("MEAS:SCOP:TIM?\n");
                    double valueResult;
                    IO.FormattedIO.Scanf("%f%*t", out valueResult);

                    PollInstrumentErrors();
                    return valueResult;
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

                    IO.FormattedIO.PrintfAndFlush("MEAS:SCOP:TIM %0.15g\n", value);

                    PollInstrumentErrors();
                }
            }
        }


        /// <summary>
        /// Reads the whole captured scope record as one line and turns it into an array of
        /// voltage/current pairs in the order the instrument sent them.
        /// </summary>
        [DriverMethod]
        VoltageCurrentResult[] IDLSeriesMeasurementScope.QueryData()
        {
            using (AcquireLock())
            {
                CheckDisposed();

                // Simulation yields an empty array, not null, so callers can iterate the result
                // without a null check.
                if (Session.InitOptions.SimulationEnabled)
                {
                    var simulatedResult = new VoltageCurrentResult[0];
                    PollInstrumentErrors();
                    return simulatedResult;
                }

                IO.FormattedIO.PrintfAndFlush("MEAS:SCOP:DATA?\n");
                // ReadLine takes the full reply at once, since the record may be long and holds a
                // variable number of pairs.
                var scopeResults = IO.FormattedIO.ReadLine();

                // Empty pieces are dropped, so a trailing semicolon or an empty reply gives no
                // entries; for example "1.5,0.2;1.6,0.21;" yields two entries, and an empty line
                // yields an empty array.
                var entries = scopeResults.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                var results = new global::System.Collections.Generic.List<VoltageCurrentResult>();
                foreach (var entry in entries)
                {
                    var values = entry.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    // Each entry must split into exactly two fields; "1.5" alone or "1.5,0.2,9"
                    // makes the call throw, and no partial results are returned.
                    if (values.Length != 2)
                    {
                        throw ErrorService.UnexpectedResponse("Expected pairs of voltage and current results.");
                    }

                    double voltage;
                    double current;
                    // Invariant culture makes the period the decimal separator whatever the host
                    // locale, and NumberStyles.Float accepts signs, decimals and exponents such as
                    // "1.2E-3"; the second parse runs only if the first succeeds.
                    if (!Double.TryParse(values[0], NumberStyles.Float, CultureInfo.InvariantCulture, out voltage) || !Double.TryParse(values[1], NumberStyles.Float, CultureInfo.InvariantCulture, out current))
                    {
                        throw ErrorService.UnexpectedResponse("Expected numeric data for voltage and current results.");
                    }

                    results.Add(new VoltageCurrentResult(voltage, current));
                }

                PollInstrumentErrors();
                return results.ToArray();
            }
        }


        /// <summary>
        /// Starts a scope capture; the run mode is written through %s, so the command carries the
        /// text form of the enum value.
        /// </summary>
        [DriverMethod]
        void IDLSeriesMeasurementScope.Start(SweepRunMode runMode)
        {
            using (AcquireLock())
            {
                CheckDisposed();

                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }

                // No validation of runMode happens here; any value the enum holds is sent as
                // given, and the instrument's reaction surfaces through PollInstrumentErrors.
                IO.FormattedIO.PrintfAndFlush("MEAS:SCOP:RUN %s\n", runMode);

                PollInstrumentErrors();
            }
        }


        /// <summary>
        /// Stops a running capture by sending the run command with the fixed STOP argument rather
        /// than a run-mode value.
        /// </summary>
        [DriverMethod]
        void IDLSeriesMeasurementScope.Stop()
        {
            using (AcquireLock())
            {
                CheckDisposed();

                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }

                IO.FormattedIO.PrintfAndFlush("MEAS:SCOP:RUN STOP\n");

                PollInstrumentErrors();
            }
        }


        /// <summary>
        /// Read-only capture state; in simulation it is the constant StoppedNoData, parsed from its
        /// name each call, and nothing the caller does changes it.
        /// </summary>
        [DriverProperty, Simulation(SimulationMode.ConstantValue, Default = "StoppedNoData")]
        ScopeCaptureStatus IDLSeriesMeasurementScope.Status
        {
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        var simulationResult = (ScopeCaptureStatus)Enum.Parse(typeof(ScopeCaptureStatus), "StoppedNoData");
                        PollInstrumentErrors();
                        return simulationResult;
                    }

                    IO.FormattedIO.PrintfAndFlush("MEAS:SCOP:STAT?\n");
                    ScopeCaptureStatus valueResult;
                    // %[^\n] takes all text up to the newline and the formatted I/O layer converts
                    // it into the ScopeCaptureStatus output; %*t then clears the rest of the
                    // reply.
                    IO.FormattedIO.Scanf("%[^\n]%*t", out valueResult);

                    PollInstrumentErrors();
                    return valueResult;
                }
            }
        }


        /// <summary>
        /// Same navigation pattern as Scope: the trigger settings live on this same object, so this
        /// returns this typed as the trigger interface.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IDLSeriesMeasurementScopeTrigger IDLSeriesMeasurementScope.Trigger
        {
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();
                    return this;
                }
            }
        }
        /// <summary>
        /// Trigger current level as a double, using the same last-value simulation and %0.15g
        /// formatting as the other double settings.
        /// </summary>
        [DriverProperty, Simulation(SimulationMode.LastValue, Default = "0")]
        double IDLSeriesMeasurementScopeTrigger.CurrentLevel
        {
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        double simulationResult;
                        object lastSetValue;
                        var useLastSet = GetCacheValue(out lastSetValue);
                        simulationResult = useLastSet ? (double)lastSetValue : Convert.ToDouble("0");
                        PollInstrumentErrors();
                        return simulationResult;
                    }

                    IO.FormattedIO.PrintfAndFlush("MEAS:SCOP:TRIG:ALEV?\n");
                    double valueResult;
                    IO.FormattedIO.Scanf("%f%*t", out valueResult);

                    PollInstrumentErrors();
                    return valueResult;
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

                    IO.FormattedIO.PrintfAndFlush("MEAS:SCOP:TRIG:ALEV %0.15g\n", value);

                    PollInstrumentErrors();
                }
            }
        }


        /// <summary>
        /// Trigger position as a double; the query and the set share one command stem and the same
        /// lock, simulation and error-poll steps.
        /// </summary>
        [DriverProperty, Simulation(SimulationMode.LastValue, Default = "0")]
        double IDLSeriesMeasurementScopeTrigger.Position
        {
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        double simulationResult;
                        object lastSetValue;
                        var useLastSet = GetCacheValue(out lastSetValue);
                        simulationResult = useLastSet ? (double)lastSetValue : Convert.ToDouble("0");
                        PollInstrumentErrors();
                        return simulationResult;
                    }

                    IO.FormattedIO.PrintfAndFlush("MEAS:SCOP:TRIG:POS?\n");
                    double valueResult;
                    IO.FormattedIO.Scanf("%f%*t", out valueResult);

                    PollInstrumentErrors();
                    return valueResult;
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

                    IO.FormattedIO.PrintfAndFlush("MEAS:SCOP:TRIG:POS %0.15g\n", value);

                    PollInstrumentErrors();
                }
            }
        }


        /// <summary>
        /// Trigger step is an integer, so it uses %d both when writing and reading, and the
        /// simulation default converts "0" to the int 0.
        /// </summary>
        [DriverProperty, Simulation(SimulationMode.LastValue, Default = "0")]
        int IDLSeriesMeasurementScopeTrigger.Step
        {
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        int simulationResult;
                        object lastSetValue;
                        var useLastSet = GetCacheValue(out lastSetValue);
                        // The cast is to int here, so the cached object must have been stored as
                        // an int, which the int-typed setter guarantees.
                        simulationResult = useLastSet ? (int)lastSetValue : Convert.ToInt32("0");
                        PollInstrumentErrors();
                        return simulationResult;
                    }

                    IO.FormattedIO.PrintfAndFlush("MEAS:SCOP:TRIG:STEP?\n");
                    int valueResult;
                    // %d reads a whole number only; a reply in decimal form would not fit this
                    // conversion.
                    IO.FormattedIO.Scanf("%d%*t", out valueResult);

                    PollInstrumentErrors();
                    return valueResult;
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

                    // %d sends the integer in plain decimal, for example 5 goes out as
                    // "MEAS:SCOP:TRIG:STEP 5".
                    IO.FormattedIO.PrintfAndFlush("MEAS:SCOP:TRIG:STEP %d\n", value);

                    PollInstrumentErrors();
                }
            }
        }


        [DriverProperty, Simulation(SimulationMode.LastValue, Default = "0")]
        double IDLSeriesMeasurementScopeTrigger.VoltageLevel
        {
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        double simulationResult;
                        object lastSetValue;
                        var useLastSet = GetCacheValue(out lastSetValue);
                        simulationResult = useLastSet ? (double)lastSetValue : Convert.ToDouble("0");
                        PollInstrumentErrors();
                        return simulationResult;
                    }

                    IO.FormattedIO.PrintfAndFlush("MEAS:SCOP:TRIG:VLEV?\n");
                    double valueResult;
                    IO.FormattedIO.Scanf("%f%*t", out valueResult);

                    PollInstrumentErrors();
                    return valueResult;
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

                    IO.FormattedIO.PrintfAndFlush("MEAS:SCOP:TRIG:VLEV %0.15g\n", value);

                    PollInstrumentErrors();
                }
            }
        }


        /// <summary>
        /// Trigger mode as a ScopeTriggerMode enum; in simulation it returns the last set value, or
        /// None parsed from its name before any set.
        /// </summary>
        [DriverProperty, Simulation(SimulationMode.LastValue, Default = "None")]
        ScopeTriggerMode IDLSeriesMeasurementScopeTrigger.Mode
        {
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        ScopeTriggerMode simulationResult;
                        object lastSetValue;
                        var useLastSet = GetCacheValue(out lastSetValue);
                        // Enum.Parse with the name "None" throws if the enum has no member of that
                        // name; the cached path is taken instead once a value has been set.
                        simulationResult = useLastSet ? (ScopeTriggerMode)lastSetValue : (ScopeTriggerMode)Enum.Parse(typeof(ScopeTriggerMode), "None");
                        PollInstrumentErrors();
                        return simulationResult;
                    }

                    IO.FormattedIO.PrintfAndFlush("MEAS:SCOP:TRIG:MOD?\n");
                    ScopeTriggerMode valueResult;
                    // The mode is read as the text up to the newline and converted into the enum
                    // by the formatted I/O layer, mirroring the %s used by the setter.
                    IO.FormattedIO.Scanf("%[^\n]%*t", out valueResult);

                    PollInstrumentErrors();
                    return valueResult;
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

                    // The enum is written through %s, so the getter's text reply and the setter's
                    // text argument go through the same text form.
                    IO.FormattedIO.PrintfAndFlush("MEAS:SCOP:TRIG:MOD %s\n", value);

                    PollInstrumentErrors();
                }
            }
        }


        /// <summary>
        /// End time of the loading history as a DateTime; simulation returns the constant parsed
        /// from "1/1/0001" and never the instrument's value.
        /// </summary>
        [DriverProperty, Simulation(SimulationMode.ConstantValue, Default = "1/1/0001")]
        DateTime IDLSeriesMeasurementLoadingHistory.End
        {
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // The constant is parsed on each call rather than stored, so every
                        // simulated read returns a fresh value with no shared state.
                        var simulationResult = Convert.ToDateTime("1/1/0001");
                        PollInstrumentErrors();
                        return simulationResult;
                    }

                    IO.FormattedIO.PrintfAndFlush("MEAS:HIST:LOAD:END?\n");
                    string rawResult;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out rawResult);
                    DateTime valueResult;
                    // The raw line is parsed with DateTime.TryParse using the current culture's
                    // rules; a reply that cannot be parsed throws UnexpectedResponse before errors
                    // are polled.
                    if (!DateTime.TryParse(rawResult, out valueResult))
                    {
                        throw ErrorService.UnexpectedResponse();
                    }

                    PollInstrumentErrors();
                    return valueResult;
                }
            }
        }


        /// <summary>
        /// Start time of the loading history, following the same read-line-then-parse steps and
        /// constant simulation value as End.
        /// </summary>
        [DriverProperty, Simulation(SimulationMode.ConstantValue, Default = "1/1/0001")]
        DateTime IDLSeriesMeasurementLoadingHistory.Start
        {
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        var simulationResult = Convert.ToDateTime("1/1/0001");
                        PollInstrumentErrors();
                        return simulationResult;
                    }

                    IO.FormattedIO.PrintfAndFlush("MEAS:HIST:LOAD:STAR?\n");
                    string rawResult;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out rawResult);
                    DateTime valueResult;
                    if (!DateTime.TryParse(rawResult, out valueResult))
                    {
                        throw ErrorService.UnexpectedResponse();
                    }

                    PollInstrumentErrors();
                    return valueResult;
                }
            }
        }
        /// <summary>
        /// Span of the loading history as a double; read-only, and simulation returns the constant
        /// 0 instead of a cached value.
        /// </summary>
        [DriverProperty, Simulation(SimulationMode.ConstantValue, Default = "0")]
        double IDLSeriesMeasurementLoadingHistory.Span
        {
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        var simulationResult = Convert.ToDouble("0");
                        PollInstrumentErrors();
                        return simulationResult;
                    }

                    IO.FormattedIO.PrintfAndFlush("MEAS:HIST:LOAD:SPAN?\n");
                    double valueResult;
                    IO.FormattedIO.Scanf("%f%*t", out valueResult);

                    PollInstrumentErrors();
                    return valueResult;
                }
            }
        }


        /// <summary>
        /// Whether loading history recording is running; simulation reports true as a constant.
        /// </summary>
        [DriverProperty, Simulation(SimulationMode.ConstantValue, Default = "True")]
        bool IDLSeriesMeasurementLoadingHistory.IsRunning
        {
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // Convert.ToBoolean accepts "True" case-insensitively, so this yields
                        // true.
                        var simulationResult = Convert.ToBoolean("True");
                        PollInstrumentErrors();
                        return simulationResult;
                    }

                    IO.FormattedIO.PrintfAndFlush("MEAS:HIST:LOAD:RUN?\n");
                    bool valueResult;
                    // The reply text up to the newline is converted into the bool by the formatted
                    // I/O layer; the exact text it accepts depends on that layer.
                    IO.FormattedIO.Scanf("%[^\n]%*t", out valueResult);

                    PollInstrumentErrors();
                    return valueResult;
                }
            }
        }


        /// <summary>
        /// Queries loading history for a requested entry count, time window and data kind, and
        /// returns one HistoryDataEntry per semicolon-separated group in the reply.
        /// </summary>
        [DriverMethod]
        HistoryDataEntry[] IDLSeriesMeasurementLoadingHistory.QueryData(int numberOfEntries, double startTime, double endTime, HistoryDataKind dataKind)
        {
            using (AcquireLock())
            {
                CheckDisposed();

                if (Session.InitOptions.SimulationEnabled)
                {
                    var simulatedResult = new HistoryDataEntry[0];
                    PollInstrumentErrors();
                    return simulatedResult;
                }

                // Arguments go out in order as count, start, end, kind; for example 10, 0.0, 60.0
                // produces "MEAS:HIST:LOAD:DATA? 10,0,60," followed by the text of dataKind.
                IO.FormattedIO.PrintfAndFlush("MEAS:HIST:LOAD:DATA? %d,%0.15g,%0.15g,%s\n", numberOfEntries, startTime, endTime, dataKind);
                string rawResult;
                IO.FormattedIO.Scanf("%[^\n]%*t", out rawResult);

                // Trim strips surrounding whitespace first, so stray spaces or carriage returns at
                // either end do not end up inside the first or last entry.
                var entries = rawResult.Trim().Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                var results = new global::System.Collections.Generic.List<HistoryDataEntry>();
                foreach (var entry in entries)
                {
                    var values = entry.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    // Each entry is read as maximum, average, minimum, in that order. For example,
                    // "12.5,12.0,11.5;2.0,1.5,1.0" gives two entries.
                    if (values.Length != 3)
                    {
                        // A group with two or four fields stops the whole query with
                        // UnexpectedResponse instead of returning the entries parsed so far.
                        throw ErrorService.UnexpectedResponse("Expected history data to be in sets of three values.");
                    }

                    double maximum;
                    double average;
                    double minimum;
                    // All three fields must parse as invariant-culture floats; the first failure
                    // short-circuits the rest and the call throws.
                    if (!double.TryParse(values[0], NumberStyles.Float, CultureInfo.InvariantCulture, out maximum) || !Double.TryParse(values[1], NumberStyles.Float, CultureInfo.InvariantCulture, out average) || !Double.TryParse(values[2], NumberStyles.Float, CultureInfo.InvariantCulture, out minimum))
                    {
                        throw ErrorService.UnexpectedResponse("Non-numeric response in history data.");
                    }

                    results.Add(new HistoryDataEntry(maximum, average, minimum));
                }

                // Errors are polled only once the whole reply has parsed, so a parse failure skips
                // the poll and leaves any queued instrument error for a later call.
                PollInstrumentErrors();
                return results.ToArray();
            }
        }

        /// <summary>
        /// Same request and parsing as the loading history query but for the standard history
        /// command; each group of three fields maps in order to maximum, average and minimum.
        /// </summary>
        [DriverMethod]
        HistoryDataEntry[] IDLSeriesMeasurementStandardHistory.QueryData(int numberOfEntries, double startTime, double endTime, HistoryDataKind dataKind)
        {
            using (AcquireLock())
            {
                CheckDisposed();

                if (Session.InitOptions.SimulationEnabled)
                {
                    var simulatedResult = new HistoryDataEntry[0];
                    PollInstrumentErrors();
                    return simulatedResult;
                }

                IO.FormattedIO.PrintfAndFlush("MEAS:HIST:STAN:DATA? %d,%0.15g,%0.15g,%s\n", numberOfEntries, startTime, endTime, dataKind);
                string rawResult;
                IO.FormattedIO.Scanf("%[^\n]%*t", out rawResult);

                // An empty or whitespace-only reply becomes an empty array here, since Trim
                // followed by RemoveEmptyEntries leaves no entries.
                var entries = rawResult.Trim().Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                var results = new global::System.Collections.Generic.List<HistoryDataEntry>();
                foreach (var entry in entries)
                {
                    var values = entry.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    // The count check runs before any parsing, so a malformed group is reported as
                    // a shape error rather than a numeric one.
                    if (values.Length != 3)
                    {
                        throw ErrorService.UnexpectedResponse("Expected history data to be in sets of three values.");
                    }

                    double maximum;
                    double average;
                    double minimum;
                    if (!double.TryParse(values[0], NumberStyles.Float, CultureInfo.InvariantCulture, out maximum) || !Double.TryParse(values[1], NumberStyles.Float, CultureInfo.InvariantCulture, out average) || !Double.TryParse(values[2], NumberStyles.Float, CultureInfo.InvariantCulture, out minimum))
                    {
                        throw ErrorService.UnexpectedResponse("Non-numeric response in history data.");
                    }

                    results.Add(new HistoryDataEntry(maximum, average, minimum));
                }

                PollInstrumentErrors();
                return results.ToArray();
            }
        }


        /// <summary>
        /// End time of the standard history; it uses the same query-line-then-DateTime.TryParse
        /// steps as the loading history End, with its own command stem.
        /// </summary>
        [DriverProperty, Simulation(SimulationMode.ConstantValue, Default = "1/1/0001")]
        DateTime IDLSeriesMeasurementStandardHistory.End
        {
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        var simulationResult = Convert.ToDateTime("1/1/0001");
                        PollInstrumentErrors();
                        return simulationResult;
                    }

                    IO.FormattedIO.PrintfAndFlush("MEAS:HIST:STAN:END?\n");
                    string rawResult;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out rawResult);
                    DateTime valueResult;
                    // A reply that does not parse as a date throws UnexpectedResponse, and the
                    // lock is still released by the enclosing using block.
                    if (!DateTime.TryParse(rawResult, out valueResult))
                    {
                        throw ErrorService.UnexpectedResponse();
                    }

                    PollInstrumentErrors();
                    return valueResult;
                }
            }
        }
    }
}
