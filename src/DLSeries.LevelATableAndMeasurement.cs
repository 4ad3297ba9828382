/*
 * Implements part of the DLSeries driver as explicit interface members: the level A sweep type and
 * table settings, the pulse-limit and soft-start settings, and several measurement queries. Each
 * member takes AcquireLock, calls CheckDisposed, and then branches. In simulation it uses the
 * cache or a fixed result. Otherwise it sends a text command with PrintfAndFlush, reads the reply
 * with Scanf or ReadLine, and finally calls PollInstrumentErrors. Table points and step results
 * arrive as semicolon-separated voltage,current pairs, which QueryTableEntriesCore or
 * QuerySynchronousStep split and parse with the invariant culture.
 */
using System;
using System.Globalization;
using Ivi.Driver;
using Dorletix.DLSeries;
using Nimbus = MindWorks.Nimbus;


namespace Dorletix.DLSeries
{
    using System;

    public sealed partial class DLSeries : IDLSeriesSystem
    {
        /// <summary>
        /// Sweep type of level A. The LastValue simulation mode means the getter returns whatever
        /// the setter last stored, and "Linear" before any set. On hardware, both the getter and
        /// the setter use the SWE:TYPE header under SOUR:LVLA.
        /// </summary>
        [Nimbus.DriverProperty]
        [Nimbus.Simulation(Nimbus.SimulationMode.LastValue, Default = "Linear")]
        SweepType IDLSeriesLoadingLevelASweep.Type
        {
            [Nimbus.NimbusCompilerModified]
            get
            {
                // The disposable from AcquireLock is held for the whole query-and-read exchange
                // and released at the end of the using block, even when Scanf or
                // PollInstrumentErrors throws.
                using (AcquireLock())
                {
                    // CheckDisposed runs after the lock is taken, so the disposal check and the
                    // I/O that follows happen inside the same held block.
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cacheValue;

                        // Before any set, GetCacheValue returns false and the attribute's default
                        // text "Linear" is turned into the enum by Enum.Parse. After a set, the
                        // cached object is cast back to SweepType, so the cache must hold that
                        // type.
                        SweepType value = GetCacheValue(out cacheValue) ? (SweepType)cacheValue : (SweepType)Enum.Parse(typeof(SweepType), "Linear");

                        PollInstrumentErrors();
                        return value;
                    }
                    else
                    {
                        // PrintfAndFlush sends the query with its newline and flushes it, so the
                        // reply can be read immediately afterwards in the same locked block.
                        IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:SWE:TYPE?\n");
			SweepType value;
                        // %[^\n] takes the reply text up to the newline and converts it into the
                        // enum. %*t consumes the remainder of the response without storing it.
                        IO.FormattedIO.Scanf("%[^\n]%*t", out value);

                        // Errors are polled only after the reply has been read, so the check never
                        // sits between the query and its response.
                        PollInstrumentErrors();
                        return value;
                    }
                }
            }

            [Nimbus.NimbusCompilerModified]
            set
            {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // In simulation the setter only stores the value. No command is formatted,
                        // so the getter later returns exactly this value.
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                    }
                    else
                    {
                        // %s writes the enum value as text after the header, followed by the
                        // newline.
                        IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:SWE:TYPE %s\n", value);

                        PollInstrumentErrors();
                    }
                }
            }
        }

        /// <summary>
        /// Hold time of the level A table. It uses the same simulation scheme as Type: LastValue
        /// with a default of 0.
        /// </summary>
        [Nimbus.DriverProperty]
        [Nimbus.Simulation(Nimbus.SimulationMode.LastValue, Default = "0")]
        double IDLSeriesLoadingLevelATable.HoldTime
        {
            [Nimbus.NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cacheValue;

                        double value = GetCacheValue(out cacheValue) ? (double)cacheValue : Convert.ToDouble("0");

                        PollInstrumentErrors();
                        return value;
                    }
                    else
                    {
                        IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:TABL:HOLD?\n");
			double value;
                        // %f reads one number from the reply, and %*t discards whatever follows it
                        // on the line.
                        IO.FormattedIO.Scanf("%f%*t", out value);

                        PollInstrumentErrors();
                        return value;
                    }
                }
            }

            [Nimbus.NimbusCompilerModified]
            set
            {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                    }
                    else
                    {
                        // %0.15g writes up to 15 significant digits and drops trailing zeros. For
                        // example, 2.5 is sent as "2.5" and 0.000001 as "1e-06".
                        IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:TABL:HOLD %0.15g\n", value);

                        PollInstrumentErrors();
                    }
                }
            }
        }

        /// <summary>
        /// Entry count has no setter and uses ConstantValue mode. In simulation it ignores the
        /// cache and always returns 0, even after AppendEntry calls, because those store nothing
        /// when simulated.
        /// </summary>
        [Nimbus.DriverProperty]
        [Nimbus.Simulation(Nimbus.SimulationMode.ConstantValue, Default = "0")]
        int IDLSeriesLoadingLevelATable.EntryCount
        {
            [Nimbus.NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        int value = Convert.ToInt32("0");

                        PollInstrumentErrors();
                        return value;
                    }
                    else
                    {
                        IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:TABL:POIN:NUM?\n");
			int value;
                        // %d reads the integer point count that the POIN:NUM query returns.
                        IO.FormattedIO.Scanf("%d%*t", out value);

                        PollInstrumentErrors();
                        return value;
                    }
                }
            }
        }

        /// <summary>
        /// The PowerLevel property reads and writes the PMAX header of the level A table. It caches
        /// the last set value in simulation, starting at 0.
        /// </summary>
        [Nimbus.DriverProperty]
        [Nimbus.Simulation(Nimbus.SimulationMode.LastValue, Default = "0")]
        double IDLSeriesLoadingLevelATable.PowerLevel
        {
            [Nimbus.NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cacheValue;

                        double value = GetCacheValue(out cacheValue) ? (double)cacheValue : Convert.ToDouble("0");

                        PollInstrumentErrors();
                        return value;
                    }
                    else
                    {
                        IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:TABL:PMAX?\n");
			double value;
                        IO.FormattedIO.Scanf("%f%*t", out value);

                        PollInstrumentErrors();
                        return value;
                    }
                }
            }

            [Nimbus.NimbusCompilerModified]
            set
            {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                    }
                    else
                    {
                        // The setter sends the same PMAX header as the getter's query, with the
                        // value formatted to 15 significant digits.
                        IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:TABL:PMAX %0.15g\n", value);

                        PollInstrumentErrors();
                    }
                }
            }
        }

        /// <summary>
        /// The VoltageLimit property maps to the VMIN header of the level A table. It caches the
        /// last set value in simulation, starting at 0.
        /// </summary>
        [Nimbus.DriverProperty]
        [Nimbus.Simulation(Nimbus.SimulationMode.LastValue, Default = "0")]
        double IDLSeriesLoadingLevelATable.VoltageLimit
        {
            [Nimbus.NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cacheValue;

                        double value = GetCacheValue(out cacheValue) ? (double)cacheValue : Convert.ToDouble("0");

                        PollInstrumentErrors();
                        return value;
                    }
                    else
                    {
                        IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:TABL:VMIN?\n");
			double value;
                        IO.FormattedIO.Scanf("%f%*t", out value);

                        PollInstrumentErrors();
                        return value;
                    }
                }
            }

            [Nimbus.NimbusCompilerModified]
            set
            {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                    }
                    else
                    {
                        // The setter writes the VMIN header with the value formatted by %0.15g.
                        IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:TABL:VMIN %0.15g\n", value);

                        PollInstrumentErrors();
                    }
                }
            }
        }

        /// <summary>
        /// Appends one point to the level A table with the APND header. In simulation only errors
        /// are polled and nothing is recorded, so EntryCount stays 0 and QueryEntries stays empty.
        /// </summary>
        [Nimbus.DriverMethod]
        [Nimbus.NimbusCompilerModified]
        void IDLSeriesLoadingLevelATable.AppendEntry(double voltage, double current)
        {
            using (AcquireLock())
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                }
                else
                {
                    // Voltage is always written first and current second, separated by a comma.
                    // For example, (12, 0.5) is sent as "SOUR:LVLA:TABL:POIN:APND 12,0.5".
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:TABL:POIN:APND %0.15g,%0.15g\n", voltage, current);

                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Sends the point with the FIRS header instead of APND, using the same voltage,current
        /// argument format and the same simulation behaviour.
        /// </summary>
        [Nimbus.DriverMethod]
        [Nimbus.NimbusCompilerModified]
        void IDLSeriesLoadingLevelATable.AppendFirstEntry(double voltage, double current)
        {
            using (AcquireLock())
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                }
                else
                {
                    IO.FormattedIO.PrintfAndFlush("SOUR:LVLA:TABL:POIN:FIRS %0.15g,%0.15g\n", voltage, current);

                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Overload taking a TableEntry. It calls the two-double overload through a cast to
        /// IDLSeriesLoadingLevelATable, because that overload is an explicit interface member and
        /// cannot be called by name on this.
        /// </summary>
        [Nimbus.DriverMethod]
        [Nimbus.NimbusCompilerModified]
        void IDLSeriesLoadingLevelATable.AppendEntry(TableEntry entry)
        {
            using (AcquireLock())
            {
                CheckDisposed();
                (this as IDLSeriesLoadingLevelATable).AppendEntry(entry.Voltage, entry.Current);

                // The inner call has already polled errors, so each call of this overload polls
                // twice, both in simulation and on hardware.
                PollInstrumentErrors();
            }
        }

        /// <summary>
        /// TableEntry overload for the FIRS command. Like the APND variant, it delegates through
        /// the interface cast and polls errors twice.
        /// </summary>
        [Nimbus.DriverMethod]
        [Nimbus.NimbusCompilerModified]
        void IDLSeriesLoadingLevelATable.AppendFirstEntry(TableEntry entry)
        {
            using (AcquireLock())
            {
                CheckDisposed();
                (this as IDLSeriesLoadingLevelATable).AppendFirstEntry(entry.Voltage, entry.Current);

                PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Returns the level A table points. In simulation it always returns an empty array, since
        /// appended points are never stored.
        /// </summary>
        [Nimbus.DriverMethod]
        [Nimbus.NimbusCompilerModified]
        TableEntry[] IDLSeriesLoadingLevelATable.QueryEntries()
        {
            using (AcquireLock())
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return new TableEntry[0];
                }
                else
                {
                    // If QueryTableEntriesCore throws on a malformed reply, the
                    // PollInstrumentErrors call below is skipped.
                    var retval = QueryTableEntriesCore(LoadingLevel.LevelA);
 PollInstrumentErrors();
                    // ToArray copies the parsed list into a new array in the order the points were
                    // returned.
                    return retval.ToArray();
                }
            }
        }
		
		/// <summary>
		/// Shared reader for table points. Any level other than LevelA builds an LVLB command. The
		/// method itself takes no lock and does not check disposal or poll errors. QueryEntries
		/// does those steps around it.
		/// </summary>
		private System.Collections.Generic.List<TableEntry> QueryTableEntriesCore(LoadingLevel level)
		{
			IO.FormattedIO.PrintfAndFlush("SOUR:LVL" + (level == LoadingLevel.LevelA ? "A" : "B") + ":TABL:POIN?\n");
                    // ReadLine reads the whole reply as one string. This differs from the other
                    // members, which parse with Scanf.
                    string result = IO.FormattedIO.ReadLine();

			// results come back like this: 
			//99.57, 0.04;
			//50.12, 0.08;
			//15.08,0.06;
			var entryStrings = (result).Split(new []{';'}, StringSplitOptions.RemoveEmptyEntries);

                    // Because the split above drops empty segments, a trailing ';' or a ";;" adds
                    // no entry. An empty reply yields an empty list.
                    var entries = new System.Collections.Generic.List<TableEntry>();

			foreach (var entry in entryStrings)
                    {
				// The comma split also drops empty fields, so "99.57,,0.04" still yields two
				// fields. A lone value, or three values, fails the length check below.
				var voltAmp = entry.Split(new [] {','}, StringSplitOptions.RemoveEmptyEntries);

				if (voltAmp.Length != 2)
                        {
					throw Nimbus.ErrorService.UnexpectedResponse(@"Expected table entry with two numeric values for voltage and current.");
                        };

				double voltage;
				double current;
				// NumberStyles.Float accepts leading and trailing whitespace,
				// so the space in " 0.04" parses. Both fields must parse. Voltage is always the
				// first field and current the second.
				if (!double.TryParse(voltAmp[0], NumberStyles.Float, CultureInfo.InvariantCulture, out voltage) || !double.TryParse(voltAmp[1], NumberStyles.Float, CultureInfo.InvariantCulture, out current))
                        {
					throw Nimbus.ErrorService.UnexpectedResponse(@"Expected table entry with two numeric values for voltage and current.");
                        };
				
				// Points are kept in the order they appear in the reply.
				entries.Add(new TableEntry(voltage, current));
			}

			return entries;
		}
		

        /// <summary>
        /// Pulse-limit enable, set under the shared SOUR:COMM path rather than a level. The
        /// simulated default is True until a value is set.
        /// </summary>
        [Nimbus.DriverProperty]
        [Nimbus.Simulation(Nimbus.SimulationMode.LastValue, Default = "True")]
        bool IDLSeriesLoadingPulseLimit.Enabled
        {
            [Nimbus.NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cacheValue;

                        bool value = GetCacheValue(out cacheValue) ? (bool)cacheValue : Convert.ToBoolean("True");

                        PollInstrumentErrors();
                        return value;
                    }
                    else
                    {
                        IO.FormattedIO.PrintfAndFlush("SOUR:COMM:PLIM:ENAB?\n");
			bool value;
                        // The bool is converted from the reply text up to the newline, the same
                        // way the enum getters read theirs.
                        IO.FormattedIO.Scanf("%[^\n]%*t", out value);

                        PollInstrumentErrors();
                        return value;
                    }
                }
            }

            [Nimbus.NimbusCompilerModified]
            set
            {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                    }
                    else
                    {
                        // The bool is written with %s after the ENAB header.
                        IO.FormattedIO.PrintfAndFlush("SOUR:COMM:PLIM:ENAB %s\n", value);

                        PollInstrumentErrors();
                    }
                }
            }
        }

        /// <summary>
        /// Pulse-limit count, an int cached in simulation with a default of 0.
        /// </summary>
        [Nimbus.DriverProperty]
        [Nimbus.Simulation(Nimbus.SimulationMode.LastValue, Default = "0")]
        int IDLSeriesLoadingPulseLimit.Count
        {
            [Nimbus.NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cacheValue;

                        int value = GetCacheValue(out cacheValue) ? (int)cacheValue : Convert.ToInt32("0");

                        PollInstrumentErrors();
                        return value;
                    }
                    else
                    {
                        IO.FormattedIO.PrintfAndFlush("SOUR:COMM:PLIM:COUN?\n");
			int value;
                        IO.FormattedIO.Scanf("%d%*t", out value);

                        PollInstrumentErrors();
                        return value;
                    }
                }
            }

            [Nimbus.NimbusCompilerModified]
            set
            {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                    }
                    else
                    {
                        // %d writes the count as a plain integer. For example, 3 is sent as
                        // "SOUR:COMM:PLIM:COUN 3".
                        IO.FormattedIO.PrintfAndFlush("SOUR:COMM:PLIM:COUN %d\n", value);

                        PollInstrumentErrors();
                    }
                }
            }
        }

        /// <summary>
        /// Soft-start enable under SOUR:COMM:SOFT. The simulated default is True until a value is
        /// set.
        /// </summary>
        [Nimbus.DriverProperty]
        [Nimbus.Simulation(Nimbus.SimulationMode.LastValue, Default = "True")]
        bool IDLSeriesLoadingSoftStart.Enabled
        {
            [Nimbus.NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cacheValue;

                        bool value = GetCacheValue(out cacheValue) ? (bool)cacheValue : Convert.ToBoolean("True");

                        PollInstrumentErrors();
                        return value;
                    }
                    else
                    {
                        IO.FormattedIO.PrintfAndFlush("SOUR:COMM:SOFT:ENAB?\n");
			bool value;
                        IO.FormattedIO.Scanf("%[^\n]%*t", out value);

                        PollInstrumentErrors();
                        return value;
                    }
                }
            }

            [Nimbus.NimbusCompilerModified]
            set
            {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                    }
                    else
                    {
                        IO.FormattedIO.PrintfAndFlush("SOUR:COMM:SOFT:ENAB %s\n", value);

                        PollInstrumentErrors();
                    }
                }
            }
        }

        /// <summary>
        /// Soft-start coverage, an enum. Its simulated default is parsed from the text "On" by
        /// Enum.Parse until a value is set.
        /// </summary>
        [Nimbus.DriverProperty]
        [Nimbus.Simulation(Nimbus.SimulationMode.LastValue, Default = "On")]
        SoftStartCoverage IDLSeriesLoadingSoftStart.Coverage
        {
            [Nimbus.NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cacheValue;

                        SoftStartCoverage value = GetCacheValue(out cacheValue) ? (SoftStartCoverage)cacheValue : (SoftStartCoverage)Enum.Parse(typeof(SoftStartCoverage), "On");

                        PollInstrumentErrors();
                        return value;
                    }
                    else
                    {
                        IO.FormattedIO.PrintfAndFlush("SOUR:COMM:SOFT:COV?\n");
			SoftStartCoverage value;
                        // %[^\n] reads the coverage text up to the newline into SoftStartCoverage.
                        IO.FormattedIO.Scanf("%[^\n]%*t", out value);

                        PollInstrumentErrors();
                        return value;
                    }
                }
            }

            [Nimbus.NimbusCompilerModified]
            set
            {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                    }
                    else
                    {
                        // The coverage enum is written as text with %s.
                        IO.FormattedIO.PrintfAndFlush("SOUR:COMM:SOFT:COV %s\n", value);

                        PollInstrumentErrors();
                    }
                }
            }
        }

        /// <summary>
        /// Soft-start ramp limit, a double read and written under the RAMP header, with a simulated
        /// default of 0.
        /// </summary>
        [Nimbus.DriverProperty]
        [Nimbus.Simulation(Nimbus.SimulationMode.LastValue, Default = "0")]
        double IDLSeriesLoadingSoftStart.RampLimit
        {
            [Nimbus.NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cacheValue;

                        double value = GetCacheValue(out cacheValue) ? (double)cacheValue : Convert.ToDouble("0");

                        PollInstrumentErrors();
                        return value;
                    }
                    else
                    {
                        IO.FormattedIO.PrintfAndFlush("SOUR:COMM:SOFT:RAMP?\n");
			double value;
                        IO.FormattedIO.Scanf("%f%*t", out value);

                        PollInstrumentErrors();
                        return value;
                    }
                }
            }

            [Nimbus.NimbusCompilerModified]
            set
            {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                    }
                    else
                    {
                        IO.FormattedIO.PrintfAndFlush("SOUR:COMM:SOFT:RAMP %0.15g\n", value);

                        PollInstrumentErrors();
                    }
                }
            }
        }

        /// <summary>
        /// Soft-start voltage level, read and written under the LEV header, with a simulated
        /// default of 0.
        /// </summary>
        [Nimbus.DriverProperty]
        [Nimbus.Simulation(Nimbus.SimulationMode.LastValue, Default = "0")]
        double IDLSeriesLoadingSoftStart.VoltageLevel
        {
            [Nimbus.NimbusCompilerModified]
            get
            {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cacheValue;

                        double value = GetCacheValue(out cacheValue) ? (double)cacheValue : Convert.ToDouble("0");

                        PollInstrumentErrors();
                        return value;
                    }
                    else
                    {
                        IO.FormattedIO.PrintfAndFlush("SOUR:COMM:SOFT:LEV?\n");
			double value;
                        IO.FormattedIO.Scanf("%f%*t", out value);

                        PollInstrumentErrors();
                        return value;
                    }
                }
            }

            [Nimbus.NimbusCompilerModified]
            set
            {
                using (AcquireLock())
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                    }
                    else
                    {
                        IO.FormattedIO.PrintfAndFlush("SOUR:COMM:SOFT:LEV %0.15g\n", value);

                        PollInstrumentErrors();
                    }
                }
            }
        }

        /// <summary>
        /// Sends MEAS:COMM with the time interval and reads no reply. In simulation nothing is sent
        /// and only errors are polled.
        /// </summary>
        [Nimbus.DriverMethod]
        [Nimbus.NimbusCompilerModified]
        void IDLSeriesMeasurement.Measure(double timeInterval)
        {
            using (AcquireLock())
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                }
                else
                {
                    // The interval is formatted by %0.15g. For example, 0.25 is sent as "MEAS:COMM
                    // 0.25".
                    IO.FormattedIO.PrintfAndFlush("MEAS:COMM %0.15g\n", timeInterval);

                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Queries one synchronous pulse measurement for the given level. In simulation it returns
        /// a default-constructed result without sending anything.
        /// </summary>
        [Nimbus.DriverMethod]
        [Nimbus.NimbusCompilerModified]
        SynchronousPulseMeasurementResult IDLSeriesMeasurement.QuerySynchronousPulse(LoadingLevel loadingLevel)
        {
            using (AcquireLock())
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return new SynchronousPulseMeasurementResult();
                }
                else
                {
                    // The loadingLevel value is inserted with %s after the query header.
                    IO.FormattedIO.PrintfAndFlush("MEAS:SYNC:PULS? %s\n", loadingLevel);
		    double voltage;
                    double current;
                    double power;
                    double conductance;
                    double resistance;
                    // Five comma-separated numbers in a fixed order: voltage, current, power,
                    // conductance, resistance. All are doubles, so reordering the out arguments
                    // would swap fields without any error.
                    IO.FormattedIO.Scanf("%f,%f,%f,%f,%f%*t", out voltage, out current, out power, out conductance, out resistance);

                    PollInstrumentErrors();
                    // The five values are passed to the constructor in the same order they were
                    // scanned.
                    return new SynchronousPulseMeasurementResult(voltage, current, power, conductance, resistance);
                }
            }
        }

        /// <summary>
        /// Reads the synchronous step results for a level, which are semicolon-separated
        /// voltage,current pairs. In simulation it returns an empty array.
        /// </summary>
        [Nimbus.DriverMethod]
        [Nimbus.NimbusCompilerModified]
        VoltageCurrentResult[] IDLSeriesMeasurement.QuerySynchronousStep(LoadingLevel loadingLevel)
        {
            using (AcquireLock())
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return new VoltageCurrentResult[0];
                }
                else
                {
                    IO.FormattedIO.PrintfAndFlush("MEAS:SYNC:STEP? %s\n", loadingLevel);
                    // The whole reply is read as one line and split by hand, because the number of
                    // pairs is not fixed.
                    string result = IO.FormattedIO.ReadLine();

					// results come back like this: 
					//99.57,0.04;50.12,0.08;15.08,0.06;10.1234,0.345
					var entryStrings = (result).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                    var entries = new System.Collections.Generic.List<VoltageCurrentResult>();

					foreach (var entry in entryStrings)
                    {
						var voltAmp = entry.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

						// Each segment must yield exactly two non-empty comma-separated fields.
						// Otherwise the error names the expected pair format.
						if (voltAmp.Length != 2)
                        {
							throw Nimbus.ErrorService.UnexpectedResponse(@"Expected pairs of voltage and current results.");
                        };

						double voltage;
						double current;
						// NumberStyles.Float with the invariant culture reads '.' as the decimal
						// point on any machine and accepts the space in " 0.04". Failure gets its
						// own message, separate from the count error above.
						if (!double.TryParse(voltAmp[0], NumberStyles.Float, CultureInfo.InvariantCulture, out voltage) || !double.TryParse(voltAmp[1], NumberStyles.Float, CultureInfo.InvariantCulture, out current))
                        {
							throw Nimbus.ErrorService.UnexpectedResponse(@"Expected numeric data for voltage and current results.");
                        };

						entries.Add(new VoltageCurrentResult(voltage, current));
					}

                    // Errors are polled only after every pair has parsed. A parse exception skips
                    // the poll.
                    PollInstrumentErrors();
					return entries.ToArray();
                }
            }
        }

        /// <summary>
        /// Reads an OCP test result for the given level. In simulation it returns a
        /// default-constructed OCPTestResult without sending a command.
        /// </summary>
        [Nimbus.DriverMethod]
        [Nimbus.NimbusCompilerModified]
        OCPTestResult IDLSeriesMeasurement.QueryOCP(LoadingLevel loadingLevel)
        {
            using (AcquireLock())
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return new OCPTestResult();
                }
                else
                {
                    IO.FormattedIO.PrintfAndFlush("MEAS:OCP? %s\n", loadingLevel);
		    // System.Boolean is the same type as bool. The first reply field, up to the comma, is
		    // converted into it.
		    System.Boolean dataAvailable;
                    string completedText;
                    double highestCurrent;
                    // The first field is scanned up to the comma into the bool. The second is kept
                    // as text because only a field that is exactly "1" after Trim counts as
                    // completed: "...,1 ,87.5" gives completed true, while "1.0" or "ON" give
                    // false. The third field is the highest current.
                    IO.FormattedIO.Scanf("%[^,],%[^,],%f%*t", out dataAvailable, out completedText, out highestCurrent);
					var completed =  completedText.Trim() == "1";
					
                    PollInstrumentErrors();
                    return new OCPTestResult(dataAvailable, completed, highestCurrent);
                }
            }
        }

        /// <summary>
        /// Reads an OPP test result. It uses the same three-field reply format as QueryOCP, except
        /// that the third field is the highest power.
        /// </summary>
        [Nimbus.DriverMethod]
        [Nimbus.NimbusCompilerModified]
        OPPTestResult IDLSeriesMeasurement.QueryOPP(LoadingLevel loadingLevel)
        {
            using (AcquireLock())
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return new OPPTestResult();
                }
                else
                {
                    IO.FormattedIO.PrintfAndFlush("MEAS:OPP? %s\n", loadingLevel);
                    bool dataAvailable;
					string completedText;
                    double highestPower;
                    IO.FormattedIO.Scanf("%[^,],%[^,],%f%*t", out dataAvailable, out completedText, out highestPower);
					// As in QueryOCP, completed is true only when the trimmed second field is
					// exactly "1".
					var completed =  completedText.Trim() == "1";
					
                    PollInstrumentErrors();
                    return new OPPTestResult(dataAvailable, completed, highestPower);
                }
            }
        }

        /// <summary>
        /// Reads the battery test result. It takes no level argument, and in simulation it returns
        /// a default-constructed BatteryTestResult.
        /// </summary>
        [Nimbus.DriverMethod]
        [Nimbus.NimbusCompilerModified]
        BatteryTestResult IDLSeriesMeasurement.QueryBattery()
        {
            using (AcquireLock())
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return new BatteryTestResult();
                }
                else
                {
                    IO.FormattedIO.PrintfAndFlush("MEAS:BATT?\n");
                    BatteryTestResultStatus result;
                    double currentTripped;
                    double voltageTripped;
                    double efficiency;
                    // The first field, up to the comma, is converted into the status enum. Then
                    // come current tripped, voltage tripped and efficiency. All three are doubles,
                    // so swapping the out arguments would silently swap the values.
                    IO.FormattedIO.Scanf("%[^,],%f,%f,%f%*t", out result, out currentTripped, out voltageTripped, out efficiency);

                    PollInstrumentErrors();
                    // The constructor receives the values in the order they were scanned.
                    return new BatteryTestResult(result, currentTripped, voltageTripped, efficiency);
                }
            }
        }
    }
}
