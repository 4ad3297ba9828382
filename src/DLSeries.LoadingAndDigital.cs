/*
 * Exposes the instrument's trigger source, voltage sensing, loading settings, digital ports and
 * falling-current filter as explicit interface properties of one driver object, each backed by a
 * short text command or query over the session's formatted I/O. Every accessor takes the reentrant
 * driver lock and refuses work once the driver is closed. With simulation on, it instead reads or
 * writes a cache in the base Driver keyed by the calling accessor's name, so a getter returns what
 * its own setter last stored or else the default its Simulation attribute names. Properties such
 * as Filter or Port1 return the same object under another interface, and after each exchange
 * PollInstrumentErrors may turn an instrument error into an exception.
 */
using MindWorks.Nimbus;
using System;

namespace Dorletix.DLSeries
{
	public sealed partial class DLSeries : Driver, IDLSeries, IDLSeriesSystem, IDLSeriesLoading, IDLSeriesLoadingFilter, IDLSeriesDigital, IDLSeriesDigitalPort1, IDLSeriesDigitalPort2
	{
		#region IDLSeriesSystem Members

		/// <summary>
		/// Reading sends a query and reads the one-line reply into TriggerSource through Scanf;
		/// writing sends the value through %s.
		/// </summary>
		[DriverProperty, Simulation(SimulationMode.LastValue, Default = "Manual")]
		TriggerSource IDLSeriesSystem.TriggerSource
		{
			[NimbusCompilerModified]
			get
			{
				// The lock spans the disposed check and the whole query and reply, so another
				// thread can neither close the session nor slip a command in between; the lock is
				// a Monitor, so the same thread may take it again.
				using (AcquireLock())
				{
					CheckDisposed();
					// In simulation IO is never opened, because Initialize skips InitializeIO, so
					// this branch must come before any use of IO.
					if (Session.InitOptions.SimulationEnabled)
					{
						object value;
						TriggerSource sim_value;
						// The key is the accessor name with get_ removed, giving
						// Dorletix.DLSeries.DLSeries|Dorletix.DLSeries.IDLSeriesSystem.TriggerSource,
						// the same key the setter's set_ name yields; until that setter runs,
						// Manual is parsed instead.
						if (GetCacheValue(out value)) sim_value = (TriggerSource)value;
						else sim_value = (TriggerSource)Enum.Parse(typeof(TriggerSource), "Manual");
						// PollInstrumentErrors queries only when simulation is off, so here it
						// returns at once and this path does no I/O.
						PollInstrumentErrors();
						return sim_value;
					}
					IO.FormattedIO.PrintfAndFlush("TRIG:SOUR?\n");
					TriggerSource ret_value;
					// %[^\n] takes the reply up to the newline and %*t discards what is left of
					// the message, so a later read does not pick up stale text.
					IO.FormattedIO.Scanf("%[^\n]%*t", out ret_value);
					// With QueryInstrStatus on, an instrument error is thrown here and the value
					// already read is not returned; the lock is still released by the using block.
					PollInstrumentErrors();
					return ret_value;
				}
			}
			[NimbusCompilerModified]
			set
			{
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						// Stores the boxed enum under the key the getter reads, so the getter's
						// cast to TriggerSource finds a value of that type.
						UpdateCacheValue(value);
						PollInstrumentErrors();
						return;
					}
					// The instrument is not asked to confirm the new value; a rejected one shows
					// up only through the error poll that follows.
					IO.FormattedIO.PrintfAndFlush("TRIG:SOUR %s\n", value);
					PollInstrumentErrors();
				}
			}
		}

		/// <summary>
		/// Same pattern as TriggerSource, with SENS:VOLT commands and Internal as the simulated
		/// start value.
		/// </summary>
		[DriverProperty, Simulation(SimulationMode.LastValue, Default = "Internal")]
		VoltageSense IDLSeriesSystem.VoltageSense
		{
			[NimbusCompilerModified]
			get
			{
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						object value;
						VoltageSense sim_value;
						if (GetCacheValue(out value)) sim_value = (VoltageSense)value;
						else sim_value = (VoltageSense)Enum.Parse(typeof(VoltageSense), "Internal");
						PollInstrumentErrors();
						return sim_value;
					}
					IO.FormattedIO.PrintfAndFlush("SENS:VOLT?\n");
					VoltageSense ret_value;
					IO.FormattedIO.Scanf("%[^\n]%*t", out ret_value);
					PollInstrumentErrors();
					return ret_value;
				}
			}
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
					IO.FormattedIO.PrintfAndFlush("SENS:VOLT %s\n", value);
					PollInstrumentErrors();
				}
			}
		}

		#endregion

		#region IDLSeriesLoading Members

		/// <summary>
		/// Numeric property: the reply is read with %f and values go out with %0.15g; simulation
		/// starts at 0.
		/// </summary>
		[DriverProperty, Simulation(SimulationMode.LastValue, Default = "0")]
		double IDLSeriesLoading.VoltageTripLevel
		{
			[NimbusCompilerModified]
			get
			{
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						object value;
						double sim_value;
						if (GetCacheValue(out value)) sim_value = (double)value;
						else sim_value = Convert.ToDouble("0");
						PollInstrumentErrors();
						return sim_value;
					}
					IO.FormattedIO.PrintfAndFlush("SOUR:COMM:TRIP:LEV?\n");
					double ret_value;
					// %f reads the reply as a number and %*t drops the rest of the message.
					IO.FormattedIO.Scanf("%f%*t", out ret_value);
					PollInstrumentErrors();
					return ret_value;
				}
			}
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
					// %0.15g sends at most 15 significant digits and drops trailing zeros: 0.1 +
					// 0.2, held as 0.30000000000000004, goes out as 0.3, and 2.5 goes out as 2.5.
					IO.FormattedIO.PrintfAndFlush("SOUR:COMM:TRIP:LEV %0.15g\n", value);
					PollInstrumentErrors();
				}
			}
		}

		/// <summary>
		/// Returns this driver object typed as IDLSeriesLoadingFilter, so Loading.Filter reaches
		/// the filter members implemented below; no command is sent, so no error poll is made.
		/// </summary>
		[DriverProperty(SuppressPollInstrumentErrors = true)]
		IDLSeriesLoadingFilter IDLSeriesLoading.Filter
		{
			[NimbusCompilerModified]
			get
			{
				using (AcquireLock())
				{
					// Because the check runs first, even this navigation getter throws
					// ObjectDisposedException once the driver is closed.
					CheckDisposed();
					return this;
				}
			}
		}

		/// <summary>
		/// Enum property sent with %s and read as one reply line; simulation starts at Disabled.
		/// </summary>
		[DriverProperty, Simulation(SimulationMode.LastValue, Default = "Disabled")]
		LoadingMethod IDLSeriesLoading.Method
		{
			[NimbusCompilerModified]
			get
			{
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						object value;
						LoadingMethod sim_value;
						if (GetCacheValue(out value)) sim_value = (LoadingMethod)value;
						else sim_value = (LoadingMethod)Enum.Parse(typeof(LoadingMethod), "Disabled");
						PollInstrumentErrors();
						return sim_value;
					}
					IO.FormattedIO.PrintfAndFlush("SOUR:METH?\n");
					LoadingMethod ret_value;
					IO.FormattedIO.Scanf("%[^\n]%*t", out ret_value);
					PollInstrumentErrors();
					return ret_value;
				}
			}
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
					IO.FormattedIO.PrintfAndFlush("SOUR:METH %s\n", value);
					PollInstrumentErrors();
				}
			}
		}

		/// <summary>
		/// Numeric property with the same %f read and %0.15g write as VoltageTripLevel, on
		/// SOUR:COMM:RHF.
		/// </summary>
		[DriverProperty, Simulation(SimulationMode.LastValue, Default = "0")]
		double IDLSeriesLoading.RhfFactor
		{
			[NimbusCompilerModified]
			get
			{
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						object value;
						double sim_value;
						if (GetCacheValue(out value)) sim_value = (double)value;
						else sim_value = Convert.ToDouble("0");
						PollInstrumentErrors();
						return sim_value;
					}
					IO.FormattedIO.PrintfAndFlush("SOUR:COMM:RHF?\n");
					double ret_value;
					IO.FormattedIO.Scanf("%f%*t", out ret_value);
					PollInstrumentErrors();
					return ret_value;
				}
			}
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
					IO.FormattedIO.PrintfAndFlush("SOUR:COMM:RHF %0.15g\n", value);
					PollInstrumentErrors();
				}
			}
		}

		/// <summary>
		/// Like Filter, this and the next navigation properties return the same object under
		/// another interface, take the lock only for the disposed check, and send nothing.
		/// </summary>
		[DriverProperty(SuppressPollInstrumentErrors = true)]
		IDLSeriesLoadingBatteryTest IDLSeriesLoading.BatteryTest
		{
			[NimbusCompilerModified]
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
		IDLSeriesLoadingOperation IDLSeriesLoading.Operation
		{
			[NimbusCompilerModified]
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
		IDLSeriesLoadingLevelA IDLSeriesLoading.LevelA
		{
			[NimbusCompilerModified]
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
		IDLSeriesLoadingPulseLimit IDLSeriesLoading.PulseLimit
		{
			[NimbusCompilerModified]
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
		IDLSeriesLoadingSoftStart IDLSeriesLoading.SoftStart
		{
			[NimbusCompilerModified]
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
		IDLSeriesLoadingLevelB IDLSeriesLoading.LevelB
		{
			[NimbusCompilerModified]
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
		/// Boolean property; before any simulated set, Convert.ToBoolean("True") makes the getter
		/// return true.
		/// </summary>
		[DriverProperty, Simulation(SimulationMode.LastValue, Default = "True")]
		bool IDLSeriesLoading.VoltageTripEnabled
		{
			[NimbusCompilerModified]
			get
			{
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						object value;
						bool sim_value;
						if (GetCacheValue(out value)) sim_value = (bool)value;
						else sim_value = Convert.ToBoolean("True");
						PollInstrumentErrors();
						return sim_value;
					}
					IO.FormattedIO.PrintfAndFlush("SOUR:COMM:TRIP:ENAB?\n");
					bool ret_value;
					// The reply line is read into a bool through Scanf, as the enum properties are
					// read.
					IO.FormattedIO.Scanf("%[^\n]%*t", out ret_value);
					PollInstrumentErrors();
					return ret_value;
				}
			}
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
					IO.FormattedIO.PrintfAndFlush("SOUR:COMM:TRIP:ENAB %s\n", value);
					PollInstrumentErrors();
				}
			}
		}

		#endregion

		#region IDLSeriesDigital

		/// <summary>
		/// Port1 and Port2 are the same object, so their settings stay apart only through the PORT1
		/// and PORT2 command paths and, in simulation, through cache keys that carry the interface
		/// name.
		/// </summary>
		[DriverProperty(SuppressPollInstrumentErrors = true)]
		IDLSeriesDigitalPort1 IDLSeriesDigital.Port1
		{
			[NimbusCompilerModified]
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
		IDLSeriesDigitalPort2 IDLSeriesDigital.Port2
		{
			[NimbusCompilerModified]
			get
			{
				using (AcquireLock())
				{
					CheckDisposed();
					return this;
				}
			}
		}

		#endregion

		#region IDLSeriesDigitalPort1 Members

		/// <summary>
		/// Port mode sent with %s; simulation starts at Input.
		/// </summary>
		[DriverProperty, Simulation(SimulationMode.LastValue, Default = "Input")]
		DigitalMode IDLSeriesDigitalPort1.Mode
		{
			[NimbusCompilerModified]
			get
			{
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						object value;
						DigitalMode sim_value;
						if (GetCacheValue(out value)) sim_value = (DigitalMode)value;
						else sim_value = (DigitalMode)Enum.Parse(typeof(DigitalMode), "Input");
						PollInstrumentErrors();
						return sim_value;
					}
					IO.FormattedIO.PrintfAndFlush("DIO:PORT1:MOD?\n");
					DigitalMode ret_value;
					IO.FormattedIO.Scanf("%[^\n]%*t", out ret_value);
					PollInstrumentErrors();
					return ret_value;
				}
			}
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
					IO.FormattedIO.PrintfAndFlush("DIO:PORT1:MOD %s\n", value);
					PollInstrumentErrors();
				}
			}
		}

		/// <summary>
		/// Read-write state of port 1, cached in simulation, unlike Level below.
		/// </summary>
		[DriverProperty, Simulation(SimulationMode.LastValue, Default = "Low")]
		DigitalOutputLevel IDLSeriesDigitalPort1.State
		{
			[NimbusCompilerModified]
			get
			{
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						object value;
						DigitalOutputLevel sim_value;
						if (GetCacheValue(out value)) sim_value = (DigitalOutputLevel)value;
						else sim_value = (DigitalOutputLevel)Enum.Parse(typeof(DigitalOutputLevel), "Low");
						PollInstrumentErrors();
						return sim_value;
					}
					IO.FormattedIO.PrintfAndFlush("DIO:PORT1:STAT?\n");
					DigitalOutputLevel ret_value;
					IO.FormattedIO.Scanf("%[^\n]%*t", out ret_value);
					PollInstrumentErrors();
					return ret_value;
				}
			}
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
					IO.FormattedIO.PrintfAndFlush("DIO:PORT1:STAT %s\n", value);
					PollInstrumentErrors();
				}
			}
		}

		/// <summary>
		/// Read-only: there is no setter, and in simulation the cache is not consulted, so the
		/// result is Low whatever State was set to.
		/// </summary>
		[DriverProperty, Simulation(SimulationMode.ConstantValue, Default = "Low")]
		DigitalOutputLevel IDLSeriesDigitalPort1.Level
		{
			[NimbusCompilerModified]
			get
			{
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						// The same literal as the attribute's Default, parsed on every read.
						DigitalOutputLevel sim_value = (DigitalOutputLevel)Enum.Parse(typeof(DigitalOutputLevel), "Low");
						PollInstrumentErrors();
						return sim_value;
					}

					IO.FormattedIO.PrintfAndFlush("DIO:PORT1:LEV?\n");
					DigitalOutputLevel ret_value;
					IO.FormattedIO.Scanf("%[^\n]%*t", out ret_value);
					PollInstrumentErrors();
					return ret_value;
				}
			}
		}

		#endregion

		#region IDLSeriesDigitalPort2 Members

		/// <summary>
		/// Mirrors Port1 with PORT2 in every command; the interface name IDLSeriesDigitalPort2 in
		/// the cache key keeps simulated Port1 and Port2 values from mixing.
		/// </summary>
		[DriverProperty, Simulation(SimulationMode.LastValue, Default = "Input")]
		DigitalMode IDLSeriesDigitalPort2.Mode
		{
			[NimbusCompilerModified]
			get
			{
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						object value;
						DigitalMode sim_value;
						if (GetCacheValue(out value)) sim_value = (DigitalMode)value;
						else sim_value = (DigitalMode)Enum.Parse(typeof(DigitalMode), "Input");
						PollInstrumentErrors();
						return sim_value;
					}
					IO.FormattedIO.PrintfAndFlush("DIO:PORT2:MOD?\n");
					DigitalMode ret_value;
					IO.FormattedIO.Scanf("%[^\n]%*t", out ret_value);
					PollInstrumentErrors();
					return ret_value;
				}
			}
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
					IO.FormattedIO.PrintfAndFlush("DIO:PORT2:MOD %s\n", value);
					PollInstrumentErrors();
				}
			}
		}

		/// <summary>
		/// Read-write state of port 2; in simulation it returns the last value set, else Low.
		/// </summary>
		[DriverProperty, Simulation(SimulationMode.LastValue, Default = "Low")]
		DigitalOutputLevel IDLSeriesDigitalPort2.State
		{
			[NimbusCompilerModified]
			get
			{
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						object value;
						DigitalOutputLevel sim_value;
						if (GetCacheValue(out value)) sim_value = (DigitalOutputLevel)value;
						else sim_value = (DigitalOutputLevel)Enum.Parse(typeof(DigitalOutputLevel), "Low");
						PollInstrumentErrors();
						return sim_value;
					}
					IO.FormattedIO.PrintfAndFlush("DIO:PORT2:STAT?\n");
					DigitalOutputLevel ret_value;
					IO.FormattedIO.Scanf("%[^\n]%*t", out ret_value);
					PollInstrumentErrors();
					return ret_value;
				}
			}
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
					IO.FormattedIO.PrintfAndFlush("DIO:PORT2:STAT %s\n", value);
					PollInstrumentErrors();
				}
			}
		}

		/// <summary>
		/// Read-only level of port 2; in simulation it is Low on every read, with no cache
		/// involved.
		/// </summary>
		[DriverProperty, Simulation(SimulationMode.ConstantValue, Default = "Low")]
		DigitalOutputLevel IDLSeriesDigitalPort2.Level
		{
			[NimbusCompilerModified]
			get
			{
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						DigitalOutputLevel sim_value = (DigitalOutputLevel)Enum.Parse(typeof(DigitalOutputLevel), "Low");
						PollInstrumentErrors();
						return sim_value;
					}

					IO.FormattedIO.PrintfAndFlush("DIO:PORT2:LEV?\n");
					DigitalOutputLevel ret_value;
					IO.FormattedIO.Scanf("%[^\n]%*t", out ret_value);
					PollInstrumentErrors();
					return ret_value;
				}
			}
		}

		#endregion

		#region IDLSeriesLoadingFilter Members

		/// <summary>
		/// Falling-current limit, read with %f and sent with %0.15g; simulation starts at 0.
		/// </summary>
		[DriverProperty, Simulation(SimulationMode.LastValue, Default = "0")]
		double IDLSeriesLoadingFilter.FallingCurrentFilter
		{
			[NimbusCompilerModified]
			get
			{
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						object value;
						double sim_value;
						if (GetCacheValue(out value)) sim_value = (double)value;
						else sim_value = Convert.ToDouble("0");
						PollInstrumentErrors();
						return sim_value;
					}
					IO.FormattedIO.PrintfAndFlush("SOUR:COMM:LIM:FALL:CURR:LIM?\n");
					double ret_value;
					IO.FormattedIO.Scanf("%f%*t", out ret_value);
					PollInstrumentErrors();
					return ret_value;
				}
			}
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
					IO.FormattedIO.PrintfAndFlush("SOUR:COMM:LIM:FALL:CURR:LIM %0.15g\n", value);
					PollInstrumentErrors();
				}
			}
		}

		/// <summary>
		/// Boolean switch for the falling-current limit; in simulation it reads true until set.
		/// </summary>
		[DriverProperty, Simulation(SimulationMode.LastValue, Default = "True")]
		bool IDLSeriesLoadingFilter.FallingCurrentFilterEnabled
		{
			[NimbusCompilerModified]
			get
			{
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						object value;
						bool sim_value;
						if (GetCacheValue(out value)) sim_value = (bool)value;
						else sim_value = Convert.ToBoolean("True");
						PollInstrumentErrors();
						return sim_value;
					}
					IO.FormattedIO.PrintfAndFlush("SOUR:COMM:LIM:FALL:CURR:ENAB?\n");
					bool ret_value;
					// As with the other booleans, the whole reply line is read into the bool and
					// the rest of the message is discarded.
					IO.FormattedIO.Scanf("%[^\n]%*t", out ret_value);
					PollInstrumentErrors();
					return ret_value;
				}
			}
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
					IO.FormattedIO.PrintfAndFlush("SOUR:COMM:LIM:FALL:CURR:ENAB %s\n", value);
					PollInstrumentErrors();
				}
			}
		}

		/// <summary>
		/// Falling-current filter time on SOUR:COMM:LIM:FALL:FILT:TIM, numeric like the limit
		/// above; simulation starts at 0.
		/// </summary>
		[DriverProperty, Simulation(SimulationMode.LastValue, Default = "0")]
		double IDLSeriesLoadingFilter.FallingCurrentTimeFilter
		{
			[NimbusCompilerModified]
			get
			{
				using (AcquireLock())
				{
					CheckDisposed();
					if (Session.InitOptions.SimulationEnabled)
					{
						object value;
						double sim_value;
						if (GetCacheValue(out value)) sim_value = (double)value;
						else sim_value = Convert.ToDouble("0");
						PollInstrumentErrors();
						return sim_value;
					}
					IO.FormattedIO.PrintfAndFlush("SOUR:COMM:LIM:FALL:FILT:TIM?\n");
					double ret_value;
					IO.FormattedIO.Scanf("%f%*t", out ret_value);
					PollInstrumentErrors();
					return ret_value;
				}
			}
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
					// A value such as 0.25 goes out as 0.25, with no padding zeros under %0.15g.
					IO.FormattedIO.PrintfAndFlush("SOUR:COMM:LIM:FALL:FILT:TIM %0.15g\n", value);
					PollInstrumentErrors();
				}
			}
		}

		#endregion
	}
}
