/*
 * Exposes the instrument's real-time readings, standard-history control, status registers, error
 * queue and level-B arbitrary list by writing SCPI-style text commands and parsing the replies.
 * Every member takes the driver lock and checks disposal before doing anything. In simulation it
 * then returns a fixed or cached value without touching I/O; otherwise it writes a command, reads
 * the reply through the formatted I/O session, and usually calls PollInstrumentErrors afterwards.
 * The status accessors return the driver itself, so all these interfaces share one instance, one
 * lock and one session.
 */
namespace Dorletix.DLSeries
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Security.Permissions;
    using System.Xml.Serialization;
    using Ivi.Driver;
    using MindWorks.Nimbus;
    using Dorletix.DLSeries;

    /// <summary>Represents the IVI driver for the Dorletix DL Series</summary>
    public sealed partial class DLSeries : Driver, IDLSeries, IDLSeriesMeasurementStandardHistory, IDLSeriesMeasurementRealTime, IDLSeriesStatus, IDLSeriesStatusErrorQueue, IDLSeriesStatusStandardEvent, IDLSeriesStatusStatusByte, IDLSeriesLoadingLevelBArbitrary
    {
        /// <summary>
        /// Start time of the standard history. The instrument reply is read as text and parsed into
        /// a DateTime; in simulation a constant date is returned instead.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default="1/1/0001")]
        DateTime IDLSeriesMeasurementStandardHistory.Start
        {
            [NimbusCompilerModified]
            get
            {
                string responseBuffer;
                DateTime responseValue;
                // The lock is held across both the command write and the reply read, and the using
                // block releases it even when parsing throws.
                using (this.AcquireLock())
                {
                    this.CheckDisposed();
                    // The simulation branch never touches the I/O session, so no instrument has to
                    // be connected for it to return.
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        DateTime result;
                        // Convert.ToDateTime parses with the current culture. Day and month are
                        // both 1, so either order gives 1 January of year 1, the same value as
                        // DateTime.MinValue.
                        result = Convert.ToDateTime("1/1/0001");
                        this.PollInstrumentErrors();
                        return result;
                    }

                    this.IO.FormattedIO.PrintfAndFlush("MEAS:HIST:STAN:STAR?\n");
                    // %[^\n] copies the reply up to the newline into the buffer, and %*t reads and
                    // discards the rest up to the terminator, so the next query starts on a fresh
                    // reply.
                    this.IO.FormattedIO.Scanf("%[^\n]%*t", out responseBuffer);
                    // DateTime.TryParse also uses the current culture. A reply it cannot parse
                    // throws UnexpectedResponse, and on that path PollInstrumentErrors is not
                    // reached.
                    if (!DateTime.TryParse(responseBuffer, out responseValue))
                    {
                        throw ErrorService.UnexpectedResponse();
                    }

                    this.PollInstrumentErrors();
                    return responseValue;
                }
            }
        }

        /// <summary>
        /// Span of the standard history, read as a floating-point number; simulation returns 0.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default="0")]
        double IDLSeriesMeasurementStandardHistory.Span
        {
            [NimbusCompilerModified]
            get
            {
                double responseValue;
                using (this.AcquireLock())
                {
                    this.CheckDisposed();
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        var result = Convert.ToDouble("0");
                        this.PollInstrumentErrors();
                        return result;
                    }

                    this.IO.FormattedIO.PrintfAndFlush("MEAS:HIST:STAN:SPAN?\n");
                    // %f reads one number from the reply. %*t discards any trailing characters,
                    // such as a unit suffix, up to the terminator.
                    this.IO.FormattedIO.Scanf("%f%*t", out responseValue);
                    this.PollInstrumentErrors();
                    return responseValue;
                }
            }
        }

        /// <summary>
        /// Reports whether history collection is running. The reply line is read into a bool by the
        /// formatted I/O; simulation always reports true.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default="True")]
        bool IDLSeriesMeasurementStandardHistory.IsRunning
        {
            [NimbusCompilerModified]
            get
            {
                bool responseValue;
                using (this.AcquireLock())
                {
                    this.CheckDisposed();
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        var result = Convert.ToBoolean("True");
                        this.PollInstrumentErrors();
                        return result;
                    }

                    this.IO.FormattedIO.PrintfAndFlush("MEAS:HIST:STAN:RUN?\n");
                    this.IO.FormattedIO.Scanf("%[^\n]%*t", out responseValue);
                    this.PollInstrumentErrors();
                    return responseValue;
                }
            }
        }

        /// <summary>
        /// Starts collection by setting the same RUN setting that IsRunning queries to 1. In
        /// simulation only the error poll runs, so IsRunning stays at its constant true.
        /// </summary>
        [DriverMethod]
        [NimbusCompilerModified]
        void IDLSeriesMeasurementStandardHistory.StartDataCollection()
        {
            using (this.AcquireLock())
            {
                this.CheckDisposed();
                if (this.Session.InitOptions.SimulationEnabled)
                {
                    this.PollInstrumentErrors();
                    return ;
                }

                this.IO.FormattedIO.PrintfAndFlush("MEAS:HIST:STAN:RUN 1\n");
                this.PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Stops collection by setting RUN to 0. Like StartDataCollection, in simulation it changes
        /// nothing that IsRunning reports.
        /// </summary>
        [DriverMethod]
        [NimbusCompilerModified]
        void IDLSeriesMeasurementStandardHistory.StopDataCollection()
        {
            using (this.AcquireLock())
            {
                this.CheckDisposed();
                if (this.Session.InitOptions.SimulationEnabled)
                {
                    this.PollInstrumentErrors();
                    return ;
                }

                this.IO.FormattedIO.PrintfAndFlush("MEAS:HIST:STAN:RUN 0\n");
                this.PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Real-time conductance reading. In simulation it returns the constant 9.91E37, whereas
        /// the other real-time readings in simulation return 0.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default="9.91E37")]
        double IDLSeriesMeasurementRealTime.Conductance
        {
            [NimbusCompilerModified]
            get
            {
                double responseValue;
                using (this.AcquireLock())
                {
                    this.CheckDisposed();
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        var result = Convert.ToDouble("9.91E37");
                        this.PollInstrumentErrors();
                        return result;
                    }

                    this.IO.FormattedIO.PrintfAndFlush("MEAS:REAL:COND?\n");
                    this.IO.FormattedIO.Scanf("%f%*t", out responseValue);
                    this.PollInstrumentErrors();
                    return responseValue;
                }
            }
        }

        /// <summary>
        /// Real-time current reading from its own query, parsed the same way as Conductance.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default="0")]
        double IDLSeriesMeasurementRealTime.Current
        {
            [NimbusCompilerModified]
            get
            {
                double responseValue;
                using (this.AcquireLock())
                {
                    this.CheckDisposed();
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        var result = Convert.ToDouble("0");
                        this.PollInstrumentErrors();
                        return result;
                    }

                    this.IO.FormattedIO.PrintfAndFlush("MEAS:REAL:CURR?\n");
                    this.IO.FormattedIO.Scanf("%f%*t", out responseValue);
                    this.PollInstrumentErrors();
                    return responseValue;
                }
            }
        }

        /// <summary>
        /// Real-time power reading, parsed as one floating-point value.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default="0")]
        double IDLSeriesMeasurementRealTime.Power
        {
            [NimbusCompilerModified]
            get
            {
                double responseValue;
                using (this.AcquireLock())
                {
                    this.CheckDisposed();
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        var result = Convert.ToDouble("0");
                        this.PollInstrumentErrors();
                        return result;
                    }

                    this.IO.FormattedIO.PrintfAndFlush("MEAS:REAL:POW?\n");
                    this.IO.FormattedIO.Scanf("%f%*t", out responseValue);
                    this.PollInstrumentErrors();
                    return responseValue;
                }
            }
        }

        /// <summary>
        /// Real-time resistance reading, parsed as one floating-point value.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default="0")]
        double IDLSeriesMeasurementRealTime.Resistance
        {
            [NimbusCompilerModified]
            get
            {
                double responseValue;
                using (this.AcquireLock())
                {
                    this.CheckDisposed();
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        var result = Convert.ToDouble("0");
                        this.PollInstrumentErrors();
                        return result;
                    }

                    this.IO.FormattedIO.PrintfAndFlush("MEAS:REAL:RES?\n");
                    this.IO.FormattedIO.Scanf("%f%*t", out responseValue);
                    this.PollInstrumentErrors();
                    return responseValue;
                }
            }
        }

        /// <summary>
        /// Real-time voltage reading, parsed as one floating-point value.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default="0")]
        double IDLSeriesMeasurementRealTime.Voltage
        {
            [NimbusCompilerModified]
            get
            {
                double responseValue;
                using (this.AcquireLock())
                {
                    this.CheckDisposed();
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        var result = Convert.ToDouble("0");
                        this.PollInstrumentErrors();
                        return result;
                    }

                    this.IO.FormattedIO.PrintfAndFlush("MEAS:REAL:VOLT?\n");
                    this.IO.FormattedIO.Scanf("%f%*t", out responseValue);
                    this.PollInstrumentErrors();
                    return responseValue;
                }
            }
        }

        /// <summary>
        /// Reads all five real-time values from one reply, instead of sending five separate queries
        /// as the single-value properties do. Simulation returns the default value of
        /// RealTimeMeasurementResult.
        /// </summary>
        [DriverMethod]
        [NimbusCompilerModified]
        RealTimeMeasurementResult IDLSeriesMeasurementRealTime.QueryAll()
        {
            using (this.AcquireLock())
            {
                this.CheckDisposed();
                if (this.Session.InitOptions.SimulationEnabled)
                {
                    RealTimeMeasurementResult result;
                    result = default(RealTimeMeasurementResult);
                    this.PollInstrumentErrors();
                    return result;
                }

                this.IO.FormattedIO.PrintfAndFlush("MEAS:REAL?\n");
                double voltage;
                double current;
                double power;
                double conductance;
                double resistance;
                // The reply order is voltage, current, power, conductance, resistance. For
                // example, "12,2,24,0.1667,6" gives voltage 12, current 2, power 24, conductance
                // 0.1667 and resistance 6. A different field order on the instrument would
                // silently swap values.
                this.IO.FormattedIO.Scanf("%f,%f,%f,%f,%f%*t", out voltage, out current, out power, out conductance, out resistance);
                // The constructor arguments follow the same order as the Scanf outputs. Keep both
                // in step if either changes.
                var measurement = new RealTimeMeasurementResult(voltage, current, power, conductance, resistance);
                this.PollInstrumentErrors();
                return measurement;
            }
        }

        /// <summary>
        /// Sends the IEEE 488.2 *CLS command, which clears the instrument's status structures; in
        /// simulation only the error poll runs.
        /// </summary>
        [DriverMethod]
        [NimbusCompilerModified]
        void IDLSeriesStatus.Clear()
        {
            using (this.AcquireLock())
            {
                this.CheckDisposed();
                if (this.Session.InitOptions.SimulationEnabled)
                {
                    this.PollInstrumentErrors();
                    return ;
                }

                this.IO.FormattedIO.PrintfAndFlush("*CLS\n");
                this.PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Sends STAT:PRES to return the status enable settings to their preset state.
        /// </summary>
        [DriverMethod]
        [NimbusCompilerModified]
        void IDLSeriesStatus.Preset()
        {
            using (this.AcquireLock())
            {
                this.CheckDisposed();
                if (this.Session.InitOptions.SimulationEnabled)
                {
                    this.PollInstrumentErrors();
                    return ;
                }

                this.IO.FormattedIO.PrintfAndFlush("STAT:PRES\n");
                this.PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Sends *OPC, which asks the instrument to set the operation-complete bit when pending
        /// work finishes. The attribute turns off error polling, and neither path in the body
        /// polls.
        /// </summary>
        [DriverMethod(SuppressPollInstrumentErrors=true)]
        [NimbusCompilerModified]
        void IDLSeriesStatus.SetOperationComplete()
        {
            using (this.AcquireLock())
            {
                this.CheckDisposed();
                if (this.Session.InitOptions.SimulationEnabled)
                {
                    return ;
                }

                this.IO.FormattedIO.PrintfAndFlush("*OPC\n");
            }
        }

        /// <summary>
        /// Blocks in ReadLineInt64 until the instrument answers *OPC?. Any answer other than 1 is
        /// treated as a protocol error.
        /// </summary>
        [DriverMethod]
        [NimbusCompilerModified]
        void IDLSeriesStatus.WaitForOperationComplete()
        {
            using (this.AcquireLock())
            {
                this.CheckDisposed();
                if (this.Session.InitOptions.SimulationEnabled)
                {
                    this.PollInstrumentErrors();
                    return ;
                }

                this.IO.FormattedIO.PrintfAndFlush("*OPC?\n");
                var responseValue = this.IO.FormattedIO.ReadLineInt64();
                if (responseValue != 1)
                {
                    // The unexpected value is embedded in the message, formatted with the current
                    // culture. For example, a reply of 0 yields "*OPC? returned an unexpected
                    // result: 0".
                    throw ErrorService.UnexpectedResponse(string.Format(CultureInfo.CurrentCulture, "*OPC? returned an unexpected result: {0}", responseValue));
                }

                this.PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Sends *WAI, so the instrument finishes pending operations before running later commands.
        /// No reply is read.
        /// </summary>
        [DriverMethod]
        [NimbusCompilerModified]
        void IDLSeriesStatus.WaitToContinue()
        {
            using (this.AcquireLock())
            {
                this.CheckDisposed();
                if (this.Session.InitOptions.SimulationEnabled)
                {
                    this.PollInstrumentErrors();
                    return ;
                }

                this.IO.FormattedIO.PrintfAndFlush("*WAI\n");
                this.PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Returns the driver itself, which implements IDLSeriesStatusStandardEvent. The lock here
        /// guards only the disposal check.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors=true)]
        IDLSeriesStatusStandardEvent IDLSeriesStatus.StandardEvent
        {
            [NimbusCompilerModified]
            get
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();
                    return this;
                }
            }
        }

        /// <summary>
        /// Returns the driver itself as the status-byte interface. Error polling is suppressed for
        /// this accessor.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors=true)]
        IDLSeriesStatusStatusByte IDLSeriesStatus.StatusByte
        {
            [NimbusCompilerModified]
            get
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();
                    return this;
                }
            }
        }

        /// <summary>
        /// Returns the driver itself as the error-queue interface. Error polling is suppressed for
        /// this accessor.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors=true)]
        IDLSeriesStatusErrorQueue IDLSeriesStatus.ErrorQueue
        {
            [NimbusCompilerModified]
            get
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();
                    return this;
                }
            }
        }

        /// <summary>
        /// Standard event enable mask (*ESE). In simulation the setter stores the value and the
        /// getter returns it, or 0 if nothing has been stored yet. For example, after setting 32
        /// the getter returns 32.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default="0")]
        short IDLSeriesStatusStandardEvent.EnableRegister
        {
            [NimbusCompilerModified]
            get
            {
                short responseValue;
                using (this.AcquireLock())
                {
                    this.CheckDisposed();
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        object cacheValue;
                        short result;
                        // GetCacheValue reports whether a value was stored by the simulated
                        // setter. The cast to short relies on the setter having stored a short.
                        if (this.GetCacheValue(out cacheValue))
                        {
                            result = (short)cacheValue;
                        }
                        else
                        {
                            result = Convert.ToInt16("0");
                        }

                        this.PollInstrumentErrors();
                        return result;
                    }

                    this.IO.FormattedIO.PrintfAndFlush("*ESE?\n");
                    // %d reads the decimal mask from the reply into the short.
                    this.IO.FormattedIO.Scanf("%d%*t", out responseValue);
                    this.PollInstrumentErrors();
                    return responseValue;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        // In simulation the value is only cached, so the simulated getter can echo
                        // it back.
                        this.UpdateCacheValue(value);
                        this.PollInstrumentErrors();
                        return ;
                    }

                    // %d writes the short in decimal, so the value 32 sends "*ESE 32".
                    this.IO.FormattedIO.PrintfAndFlush("*ESE %d\n", value);
                    this.PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Standard event status register (*ESR). Simulation always returns None, no matter what
        /// enable mask was set.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default="None")]
        StandardEventStatusFlags IDLSeriesStatusStandardEvent.EventRegister
        {
            [NimbusCompilerModified]
            get
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        StandardEventStatusFlags result;
                        result = (StandardEventStatusFlags)global::System.Enum.Parse(typeof(StandardEventStatusFlags), "None");
                        this.PollInstrumentErrors();
                        return result;
                    }

                    this.IO.FormattedIO.PrintfAndFlush("*ESR?\n");
                    // The 64-bit reply is cast straight to the flags type without a range check.
                    // For example, a reply of 33 yields a value with bits 0 and 5 set (1 + 32),
                    // and any bits the enum does not name are kept.
                    var flags = (StandardEventStatusFlags)this.IO.FormattedIO.ReadLineInt64();
                    this.PollInstrumentErrors();
                    return flags;
                }
            }
        }

        /// <summary>
        /// Service request enable mask (*SRE). It uses the same cache rules as the standard event
        /// enable mask, with a separate simulated value.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default="0")]
        short IDLSeriesStatusStatusByte.EnableRegister
        {
            [NimbusCompilerModified]
            get
            {
                short responseValue;
                using (this.AcquireLock())
                {
                    this.CheckDisposed();
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        object cacheValue;
                        short result;
                        if (this.GetCacheValue(out cacheValue))
                        {
                            result = (short)cacheValue;
                        }
                        else
                        {
                            result = Convert.ToInt16("0");
                        }

                        this.PollInstrumentErrors();
                        return result;
                    }

                    this.IO.FormattedIO.PrintfAndFlush("*SRE?\n");
                    this.IO.FormattedIO.Scanf("%d%*t", out responseValue);
                    this.PollInstrumentErrors();
                    return responseValue;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        this.UpdateCacheValue(value);
                        this.PollInstrumentErrors();
                        return ;
                    }

                    // Writes the short in decimal. For example, the value 16 sends "*SRE 16".
                    this.IO.FormattedIO.PrintfAndFlush("*SRE %d\n", value);
                    this.PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Status byte (*STB?), read as a 64-bit integer and cast to StatusByteFlags without
        /// checking. Simulation returns None.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default="None")]
        StatusByteFlags IDLSeriesStatusStatusByte.EventRegister
        {
            [NimbusCompilerModified]
            get
            {
                using (this.AcquireLock())
                {
                    this.CheckDisposed();
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        StatusByteFlags result;
                        result = (StatusByteFlags)global::System.Enum.Parse(typeof(StatusByteFlags), "None");
                        this.PollInstrumentErrors();
                        return result;
                    }

                    this.IO.FormattedIO.PrintfAndFlush("*STB?\n");
                    var flags = (StatusByteFlags)this.IO.FormattedIO.ReadLineInt64();
                    this.PollInstrumentErrors();
                    return flags;
                }
            }
        }

        /// <summary>
        /// Number of entries in the error queue. Neither branch calls PollInstrumentErrors, which
        /// matches the attribute that suppresses polling; simulation returns 0.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors=true)]
        [Simulation(SimulationMode.ConstantValue, Default="0")]
        int IDLSeriesStatusErrorQueue.Count
        {
            [NimbusCompilerModified]
            get
            {
                int responseValue;
                using (this.AcquireLock())
                {
                    this.CheckDisposed();
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        var result = Convert.ToInt32("0");
                        return result;
                    }

                    this.IO.FormattedIO.PrintfAndFlush("SYST:ERR:COUN?\n");
                    this.IO.FormattedIO.Scanf("%d%*t", out responseValue);
                    return responseValue;
                }
            }
        }

        /// <summary>
        /// Adds codes to the set of enabled error events. The null check comes before the
        /// simulation check, so null is rejected in both modes.
        /// </summary>
        [DriverMethod]
        [NimbusCompilerModified]
        void IDLSeriesStatusErrorQueue.AddEnabledEvents(string numericList)
        {
            using (this.AcquireLock())
            {
                this.CheckDisposed();
                if (numericList == null)
                {
                    throw new ArgumentNullException("numericList");
                }

                if (this.Session.InitOptions.SimulationEnabled)
                {
                    this.PollInstrumentErrors();
                    return ;
                }

                // The list is sent verbatim after the command, without validation. An empty string
                // sends the command with only a trailing space.
                this.IO.FormattedIO.PrintfAndFlush("SYST:ERR:ENAB:ADD %s\n", numericList);
                this.PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Removes codes from the enabled error events using the DEL form of the command. Null
        /// handling is the same as in AddEnabledEvents.
        /// </summary>
        [DriverMethod]
        [NimbusCompilerModified]
        void IDLSeriesStatusErrorQueue.RemoveEnabledEvents(string numericList)
        {
            using (this.AcquireLock())
            {
                this.CheckDisposed();
                if (numericList == null)
                {
                    throw new ArgumentNullException("numericList");
                }

                if (this.Session.InitOptions.SimulationEnabled)
                {
                    this.PollInstrumentErrors();
                    return ;
                }

                this.IO.FormattedIO.PrintfAndFlush("SYST:ERR:ENAB:DEL %s\n", numericList);
                this.PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Reads every queued error in one reply of alternating code and message fields, without
        /// polling errors afterwards. Simulation returns a single "No error." entry with code 0.
        /// </summary>
        [DriverMethod(SuppressPollInstrumentErrors=true)]
        [NimbusCompilerModified]
        IList<ErrorQueryResult> IDLSeriesStatusErrorQueue.QueryAll()
        {
            using (this.AcquireLock())
            {
                this.CheckDisposed();
                if (this.Session.InitOptions.SimulationEnabled)
                {
                    return new ErrorQueryResult[] {
                            new ErrorQueryResult(0, "No error.")};
                }

                // Here the command goes out with WriteLine, and the reply is read as one whole
                // line rather than through a Scanf pattern.
                this.IO.FormattedIO.WriteLine("SYST:ERR:ALL?");

                // Splitting on commas with RemoveEmptyEntries drops empty fields. For example, a
                // reply of "5,Msg A,7,Msg B" becomes four strings.
                var strings = this.IO.FormattedIO.ReadLine().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                // A single field must be the integer 0, which maps to one "No error." result. A
                // lone non-zero or non-numeric field throws.
                if (strings.Length == 1)
                {
                    int errorCode;
                    if (!int.TryParse(strings[0], out errorCode) || errorCode != 0)
                    {
                        throw ErrorService.UnexpectedResponse("Expected error code to be zero.");
                    }

                    return new ErrorQueryResult[] { new ErrorQueryResult(0, "No error.") };
                }

                // Code and message fields come in pairs, so an odd count throws. An empty reply
                // has zero fields, passes this check, and returns an empty array.
                if (strings.Length % 2 != 0)
                {
                    throw ErrorService.UnexpectedResponse();
                }

                List<ErrorQueryResult> resultList = new List<ErrorQueryResult>();
                // ix steps over pairs. With four strings it visits 0 and 2, pairing strings[0]
                // with strings[1] and strings[2] with strings[3].
                for (int ix = 0; ix < strings.Length - 1; ix += 2)
                {
                    int code;
                    // int.TryParse accepts surrounding whitespace, so a field such as " 7" still
                    // parses; non-integer codes throw with the offending text.
                    if (!int.TryParse(strings[ix], out code))
                    {
                        throw ErrorService.UnexpectedResponse("Non-integer response received for error code: " + strings[ix]);
                    }

                    // Only the message is trimmed. "5,Msg A,7, Msg B" yields (5, "Msg A") and (7,
                    // "Msg B").
                    resultList.Add(new ErrorQueryResult(code, strings[ix + 1].Trim()));
                }

                return resultList.ToArray();
            }
        }

        /// <summary>
        /// Reads all queued error codes without messages. Simulation returns a one-element array
        /// holding 0.
        /// </summary>
        [DriverMethod(SuppressPollInstrumentErrors=true)]
        [NimbusCompilerModified]
        int[] IDLSeriesStatusErrorQueue.QueryAllCodes()
        {
            using (this.AcquireLock())
            {
                this.CheckDisposed();
                if (this.Session.InitOptions.SimulationEnabled)
                {
                    return new int[1];
                }

                this.IO.FormattedIO.PrintfAndFlush("SYST:ERR:CODE:ALL?\n");
                int[] responseValue;
                // %,d reads a comma-separated list of integers into a new array. For example,
                // "5,7" gives {5, 7}.
                this.IO.FormattedIO.Scanf("%,d%*t", out responseValue);
                return responseValue;
            }
        }

        /// <summary>
        /// Delegates to the driver's IIviDriverUtility.ErrorQuery while holding the lock.
        /// Simulation and parsing behaviour are decided there.
        /// </summary>
        [DriverMethod(SuppressPollInstrumentErrors=true)]
        [NimbusCompilerModified]
        ErrorQueryResult IDLSeriesStatusErrorQueue.QueryNext()
        {
            using (this.AcquireLock())
            {
                this.CheckDisposed();
                return ((IIviDriverUtility)this).ErrorQuery();
            }
        }

        /// <summary>
        /// Reads only the next error code, with no message. Simulation returns 0, and error polling
        /// is suppressed.
        /// </summary>
        [DriverMethod(SuppressPollInstrumentErrors=true)]
        [NimbusCompilerModified]
        int IDLSeriesStatusErrorQueue.QueryNextCode()
        {
            using (this.AcquireLock())
            {
                this.CheckDisposed();
                if (this.Session.InitOptions.SimulationEnabled)
                {
                    return 0;
                }

                this.IO.FormattedIO.PrintfAndFlush("SYST:ERR:CODE?\n");
                int responseValue;
                this.IO.FormattedIO.Scanf("%d%*t", out responseValue);
                return responseValue;
            }
        }

        /// <summary>
        /// Sends the list with the plain ENAB command, while the Add and Remove methods use the ADD
        /// and DEL forms. Null is rejected before the simulation check.
        /// </summary>
        [DriverMethod]
        [NimbusCompilerModified]
        void IDLSeriesStatusErrorQueue.SetEnabledEvents(string numericList)
        {
            using (this.AcquireLock())
            {
                this.CheckDisposed();
                if (numericList == null)
                {
                    throw new ArgumentNullException("numericList");
                }

                if (this.Session.InitOptions.SimulationEnabled)
                {
                    this.PollInstrumentErrors();
                    return ;
                }

                this.IO.FormattedIO.PrintfAndFlush("SYST:ERR:ENAB %s\n", numericList);
                this.PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Number of entries in the level-B arbitrary list. Simulation returns 0, consistent with
        /// appends being discarded in simulation.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default="0")]
        int IDLSeriesLoadingLevelBArbitrary.EntryCount
        {
            [NimbusCompilerModified]
            get
            {
                int responseValue;
                using (this.AcquireLock())
                {
                    this.CheckDisposed();
                    if (this.Session.InitOptions.SimulationEnabled)
                    {
                        var result = Convert.ToInt32("0");
                        this.PollInstrumentErrors();
                        return result;
                    }

                    this.IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:ARB:NUM?\n");
                    this.IO.FormattedIO.Scanf("%d%*t", out responseValue);
                    this.PollInstrumentErrors();
                    return responseValue;
                }
            }
        }

        /// <summary>
        /// Hands the entry to AppendEntryCore for level B with the flag false. In simulation the
        /// entry is discarded, so EntryCount and QueryEntries are unaffected.
        /// </summary>
        [DriverMethod]
        [NimbusCompilerModified]
        void IDLSeriesLoadingLevelBArbitrary.AppendEntry(ArbitraryEntry entry)
        {
            using (this.AcquireLock())
            {
                this.CheckDisposed();
                if (this.Session.InitOptions.SimulationEnabled)
                {
                    this.PollInstrumentErrors();
                    return ;
                }

                this.AppendEntryCore(LoadingLevel.LevelB, entry, false);
                this.PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Same as AppendEntry except that it passes true to AppendEntryCore. The two methods
        /// differ only in that flag.
        /// </summary>
        [DriverMethod]
        [NimbusCompilerModified]
        void IDLSeriesLoadingLevelBArbitrary.AppendFirstEntry(ArbitraryEntry entry)
        {
            using (this.AcquireLock())
            {
                this.CheckDisposed();
                if (this.Session.InitOptions.SimulationEnabled)
                {
                    this.PollInstrumentErrors();
                    return ;
                }

                this.AppendEntryCore(LoadingLevel.LevelB, entry, true);
                this.PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Returns the level-B arbitrary entries as a new array built by ToArray. Simulation
        /// returns an empty array rather than null.
        /// </summary>
        [DriverMethod]
        [NimbusCompilerModified]
        ArbitraryEntry[] IDLSeriesLoadingLevelBArbitrary.QueryEntries()
        {
            using (this.AcquireLock())
            {
                this.CheckDisposed();
                if (this.Session.InitOptions.SimulationEnabled)
                {
                    var result = new ArbitraryEntry[] {
                                };
                    this.PollInstrumentErrors();
                    return result;
                }

                // QueryArbitraryEntriesCore does the level-B query and parsing. ToArray runs while
                // the lock is still held, before the error poll.
                var entries = this.QueryArbitraryEntriesCore(LoadingLevel.LevelB).ToArray();
                this.PollInstrumentErrors();
                return entries;
            }
        }
    }
}
