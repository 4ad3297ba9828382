/*
 * Exposes the Level A basic limit settings and the Level A OCP settings of the instrument as typed
 * driver properties, and parses the arbitrary-step table for either loading level. Every property
 * accessor runs the same sequence: take the driver lock, check for disposal, and then either use
 * the simulation cache or exchange one text command with the instrument through formatted I/O. It
 * finishes with a call to PollInstrumentErrors. In simulation mode a setter stores the value and
 * the matching getter returns it, with a declared default before the first set. The
 * arbitrary-entry parser splits the reply on three separators and builds one ArbitraryEntry per
 * step.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using MindWorks.Nimbus;
using Ivi.Visa;
namespace Dorletix.DLSeries
{
	/// <summary>
	/// A class that implements the DLSeries driver.
	/// </summary>
	public sealed partial class DLSeries : MindWorks.Nimbus.Driver, IDLSeries {
		/// <summary>
		/// Sends the arbitrary-table query for the given level and parses the one-line reply into
		/// entries in the order they arrive. Unlike the properties below, it takes no lock, has no
		/// simulation branch and does not poll instrument errors, so any of that is left to
		/// whatever calls it. Any malformed piece makes the whole call throw, and no partial list
		/// is returned.
		/// </summary>
		List<ArbitraryEntry> QueryArbitraryEntriesCore(LoadingLevel level) {
			// Any level other than LoadingLevel.LevelA selects "B". For LevelA the command sent is
			// "SOUR:LVLA:ARB?" followed by a newline.
			IO.FormattedIO.PrintfAndFlush("SOUR:LVL" + (level == LoadingLevel.LevelA ? "A" : "B") + ":ARB?\n");
			string responseString = IO.FormattedIO.ReadLine();
			// Empty pieces are dropped, so a trailing ';' adds no entry and an empty reply yields
			// an empty list. For example, "CC,0.5,CC=1.2;CW,1" gives two entry strings.
			string[] entryStrings = responseString.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			List<ArbitraryEntry> entries = new List<ArbitraryEntry>();
			foreach (string entryStr in entryStrings) {
				string[] valueStrings = entryStr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
				// The first two values are the step mode and the hold time. Each further value is
				// one name=value limit, so the range 2 to 6 allows at most four limits per entry.
				if (valueStrings.Length < 2 || valueStrings.Length > 6) {
					throw ErrorService.UnexpectedResponse("Expected arbitrary entry to have between 2 and 6 values.");
				}
				ArbitraryStepMode mode = ConvertStringToEnum<ArbitraryStepMode>(valueStrings[0]);
				double holdTime;
				// Invariant culture keeps '.' as the decimal separator whatever the host locale
				// is. NumberStyles.Float also accepts exponents such as "1.5E-3".
				if (!double.TryParse(valueStrings[1], NumberStyles.Float, CultureInfo.InvariantCulture, out holdTime)) {
					throw ErrorService.UnexpectedResponse("Expected numeric data for hold time in arbitrary entry.");
				}
				// Limits that the entry does not list are not set here. They keep whatever value
				// the ArbitraryEntry constructor gives them.
				ArbitraryEntry entry = new ArbitraryEntry(mode, holdTime);
				// Each remaining value is parsed as one limit. If a name appears twice, the later
				// value overwrites the earlier one.
				for (int i = 2; i < valueStrings.Length; ++i) {
					// Because empty parts are removed, "CC=" splits into one part and "CC=1=2"
					// into three, and both throw.
					string[] limitStrings = valueStrings[i].Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
					if (limitStrings.Length != 2) {
						throw ErrorService.UnexpectedResponse("Invalid arbitrary entry.");
					}
					string constant = limitStrings[0];
					string limit = limitStrings[1];
					// The name is upper-cased before matching, so "cc" and "CC" are both accepted.
					switch (constant.ToUpper()) {
						case "CC":
							double limitCC;
							if (!double.TryParse(limit, NumberStyles.Float, CultureInfo.InvariantCulture, out limitCC)) {
								throw ErrorService.UnexpectedResponse("Expected numeric data for arbitrary entry current.");
							}
							entry.ContantCurrent = limitCC;
							break;
						case "CW":
							double limitCW;
							if (!double.TryParse(limit, NumberStyles.Float, CultureInfo.InvariantCulture, out limitCW)) {
								throw ErrorService.UnexpectedResponse("Expected numeric data for arbitrary entry power.");
							}
							entry.ConstantPower = limitCW;
							break;
						case "CV":
							double limitCV;
							if (!double.TryParse(limit, NumberStyles.Float, CultureInfo.InvariantCulture, out limitCV)) {
								throw ErrorService.UnexpectedResponse("Expected numeric data for arbitrary entry voltage.");
							}
							entry.ConstantVoltage = limitCV;
							break;
						case "CR":
							double limitCR;
							if (!double.TryParse(limit, NumberStyles.Float, CultureInfo.InvariantCulture, out limitCR)) {
								throw ErrorService.UnexpectedResponse("Expected numeric data for arbitrary entry resistance.");
							}
							entry.ConstantResistance = limitCR;
							break;
						default:
							// An unknown name such as "XX=1" aborts parsing of the whole reply,
							// not just this entry.
							throw ErrorService.UnexpectedResponse("Unrecognized numeric limit for arbitrary entry: " + constant);
					}
				}
				entries.Add(entry);
			}
			return entries;
		}
		/// <summary>
		/// Every property below follows this pattern and differs only in its interface, command
		/// header, value type and simulation default. A change to the sequence has to be repeated
		/// in each accessor to keep their behaviour consistent.
		/// </summary>
		[DriverProperty()]
		[Simulation( SimulationMode.LastValue, Default = "0" )]
		double IDLSeriesLoadingLevelABasic.ResistanceLimit {
			[NimbusCompilerModified()]
			get {
				// The lock is held across both the write and the read, so another thread cannot
				// send a command between the query and its reply.
				using ( AcquireLock() ) {
					CheckDisposed();
					double value;
					// In simulation mode no I/O is performed. The value comes only from the cache
					// kept through GetCacheValue and UpdateCacheValue.
					if ( Session.InitOptions.SimulationEnabled ) {
						object valueObject;
						// When the cache lookup reports no value, as before any set, the getter
						// returns the declared default of 0.
						double simulatedValue = (GetCacheValue( out valueObject ) ? (double) valueObject : Convert.ToDouble( "0" ));
						
						// Error polling still runs in simulation mode, so both branches end with
						// the same call.
						PollInstrumentErrors();
						return simulatedValue;
					}
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:BAS:CR:VAL?\n" );
					// "%f" reads one floating-point number, and "%*t" discards the rest of the
					// reply up to the terminator so that no text is left for the next read.
					IO.FormattedIO.Scanf( "%f%*t", out value );
					PollInstrumentErrors();
					return value; 
				}
			}
			[NimbusCompilerModified()]
			set {
				using ( AcquireLock() ) {
					CheckDisposed();
					if ( Session.InitOptions.SimulationEnabled ) {
						UpdateCacheValue( value );
						
						PollInstrumentErrors();
						return;
					}
					// "%0.15g" writes up to 15 significant digits. For example, 0.1 is sent as
					// "0.1" and 1234567.891 as "1234567.891".
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:BAS:CR:VAL %0.15g\n", value );
					PollInstrumentErrors();
				}
			}
		}
		
		/// <summary>
		/// Same pattern, addressing the CC value header.
		/// </summary>
		[DriverProperty()]
		[Simulation( SimulationMode.LastValue, Default = "0" )]
		double IDLSeriesLoadingLevelABasic.CurrentLimit {
			[NimbusCompilerModified()]
			get {
				using ( AcquireLock() ) {
					CheckDisposed();
					double value;
					if ( Session.InitOptions.SimulationEnabled ) {
						object valueObject;
						double simulatedValue = (GetCacheValue( out valueObject ) ? (double) valueObject : Convert.ToDouble( "0" ));
						
						PollInstrumentErrors();
						return simulatedValue;
					}
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:BAS:CC:VAL?\n" );
					IO.FormattedIO.Scanf( "%f%*t", out value );
					PollInstrumentErrors();
					return value; 
				}
			}
			[NimbusCompilerModified()]
			set {
				using ( AcquireLock() ) {
					CheckDisposed();
					if ( Session.InitOptions.SimulationEnabled ) {
						UpdateCacheValue( value );
						
						PollInstrumentErrors();
						return;
					}
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:BAS:CC:VAL %0.15g\n", value );
					PollInstrumentErrors();
				}
			}
		}
		
		/// <summary>
		/// Boolean enable flags use a simulation default of True instead of 0.
		/// </summary>
		[DriverProperty()]
		[Simulation( SimulationMode.LastValue, Default = "True" )]
		bool IDLSeriesLoadingLevelABasic.CurrentLimitEnabled {
			[NimbusCompilerModified()]
			get {
				using ( AcquireLock() ) {
					CheckDisposed();
					bool value;
					if ( Session.InitOptions.SimulationEnabled ) {
						object valueObject;
						bool simulatedValue = (GetCacheValue( out valueObject ) ? (bool) valueObject : Convert.ToBoolean( "True" ));
						
						PollInstrumentErrors();
						return simulatedValue;
					}
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:BAS:CC:ENAB?\n" );
					// "%[^\n]" reads the whole reply line as text into the bool. How that text
					// becomes true or false is handled by the formatted I/O layer.
					IO.FormattedIO.Scanf( "%[^\n]%*t", out value );
					PollInstrumentErrors();
					return value; 
				}
			}
			[NimbusCompilerModified()]
			set {
				using ( AcquireLock() ) {
					CheckDisposed();
					if ( Session.InitOptions.SimulationEnabled ) {
						UpdateCacheValue( value );
						
						PollInstrumentErrors();
						return;
					}
					// The bool is written with "%s", so its text form is sent, which follows from
					// the same formatted I/O conversion.
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:BAS:CC:ENAB %s\n", value );
					PollInstrumentErrors();
				}
			}
		}
		
		/// <summary>
		/// The hold time uses the same numeric read and write formats as the limit values.
		/// </summary>
		[DriverProperty()]
		[Simulation( SimulationMode.LastValue, Default = "0" )]
		double IDLSeriesLoadingLevelABasic.HoldTime {
			[NimbusCompilerModified()]
			get {
				using ( AcquireLock() ) {
					CheckDisposed();
					double value;
					if ( Session.InitOptions.SimulationEnabled ) {
						object valueObject;
						double simulatedValue = (GetCacheValue( out valueObject ) ? (double) valueObject : Convert.ToDouble( "0" ));
						
						PollInstrumentErrors();
						return simulatedValue;
					}
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:BAS:HOLD?\n" );
					IO.FormattedIO.Scanf( "%f%*t", out value );
					PollInstrumentErrors();
					return value; 
				}
			}
			[NimbusCompilerModified()]
			set {
				using ( AcquireLock() ) {
					CheckDisposed();
					if ( Session.InitOptions.SimulationEnabled ) {
						UpdateCacheValue( value );
						
						PollInstrumentErrors();
						return;
					}
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:BAS:HOLD %0.15g\n", value );
					PollInstrumentErrors();
				}
			}
		}
		
		/// <summary>
		/// Same pattern, addressing the CW value header.
		/// </summary>
		[DriverProperty()]
		[Simulation( SimulationMode.LastValue, Default = "0" )]
		double IDLSeriesLoadingLevelABasic.PowerLimit {
			[NimbusCompilerModified()]
			get {
				using ( AcquireLock() ) {
					CheckDisposed();
					double value;
					if ( Session.InitOptions.SimulationEnabled ) {
						object valueObject;
						double simulatedValue = (GetCacheValue( out valueObject ) ? (double) valueObject : Convert.ToDouble( "0" ));
						
						PollInstrumentErrors();
						return simulatedValue;
					}
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:BAS:CW:VAL?\n" );
					IO.FormattedIO.Scanf( "%f%*t", out value );
					PollInstrumentErrors();
					return value; 
				}
			}
			[NimbusCompilerModified()]
			set {
				using ( AcquireLock() ) {
					CheckDisposed();
					if ( Session.InitOptions.SimulationEnabled ) {
						UpdateCacheValue( value );
						
						PollInstrumentErrors();
						return;
					}
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:BAS:CW:VAL %0.15g\n", value );
					PollInstrumentErrors();
				}
			}
		}
		
		/// <summary>
		/// Same pattern, addressing the CW enable header.
		/// </summary>
		[DriverProperty()]
		[Simulation( SimulationMode.LastValue, Default = "True" )]
		bool IDLSeriesLoadingLevelABasic.PowerLimitEnabled {
			[NimbusCompilerModified()]
			get {
				using ( AcquireLock() ) {
					CheckDisposed();
					bool value;
					if ( Session.InitOptions.SimulationEnabled ) {
						object valueObject;
						bool simulatedValue = (GetCacheValue( out valueObject ) ? (bool) valueObject : Convert.ToBoolean( "True" ));
						
						PollInstrumentErrors();
						return simulatedValue;
					}
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:BAS:CW:ENAB?\n" );
					IO.FormattedIO.Scanf( "%[^\n]%*t", out value );
					PollInstrumentErrors();
					return value; 
				}
			}
			[NimbusCompilerModified()]
			set {
				using ( AcquireLock() ) {
					CheckDisposed();
					if ( Session.InitOptions.SimulationEnabled ) {
						UpdateCacheValue( value );
						
						PollInstrumentErrors();
						return;
					}
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:BAS:CW:ENAB %s\n", value );
					PollInstrumentErrors();
				}
			}
		}
		
		/// <summary>
		/// Same pattern, addressing the CV value header.
		/// </summary>
		[DriverProperty()]
		[Simulation( SimulationMode.LastValue, Default = "0" )]
		double IDLSeriesLoadingLevelABasic.VoltageLimit {
			[NimbusCompilerModified()]
			get {
				using ( AcquireLock() ) {
					CheckDisposed();
					double value;
					if ( Session.InitOptions.SimulationEnabled ) {
						object valueObject;
						double simulatedValue = (GetCacheValue( out valueObject ) ? (double) valueObject : Convert.ToDouble( "0" ));
						
						PollInstrumentErrors();
						return simulatedValue;
					}
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:BAS:CV:VAL?\n" );
					IO.FormattedIO.Scanf( "%f%*t", out value );
					PollInstrumentErrors();
					return value; 
				}
			}
			[NimbusCompilerModified()]
			set {
				using ( AcquireLock() ) {
					CheckDisposed();
					if ( Session.InitOptions.SimulationEnabled ) {
						UpdateCacheValue( value );
						
						PollInstrumentErrors();
						return;
					}
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:BAS:CV:VAL %0.15g\n", value );
					PollInstrumentErrors();
				}
			}
		}
		
		/// <summary>
		/// Same pattern, addressing the CV enable header.
		/// </summary>
		[DriverProperty()]
		[Simulation( SimulationMode.LastValue, Default = "True" )]
		bool IDLSeriesLoadingLevelABasic.VoltageLimitEnabled {
			[NimbusCompilerModified()]
			get {
				using ( AcquireLock() ) {
					CheckDisposed();
					bool value;
					if ( Session.InitOptions.SimulationEnabled ) {
						object valueObject;
						bool simulatedValue = (GetCacheValue( out valueObject ) ? (bool) valueObject : Convert.ToBoolean( "True" ));
						
						PollInstrumentErrors();
						return simulatedValue;
					}
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:BAS:CV:ENAB?\n" );
					IO.FormattedIO.Scanf( "%[^\n]%*t", out value );
					PollInstrumentErrors();
					return value; 
				}
			}
			[NimbusCompilerModified()]
			set {
				using ( AcquireLock() ) {
					CheckDisposed();
					if ( Session.InitOptions.SimulationEnabled ) {
						UpdateCacheValue( value );
						
						PollInstrumentErrors();
						return;
					}
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:BAS:CV:ENAB %s\n", value );
					PollInstrumentErrors();
				}
			}
		}
		
		/// <summary>
		/// Same pattern, addressing the CR enable header.
		/// </summary>
		[DriverProperty()]
		[Simulation( SimulationMode.LastValue, Default = "True" )]
		bool IDLSeriesLoadingLevelABasic.ResistanceLimitEnabled {
			[NimbusCompilerModified()]
			get {
				using ( AcquireLock() ) {
					CheckDisposed();
					bool value;
					if ( Session.InitOptions.SimulationEnabled ) {
						object valueObject;
						bool simulatedValue = (GetCacheValue( out valueObject ) ? (bool) valueObject : Convert.ToBoolean( "True" ));
						
						PollInstrumentErrors();
						return simulatedValue;
					}
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:BAS:CR:ENAB?\n" );
					IO.FormattedIO.Scanf( "%[^\n]%*t", out value );
					PollInstrumentErrors();
					return value; 
				}
			}
			[NimbusCompilerModified()]
			set {
				using ( AcquireLock() ) {
					CheckDisposed();
					if ( Session.InitOptions.SimulationEnabled ) {
						UpdateCacheValue( value );
						
						PollInstrumentErrors();
						return;
					}
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:BAS:CR:ENAB %s\n", value );
					PollInstrumentErrors();
				}
			}
		}
		
		/// <summary>
		/// The OCP group starts here. These properties use the "SOUR:LVLA:OCP" headers and
		/// otherwise follow the same lock, simulation and poll sequence.
		/// </summary>
		[DriverProperty()]
		[Simulation( SimulationMode.LastValue, Default = "0" )]
		double IDLSeriesLoadingLevelAOCP.End {
			[NimbusCompilerModified()]
			get {
				using ( AcquireLock() ) {
					CheckDisposed();
					double value;
					if ( Session.InitOptions.SimulationEnabled ) {
						object valueObject;
						double simulatedValue = (GetCacheValue( out valueObject ) ? (double) valueObject : Convert.ToDouble( "0" ));
						
						PollInstrumentErrors();
						return simulatedValue;
					}
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:OCP:END?\n" );
					IO.FormattedIO.Scanf( "%f%*t", out value );
					PollInstrumentErrors();
					return value; 
				}
			}
			[NimbusCompilerModified()]
			set {
				using ( AcquireLock() ) {
					CheckDisposed();
					if ( Session.InitOptions.SimulationEnabled ) {
						UpdateCacheValue( value );
						
						PollInstrumentErrors();
						return;
					}
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:OCP:END %0.15g\n", value );
					PollInstrumentErrors();
				}
			}
		}
		
		/// <summary>
		/// Same pattern, addressing the OCP MIN header.
		/// </summary>
		[DriverProperty()]
		[Simulation( SimulationMode.LastValue, Default = "0" )]
		double IDLSeriesLoadingLevelAOCP.MinimumCurrent {
			[NimbusCompilerModified()]
			get {
				using ( AcquireLock() ) {
					CheckDisposed();
					double value;
					if ( Session.InitOptions.SimulationEnabled ) {
						object valueObject;
						double simulatedValue = (GetCacheValue( out valueObject ) ? (double) valueObject : Convert.ToDouble( "0" ));
						
						PollInstrumentErrors();
						return simulatedValue;
					}
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:OCP:MIN?\n" );
					IO.FormattedIO.Scanf( "%f%*t", out value );
					PollInstrumentErrors();
					return value; 
				}
			}
			[NimbusCompilerModified()]
			set {
				using ( AcquireLock() ) {
					CheckDisposed();
					if ( Session.InitOptions.SimulationEnabled ) {
						UpdateCacheValue( value );
						
						PollInstrumentErrors();
						return;
					}
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:OCP:MIN %0.15g\n", value );
					PollInstrumentErrors();
				}
			}
		}
		
		/// <summary>
		/// This is the one enum-typed property in this part. Its simulation default, "Single", is
		/// parsed into SweepRunMode when the cache has no value.
		/// </summary>
		[DriverProperty()]
		[Simulation( SimulationMode.LastValue, Default = "Single" )]
		SweepRunMode IDLSeriesLoadingLevelAOCP.Mode {
			[NimbusCompilerModified()]
			get {
				using ( AcquireLock() ) {
					CheckDisposed();
					SweepRunMode value;
					if ( Session.InitOptions.SimulationEnabled ) {
						object valueObject;
						// Enum.Parse throws if "Single" is not a member of SweepRunMode, so
						// renaming that member would break the simulated getter.
						SweepRunMode simulatedValue = (GetCacheValue( out valueObject ) ? (SweepRunMode) valueObject : (SweepRunMode) Enum.Parse( typeof(SweepRunMode), "Single" ));
						
						PollInstrumentErrors();
						return simulatedValue;
					}
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:OCP:MOD?\n" );
					// The enum is read as a line of text, and the conversion to SweepRunMode is
					// left to the formatted I/O layer.
					IO.FormattedIO.Scanf( "%[^\n]%*t", out value );
					PollInstrumentErrors();
					return value; 
				}
			}
			[NimbusCompilerModified()]
			set {
				using ( AcquireLock() ) {
					CheckDisposed();
					if ( Session.InitOptions.SimulationEnabled ) {
						UpdateCacheValue( value );
						
						PollInstrumentErrors();
						return;
					}
					// The enum is written with "%s", so its text form is what reaches the
					// instrument.
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:OCP:MOD %s\n", value );
					PollInstrumentErrors();
				}
			}
		}
		
		/// <summary>
		/// Same pattern, addressing the OCP PER header.
		/// </summary>
		[DriverProperty()]
		[Simulation( SimulationMode.LastValue, Default = "0" )]
		double IDLSeriesLoadingLevelAOCP.Period {
			[NimbusCompilerModified()]
			get {
				using ( AcquireLock() ) {
					CheckDisposed();
					double value;
					if ( Session.InitOptions.SimulationEnabled ) {
						object valueObject;
						double simulatedValue = (GetCacheValue( out valueObject ) ? (double) valueObject : Convert.ToDouble( "0" ));
						
						PollInstrumentErrors();
						return simulatedValue;
					}
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:OCP:PER?\n" );
					IO.FormattedIO.Scanf( "%f%*t", out value );
					PollInstrumentErrors();
					return value; 
				}
			}
			[NimbusCompilerModified()]
			set {
				using ( AcquireLock() ) {
					CheckDisposed();
					if ( Session.InitOptions.SimulationEnabled ) {
						UpdateCacheValue( value );
						
						PollInstrumentErrors();
						return;
					}
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:OCP:PER %0.15g\n", value );
					PollInstrumentErrors();
				}
			}
		}
		
		/// <summary>
		/// Same pattern, addressing the OCP REC header.
		/// </summary>
		[DriverProperty()]
		[Simulation( SimulationMode.LastValue, Default = "0" )]
		double IDLSeriesLoadingLevelAOCP.RecoveryTime {
			[NimbusCompilerModified()]
			get {
				using ( AcquireLock() ) {
					CheckDisposed();
					double value;
					if ( Session.InitOptions.SimulationEnabled ) {
						object valueObject;
						double simulatedValue = (GetCacheValue( out valueObject ) ? (double) valueObject : Convert.ToDouble( "0" ));
						
						PollInstrumentErrors();
						return simulatedValue;
					}
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:OCP:REC?\n" );
					IO.FormattedIO.Scanf( "%f%*t", out value );
					PollInstrumentErrors();
					return value; 
				}
			}
			[NimbusCompilerModified()]
			set {
				using ( AcquireLock() ) {
					CheckDisposed();
					if ( Session.InitOptions.SimulationEnabled ) {
						UpdateCacheValue( value );
						
						PollInstrumentErrors();
						return;
					}
					// As in every setter, the value is sent with no range check here. Any
					// rejection shows up only through the PollInstrumentErrors call that follows.
					IO.FormattedIO.PrintfAndFlush( "SOUR:LVLA:OCP:REC %0.15g\n", value );
					PollInstrumentErrors();
				}
			}
		}
	}
	
}
