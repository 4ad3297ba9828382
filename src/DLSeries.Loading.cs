/*
 * Exposes the loading settings and actions of the DL Series as explicit interface members of the
 * driver: current-limit filters, battery test, operation control, Level A mode selection and Level
 * A arbitrary entries. Every accessor follows one order: take the driver lock, check for disposal,
 * then either use the simulation cache or exchange SCPI text with the instrument, and finally poll
 * instrument errors before returning. In simulation no I/O happens; settable values are stored
 * with UpdateCacheValue and read back with GetCacheValue, falling back to the value named in each
 * Simulation attribute. The Level A sub-interface getters return the driver object itself, so
 * every sub-interface shares this one instance's lock and cache.
 */
using System;
using System.Linq;

namespace Dorletix.DLSeries
{
    using MindWorks.Nimbus;

    /// <summary>
    /// Implements the SCPI driver for the Dorletix DL Series.
    /// </summary>
    public sealed partial class DLSeries
    {
        /// <summary>
        /// Gets or sets a value indicating whether the falling-current
        /// time filter is enabled.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "True")]
        bool IDLSeriesLoadingFilter.FallingCurrentTimeFilterEnabled
        {
            // Returns the filter enable state: from the simulation cache, or by querying the
            // instrument and parsing its one-line reply.
            get
            {
                // The lock is held until the end of the using block, so the command, its reply and
                // the error poll are not interleaved with another caller that also goes through
                // AcquireLock.
                using (this.AcquireLock())
                {
                    // Checked inside the lock and before any cache access or I/O.
                    this.CheckDisposed();

                    bool result;
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        object cached;
                        // When GetCacheValue returns false, true is used; this must stay equal to
                        // the attribute's Default of "True", or a simulated read before the first
                        // set would disagree with the declared default.
                        result = this.GetCacheValue(out cached) ? (bool)cached : true;
                    }
                    else
                    {
                        this.IO.FormattedIO.PrintfAndFlush("SOUR:COMM:LIM:FALL:FILT:ENAB?\n");
                        // %[^\n] takes the reply text up to the newline and converts it to bool;
                        // %*t discards the rest of the response through its terminator, so the
                        // next query does not read leftover text.
                        this.IO.FormattedIO.Scanf<bool>("%[^\n]%*t", out result);
                    }

                    // Runs in both branches and after the exchange, so a device error raised by
                    // the query is seen before the value is returned.
                    this.PollInstrumentErrors();
                    return result;
                }
            }

            // Sends the new enable state, or in simulation only records it for the getter to
            // return.
            set
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();

                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        // Nothing is validated here; whatever is stored is exactly what the next
                        // simulated get returns.
                        this.UpdateCacheValue(value);
                    }
                    else
                    {
                        // The bool goes out through %s, so the command carries the value's text
                        // form after a single space.
                        this.IO.FormattedIO.PrintfAndFlush("SOUR:COMM:LIM:FALL:FILT:ENAB %s\n", value);
                    }

                    this.PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets or sets the rising-current filter limit.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
        double IDLSeriesLoadingFilter.RisingCurrentFilter
        {
            // Reads the rising-current limit as a double, defaulting to 0.0 in simulation until a
            // value has been set.
            get
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();

                    double result;
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        object cached;
                        // The fallback 0.0 matches the attribute's Default of "0".
                        result = this.GetCacheValue(out cached) ? (double)cached : 0.0;
                    }
                    else
                    {
                        this.IO.FormattedIO.PrintfAndFlush("SOUR:COMM:LIM:RIS:CURR:LIM?\n");
                        // %f parses the reply as a floating-point number; %*t then drops the
                        // remaining terminator.
                        this.IO.FormattedIO.Scanf<double>("%f%*t", out result);
                    }

                    this.PollInstrumentErrors();
                    return result;
                }
            }

            set
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();

                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        this.UpdateCacheValue(value);
                    }
                    else
                    {
                        // %0.15g writes up to 15 significant digits without trailing zeros: 2.5
                        // goes out as "SOUR:COMM:LIM:RIS:CURR:LIM 2.5", while 0.000001 has an
                        // exponent below -4 and goes out as "1e-06".
                        this.IO.FormattedIO.PrintfAndFlush("SOUR:COMM:LIM:RIS:CURR:LIM %0.15g\n", value);
                    }

                    this.PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the rising-current
        /// filter is enabled.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "True")]
        bool IDLSeriesLoadingFilter.RisingCurrentFilterEnabled
        {
            // Same pattern as the falling-current flag, against the rising-current enable command.
            get
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();

                    bool result;
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        object cached;
                        result = this.GetCacheValue(out cached) ? (bool)cached : true;
                    }
                    else
                    {
                        this.IO.FormattedIO.PrintfAndFlush("SOUR:COMM:LIM:RIS:CURR:ENAB?\n");
                        // The reply line is read whole and converted to bool, as for the other
                        // enable flags.
                        this.IO.FormattedIO.Scanf<bool>("%[^\n]%*t", out result);
                    }

                    this.PollInstrumentErrors();
                    return result;
                }
            }

            set
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();

                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        this.UpdateCacheValue(value);
                    }
                    else
                    {
                        // Written with %s, the same text form used by every bool setter in this
                        // class.
                        this.IO.FormattedIO.PrintfAndFlush("SOUR:COMM:LIM:RIS:CURR:ENAB %s\n", value);
                    }

                    this.PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets or sets the rising-current filter time.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
        double IDLSeriesLoadingFilter.RisingCurrentTimeFilter
        {
            // Reads the rising-current filter time as a double; 0.0 is returned in simulation
            // before any set.
            get
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();

                    double result;
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        object cached;
                        result = this.GetCacheValue(out cached) ? (double)cached : 0.0;
                    }
                    else
                    {
                        this.IO.FormattedIO.PrintfAndFlush("SOUR:COMM:LIM:RIS:FILT:TIM?\n");
                        // Same %f parse as the current limit, so a reply in exponent form is
                        // accepted as well.
                        this.IO.FormattedIO.Scanf<double>("%f%*t", out result);
                    }

                    this.PollInstrumentErrors();
                    return result;
                }
            }

            set
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();

                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        this.UpdateCacheValue(value);
                    }
                    else
                    {
                        // Same 15-significant-digit formatting as the other double setters, e.g.
                        // 0.125 is sent as "0.125".
                        this.IO.FormattedIO.PrintfAndFlush("SOUR:COMM:LIM:RIS:FILT:TIM %0.15g\n", value);
                    }

                    this.PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the rising-current
        /// time filter is enabled.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "True")]
        bool IDLSeriesLoadingFilter.RisingCurrentTimeFilterEnabled
        {
            // Reads the rising-current time-filter enable flag; simulation falls back to true.
            get
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();

                    bool result;
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        object cached;
                        result = this.GetCacheValue(out cached) ? (bool)cached : true;
                    }
                    else
                    {
                        this.IO.FormattedIO.PrintfAndFlush("SOUR:COMM:LIM:RIS:FILT:ENAB?\n");
                        // Line-based bool parse, identical to the other enable queries.
                        this.IO.FormattedIO.Scanf<bool>("%[^\n]%*t", out result);
                    }

                    this.PollInstrumentErrors();
                    return result;
                }
            }

            set
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();

                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        this.UpdateCacheValue(value);
                    }
                    else
                    {
                        // Enable state sent as text through %s.
                        this.IO.FormattedIO.PrintfAndFlush("SOUR:COMM:LIM:RIS:FILT:ENAB %s\n", value);
                    }

                    this.PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether battery-test mode
        /// is enabled.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "True")]
        bool IDLSeriesLoadingBatteryTest.Enabled
        {
            // Reads the battery-test enable flag, using the same query, parse and fallback pattern
            // as the filter flags.
            get
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();

                    bool result;
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        object cached;
                        result = this.GetCacheValue(out cached) ? (bool)cached : true;
                    }
                    else
                    {
                        this.IO.FormattedIO.PrintfAndFlush("SOUR:COMM:BATT:ENAB?\n");
                        // The full reply line becomes the bool result.
                        this.IO.FormattedIO.Scanf<bool>("%[^\n]%*t", out result);
                    }

                    this.PollInstrumentErrors();
                    return result;
                }
            }

            set
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();

                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        this.UpdateCacheValue(value);
                    }
                    else
                    {
                        // Switches battery-test mode with the value's text form.
                        this.IO.FormattedIO.PrintfAndFlush("SOUR:COMM:BATT:ENAB %s\n", value);
                    }

                    this.PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets or sets the battery test time limit.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
        int IDLSeriesLoadingBatteryTest.TimeLimit
        {
            // The time limit is an int, so both the cache cast and the reply parse use int, and
            // the simulated fallback is 0.
            get
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();

                    int result;
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        object cached;
                        // The cast to int relies on the setter having stored an int; the cache is
                        // only written by this property's setter.
                        result = this.GetCacheValue(out cached) ? (int)cached : 0;
                    }
                    else
                    {
                        this.IO.FormattedIO.PrintfAndFlush("SOUR:COMM:BATT:TLIM?\n");
                        // %d reads a decimal integer from the reply.
                        this.IO.FormattedIO.Scanf<int>("%d%*t", out result);
                    }

                    this.PollInstrumentErrors();
                    return result;
                }
            }

            set
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();

                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        this.UpdateCacheValue(value);
                    }
                    else
                    {
                        // %d writes the integer with no fraction, e.g. 30 is sent as
                        // "SOUR:COMM:BATT:TLIM 30".
                        this.IO.FormattedIO.PrintfAndFlush("SOUR:COMM:BATT:TLIM %d\n", value);
                    }

                    this.PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets or sets the battery test cutoff voltage.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
        double IDLSeriesLoadingBatteryTest.Voltage
        {
            // Reads the battery-test cutoff voltage as a double, defaulting to 0.0 in simulation.
            get
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();

                    double result;
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        object cached;
                        result = this.GetCacheValue(out cached) ? (double)cached : 0.0;
                    }
                    else
                    {
                        this.IO.FormattedIO.PrintfAndFlush("SOUR:COMM:BATT:VOLT?\n");
                        // Parsed with %f like the other double queries.
                        this.IO.FormattedIO.Scanf<double>("%f%*t", out result);
                    }

                    this.PollInstrumentErrors();
                    return result;
                }
            }

            set
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();

                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        this.UpdateCacheValue(value);
                    }
                    else
                    {
                        // Sent with up to 15 significant digits, e.g. 10.8 becomes
                        // "SOUR:COMM:BATT:VOLT 10.8".
                        this.IO.FormattedIO.PrintfAndFlush("SOUR:COMM:BATT:VOLT %0.15g\n", value);
                    }

                    this.PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Aborts the loading operation.
        /// </summary>
        [DriverMethod]
        void IDLSeriesLoadingOperation.Abort()
        {
            // Actions lock and check disposal like the properties but return nothing.
            using (this.AcquireLock())
            {
                this.CheckDisposed();

                // In simulation no command is sent and no state changes; only the error poll runs.
                if (this.Session.InitOptions.SimulationEnabled)
                {
                    this.PollInstrumentErrors();
                    return;
                }

                // Sent as a bare command; no reply is read, and the error poll that follows is
                // what reports a failure.
                this.IO.FormattedIO.PrintfAndFlush("ABOR\n");
                this.PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Gets the loading alarm status.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, new string[] { }, Default = "ExcessiveVoltageTripped")]
        LoadingAlarmStatus IDLSeriesLoadingOperation.AlarmStatus
        {
            // Read-only; under ConstantValue simulation the same member is returned on every call,
            // since there is no setter to cache into.
            get
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();

                    LoadingAlarmStatus result;
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        // Hard-coded to match the attribute's Default of
                        // "ExcessiveVoltageTripped".
                        result = LoadingAlarmStatus.ExcessiveVoltageTripped;
                    }
                    else
                    {
                        this.IO.FormattedIO.PrintfAndFlush("SOUR:ALAR?\n");
                        // ReadLineInt64 reads the reply as a 64-bit integer, which is cast to int
                        // and then to the enum; a code with no named member is still returned as
                        // that numeric value.
                        result = (LoadingAlarmStatus)(int)this.IO.FormattedIO.ReadLineInt64();
                    }

                    this.PollInstrumentErrors();
                    return result;
                }
            }
        }

        /// <summary>
        /// Advances the loading operation to the next step.
        /// </summary>
        /// <param name="interval">
        /// The interval.
        /// </param>
        [DriverMethod]
        void IDLSeriesLoadingOperation.Next(double interval)
        {
            // Sends one SOUR:NEXT command carrying the interval; in simulation nothing is sent.
            using (this.AcquireLock())
            {
                this.CheckDisposed();

                if (this.Session.InitOptions.SimulationEnabled)
                {
                    this.PollInstrumentErrors();
                    return;
                }

                // The interval uses the same formatting as the double setters, e.g. 0.25 is sent
                // as "SOUR:NEXT 0.25".
                this.IO.FormattedIO.PrintfAndFlush("SOUR:NEXT %0.15g\n", interval);
                this.PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Triggers the loading operation.
        /// </summary>
        [DriverMethod]
        void IDLSeriesLoadingOperation.Trigger()
        {
            // Sends the trigger command, or under simulation only polls errors.
            using (this.AcquireLock())
            {
                this.CheckDisposed();

                if (this.Session.InitOptions.SimulationEnabled)
                {
                    this.PollInstrumentErrors();
                    return;
                }

                // No reply is read; the error poll that follows is the only feedback.
                this.IO.FormattedIO.PrintfAndFlush("SOUR:TRIG\n");
                this.PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Gets or sets the loading operation state.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "Off")]
        LoadingOperationState IDLSeriesLoadingOperation.State
        {
            // Reads the operation state as an enum; simulation returns the last set value, or Off
            // until one is set.
            get
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();

                    LoadingOperationState result;
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        object cached;
                        // Off matches the attribute's Default; the cast relies on the setter
                        // having cached a LoadingOperationState.
                        result = this.GetCacheValue(out cached)
                            ? (LoadingOperationState)cached
                            : LoadingOperationState.Off;
                    }
                    else
                    {
                        this.IO.FormattedIO.PrintfAndFlush("SOUR:STAT?\n");
                        // The reply line is converted to LoadingOperationState by the
                        // formatted-I/O parser, so the instrument's text must map to a member of
                        // the enum.
                        this.IO.FormattedIO.Scanf<LoadingOperationState>("%[^\n]%*t", out result);
                    }

                    this.PollInstrumentErrors();
                    return result;
                }
            }

            set
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();

                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        this.UpdateCacheValue(value);
                    }
                    else
                    {
                        // The enum goes out through %s, so the command carries the value's text
                        // form.
                        this.IO.FormattedIO.PrintfAndFlush("SOUR:STAT %s\n", value);
                    }

                    this.PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Level A loading mode.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "Basic")]
        LoadingLevelMode IDLSeriesLoadingLevelA.Mode
        {
            // Reads the Level A mode as an enum, with Basic as the simulated default.
            get
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();

                    LoadingLevelMode result;
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        object cached;
                        // Basic matches the attribute's Default; the cached object must be a
                        // LoadingLevelMode.
                        result = this.GetCacheValue(out cached)
                            ? (LoadingLevelMode)cached
                            : LoadingLevelMode.Basic;
                    }
                    else
                    {
                        this.IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:MODE?\n");
                        // Parsed from the reply line in the same way as the operation state.
                        this.IO.FormattedIO.Scanf<LoadingLevelMode>("%[^\n]%*t", out result);
                    }

                    this.PollInstrumentErrors();
                    return result;
                }
            }

            set
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();

                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        this.UpdateCacheValue(value);
                    }
                    else
                    {
                        // Mode is sent in text form through %s.
                        this.IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:MODE %s\n", value);
                    }

                    this.PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets the Level A arbitrary mode.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IDLSeriesLoadingLevelAArbitrary IDLSeriesLoadingLevelA.Arbitrary
        {
            // Returns the driver itself as the arbitrary-mode interface; no I/O, and the attribute
            // suppresses error polling for this getter.
            get
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();

                    // Returned object shares this instance's lock, cache and session, so its
                    // members follow the same lock, check and poll order.
                    return this;
                }
            }
        }

        /// <summary>
        /// Gets Level A Basic Mode.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IDLSeriesLoadingLevelABasic IDLSeriesLoadingLevelA.Basic
        {
            get
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();

                    // Same instance again, viewed through the Basic interface.
                    return this;
                }
            }
        }

        /// <summary>
        /// Gets Level A OCP mode.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IDLSeriesLoadingLevelAOCP IDLSeriesLoadingLevelA.OCP
        {
            get
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();

                    // Returns this; the OCP interface has no separate state.
                    return this;
                }
            }
        }

        /// <summary>
        /// Gets Level A OPP Mode.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IDLSeriesLoadingLevelAOPP IDLSeriesLoadingLevelA.OPP
        {
            get
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();
                    // Returns this through the OPP interface.
                    return this;
                }
            }
        }

        /// <summary>
        /// Gets Level A OPEN mode.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IDLSeriesLoadingLevelAOpen IDLSeriesLoadingLevelA.Open
        {
            get
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();
                    // Returns this through the Open interface.
                    return this;
                }
            }
        }

        /// <summary>
        /// Gets Level A Short mode.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IDLSeriesLoadingLevelAShort IDLSeriesLoadingLevelA.Short
        {
            get
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();
                    // Returns this through the Short interface.
                    return this;
                }
            }
        }

        /// <summary>
        /// Gets Level A Sweep mode.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IDLSeriesLoadingLevelASweep IDLSeriesLoadingLevelA.Sweep
        {
            get
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();
                    // Returns this through the Sweep interface.
                    return this;
                }
            }
        }

        /// <summary>
        /// Gets Level A Table mode.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IDLSeriesLoadingLevelATable IDLSeriesLoadingLevelA.Table
        {
            get
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();
                    // Returns this through the Table interface.
                    return this;
                }
            }
        }

        /// <summary>
        /// Gets the number of entries.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, new string[] { }, Default = "0")]
        int IDLSeriesLoadingLevelAArbitrary.EntryCount
        {
            // Counts the Level A arbitrary entries stored on the instrument; simulation always
            // reports 0.
            get
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();

                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        this.PollInstrumentErrors();
                        // Parses the literal "0" to match the attribute's Default, so simulated
                        // appends never raise this count.
                        return Convert.ToInt32("0");
                    }

                    this.IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:ARB:NUM?\n");
                    int value;
                    // %d reads the count; %*t discards the rest of the reply.
                    this.IO.FormattedIO.Scanf<int>("%d%*t", out value);
                    this.PollInstrumentErrors();
                    return value;
                }
            }
        }

        /// <summary>
        /// Appends the first entry.
        /// </summary>
        /// <param name="entry">
        /// The entry.
        /// </param>
        [DriverMethod]
        void IDLSeriesLoadingLevelAArbitrary.AppendFirstEntry(ArbitraryEntry entry)
        {
            // Starts a new Level A arbitrary sequence with the given entry; simulation sends
            // nothing.
            using (this.AcquireLock())
            {
                this.CheckDisposed();

                if (this.Session.InitOptions.SimulationEnabled)
                {
                    this.PollInstrumentErrors();
                    return;
                }

                // Passing true selects the FIRS keyword, which begins a new sequence instead of
                // appending to one.
                this.AppendEntryCore(LoadingLevel.LevelA, entry, true);
                this.PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Appends an entry.
        /// </summary>
        /// <param name="entry">
        /// The entry.
        /// </param>
        [DriverMethod]
        void IDLSeriesLoadingLevelAArbitrary.AppendEntry(ArbitraryEntry entry)
        {
            // Adds one entry after those already sent; simulation only polls errors.
            using (this.AcquireLock())
            {
                this.CheckDisposed();

                if (this.Session.InitOptions.SimulationEnabled)
                {
                    this.PollInstrumentErrors();
                    return;
                }

                // Passing false selects the APND keyword.
                this.AppendEntryCore(LoadingLevel.LevelA, entry, false);
                this.PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Appends an entry to the Level A or B arbitrary loading modes.
        /// </summary>
        /// <param name="level">
        /// The level.
        /// </param>
        /// <param name="entry">
        /// The entry.
        /// </param>
        /// <param name="isFirstEntry">
        /// Whether the entry starts a new sequence.
        /// </param>
        private void AppendEntryCore(
            LoadingLevel level, ArbitraryEntry entry, bool isFirstEntry)
        {
            // Expects the caller to hold the lock and to poll errors afterwards. Any level other
            // than LevelA produces "LVLB". The line is built from several Printf calls and only
            // the last call flushes. Example: LevelA, first entry, HoldTime 0.5, ContantCurrent 2
            // and all other values NaN gives "SOUR:LVLA:ARB:FIRS <StepMode text>,0.5,CC=2"
            // followed by a newline.
            IO.FormattedIO.Printf(
                "SOUR:LVL" + (level == LoadingLevel.LevelA ? "A" : "B")
                            + ":ARB:" + (isFirstEntry ? "FIRS" : "APND")
                            + " %s,%0.15g",
                entry.StepMode,
                entry.HoldTime);

            // NaN marks a setpoint as absent, so only the set values are appended, always in the
            // order CC, CW, CV, CR.
            if (!double.IsNaN(entry.ContantCurrent))
            {
                IO.FormattedIO.Printf(
                    ",CC=%0.15g", entry.ContantCurrent);
            }

            // Constant power is written with the CW tag.
            if (!double.IsNaN(entry.ConstantPower))
            {
                IO.FormattedIO.Printf(
                    ",CW=%0.15g", entry.ConstantPower);
            }

            // Constant voltage is written with the CV tag.
            if (!double.IsNaN(entry.ConstantVoltage))
            {
                IO.FormattedIO.Printf(
                    ",CV=%0.15g", entry.ConstantVoltage);
            }

            // Constant resistance is written with the CR tag; with all four NaN, only the step
            // mode and hold time are sent.
            if (!double.IsNaN(entry.ConstantResistance))
            {
                IO.FormattedIO.Printf(
                    ",CR=%0.15g", entry.ConstantResistance);
            }

            // Ends the command line and flushes, sending every piece written above as a single
            // command.
            IO.FormattedIO.PrintfAndFlush("\n");
        }

        /// <summary>
        /// Queries the entries.
        /// </summary>
        /// <returns>
        /// The Level A arbitrary entries.
        /// </returns>
        [DriverMethod]
        ArbitraryEntry[] IDLSeriesLoadingLevelAArbitrary.QueryEntries()
        {
            using (this.AcquireLock())
            {
                this.CheckDisposed();

                if (this.Session.InitOptions.SimulationEnabled)
                {
                    this.PollInstrumentErrors();
                    // Simulation returns a new empty array, which agrees with the simulated
                    // EntryCount of 0.
                    return new ArbitraryEntry[0];
                }

                // ToArray consumes the whole sequence while the lock is held, so any instrument
                // reads it performs finish before the error poll and before the lock is released.
                ArbitraryEntry[] entries = this.QueryArbitraryEntriesCore(LoadingLevel.LevelA).ToArray();
                this.PollInstrumentErrors();
                return entries;
            }
        }
    }
}
