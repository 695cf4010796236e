/*
 * A base driver for an energy meter that reaches the device through objLink register reads and
 * writes. Startup reads identity and firmware once. Read turns a reading key into registers
 * through objRegisterMap and fills objReadings, and the ReadInstant, ReadDemand and
 * ReadAccumulated overloads all route into Read with the current PointOfOrigin. Static helpers
 * convert in pairs between the library's enums and the meter's numeric codes for wiring, demand,
 * pulse, alarm, priority and weekday. Protected instance helpers read and write 16- and 32-bit
 * settings and packed date-times, and read a block of wiring status registers once.
 */
using System;
using System.Linq;
namespace Instrument
{
    // Base class for supporting Zallanex meters.
    // Manufacturer:    Zallanex
    // Models:          PowerLogic ION7650
    // Protocols:       Modbus/RTU 
    // Zallanex Power Meters Class
    public abstract class Zallanex : EnergyMeter
    {
        // Cached DAQ wiring status registers.
        protected object[] objWiringStatus;

        // --------------------------------------------------------
        //  General commands
        // --------------------------------------------------------
        #region General Commands
        // Connects to the device and verifies that it's supported.
        public override void Startup()
        {
            // Already-initialized devices skip every read; otherwise any exception inside goes to
            // ErrorHandler with its message, and fields assigned before the failure keep their new
            // values.
            if (!IsInitialized)
            {
                try
                {
                    // Read manufacturer, model and serial number.
                    Manufacturer = objLink.ReadString(0x45, 0x28);
                    Model = objLink.ReadString(0x31, 0x28);
                    var lSerial = (uint)objLink.ReadValue(0x81, typeof(uint));
                    SerialNumber = lSerial.ToString("0");

                    // Combine firmware versions.
                    var iOSVersion = objLink.ReadValue(0x0664);
                    // The "00000" format pads to at least five digits, so the fixed Substring
                    // positions below always exist.
                    var sOSVersion = iOSVersion.ToString("00000");
                    var iRSVersion = objLink.ReadValue(0x0684);
                    var sRSVersion = iRSVersion.ToString("00000");
                    // With RS value 12345 and OS value 1203 this gives RS12.34.5/OS01.20.3; values
                    // over five digits put every digit after the fourth in the last part.
                    FirmwareVersion = "RS" + sRSVersion.Substring(0, 2) +
                        "." + sRSVersion.Substring(2, 2) +
                        "." + sRSVersion.Substring(4) +
                        "/OS" + sOSVersion.Substring(0, 2) +
                        "." + sOSVersion.Substring(2, 2) +
                        "." + sOSVersion.Substring(4);

                    // Read last, so iDeviceID changes only when every earlier identity read
                    // succeeded.
                    iDeviceID = objLink.ReadValue(0x0059);
                }
                catch (Exception ex)
                {
                    ErrorHandler("Could not be verified and initialized, " + ex.Message);
                }
                // The meter's own Startup marks the device initialized once it has checked the
                // device ID, so a failed check can be tried again.
            }
        }
        #endregion

        // --------------------------------------------------------
        //  Take a set of readings
        // --------------------------------------------------------
        #region Data Readings
        // Take a set of readings and store values for later use.
        public override void Read(clsReadingKey objReadingKey)
        {
            // Reset the readings structure.
            objReadings = new PhaseReadings();

            // If there are no valid measurement types then bail.
            if (objReadingKey.Measurement == Measurement.None) return;

            // Perform a bulk read of the specified measurement.
            PointOfOrigin = objReadingKey.Origin;
            // Set before GetRegisters so that the lookup sees the current flexible origin.
            objRegisterMap.FlexibleOrigin = FlexibleOrigin;
            var objRegisters = objRegisterMap.GetRegisters(objReadingKey);
            // A null result means no registers for this key, so objReadings stays empty and no
            // scale factor is stored.
            if (objRegisters == null) return;

            // Obtain the scaling factor for reading the readings and save it for later use.
            objReadings.ScaleFactor = objRegisters.ScaleFactor;

            // If the measurement registers are consecutive then do a block read of
            // the registers and apply them to each phase.

            if (objRegisters.IsConsecutive)
            {
                // First read the total reading if it exists.

                int iRegister = objRegisters.NormalRegister(PHASE.All);
                // REG_NONE marks a phase that has no register. The total is read on its own because it
                // lies outside the block, which starts at phase A.
                if (iRegister != REG_NONE)
                    objReadings.SetValue(PHASE.All, objLink.ReadValue(iRegister, objRegisters.ValueType));

                // Next, read the a/b/c phase readings.

                var readings = objLink.ReadBlock(objRegisters.NormalRegister(PHASE.A), objRegisters.PerPhase.Length,
                    objRegisters.ValueType);

                // Block values go to lstExtendedPhases in order, so that list must start at phase
                // A and follow the device's register order for PerPhase.Length entries.
                for (var i = 0; i < readings.Length; i++)
                    objReadings.SetValue(lstExtendedPhases[i], readings[i]);
            }
            else

            // If the measurement registers are not consecutive then read each
            // phase register one at a time.

            {
                // One read per phase; phases whose register is REG_NONE are skipped and keep their
                // default in objReadings.
                foreach (PHASE ePhase in lstAllPhases)
                {
                    int iRegister = objRegisters.NormalRegister(ePhase);
                    if (iRegister != REG_NONE)
                        objReadings.SetValue(ePhase, objLink.ReadValue(iRegister, objRegisters.ValueType));
                }
            }
        }
        #endregion

        #region Instant Readings Mode
        // Read instant reading of the specified metric.
        public override void ReadInstant(PARAMETER eParameter, QUALITY eQuality, RANGE eRange)
        {
            // Building the key from the current PointOfOrigin means Read's assignment of the key's
            // origin leaves the origin unchanged.
            Read(new clsReadingKey(PointOfOrigin, eParameter, eQuality, eRange));
        }
        /// <summary>
        /// Per-channel variant; it reuses Read, so the register map resolves the channel.
        /// </summary>
        public override void ReadInstant(PARAMETER eParameter, int iChannel)
        {
            Read(new clsReadingKey(PointOfOrigin, eParameter, iChannel));
        }
        #endregion

        #region Demand readings mode
        // Read the specified demand reading metric.
        public override void ReadDemand(PARAMETER eParameter, Demand eDemand)
        {
            // The demand selection travels in the key, and Read finds the demand registers through
            // the map.
            Read(new clsReadingKey(PointOfOrigin, eParameter, eDemand));
        }
        #endregion

        #region Energy readings mode
        // Read the specified accumulation reading metric.
        public override void ReadAccumulated(PARAMETER eParameter, EnergyFlow eFlow, EnergyType eType)
        {
            // Flow and energy type are carried in the key; Read reads their registers through the
            // map.
            Read(new clsReadingKey(PointOfOrigin, eParameter, eFlow, eType));
        }

        /// <summary>
        /// Rate-number variant of the accumulation read, again routed through Read.
        /// </summary>
        public override void ReadAccumulated(PARAMETER eParameter, EnergyFlow eFlow, int iRateNumber)
        {
            Read(new clsReadingKey(PointOfOrigin, eParameter, eFlow, iRateNumber));
        }

        #endregion
        // --------------------------------------------------------
        //  Low level helper functions
        // --------------------------------------------------------
        #region Low Level Helper Functions
        // Read a setting that's 16-bitsints.
        protected int ReadSettingInt(int iRegister)
        {
            // Read as unsigned 16 bits, so the result is always between 0 and 65535.
            return Convert.ToInt32((ushort)objLink.ReadValue(iRegister, typeof(ushort)));
        }
        // Read a setting that's 32-bitsints.
        protected int ReadSettingLong(int iRegister)
        {
            // Unsigned 32-bit values above int.MaxValue make Convert.ToInt32 throw
            // OverflowException.
            return Convert.ToInt32((uint)objLink.ReadValue(iRegister, typeof(uint)));
        }
        // Write a setting that's 16-bitsints.
        protected void WriteSettingInt(int iRegister, int iValue)
        {
            // Values below 0 or above 65535 throw OverflowException in the conversion, before
            // anything is written.
            objLink.WriteValue(iRegister, Convert.ToUInt16(iValue), false);
        }
        // Write a setting that's 32-bitsints.
        protected void WriteSettingLong(int iRegister, int iValue)
        {
            // Negative values throw OverflowException in the conversion, so only 0 to int.MaxValue
            // can be written.
            objLink.WriteValue(iRegister, Convert.ToUInt32(iValue), false);
        }

        // Finds the Ion76xx system value from the specified configuration.
        protected static int FindSystemValue(WiringConfig objConfig)
        {
            // Initialize return value.
            int iValue = 0;

            // Find value based on the system wiring.
            switch (objConfig.Wiring)
            {
                // Wiring types not listed here, and LG3 with an unlisted ground type, fall through
                // to 0, which is the same code as LN3.
                case WIRING.LN3:
                    iValue = 0;
                    break;

                case WIRING.LL3:
                    iValue = objConfig.Neutral ? 2 : 1;
                    break;

                case WIRING.LG3:
                    // Neutral shifts the three ground variants from 5-7 to 10-12: LG3 with neutral
                    // and high-impedance ground gives 10 + 1 = 11.
                    int iBase = objConfig.Neutral ? 10 : 5;
                    switch (objConfig.Ground)
                    {
                        case GROUND.SOLID:
                            iValue = iBase;
                            break;
                        case GROUND.HIGHIMPEDANCE:
                            iValue = iBase + 1;
                            break;
                        case GROUND.REACTIVE:
                            iValue = iBase + 2;
                            break;
                    }
                    break;

                case WIRING.LGG:
                    // Neutral wins over ground: any neutral LGG gives 9; otherwise solid ground
                    // gives 3 and every other ground gives 4.
                    iValue = objConfig.Neutral ? 9 : (objConfig.Ground == GROUND.SOLID ? 3 : 4);
                    break;

                case WIRING.D3007:
                    iValue = 8;
                    break;

                case WIRING.LL2:
                    iValue = 13;
                    break;
            }

            // Return result.
            return iValue;
        }

        // Finds the system configuration from the Ion76xx system number.
        protected static WiringConfig FindSystemConfiguration(int iSystem)
        {
            // Find basic configuration.
            WiringConfig objWiring = null;
            // Inverse of FindSystemValue: code 11 gives LG3 with neutral and high-impedance
            // ground, which FindSystemValue turns back into 11.
            switch (iSystem)
            {
                case 0:
                    objWiring = new WiringConfig(WIRING.LN3, true, GROUND.SOLID);
                    break;
                case 1:
                    objWiring = new WiringConfig(WIRING.LL3, false, GROUND.SOLID);
                    break;
                case 2:
                    objWiring = new WiringConfig(WIRING.LL3, true, GROUND.SOLID);
                    break;
                case 3:
                    objWiring = new WiringConfig(WIRING.LGG, false, GROUND.SOLID);
                    break;
                case 4:
                    objWiring = new WiringConfig(WIRING.LGG, false, GROUND.HIGHIMPEDANCE);
                    break;
                case 5:
                    objWiring = new WiringConfig(WIRING.LG3, false, GROUND.SOLID);
                    break;
                case 6:
                    objWiring = new WiringConfig(WIRING.LG3, false, GROUND.HIGHIMPEDANCE);
                    break;
                case 7:
                    objWiring = new WiringConfig(WIRING.LG3, false, GROUND.REACTIVE);
                    break;
                case 8:
                    objWiring = new WiringConfig(WIRING.D3007, true, GROUND.SOLID);
                    break;
                case 9:
                    objWiring = new WiringConfig(WIRING.LGG, true, GROUND.SOLID);
                    break;
                case 10:
                    objWiring = new WiringConfig(WIRING.LG3, true, GROUND.SOLID);
                    break;
                case 11:
                    objWiring = new WiringConfig(WIRING.LG3, true, GROUND.HIGHIMPEDANCE);
                    break;
                case 12:
                    objWiring = new WiringConfig(WIRING.LG3, true, GROUND.REACTIVE);
                    break;
                case 13:
                    objWiring = new WiringConfig(WIRING.LL2, true, GROUND.SOLID);
                    break;
                default:
                    // Unknown codes return null before attributes are set, so callers must handle
                    // a null configuration.
                    return objWiring;
            }

            // Add the latest attributes.
            objWiring.SetAttributes(WiringConfig.WiringAttribute.Ion76XX);

            // Return result.
            return objWiring;
        }

        // Converts an Ion76xx demand configuration to it's enum.
        protected static int FindDemandValue(clsDemandConfig objConfig)
        {
            // Initialize return value.
            int iValue = -1;

            // Find value based on demand control type.
            switch (objConfig.Control)
            {
                // Unmatched control and block pairs keep -1; Digital, Command and Clock have no
                // sliding code.
                case DemandControl.Thermal:
                    iValue = 0;
                    break;

                case DemandControl.Timed:
                    switch (objConfig.Block)
                    {
                        case DemandBlock.Fixed:
                            iValue = 2;
                            break;
                        case DemandBlock.Rolling:
                            iValue = 3;
                            break;
                        case DemandBlock.Sliding:
                            iValue = 1;
                            break;
                    }
                    break;

                case DemandControl.Digital:
                    switch (objConfig.Block)
                    {
                        case DemandBlock.Fixed:
                            iValue = 4;
                            break;
                        case DemandBlock.Rolling:
                            iValue = 5;
                            break;
                    }
                    break;

                case DemandControl.Command:
                    switch (objConfig.Block)
                    {
                        case DemandBlock.Fixed:
                            iValue = 6;
                            break;
                        case DemandBlock.Rolling:
                            iValue = 7;
                            break;
                    }
                    break;

                case DemandControl.Clock:
                    switch (objConfig.Block)
                    {
                        case DemandBlock.Fixed:
                            iValue = 8;
                            break;
                        case DemandBlock.Rolling:
                            iValue = 9;
                            break;
                    }
                    break;

                // Slave gets 0, the same code as Thermal.
                case DemandControl.Slave:
                    // sliding window is set to 0, enter a dummy block enum.
                    iValue = 0;
                    break;

            }

            // Return result.
            return iValue;
        }

        // Convert an Ion76xx number to a demand configuration.
        protected static clsDemandConfig FindDemandConfiguration(int iValue)
        {
            // Find the correct configuration.
            switch (iValue)
            {
                // Inverse of FindDemandValue for 0 to 11; any other value returns null.
                case 0:
                    return new clsDemandConfig(DemandControl.Thermal, DemandBlock.Fixed);
                case 1:
                    return new clsDemandConfig(DemandControl.Timed, DemandBlock.Sliding);
                case 2:
                    return new clsDemandConfig(DemandControl.Timed, DemandBlock.Fixed);
                case 3:
                    return new clsDemandConfig(DemandControl.Timed, DemandBlock.Rolling);
                case 4:
                    return new clsDemandConfig(DemandControl.Digital, DemandBlock.Fixed);
                case 5:
                    return new clsDemandConfig(DemandControl.Digital, DemandBlock.Rolling);
                case 6:
                    return new clsDemandConfig(DemandControl.Command, DemandBlock.Fixed);
                case 7:
                    return new clsDemandConfig(DemandControl.Command, DemandBlock.Rolling);
                case 8:
                    return new clsDemandConfig(DemandControl.Clock, DemandBlock.Fixed);
                case 9:
                    return new clsDemandConfig(DemandControl.Clock, DemandBlock.Rolling);
                case 10:
                    return new clsDemandConfig(DemandControl.Slave, DemandBlock.Fixed);
                case 11:
                    return new clsDemandConfig(DemandControl.Slave, DemandBlock.Fixed);
                default:
                    return null;
            }
        }

        // Returns the per phase measurment channel for the demand readings.
        protected static int FindDemandMeasurmentChannel(PARAMETER eParameter)
        {
            // Determine the measurement channel.
            switch (eParameter)
            {
                case PARAMETER.VA:
                case PARAMETER.var:
                case PARAMETER.W:
                    return 1;

                case PARAMETER.T:
                    return 2;

                case PARAMETER.I:
                    return 3;

                default:
                    return 0;
            }
        }

        // Converts an Ion76xx pulse route configuration to it's enum.
        protected static int FindPulseValue(clsPulseConfig objConfig)
        {
            // Initialize return value.
            int iValue = -1;

            // If the reference is null then return default.
            if (objConfig == null) return 0;

            // Find value based on demand trigger type.
            switch (objConfig.Parameter)
            {
                // Codes run in threes per parameter, VA, var and W, each with Import, Export and
                // Total: var with Export gives 5. A null config gives 0, and an unlisted parameter
                // or direction gives -1.
                case PARAMETER.VA:
                    switch (objConfig.Direction)
                    {
                        case EnergyFlow.Import:
                            iValue = 1;
                            break;
                        case EnergyFlow.Export:
                            iValue = 2;
                            break;
                        case EnergyFlow.Total:
                            iValue = 3;
                            break;
                    }
                    break;
                case PARAMETER.var:
                    switch (objConfig.Direction)
                    {
                        case EnergyFlow.Import:
                            iValue = 4;
                            break;
                        case EnergyFlow.Export:
                            iValue = 5;
                            break;
                        case EnergyFlow.Total:
                            iValue = 6;
                            break;
                    }
                    break;
                    
                case PARAMETER.W:
                    switch (objConfig.Direction)
                    {
                        
                        case EnergyFlow.Import:
                            iValue = 7;
                            break;
                        case EnergyFlow.Export:
                            iValue = 8;
                            break;
                        case EnergyFlow.Total:
                            iValue = 9;
                            break;
                    }
                    break;
            }
            // Return result.
            return iValue;
        }

        // Convert an Ion76xx number to a pulse configuration.
        protected static clsPulseConfig FindPulseConfiguration(int iValue)
        {
            // Find the correct configuration.
            switch (iValue)
            {
                // Inverse of FindPulseValue for 1 to 9; 0 returns null, so a null config encodes
                // to 0 and decodes back to null.
                case 1:
                    return new clsPulseConfig(PARAMETER.VA, EnergyFlow.Import);
                case 2:
                    return new clsPulseConfig(PARAMETER.VA, EnergyFlow.Export);
                case 3:
                    return new clsPulseConfig(PARAMETER.VA, EnergyFlow.Total);
                case 4:
                    return new clsPulseConfig(PARAMETER.var, EnergyFlow.Import);
                case 5:
                    return new clsPulseConfig(PARAMETER.var, EnergyFlow.Export);
                case 6:
                    return new clsPulseConfig(PARAMETER.var, EnergyFlow.Total);
                case 7:
                    return new clsPulseConfig(PARAMETER.W, EnergyFlow.Import);
                case 8:
                    return new clsPulseConfig(PARAMETER.W, EnergyFlow.Export);
                case 9:
                    return new clsPulseConfig(PARAMETER.W, EnergyFlow.Total);
                default:
                    return null;
            }
        }

        // Converts an alarm key to an Ion76xx number.
        protected static int FindAlarmValue(clsAlarmKey objKey)
        {
            // Initialize return value.
            int iValue = -1;

            // If the reference is null then return default.
            if (objKey == null) return 0;

            // Find value based on alarm key type for relays.
            switch (objKey.Parameter)
            {
                // Temperature alarm.
                case PARAMETER.T:
                    // Temperature demand keys are not encoded and keep -1.
                    if (objKey.Measurement != Measurement.Demand)
                    {
                        switch (objKey.Phase)
                        {
                            // The LC and L phases pick their code regardless of trigger; only
                            // internal temperature depends on Over or Under.
                            case PHASE.LC:  // External temperature.
                                iValue = 3;
                                break;
                            case PHASE.L:   // CT temperature.
                                iValue = 4;
                                break;
                            default:       // Internal temperature is the default.
                                switch (objKey.Trigger)
                                {
                                    case AlarmTrigger.Over:
                                        iValue = 1;
                                        break;
                                    case AlarmTrigger.Under:
                                        iValue = 2;
                                        break;
                                }
                                break;
                        }
                    }
                    break;

                // Voltage alarm.
                case PARAMETER.V:
                    // THD gives 28 regardless of trigger; other voltage qualities use the trigger,
                    // and unlisted triggers keep -1.
                    switch (objKey.Quality)
                    {
                        case QUALITY.THD:
                            iValue = 28;
                            break;
                        default:
                            switch (objKey.Trigger)
                            {
                                case AlarmTrigger.Over:
                                    iValue = 5;
                                    break;
                                case AlarmTrigger.Under:
                                    iValue = 6;
                                    break;
                                case AlarmTrigger.Imbalance:
                                    iValue = 27;
                                    break;
                            }
                            break;
                    }
                    break;

                // Current alarm.
                case PARAMETER.A:
                    switch (objKey.Trigger)
                    {
                        case AlarmTrigger.Over:
                            iValue = 7;
                            break;
                        case AlarmTrigger.Under:
                            iValue = 8;
                            break;
                        case AlarmTrigger.Imbalance:
                            iValue = 29;
                            break;
                    }
                    break;

                // Power alarm.
                case PARAMETER.VA:
                    // Demand keys encode the demand kind, from 16 to 24 across VA, var and W;
                    // non-demand power keys encode only the Over trigger.
                    if (objKey.Measurement == Measurement.Demand)
                    {
                        switch (objKey.Demand)
                        {
                            case Demand.Present:
                                iValue = 16;
                                break;
                            case Demand.Predicted:
                                iValue = 17;
                                break;
                            case Demand.Last:
                                iValue = 18;
                                break;
                        }
                    }
                    else
                    {
                        if (objKey.Trigger == AlarmTrigger.Over)
                            iValue = 9;
                    }
                    break;
                case PARAMETER.var:
                    if (objKey.Measurement == Measurement.Demand)
                    {
                        switch (objKey.Demand)
                        {
                            case Demand.Present:
                                iValue = 19;
                                break;
                            case Demand.Predicted:
                                iValue = 20;
                                break;
                            case Demand.Last:
                                iValue = 21;
                                break;
                        }
                    }
                    else
                    {
                        if (objKey.Trigger == AlarmTrigger.Over)
                            iValue = 10;
                    }
                    break;
                    
                case PARAMETER.W:
                    if (objKey.Measurement == Measurement.Demand)
                    {
                        switch (objKey.Demand)
                        {
                            case Demand.Present:
                                iValue = 22;
                                break;
                            case Demand.Predicted:
                                iValue = 23;
                                break;
                            case Demand.Last:
                                iValue = 24;
                                break;
                        }
                    }
                    else
                    {
                        if (objKey.Trigger == AlarmTrigger.Over)
                            iValue = 11;
                    }
                    break;

                // Power factor.
                case PARAMETER.PF:
                    switch (objKey.Trigger)
                    {
                        case AlarmTrigger.Over:
                            iValue = 12;
                            break;
                        case AlarmTrigger.Under:
                            iValue = 13;
                            break;
                    }
                    break;

                // Frequency.
                case PARAMETER.F:
                    switch (objKey.Trigger)
                    {
                        case AlarmTrigger.Over:
                            iValue = 25;
                            break;
                        case AlarmTrigger.Under:
                            iValue = 26;
                            break;
                    }
                    break;

                // Digital alarms.
                case PARAMETER.I:
                    // Channel 0 represents the main one.
                    if (objKey.Channel > 0)
                    {
                        // Channels map above 110: channel 3 gives 113, which FindAlarmKey decodes
                        // back for channels 1 to 4. Channel 0 or below keeps -1.
                        iValue = objKey.Channel + 110;
                    }

                    break;

            }
            // Return result.
            return iValue;
        }

        // Convert an Ion76xx alarm number to an alarm key.
        protected static clsAlarmKey FindAlarmKey(int iValue)
        {
            // Find the correct setting.
            switch (iValue)
            {
                // Inverse of FindAlarmValue; codes outside 1 to 29 and 111 to 114 return null.
                case 1:
                    return new clsAlarmKey(PARAMETER.T, AlarmTrigger.Over);
                case 2:
                    return new clsAlarmKey(PARAMETER.T, AlarmTrigger.Under);
                // Codes 3 and 4 decode to phase-based keys with the Over trigger, matching the LC
                // and L branches of FindAlarmValue.
                case 3:
                    return new clsAlarmKey(PHASE.LC, AlarmTrigger.Over);
                case 4:
                    return new clsAlarmKey(PHASE.L, AlarmTrigger.Over);
                case 5:
                    return new clsAlarmKey(PARAMETER.V, AlarmTrigger.Over);
                case 6:
                    return new clsAlarmKey(PARAMETER.V, AlarmTrigger.Under);
                case 7:
                    return new clsAlarmKey(PARAMETER.A, AlarmTrigger.Over);
                case 8:
                    return new clsAlarmKey(PARAMETER.A, AlarmTrigger.Under);
                case 9:
                    return new clsAlarmKey(PARAMETER.VA, AlarmTrigger.Over);
                case 10:
                    return new clsAlarmKey(PARAMETER.var, AlarmTrigger.Over);
                case 11:
                    return new clsAlarmKey(PARAMETER.W, AlarmTrigger.Over);
                case 12:
                    return new clsAlarmKey(PARAMETER.PF, AlarmTrigger.Over);
                case 13:
                    return new clsAlarmKey(PARAMETER.PF, AlarmTrigger.Under);
                case 14:
                    return new clsAlarmKey(PARAMETER.PF, AlarmTrigger.Over);
                case 15:
                    return new clsAlarmKey(PARAMETER.PF, AlarmTrigger.Under);
                case 16:
                    return new clsAlarmKey(PARAMETER.VA, Demand.Present);
                case 17:
                    return new clsAlarmKey(PARAMETER.VA, Demand.Predicted);
                case 18:
                    return new clsAlarmKey(PARAMETER.VA, Demand.Last);
                case 19:
                    return new clsAlarmKey(PARAMETER.var, Demand.Present);
                case 20:
                    return new clsAlarmKey(PARAMETER.var, Demand.Predicted);
                case 21:
                    return new clsAlarmKey(PARAMETER.var, Demand.Last);
                case 22:
                    return new clsAlarmKey(PARAMETER.W, Demand.Present);
                case 23:
                    return new clsAlarmKey(PARAMETER.W, Demand.Predicted);
                case 24:
                    return new clsAlarmKey(PARAMETER.W, Demand.Last);
                case 25:
                    return new clsAlarmKey(PARAMETER.F, AlarmTrigger.Over);
                case 26:
                    return new clsAlarmKey(PARAMETER.F, AlarmTrigger.Under);
                case 27:
                    return new clsAlarmKey(PARAMETER.V, AlarmTrigger.Imbalance);
                case 28:
                    return new clsAlarmKey(PARAMETER.V, QUALITY.THD);
                case 29:
                    return new clsAlarmKey(PARAMETER.A, AlarmTrigger.Imbalance);
                // Digital outputs.
                case 111:
                    return new clsAlarmKey(1);
                case 112:
                    return new clsAlarmKey(2);
                case 113:
                    return new clsAlarmKey(3);
                case 114:
                    return new clsAlarmKey(4);
                default:
                    return null;
            }
        }

        // Converts an enum to an Ion76xx priority value
        protected static int FindPriorityValue(AlarmPriority ePriority)
        {
            // The order is reversed: High is 1 and Low is 3. Unlisted priorities share 0 with
            // None.
            switch (ePriority)
            {
                case AlarmPriority.None:
                    return 0;
                case AlarmPriority.Low:
                    return 3;
                case AlarmPriority.Medium:
                    return 2;
                case AlarmPriority.High:
                    return 1;
                default:
                    return 0;
            }
        }

        // Converts an Ion76xx alarm priority value to an enum.
        protected static AlarmPriority FindPriorityEnum(int iValue)
        {
            // Inverse of FindPriorityValue; unknown values decode as None.
            switch (iValue)
            {
                case 0:
                    return AlarmPriority.None;
                case 1:
                    return AlarmPriority.High;
                case 2:
                    return AlarmPriority.Medium;
                case 3:
                    return AlarmPriority.Low;
                default:
                    return AlarmPriority.None;
            }
        }

        // Converts an enum to an Ion76xx weekdays enum value
        protected static int FindWeekValue(DaysOfWeek eDaysOfWeek)
        {
            // Codes 1 to 10 follow the enum cases listed here; unlisted values give 0.
            switch (eDaysOfWeek)
            {
                case DaysOfWeek.Everyday:
                    return 1;
                case DaysOfWeek.Monday:
                    return 2;
                case DaysOfWeek.Tuesday:
                    return 3;
                case DaysOfWeek.Wednesday:
                    return 4;
                case DaysOfWeek.Thursday:
                    return 5;
                case DaysOfWeek.Friday:
                    return 6;
                case DaysOfWeek.Saturday:
                    return 7;
                case DaysOfWeek.Sunday:
                    return 8;
                case DaysOfWeek.Weekdays:
                    return 9;
                case DaysOfWeek.Weekends:
                    return 10;
                default:
                    return 0;
            }
        }

        // Converts an Ion76xx weekdays value to an enum.
        protected static DaysOfWeek FindWeekEnum(int iValue)
        {
            // Inverse of FindWeekValue; 0 and other unknown values decode as Everyday.
            switch (iValue)
            {
                case 1:
                    return DaysOfWeek.Everyday;
                case 2:
                    return DaysOfWeek.Monday;
                case 3:
                    return DaysOfWeek.Tuesday;
                case 4:
                    return DaysOfWeek.Wednesday;
                case 5:
                    return DaysOfWeek.Thursday;
                case 6:
                    return DaysOfWeek.Friday;
                case 7:
                    return DaysOfWeek.Saturday;
                case 8:
                    return DaysOfWeek.Sunday;
                case 9:
                    return DaysOfWeek.Weekdays;
                case 10:
                    return DaysOfWeek.Weekends;
                default:
                    return DaysOfWeek.Everyday;
            }
        }

        // Reads the Ion76xx DAQ wiring status registers once.
        protected void GetWiringStatus()
        {
            // A non-null field means the block was already read; set it to null to force a new
            // read.
            if (objWiringStatus != null) return;

            // The nineteen typed zero entries give the order and element types of the block
            // starting at register 2013.
            objWiringStatus = new Object[] { (UInt16)0, (UInt16)0, (UInt16)0, (UInt16)0, (float)0.0, (float)0.0, (float)0.0,
                                                (UInt16)0, (UInt16)0, (float)0.0, (UInt16)0, (UInt16)0, (UInt16)0, (UInt16)0,
                                               (UInt16)0, (UInt16)0, (UInt16)0, (UInt16)0, (UInt16)0 };
            // The block is read in one call, starting at 2013, into the typed array.
            objLink.ReadBlock(2013, ref objWiringStatus); // read all DAQ registers at once
        }

        // Normalizes a power factor given an Ion76xx non-standardized value.
        protected static decimal NormalizePowerFactor(decimal dPFactorIn, out int iLeadLag)
        {
            // iLeadLag stays 0 for exactly -1, exactly 1 and the decimal limits.
            iLeadLag = 0;
            decimal dPFactorOut;

            // Values at the limits of the decimal range are passed through unchanged.
            if (dPFactorIn == decimal.MaxValue || dPFactorIn == decimal.MinValue)
            {
                // The decimal limits are passed through so that they are not folded into the -1 to
                // 1 range.
                dPFactorOut = dPFactorIn;
            }
            // Normalize values outside of the -1 to 1 standard range.
            else if (dPFactorIn < -1.0m)
            {
                // Values below -1 are reflected around -1: -1.2 gives -0.8 with iLeadLag -1.
                dPFactorOut = -2.0m - dPFactorIn;
                iLeadLag = -1;
            }
            else if (dPFactorIn > 1.0m)
            {
                // Values above 1 are reflected around 1: 1.3 gives 0.7 with iLeadLag -1.
                dPFactorOut = 2.0m - dPFactorIn;
                iLeadLag = -1;
            }
            else
            {
                dPFactorOut = dPFactorIn;
                // Values strictly inside -1 to 1 are unchanged and flagged 1: 0.9 gives 0.9 with
                // iLeadLag 1.
                if (dPFactorOut > -1 && dPFactorOut < 1)
                {
                    iLeadLag = 1;
                }
            }

            return dPFactorOut;
        }

        // Ion's data registers store date and time as four 16-bit words:

        //  word 0    7 bits  years since 2000
        //  word 1    4 bits  month 1-12 (high byte)
        //            5 bits  day (low byte)
        //  word 2    5 bits  hours 0-23 (high byte)
        //            6 bits  minutes 0-59 (low byte)
        //  word 3            seconds * 1000 + milliseconds
        public static DateTime ConvertToDateTime(UInt16[] lstData, int iOffset = 0)
        {
            try
            {
                // Masks pick each field from its byte: word 775 gives month (775 & 3840) >> 8 = 3
                // and day 775 & 31 = 7, and word 3614 gives hour 14 and minute 30. Word 45123
                // gives 45 seconds and 123 milliseconds.
                return new DateTime(
                    ((lstData[0 + iOffset] & 127) + 2000),
                    ((lstData[1 + iOffset] & 3840) >> 8) , 
                    (lstData[1 + iOffset] & 31) ,
                    ((lstData[2 + iOffset] & 7936) >> 8 ) ,
                    (lstData[2 + iOffset] & 63), 
                    lstData[3 + iOffset] / 1000,
                    lstData[3 + iOffset] % 1000
                );
            }
            catch
            {
                // Out-of-range fields, such as month 0, and arrays shorter than iOffset + 4 both
                // return DateTime.MinValue instead of throwing.
                return DateTime.MinValue;
            }
        }

        // Read the date and time portion of a data block.
        protected DateTime ReadDateTime(int iRegister)
        {
            // Reads the four words that ConvertToDateTime expects, starting at iRegister.
            UInt16[] lstData = objLink.ReadBlock(iRegister, 4);
            return ConvertToDateTime(lstData);
        }

        // Write the date and time portion of a data block.
        protected void WriteDateTime(int iRegister, DateTime dtValue)
        {
            UInt16[] lstData = new UInt16[4];

            // Years before 2000 make Convert.ToUInt16 throw OverflowException before anything is
            // written.
            lstData[0] = Convert.ToUInt16(dtValue.Year - 2000);
            // Month in the high byte and day in the low byte, matching the read masks: month 3,
            // day 7 gives 3 * 256 + 7 = 775.
            lstData[1] = Convert.ToUInt16(dtValue.Month * 256 + dtValue.Day);
            lstData[2] = Convert.ToUInt16(dtValue.Hour * 256 + dtValue.Minute);
            // The largest value, 59 * 1000 + 999 = 59999, fits in 16 bits.
            lstData[3] = Convert.ToUInt16(dtValue.Second * 1000 + dtValue.Millisecond);
            objLink.WriteBlock(iRegister, lstData);
        }

        #endregion
    }
}
