/*
 * Drives one meter model over a link that is either EtherNet/IP (`tcp_eip`) or register based,
 * overriding base-class settings, resets and alarm reads. `Startup` must run first: it reads
 * identity strings, derives `iFeature` (1 to 3) from register 7002, and builds the register map
 * and attributes. Later members test `iFeature` to decide between their own device path and the
 * base implementation. Most setters write and then, when `VerifyCommands` is on, read back through
 * the matching getter and report a mismatch to `ErrorHandler`. Alarm state reads fill the shared
 * `objAlarmStatus`, and Modbus alert bits can be served from a cached snapshot held in
 * `iAlertStatus`.
 */
using System;
using System.Threading;

using Interface;

namespace Instrument
{
    /// <summary>
    /// Abstract, so a concrete subclass supplies whatever `Pelraro_Single` still leaves open; the
    /// overrides here only take over the cases the device handles and pass the rest to the base.
    /// </summary>
    public abstract class PelraroE20 : Pelraro_Single
    {
        /// <summary>
        /// Scale registers. `MaxSystemPower` reads `REG_SCALE_W` as a signed exponent of ten
        /// applied to the range code.
        /// </summary>
        protected const int REG_SCALE_I = 4188;
		protected const int REG_SCALE_V = 4189;
		protected const int REG_SCALE_W = 4190;
		protected const int REG_SCALE_E = 4191;

        /// <summary>
        /// Set once in `Startup` from the value of register 7002: 15032 gives 1, 15033 gives 2,
        /// anything else gives 3. Members need 2 or more for demand, clock and demand reset, and
        /// exactly 3 for breaker size, alarm config and alarm resets.
        /// </summary>
        protected int iFeature;
        /// <summary>
        /// Snapshot of register 4195 taken by `GetAlertState` when `eAlertGrab` is `Armed`, then
        /// reused while it stays `Locked`.
        /// </summary>
        private ushort iAlertStatus;

        /// <summary>
        /// Runs only while `IsInitialized` is false, so a second call does nothing.
        /// `base.Startup()` runs first so `objLink` and the base state exist before any device
        /// read.
        /// </summary>
        public override void Startup()
        {
            if (!IsInitialized)
            {
                base.Startup();

                int iModel = 0;
                ushort iTag = 0;

                try
                {
                    // The EIP path takes identity from device properties and never reads 7002 or
                    // 7001. So `iModel` stays 0 (giving `iFeature` 3) and `iTag` stays 0 (no
                    // `Logging` attribute).
                    if (objLink.Type == INTERFACE.tcp_eip)
                    {
                        // Splits the description on spaces with empty entries dropped. The first
                        // word becomes `Manufacturer`, the second `Model`, and the last
                        // `SerialNumber` only when there are at least three words. For "P Q R S",
                        // `Manufacturer` is P, `Model` is Q and `SerialNumber` is S.
                        string[] strSplit = objLink.ReadProperty(DEVICE_PROPERTY.Description).Split(new char[]{' '}, StringSplitOptions.RemoveEmptyEntries);
                        int iSplits = strSplit.Length;
                        Manufacturer = iSplits > 0 ? strSplit[0] : "";
                        Model = iSplits > 1 ? strSplit[1] : "";
                        SerialNumber = iSplits > 2 ? strSplit[iSplits - 1] : "";
                        FirmwareVersion = objLink.ReadProperty(DEVICE_PROPERTY.FirmVersion).Trim();
                    }
                    else
                    {
                        // Up to 13 attempts (12 down to 0) with no pause between them. Only
                        // `IO_EXC.Offline` errors are retried; any other error, or an `Offline`
                        // error on the last attempt, is rethrown to the outer catch.
                        for (int iAttempt = 12; iAttempt >= 0; iAttempt--)
                        {
                            try
                            {
                                iModel = objLink.ReadValue(7002);
                                break;
                            }
                            catch(InterfaceException objError)
                            {
                                if (iAttempt == 0 || objError.ErrorCode != IO_EXC.Offline)
                                {
                                    throw objError;
                                }
                            }
                        }
                        // Each identity field is a 64-length string read at its own register. The
                        // firmware version joins two such strings with "/".
                        Manufacturer = objLink.ReadString(4999, 64);
                        Model = objLink.ReadString(5031, 64);
                        // An empty model string falls back to "E20".
                        if (Model == "")
                        {
                            Model = "E20";
                        }
                        SerialNumber = objLink.ReadString(5127, 64);
                        FirmwareVersion = objLink.ReadString(5255, 64) + "/" + objLink.ReadString(5287, 64);

                        // A failed read of 7001 is ignored and `iTag` stays 0, which later keeps
                        // the `Logging` attribute off rather than aborting startup.
                        try
                        {
                            iTag = objLink.ReadValue(7001);
                        }
                        catch
                        {
                        }

                        // `objDataLog` is optional; its `Startup` is only called on the non-EIP
                        // path and only when one is attached.
                        if (objDataLog != null)
                        {
                            objDataLog.Startup();
                        }
                    }
                }
                catch (Exception objError)
                {
                    // Any failure above is reported here. If `ErrorHandler` returns, startup goes
                    // on with whatever was read, so `iModel` 0 still maps to `iFeature` 3 and the
                    // meter is still marked initialized.
                    ErrorHandler("Could not be initialized, " + objError.Message);
                }

                // Unknown values, including 0 when the read failed or the link is EIP, fall to the
                // default and get the full feature level 3.
                switch (iModel)
                {
                    case 15032:
                        iFeature = 1;
                        break;
                    case 15033:
                        iFeature = 2;
                        break;
                    case 15034:
                        iFeature = 3;
                        break;
                    default:
                        iFeature = 3;
                        break;
                }

                // Runs after `iFeature` is known, and always, even when the identity reads failed
                // above.
                InitRegisterMap();

				SetAttributes(MeterAttribute.VoltageCT, MeterAttribute.DemandAutoSync, MeterAttribute.NeutralCurrent, MeterAttribute.TieredAlarms, MeterAttribute.RelativeAlarms);
				
				// `Logging` is only advertised when register 7001 read 10113 or more; an unread
				// tag (0) leaves it off.
				if (iTag >= 10113)
				{
					SetAttributes(MeterAttribute.Logging);
				}

                // Set last, after the register map and attributes, so a later `Startup` call skips
                // all of the above.
                IsInitialized = true;
            }
        }

        #region IEnergyMeter Members

        /// <summary>
        /// The getter builds a `WiringConfig` from three settings: the hard word picks the wiring,
        /// the system word holds CT reversal bits, and the phase word holds line associations as
        /// decimal digits. The setter encodes the same three values, so a write can be checked by
        /// reading it back.
        /// </summary>
        public override WiringConfig SystemConfiguration
        {
            get
            {

                int iSystemWord = ReadSetting(4173, 15);
                int iPhaseWord = ReadSetting(4203, 26);
                int iHardWord = ReadSetting(4179, 2);

                WiringConfig objConfig = null;

                // Each case is written as a code minus one, so the stored values are 10, 11, 12,
                // 31 and 40, matching what the setter writes. Any other stored value returns null,
                // with no attributes, reversals or associations.
                switch (iHardWord)
                {
                    case (11 - 1):
                        objConfig = new WiringConfig(WIRING.FourWire, true);
                        break;
                    case (12 - 1):
                        objConfig = new WiringConfig(WIRING.ThreeWire, false);
                        break;
                    case (13 - 1):
                        objConfig = new WiringConfig(WIRING.ThreeWire, true);
                        break;
                    case (32 - 1):
                        objConfig = new WiringConfig(WIRING.SplitPhase, false);
                        break;
                    case (41 - 1):
                        objConfig = new WiringConfig(WIRING.SinglePhase, true);
                        break;
                    default:
                        return objConfig;
                }

                objConfig.SetAttributes(WiringConfig.WiringAttribute.DifferentCTs, WiringConfig.WiringAttribute.DifferentVTs, WiringConfig.WiringAttribute.SetableLineAssociations);

                // Bits 0x2, 0x4 and 0x8 are phases A, B and C, and bit 0x1 is neutral. A system
                // word of 0x5, for example, marks N and B reversed.
                objConfig.SetCTReversal(PHASE.A, (iSystemWord & 0x2) != 0);
                objConfig.SetCTReversal(PHASE.B, (iSystemWord & 0x4) != 0);
                objConfig.SetCTReversal(PHASE.C, (iSystemWord & 0x8) != 0);
                objConfig.SetCTReversal(PHASE.N, (iSystemWord & 0x1) != 0);

                // A phase word of 0 is read as the default 123, so each phase keeps its own line.
                if (iPhaseWord == 0)
                {
                    iPhaseWord = 0x7B; // 123
                }

                // Peels digits from the right, last phase first. With 123, C gets
                // (PHASE)(3-1)=(PHASE)2 and the word becomes 12; B gets (PHASE)1 and it becomes 1;
                // A gets (PHASE)0.
                for (PHASE ePhase = PHASE.C; ePhase >= PHASE.A; ePhase--)
                {
                    objConfig.SetLineAssociation(ePhase, (PHASE)(iPhaseWord % 10 - 1));
                    iPhaseWord /= 10;
                }
                return objConfig;
            }

            set
            {
                WiringConfig objNewConfig = value;

                int iHardWord = 0;

                // Only solid-ground configs in one of five wiring and neutral pairs get a nonzero
                // hard word. Anything else leaves it 0 and is handed to the base setter whole.
                if (objNewConfig.Ground == GROUND.Solid)
                {
                    if (objNewConfig.Wiring == WIRING.FourWire && objNewConfig.Neutral)
                    {
                        iHardWord = 10;
                    }
                    else if (objNewConfig.Wiring == WIRING.ThreeWire && !objNewConfig.Neutral)
                    {
                        iHardWord = 11;
                    }
                    else if (objNewConfig.Wiring == WIRING.ThreeWire && objNewConfig.Neutral)
                    {
                        iHardWord = 12;
                    }
                    else if (objNewConfig.Wiring == WIRING.SplitPhase && !objNewConfig.Neutral)
                    {
                        iHardWord = 31;
                    }
                    else if (objNewConfig.Wiring == WIRING.SinglePhase && objNewConfig.Neutral)
                    {
                        iHardWord = 40;
                    }
                }

                // Starts at 0x2 and shifts once per phase A to C, so only bits 0x2, 0x4 and 0x8
                // change. The neutral bit 0x1 and any other bits keep the values read from the
                // device.
                ushort iSystemBit = 0x2;
                ushort iSystemWord = (ushort)ReadSetting(4173, 15);

                ushort iPhaseWord = 0;

                for (PHASE ePhase = PHASE.A; ePhase <= PHASE.C; ePhase++)
                {
                    if (objNewConfig.GetCTReversal(ePhase))
                    {
                        iSystemWord |= iSystemBit;
                    }
                    else
                    {
                        iSystemWord &= (ushort)~iSystemBit;
                    }
                    iSystemBit <<= 1;
                    // Builds the phase word most significant digit first. Associations (PHASE)0,
                    // (PHASE)1, (PHASE)2 on A, B, C give 1, then 12, then 123, the inverse of the
                    // getter's digit loop.
                    iPhaseWord *= 10;
                    iPhaseWord += (ushort)((int)objNewConfig.GetLineAssociation(ePhase) + 1);
                }

                // All three settings are written only for a recognized hard word, hard word first;
                // the system word was read just above so unrelated bits survive.
                if (iHardWord != 0)
                {
                    WriteSetting(4179, 2, iHardWord);
                    WriteSetting(4173, 15, iSystemWord);
                    WriteSetting(4203, 26, iPhaseWord);

                    // Re-reads through the getter and compares the whole config, so a wrong
                    // reversal bit or association also reports a failure.
                    if (VerifyCommands && !SystemConfiguration.Equals(objNewConfig))
                    {
                        ErrorHandler("System Configuration not set to " + value.ToString());
                    }
                }
                else
                {
                    base.SystemConfiguration = value;
                }
            }
        }

        /// <summary>
        /// Neutral and all-phase primaries have their own settings; single phases use the base
        /// implementation.
        /// </summary>
        public override decimal GetCTPrimary(PHASE ePhase)
        {
            if (ePhase == PHASE.N)
            {
                return ReadSetting(4185, 5, 0);
            }
            else if (ePhase == PHASE.All)
            {
                return ReadSetting(4180, 3, 0);
            }
            else
            {
                return base.GetCTPrimary(ePhase);
            }
        }

        /// <summary>
        /// Only the neutral and all-phase writes are verified here. The per-phase branch returns
        /// right after the base call so the check below is skipped.
        /// </summary>
        public override void SetCTPrimary(PHASE ePhase, decimal dValue)
        {
            if (ePhase == PHASE.N)
            {
                WriteSetting(4185, 5, 0, dValue);
            }
            else if (ePhase == PHASE.All)
            {
                WriteSetting(4180, 3, 0, dValue);
            }
            else
            {
                base.SetCTPrimary(ePhase, dValue);
                return;
            }

            if (VerifyCommands && !GetCTPrimary(ePhase).Equals(dValue))
            {
                ErrorHandler("CT Primary not set to " + dValue.ToString());
            }
        }

        /// <summary>
        /// Type code 3 reads back as 0.333 (a scale of 3 on 333) and code 4 as 0; other codes, and
        /// any phase other than `All`, use the base value.
        /// </summary>
        public override decimal GetCTSecondary(PHASE ePhase)
        {
            if (ePhase == PHASE.All)
            {
                switch (ReadSetting(4181, 4))
                {
                        case 3:
                            return new decimal(333, 0, 0, false, 3);
                        
                        case 4:
                            return new decimal(0);

                        default:
                            return base.GetCTSecondary(ePhase);
                }
            }
            else
            {
                return base.GetCTSecondary(ePhase);
            }
        }

        public override void SetCTSecondary(PHASE ePhase, decimal dValue)
        {
            if (ePhase == PHASE.All)
            {
                int iTypeCode = 0;

                // A value of exactly 0 picks code 4, and a value from 0.33 up to but not including
                // 0.34 picks code 3. Anything else is handed to the base setter.
                if (dValue == 0m)
                {
                    iTypeCode = 4;
                }
                else if ((dValue >= 0.33m && dValue < 0.34m))
                {
                    iTypeCode = 3;
                }

                if (iTypeCode > 0)
                {
                    WriteSetting(4181, 4, iTypeCode);

                    // Uses a tolerance of 0.01 because code 3 reads back as 0.333. Writing 0.33
                    // gives a difference of 0.003, which passes.
                    if (VerifyCommands && Math.Abs(GetCTSecondary(ePhase) - dValue) > 0.01m)
                    {
                        ErrorHandler("CT Secondary not set to " + dValue.ToString());
                    }
                }
                else
                {
                    base.SetCTSecondary(ePhase, dValue);
                }
            }
            else
            {
                base.SetCTSecondary(ePhase, dValue);
            }
        }

        /// <summary>
        /// Breaker size is handled here only at feature level 3 and only for all phases; every
        /// other case goes to the base.
        /// </summary>
        public override decimal GetBreakerSize(PHASE ePhase)
        {
            if (iFeature == 3 && ePhase == PHASE.All)
            {
                return ReadSetting(4096, 26, 0);
            }
            else
            {
                return base.GetBreakerSize(ePhase);
            }
        }

        public override void SetBreakerSize(PHASE ePhase, decimal dValue)
        {
            if (iFeature == 3 && ePhase == PHASE.All)
            {
                WriteSetting(4096, 26, 0, dValue);

                if (VerifyCommands && !GetBreakerSize(ePhase).Equals(dValue))
                {
                    ErrorHandler("Breaker Size not set to " + dValue.ToString());
                }
            }
            else
            {
                base.SetBreakerSize(ePhase, dValue);
            }
        }

        /// <summary>
        /// Only the all-phase value is handled here. Its error text calls it the PT ratio.
        /// </summary>
        public override decimal GetVTPrimary(PHASE ePhase)
        {
            if (ePhase == PHASE.All)
            {
                return ReadSetting(4182, 6, 2);
            }
            else
            {
                return base.GetVTPrimary(ePhase);
            }
        }

        public override void SetVTPrimary(PHASE ePhase, decimal dValue)
        {
            if (ePhase == PHASE.All)
            {
                WriteSetting(4182, 6, 2, dValue);

                if (VerifyCommands && !GetVTPrimary(ePhase).Equals(dValue))
                {
                    ErrorHandler("PT Ratio not set to " + dValue.ToString());
                }
            }
            else
            {
                base.SetVTPrimary(ePhase, dValue);
            }
        }

        /// <summary>
        /// Returned as a negative number scaled by 1000. On EIP it comes from one setting;
        /// otherwise from a range code times ten to a signed scale exponent.
        /// </summary>
        public override decimal MaxSystemPower
        {
            get
            {
                if (objLink.Type == INTERFACE.tcp_eip)
                {
                    return -ReadSetting(REG_NONE, 8, 3) * 1000;
                }

                // The scale register is read as a signed short so negative exponents work. Range
                // 50 with scale -1 gives 50 × 0.1 = 5, so -5000 is returned; with scale 1 it is
                // -500000.
                ushort iRangeCode = objLink.ReadValue(4184);
                short iScaleCode = (short)objLink.ReadValue(REG_SCALE_W, typeof(short));

                return -Convert.ToDecimal(iRangeCode * Math.Pow(10, iScaleCode)) * 1000;
            }
        }

        /// <summary>
        /// Only the voltage nominal level is stored here; other parameters go to the base, which
        /// returns before the local verify.
        /// </summary>
        public override decimal GetNominalLevel(PARAMETER eParameter)
        {
            if (eParameter == PARAMETER.Voltage)
            {
                return ReadSetting(4183, 7, 0);
            }
            else
            {
                return base.GetNominalLevel(eParameter);
            }
        }

        public override void SetNominalLevel(PARAMETER eParameter, decimal dValue)
        {
            if (eParameter == PARAMETER.Voltage)
            {
                WriteSetting(4183, 7, 0, dValue);
            }
            else
            {
                base.SetNominalLevel(eParameter, dValue);
                return;
            }

            if (VerifyCommands && !GetNominalLevel(eParameter).Equals(dValue))
            {
                ErrorHandler("Nominal Level not set to " + dValue.ToString());
            }

        }

        /// <summary>
        /// Read and write the same setting; with `VerifyCommands` on, the setter reads it back and
        /// reports any difference.
        /// </summary>
        public override decimal PhaseLossVoltageThreshold
        {
            get
            {
                return ReadSetting(4191, 9, 0);
            }
            set
            {

                WriteSetting(4191, 9, 0, value);

                if (VerifyCommands && !PhaseLossVoltageThreshold.Equals(value))
                {
                    ErrorHandler("PHASE Loss Voltage Threshold not set to " + value.ToString());
                }
            }
        }

        public override decimal PhaseLossImbalanceThreshold
        {
            get
            {
                return ReadSetting(4192, 10, 0);
            }
            set
            {
                WriteSetting(4192, 10, 0, value);

                if (VerifyCommands && !PhaseLossImbalanceThreshold.Equals(value))
                {
                    ErrorHandler("PHASE Loss Imbalance Threshold not set to " + value.ToString());
                }
            }
        }

		/// <summary>
		/// Needs feature level 2 or more and the `Power` parameter. The block is always `Rolling`,
		/// and the control mode comes from the interval and the clock-sync bit.
		/// </summary>
		public override clsDemandConfig GetDemandConfiguration(PARAMETER eParameter)
		{
            if (iFeature >= 2 && eParameter == PARAMETER.Power)
            {
                decimal dInterval;
                int iRollingBlock;
                bool bClockSync = false;

                if (objLink.Type == INTERFACE.tcp_eip)
                {
                    // On EIP the clock-sync flag is not read, so it stays false and the result is
                    // only `Command` or `Timed`.
                    dInterval = ReadSetting(REG_NONE, 14, 0) / 60;
                    iRollingBlock = ReadSetting(REG_NONE, 13);
                }
                else
                {
                    // Word 0 is the sub-interval count and word 1 the interval, stored as 60 times
                    // `SubIntervalDuration`; 900 becomes 15.
                    ushort[] iParam = objLink.ReadBlock(4198, 2);

                    dInterval = (Convert.ToDecimal(iParam[1]) / 60);
                    iRollingBlock = Convert.ToInt32(iParam[0]);

                    ushort iModeWord = (objLink.ReadValue(4200));
                    bClockSync = ((iModeWord & 0x0001) != 0);
                }

                // A zero interval means `Command` whatever the sync bit says. Otherwise the sync
                // bit chooses between `Clock` and `Timed`.
                DemandControl eControlMode;

                if (dInterval == 0)
                {
                    eControlMode = DemandControl.Command;
                }
                else if (bClockSync)
                {
                    eControlMode = DemandControl.Clock;
                }
                else
                {
                    eControlMode = DemandControl.Timed;
                }

                clsDemandConfig objConfig = new clsDemandConfig(eControlMode, DemandBlock.Rolling);
                objConfig.SetInterval(iRollingBlock, dInterval);
                return objConfig;
            }
            else
            {
                return base.GetDemandConfiguration(eParameter);
            }
		}

        /// <summary>
        /// Handles `Command`, `Timed` and `Clock` control with any block except `Sliding`, and only
        /// at feature level 2 or more for `Power`. Everything else goes to the base setter.
        /// </summary>
        public override void SetDemandConfiguration(PARAMETER eParameter, clsDemandConfig objConfig)
        {

            // The block type itself is not written; the getter always reports `Rolling`, so a
            // config with another accepted block type fails the verify below.
            if (iFeature >= 2 && eParameter == PARAMETER.Power && (objConfig.Control == DemandControl.Command || objConfig.Control == DemandControl.Timed || objConfig.Control == DemandControl.Clock) && objConfig.Block != DemandBlock.Sliding)
            {
                if (objLink.Type == INTERFACE.tcp_eip)
                {
                    WriteSetting(REG_NONE, 14, 0, (objConfig.Control == DemandControl.Command ? 0 : objConfig.SubIntervalDuration * 60));
                    WriteSetting(REG_NONE, 13, objConfig.SubIntervalCount);
                }
                else
                {
                    // `Command` is stored as interval 0, the value the getter maps back to
                    // `Command`. Otherwise the duration is multiplied by 60, and
                    // `Convert.ToUInt16` throws `OverflowException` if the result is outside 0 to
                    // 65535.
                    ushort iInterval = Convert.ToUInt16(objConfig.Control == DemandControl.Command ? 0 : (objConfig.SubIntervalDuration * 60));
                    ushort iCount = Convert.ToUInt16(objConfig.SubIntervalCount);
                    objLink.WriteBlock(4198, new object[] { iCount, iInterval });

                    // Bit 0 of the mode word is the clock sync that the getter reads back as Clock.
                    ushort iModeWord = objLink.ReadValue(4200);
                    objLink.WriteValue(4200, (ushort)(objConfig.Control == DemandControl.Clock ? iModeWord | 0x0001 : iModeWord & ~0x0001));
                }

                if (VerifyCommands && !GetDemandConfiguration(eParameter).Equals(objConfig))
                {
                    ErrorHandler("Demand Configuration not set to " + objConfig.ToString());
                }
            }
            else
            {
                base.SetDemandConfiguration(eParameter, objConfig);
            }
        }

        #endregion

        #region IEnergyMeter Members
        
        /// <summary>
        /// On EIP the location is the device's `Other` property; otherwise it is a 64-length string
        /// at register 5159. The setter verifies by exact string equality.
        /// </summary>
        public override string Location
        {
            get {
                if (objLink.Type == INTERFACE.tcp_eip)
                {
                    return objLink.ReadProperty(DEVICE_PROPERTY.Other);
                }
                else
                {
                    return objLink.ReadString(5159, 64);
                }
            }

            set
            {
                if (objLink.Type == INTERFACE.tcp_eip)
                {
                    objLink.WriteProperty(DEVICE_PROPERTY.Other, value);
                }
                else
                {
                    objLink.WriteString(5159, value, 64);
                }

                if (VerifyCommands && !Location.Equals(value))
                {
                    ErrorHandler("Location not set to " + value);
                }
            }
        }
        
		/// <summary>
		/// Below feature level 2 the base clock is used. On EIP the link reads and sets the time
		/// itself; otherwise three words at 4204 hold the packed date and time.
		/// </summary>
		public override DateTime Clock
		{
			get
			{
                if (iFeature < 2)
                {
                    return base.Clock;
                }

                if (objLink.Type == INTERFACE.tcp_eip)
                {
                    return objLink.ReadDateTime();
                }
                else
                {
                    // `ConvertToDateTime` decodes the three words starting at index 0; the setter
                    // below writes them in the same layout.
                    ushort[] iTime = objLink.ReadBlock(4204, 3);
                    return ConvertToDateTime(iTime, 0);
                }
            }

            set
            {
                if (iFeature < 2)
                {
                    base.Clock = value;
                    return;
                }

                // On EIP, `SetDateTime` is called with no argument, so `value` only takes part in
                // the later verify.
                if (objLink.Type == INTERFACE.tcp_eip)
                {
                    objLink.SetDateTime();
                }
                else
                {
                    DateTime dtSeconds = value;

                    ushort[] iTime = new ushort[3];
                    // Each word packs two fields as high byte × 256 + low byte. For example
                    // seconds 30 and minutes 15 give 30*256+15=7695. The year is stored as an
                    // offset from 2000, and a negative result makes `Convert.ToUInt16` throw
                    // `OverflowException`.
                    iTime[0] = Convert.ToUInt16(dtSeconds.Day * 256 + dtSeconds.Month);
                    iTime[1] = Convert.ToUInt16(dtSeconds.Hour * 256 + dtSeconds.Year - 2000);
                    iTime[2] = Convert.ToUInt16(dtSeconds.Second * 256 + dtSeconds.Minute);

                    objLink.WriteBlock(4204, iTime);
                }

                // On EIP it waits one second before reading back. The check only fails when the
                // device clock is more than 5 seconds ahead of `value`.
                if (VerifyCommands)
                {
                    if (objLink.Type == INTERFACE.tcp_eip)
                    {
                        Thread.Sleep(1000);
                    }

                    if ((Clock - value).TotalSeconds > 5)
                    {
                        ErrorHandler("Clock not set to " + value.ToString());
                    }
                }
            }
		}

        /// <summary>
        /// Only output 1 is handled here, always as imported power. The first stored value is the
        /// pulse value and the second is a power-of-ten exponent, negated; for example 2 and 3 give
        /// `SetPulse(2, false, -3)`.
        /// </summary>
        public override clsPulseConfig GetPulseConfiguration(int iDigitalOutput)
        {
            if (iDigitalOutput == 1)
            {
                clsPulseConfig objConfig = new clsPulseConfig(PARAMETER.Power, EnergyFlow.Import);

                if (objLink.Type == INTERFACE.tcp_eip)
                {
                    objConfig.SetPulse(ReadSetting(REG_NONE, 11, 0), false, -ReadSetting(REG_NONE, 12));
                }
                else
                {
                    // Register-based read: word 0 of the block at 4193 is the pulse value and word
                    // 1 the exponent.
                    ushort[] iParam = objLink.ReadBlock(4193, 2);
                    objConfig.SetPulse(Convert.ToDecimal(iParam[0]), false, -Convert.ToInt32(iParam[1]));
                }

                return objConfig;
            }
            else
            {
                return base.GetPulseConfiguration(iDigitalOutput);
            }
        }

        /// <summary>
        /// Accepted only for output 1 with `Power` and `Import`. Only `WhPerPulse` is written, and
        /// the verify compares the `Weight` read back.
        /// </summary>
        public override void SetPulseConfiguration(int iDigitalOutput, clsPulseConfig objConfig)
        {
            if (iDigitalOutput == 1 && objConfig.Parameter == PARAMETER.Power && objConfig.Direction == EnergyFlow.Import)
            {
                WriteSetting(4193, 11, 0, objConfig.WhPerPulse);

                if (VerifyCommands && GetPulseConfiguration(iDigitalOutput).Weight != objConfig.Weight)
                {
                    ErrorHandler("Pulse Configuration not set to " + objConfig.ToString());
                }
            }
            else
            {
                base.SetPulseConfiguration(iDigitalOutput, objConfig);
            }

        }

        /// <summary>
        /// Alarm levels in the order their thresholds are stored: four levels for multi-level, and
        /// six entries for multi-latch, whose last two have no threshold.
        /// </summary>
        private static AlarmLevel[] eMultiLevels = new AlarmLevel[] { AlarmLevel.HHigh, AlarmLevel.High, AlarmLevel.Low, AlarmLevel.LLow };
        private static AlarmLevel[] eMultiLatches = new AlarmLevel[] { AlarmLevel.HHigh, AlarmLevel.High, AlarmLevel.Low, AlarmLevel.LLow, AlarmLevel.On, AlarmLevel.NormalOpen };

        /// <summary>
        /// At feature level 3 only current alarms with `MultiLevel` or `MultiLatch` triggers are
        /// read; every other key at that level returns null instead of going to the base.
        /// </summary>
        public override clsAlarmConfig GetAlarmConfiguration(clsAlarmKey objKey)
        {
            if (iFeature == 3)
            {
                clsAlarmConfig objConfig = null;
                ushort[] iParam = null;
                switch (objKey.Parameter)
                {
                    case PARAMETER.Current:
                        switch (objKey.Trigger)
                        {
                            case AlarmTrigger.MultiLevel:
                                {
                                    objConfig = new clsAlarmConfig(true);

                                    if (objLink.Type == INTERFACE.tcp_eip)
                                    {
                                        int iBase = 34;
                                        foreach (AlarmLevel eLevel in eMultiLevels)
                                        {
                                            objConfig.SetLevel(eLevel, ReadSetting(REG_NONE, iBase++, 1));
                                        }
                                        objConfig.Hysteresis = ReadSetting(REG_NONE, iBase++, 1);
                                    }
                                    else
                                    {
                                        // Five words: four thresholds in `eMultiLevels` order,
                                        // then hysteresis, each stored in tenths, so 125 reads as
                                        // 12.5.
                                        iParam = objLink.ReadBlock(4119, 5);
                                        int iListIndex = 0;
                                        foreach (AlarmLevel eLevel in eMultiLevels)
                                        {
                                            objConfig.SetLevel(eLevel, Convert.ToDecimal(iParam[iListIndex++]) / 10);
                                        }
                                        objConfig.Hysteresis = Convert.ToDecimal(iParam[iListIndex++]) / 10;
                                    }
                                }
                                break;
                            case AlarmTrigger.MultiLatch:
                                {
                                    objConfig = new clsAlarmConfig(true);

                                    if (objLink.Type == INTERFACE.tcp_eip)
                                    {
                                        int iBase = 24;
                                        foreach (AlarmLevel eLevel in eMultiLatches)
                                        {
                                            if (eLevel == AlarmLevel.On || eLevel == AlarmLevel.NormalOpen)
                                            {
                                                objConfig.SetLevel(eLevel, ReadSetting(REG_NONE, iBase, 0));
                                            }
                                            else
                                            {
                                                objConfig.SetLevel(eLevel, ReadSetting(REG_NONE, iBase + 6, 1), ReadSetting(REG_NONE, iBase, 0));
                                            }
                                            iBase++;
                                        }
                                    }
                                    else
                                    {
                                        // Ten words: the six `eMultiLatches` entries hold delays
                                        // in words 0 to 5, and the four level thresholds in tenths
                                        // sit in words 6 to 9.
                                        iParam = objLink.ReadBlock(4097, 10);
                                        int iListIndex = 0;
                                        foreach (AlarmLevel eLevel in eMultiLatches)
                                        {
                                            if (eLevel == AlarmLevel.On || eLevel == AlarmLevel.NormalOpen)
                                            {
                                                objConfig.SetLevel(eLevel, Convert.ToDecimal(iParam[iListIndex]));
                                            }
                                            else
                                            {
                                                // Entry i takes its threshold from word i+6 and its
                                                // delay from word i. So HHigh (i=0) uses words 6 and
                                                // 0; `On` and `NormalOpen` (i=4, 5) only get word i.
                                                objConfig.SetLevel(eLevel, Convert.ToDecimal(iParam[iListIndex + 6]) / 10, Convert.ToDecimal(iParam[iListIndex]));
                                            }

                                            iListIndex++;
                                        }
                                    }
                                }
                                break;
                        }
                        break;
                }
                return objConfig;
            }
            else
            {
                return base.GetAlarmConfiguration(objKey);
            }
        }

        /// <summary>
        /// Writes the same layouts the getter reads. At feature level 3 every key is verified by
        /// re-reading, even keys this method does not write.
        /// </summary>
        public override void SetAlarmConfiguration(clsAlarmKey objKey, clsAlarmConfig objConfig)
        {
            if (iFeature == 3)
            {
                switch (objKey.Parameter)
                {
                    case PARAMETER.Current:
                        switch (objKey.Trigger)
                        {
                            case AlarmTrigger.MultiLevel:
                                {
                                    if (objLink.Type == INTERFACE.tcp_eip)
                                    {
                                        int iBase = 34;
                                        foreach (AlarmLevel eLevel in eMultiLevels)
                                        {
                                            WriteSetting(REG_NONE, iBase++, 1, objConfig.GetLevelThreshold(eLevel));
                                        }
                                        WriteSetting(REG_NONE, iBase++, 1, objConfig.Hysteresis);
                                    }
                                    else
                                    {
                                        // Thresholds and hysteresis are multiplied by 10 to store
                                        // tenths. `Convert.ToUInt16` rounds to a whole number and
                                        // throws `OverflowException` for a negative or too large
                                        // result.
                                        object[] iParam = new object[5];
                                        int iListIndex = 0;
                                        foreach (AlarmLevel eLevel in eMultiLevels)
                                        {
                                            iParam[iListIndex++] = Convert.ToUInt16(objConfig.GetLevelThreshold(eLevel) * 10);
                                        }
                                        iParam[iListIndex++] = Convert.ToUInt16(objConfig.Hysteresis * 10);
                                        objLink.WriteBlock(4119, iParam);
                                    }
                                }
                                break;
                            case AlarmTrigger.MultiLatch:
                                { 
                                    if (objLink.Type == INTERFACE.tcp_eip)
                                    {
                                        int iBase = 24;
                                        foreach (AlarmLevel eLevel in eMultiLatches)
                                        {
                                            WriteSetting(REG_NONE, iBase++, 0, objConfig.GetLevelDelay(eLevel));
                                        }
                                        foreach (AlarmLevel eLevel in eMultiLevels)
                                        {
                                            WriteSetting(REG_NONE, iBase++, 1, objConfig.GetLevelThreshold(eLevel));
                                        }
                                    }
                                    else
                                    {
                                        // Six delays come first in `eMultiLatches` order, then
                                        // four thresholds in tenths, matching words 0 to 5 and 6
                                        // to 9 of the getter.
                                        object[] iParam = new object[10];
                                        int iListIndex = 0;
                                        foreach (AlarmLevel eLevel in eMultiLatches)
                                        {
                                            iParam[iListIndex++] = Convert.ToUInt16(objConfig.GetLevelDelay(eLevel));
                                        }
                                        foreach (AlarmLevel eLevel in eMultiLevels)
                                        {
                                            iParam[iListIndex++] = Convert.ToUInt16(objConfig.GetLevelThreshold(eLevel) * 10);
                                        }
                                        objLink.WriteBlock(4097, iParam);
                                    }
                                }
                                break;
                        }
                        break;
                }
                // Keys other than multi-level or multi-latch current write nothing. Their verify
                // then finds the getter's null unequal to the config and reports it.
                if (VerifyCommands && !objConfig.Equals(GetAlarmConfiguration(objKey)))
                {
                    ErrorHandler("Alarm Configuration not set to " + objConfig.ToString());
                }
            }
            else
            {
                base.SetAlarmConfiguration(objKey, objConfig);
            }
        }

		/// <summary>
		/// The energy-reset and startup counts are read from device settings; every other counter
		/// comes from the base.
		/// </summary>
		public override int Count(MeterCounter eCounter)
		{
            switch (eCounter)
            {
                case MeterCounter.EnergyReset:
                    return ReadSetting(4196, 21);

                case MeterCounter.Startup:
                    return ReadSetting(4201, 22);

                default:
                    return base.Count(eCounter);
            }
		}

        #endregion

        #region IResettableMeter Members

        /// <summary>
        /// The min/max reset is a command code written to setting 4178, only at feature level 3.
        /// </summary>
        public override void ResetMinMax()
        {
            if (iFeature == 3)
            {
                WriteSetting(4178, 1, 12345);
            }
            else
            {
                base.ResetMinMax();
            }
        }

        /// <summary>
        /// Written at every feature level; the `Power`, `ApparentEnergy` and `HarmonicEnergy` cases
        /// of the overload below also end up here.
        /// </summary>
        public override void ResetEnergy()
        {
            WriteSetting(4178, 1, 30078);
        }

        /// <summary>
        /// Only primary energy is reset here. `ReactiveEnergy` has its own command code, while the
        /// three cases that call `ResetEnergy()` all send the same shared command.
        /// </summary>
        public override void ResetEnergy(PARAMETER eParameter, EnergyType eType)
        {
            if (eType != EnergyType.Primary)
            {
                base.ResetEnergy(eParameter, eType);
                return;
            }

            switch (eParameter)
            {
                case PARAMETER.ReactiveEnergy:
                    WriteSetting(4178, 1, 16498);
                    break;

                case PARAMETER.Power:
                case PARAMETER.ApparentEnergy:
                case PARAMETER.HarmonicEnergy:
                    ResetEnergy();
                    break;

                default:
                    base.ResetEnergy(eParameter, eType);
                    break;
            }
        }

        /// <summary>
        /// Below feature level 2 everything goes to the base. Peak in and peak out share one
        /// command code, and interval and subinterval share another.
        /// </summary>
        public override void ResetDemand(Demand eDemand)
        {
            if (iFeature < 2)
            {
                base.ResetDemand(eDemand);
                return;
            }

            switch (eDemand)
            {
                case Demand.PeakIn:
                case Demand.PeakOut:
                    WriteSetting(4178, 1, 21212);
                    break;

                case Demand.Interval:
                case Demand.Subinterval:
                    WriteSetting(4178, 1, 21211);
                    break;

                default:
                    base.ResetDemand(eDemand);
                    break;
            }
        }

        /// <summary>
        /// At feature level 3, writing 0 to register 4124 clears the whole latch word that
        /// `ResetAlarm` clears bit by bit.
        /// </summary>
        public override void ResetAlarms()
        {
            if (iFeature == 3)
            {
                objLink.WriteValue(4124, (ushort)0, false);
            }
            else
            {
                base.ResetAlarms();
            }
        }

        /// <summary>
        /// Only alarm state at feature level 3 is handled here. Voltage `High` and `Low` map to
        /// bits 5 and 6; current `HHigh`, `High`, `Low`, `LLow` and `Off` map to bits 0 to 4. Other
        /// combinations write nothing and do not fall back to the base.
        /// </summary>
        public override void ResetAlarm(PARAMETER eParameter, AlarmLevel eLevel, AlarmParam eAlarmParam)
        {
            int iBitIndex = -1;

            if (iFeature < 3 || eAlarmParam != AlarmParam.State)
            {
                base.ResetAlarm(eParameter, eLevel, eAlarmParam);
                return;
            }

            switch(eParameter)
            {
                case PARAMETER.Voltage:
                    switch(eLevel)
                    {
                        case AlarmLevel.High:
                            iBitIndex = 5;
                            break;

                        case AlarmLevel.Low:
                            iBitIndex = 6;
                            break;
                    }
                    break;

                case PARAMETER.Current:
                    switch(eLevel)
                    {
                        case AlarmLevel.HHigh:
                            iBitIndex = 0;
                            break;

                        case AlarmLevel.High:
                            iBitIndex = 1;
                            break;

                        case AlarmLevel.Low:
                            iBitIndex = 2;
                            break;

                        case AlarmLevel.LLow:
                            iBitIndex = 3;
                            break;

                        case AlarmLevel.Off:
                            iBitIndex = 4;
                            break;
                    }
                    break;
            }

            if (iBitIndex >= 0)
            {
                // Writes a mask with only the chosen bit cleared. Current `Low` (bit 2) gives
                // ~(1<<2) = 0xFFFB, so the other latches stay set.
                ushort iMask = (ushort)~(1 << iBitIndex);
                objLink.WriteValue(4124, iMask, false);
            }
        }

        /// <summary>
        /// Every call replaces `objAlarmStatus` with a new instance, so it holds only what this
        /// call reads. Multi-level and multi-latch triggers go to `ReadAlarmMultiLevel`; all other
        /// triggers go to `ReadAlert`.
        /// </summary>
        public override void ReadAlarm(clsAlarmKey objAlarmKey, AlarmParam eAlarmParam)
        {
            this.objAlarmStatus = new clsAlarmStatus();

            if (objAlarmKey.Trigger == AlarmTrigger.MultiLevel || objAlarmKey.Trigger == AlarmTrigger.MultiLatch)
            {
                ReadAlarmMultiLevel(objAlarmKey, eAlarmParam);
                return;
            }
            ReadAlert(objAlarmKey, eAlarmParam);
        }

        /// <summary>
        /// Only state is read; other alarm params leave the new status empty. EIP reads one binary
        /// input per phase, while the register path tests bits of register 4195 through
        /// `GetAlertState`.
        /// </summary>
        private void ReadAlert(clsAlarmKey objAlarmKey, AlarmParam eAlarmParam)
        {
            if (eAlarmParam != AlarmParam.State)
            {
                return;
            }
            int iParameter;
            int iIOPoint;
            int iGroupIndex;
            if (objLink.Type == INTERFACE.tcp_eip)
            {
                if (objAlarmKey.Parameter == PARAMETER.Outputs && objAlarmKey.Trigger == AlarmTrigger.Alarm)
                {
                    objAlarmStatus.SetState(PHASE.All, objLink.ReadBinaryInput(8));
                    return;
                }
                // The input number is the phase index plus an offset: voltage +1, current +4, line
                // voltage +9, power factor +12. So current on index 1 reads input 5. Triggers that
                // do not match leave `iIOPoint` at -1 and nothing is set for that phase.
                for (iParameter = 0; iParameter < lstStandardPhases.Length; iParameter++)
                {
                    iIOPoint = -1;
                    switch (objAlarmKey.Parameter)
                    {
                        case PARAMETER.Voltage:
                            if (objAlarmKey.Trigger == AlarmTrigger.Over || objAlarmKey.Trigger == AlarmTrigger.Alarm)
                            {
                                iIOPoint = iParameter + 1;
                            }
                            break;
                        case PARAMETER.Current:
                            if (objAlarmKey.Trigger == AlarmTrigger.Over || objAlarmKey.Trigger == AlarmTrigger.Alarm)
                            {
                                iIOPoint = iParameter + 4;
                            }
                            break;
                        case PARAMETER.LineVoltage:
                            if (objAlarmKey.Trigger == AlarmTrigger.Under || objAlarmKey.Trigger == AlarmTrigger.Alarm || objAlarmKey.Trigger == AlarmTrigger.Imbalance)
                            {
                                iIOPoint = iParameter + 9;
                            }
                            break;
                        case PARAMETER.PowerFactor:
                            if (objAlarmKey.Trigger == AlarmTrigger.Alarm)
                            {
                                iIOPoint = iParameter + 12;
                            }
                            break;
                    }
                    if (iIOPoint != -1)
                    {
                        objAlarmStatus.SetState(lstStandardPhases[iParameter], objLink.ReadBinaryInput((uint)iIOPoint));
                    }
                }

                // The neutral current state is a separate input, 7, outside the per-phase loop.
                if (objAlarmKey.Parameter == PARAMETER.Current)
                {
                    objAlarmStatus.SetState(PHASE.N, objLink.ReadBinaryInput(7));
                }
            }
            else
            {
                if (objAlarmKey.Parameter == PARAMETER.Outputs && objAlarmKey.Trigger == AlarmTrigger.Alarm)
                {
                    objAlarmStatus.SetState(PHASE.All, GetAlertState(11));
                    return;
                }
                // Walks four indexes of `lstExtendedPhases`. Voltage, line voltage and power
                // factor use only the first three (bits 0-2, 8-10 and 12-14), while current uses
                // all four (bits 4-7). The outputs alert is bit 11.
                for (iParameter = 0; iParameter < 4; iParameter++)
                {
                    iGroupIndex = -1;
                    switch (objAlarmKey.Parameter)
                    {
                        case PARAMETER.Voltage:
                            if (iParameter < 3)
                            {
                                if (objAlarmKey.Trigger == AlarmTrigger.Over || objAlarmKey.Trigger == AlarmTrigger.Alarm)
                                {
                                    iGroupIndex = iParameter;
                                }
                            }
                            break;
                        case PARAMETER.Current:
                            if (objAlarmKey.Trigger == AlarmTrigger.Over || objAlarmKey.Trigger == AlarmTrigger.Alarm)
                            {
                                iGroupIndex = iParameter + 4;
                            }
                            break;
                        case PARAMETER.LineVoltage:
                            if (iParameter < 3)
                            {
                                if (objAlarmKey.Trigger == AlarmTrigger.Under || objAlarmKey.Trigger == AlarmTrigger.Alarm || objAlarmKey.Trigger == AlarmTrigger.Imbalance)
                                {
                                    iGroupIndex = iParameter + 8;
                                }
                            }
                            break;
                        case PARAMETER.PowerFactor:
                            if (iParameter < 3 && objAlarmKey.Trigger == AlarmTrigger.Alarm)
                            {
                                iGroupIndex = iParameter + 12;
                            }
                            break;
                    }
                    if (iGroupIndex >= 0)
                    {
                        objAlarmStatus.SetState(lstExtendedPhases[iParameter], GetAlertState(iGroupIndex));
                    }
                }
            }
        }

        /// <summary>
        /// When `eAlertGrab` is `Locked`, the cached word is used with no bus read. When it is
        /// `Armed`, the fresh read is cached and the state moves to `Locked`, so later calls test
        /// bits of that one snapshot. In any other state each call reads register 4195 again.
        /// </summary>
        private bool GetAlertState(int iBit)
        {
            ushort iMask = 0;

            if (eAlertGrab == AlertGrab.Locked)
            {
                iMask = this.iAlertStatus;
            }
            else
            {
                iMask = objLink.ReadValue(4195);

                if (eAlertGrab == AlertGrab.Armed)
                {
                    iAlertStatus = iMask;
                    eAlertGrab = AlertGrab.Locked;
                }
            }

            // Tests one bit of the 16-bit word; for example bit 11 is set when the word is 0x0800.
            return ((iMask & (1 << iBit)) != 0);
        }

        /// <summary>
        /// Only feature level 3 reads anything; below it the new status from `ReadAlarm` stays
        /// empty. State reads bits of register 4124 on Modbus, while count and reset values come
        /// from register blocks or EIP analog inputs.
        /// </summary>
        private void ReadAlarmMultiLevel(clsAlarmKey objAlarmKey, AlarmParam eAlarmParam)
        {
            // `lstLevels` gives the state and EIP count order, with `NormalOpen` as the fifth
            // entry. `lstLatches` gives the register count order, where `LLow` comes before `Low`.
            AlarmLevel[] lstLevels = new AlarmLevel[] { AlarmLevel.HHigh, AlarmLevel.High, AlarmLevel.Low, AlarmLevel.LLow, AlarmLevel.NormalOpen };
            AlarmLevel[] lstLatches = new AlarmLevel[] { AlarmLevel.HHigh, AlarmLevel.High, AlarmLevel.LLow, AlarmLevel.Low };

            if (iFeature < 3)
            {
                return;
            }
            switch (eAlarmParam)
            {
                case AlarmParam.State:
                    ushort iMask = 0;
                    // The Modbus link reads the latch register up front; the EIP link reads each
                    // state as a binary value instead.
                    if (objLink.Type == INTERFACE.tcp_modbus)
                    {
                        iMask = objLink.ReadValue(4124);
                    }

                    // Voltage latch states use bits 5 and 6, the same bits `ResetAlarm` clears for
                    // voltage `High` and `Low`; voltage multi-level states use bits 12 and 13.
                    switch (objAlarmKey.Parameter)
                    {
                        case PARAMETER.Voltage:
                            switch (objAlarmKey.Trigger)
                            {
                                case AlarmTrigger.MultiLatch:
                                    if (objLink.Type == INTERFACE.tcp_eip)
                                    {
                                        objAlarmStatus.SetState(PHASE.All, AlarmLevel.High, objLink.ReadBinaryValue(6));
                                        objAlarmStatus.SetState(PHASE.All, AlarmLevel.Low, objLink.ReadBinaryValue(7));
                                    }
                                    else
                                    {
                                        objAlarmStatus.SetState(PHASE.All, AlarmLevel.High, GetBitState(iMask, 5));
                                        objAlarmStatus.SetState(PHASE.All, AlarmLevel.Low, GetBitState(iMask, 6));

                                    }
                                    break;

                                case AlarmTrigger.MultiLevel:
                                    if (objLink.Type == INTERFACE.tcp_eip)
                                    {
                                        objAlarmStatus.SetState(PHASE.All, AlarmLevel.High, objLink.ReadBinaryValue(12));
                                        objAlarmStatus.SetState(PHASE.All, AlarmLevel.Low, objLink.ReadBinaryValue(13));
                                    }
                                    else
                                    {
                                        objAlarmStatus.SetState(PHASE.All, AlarmLevel.High, GetBitState(iMask, 12));
                                        objAlarmStatus.SetState(PHASE.All, AlarmLevel.Low, GetBitState(iMask, 13));
                                    }
                                    break;
                            }
                            break;

                        case PARAMETER.Current:
                            switch (objAlarmKey.Trigger)
                            {
                                // All five `lstLevels` entries map to bits 0 to 4 on Modbus, or to
                                // binary values 1 to 5 on EIP. Bit 4 is reported as `NormalOpen`.
                                case AlarmTrigger.MultiLatch:
                                    for (int iIndex = 0; iIndex < lstLevels.Length; iIndex++)
                                    {
                                        objAlarmStatus.SetState(PHASE.All, lstLevels[iIndex], (objLink.Type == INTERFACE.tcp_eip) ? objLink.ReadBinaryValue((uint)(iIndex + 1)) : GetBitState(iMask, iIndex));
                                    }
                                    break;

                                // Stops before `NormalOpen`, so `HHigh`, `High`, `Low` and `LLow`
                                // map to bits 8 to 11, or to binary values 8 to 11 on EIP.
                                case AlarmTrigger.MultiLevel:
                                    for (int iIndex = 0; iIndex < lstLevels.Length - 1; iIndex++)
                                    {
                                        objAlarmStatus.SetState(PHASE.All, lstLevels[iIndex], (objLink.Type == INTERFACE.tcp_eip) ? objLink.ReadBinaryValue((uint)(iIndex + 8)) : GetBitState(iMask, iIndex + 8));
                                    }
                                    break;
                            }
                            break;
                    }
                    break;

                // Counts exist only for latching alarms; any other trigger returns with no counts
                // set.
                case AlarmParam.Count:
                    if (objAlarmKey.Trigger != AlarmTrigger.MultiLatch)
                    {
                        return;
                    }
                    switch (objAlarmKey.Parameter)
                    {
                        case PARAMETER.Voltage:
                            if (objLink.Type == INTERFACE.tcp_eip)
                            {
                                objAlarmStatus.SetCount(PHASE.All, AlarmLevel.High, Convert.ToInt32(objLink.ReadAnalogInput(142)));
                                objAlarmStatus.SetCount(PHASE.All, AlarmLevel.Low, Convert.ToInt32(objLink.ReadAnalogInput(143)));
                            }
                            else
                            {
                                ushort[] iCountVL = objLink.ReadBlock(4111, 2);
                                objAlarmStatus.SetCount(PHASE.All, AlarmLevel.High, iCountVL[0]);
                                objAlarmStatus.SetCount(PHASE.All, AlarmLevel.Low, iCountVL[1]);
                            }
                            break;

                        case PARAMETER.Current:
                            if (objLink.Type == INTERFACE.tcp_eip)
                            {
                                for (int iIndex = 0; iIndex < 4; iIndex++)
                                {
                                    objAlarmStatus.SetCount(PHASE.All, lstLevels[iIndex], Convert.ToInt32(objLink.ReadAnalogInput((uint)(iIndex + 137))));
                                }
                            }
                            else
                            {
                                // The four words are assigned in `lstLatches` order, so word 2
                                // becomes the `LLow` count and word 3 the `Low` count. The EIP
                                // branch above instead assigns inputs 137 to 140 in `lstLevels`
                                // order.
                                ushort[] iCountI = objLink.ReadBlock(4107, lstLatches.Length);
                                for (int iIndex = 0; iIndex < lstLatches.Length; iIndex++)
                                {
                                    objAlarmStatus.SetCount(PHASE.All, lstLatches[iIndex], iCountI[iIndex]);
                                }
                            }
                            break;
                    }
                    break;

                // Reset counts use the same layouts as the counts, from blocks 4117 and 4113 or
                // EIP inputs 148-149 and 144-147, and are also stored with `SetCount`.
                case AlarmParam.Resets:
                    if (objAlarmKey.Trigger != AlarmTrigger.MultiLatch)
                    {
                        return;
                    }
                    switch (objAlarmKey.Parameter)
                    {
                        case PARAMETER.Voltage:
                            if (objLink.Type == INTERFACE.tcp_eip)
                            {
                                objAlarmStatus.SetCount(PHASE.All, AlarmLevel.High, Convert.ToInt32(objLink.ReadAnalogInput(148)));
                                objAlarmStatus.SetCount(PHASE.All, AlarmLevel.Low, Convert.ToInt32(objLink.ReadAnalogInput(149)));
                            }
                            else
                            {
                                ushort[] iCountVL = objLink.ReadBlock(4117, 2);
                                objAlarmStatus.SetCount(PHASE.All, AlarmLevel.High, iCountVL[0]);
                                objAlarmStatus.SetCount(PHASE.All, AlarmLevel.Low, iCountVL[1]);
                            }
                            break;
                            
                        case PARAMETER.Current:
                            if (objLink.Type == INTERFACE.tcp_eip)
                            {
                                for (int iIndex = 0; iIndex < 4; iIndex++)
                                {
                                    objAlarmStatus.SetCount(PHASE.All, lstLevels[iIndex], Convert.ToInt32(objLink.ReadAnalogInput((uint)(iIndex + 144))));
                                }
                            }
                            else
                            {
                                // Same `lstLatches` order as the count block, so word 2 is `LLow`
                                // and word 3 is `Low`.
                                ushort[] iCountI = objLink.ReadBlock(4113, lstLatches.Length);
                                for (int iIndex = 0; iIndex < lstLatches.Length; iIndex++)
                                {
                                    objAlarmStatus.SetCount(PHASE.All, lstLatches[iIndex], iCountI[iIndex]);
                                }
                            }
                            break;
                    }
                    break;
            }
        }

        #endregion
    }
}
