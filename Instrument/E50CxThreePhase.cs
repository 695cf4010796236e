/*
 * Reads electrical quantities from a three-phase meter by register number and returns them as
 * decimals. Each Read override switches on PointOfOrigin. Integer origin reads unsigned registers
 * through ReadUInt or ReadULong and adjusts the shared iScaleFactor field. Any other origin reads
 * float registers through ReadFloat. Results are rescaled unless they equal decimal.MaxValue, and
 * unsupported phase, direction or demand choices return decimal.MinValue. Startup must run first
 * to fill default device identifiers and build ID from a register read. GetRegister and
 * GetParameter convert between a clsLogParameter description and a log register number, in
 * opposite directions. The file also declares the Direction, Quadrant and Range enums.
 */
using System;
using System.Linq;

namespace Instrument
{
    /// <summary>
    /// Overrides the reads of PelraroE5xCx with this model's register map. The transport calls
    /// (ReadUInt, ReadULong, ReadFloat), PointOfOrigin, iScaleFactor, IsInitialized and
    /// ErrorHandler are not declared in this class, so they come from the base chain.
    /// </summary>
    public class PelraroE50Cx : PelraroE5xCx
    {
        #region CLASS METHODS

        /// <summary>
        /// The Pelraro E50 constructor. The default Pelraro E50 constructor uses the MODBUS port.
        /// </summary>        
        public PelraroE50Cx() : base() { }

        /// <summary>
        /// Overloaded constructor. Use this constructor to create an Pelraro E50 that can use
        /// a RS485_PORT or a TCP_PORT supplied as an argument.
        /// </summary>
        /// <param name="strID">(Optional) TCP or Serial port string.</param>
        public PelraroE50Cx(string[] strID) { strDeviceID = strID; }

        #endregion

        #region CLASS OVERRIDES (private)

        /// <summary>
        /// Initializes the instrument
        /// </summary>
        public override void Startup()
        {
            // Setup runs once per object. IsInitialized is set at the end even when the reads
            // inside the try fail, so a failed Startup is not retried by later calls.
            if (IsInitialized == false)
            {
                // With no identifier array at all, a fresh three-slot array is made and every slot
                // is then defaulted by the checks below.
                if (this.strDeviceID == null)
                    strDeviceID = new string[3];

                // Only null slots are replaced. The overloaded constructor stores the caller's
                // array itself, so these defaults are written into that same array. The array
                // needs at least three elements, because slots 1 and 2 are indexed here, outside
                // the try block.
                if (this.strDeviceID[0] == null)
                    this.strDeviceID[0] = "Pelraro";

                if (this.strDeviceID[1] == null)
                    this.strDeviceID[1] = "E50Cx";

                if (this.strDeviceID[2] == null)
                    this.strDeviceID[2] = "";

                // If ReadUInt throws, the ID assignment and both flag assignments are skipped
                // together, and those members keep whatever values they already had.
                try
                {
                    // Register 7000 is divided by 1000 and printed with three decimals. With the
                    // default identifiers, a raw 2035 gives "Pelraro,E50Cx,,OS2.035". The empty
                    // field between the two commas is fixed text and does not use strDeviceID[2].
                    ID = strDeviceID[0] + "," + strDeviceID[1] + ",,OS" + (ReadUInt(7000) / 1000M).ToString("0.000");
                    // These are substring tests, not exact matches: any version text containing
                    // "3.", such as "13.0", also sets bRogowski.
                    bRogowski = FirmwareVersion.Contains("3.");
                    bLogging = Model.Contains("C3");
                } 
                catch (Exception ex)
                {
                    // Throwing an exception here would obstruct the user's ability to use the object.
                    ErrorHandler("Could not be initialized, " + ex.Message);
                }
                IsInitialized = true;
            }
        }

        /// <summary>
        /// Reads the signal frequency.
        /// </summary>
        /// <returns>The fundamental signal frequency.</returns>
        public override decimal ReadFrequency()
        {
            decimal dRet;

            // Integer origin reads an unsigned count in hundredths. Every other PointOfOrigin
            // value falls to the float register, which is returned without scaling.
            switch (PointOfOrigin)
            {
                case Origin.Integer: // This is the legacy method.
                    dRet = ReadUInt(25);
                    // This adjusts the shared iScaleFactor field on every integer read, so
                    // repeated calls keep adding to it; nothing here resets it.
                    iScaleFactor += -2; // Scaled by: 100. The transformation occurs below.
                    // decimal.MaxValue is returned unchanged so it stays recognizable after the
                    // division. Any other raw count is divided by 100, so 6000 becomes 60.00.
                    return (dRet == decimal.MaxValue) ? dRet : dRet / (decimal)1.0e2;
                default: // This is the newer alternative.
                    return ReadFloat(306);
            } // end switch(PointOfOrigin)
        }

        /// <summary>
        /// Reads phase voltage. Returns phase voltage or the sum of the phase voltages.
        /// </summary>
        /// <param name="ePhase">A valid PHASE value.</param>
        /// <returns>The average of the three phase rms intensities.</returns>
        public override decimal ReadVoltage(PHASE ePhase)
        {
            int iRegister;

            switch (PointOfOrigin)
            {
                // Integer voltage registers are one apart: a phase whose enum value is 1 reads
                // register 19, and PHASE.NONE reads the combined register 7.
                case Origin.Integer: // This is the legacy method.
                    // Voltage
                    iRegister = (ePhase != PHASE.NONE) ? 18 + (int)ePhase : 7;
                    // 138 is passed as ReadUInt's second argument. ReadVoltageDelta uses the same
                    // value, ReadCurrent uses 137, and the power and demand reads use 139.
                    return ReadUInt(iRegister, 138);
                default: // This is the newer alternative.
                    // Float values sit two registers apart, so a phase whose enum value is 1 reads
                    // 294, and PHASE.NONE reads 270. The float is returned as read, with no
                    // scaling step.
                    iRegister = (ePhase != PHASE.NONE) ? 292 + 2 * (int)ePhase : 270;
                    return ReadFloat(iRegister);
            } // end switch(PointOfOrigin)
        }

        /// <summary>
        /// Reads phase-to-phase voltage. Returns phase-to-phase voltage or the sum of the phase-to-phase voltages.
        /// </summary>
        /// <param name="ePhase">A valid PHASE value.</param>
        /// <returns>The average of the three phase-to-phase intensities.</returns>
        public override decimal ReadVoltageDelta(PHASE ePhase)
        {
            int iRegister;

            switch (PointOfOrigin)
            {
                // Same scheme as ReadVoltage, one block lower: a phase whose enum value is 1 reads
                // 16, and PHASE.NONE reads 6.
                case Origin.Integer: // This is the legacy method.
                    // Voltage L-L
                    iRegister = (ePhase != PHASE.NONE) ? 15 + (int)ePhase : 6;
                    return ReadUInt(iRegister, 138);
                default: // This is the newer alternative.
                    // For floats, a phase whose enum value is 1 reads 288, and PHASE.NONE reads
                    // 268.
                    iRegister = (ePhase != PHASE.NONE) ? 286 + 2 * (int)ePhase : 268;
                    return ReadFloat(iRegister);
            } // end switch(PointOfOrigin)
        }

        /// <summary>
        /// Reads phase current. Returns phase current or the sum of the phase currents.
        /// </summary>
        /// <param name="ePhase">A valid PHASE value.</param>
        /// <returns>Returns the average of the three phase rms intensities.</returns>
        public override decimal ReadCurrent(PHASE ePhase)
        {
            int iRegister;

            switch (PointOfOrigin)
            {
                // Integer current: a phase whose enum value is 1 reads 22, and PHASE.NONE reads 8.
                // The second argument here is 137, unlike the 138 used by both voltage reads.
                case Origin.Integer: // This is the legacy method.                    
                    // The E51 firmware 1.18 8/26/13 and continuing with the E50 2.35 4/22/13, do not have phase A current calculated correctly for integers.
                    // Actually fairly sure it never has been right.
                    iRegister = (ePhase != PHASE.NONE) ? 21 + (int)ePhase : 8;
                    return ReadUInt(iRegister, 137);
                default: // This is the newer alternative.
                    // Float current starts at 298 and steps by 2 per phase value, so value 1 reads
                    // 300. The combined current is at 272.
                    iRegister = (ePhase != PHASE.NONE) ? 298 + 2 * (int)ePhase : 272;
                    return ReadFloat(iRegister);
            } // end switch(PointOfOrigin)
        }

        /// <summary>
        /// Reads power factor. Returns power factor for a given phase or all phases.
        /// </summary>
        /// <param name="ePhase">A valid PHASE value.</param>
        /// <returns>Returns the power factor, PF</returns>
        public override decimal ReadPowerFactor(PHASE ePhase)
        {
            decimal dPF;

            switch (PointOfOrigin)
            {
                case Origin.Integer: // This is the legacy method.
                    // This uses the one-argument ReadUInt, unlike the voltage, current and power
                    // reads. Per-phase values come from 12 + phase, and the combined value from 5.
                    dPF = (ePhase != PHASE.NONE) ? ReadUInt(12 + (int)ePhase) : ReadUInt(5);
                    iScaleFactor += -4; // Scaled by: 10000. The transformation occurs below.
                    // Raw counts are in ten-thousandths, so 9500 becomes 0.95. decimal.MaxValue is
                    // returned unscaled.
                    return (dPF == decimal.MaxValue) ? dPF : dPF / (decimal)1.0e4;
                default: // This is the newer alternative.
                    // The float power factor is returned as read; this branch neither scales nor
                    // changes iScaleFactor.
                    if (ePhase != PHASE.NONE)
                        return ReadFloat(280 + 2 * (int)ePhase);
                    return ReadFloat(266);
            } // end switch(PointOfOrigin)
        }

        /// <summary>
        /// Reads real power.
        /// </summary>
        /// <param name="ePhase">A valid PHASE value.</param>
        /// <returns>The combined real power of the load.</returns>
        public override decimal ReadPowerReal(PHASE ePhase)
        {
            decimal dRealPower;

            // Both branches break out to the shared multiplication at the end, so float readings
            // are multiplied by 1000 just like integer ones. Only the integer branch changes
            // iScaleFactor.
            switch(PointOfOrigin)
            {
                case Origin.Integer: // This is the legacy method.
                    // PHASE.NONE reads the combined register 2, and a phase reads 9 plus its enum
                    // value.
                    dRealPower = (ePhase == PHASE.NONE) ? ReadUInt(2, 139) : ReadUInt(9 + (int)ePhase, 139);
                    iScaleFactor += 3; // Scaled by: 1/1000. The transformation occurs below.
                    break;
                default: // This is the newer alternative.
                    // Float per-phase real power starts at 274 and steps by 2; the combined value
                    // is at 260.
                    dRealPower = (ePhase != PHASE.NONE) ? ReadFloat(274 + 2 * (int)ePhase) : ReadFloat(260);
                    break;
            } // end switch(PointOfOrigin)
            // Multiplying decimal.MaxValue by 1000 would throw OverflowException, so that value is
            // returned as is. Any other value is multiplied, so 12.5 becomes 12500.
            return (dRealPower == decimal.MaxValue) ? dRealPower : dRealPower * (decimal)1.0e3;
        }

        /// <summary>
        /// Reads reactive power.
        /// </summary>
        /// <param name="ePhase">A valid PHASE value.</param>
        /// <returns>The combined reactive power of the load.</returns>
        public override decimal ReadPowerReactive(PHASE ePhase)
        {
            decimal dReactivePower;
            // This follows ReadPowerReal with a different map. Integers use the combined register
            // 3 or 33 + phase. Floats use 262 or 318 + 2 × phase.
            switch (PointOfOrigin)
            {
                case Origin.Integer: // This is the legacy method.
                    // Reactive power
                    dReactivePower = (ePhase == PHASE.NONE) ? ReadUInt(3, 139) : ReadUInt(33 + (int)ePhase, 139);
                    iScaleFactor += 3; // Scaled by: 1/1000. The transformation occurs below.
                    break;
                default: // This is the newer alternative
                    dReactivePower = (ePhase != PHASE.NONE) ? ReadFloat(318 + 2 * (int)ePhase) : ReadFloat(262);
                    break;

            }
            // As in ReadPowerReal, the MaxValue test keeps the multiplication by 1000 from
            // overflowing. A reading of 0.75 comes back as 750.
            return (dReactivePower == decimal.MaxValue) ? dReactivePower : dReactivePower * (decimal)1.0e3;
        }

        /// <summary>
        /// Reads apparent power.
        /// </summary>
        /// <param name="ePhase">A valid PHASE value.</param>
        /// <returns>The combined apparent power of the load.</returns>
        public override decimal ReadPowerApparent(PHASE ePhase)
        {
            decimal dApparentPower;
            // Apparent power map: integers use the combined register 4 or 30 + phase, and floats
            // use 264 or 312 + 2 × phase.
            switch (PointOfOrigin)
            {
                case Origin.Integer: // This is the legacy method
                    // Apparent power
                    dApparentPower = (ePhase == PHASE.NONE) ? ReadUInt(4, 139) : ReadUInt(30 + (int)ePhase, 139);
                    iScaleFactor += 3; // Scaled by: 1/1000. The transformation occurs below.
                    break;
                default: // This is the newer alternative.
                    dApparentPower = (ePhase != PHASE.NONE) ? ReadFloat(312 + 2 * (int)ePhase) : ReadFloat(264);
                    break;
            }
            // Scaling matches the other power reads: both origins are multiplied by 1000 unless
            // the value equals decimal.MaxValue.
            return (dApparentPower == decimal.MaxValue) ? dApparentPower : dApparentPower * (decimal)1.0e3;
        }

        /// <summary>
        /// Reads energy
        /// </summary>
        /// <param name="ePhase">A valid PHASE value.</param>
        /// <param name="eDir">A valid DIRECTION value.</param>
        /// <returns>The total energy.</returns>
        public override decimal ReadEnergyReal(PHASE ePhase, Direction eDir)
        {
            // Only Direction.Net is served. Every other direction returns decimal.MinValue before
            // any register is read and before iScaleFactor changes.
            if (eDir != Direction.Net)
            {
                return decimal.MinValue;
            }

            decimal dEnergyKWH;
            switch (PointOfOrigin)
            {
                case Origin.Integer:
                    // kWh
                    dEnergyKWH = (ePhase == PHASE.NONE) ? ReadULong(0, 140) : ReadULong(46 + (int)ePhase*2, 140);
                    iScaleFactor += 3; // Scaled by: 1/1000. The transformation occurs below.
                    break;
                default:
                    // Float energy uses 340 + 2 × phase for a phase, or 256 for the combined
                    // total.
                    dEnergyKWH = (ePhase != PHASE.NONE) ? ReadFloat(340 + 2 * (int)ePhase) : ReadFloat(256);
                    break;
            }
            // Same overflow guard as the power reads. A reading of 3.2 comes back as 3200.
            return (dEnergyKWH == decimal.MaxValue) ? dEnergyKWH : dEnergyKWH * (decimal)1.0e3;
        }

        /// <summary>
        /// Reads reactive energy.
        /// </summary>
        /// <param name="ePhase">A valid PHASE value.</param>
        /// <param name="eDir">A valid DIRECTION value.</param>
        /// <returns>The total reactive energy.</returns>
        public override decimal ReadEnergyReactive(PHASE ePhase, Direction eDir)
        {
            // Aggregated phase measurements are not available.
            if (ePhase != PHASE.NONE || eDir != Direction.Net)
            {
                return decimal.MinValue; // An invalid value.
            }
            // Reaching here means the request is for the combined, net value, the only one this
            // model exposes for reactive energy.
            decimal dEnergyKvarh;
            switch (PointOfOrigin)
            {
                case Origin.Integer:
                    // The integer total is at 28, read through ReadULong. The float total is at
                    // 310. Both are multiplied by 1000 below.
                    dEnergyKvarh = ReadULong(28, 140);
                    iScaleFactor += 3; // Scaled by: 1/1000. The transformation occurs below.
                    break;
                default:
                    dEnergyKvarh = ReadFloat(310);
                    break;
            }
            return (dEnergyKvarh == decimal.MaxValue) ? dEnergyKvarh : dEnergyKvarh * (decimal)1.0e3;
        }

        /// <summary>
        /// Reads apparent energy
        /// </summary>
        /// <param name="ePhase">A valid PHASE value.</param>
        /// <param name="eDir">A valid DIRECTION value.</param>
        /// <returns>The averaged apparent energy.</returns>
        public override decimal ReadEnergyApparent(PHASE ePhase, Direction eDir)
        {
            // Aggregated phase measurements are not available.
            if (ePhase != PHASE.NONE || eDir != Direction.Net)
            {
                return decimal.MinValue; // An invalid value.
            }
            decimal dKVah;
            switch (PointOfOrigin)
            {
                case Origin.Integer:
                    // Apparent energy is read from 26 as an integer total or from 308 as a float,
                    // then scaled the same way as the other energy reads.
                    dKVah = ReadULong(26, 140);
                    iScaleFactor += 3; // Scaled by: 1/1000. The transformation occurs below.
                    break;
                default:
                    dKVah = ReadFloat(308);
                    break;
            }
            return (dKVah == decimal.MaxValue) ? dKVah : dKVah * (decimal)1.0e3;
        }

        /// <summary>
        /// Returns present or maximum real demand. Any other Demand value returns decimal.MinValue
        /// from the inner switch, before iScaleFactor is touched. Values that are read are
        /// multiplied by 1000 unless they equal decimal.MaxValue.
        /// </summary>
        public override decimal ReadDemandReal(Demand eDemand)
        {
            decimal dDemand;

            switch (PointOfOrigin)
            {
                case Origin.Integer: // This is the legacy method.
                    // Integer maximum registers are three above the present ones: real is at 36
                    // and 39, reactive at 37 and 40, and apparent at 38 and 41.
                    switch (eDemand)
                    {
                        case Demand.Present:
                            dDemand = ReadUInt(36, 139);
                            break;
                        case Demand.Maximum:
                            dDemand = ReadUInt(39, 139);
                            break;
                        default:
                            return decimal.MinValue;
                    }

                    iScaleFactor += 3; // Scaled by: 1/1000. The transformation occurs below.
                    break;
                default: // This is the newer alternative.
                    // The present real, reactive and apparent floats occupy 324 to 329, and the
                    // maxima 330 to 335, so each maximum sits six above its present value.
                    switch (eDemand)
                    {
                        case Demand.Present:
                            dDemand = ReadFloat(324);
                            break;
                        case Demand.Maximum:
                            dDemand = ReadFloat(330);
                            break;
                        default:
                            return decimal.MinValue;
                    }
                    break;

            }
            return (dDemand == decimal.MaxValue) ? dDemand : dDemand * (decimal)1.0e3;
        }

        /// <summary>
        /// Reactive demand uses the same structure as ReadDemandReal: integers at 37 or 40, and
        /// floats at 326 or 332.
        /// </summary>
        public override decimal ReadDemandReactive(Demand eDemand)
        {
            decimal dDemand;

            switch (PointOfOrigin)
            {
                case Origin.Integer: // This is the legacy method.
                    switch (eDemand)
                    {
                        case Demand.Present:
                            dDemand = ReadUInt(37, 139);
                            break;
                        case Demand.Maximum:
                            dDemand = ReadUInt(40, 139);
                            break;
                        default:
                            return decimal.MinValue;
                    }

                    iScaleFactor += 3; // Scaled by: 1/1000. The transformation occurs below.
                    break;
                default:
                    switch (eDemand)
                    {
                        case Demand.Present:
                            dDemand = ReadFloat(326);
                            break;
                        case Demand.Maximum:
                            dDemand = ReadFloat(332);
                            break;
                        default:
                            return decimal.MinValue;
                    }
                    break;

            }
            return (dDemand == decimal.MaxValue) ? dDemand : dDemand * (decimal)1.0e3;
        }

        /// <summary>
        /// Apparent demand uses the same structure: integers at 38 or 41, and floats at 328 or 334.
        /// </summary>
        public override decimal ReadDemandApparent(Demand eDemand)
        {
            decimal dDemand;
            switch (PointOfOrigin)
            {
                case Origin.Integer: // This is the legacy method.
                        switch (eDemand)
                        {
                            case Demand.Present:
                                dDemand = ReadUInt(38, 139);
                                break;
                            case Demand.Maximum:
                                dDemand = ReadUInt(41, 139);
                                break;
                            default:
                                return decimal.MinValue;
                        }

                        iScaleFactor += 3; // Scaled by: 1/1000. The transformation occurs below.
                        break;
                default:
                    switch (eDemand)
                    {
                        case Demand.Present:
                            dDemand = ReadFloat(328);
                            break;
                        case Demand.Maximum:
                            dDemand = ReadFloat(334);
                            break;
                        default:
                            return decimal.MinValue;
                    }
                    break;

            }
            return (dDemand == decimal.MaxValue) ? dDemand : dDemand * (decimal)1.0e3;
        }

        /// <summary>
        /// Maps a log parameter to its register number and, as side effects, writes the parameter's
        /// Size and Type. Each number is one above the address the matching Read method passes; for
        /// example, integer frequency is 26 here but 25 in ReadFrequency, and float real power is
        /// 261 here but 260 in ReadPowerReal.
        /// </summary>
        protected override int GetRegister(clsLogParameter objParameter)
        {
            // -1 is returned for any combination not matched below, such as per-phase energy, an
            // Origin other than Integer or Float, or a Demand value other than Present or Maximum.
            int iRegister = -1;

            // Timestamp
            objParameter.Size = 2;
            // A timestamp overrides the default Size of 2 with 6 and always uses register 155,
            // whatever its Origin.
            if (objParameter.Measurement == Measurement.Time)
            {
                objParameter.Size = 6;
                iRegister = 155;
            }
                // Parameters
            else
            {
                // An Origin other than Integer or Float matches no case, which leaves Type as the
                // caller set it and the register at -1.
                switch (objParameter.Origin)
                {
                    case Origin.Integer:
                        // Int16 is the default for integer parameters. Integer energy switches to
                        // UInt32 just below, matching the UInt32 that GetParameter assigns to
                        // registers 1, 27 and 29.
                        objParameter.Type = typeof(System.Int16);
                        switch (objParameter.Measurement)
                        {
                            case Measurement.Energy:
                                objParameter.Type = typeof(System.UInt32);
                                // Only combined energy totals have log registers; a phase other
                                // than NONE leaves -1.
                                switch (objParameter.Power)
                                {
                                    case POWER.REAL:
                                        if (objParameter.Phase == PHASE.NONE)
                                            iRegister = 1;
                                        break;
                                    case POWER.REACTIVE:
                                        if (objParameter.Phase == PHASE.NONE)
                                            iRegister = 29;
                                        break;
                                    case POWER.APPARENT:
                                        if (objParameter.Phase == PHASE.NONE)
                                            iRegister = 27;
                                        break;
                                }
                                break;
                            case Measurement.Power:
                                switch (objParameter.Power)
                                {
                                    case POWER.REAL:
                                        // Per-phase blocks sit right after the combined registers:
                                        // PHASE.NONE gives 3, and a phase whose enum value is 1
                                        // gives 11. Reactive and apparent power follow the same
                                        // pattern from 34 and 31.
                                        iRegister = (objParameter.Phase != PHASE.NONE) ? 10 + (int)objParameter.Phase : 3;
                                        break;
                                    case POWER.REACTIVE:
                                        iRegister = (objParameter.Phase != PHASE.NONE) ? 34 + (int)objParameter.Phase : 4;
                                        break;
                                    case POWER.APPARENT:
                                        iRegister = (objParameter.Phase != PHASE.NONE) ? 31 + (int)objParameter.Phase : 5;
                                        break;
                                }
                                break;
                            // Power factor, line-to-line voltage, voltage and current use
                            // three-register phase blocks based at 13, 16, 19 and 22, and combined
                            // registers at 6 to 9.
                            case Measurement.PFactor:
                                iRegister = (objParameter.Phase != PHASE.NONE) ? 13 + (int)objParameter.Phase : 6;
                                break;
                            case Measurement.VoltageLL:
                                iRegister = (objParameter.Phase != PHASE.NONE) ? 16 + (int)objParameter.Phase : 7;
                                break;
                            case Measurement.Voltage:
                                iRegister = (objParameter.Phase != PHASE.NONE) ? 19 + (int)objParameter.Phase : 8;
                                break;
                            case Measurement.Current:
                                iRegister = (objParameter.Phase != PHASE.NONE) ? 22 + (int)objParameter.Phase : 9;
                                break;
                            case Measurement.Frequency:
                                iRegister = 26;
                                break;
                            case Measurement.Demand:
                                // Demand ignores Phase. The Power kind picks the column, and
                                // Maximum is three above Present.
                                switch(objParameter.Power)
                                {
                                    case POWER.REAL:
                                        switch (objParameter.Demand)
                                        {
                                            case Demand.Present:
                                                iRegister = 37;
                                                break;
                                            case Demand.Maximum:
                                                iRegister = 40;
                                                break;
                                        }
                                        break;
                                    case POWER.REACTIVE:
                                        switch(objParameter.Demand)
                                        {
                                            case Demand.Present:
                                                iRegister = 38;
                                                break;
                                            case Demand.Maximum:
                                                iRegister = 41;
                                                break;
                                        }
                                        break;
                                    case POWER.APPARENT:
                                        switch(objParameter.Demand)
                                        {
                                            case Demand.Present:
                                                iRegister = 39;
                                                break;
                                            case Demand.Maximum:
                                                iRegister = 42;
                                                break;
                                        }
                                        break;
                                }
                                break;
                        } // switch(eMsrType)
                        break;
                    case Origin.Float:
                        // All float parameters are Single. Unlike the integer branch, energy keeps
                        // this type here.
                        objParameter.Type = typeof(System.Single);
                        switch (objParameter.Measurement)
                        {
                            case Measurement.Energy:
                                switch (objParameter.Power)
                                {
                                    case POWER.REAL:
                                        if (objParameter.Phase == PHASE.NONE)
                                            iRegister = 257;
                                        break;
                                    case POWER.REACTIVE:
                                        if (objParameter.Phase == PHASE.NONE)
                                            iRegister = 311;
                                        break;
                                    case POWER.APPARENT:
                                        if (objParameter.Phase == PHASE.NONE)
                                            iRegister = 309;
                                        break;
                                }
                                break;
                            case Measurement.Power:
                                switch (objParameter.Power)
                                {
                                    case POWER.REAL:
                                        // Float registers step by 2 per phase: a phase whose enum
                                        // value is 1 gives 277, and PHASE.NONE gives 261. Every
                                        // float number this method returns is odd, which is the
                                        // form GetParameter accepts.
                                        iRegister = (objParameter.Phase != PHASE.NONE) ? 275 + 2 * (int)objParameter.Phase : 261;
                                        break;
                                    case POWER.REACTIVE:
                                        iRegister = (objParameter.Phase != PHASE.NONE) ? 319 + 2 * (int)objParameter.Phase : 263;
                                        break;
                                    case POWER.APPARENT:
                                        iRegister = (objParameter.Phase != PHASE.NONE) ? 313 + 2 * (int)objParameter.Phase : 265;
                                        break;
                                }
                                break;
                            case Measurement.PFactor:
                                iRegister = (objParameter.Phase != PHASE.NONE) ? 281 + 2 * (int)objParameter.Phase : 267;
                                break;
                            case Measurement.VoltageLL:
                                iRegister = (objParameter.Phase != PHASE.NONE) ? 287 + 2 * (int)objParameter.Phase : 269;
                                break;
                            case Measurement.Voltage:
                                iRegister = (objParameter.Phase != PHASE.NONE) ? 293 + 2 * (int)objParameter.Phase : 271;
                                break;
                            case Measurement.Current:
                                iRegister = (objParameter.Phase != PHASE.NONE) ? 299 + 2 * (int)objParameter.Phase : 273;
                                break;
                            case Measurement.Frequency:
                                // Float frequency is 307, one above the 306 that ReadFrequency
                                // reads.
                                iRegister = 307;
                                break;
                            case Measurement.Demand:
                                switch (objParameter.Power)
                                {
                                    case POWER.REAL:
                                        switch (objParameter.Demand)
                                        {
                                            case Demand.Present:
                                                iRegister = 325;
                                                break;
                                            case Demand.Maximum:
                                                iRegister = 331;
                                                break;
                                        }
                                        break;
                                    case POWER.REACTIVE:
                                        switch (objParameter.Demand)
                                        {
                                            case Demand.Present:
                                                iRegister = 327;
                                                break;
                                            case Demand.Maximum:
                                                iRegister = 333;
                                                break;
                                        }
                                        break;
                                    case POWER.APPARENT:
                                        switch (objParameter.Demand)
                                        {
                                            case Demand.Present:
                                                iRegister = 329;
                                                break;
                                            case Demand.Maximum:
                                                iRegister = 335;
                                                break;
                                        }
                                        break;
                                }
                                break;
                        } // switch(eMsrType)
                        break;
                } // switch(eRptOrg)
            }
            // The register is -1 whenever none of the cases above assigned one.
            return iRegister;
        }

        // This function reverses what the other function does.
        // See the GetRegisterLog to see how they are used together.
        protected override clsLogParameter GetParameter(int iRegister)
        {
            // Inverse of GetRegister. The number's range picks Origin and Type, then three
            // independent switches set Measurement, Power and Phase. Any field that a switch does
            // not list for this number keeps the value the new object starts with.
            clsLogParameter objParameter = new clsLogParameter();
            // PowerScale is 3 on every result, including timestamps and unrecognized numbers.
            objParameter.PowerScale = 3;

            // Assign the parameter to the respective organiztion.
            if (iRegister > 0 && iRegister <= 42)
            {
                // The integer block is 1 to 42. Numbers in it that no case below lists, such as 2
                // or 25, still come back as Integer with Int16, but with no Measurement set.
                objParameter.Origin = Origin.Integer;
                objParameter.Type = typeof(System.Int16);
            }
            else if (iRegister >= 257 && iRegister <= 336 && iRegister % 2 == 1)
            {
                // Float numbers must be odd and between 257 and 336. An even number such as 260
                // falls through to the Size 2 fallback below.
                objParameter.Origin = Origin.Float;
                objParameter.Type = typeof(System.Single);
            }
                // It is a timestamp.
            else if (iRegister == 155)
            {
                // A timestamp returns early with Size 6, mirroring GetRegister, and without Origin
                // or Type set.
                objParameter.Measurement = Measurement.Time;
                objParameter.Size = 6;
                return objParameter;
            }
            else
            {
                // Anything else, including 0 and the -1 that GetRegister returns for no match,
                // comes back with only PowerScale and Size set.
                objParameter.Size = 2;
                return objParameter;
            }

            
            // Measurement Type
            switch (iRegister)
            {
                case 1:
                case 27:
                case 29:
                case 257:
                case 309:
                case 311:
                    // The test separates the integer totals (1, 27 and 29) from the float ones
                    // (257, 309 and 311). Only the integer totals become UInt32.
                    if (iRegister < 100)
                        objParameter.Type = typeof(System.UInt32);
                    objParameter.Measurement = Measurement.Energy;
                    break;
                case 3:
                case 4:
                case 5:
                case 10:
                case 11:
                case 12:
                case 31:
                case 32:
                case 33:
                case 34:
                case 35:
                case 36:
                case 261:
                case 263:
                case 265:
                case 275:
                case 277:
                case 279:
                case 313:
                case 315:
                case 317:
                case 319:
                case 321:
                case 323:
                    // Combined power registers (3 to 5 and 261 to 265) match no case in the phase
                    // switch, so their Phase stays at its initial value.
                    objParameter.Measurement = Measurement.Power;
                    break;
                case 6:
                case 13:
                case 14:
                case 15:
                case 267:
                case 281:
                case 283:
                case 285:
                    objParameter.Measurement = Measurement.PFactor;
                    break;
                case 7:
                case 16:
                case 17:
                case 18:
                case 269:
                case 287:
                case 289:
                case 291:
                    objParameter.Measurement = Measurement.VoltageLL;
                    break;
                case 8:
                case 19:
                case 20:
                case 21:
                case 271:
                case 293:
                case 295:
                case 297:
                    objParameter.Measurement = Measurement.Voltage;
                    break;
                case 9:
                case 22:
                case 23:
                case 24:
                case 273:
                case 299:
                case 301:
                case 303:
                    objParameter.Measurement = Measurement.Current;
                    break;
                case 26:
                case 307:
                    objParameter.Measurement = Measurement.Frequency;
                    break;
                case 37:
                case 38:
                case 39:
                case 325:
                case 327:
                case 329:
                    objParameter.Measurement = Measurement.Demand;
                    // The present-demand registers sit three below the matching maximum ones, as
                    // in GetRegister.
                    objParameter.Demand = Demand.Present;
                    break;
                case 40:
                case 41:
                case 42:
                case 331:
                case 333:
                case 335:
                    objParameter.Measurement = Measurement.Demand;
                    objParameter.Demand = Demand.Maximum;
                    break;
            }// switch(iParam)

            // Frequency, power factor, voltage and current numbers match no case here, so their
            // Power stays at its initial value.
            switch (iRegister)
            {
                case 1:
                case 3:
                case 10:
                case 11:
                case 12:
                case 37:
                case 40:
                case 257:
                case 261:
                case 275:
                case 277:
                case 279:
                case 325:
                case 331:
                    objParameter.Power = POWER.REAL;
                    break;
                case 4:
                case 29:
                case 34:
                case 35:
                case 36:
                case 38:
                case 41:
                case 263:
                case 311:
                case 319:
                case 321:
                case 323:
                case 327:
                case 333:
                    objParameter.Power = POWER.REACTIVE;
                    break;
                case 5:
                case 27:
                case 31:
                case 32:
                case 33:
                case 39:
                case 42:
                case 265:
                case 309:
                case 313:
                case 315:
                case 317:
                case 329:
                case 335:
                    objParameter.Power = POWER.APPARENT;
                    break;
            }// switch(iParam)

            // Combined, frequency, energy and demand numbers match none of these cases, so their
            // Phase is left as first set. For example, 34 comes back as Integer, Int16, Power,
            // REACTIVE and PHASE.A.
            switch (iRegister)
            {
                case 10:
                case 13:
                case 16:
                case 19:
                case 22:
                case 31:
                case 34:
                case 275:
                case 281:
                case 287:
                case 293:
                case 299:
                case 313:
                case 319:
                    objParameter.Phase = PHASE.A;
                    break;
                case 11:
                case 14:
                case 17:
                case 20:
                case 23:
                case 32:
                case 35:
                case 277:
                case 283:
                case 289:
                case 295:
                case 301:
                case 315:
                case 321:
                    objParameter.Phase = PHASE.B;
                    break;
                case 12:
                case 15:
                case 18:
                case 21:
                case 24:
                case 33:
                case 36:
                case 279:
                case 285:
                case 291:
                case 297:
                case 303:
                case 317:
                case 323:
                    objParameter.Phase = PHASE.C;
                    break;
            }// switch(iParam)

            return objParameter;
        }    

        #endregion
    }    

    /// <summary>
    /// The energy reads above accept only Net (0); Out is -1 and In is 1.
    /// </summary>
    public enum Direction : int { Out = -1, Net = 0, In = 1, Partial = 2, Snapshot = 3 }

    /// <summary>
    /// None is 0, and Q1 to Q4 take 1 to 4 by implicit numbering.
    /// </summary>
    public enum Quadrant : int { None = 0, Q1, Q2, Q3, Q4 }

    /// <summary>
    /// Std through Max take 0 to 3 by implicit numbering.
    /// </summary>
    public enum Range : int { Std, Avg, Min, Max }
}
