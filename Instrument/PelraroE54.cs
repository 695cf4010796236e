/*
 * Drives one meter model over a register link by overriding the Zallanex base class. Settings and
 * commands it handles itself are read or written at fixed register numbers through objLink or the
 * base ReadSetting/WriteSetting helpers; any other phase, parameter or output falls through to the
 * base implementation. Startup must run first: it checks the device ID, sets the meter attributes
 * and builds the register map that the base class uses for measurements. Most setters write the
 * value and, when VerifyCommands is on, read it back through the matching getter and report a
 * mismatch to ErrorHandler instead of throwing.
 */
using System;

namespace Instrument
{
    public class PelraroE54 : Zallanex
    {
        /// <summary>
        /// Set in Startup: true when the device ID is 5105 and false when it is 5205.
        /// </summary>
        private bool bFeatureDirect;

        #region Constructors
        public PelraroE54()
            : base()
        {
        }
        /// <summary>
        /// Runs the parameterless constructor first, then stores the given ID strings in
        /// lstDeviceID.
        /// </summary>
        public PelraroE54(string[] lstIDStrings)
            : this()
        {
            this.lstDeviceID = lstIDStrings;
        }
        #endregion
        #region Initialize
        /// <summary>
        /// Does nothing if IsInitialized is already set. On an unknown device ID it reports through
        /// ErrorHandler and returns with IsInitialized still false, so no attributes or register
        /// map are set and a later call runs the whole sequence again.
        /// </summary>
        public override void Startup()
        {
            if (!this.IsInitialized)
            {
                base.Startup();
                // The ID is checked only after base.Startup has run; only 5105 and 5205 get past
                // this point.
                if (this.iDeviceID == 5105 || this.iDeviceID == 5205)
                    this.bFeatureDirect = this.iDeviceID == 5105;
                else
                {
                    base.ErrorHandler("Invalid Device ID = " + this.iDeviceID.ToString());
                    return;
                }
                MeterAttribute[] attributes = {
                                  MeterAttribute.Init, MeterAttribute.SelfPowered, MeterAttribute.SingleAlarms
                              };
                this.SetAttributes(attributes);
                // Must come before IsInitialized is set, so an initialized instance always has its
                // register map.
                this.InitRegisterMap();
                this.IsInitialized = true;
            }
        }
        #endregion
        #region Primary Settings
        /// <summary>
        /// Translates the wiring code in register 56005 to and from a WiringConfig. The tens digit
        /// picks the wiring family, the units digit is the CT count, and adding 100 marks that VTs
        /// are fitted.
        /// </summary>
        public override WiringConfig SystemConfiguration
        {
            get
            {
                WiringConfig objConfig = null;
                // occupy and read once, use later
                int iCode = this.objLink.ReadValue(56005);

                // Example: code 132 is THREEPHASE with 132 % 10 = 2, so CTs go on phases whose
                // enum value is below 2, and VTs go on those same phases because 132 > 100. Any
                // code not listed leaves objConfig null and the getter returns null.
                switch (iCode)
                {
                    case 10: objConfig = new WiringConfig(WIRING.SINGLE, true); break;
                    case 11: objConfig = new WiringConfig(WIRING.SPLIT, false); break;
                    case 12: objConfig = new WiringConfig(WIRING.SPLIT, true); break;
                    case 31:
                    case 32:
                    case 33: case 131: case 132: case 133:
                        objConfig = new WiringConfig(WIRING.THREEPHASE, false);
                        foreach (PHASE ePhase in lstStandardPhases)
                        {
                            objConfig.SetCTLocation(ePhase, (int)ePhase < iCode % 10);
                            objConfig.SetVTLocation(ePhase, (int)ePhase < 2 && iCode > 100);
                        }
                        break;
                    case 41: case 42: case 43: case 141: case 142: case 143:
                        objConfig = new WiringConfig(WIRING.DELTA, true);
                        foreach (PHASE ePhase in lstStandardPhases)
                        {
                            objConfig.SetCTLocation(ePhase, (int)ePhase < iCode % 10);
                            objConfig.SetVTLocation(ePhase, iCode > 100);
                        }
                        break;
                    case 51: case 52: case 53:
                        objConfig = new WiringConfig(WIRING.SINGLE3E, true);
                        foreach (PHASE ePhase in lstStandardPhases)
                            objConfig.SetCTLocation(ePhase, (int)ePhase < iCode % 10);
                        break;
                }
                if(null!=objConfig)
                    objConfig.SetAttributes(new WiringConfig.WiringAttribute[1]);
                return objConfig;
            }
            set
            {
                WiringConfig objConfig = value;
                ushort code = 0;
                // Only these CT layouts can be encoded: all three, two with none on C, or one on
                // A. Any other layout leaves code at 0.
                if (objConfig.CTCount == 3 || (objConfig.CTCount == 2 && !objConfig.GetCTLocation(PHASE.C))
                  || (objConfig.CTCount == 1 && objConfig.GetCTLocation(PHASE.A)))
                {
                    switch (objConfig.Wiring)
                    {
                        case WIRING.SINGLE:
                            code = 10;
                            break;
                        case WIRING.SPLIT:
                            code = objConfig.Neutral ? (ushort)12 : (ushort)11;
                            break;
                        case WIRING.THREEPHASE:
                            // Three-phase is only encoded without a neutral; with a neutral the
                            // code stays 0.
                            if (objConfig.Neutral)
                                break;
                            // No VTs gives 30 + CTs. Two VTs not on C give 130 + CTs, e.g. 2 CTs
                            // and VTs on A and B give 132. Any other VT count gives 0.
                            switch (objConfig.VTCount)
                            {
                                case 0:
                                    code = Convert.ToUInt16(30 + objConfig.CTCount);
                                    break;
                                case 2:
                                    if (objConfig.GetVTLocation(PHASE.C))
                                        break;
                                    code = Convert.ToUInt16(130 + objConfig.CTCount);
                                    break;
                            }
                            break;
                        case WIRING.DELTA:
                            // Delta is only encoded with a neutral. No VTs gives 40 + CTs, three
                            // VTs give 140 + CTs, and other VT counts give 0.
                            if (!objConfig.Neutral)
                                break;
                            switch (objConfig.VTCount)
                            {
                                case 0:
                                    code = Convert.ToUInt16(40 + objConfig.CTCount);
                                    break;
                                case 3:
                                    code = Convert.ToUInt16(140 + objConfig.CTCount);
                                    break;
                            }
                            break;
                        case WIRING.SINGLE3E:
                            code = Convert.ToUInt16(50 + objConfig.CTCount);
                            break;
                    }
                }
                // Code 0 means the configuration has no register code, so nothing is written and
                // the caller gets an ArgumentException.
                if (code == 0)
                    throw new ArgumentException();
                this.WriteSettingInt(56005, code);
                // Reads register 56005 again through the getter and compares the rebuilt
                // configuration with the requested one.
                if (base.VerifyCommands && !this.SystemConfiguration.Equals(value))
                    base.ErrorHandler("System Configuration not set to " + value.ToString());
            }
        }

        /// <summary>
        /// Only the line-to-neutral nominal voltage is handled here, as an integer in register
        /// 2016.
        /// </summary>
        public override decimal GetNominalLevel(PARAMETER eParameter)
        {
            switch (eParameter)
            {
                case PARAMETER.VLN:
                    return Convert.ToDecimal(this.ReadSettingInt(2016));
                default:
                    return base.GetNominalLevel(eParameter);
            }
        }

        public override void SetNominalLevel(PARAMETER eParameter, decimal dValue)
        {
            switch (eParameter)
            {
                case PARAMETER.VLN:
                    // Convert.ToInt32 rounds to the nearest integer, with midpoints to even, so
                    // 230.6 is stored as 231.
                    this.WriteSettingInt(2016, Convert.ToInt32(dValue));
                    break;
                default:
                    base.SetNominalLevel(eParameter, dValue);
                    // Returns so that the read-back check below runs only for the register this
                    // class wrote.
                    return;
            }
            if (base.VerifyCommands && !this.GetNominalLevel(eParameter).Equals(dValue))
                base.ErrorHandler("Nominal Level not set to " + dValue.ToString());
        }
        #endregion
        #region Measurement Settings
        
        /// <summary>
        /// For the neutral phase only, the CT and VT ratios live in their own registers: CT primary
        /// 2029, CT secondary 2030, VT primary 2025 as a float, and VT secondary 2027. All other
        /// phases use the base implementation.
        /// </summary>
        public override decimal GetCTPrimary(PHASE ePhase)
        {
            if (ePhase == PHASE.N)
                return Convert.ToDecimal(this.ReadSettingInt(2029));
            return base.GetCTPrimary(ePhase);
        }

        public override void SetCTPrimary(PHASE ePhase, decimal dValue)
        {
            if (ePhase == PHASE.N)
            {
                this.WriteSettingInt(2029, Convert.ToInt32(dValue));
                if (base.VerifyCommands && !this.GetCTPrimary(ePhase).Equals(dValue))
                    base.ErrorHandler("CT Primary not set to " + dValue.ToString());
            }
            else
                base.SetCTPrimary(ePhase, dValue);
        }

        public override decimal GetCTSecondary(PHASE ePhase)
        {
            if (ePhase == PHASE.N)
                return Convert.ToDecimal(this.ReadSettingInt(2030));
            return base.GetCTSecondary(ePhase);
        }

        public override void SetCTSecondary(PHASE ePhase, decimal dValue)
        {
            if (ePhase == PHASE.N)
            {
                this.WriteSettingInt(2030, Convert.ToInt32(dValue));
                if (base.VerifyCommands && !this.GetCTSecondary(ePhase).Equals(dValue))
                    base.ErrorHandler("CT Secondary not set to " + dValue.ToString());
            }
            else
                base.SetCTSecondary(ePhase, dValue);
        }

        public override decimal GetVTPrimary(PHASE ePhase)
        {
            if (ePhase == PHASE.N)
                return this.ReadSettingFloat(2025);
            return base.GetVTPrimary(ePhase);
        }

        public override void SetVTPrimary(PHASE ePhase, decimal dValue)
        {
            if (ePhase == PHASE.N)
            {
                // The decimal is narrowed to a float, so a value with more than about seven
                // significant digits comes back different and the check below reports it.
                this.WriteSettingFloat(2025, dValue);
                if (base.VerifyCommands && !this.GetVTPrimary(ePhase).Equals(dValue))
                    base.ErrorHandler("VT Primary not set to " + dValue.ToString());
            }
            else
                base.SetVTPrimary(ePhase, dValue);
        }

        public override decimal GetVTSecondary(PHASE ePhase)
        {
            if (ePhase == PHASE.N)
                return Convert.ToDecimal(this.ReadSettingInt(2027));
            return base.GetVTSecondary(ePhase);
        }

        public override void SetVTSecondary(PHASE ePhase, decimal dValue)
        {
            if (ePhase == PHASE.N)
            {
                this.WriteSettingInt(2027, Convert.ToInt32(dValue));
                if (base.VerifyCommands && !this.GetVTSecondary(ePhase).Equals(dValue))
                    base.ErrorHandler("VT Secondary not set to " + dValue.ToString());
            }
            else
                base.SetVTSecondary(ePhase, dValue);
        }
        #endregion
        #region Clock Settings
        /// <summary>
        /// The meter clock is read and written as a DateTime at register 1844.
        /// </summary>
        public override DateTime Clock
        {
            get
            {
                return ReadDateTime(1844);
            }
            set
            {
                DateTime dateValue = value;
                this.WriteDateTime(1844, dateValue);
                // The difference is read-back minus requested time. Only a read-back more than 5
                // seconds after the requested time is reported; a negative difference never is.
                if (base.VerifyCommands && (this.Clock - value).TotalSeconds > 5)
                    base.ErrorHandler("Clock not set to " + value.ToString());
            }
        }
        #endregion
        #region Pulse Settings
        /// <summary>
        /// Only digital output 1 is handled here, and it always reports kWh import pulses. The
        /// pulse width comes from register 2128 and the float from register 2131 is passed as the
        /// pulse value.
        /// </summary>
        public override clsPulseConfig GetPulseConfiguration(int iDigitalOutput)
        {
            clsPulseConfig objConfig;
            int iParameter;
            float fPeak;
            if (iDigitalOutput != 1)
                return base.GetPulseConfiguration(iDigitalOutput);
            iParameter = this.objLink.ReadValue(2128);
            fPeak = (float)this.objLink.ReadValue(2131, typeof(float));
            objConfig = new clsPulseConfig(PARAMETER.kWh, EnergyFlow.Import);
            objConfig.SetPulse(Convert.ToDecimal(fPeak), true, iParameter);
            return objConfig;
        }

        public override void SetPulseConfiguration(int iDigitalOutput, clsPulseConfig objConfig)
        {
            // Anything other than output 1 with kWh import goes to the base class.
            // Convert.ToUInt16 throws OverflowException if the width is outside 0 to 65535.
            if (iDigitalOutput == 1 && objConfig.Parameter == PARAMETER.kWh && objConfig.Direction == EnergyFlow.Import)
            {
                this.objLink.WriteValue(2128, Convert.ToUInt16(objConfig.Width));
                this.objLink.WriteValue(2131, Convert.ToSingle(objConfig.PulsesPerKWh));
                if (base.VerifyCommands && !this.GetPulseConfiguration(iDigitalOutput).Equals(objConfig))
                    base.ErrorHandler("Pulse Configuration not set to " + objConfig.ToString());
            }
            else
                base.SetPulseConfiguration(iDigitalOutput, objConfig);
        }
        #endregion
        #region Alarm Settings

        /// <summary>
        /// Handles only the single instantaneous kWh over-limit alarm on phase N. Its three
        /// registers from 45000 are read as one block: enable flag, alarm level and output flag.
        /// </summary>
        public override clsAlarmConfig GetAlarmConfiguration(clsAlarmKey objKey)
        {
            clsAlarmConfig objConfig = null;
            if (objKey.Measurement == Measurement.Instantaneous && objKey.Parameter == PARAMETER.kWh
              && objKey.Trigger == AlarmTrigger.Over && objKey.Phase == PHASE.N)
            {
                // The values in this template set the type ReadBlock reads into each slot: ushort,
                // float, ushort.
                object[] values = { (ushort)0, (float)0, (ushort)0 };
                this.objLink.ReadBlock(45000, ref values);
                decimal dAlarmLevel = Convert.ToDecimal((float)values[1]);
                // The same level read from the meter is passed for both threshold arguments.
                objConfig = new clsAlarmConfig(dAlarmLevel, 0, dAlarmLevel, 0);
                // Any nonzero value counts as true, for the enable flag and for the single digital
                // output flag.
                objConfig.Enabled = (ushort)values[0] > 0 ? true : false;
                objConfig.DigitalOutputs = new bool[] { (ushort)values[2] > 0 ? true : false };
            }
            else
                return base.GetAlarmConfiguration(objKey);
            return objConfig;
        }

        public override void SetAlarmConfiguration(clsAlarmKey objKey, clsAlarmConfig objConfig)
        {
            if (objKey.Measurement == Measurement.Instantaneous && objKey.Parameter == PARAMETER.kWh
              && objKey.Trigger == AlarmTrigger.Over && objKey.Phase == PHASE.N)
            {
                // Writes back in the same enable, level, output order as the getter reads. Only
                // the On threshold is stored.
                object[] values = new object[3];
                values[0] = (ushort)(objConfig.Enabled ? 1 : 0);
                values[1] = Convert.ToSingle(objConfig.GetLevelThreshold(AlarmLevel.On));
                // If the config has no output array, or it is empty, the third slot is left null.
                if (objConfig.DigitalOutputs != null && objConfig.DigitalOutputs.Length > 0)
                    values[2] = objConfig.DigitalOutputs[0] ? 1 : 0;
                this.objLink.WriteBlock(45000, values);
            }
            else
                base.SetAlarmConfiguration(objKey, objConfig);
        }
        #endregion
        #region Tariff Settings
        public override clsTariffSchedule GetTariffSchedule(int iRateNumber)
        {
            return base.GetTariffSchedule(iRateNumber);
        }

        public override void SetTariffSchedule(int iRateNumber, clsTariffSchedule objSchedule)
        {
            base.SetTariffSchedule(iRateNumber, objSchedule);
        }

        /// <summary>
        /// The active tariff rate number is kept as an integer in register 4190.
        /// </summary>
        public override int TariffRate
        {
            get
            {
                return this.ReadSettingInt(4190);
            }
            set
            {
                this.WriteSettingInt(4190, value);
                if (base.VerifyCommands && !this.TariffRate.Equals(value))
                    base.ErrorHandler("Tariff Rate Number not set to " + value.ToString());
            }
        }
        #endregion
        #region Active Commands
        /// <summary>
        /// Writing 1 to register 55999 is the meter's energy reset command.
        /// </summary>
        public override void ResetEnergy()
        {
            // Energy Reset command
            this.WriteSettingInt(55999, 1);
        }

        public override void ResetEnergy(PARAMETER eParameter, EnergyType eType)
        {
            // Only a permanent net-energy reset has its own command register, 56000; any other
            // combination goes to the base class.
            if (eParameter == PARAMETER.kWhNet && eType == EnergyType.Permanent)
                // Net Energy Reset command
                this.WriteSettingInt(56000, 1);
            else
                base.ResetEnergy(eParameter, eType);
        }
        #endregion
        #region Alarm Status
        /// <summary>
        /// Replaces objAlarmStatus with a new empty status on every call, so for any key other than
        /// the kWh over-limit alarm on N, or any parameter other than State or NoAck, the caller
        /// sees an empty status.
        /// </summary>
        public override void ReadAlarm(clsAlarmKey objAlarmKey, AlarmParam eAlarmParam)
        {
            this.objAlarmStatus = new clsAlarmStatus();
            // only one alarm is implemented
            int iReg=-1;
            if (objAlarmKey.Measurement == Measurement.Instantaneous && objAlarmKey.Parameter == PARAMETER.kWh
              && objAlarmKey.Trigger == AlarmTrigger.Over && objAlarmKey.Phase == PHASE.N)
            {
                switch (eAlarmParam)
                {
                    case AlarmParam.State:
                        iReg = 45004;
                        break;
                    case AlarmParam.NoAck:
                        iReg = 45005;
                        break;
                }
                // A register is read only when State (45004) or NoAck (45005) was asked for.
                if (iReg >= 0)
                {
                    ushort iByte = this.objLink.ReadValue(iReg);
                    // Only bit 0x100 counts: 0x0101 gives true and 0x0001 gives false.
                    this.objAlarmStatus.SetState(objAlarmKey.Phase, (iByte & 0x100) != 0);
                }
            }
        }
        #endregion
        #region Register Map
        // the map contains the register locations for each data key (e.g. datatype + measurement + direction + tariff)
        protected void InitRegisterMap()
        {
            //------------------------------------------------------------------------------
            // Primary Data Registers

            this.objRegisterMap = new clsRegisterMap(this.objLink.Type, 1);

            // Instantaneous Data Registers
            this.objRegisterMap.SetKey(PARAMETER.VLN);
            // Each SetData fills in the key chosen by the SetKey call just before it, so every
            // SetKey/SetData pair must stay together and in this order.
            objRegisterMap.SetData(3110, -1);

            this.objRegisterMap.SetKey(PARAMETER.A);
            objRegisterMap.SetData(3036, 3028);

            this.objRegisterMap.SetKey(PARAMETER.W);
            objRegisterMap.SetData(3026, 3020);

            this.objRegisterMap.SetKey(PARAMETER.VA);
            objRegisterMap.SetData(3010, 3000);

            this.objRegisterMap.SetKey(PARAMETER.PF);
            objRegisterMap.SetData(3084, -1);

            this.objRegisterMap.SetKey(PARAMETER.Hz, 1);
            // The Hz entry is stored as a long. ScaleConstant is set right after this entry and
            // set back to 0 after the kVAh demand entry.
            objRegisterMap.SetData(typeof(long), 3558, -1, -1);
            objRegisterMap.ScaleConstant = 3;

            // Demand Data Registers
            this.objRegisterMap.SetKey(PARAMETER.kWh, Demand.Present);
            objRegisterMap.SetData(3060, 3054);

            this.objRegisterMap.SetKey(PARAMETER.kVARh, Demand.Present);
            objRegisterMap.SetData(3068, -1);

            this.objRegisterMap.SetKey(PARAMETER.kVAh, Demand.Present);
            objRegisterMap.SetData(3076, -1);
            objRegisterMap.ScaleConstant = 0;

            // Accumulated Energy
            this.objRegisterMap.SetKey(PARAMETER.kWh, EnergyFlow.Import, EnergyType.Permanent);
            // Accumulated energy values are stored as longs. The second argument is -1 for every
            // key except kWh permanent import.
            objRegisterMap.SetData(typeof(long), 3204, 3518);

            this.objRegisterMap.SetKey(PARAMETER.kWh, EnergyFlow.Export, EnergyType.Permanent);
            objRegisterMap.SetData(typeof(long), 3208, -1);

            this.objRegisterMap.SetKey(PARAMETER.kVARh, EnergyFlow.Import, EnergyType.Permanent);
            objRegisterMap.SetData(typeof(long), 3220, -1);

            this.objRegisterMap.SetKey(PARAMETER.kVARh, EnergyFlow.Export, EnergyType.Permanent);
            objRegisterMap.SetData(typeof(long), 3224, -1);

            this.objRegisterMap.SetKey(PARAMETER.kWh, EnergyFlow.Import, EnergyType.Normal);
            objRegisterMap.SetData(typeof(long), 3256, -1);

            this.objRegisterMap.SetKey(PARAMETER.kVARh, EnergyFlow.Import, EnergyType.Normal);
            objRegisterMap.SetData(typeof(long), 3272, -1);

            // Tariff Energy Registers
            for (int iTar = 1; iTar <= 4; iTar++)
            {
                this.objRegisterMap.SetKey(PARAMETER.kWh, EnergyFlow.Import, iTar);
                // Tariffs 1 to 4 map to registers 4196, 4200, 4204 and 4208, four registers apart.
                objRegisterMap.SetData(typeof(long), 4192 + iTar * 4, -1);
            }
        }
        #endregion
        #region Reset Timestamps
        /// <summary>
        /// Chooses the reset-time register from the parameter and energy type: permanent kWh, kVARh
        /// or kVAh use 3251, tariff energy uses 4191, and permanent net kWh uses 3553. Any other
        /// combination leaves iReg at -1 and goes to the base class.
        /// </summary>
        public override DateTime GetResetTimeStamp(PARAMETER eParameter, EnergyType eType)
        {
            int iReg = -1;
            if (eParameter == PARAMETER.kWh || eParameter == PARAMETER.kVARh || eParameter == PARAMETER.kVAh)
            {
                if (eType == EnergyType.Permanent)
                    iReg = 3251;
                else if (eType == EnergyType.Tariff)
                    iReg = 4191;
            }
            else if (eParameter == PARAMETER.kWhNet && eType == EnergyType.Permanent)
                iReg = 3553;
            if (iReg >= 0)
                return this.ReadDateTime(iReg);
            return base.GetResetTimeStamp(eParameter, eType);
        }
        #endregion
        #region Implementation Methods
        /// <summary>
        /// Reads the register as a single-precision float and widens it to decimal; the setter for
        /// the neutral VT primary uses this helper.
        /// </summary>
        protected decimal ReadSettingFloat(int iRegister)
        {
            return Convert.ToDecimal((float)this.objLink.ReadValue(iRegister, typeof(float)));
        }

        /// <summary>
        /// Narrows the decimal to a float before writing, so digits beyond float precision are
        /// lost.
        /// </summary>
        protected void WriteSettingFloat(int iRegister, decimal dValue)
        {
            this.objLink.WriteValue(iRegister, Convert.ToSingle(dValue));
        }
        #endregion
    }
}
