/*
 * Describes one logged value (its measurement, power kind, direction or quadrant, demand type,
 * phase and storage type) and turns that description into text. Setters only store fields, except
 * that Direction clears Quadrant and Size clears Type. Label builds a short heading with the unit
 * and PowerScale prefix, while ToString builds a longer description that also names the storage
 * type. Both index phase letters by casting PHASE, so any phase other than Avg must convert to 0,
 * 1 or 2.
 */
using System;

namespace Instrument {
    public class clsLogParameter {
        //=============================================================================
        // CLASS METHODS

        private bool bBidirectional;
        /// <summary>
        /// Unit prefix used by Label and set through PowerScale; empty means base units.
        /// </summary>
        private string strPrefix = "";
        /// <summary>
        /// iSizeDefault only counts while no Type is set; iChannel is -1 until assigned.
        /// </summary>
        int iChannel = -1, iSizeDefault;
        private Type typFormat;
        private Origin eOrigin;
        private Measurement eMeas = global::Instrument.Measurement.Unknown;
        private POWER ePower;
        private Direction eDir;
        private Quadrant eQuad;
        private Demand eDemand;
        private PHASE ePhase = PHASE.Avg;


        public clsLogParameter() { }

        //=============================================================================
        // PUBLIC PROPERTIES - interpretation of value data
        public bool IsBidirectional { set { bBidirectional = value; } }
        /// <summary>
        /// The exponent maps in steps of three: 3 gives "k", 6 "M" and 9 "G"; 1 or 2 fall to index
        /// 0 and give a space, and 12 or more, or -3 or less, make Substring throw.
        /// </summary>
        public int PowerScale { set { strPrefix = (value == 0) ? "" : " kMG".Substring(value / 3, 1); } }

        //=============================================================================
        // set/return value functions
        public int Channel { get { return iChannel; } set { iChannel = value; } }
        public int Size {
            // A set storage type takes precedence: 4 bytes for the 32-bit types, 8 for the 64-bit
            // ones and 2 for any other type.
            get { if(typFormat == null) return iSizeDefault;
					  else if(typFormat == typeof(uint) || typFormat == typeof(int) || typFormat == typeof(float)) return 4;
					  else if(typFormat == typeof(ulong) || typFormat == typeof(long) || typFormat == typeof(double)) return 8;
					  return 2;
			}
            // Clearing the type lets the given size take effect; setting Type afterwards overrides
            // it again.
            set { iSizeDefault = value; typFormat = null; }
        }
        public	Origin Origin {
            get { return eOrigin; }
            set { eOrigin = value; }
        }
        public Measurement Measurement {
            get { return eMeas; }
            set { eMeas = value; }
        }
        public POWER Power {
            get { return ePower; }
            set { ePower = value; }
        }
        public Direction Direction {
            get { return eDir; }
            // Set Direction before Quadrant when a quadrant is wanted, since this setter wipes any
            // quadrant already set.
            set { eDir = value; eQuad = Quadrant.None; }
        }
        public Quadrant Quadrant {
            get { return eQuad; }
            set { eQuad = value; }
        }
        public Demand Demand {
            get { return eDemand; }
            set { eDemand = value; }
        }
        public PHASE Phase {
            get { return ePhase; }
            set { ePhase = value; }
        }
        public Type Type { 
            get { return typFormat; } 
            set { typFormat = value; } 
        }

        //=============================================================================
        public string Label() {
            string str = "";
            switch(eMeas) {
                case Measurement.Time:		str = "Time"; break;
                case Measurement.Frequency:  str = "Freq"; break;
                case Measurement.Voltage:    str = "V " + ((ePhase == PHASE.Avg) ? "L-N Avg" : ("ABC".Substring((int)ePhase, 1) + "-N")); break;
                // Line-to-line pairs step by two through "A-B-C-A": phase 0 gives "A-B", 1 gives
                // "B-C" and 2 gives "C-A".
                case Measurement.VoltageLL:  str = "V " + ((ePhase == PHASE.Avg) ? "L-L Avg" : ("A-B-C-A".Substring((int)ePhase * 2, 3))); break;
                case Measurement.Current:    str = "A " + ((ePhase == PHASE.Avg) ? "Avg" :("Ph " + "ABC".Substring((int)ePhase, 1))); break;
                case Measurement.PFactor:    str = "PF " + ((ePhase == PHASE.Avg) ? "Total" :("Ph " + "ABC".Substring((int)ePhase, 1))); break;

                case Measurement.Energy:
                    switch(ePower) {
                        case POWER.Real:     str = strPrefix + "Wh"; break;
                        case POWER.Reactive: str = strPrefix + "VARh"; break;
                        case POWER.Apparent: str = strPrefix + "VAh"; break;
						  }
						  // Direction text appears only for bidirectional values, with a quadrant
						  // taking precedence; Net adds nothing, so the label is "kWh In" for In
						  // but plain "kWh" for Net.
						  if(bBidirectional) {
							  if(eQuad != Quadrant.None) str = str + " " + eQuad.ToString();
							  else if(eDir != Direction.Net) str = str + " " + eDir.ToString();
						  }
						  if(ePhase != PHASE.Avg) str = str + " Ph " + "ABC".Substring((int)ePhase, 1);
						  break;

                case Measurement.Power:
                    switch(ePower) {
                        case POWER.Real:     str = strPrefix + "W"; break;
                        case POWER.Reactive: str = strPrefix + "VAR"; break;
                        case POWER.Apparent: str = strPrefix + "VA"; break;
						  }
						  if(ePhase != PHASE.Avg) str = str + " Ph " + "ABC".Substring((int)ePhase, 1);
						  break;

                case Measurement.Demand:
                    switch(ePower) {
                        case POWER.Real:     str = strPrefix + "W"; break;
                        case POWER.Reactive: str = strPrefix + "VAR"; break;
                        case POWER.Apparent: str = strPrefix + "VA"; break;
                    }
                    // Demand labels carry no phase suffix.
                    switch(eDemand) {
                        case Demand.Present:  str += " Present"; break;
                        case Demand.Maximum:  str += bBidirectional ? " Max In" : "Max Dmd"; break;
                        case Demand.Exported: str += " Max Out"; break;
                    }
                    break;

                case Measurement.Count:		str = "Counter"; break;
                default:				   str = "?"; break;
            }
            return str;
        }

        //--- Format Info -----------------------
        public override string ToString() {
            string str;
            if(eMeas == Measurement.Voltage || eMeas == Measurement.VoltageLL) str = "Voltage";
            else if(eMeas == Measurement.Time) str = "Date & Time";
            else str = eMeas.ToString();
            // An Unknown measurement returns just its enum name, with no further detail.
            if(eMeas != Measurement.Unknown) {
                // Energy, Power, Demand and Count name the power kind, as in "Energy, Real".
                if(eMeas == Measurement.Energy || eMeas == Measurement.Power || eMeas == Measurement.Demand || eMeas == Measurement.Count) str = str + ", " + ePower.ToString();
                if(eMeas == Measurement.Energy || eMeas == Measurement.Count) {
                    // Unlike Label, Net is spelled out here, and In and Out read as Import and
                    // Export.
                    if(bBidirectional) { if(eQuad != Quadrant.None)  str = str + " " + eQuad.ToString();
                    else switch(eDir) {
                        case Direction.Net:    str += " Net";	break;
                        case Direction.In:     str += " Import"; break;
                        case Direction.Out:    str += " Export"; break;
                    } }
                } else if(eMeas == Measurement.Demand) switch(eDemand) {
                    case Demand.Present:     str += " Present"; break;
                    case Demand.Maximum:		str += bBidirectional ? " Max In" : " Maximum"; break;
                    case Demand.Exported:    str += " Max Out"; break;
                }
                // Phase text is skipped for Demand, Unknown, Time and Count; Avg reads as an
                // average for voltages and current and as a total otherwise, so a bidirectional
                // float real energy import gives "Energy, Real Import Total (float)".
                if(eMeas != Measurement.Demand && eMeas != Measurement.Unknown && eMeas != Measurement.Time && eMeas != Measurement.Count) {
                    if(ePhase == PHASE.Avg) {
                        if(eMeas == Measurement.Voltage) str += " L-N Average";
                        else if(eMeas == Measurement.VoltageLL) str += " L-L Average";
                        else if(eMeas == Measurement.Current) str += " Average";
                        else str += " Total";
                    } else if(eMeas == Measurement.Voltage) str = str + " " + "ABC".Substring((int)ePhase, 1) + "-N";
							  else if(eMeas == Measurement.VoltageLL) str = str + " " + "A-B-C-A".Substring((int)ePhase * 2, 3);
							  else str = str + ", Ph " + "ABC".Substring((int)ePhase, 1);
                }
                if(typFormat != null) {
                    // Storage types are named by width: 16-bit as uint and int, 32-bit as ulong
                    // and long, and 64-bit as u64 and s64.
                    if(typFormat.Equals(typeof(float))) str += " (float)";
						  else if(typFormat.Equals(typeof(double))) str += " (double)";
						  else if(typFormat.Equals(typeof(ushort))) str += " (uint)";
						  else if(typFormat.Equals(typeof(short))) str += " (int)";
						  else if(typFormat.Equals(typeof(uint))) str += " (ulong)";
						  else if(typFormat.Equals(typeof(int))) str += " (long)";
						  else if(typFormat.Equals(typeof(ulong))) str += " (u64)";
						  else if(typFormat.Equals(typeof(long))) str += " (s64)";
                }
            }
            return str;
        }
	}
}
