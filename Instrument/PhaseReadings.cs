/*
 * Holds one reading per phase slot, A, B, C, N, All and Gnd, each with a status of valid, invalid
 * or unavailable. SetValue turns a raw driver value into a status and a scaled decimal; Add,
 * UpdateRange, Scale and AbsoluteValue then combine or adjust only the slots whose status allows
 * it. For averages UpdateRange keeps a running sum and an entry count, and Value divides by that
 * count when read.
 */
using System;

using Interface;

namespace Instrument {

	// Phase readings class
	public class PhaseReadings {
		// Variables
		private decimal[]			dValues;
		/// <summary>
		/// New arrays start at zero, which is Unavailable, so every slot is unavailable until a
		/// value is set.
		/// </summary>
		private ReadingStatus[]		eStatus;
		private int					iScaleFactor;	// Exponent   X => 10^X
		private int					iEntryCount;	// Plus 1     1 entry is normal, 2 is double...

		// Constants
		public enum ReadingStatus {
			Invalid		= -1,
			Unavailable	= 0,
			Valid		= 1
		}

		/// <summary>
		/// The order matches the PHASE numbers 0 to 5, so slot i belongs to PhaseList[i], which
		/// ToString relies on.
		/// </summary>
		public static PHASE[] PhaseList = { 
			PHASE.A, PHASE.B, PHASE.C, PHASE.N, PHASE.All, PHASE.Gnd
		};
		private int PHASE_COUNT = PhaseReadings.PhaseList.Length;

		// Constructor
		public PhaseReadings() {
			dValues      = new decimal[PHASE_COUNT];
			eStatus      = new ReadingStatus[PHASE_COUNT];
			iScaleFactor = 0;				// no scaling
			iEntryCount  = 1;				// one entry
		}
		/// <summary>
		/// The arrays are copied element by element, so the copy can change without affecting the
		/// source.
		/// </summary>
		public PhaseReadings( PhaseReadings objReading ) {
			dValues = new decimal[PHASE_COUNT];
			eStatus = new ReadingStatus[PHASE_COUNT];
			Array.Copy( objReading.dValues, dValues, PHASE_COUNT );
			Array.Copy( objReading.eStatus, eStatus, PHASE_COUNT );
			iScaleFactor = objReading.iScaleFactor;
			iEntryCount  = objReading.iEntryCount;
		}

		// Properties
		public int ScaleFactor {
			get {
				return iScaleFactor;
			}
			set {
				iScaleFactor = value;
			}
		}

		// Methods
		public void SetValue( PHASE ePhase, object objValue ) {
			// Verify input
			int iPhase = PhaseToIndex( ePhase );
			// Decimal inputs carry status by sentinel, MinValue for unavailable and MaxValue for
			// invalid, the same pair EnhancedValue produces; other numbers go through
			// Instrument.IsNaN. A slot that ends up not valid keeps its previous number.
			if ( objValue == null ) {
				// Did not get a value returned, so cannot determine phase, so it is unavailable
				eStatus[iPhase] = ReadingStatus.Unavailable;

			} else  if ( objValue is decimal ) {
				if ( (decimal)objValue == decimal.MinValue ) {					// unavailable
					eStatus[iPhase] = ReadingStatus.Unavailable;

				} else if ( (decimal)objValue == decimal.MaxValue ) {			// NaN
					eStatus[iPhase] = ReadingStatus.Invalid;

				} else {
					eStatus[iPhase] = ReadingStatus.Valid;
				}

			} else  if ( objValue is bool ) {
				dValues[iPhase] = (bool)objValue ? new decimal(1) : new decimal(0);
				eStatus[iPhase] = ReadingStatus.Valid;

			} else {
				eStatus[iPhase] = Instrument.IsNaN(objValue) ? ReadingStatus.Invalid : ReadingStatus.Valid;
			}

			// A valid value is multiplied by 10 to the power ScaleFactor, so a raw 1234 with
			// ScaleFactor -2 is stored as 12.34.
			if ( eStatus[iPhase] == ReadingStatus.Valid ) {
				dValues[iPhase] = System.Convert.ToDecimal( objValue );  // All conversions of objValue to anything else below here are exact since we're now guaranteed that it's a numeric value
				if ( iScaleFactor != 0 ) {
					dValues[iPhase] *= System.Convert.ToDecimal(Math.Pow(10.0, iScaleFactor));
				}
			}
			// Setting any phase resets the entry count for the whole object to 1, ending an
			// average in progress.
			iEntryCount = 1;
		}

		public void Invalidate( PHASE ePhase ) {
			eStatus[PhaseToIndex(ePhase)] = ReadingStatus.Invalid;
		}

		public void Erase( PHASE ePhase ) {
			eStatus[PhaseToIndex(ePhase)] = ReadingStatus.Unavailable;
		}

		public bool IsValid( PHASE ePhase ) {
			return eStatus[PhaseToIndex(ePhase)] == ReadingStatus.Valid;
		}

		public bool IsInvalid( PHASE ePhase ) {
			return eStatus[PhaseToIndex(ePhase)] == ReadingStatus.Invalid;
		}

		public bool IsUnavailable( PHASE ePhase ) {
			return eStatus[PhaseToIndex(ePhase)] == ReadingStatus.Unavailable;
		}

		public ReadingStatus Status( PHASE ePhase ) {
			return eStatus[PhaseToIndex(ePhase)];
		}

		/// <summary>
		/// Reads the stored number without checking status. After SetValue stores 10 and two
		/// UpdateRange Average calls add 20 and 30, the sum is 60 and the count 3, so this returns
		/// 20.
		/// </summary>
		public decimal Value( PHASE ePhase ) {
			// Get value
			if ( iEntryCount > 1 ) {
				return dValues[PhaseToIndex(ePhase)] / iEntryCount;
			} else {
				return dValues[PhaseToIndex(ePhase)];
			}
		}

		/// <summary>
		/// Returns the stored number as is, not divided by the entry count, and encodes the status
		/// as the sentinels SetValue accepts.
		/// </summary>
		public decimal EnhancedValue( PHASE ePhase ) {
			switch ( eStatus[PhaseToIndex(ePhase)] ) {
				case ReadingStatus.Unavailable:
					return decimal.MinValue;

				case ReadingStatus.Invalid:
					return decimal.MaxValue;

				default:
					return dValues[PhaseToIndex(ePhase)];
			}
		}

		public void Scale( PHASE ePhase, decimal dScale ) {
			if ( eStatus[PhaseToIndex(ePhase)] == ReadingStatus.Valid ) {
				dValues[PhaseToIndex(ePhase)] *= dScale;
			}
		}

		public void Scale( decimal dScale ) {
			int iPhase;

			for ( iPhase = 0; iPhase < PHASE_COUNT; iPhase++ ) {
				if ( eStatus[iPhase] == ReadingStatus.Valid ) {
					dValues[iPhase] *= dScale;
				}
			}
		}

		/// <summary>
		/// An unavailable slot takes the value and becomes valid; an invalid slot ignores it and
		/// stays invalid.
		/// </summary>
		public void Add( PHASE ePhase, decimal dValue ) {
			if ( eStatus[PhaseToIndex(ePhase)] == ReadingStatus.Valid ) {
				dValues[PhaseToIndex(ePhase)] += dValue;

			} else if ( eStatus[PhaseToIndex(ePhase)] == ReadingStatus.Unavailable ) {
				dValues[PhaseToIndex(ePhase)] = dValue;
				eStatus[PhaseToIndex(ePhase)] = ReadingStatus.Valid;
			}
		}

		/// <summary>
		/// Adds slot by slot; an invalid source slot makes the target invalid, while an unavailable
		/// source slot leaves the target as it is.
		/// </summary>
		public void Add( PhaseReadings objReadings ) {
			int iPhase;

			// Find statistics
			for ( iPhase = 0; iPhase < PHASE_COUNT; iPhase++ ) {
				if ( objReadings.eStatus[iPhase] == ReadingStatus.Valid ) {
					if ( eStatus[iPhase] == ReadingStatus.Valid ) {
						dValues[iPhase] += objReadings.dValues[iPhase];

					} else if ( eStatus[iPhase] == ReadingStatus.Unavailable ) {
						dValues[iPhase] = objReadings.dValues[iPhase];
						eStatus[iPhase] = ReadingStatus.Valid;
					}

				} else if ( objReadings.eStatus[iPhase] == ReadingStatus.Invalid ) {
					eStatus[iPhase] = ReadingStatus.Invalid;
				}
			}
		}

		/// <summary>
		/// Only valid source slots count here, so unlike Add an invalid source never marks the
		/// target, and an unavailable target simply takes the source value. For Average the sums
		/// grow and the single count rises by one per call, for all slots together.
		/// </summary>
		public void UpdateRange( PhaseReadings objReadings, RANGE eRange ) {
			int iPhase;

			// Find statistics
			for ( iPhase = 0; iPhase < PHASE_COUNT; iPhase++ ) {
				if ( objReadings.eStatus[iPhase] == ReadingStatus.Valid ) {
					if ( eStatus[iPhase] == ReadingStatus.Valid ) {
						switch ( eRange ) {
							case RANGE.Minimum:
								dValues[iPhase] = Math.Min(dValues[iPhase], objReadings.dValues[iPhase]);
								break;

							case RANGE.Maximum:
								dValues[iPhase] = Math.Max(dValues[iPhase], objReadings.dValues[iPhase]);
								break;

							case RANGE.Average:
								dValues[iPhase] += objReadings.dValues[iPhase];
								break;

							default:
								dValues[iPhase] = objReadings.dValues[iPhase];
								break;
						}

					} else if ( eStatus[iPhase] == ReadingStatus.Unavailable ) {
						dValues[iPhase] = objReadings.dValues[iPhase];
						eStatus[iPhase] = ReadingStatus.Valid;
					}
				}
			}

			if ( eRange == RANGE.Average ) {
				iEntryCount++;
			}
		}

		public void AbsoluteValue() {
			for ( int iPhase = 0; iPhase < PHASE_COUNT; iPhase++ ) {
				if ( eStatus[iPhase] == ReadingStatus.Valid ) {
					dValues[iPhase] = System.Math.Abs(dValues[iPhase]);
				}
			}
		}

		/// <summary>
		/// Skips unavailable slots, prints invalid ones as NaN and shows stored numbers without
		/// dividing by the entry count: A at 1.5, B invalid and ScaleFactor 3 give "Phase A=1.5,
		/// B=NaN (scale=+3)", and nothing available gives "&lt;blank&gt;".
		/// </summary>
		public override string ToString() {
			string strReading = "";
			for ( int iPhase = 0; iPhase < PHASE_COUNT; iPhase++ ) {
				if ( eStatus[iPhase] != ReadingStatus.Unavailable ) {
					if ( strReading != "" ) {
						strReading += ", ";
					}
					strReading += PhaseList[iPhase] + "=" + (( eStatus[iPhase] == ReadingStatus.Invalid ) ? "NaN" : dValues[iPhase].ToString());
				}
			}

			if ( strReading == "" ) {
				strReading = "<blank>";
			} else {
				strReading = "Phase " + strReading + (( iScaleFactor != 0 ) ? " (scale=" + iScaleFactor.ToString("+0;-0") + ")" : "");
			}

			return strReading;
		}

		// Internal Methods
		private int PhaseToIndex( PHASE ePhase ) {
			// PHASE.None (-1), the whole circuit or meter, is kept in the PHASE.All slot.
			return (ePhase == PHASE.None) ? (int)PHASE.All : (int)ePhase;
		}
	}

}
