/*
 * Describes one meter reading as a set of enum fields (measurement, parameter, quality, range,
 * demand, energy flow and type, origin, channel, phase) plus an optional raw register and
 * position. Each constructor fills the fields for one kind of reading and derives Measurement from
 * its arguments, while the params-string constructor parses short labels such as "WH", "IN", "2"
 * into the same fields. ToString turns the fields back into a readable label, and Equals and
 * GetHashCode let keys serve as dictionary keys, which is how clsRegisterMap stores them. Phase,
 * register and position are left out of equality, so keys differing only in those count as the
 * same key.
 */
using System;

namespace Instrument
{
    [Serializable]
    public class clsReadingKey
    {
        /// <summary>
        /// Measurement is never passed in directly; each constructor derives it, and the string
        /// constructor can change it again while parsing later labels.
        /// </summary>
        private Measurement eMeasurement;
        private PARAMETER eParameter;
        private QUALITY eQuality;
        private RANGE eRange;
        private Demand eDemand;
        private EnergyType eEnergyType;
        /// <summary>
        /// Origin and energy flow start as External and Total; constructors that do not set them
        /// keep these values, so a key from the demand constructor has Total flow.
        /// </summary>
        private Origin eOrigin = Origin.External;
        private EnergyFlow eEnergyFlow = EnergyFlow.Total;
        /// <summary>
        /// Channel holds the I/O channel, the counter number or the tariff rate number, depending
        /// on which constructor set it.
        /// </summary>
        private int iChannel;
        private PHASE ePhase = PHASE.None;
        /// <summary>
        /// Register and position are optional; a key built only from a register has every other
        /// field at its default.
        /// </summary>
        private int? iRegister = null;
        private int? iPosition = null;
        /// <summary>
        /// Standard key for instantaneous values
        /// </summary>
        public clsReadingKey(Origin eOrigin, PARAMETER eParameter, QUALITY eQuality, RANGE eRange)
        {
            this.eOrigin = eOrigin;
            // Any range other than Instant makes this a limits key, e.g. RANGE.Max gives
            // Measurement.Limits while RANGE.Instant gives Measurement.Instantaneous.
            eMeasurement = eRange == RANGE.Instant ? Measurement.Instantaneous : Measurement.Limits;
            this.eParameter = eParameter;
            this.eQuality = eQuality;
            this.eRange = eRange;
        }
        /// <summary>
        /// Standard key for demand values
        /// </summary>
        public clsReadingKey(Origin eOrigin, PARAMETER eParameter, Demand eDemand)
        {
            this.eOrigin = eOrigin;
            // Quality and range stay at their defaults here; ToString reads the range of a demand
            // key only when its demand kind is Present.
            eMeasurement = Measurement.Demand;
            this.eParameter = eParameter;
            this.eDemand = eDemand;
        }
        /// <summary>
        /// Standard key for accumulated values
        /// </summary>
        public clsReadingKey(Origin eOrigin, PARAMETER eParameter, EnergyFlow eFlow, EnergyType eType)
        {
            this.eOrigin = eOrigin;
            eMeasurement = Measurement.Accumulated;
            this.eParameter = eParameter;
            eEnergyFlow = eFlow;
            eEnergyType = eType;
        }
        /// <summary>
        /// Standard key for accumulated, tariff values
        /// </summary>
        public clsReadingKey(Origin eOrigin, PARAMETER eParameter, EnergyFlow eFlow, int iRateNumber)
        {
            this.eOrigin = eOrigin;
            eMeasurement = Measurement.Accumulated;
            this.eParameter = eParameter;
            eEnergyFlow = eFlow;
            // Tariff keys reuse the channel field for the rate number, so rate 3 appears as ",
            // Tariff 3" in ToString.
            eEnergyType = EnergyType.Tariff;
            iChannel = iRateNumber;
        }
        /// <summary>
        /// Standard key for I/O, counter values
        /// </summary>
        public clsReadingKey(Origin eOrigin, PARAMETER eParameter, int iChannel)
        {
            this.eOrigin = eOrigin;
            // COUNT becomes an accumulated key; any other parameter on a channel, such as DI or
            // DO, becomes instantaneous.
            eMeasurement = eParameter == PARAMETER.COUNT ? Measurement.Accumulated : Measurement.Instantaneous;
            this.eParameter = eParameter;
            this.iChannel = iChannel;
        }
        /// <summary>
        /// Special key for storing register information, as is
        /// </summary>
        public clsReadingKey(int iRegister)
        {
            // Only the register is set; Measurement keeps its default, and ToString labels such a
            // key "[n] Uncategorized Register" when that default is Measurement.None.
            this.iRegister = iRegister;
        }
        public int? Register
        {
            get {
                return iRegister;
            }
            set {
                iRegister = value;
            }
        }
        public int? Position
        {
            get {
                return iPosition;
            }
            set {
                iPosition = value;
            }
        }
        /// <summary>
        /// A copy of an existing key
        /// </summary>
        public clsReadingKey(clsReadingKey objKey)
        {
            // Copies every field, including phase, register and position even though Equals
            // ignores them, so derived keys keep the source's register and position; objKey must
            // not be null.
            eOrigin = objKey.eOrigin;
            eMeasurement = objKey.eMeasurement;
            eParameter = objKey.eParameter;
            eQuality = objKey.eQuality;
            eRange = objKey.eRange;
            eDemand = objKey.eDemand;
            eEnergyFlow = objKey.eEnergyFlow;
            eEnergyType = objKey.eEnergyType;
            iChannel = objKey.iChannel;
            ePhase = objKey.ePhase;
            iRegister = objKey.iRegister;
            iPosition = objKey.iPosition;
        }
        /// <summary>
        /// Another version but with phase change
        /// </summary>
        public clsReadingKey(clsReadingKey objKey, PHASE ePhase) : this(objKey)
        {
            // Chains to the copy constructor first, so only the phase differs from objKey;
            // clsRegisterMap uses this to make one key per phase.
            this.ePhase = ePhase;
        }
        /// <summary>
        /// Specifically designed to convert a friendly string reading key into the real thing
        /// </summary>
        public clsReadingKey(params string[] lstLabels)
        {
            // An empty call leaves every field at its default.
            if (lstLabels.Length == 0)
                return;
            // The first label picks the parameter and whether it is instantaneous or accumulated;
            // matching ignores case through ToUpper, and an unknown first label sets nothing.
            switch (lstLabels[0].ToUpper()) {
                case "FREQ":
                case "HZ":
                    eMeasurement = Measurement.Instantaneous;
                    eParameter = PARAMETER.FREQUENCY;
                    break;
                case "VL-N":
                case "VLN":
                    eMeasurement = Measurement.Instantaneous;
                    eParameter = PARAMETER.VOLTAGE;
                    break;
                case "VL-L":
                case "VLL":
                    eMeasurement = Measurement.Instantaneous;
                    eParameter = PARAMETER.VOLTAGE_LL;
                    break;
                case "I":
                case "CURRENT":
                case "A":
                    eMeasurement = Measurement.Instantaneous;
                    eParameter = PARAMETER.CURRENT;
                    break;
                case "PF":
                case "PFACTOR":
                    eMeasurement = Measurement.Instantaneous;
                    eParameter = PARAMETER.PFACTOR;
                    break;
                case "PH":
                case "PHASE":
                    eMeasurement = Measurement.Instantaneous;
                    eParameter = PARAMETER.PHASE;
                    break;
                case "W":
                    eMeasurement = Measurement.Instantaneous;
                    eParameter = PARAMETER.ACTIVE;
                    break;
                case "VAR":
                    eMeasurement = Measurement.Instantaneous;
                    eParameter = PARAMETER.REACTIVE;
                    break;
                case "VA":
                    eMeasurement = Measurement.Instantaneous;
                    eParameter = PARAMETER.APPARENT;
                    break;
                // Labels ending in H name energy totals, so "AH" and "WH" map to the same
                // parameters as "A" and "W" but as accumulated values.
                case "AH":
                    eMeasurement = Measurement.Accumulated;
                    eParameter = PARAMETER.CURRENT;
                    break;
                case "WH":
                    eMeasurement = Measurement.Accumulated;
                    eParameter = PARAMETER.ACTIVE;
                    break;
                case "VARH":
                    eMeasurement = Measurement.Accumulated;
                    eParameter = PARAMETER.REACTIVE;
                    break;
                case "VAH":
                    eMeasurement = Measurement.Accumulated;
                    eParameter = PARAMETER.APPARENT;
                    break;
                // DIO reads the whole 16-bit bitmap; a later "IN" or "OUT" narrows it to DI or DO.
                case "DIO":
                case "DIGITAL":
                    eMeasurement = Measurement.Instantaneous;
                    eParameter = PARAMETER.BITMAP_16;
                    break;
                case "DI":
                    eMeasurement = Measurement.Instantaneous;
                    eParameter = PARAMETER.DI;
                    break;
                case "DO":
                    eMeasurement = Measurement.Instantaneous;
                    eParameter = PARAMETER.DO;
                    break;
                case "COUNT":
                    eMeasurement = Measurement.Accumulated;
                    eParameter = PARAMETER.COUNT;
                    break;
            }
            // Parsing of qualifiers stops here while eMeasurement is still Measurement.None.
            if (eMeasurement == Measurement.None)
                return;
            // Remaining labels apply left to right and may overwrite earlier ones, so order
            // matters: ("W", "PEAK", "IN") gives a W demand key with PeakIn, but ("W", "IN",
            // "PEAK") first turns the instantaneous W into DI and then makes it a DI demand key.
            // Unknown labels are skipped.
            for (int i = 1; i < lstLabels.Length; i++) {
                switch (lstLabels[i].ToUpper()) {
                    // Quality labels are applied only to parameters they fit and are otherwise
                    // dropped without notice; LIMIT is accepted for any parameter.
                    case "ANGLE":
                        if (eParameter == PARAMETER.VOLTAGE || eParameter == PARAMETER.CURRENT)
                            eQuality = QUALITY.PH_ANGLE;
                        break;
                    case "CF":
                    case "CRESTF":
                        if (eParameter == PARAMETER.VOLTAGE || eParameter == PARAMETER.CURRENT)
                            eQuality = QUALITY.CF;
                        break;
                    case "THD":
                        if (eParameter == PARAMETER.VOLTAGE || eParameter == PARAMETER.VOLTAGE_LL || eParameter == PARAMETER.CURRENT || eParameter == PARAMETER.CURRENT)
                            eQuality = QUALITY.THD;
                        break;
                    case "LIMIT":
                        eQuality = QUALITY.LIMIT;
                        break;
                    case "ORDER":
                        if (eParameter == PARAMETER.VOLTAGE)
                            eQuality = QUALITY.HARMONIC;
                        break;
                    case "IEEE":
                        if (eParameter == PARAMETER.PFACTOR)
                            eQuality = QUALITY.PFACTOR_IEEE;
                        break;
                    case "IEC":
                        if (eParameter == PARAMETER.PFACTOR)
                            eQuality = QUALITY.PFACTOR_IEC;
                        break;
                    case "+/-2":
                    case "IEC2":
                        if (eParameter == PARAMETER.PFACTOR)
                            eQuality = QUALITY.PFACTOR_IEC2;
                        break;
                    // A range turns an instantaneous key into a limits key but leaves demand and
                    // accumulated keys in their own measurement, e.g. ("W", "MAX") gives Limits
                    // with Max, while ("W", "PRES", "MAX") stays Demand and prints "W Dmd
                    // Maximum".
                    case "MIN":
                        eRange = RANGE.Min;
                        if (eMeasurement == Measurement.Instantaneous)
                            eMeasurement = Measurement.Limits;
                        break;
                    case "MAX":
                        eRange = RANGE.Max;
                        if (eMeasurement == Measurement.Instantaneous)
                            eMeasurement = Measurement.Limits;
                        break;
                    case "AVG":
                        eRange = RANGE.Avg;
                        if (eMeasurement == Measurement.Instantaneous)
                            eMeasurement = Measurement.Limits;
                        break;
                    // IN and OUT depend on the measurement reached so far: peak direction for
                    // demand, digital input or output for instantaneous keys, and energy direction
                    // for accumulated or limits keys.
                    case "IN":
                        if (eMeasurement == Measurement.Demand)
                            eDemand = Demand.PeakIn;
                        else if (eMeasurement == Measurement.Instantaneous)
                            eParameter = PARAMETER.DI;
                        else
                            eEnergyFlow = EnergyFlow.Import;
                        break;
                    case "OUT":
                        if (eMeasurement == Measurement.Demand)
                            eDemand = Demand.PeakOut;
                        else if (eMeasurement == Measurement.Instantaneous)
                            eParameter = PARAMETER.DO;
                        else
                            eEnergyFlow = EnergyFlow.Export;
                        break;
                    // Flow labels are stored whatever the measurement, but ToString prints the
                    // flow only for accumulated keys.
                    case "NET":
                        eEnergyFlow = EnergyFlow.Net;
                        break;
                    case "TOTAL":
                        eEnergyFlow = EnergyFlow.Total;
                        break;
                    case "Q1":
                        eEnergyFlow = EnergyFlow.Quad1;
                        break;
                    case "Q2":
                        eEnergyFlow = EnergyFlow.Quad2;
                        break;
                    case "Q3":
                        eEnergyFlow = EnergyFlow.Quad3;
                        break;
                    case "Q4":
                        eEnergyFlow = EnergyFlow.Quad4;
                        break;
                    // Demand labels switch the key to Measurement.Demand whatever the first label
                    // set, so ("A", "LAST") becomes an Amps demand key shown as "Amps Dmd Last".
                    case "PRES":
                    case "PRESENT":
                        eMeasurement = Measurement.Demand;
                        eDemand = Demand.Present;
                        break;
                    case "LAST":
                        eMeasurement = Measurement.Demand;
                        eDemand = Demand.Last;
                        break;
                    case "PEAK":
                    case "PEAKIN":
                        eMeasurement = Measurement.Demand;
                        eDemand = Demand.PeakIn;
                        break;
                    case "PEAKOUT":
                        eMeasurement = Measurement.Demand;
                        eDemand = Demand.PeakOut;
                        break;
                    // Digits 1 to 8 set the channel and, for any parameter other than DI, DO and
                    // COUNT, also mark the key as a tariff, e.g. ("WH", "IN", "2") gives "Wh In,
                    // Tariff 2", while ("DIO", "IN", "3") gives the plain channel "DI 3".
                    case "1":
                    case "2":
                    case "3":
                    case "4":
                    case "5":
                    case "6":
                    case "7":
                    case "8":
                        if (eParameter != PARAMETER.DI && eParameter != PARAMETER.DO && eParameter != PARAMETER.COUNT)
                            eEnergyType = EnergyType.Tariff;
                        iChannel = Convert.ToInt32(lstLabels[i]);
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Settable so clsRegisterMap can stamp the origin in SetData and swap it when GetRegisters
        /// looks for a substitute register set.
        /// </summary>
        public Origin Origin
        {
            get {
                return eOrigin;
            }
            set {
                eOrigin = value;
            }
        }
        /// <summary>
        /// Very little interface support to the Measurement, EnergyFlow, EnergyType properties
        /// </summary>
        public Measurement Measurement
        {
            get {
                return eMeasurement;
            }
        }
        public PARAMETER Parameter
        {
            get {
                return eParameter;
            }
        }
        public QUALITY Quality
        {
            get {
                return eQuality;
            }
        }
        public RANGE Range
        {
            get {
                return eRange;
            }
        }
        public Demand Demand
        {
            get {
                return eDemand;
            }
        }
        public EnergyFlow EnergyFlow
        {
            get {
                return eEnergyFlow;
            }
        }
        public EnergyType EnergyType
        {
            get {
                return eEnergyType;
            }
        }
        /// <summary>
        /// Changing the phase does not change equality or the hash, so a key already used in a
        /// dictionary still finds the same entry.
        /// </summary>
        public PHASE Phase
        {
            get {
                return ePhase;
            }
            set {
                ePhase = value;
            }
        }
        public int Channel
        {
            get {
                return iChannel;
            }
        }
        /// <summary>
        /// True for the three power quantities whether instantaneous, demand or accumulated, since
        /// only the parameter is checked.
        /// </summary>
        public bool IsPower
        {
            get {
                return eParameter == PARAMETER.ACTIVE || eParameter == PARAMETER.REACTIVE || eParameter == PARAMETER.APPARENT;
            }
        }
        /// <summary>
        /// Text is intended to be friendly
        /// </summary>
        public override string ToString()
        {
            // A leading "*" marks a key that has a Position.
            string strLabel = iPosition.HasValue ? "*" : "";
            switch (eMeasurement) {
                // A key with no measurement is labelled only when it carries a register; otherwise
                // the fixed text returns at once, skipping the phase, origin and register
                // suffixes.
                case Measurement.None:
                    if (iRegister.HasValue)
                        strLabel = "Uncategorized Register";
                    else
                        return "Undefined Reading Key";
                    break;
                // Instantaneous and limit keys are labelled from parameter, then quality, then
                // range, e.g. VOLTAGE, THD, Max gives "VL-N THD max"; enum values not listed add
                // nothing.
                case Measurement.Instantaneous:
                case Measurement.Limits:
                    switch (eParameter) {
                        case PARAMETER.BITMAP_16:
                            strLabel += "Bitmap, 16-bit";
                            break;
                        case PARAMETER.FREQUENCY:
                            strLabel += "Freq";
                            break;
                        case PARAMETER.VOLTAGE:
                            strLabel += "VL-N";
                            break;
                        case PARAMETER.VOLTAGE_LL:
                            strLabel += "VL-L";
                            break;
                        case PARAMETER.CURRENT:
                            strLabel += "Amps";
                            break;
                        case PARAMETER.PFACTOR:
                            strLabel += "PFactor";
                            break;
                        case PARAMETER.PHASE:
                            strLabel += "Ph Angle";
                            break;
                        case PARAMETER.ACTIVE:
                            strLabel += "W";
                            break;
                        case PARAMETER.REACTIVE:
                            strLabel += "VAR";
                            break;
                        case PARAMETER.APPARENT:
                            strLabel += "VA";
                            break;
                        case PARAMETER.DI:
                            strLabel = strLabel + "DI " + iChannel.ToString("0");
                            break;
                        case PARAMETER.DO:
                            strLabel = strLabel + "DO " + iChannel.ToString("0");
                            break;
                        case PARAMETER.DATE_TIME:
                            strLabel += "Date/Time";
                            break;
                    }
                    switch (eQuality) {
                        case QUALITY.PH_ANGLE:
                            strLabel += " Angle";
                            break;
                        case QUALITY.CF:
                            strLabel += " CrestF";
                            break;
                        case QUALITY.THD:
                            strLabel += " THD";
                            break;
                        case QUALITY.LIMIT:
                            strLabel += " Limit";
                            break;
                        case QUALITY.PFACTOR_IEEE:
                            strLabel += " IEEE";
                            break;
                        case QUALITY.PFACTOR_IEC:
                            strLabel += " IEC";
                            break;
                        case QUALITY.PFACTOR_IEC2:
                            strLabel += " +/-2";
                            break;
                    }
                    switch (eRange) {
                        case RANGE.Min:
                            strLabel += " min";
                            break;
                        case RANGE.Max:
                            strLabel += " max";
                            break;
                        case RANGE.Avg:
                            strLabel += " avg";
                            break;
                    }
                    break;
                // Accumulated keys print unit, flow and energy type, e.g. REACTIVE, Net, Snapshot
                // gives "VARh Net (snapshot)"; EnergyType.Normal adds nothing.
                case Measurement.Accumulated:
                    switch (eParameter) {
                        case PARAMETER.CURRENT:
                            strLabel = "Ah";
                            break;
                        case PARAMETER.ACTIVE:
                            strLabel = "Wh";
                            break;
                        case PARAMETER.REACTIVE:
                            strLabel = "VARh";
                            break;
                        case PARAMETER.APPARENT:
                            strLabel = "VAh";
                            break;
                        case PARAMETER.COUNT:
                            strLabel = "Counter " + iChannel.ToString("0");
                            break;
                    }
                    switch (eEnergyFlow) {
                        case EnergyFlow.Import:
                            strLabel += " In";
                            break;
                        case EnergyFlow.Export:
                            strLabel += " Out";
                            break;
                        case EnergyFlow.Net:
                            strLabel += " Net";
                            break;
                        case EnergyFlow.Total:
                            strLabel += " Total";
                            break;
                        case EnergyFlow.Quad1:
                            strLabel += " Q1";
                            break;
                        case EnergyFlow.Quad2:
                            strLabel += " Q2";
                            break;
                        case EnergyFlow.Quad3:
                            strLabel += " Q3";
                            break;
                        case EnergyFlow.Quad4:
                            strLabel += " Q4";
                            break;
                    }
                    switch (eEnergyType) {
                        case EnergyType.Tariff:
                            strLabel = strLabel + ", Tariff " + iChannel.ToString("0");
                            break;
                        case EnergyType.Snapshot:
                            strLabel += " (snapshot)";
                            break;
                        case EnergyType.Permanent:
                            strLabel += " (permanent)";
                            break;
                    }
                    break;
                // Demand keys print the unit with "Dmd" and the demand kind; for Present the range
                // picks Present, Minimum or Maximum, and any other range adds nothing.
                case Measurement.Demand:
                    switch (eParameter) {
                        case PARAMETER.CURRENT:
                            strLabel = "Amps Dmd";
                            break;
                        case PARAMETER.ACTIVE:
                            strLabel = "W Dmd";
                            break;
                        case PARAMETER.REACTIVE:
                            strLabel = "VAR Dmd";
                            break;
                        case PARAMETER.APPARENT:
                            strLabel = "VA Dmd";
                            break;
                    }
                    switch (eDemand) {
                        case Demand.Present:
                            switch (eRange) {
                                case RANGE.Instant:
                                    strLabel += " Present";
                                    break;
                                case RANGE.Min:
                                    strLabel += " Minimum";
                                    break;
                                case RANGE.Max:
                                    strLabel += " Maximum";
                                    break;
                            }
                            break;
                        case Demand.PeakIn:
                            strLabel += " Peak In";
                            break;
                        case Demand.PeakOut:
                            strLabel += " Peak Out";
                            break;
                        case Demand.Last:
                            strLabel += " Last";
                            break;
                        case Demand.Predicted:
                            strLabel += " Predicted";
                            break;
                    }
                    break;
            }
            // Frequency never gets a phase suffix. PHASE.All reads as an average for voltages and
            // current and as a total for everything else, while a single phase appends its enum
            // name after ", Ph. ".
            if (eParameter != PARAMETER.FREQUENCY && ePhase != PHASE.None) {
                if (ePhase == PHASE.All) {
                    switch (eParameter) {
                        case PARAMETER.VOLTAGE:
                        case PARAMETER.VOLTAGE_LL:
                        case PARAMETER.CURRENT:
                            strLabel += ", Avg";
                            break;
                        default:
                            strLabel += ", Total";
                            break;
                    }
                } else {
                    strLabel = strLabel + ", Ph. " + ePhase;
                }
            }
            // Integer and SunSpec origins are tagged; Float and External add nothing, and
            // date/time keys are never tagged.
            if (eParameter != PARAMETER.DATE_TIME)
                switch (eOrigin) {
                    case Origin.Integer:
                        strLabel += " (int)";
                        break;
                    case Origin.SunSpec:
                        strLabel += " (ss)";
                        break;
                }
            // The register goes in front last, so VOLTAGE, THD, Max with PHASE.All, Origin.Integer
            // and register 100 traces to "[100] VL-N THD max, Avg (int)".
            if (iRegister.HasValue == true)
                strLabel = "[" + iRegister.Value.ToString("0") + "] " + strLabel;
            return strLabel;
        }
        /// <summary>
        /// Any object that is not a clsReadingKey, null included, gives false. Nine fields are
        /// compared; phase, register and position are not, so a per-phase copy equals its source
        /// and clsRegisterMap finds an entry stored under a PHASE.None key when asked with a key of
        /// any phase.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is clsReadingKey))
                return false;
            clsReadingKey objKey = (clsReadingKey) obj;
            return iChannel == objKey.iChannel 
                && eOrigin == objKey.eOrigin && eMeasurement == objKey.eMeasurement
                && eParameter == objKey.eParameter && eQuality == objKey.eQuality 
                && eRange == objKey.eRange && eDemand == objKey.eDemand 
                && eEnergyFlow == objKey.eEnergyFlow && eEnergyType == objKey.eEnergyType;
        }
        public override int GetHashCode()
        {
            // Sums the same nine fields Equals compares, each shifted to its own bit offset, so
            // equal keys always hash alike; distinct keys can still share a hash, e.g. channel 16
            // adds the same amount as origin value 1.
            return iChannel + ((int) eOrigin << 4) + ((int) eMeasurement << 6) + ((int) eParameter << 9) + ((int) eQuality << 13) + ((int) eRange << 17) + ((int) eDemand << 19) + ((int) eEnergyFlow << 23) + ((int) eEnergyType << 26);
        }
    }
}
