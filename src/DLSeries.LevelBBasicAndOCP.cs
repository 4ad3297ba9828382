/*
 * Exposes level-B basic limit settings and level-B OCP sweep settings of the DLSeries driver as
 * explicit interface properties. Each property either exchanges one SCPI command with the
 * instrument or, when simulation is enabled, reads and writes a per-property cache instead. Every
 * accessor runs the same steps in order: take the driver lock, call CheckDisposed, branch on
 * Session.InitOptions.SimulationEnabled, then call PollInstrumentErrors before returning. Setters
 * send a command that carries the new value, and getters send the matching query ending in '?' and
 * parse one reply. A simulated getter returns the last value its setter cached or, if none is
 * cached, the default written in the property's Simulation attribute.
 */
using System;
using Ivi.Driver;
using Ivi.Visa;
using MindWorks.Nimbus;

namespace Dorletix.DLSeries
{   
    public sealed partial class DLSeries : Driver, IDLSeries, IDLSeriesLoadingLevelBBasic, IDLSeriesLoadingLevelBOCP
    {
        #region Instrument Low-Level Interface Property Implementation
        #region Inner Class IDLSeriesLoadingLevelBBasicImpl

        /// <summary>
        /// Double setting carried by the SOUR:LVLB:BAS:CR:VAL header. The Default "0" in the
        /// Simulation attribute is repeated as the literal the simulated getter converts when the
        /// cache is empty, so a change to one must be made to both.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
        double IDLSeriesLoadingLevelBBasic.ResistanceLimit
        {

            // Writes the value to the instrument, or to the cache in simulation. The real and
            // simulated paths both end with PollInstrumentErrors, so callers see the same call
            // sequence either way.
            [NimbusCompilerModified]
            set
            {
                // The lock is held for the whole write-and-poll sequence and is released by the
                // using block even if the I/O throws. This keeps another thread's command from
                // landing between this write and its error poll.
                using (AcquireLock())
                {
                    // Checked after the lock is taken and before any cache or I/O access, so a
                    // disposed driver reaches neither.
                    CheckDisposed();

                    // In simulation no bytes go to the instrument; only the cache changes.
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // Stores the value as a boxed double, which is the type the getter's
                        // (double) cast expects when it reads the cache back.
                        UpdateCacheValue(value);
                        // The poll runs here too, so the simulated path follows the same order of
                        // calls as the real one.
                        PollInstrumentErrors();
                        return;
                    }

                    // %0.15g keeps up to 15 significant digits and drops trailing zeros. For
                    // example, 12.5 sends "SOUR:LVLB:BAS:CR:VAL 12.5\n", 0.1 sends "0.1" rather
                    // than a long binary tail, and 0.00001 sends "1e-05". The trailing newline
                    // ends the command, and the flush sends it at once.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:BAS:CR:VAL %0.15g\n", value);
                    // Runs while the lock is still held, so the poll follows this command and no
                    // other thread's.
                    PollInstrumentErrors();
                }
            }

            // Reads the value from the instrument, or from the cache in simulation. The lock is
            // taken first so the query and its reply stay paired.
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // The cache hands back an object, so it is unboxed below into the typed
                        // result.
                        object cachedValue;
                        double simulatedValue;

                        // When GetCacheValue reports no cached value, the getter falls back to the
                        // attribute's default instead of failing.
                        if (GetCacheValue(out cachedValue))
                            simulatedValue = (double)cachedValue;
                        else
                            simulatedValue = Convert.ToDouble("0");

                        // Polled before returning the simulated value, mirroring the real path.
                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    double value;

                    // The query is flushed before Scanf so the instrument has the full request
                    // before the driver waits on a reply.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:BAS:CR:VAL?\n");
                    // %f reads one floating-point number, and %*t discards the rest of the reply
                    // through its terminator so the next read starts clean. For example, the reply
                    // "12.5\n" yields 12.5.
                    IO.FormattedIO.Scanf("%f%*t", out value);
                    // Polled after the reply is consumed, so the error check does not interleave
                    // with an unread response.
                    PollInstrumentErrors();

                    return value;
                }
            }
        }

        /// <summary>
        /// Same shape as ResistanceLimit, but it uses the SOUR:LVLB:BAS:CC:VAL header and caches
        /// under its own property.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
        double IDLSeriesLoadingLevelBBasic.CurrentLimit
        {

            [NimbusCompilerModified]
            set
            {
                // Same lock-then-check order as every other accessor here.
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // Cached as a boxed double, matching the (double) cast in the getter.
                        UpdateCacheValue(value);
                        PollInstrumentErrors();
                        return;
                    }

                    // For example, 2.75 sends "SOUR:LVLB:BAS:CC:VAL 2.75\n"; %0.15g prints
                    // integers such as 3 without a decimal point.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:BAS:CC:VAL %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }

            [NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        double simulatedValue;

                        // Falls back to 0.0 only when nothing has been cached for this property.
                        if (GetCacheValue(out cachedValue))
                            simulatedValue = (double)cachedValue;
                        else
                            simulatedValue = Convert.ToDouble("0");

                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    double value;

                    // The query differs from the command only by the trailing '?' and the missing
                    // argument.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:BAS:CC:VAL?\n");
                    // One number is read, and the rest of the line is discarded through the
                    // terminator.
                    IO.FormattedIO.Scanf("%f%*t", out value);
                    PollInstrumentErrors();

                    return value;
                }
            }
        }

        /// <summary>
        /// Boolean switch paired with CurrentLimit through the shared SOUR:LVLB:BAS:CC prefix. Its
        /// simulated default is "True", unlike the "0" of the numeric properties.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "True")]
        bool IDLSeriesLoadingLevelBBasic.CurrentLimitEnabled
        {

            [NimbusCompilerModified]
            set
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // Cached as a boxed bool, the type the getter's (bool) cast expects.
                        UpdateCacheValue(value);
                        PollInstrumentErrors();
                        return;
                    }

                    // The bool is passed to %s, so the text sent is whatever FormattedIO produces
                    // when it formats a bool as a string.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:BAS:CC:ENAB %s\n", value);
                    PollInstrumentErrors();
                }
            }

            [NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        bool simulatedValue;

                        // A cached value is unboxed as bool; otherwise the default literal below
                        // is used.
                        if (GetCacheValue(out cachedValue))
                            simulatedValue = (bool)cachedValue;
                        else
                            simulatedValue = Convert.ToBoolean("True");

                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    bool value;

                    // The query has no argument; the reply is read as a line of text rather than a
                    // number.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:BAS:CC:ENAB?\n");
                    // %[^\n] takes everything up to the newline as one token and converts it into
                    // the bool, and %*t then drops the terminator. This differs from the numeric
                    // getters, which read with %f.
                    IO.FormattedIO.Scanf("%[^\n]%*t", out value);
                    PollInstrumentErrors();

                    return value;
                }
            }
        }

        /// <summary>
        /// Double setting on SOUR:LVLB:BAS:HOLD. Unlike the limit values, its header has no :VAL
        /// suffix, so the command and query below use the shorter header.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
        double IDLSeriesLoadingLevelBBasic.HoldTime
        {

            [NimbusCompilerModified]
            set
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // Cached as a boxed double, just as the numeric limit setters cache
                        // theirs.
                        UpdateCacheValue(value);
                        PollInstrumentErrors();
                        return;
                    }

                    // For example, 0.5 sends "SOUR:LVLB:BAS:HOLD 0.5\n".
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:BAS:HOLD %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }

            [NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        double simulatedValue;

                        // With an empty cache the simulated hold time reads as 0.0.
                        if (GetCacheValue(out cachedValue))
                            simulatedValue = (double)cachedValue;
                        else
                            simulatedValue = Convert.ToDouble("0");

                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    double value;

                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:BAS:HOLD?\n");
                    // Same %f read as the other doubles, so a reply such as "1.5e-3\n" yields
                    // 0.0015.
                    IO.FormattedIO.Scanf("%f%*t", out value);
                    PollInstrumentErrors();

                    return value;
                }
            }
        }

        /// <summary>
        /// Double setting on SOUR:LVLB:BAS:CW:VAL, the value half of the CW pair whose switch is
        /// PowerLimitEnabled.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
        double IDLSeriesLoadingLevelBBasic.PowerLimit
        {

            [NimbusCompilerModified]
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

                    // For example, 150 sends "SOUR:LVLB:BAS:CW:VAL 150\n", and 150.125 sends
                    // "150.125".
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:BAS:CW:VAL %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }

            [NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        double simulatedValue;

                        // Falls back to 0.0 when no power limit has been cached.
                        if (GetCacheValue(out cachedValue))
                            simulatedValue = (double)cachedValue;
                        else
                            simulatedValue = Convert.ToDouble("0");

                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    double value;

                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:BAS:CW:VAL?\n");
                    // The reply is parsed as a double and the rest of the line is discarded.
                    IO.FormattedIO.Scanf("%f%*t", out value);
                    PollInstrumentErrors();

                    return value;
                }
            }
        }

        /// <summary>
        /// Switch for the CW pair, sent on SOUR:LVLB:BAS:CW:ENAB. It is independent of PowerLimit's
        /// cached value in simulation because each property has its own cache entry.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "True")]
        bool IDLSeriesLoadingLevelBBasic.PowerLimitEnabled
        {

            [NimbusCompilerModified]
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

                    // The bool is formatted with %s, as for the other ENAB commands.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:BAS:CW:ENAB %s\n", value);
                    PollInstrumentErrors();
                }
            }

            [NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        bool simulatedValue;

                        // Unboxed as bool when cached; otherwise Convert.ToBoolean("True") gives
                        // true.
                        if (GetCacheValue(out cachedValue))
                            simulatedValue = (bool)cachedValue;
                        else
                            simulatedValue = Convert.ToBoolean("True");

                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    bool value;

                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:BAS:CW:ENAB?\n");
                    // Read as a text line and converted into bool, not with %f.
                    IO.FormattedIO.Scanf("%[^\n]%*t", out value);
                    PollInstrumentErrors();

                    return value;
                }
            }
        }

        /// <summary>
        /// Double setting on SOUR:LVLB:BAS:CV:VAL, the value half of the CV pair.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
        double IDLSeriesLoadingLevelBBasic.VoltageLimit
        {

            [NimbusCompilerModified]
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

                    // Large values also print in full up to 15 significant digits. For example,
                    // 1234567.891 sends "SOUR:LVLB:BAS:CV:VAL 1234567.891\n".
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:BAS:CV:VAL %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }

            [NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        double simulatedValue;

                        // An empty cache yields 0.0, the same default as the other basic limits.
                        if (GetCacheValue(out cachedValue))
                            simulatedValue = (double)cachedValue;
                        else
                            simulatedValue = Convert.ToDouble("0");

                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    double value;

                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:BAS:CV:VAL?\n");
                    // A %f read, followed by a discard of the trailing terminator.
                    IO.FormattedIO.Scanf("%f%*t", out value);
                    PollInstrumentErrors();

                    return value;
                }
            }
        }

        /// <summary>
        /// Switch for the CV pair on SOUR:LVLB:BAS:CV:ENAB. Its simulated default is true.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "True")]
        bool IDLSeriesLoadingLevelBBasic.VoltageLimitEnabled
        {

            [NimbusCompilerModified]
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

                    // The bool goes out through %s after the CV:ENAB header.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:BAS:CV:ENAB %s\n", value);
                    PollInstrumentErrors();
                }
            }

            [NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        bool simulatedValue;

                        // Falls back to true when nothing has been cached for this switch.
                        if (GetCacheValue(out cachedValue))
                            simulatedValue = (bool)cachedValue;
                        else
                            simulatedValue = Convert.ToBoolean("True");

                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    bool value;

                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:BAS:CV:ENAB?\n");
                    // %[^\n] reads the whole reply line into the bool.
                    IO.FormattedIO.Scanf("%[^\n]%*t", out value);
                    PollInstrumentErrors();

                    return value;
                }
            }
        }

        /// <summary>
        /// Switch for the CR pair on SOUR:LVLB:BAS:CR:ENAB, paired with ResistanceLimit. Where it
        /// sits among the properties has no effect on behavior.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "True")]
        bool IDLSeriesLoadingLevelBBasic.ResistanceLimitEnabled
        {

            [NimbusCompilerModified]
            set
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // Cached separately from ResistanceLimit's double, so setting one in
                        // simulation leaves the other unchanged.
                        UpdateCacheValue(value);
                        PollInstrumentErrors();
                        return;
                    }

                    // Uses the same %s formatting as the other three ENAB setters.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:BAS:CR:ENAB %s\n", value);
                    PollInstrumentErrors();
                }
            }

            [NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        bool simulatedValue;

                        // An empty cache yields true.
                        if (GetCacheValue(out cachedValue))
                            simulatedValue = (bool)cachedValue;
                        else
                            simulatedValue = Convert.ToBoolean("True");

                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    bool value;

                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:BAS:CR:ENAB?\n");
                    // The reply line is converted into bool, then %*t clears the terminator.
                    IO.FormattedIO.Scanf("%[^\n]%*t", out value);
                    PollInstrumentErrors();

                    return value;
                }
            }
        }

        #endregion

        #region Inner Class IDLSeriesLoadingLevelBOCPImpl

        /// <summary>
        /// First of the OCP settings: a double sent on SOUR:LVLB:OCP:END. It follows the same lock,
        /// check, simulate-or-send and poll steps as the basic settings.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
        double IDLSeriesLoadingLevelBOCP.End
        {

            [NimbusCompilerModified]
            set
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // Cached as a boxed double for the getter's (double) cast.
                        UpdateCacheValue(value);
                        PollInstrumentErrors();
                        return;
                    }

                    // For example, 10 sends "SOUR:LVLB:OCP:END 10\n".
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OCP:END %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }

            [NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        double simulatedValue;

                        // With an empty cache the simulated end value is 0.0.
                        if (GetCacheValue(out cachedValue))
                            simulatedValue = (double)cachedValue;
                        else
                            simulatedValue = Convert.ToDouble("0");

                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    double value;

                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OCP:END?\n");
                    // Parsed with %f, like every double in this set.
                    IO.FormattedIO.Scanf("%f%*t", out value);
                    PollInstrumentErrors();

                    return value;
                }
            }
        }

        /// <summary>
        /// Double setting on SOUR:LVLB:OCP:MIN.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
        double IDLSeriesLoadingLevelBOCP.MinimumCurrent
        {

            [NimbusCompilerModified]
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

                    // For example, 0.25 sends "SOUR:LVLB:OCP:MIN 0.25\n".
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OCP:MIN %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }

            [NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        double simulatedValue;

                        // Falls back to 0.0 when no value is cached.
                        if (GetCacheValue(out cachedValue))
                            simulatedValue = (double)cachedValue;
                        else
                            simulatedValue = Convert.ToDouble("0");

                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    double value;

                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OCP:MIN?\n");
                    // The number is read and the rest of the reply line is discarded.
                    IO.FormattedIO.Scanf("%f%*t", out value);
                    PollInstrumentErrors();

                    return value;
                }
            }
        }

        /// <summary>
        /// The only enum-typed property in the file. Its simulated default is the member name
        /// "Single", which is parsed by name rather than converted from a number.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "Single")]
        SweepRunMode IDLSeriesLoadingLevelBOCP.Mode
        {

            [NimbusCompilerModified]
            set
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // Cached as a boxed SweepRunMode, the type the getter's cast expects.
                        UpdateCacheValue(value);
                        PollInstrumentErrors();
                        return;
                    }

                    // The enum value is passed to %s, so the text sent is whatever FormattedIO
                    // produces when it formats a SweepRunMode as a string.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OCP:MOD %s\n", value);
                    PollInstrumentErrors();
                }
            }

            [NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        SweepRunMode simulatedValue;

                        // A cached value is unboxed directly as SweepRunMode.
                        if (GetCacheValue(out cachedValue))
                            simulatedValue = (SweepRunMode)cachedValue;
                        else
                            simulatedValue = (SweepRunMode)Enum.Parse(typeof(SweepRunMode), "Single");

                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    SweepRunMode value;

                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OCP:MOD?\n");
                    // %[^\n] reads the reply line as text and converts it into SweepRunMode,
                    // rather than reading a number.
                    IO.FormattedIO.Scanf("%[^\n]%*t", out value);
                    PollInstrumentErrors();

                    return value;
                }
            }
        }

        /// <summary>
        /// Double setting on SOUR:LVLB:OCP:PER.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
        double IDLSeriesLoadingLevelBOCP.Period
        {

            [NimbusCompilerModified]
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

                    // For example, 0.01 sends "SOUR:LVLB:OCP:PER 0.01\n".
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OCP:PER %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }

            [NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        double simulatedValue;

                        // An empty cache makes the simulated period read as 0.0.
                        if (GetCacheValue(out cachedValue))
                            simulatedValue = (double)cachedValue;
                        else
                            simulatedValue = Convert.ToDouble("0");

                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    double value;

                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OCP:PER?\n");
                    // A %f read, then a discard through the terminator.
                    IO.FormattedIO.Scanf("%f%*t", out value);
                    PollInstrumentErrors();

                    return value;
                }
            }
        }

        /// <summary>
        /// Double setting on SOUR:LVLB:OCP:REC.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
        double IDLSeriesLoadingLevelBOCP.RecoveryTime
        {

            [NimbusCompilerModified]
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

                    // For example, 2 sends "SOUR:LVLB:OCP:REC 2\n", with no decimal point because
                    // %g drops trailing zeros.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OCP:REC %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }

            [NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        double simulatedValue;

                        // Falls back to 0.0 when nothing is cached.
                        if (GetCacheValue(out cachedValue))
                            simulatedValue = (double)cachedValue;
                        else
                            simulatedValue = Convert.ToDouble("0");

                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    double value;

                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OCP:REC?\n");
                    // One number is read from the reply.
                    IO.FormattedIO.Scanf("%f%*t", out value);
                    PollInstrumentErrors();

                    return value;
                }
            }
        }

        /// <summary>
        /// Double setting on SOUR:LVLB:OCP:STAR. Its header is spelled STAR, and the query below
        /// uses the same spelling with '?'.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
        double IDLSeriesLoadingLevelBOCP.Start
        {

            [NimbusCompilerModified]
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

                    // For example, 1.5 sends "SOUR:LVLB:OCP:STAR 1.5\n".
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OCP:STAR %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }

            [NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        double simulatedValue;

                        // With an empty cache the simulated start value is 0.0, the same as End's
                        // default.
                        if (GetCacheValue(out cachedValue))
                            simulatedValue = (double)cachedValue;
                        else
                            simulatedValue = Convert.ToDouble("0");

                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    double value;

                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OCP:STAR?\n");
                    // Parsed with %f, and the rest of the line is discarded.
                    IO.FormattedIO.Scanf("%f%*t", out value);
                    PollInstrumentErrors();

                    return value;
                }
            }
        }

        /// <summary>
        /// Last OCP setting: a double on SOUR:LVLB:OCP:VTR, following the same steps as the others.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, new string[] { }, Default = "0")]
        double IDLSeriesLoadingLevelBOCP.VoltageTrip
        {

            [NimbusCompilerModified]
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

                    // For example, 4.8 sends "SOUR:LVLB:OCP:VTR 4.8\n".
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OCP:VTR %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }

            [NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        double simulatedValue;

                        // Falls back to 0.0 when no value is cached.
                        if (GetCacheValue(out cachedValue))
                            simulatedValue = (double)cachedValue;
                        else
                            simulatedValue = Convert.ToDouble("0");

                        PollInstrumentErrors();
                        return simulatedValue;
                    }

                    double value;

                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLB:OCP:VTR?\n");
                    // Read with %f; the error poll that follows still runs inside the lock.
                    IO.FormattedIO.Scanf("%f%*t", out value);
                    PollInstrumentErrors();

                    return value;
                }
            }
        }
        #endregion
        #endregion
    }
}
