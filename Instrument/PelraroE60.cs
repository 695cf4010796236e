/*
 * Adapts a generic meter driver to one device model by mapping each setting, alarm, tariff, demand
 * and reset onto fixed addresses read and written through objLink. Startup checks the device ID,
 * starts the data log, declares the supported attributes and builds the register map, and only
 * then marks the instance initialized. Most setters write the value and, when VerifyCommands is
 * on, read it back through the matching getter and report a mismatch through ErrorHandler.
 * Requests this model does not handle fall through to the base class. Alarm state reads can share
 * one cached bit block through lstAlertBits and eAlertGrab.
 */
using System;

namespace Instrument
{
	public class PelraroE60 : Zallanex
	{
        /// <summary>
        /// Cached copy of the 51-word alert block, filled and reused by GetAlertState while
        /// eAlertGrab is Locked; stays null until the first read taken while Armed.
        /// </summary>
        private ushort[] lstAlertBits;

		public PelraroE60()
		{
            // The data log receives this instance, so the log and the meter share one object;
            // Startup calls objDataLog.Startup after the device ID check.
            objDataLog = new clsDataLogE60(this);
        }

        public PelraroE60(string[] lstIDStrings) 
            : this()
        {
            // Chains to the parameterless constructor first, so the data log exists before the ID
            // strings are stored.
            lstDeviceID = lstIDStrings;
        }

        public override void Startup()
        {
            // Repeat calls do nothing once initialization has succeeded; a failed attempt leaves
            // IsInitialized false, so a later call tries again.
            if (IsInitialized)
                return;

            base.Startup();
            try
            {
                // A mismatched ID returns early before the data log, attributes and register map
                // are set up, so the instance stays uninitialized.
                if (iDeviceID != 15285)
                {
                    ErrorHandler("Invalid Device ID = " + iDeviceID.ToString());
                    return;
                }
                if (objDataLog != null)
                    objDataLog.Startup();
                // Declares the feature groups this model supports; the other overrides in this
                // class implement them.
                SetAttributes
                (
                    new MeterAttribute[]
                    {
                        MeterAttribute.Magnitudes,
                        MeterAttribute.Logging,
                        MeterAttribute.Tariffs,
                        MeterAttribute.SingleAlarms
                    }
                );
                // Must run before IsInitialized is set, because the register map is what later
                // measurement reads rely on.
                InitRegisterMap();
                IsInitialized = true;
            }
            catch (Exception objError)
            {
                // Any exception from the base startup, the log or the map setup ends up here and
                // leaves IsInitialized false.
                ErrorHandler("Could not be initialized, " + objError.Message);
            }
        }

        public override WiringConfig SystemConfiguration
        {
            get
            {
                WiringConfig objConfig;

                // The system value is turned into a WiringConfig first; the VT and CT positions
                // are then set on that object per phase.
                int iSystemValue = ReadSettingInt(53085);
                objConfig = FindSystemConfiguration(iSystemValue);

                // These two values are counts or modes: 1 means a single device on the stored
                // phase, 2 means devices on every phase except the stored one, and 3 means every
                // phase. The setter writes the VT and CT counts to these same addresses.
                int iVtYMapping = ReadSettingInt(53094);
                int iCtYMapping = ReadSettingInt(53098);
                // Phases are stored one-based, so 1 is decoded as the PHASE value 0; the first
                // word is the CT phase and the second the VT phase.
                ushort[] lstPhasing = objLink.ReadBlock(53103, 2);
                PHASE eCtPhase = (PHASE)(lstPhasing[0] - 1);
                PHASE eVtPhase = (PHASE)(lstPhasing[1] - 1);
                foreach (PHASE ePhase in lstStandardPhases)
                {
                    // Example: iVtYMapping 2 with the stored VT phase equal to the second standard
                    // phase sets VTs on every standard phase except that one.
                    objConfig.SetVTLocation(ePhase, (iVtYMapping == 1 && eVtPhase == ePhase) ||
                        (iVtYMapping == 2 && eVtPhase != ePhase) || (iVtYMapping == 3));
                    objConfig.SetCTLocation(ePhase, (iCtYMapping == 1 && eCtPhase == ePhase) ||
                        (iCtYMapping == 2 && eCtPhase != ePhase) || (iCtYMapping == 3));
                }

                return objConfig;
            }
            set
            {
                WiringConfig objConfig = value;

                // A configuration with no CTs is not encoded for this device and goes to the base
                // class.
                if (objConfig.CTCount == 0)     // Not connected
                {
                    base.SystemConfiguration = objConfig;
                    return;
                }

                int iSystemValue;
                // Each supported combination of wiring, neutral and VT count maps to one system
                // code from 0 to 5; for example, three-wire delta with 3 VTs gives 2. Any other
                // combination is passed to the base class and nothing is written.
                if (objConfig.VTCount == 0)     // CT Only
                    iSystemValue = 0;
                else if ((objConfig.Wiring == WIRING.WYE || objConfig.Wiring == WIRING.THREE_EL_3W_Y)
                    && objConfig.VTCount == 2)
                    iSystemValue = 1;           // VA-VC with VB midpoint
                else if ((objConfig.Wiring == WIRING.THREE_WIRE_DELTA)
                    && objConfig.VTCount == 3)
                    iSystemValue = 2;
                else if ((objConfig.Wiring == WIRING.SINGLE_PHASE)
                    && objConfig.VTCount == 1)
                    iSystemValue = 3;
                else if (objConfig.Wiring == WIRING.TWO_PHASE && !objConfig.Neutral
                    && objConfig.VTCount == 1)
                    iSystemValue = 4;           // VA-VC
                else if (objConfig.Wiring == WIRING.TWO_PHASE && objConfig.Neutral
                    && objConfig.VTCount == 2)
                    iSystemValue = 5;           // VA-N & VC-N
                else
                {
                    base.SystemConfiguration = objConfig;
                    return;
                }

                WriteSettingInt(53105, iSystemValue);
                // Three-word block: phase count, wire count and the value from FindSystemValue.
                // Two-phase with neutral is forced to a phase count of 1.
                ushort[] lstConfig = new ushort[3];
                if (objConfig.Wiring == WIRING.TWO_PHASE && objConfig.Neutral)
                    lstConfig[0] = 1;
                else
                    lstConfig[0] = (ushort)objConfig.MeterPhaseCount;
                lstConfig[1] = (ushort)objConfig.WireCount;
                lstConfig[2] = (ushort)FindSystemValue(objConfig);
                objLink.WriteBlock(53083, lstConfig);

                // Writes the raw VT and CT counts where the getter reads its mapping modes, so
                // count 1, 2 or 3 round-trips as the matching mode.
                WriteSettingInt(53094, objConfig.VTCount);
                WriteSettingInt(53098, objConfig.CTCount);
                // For count 1, writes the one phase that has the device; for count 2, the one
                // phase that lacks it, stored as PHASE plus 1. For count 3 no phase is written
                // because the getter ignores it.
                foreach (PHASE ePhase in lstStandardPhases)
                {
                    if (objConfig.CTCount == 1 && objConfig.GetCTLocation(ePhase)
                        || objConfig.CTCount == 2 && !objConfig.GetCTLocation(ePhase))
                        WriteSettingInt(53103, (int)ePhase + 1);
                    if (objConfig.VTCount == 1 && objConfig.GetVTLocation(ePhase)
                        || objConfig.VTCount == 2 && !objConfig.GetVTLocation(ePhase))
                        WriteSettingInt(53104, (int)ePhase + 1);
                }
                // Reads the whole configuration back through the getter and compares it with the
                // requested value.
                if (VerifyCommands && !SystemConfiguration.Equals(value))
                    ErrorHandler("System Configuration not set to " + value.ToString());
            }
        }

        public override decimal GetNominalLevel(PARAMETER eParameter)
        {
            switch (eParameter)
            {
            case PARAMETER.FREQUENCY:
                // Nominal frequency is stored as an integer, so a value with a fraction cannot be
                // read back equal and fails verification.
                return ReadSettingInt(53086);
            default:
                // Levels other than frequency are left to the base implementation.
                return base.GetNominalLevel(eParameter);
            }
        }
        public override void SetNominalLevel(PARAMETER eParameter, decimal dValue)
        {
            switch (eParameter)
            {
            case PARAMETER.FREQUENCY:
                // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
                // number, so 59.5 is written as 60.
                WriteSettingInt(53086, System.Convert.ToInt32(dValue));
                break;
            default:
                base.SetNominalLevel(eParameter, dValue);
                // Returns straight away so the frequency verification below does not run for
                // parameters the base class handled.
                return;
            }

            if (VerifyCommands && !GetNominalLevel(eParameter).Equals(dValue))
                ErrorHandler("Nominal Level not set to " + dValue.ToString());
        }

        public override decimal GetCTPrimary(PHASE ePhase)
        {
            // Only one CT primary value is stored for all phases; per-phase requests go to the
            // base class.
            if (ePhase == PHASE.All)
                return ReadSettingInt(53099);
            else
                return base.GetCTPrimary(ePhase);
        }
        public override void SetCTPrimary(PHASE ePhase, decimal dValue)
        {
            if (ePhase == PHASE.All)
            {
                // The decimal is rounded to an integer before it is written; verification then
                // compares the stored integer with the original decimal.
                WriteSettingInt(53099, System.Convert.ToInt32(dValue));
                if (VerifyCommands && !GetCTPrimary(ePhase).Equals(dValue))
                    ErrorHandler("CT Primary not set to " + dValue.ToString());
            }
            else
                base.SetCTPrimary(ePhase, dValue);
        }

        public override decimal GetCTSecondary(PHASE ePhase)
        {
            if (ePhase == PHASE.All)
                return ReadSettingInt(53100);
            else
                return base.GetCTSecondary(ePhase);
        }
        public override void SetCTSecondary(PHASE ePhase, decimal dValue)
        {
            if (ePhase == PHASE.All)
            {
                WriteSettingInt(53100, System.Convert.ToInt32(dValue));
                if (VerifyCommands && !GetCTSecondary(ePhase).Equals(dValue))
                    ErrorHandler("CT Secondary not set to " + dValue.ToString());
            }
            else
                base.SetCTSecondary(ePhase, dValue);
        }

        public override decimal GetVTPrimary(PHASE ePhase)
        {
            // The VT primary is read with ReadSettingLong, unlike the other ratio settings, which
            // use ReadSettingInt.
            if (ePhase == PHASE.All)
                return ReadSettingLong(53095);
            else
                return base.GetVTPrimary(ePhase);
        }
        public override void SetVTPrimary(PHASE ePhase, decimal dValue)
        {
            if (ePhase == PHASE.All)
            {
                // Written with WriteSettingLong to match the wider read in GetVTPrimary.
                WriteSettingLong(53095, System.Convert.ToInt32(dValue));
                if (VerifyCommands && !GetVTPrimary(ePhase).Equals(dValue))
                    ErrorHandler("VT Primary not set to " + dValue.ToString());
            }
            else
                base.SetVTPrimary(ePhase, dValue);
        }
        /// <summary>
        /// Only the combined value for all phases is handled here, as with the other ratio
        /// settings.
        /// </summary>
        public override decimal GetVTSecondary(PHASE ePhase)
        {
            if (ePhase == PHASE.All)
                return ReadSettingInt(53097);
            else
                return base.GetVTSecondary(ePhase);
        }
        public override void SetVTSecondary(PHASE ePhase, decimal dValue)
        {
            if (ePhase == PHASE.All)
            {
                WriteSettingInt(53097, System.Convert.ToInt32(dValue));
                if (VerifyCommands && !GetVTSecondary(ePhase).Equals(dValue))
                    ErrorHandler("VT Secondary not set to " + dValue.ToString());
            }
            else
                base.SetVTSecondary(ePhase, dValue);
        }

        public override clsDemandConfig GetDemandConfiguration(PARAMETER eParameter)
        {
            // Channel 0 means the parameter has no demand channel on this device; THD is also
            // always passed to the base class.
            int iMeasurementChannel = FindDemandMeasurmentChannel(eParameter);
            if (iMeasurementChannel == 0 || eParameter == PARAMETER.THD)
                return base.GetDemandConfiguration(eParameter);
            // Each channel owns three words: the demand mode value, the interval and the
            // subinterval. Example: channel 2 reads 53109 to 53111.
            ushort[] lstConfig = objLink.ReadBlock(53106 + 3 * (iMeasurementChannel - 1), 3);
            clsDemandConfig objConfig = FindDemandConfiguration(lstConfig[0]);
            objConfig.SetInterval
            (
                System.Convert.ToDecimal(lstConfig[1]),
                System.Convert.ToDecimal(lstConfig[2])
            );
            // For digital control, the two input slots 22 addresses apart (53430 and 53452) are
            // searched for one that names this channel; the first match sets DigitalInput.
            if (objConfig.Control == DemandControl.Digital)
                for (int iInput = 1; iInput <= 2; iInput++)
                {
                    // When no input slot names the channel, DigitalInput keeps whatever
                    // FindDemandConfiguration set.
                    int iTempChannel = (ushort)objLink.ReadValue(53430 +
                        22 * (iInput - 1), typeof(ushort));
                    if (iTempChannel == iMeasurementChannel)
                    {
                        objConfig.DigitalInput = iInput;
                        break;
                    }
                }
            return objConfig;
        }
        public override void SetDemandConfiguration(PARAMETER eParameter, clsDemandConfig objConfig)
        {
            int iMeasurementChannel = FindDemandMeasurmentChannel(eParameter);
            if (iMeasurementChannel == 0 || eParameter == PARAMETER.THD)
            {
                base.SetDemandConfiguration(eParameter, objConfig);
                return;
            }
            // A negative result means the configuration has no encoding on this device, so it is
            // handed to the base class.
            int iDemandValue = FindDemandValue(objConfig);
            if (iDemandValue < 0)
            {
                base.SetDemandConfiguration(eParameter, objConfig);
                return;
            }
            // Writes the same three-word layout that GetDemandConfiguration reads;
            // Convert.ToUInt16 throws if a duration is outside 0 to 65535.
            objLink.WriteBlock(53106 + 3 * (iMeasurementChannel - 1), (ushort)iDemandValue,
                System.Convert.ToUInt16(objConfig.IntervalDuration),
                System.Convert.ToUInt16(objConfig.SubIntervalDuration));
            // Stores the channel number in the chosen input's slot; DigitalInput must be 1 or 2 to
            // land on one of the two slots the getter scans.
            if (objConfig.Control == DemandControl.Digital)
                WriteSettingInt(53430 + 22 * (objConfig.DigitalInput - 1), iMeasurementChannel);
            if (VerifyCommands && !GetDemandConfiguration(eParameter).Equals(objConfig))
                ErrorHandler("Demand Configuration not set to " + objConfig.ToString());
        }
        public override clsTimeOfDay DemandSyncTime
        {
            get
            {
                // Time is packed as hour times 100 plus minute; for example, 1430 decodes to
                // 14:30.
                ushort iValue = objLink.ReadValue(53184);
                return new clsTimeOfDay(iValue / 100, iValue % 100);
            }
            set
            {
                // Uses the same packing as the getter, so 23:59 is stored as 2359.
                objLink.WriteValue(53184, (ushort)((value.Hour * 100) + value.Minute));
                if (VerifyCommands && !DemandSyncTime.Equals(value))
                    ErrorHandler("Demand Sync Time not set to " + value.ToString());
            }
        }

        public override DateTime Clock
        {
            get
            {
                // Seven words in order: year, month, day, hour, minute, second, millisecond.
                ushort[] lstTimeDate = objLink.ReadBlock(53000, 7);
                try
                {
                    return new DateTime((int)lstTimeDate[0], (int)lstTimeDate[1], (int)lstTimeDate[2],
                        (int)lstTimeDate[3], (int)lstTimeDate[4], (int)lstTimeDate[5], (int)lstTimeDate[6]);
                }
                catch
                {
                    // Values that do not form a valid date, such as an all-zero block, make the
                    // constructor throw, and the getter then returns DateTime.MinValue.
                    return DateTime.MinValue;
                }
            }
            set
            {
                DateTime objDateTime = value;
                ushort[] lstTimeDate = new ushort[7];
                lstTimeDate[0] = Convert.ToUInt16(objDateTime.Year);
                lstTimeDate[1] = Convert.ToUInt16(objDateTime.Month);
                lstTimeDate[2] = Convert.ToUInt16(objDateTime.Day);
                lstTimeDate[3] = Convert.ToUInt16(objDateTime.Hour);
                lstTimeDate[4] = Convert.ToUInt16(objDateTime.Minute);
                lstTimeDate[5] = Convert.ToUInt16(objDateTime.Second);
                lstTimeDate[6] = Convert.ToUInt16(objDateTime.Millisecond);
                objLink.WriteBlock(53000, lstTimeDate);
                // Time passes between writing and reading back, so small drift is allowed; a clock
                // read back more than 5 seconds later than the written value is reported.
                if (VerifyCommands && (Clock - value).TotalSeconds > 5)
                    ErrorHandler("Clock not set to " + value.ToString());
            }
        }

        public override DispUnits DisplayUnits
        {
            get
            {
                // Any non-zero value is treated as IEEE; only 0 means IEC.
                if (ReadSettingInt(53288) != 0)
                    return DispUnits.IEEE;
                else // 0 = Default
                    return DispUnits.IEC;
            }
            set
            {
                WriteSettingInt(53288, value == DispUnits.IEEE ? 1 : 0);
                if (VerifyCommands && !DisplayUnits.Equals(value))
                    ErrorHandler("Display Units not set to " + value.ToString());
            }
        }

        public override clsPulseConfig GetPulseConfiguration(int iDigitalOutput)
        {
            // Only output indexes 0, 1 and 2 are handled here; others go to the base class.
            if (iDigitalOutput < 0 || iDigitalOutput > 2)
                return base.GetPulseConfiguration(iDigitalOutput);

            // The initial boxed types tell ReadBlock to read a 16-bit mode followed by a 32-bit
            // pulse count; each output's block starts 3 addresses after the previous one, so
            // output 1 starts at 53115.
            object[] lstConfig = new object[2] { (ushort)0, (uint)0 };
            objLink.ReadBlock(53112 + 3 * iDigitalOutput, ref lstConfig);
            clsPulseConfig objConfig = FindPulseConfiguration((ushort)lstConfig[0]);
            // FindPulseConfiguration can return null for an unknown mode; in that case the pulse
            // count is skipped and null is returned.
            if ( objConfig != null )
                objConfig.SetPulse(Convert.ToDecimal((uint)lstConfig[1]), true);
            return objConfig;
        }
        public override void SetPulseConfiguration(int iDigitalOutput, clsPulseConfig objConfig)
        {
            if (iDigitalOutput < 0 || iDigitalOutput > 2)
            {
                base.SetPulseConfiguration(iDigitalOutput, objConfig);
                return;
            }
            int iPulseValue = FindPulseValue(objConfig);
            // When the mode value is 0 or less, the pulse count is written as 0 instead of reading
            // PulsesPerKWh.
            objLink.WriteBlock(53112 + 3 * iDigitalOutput, (ushort)iPulseValue,
                    (iPulseValue > 0 ? Convert.ToUInt32(objConfig.PulsesPerKWh) : 0));
            if (VerifyCommands && !GetPulseConfiguration(iDigitalOutput).Equals(objConfig))
                ErrorHandler("Pulse Configuration not set to " + objConfig.ToString());
        }

		public override string Location
		{
			set
			{
				// Location is a fixed 40-character field; a longer value cannot read back equal,
				// so verification would report it.
				objLink.WriteString(51999, value, 40);
				if (VerifyCommands && !Location.Equals(value))
					ErrorHandler("Location not set to " + value);
			}
			get
			{
				return objLink.ReadString(51999, 40);
			}
		}
		public override clsAlarmConfig GetAlarmConfiguration(clsAlarmKey objKey)
		{
			clsAlarmConfig objConfig = null;
			// Only these alarm values are stored by this device: values below 100 use the long
			// layout and values above 110 use the short layout.
			int [] Normal = new int [] { 1, 3, 5, 6, 29, 111, 112 };
			int iValue = FindAlarmValue(objKey);
			if (System.Array.IndexOf(Normal, iValue) < 0)
				return base.GetAlarmConfiguration(objKey);
			if (iValue < 100)
			{
				// Long layout: priority, two unused words, enable flag, four 32-bit values (on
				// threshold, on delay, off threshold, off delay) and an output mask. Blocks are 19
				// addresses apart; for example, value 5 starts at 53759.
				object[] objLongData = new object[9] { (ushort)0, (ushort)0, (ushort)0, (ushort)0, 0U, 0U, 0U, 0U, (ushort)0 };
				objLink.ReadBlock(53683 + 19 * (iValue - 1), ref objLongData);
				objConfig = new clsAlarmConfig((decimal)(uint)objLongData[4], (decimal)(uint)objLongData[5],
					(decimal)(uint)objLongData[6], (decimal)(uint)objLongData[7]);
				objConfig.Priority = FindPriorityEnum((ushort)objLongData[0]);
				objConfig.Enabled = ((ushort)objLongData[3] != 0);
				// Only bits 0 and 1 of the mask are decoded, giving a two-element output array.
				objConfig.DigitalOutputs = new bool[] { ((ushort)objLongData[8] & 1) != 0, ((ushort)objLongData[8] & 2) != 0 };
			}
			else if (iValue > 110)
			{
				// Short layout: priority, enable flag, a non-zero flag passed to clsAlarmConfig,
				// on delay, off delay and an output mask; value 111 starts at 53599 and 112 at
				// 53613.
				object[] objData = new object[6] { (ushort)0, (ushort)0, (ushort)0, 0U, 0U, (ushort)0 };
				objLink.ReadBlock(53599 + 14 * (iValue - 111), ref objData);
				objConfig = new clsAlarmConfig((ushort)objData[2] != 0, (decimal)(uint)objData[3], (decimal)(uint)objData[4]);
				objConfig.Priority = FindPriorityEnum((ushort)objData[0]);
				objConfig.Enabled = ((ushort)objData[1] != 0);
				objConfig.DigitalOutputs = new bool[] { ((ushort)objData[5] & 1) != 0, ((ushort)objData[5] & 2) != 0 };
			}
			return objConfig;
		}
		public override void SetAlarmConfiguration(clsAlarmKey objKey, clsAlarmConfig objConfig)
		{
			int [] Normal = new int [] { 1, 3, 5, 6, 29, 111, 112 };
			int iValue = FindAlarmValue(objKey);
			if (System.Array.IndexOf(Normal, iValue) < 0)
			{
				base.SetAlarmConfiguration(objKey, objConfig);
				return;
			}
			if (iValue < 100)
			{
				// Builds the same nine fields the getter reads; the two middle words are written
				// as zero.
				object[] objLongData = new object[9] { (ushort)FindPriorityValue(objConfig.Priority), (ushort)0, (ushort)0, (ushort)(objConfig.Enabled ? 1 : 0),
					(uint)objConfig.GetLevelThreshold(AlarmLevel.On), (uint)objConfig.GetLevelDelay(AlarmLevel.On), (uint)objConfig.GetLevelThreshold(AlarmLevel.Off), (uint)
    objConfig.GetLevelDelay(AlarmLevel.Off), (ushort)0 };
				// Bit i of the mask is set for each true DigitalOutputs[i]; for example, {true,
				// false} gives 1 and {false, true} gives 2.
				ushort uiTemp = 0;
				if (objConfig.DigitalOutputs != null)
					for (int iOutput = 0; iOutput < objConfig.DigitalOutputs.Length; iOutput++)
						if (objConfig.DigitalOutputs[iOutput])
							uiTemp |= (ushort)(1 << iOutput);
				objLongData[8] = uiTemp;
				objLink.WriteBlock(53683 + 19 * (iValue - 1), objLongData);
			}
			else if (iValue > 110)
			{
				// In this layout the on threshold is reduced to a flag: any non-zero threshold is
				// written as 1.
				object[] objData = new object[6] { (ushort)FindPriorityValue(objConfig.Priority), (ushort)(objConfig.Enabled ? 1 : 0), (ushort)(
    objConfig.GetLevelThreshold(AlarmLevel.On) != 0 ? 1 : 0), (uint)objConfig.GetLevelDelay(AlarmLevel.On), (uint)objConfig.GetLevelDelay(AlarmLevel.Off), (ushort)0 };
				ushort uiTemp = 0;
				if (objConfig.DigitalOutputs != null)
					for (int iOutput = 0; iOutput < objConfig.DigitalOutputs.Length; iOutput++)
						if (objConfig.DigitalOutputs[iOutput])
							uiTemp |= (ushort)(1 << iOutput);
				objData[5] = uiTemp;
				objLink.WriteBlock(53599 + 14 * (iValue - 111), objData);
			}
			// Verification reads back through GetAlarmConfiguration, so only the fields this
			// device stores take part in the comparison.
			if (VerifyCommands && !GetAlarmConfiguration(objKey).Equals(objConfig))
				ErrorHandler("Alarm Configuration not set to " + objConfig.ToString());
		}

        public override clsTariffConfig GetTariffConfiguration()
        {
            // Codes 0, 1 and 2 select command, digital or clock control; any other code is
            // reported as TariffControl.None.
            int iCommand = ReadSettingInt(53126);
            TariffControl eMode;
            switch ( iCommand )
            {
                case 0:
                    eMode = TariffControl.Command;
                    break;
                case 1:
                    eMode = TariffControl.Digital;
                    break;
                case 2:
                    eMode = TariffControl.Clock;
                    break;
                default:
                    eMode = TariffControl.None;
                    break;
            }
            // Word 0 holds the tariff count and word 1 the value that SetTariffConfiguration
            // derives from DigitalCount.
            ushort [] lstValues = objLink.ReadBlock(53526, 2);
            clsTariffConfig objConfig = new clsTariffConfig(eMode);
            objConfig.TariffCount = lstValues[0];
            // The two words are combined as word1 times 10 plus word0; for example, word1 2 with a
            // count of 3 gives 23, which sets AllowRate0 true. Combinations not listed leave
            // AllowRate0 as clsTariffConfig sets it.
            switch ( lstValues[1]*10 + lstValues[0] )
            {
                case 11:
                    objConfig.AllowRate0 = true;
                    break;
                case 12:
                    objConfig.AllowRate0 = false;
                    break;
                case 22:
                    objConfig.AllowRate0 = true;
                    break;
                case 23:
                    objConfig.AllowRate0 = true;
                    break;
                case 24:
                    objConfig.AllowRate0 = false;
                    break;
            }
            return objConfig;
        }

        public override void SetTariffConfiguration(clsTariffConfig objConfig)
        {
            int iCommand;
            // Modes other than command, digital and clock are handled by the base class, and
            // nothing is written.
            switch ( objConfig.TariffMode )
            {
                case TariffControl.Command:
                    iCommand = 0;
                    break;
                case TariffControl.Digital:
                    iCommand = 1;
                    break;
                case TariffControl.Clock:
                    iCommand = 2;
                    break;
                default:
                    base.SetTariffConfiguration(objConfig);
                    return;
            }
            ushort [] lstValues = new ushort[] { (ushort)objConfig.TariffCount, (ushort)0 };
            // DigitalCount values -2 and 1 store 1; values 2, 3 and -4 store 2. Any other value
            // goes to the base class before anything is written.
            switch ( objConfig.DigitalCount )
            {
                case -2:
                case 1:
                    lstValues[1] = 1;
                    break;
                case 2:
                case 3:
                case -4:
                    lstValues[1] = 2;
                    break;
                default:
                    base.SetTariffConfiguration(objConfig);
                    return;
            }
            // The mode is written before the count block; both follow the checks above, so an
            // unsupported input leaves the device unchanged.
            WriteSettingInt(53126, iCommand);
            objLink.WriteBlock(53526, lstValues);
            if (VerifyCommands && !GetTariffConfiguration().Equals(objConfig))
                ErrorHandler("Tariff Configuration not set to " + objConfig.ToString());
        }

        public override clsTariffSchedule GetTariffSchedule(int iRateNumber)
        {
            // Only rates 1 to 4 are stored on the device.
            if ( iRateNumber < 1 || iRateNumber > 4 )
                return base.GetTariffSchedule(iRateNumber);
            // Three words per rate: day-of-week value, start time and stop time, each time packed
            // as hour times 100 plus minute. Rate 1 starts at 53128.
            ushort [] lstValues = objLink.ReadBlock(53125 + 3*iRateNumber, 3);
            clsTariffSchedule objSchedule = new clsTariffSchedule(FindWeekEnum(lstValues[0]));
		    objSchedule.SetTime(new clsTimeOfDay(lstValues[1]/100, lstValues[1]%100),
                new clsTimeOfDay(lstValues[2]/100, lstValues[2]%100));
            // Four words per rate: start month, start day, stop month, stop day. Rate 1 starts at
            // 53152.
            lstValues = objLink.ReadBlock(53148 + 4*iRateNumber, 4);
            // If any of the four words is zero, the schedule has no date range and both dates are
            // set to null.
            if ( lstValues[0] != 0 && lstValues[1] != 0 && lstValues[2] != 0 && lstValues[3] != 0 )
                objSchedule.SetDate(new clsTimeOfYear((int)lstValues[0], (int)lstValues[1]),
                new clsTimeOfYear((int)lstValues[2], (int)lstValues[3]));
            else
                objSchedule.SetDate(null, null);
            return objSchedule;
        }

        public override void SetTariffSchedule(int iRateNumber, clsTariffSchedule objSchedule)
        {
            if ( iRateNumber < 1 || iRateNumber > 4 )
            {
                base.SetTariffSchedule(iRateNumber, objSchedule);
                return;
            }
            // Packs the times the same way the getter unpacks them, so 06:15 is written as 615.
            object [] lstValues = new object[] { (ushort)FindWeekValue(objSchedule.DaysOfTheWeek),
                (ushort)(objSchedule.StartTime.Hour*100+objSchedule.StartTime.Minute),
                (ushort)(objSchedule.StopTime.Hour*100+objSchedule.StopTime.Minute) };
		    objLink.WriteBlock(53125 + 3*iRateNumber, lstValues);
            lstValues = new object[4];
            // Dates are written only when both the start and the stop date are present.
            if ( objSchedule.StartDate != null && objSchedule.StopDate != null )
                lstValues = new object[] { (ushort)objSchedule.StartDate.Month, (ushort)objSchedule.StartDate.Day, (ushort)objSchedule.StopDate.Month,
                    (ushort)objSchedule.StopDate.Day }; 
		    objLink.WriteBlock(53148 + 4*iRateNumber, lstValues);
            if (VerifyCommands && !GetTariffSchedule(iRateNumber).Equals(objSchedule))
                ErrorHandler("Tariff Schedule not set to " + objSchedule.ToString());
        }

        public override int TariffRate
        {
            set
            {
                // The active rate number is written directly, with no range check here.
                WriteSettingInt(53127, value);
                if (VerifyCommands && !TariffRate.Equals(value))
                    ErrorHandler("Tariff Rate Number not set to " + value.ToString());
            }
            get
            {
                return ReadSettingInt(53127);
            }
        }

		public override int Count(MeterCounter eCounter)
		{
			switch (eCounter)
			{
            case MeterCounter.Startup:
                // Only the startup counter has a device address; every other counter is read by
                // the base class.
                return ReadSettingInt(1828);
            }
            return base.Count(eCounter); 
        }

		public override void ResetMinMax()
		{
			// Resets are commands written to the shared address 52999; the value written selects
			// the action.
			WriteSettingInt(52999, 6);
		}

		public override void ResetEnergy()
		{
			// Resets all energy, using a different command code from the per-parameter energy
			// resets below.
			WriteSettingInt(52999, 15);
		}

		public override void ResetEnergy(PARAMETER eParameter, EnergyType eType)
		{
			// iValue stays 0 for any other parameter or type, which sends the request to the base
			// class.
			int iValue = 0;
			switch (eParameter)
			{
			case PARAMETER.POWER_REAL:
			case PARAMETER.VAREXT:
			case PARAMETER.POWER_APPARENT:
				switch (eType)
				{
				case EnergyType.Normal:
					iValue = 16;
					break;
				case EnergyType.Tariff:
					iValue = 17;
					break;
				}
				break;
			}
			if (iValue > 0)
				WriteSettingInt(52999, iValue);
			else
				base.ResetEnergy(eParameter, eType);
		}

		public override void ResetDemand(Demand eDemand)
		{
			switch (eDemand)
			{
			case Demand.Present:
				// Both peak demand directions share one reset command, and so do interval and
				// subinterval.
				WriteSettingInt(52999, 8);
				break;
			case Demand.PeakIn:
            case Demand.PeakOut:
				WriteSettingInt(52999, 11);
				break;
            case Demand.Interval:
            case Demand.Subinterval:
            	WriteSettingInt(52999, 14);
				break;
			default:
				base.ResetDemand(eDemand);
				break;
			}
		}

		public override void ResetAlarms()
		{
			// Sends, in order, the same two commands that ResetAlarm with a null key uses for
			// Count and NoAck.
			WriteSettingInt(52999, 19);
			WriteSettingInt(52999, 20);
		}

		public override void ResetAlarm(clsAlarmKey objKey, AlarmParam eAlarmParam)
		{
            // A null key means all alarms: Count, NoAck and Enabled each map to a global reset
            // command.
            if (objKey == null)
            {
                switch (eAlarmParam)
                {
                case AlarmParam.Count:
                    WriteSettingInt(52999, 19);
                    break;
                case AlarmParam.NoAck:
                    WriteSettingInt(52999, 20);
                    break;
                case AlarmParam.Enabled:
                    WriteSettingInt(52999, 21);
                    break;
                default:
                    base.ResetAlarm(objKey, eAlarmParam);
                    break;
                }
                return;
            }
			// For a single alarm, its value is written to the reset address for the chosen
			// parameter; a value of 0 or less is passed to the base class.
			int iOffset = FindAlarmValue(objKey);
			if (iOffset > 0)
			{
				switch (eAlarmParam)
				{
				case AlarmParam.Count:
					WriteSettingInt(53597, iOffset);
					break;
				case AlarmParam.NoAck:
					WriteSettingInt(53598, iOffset);
					break;
				case AlarmParam.Resets:
				default:
					base.ResetAlarm(objKey, eAlarmParam);
					break;
				}
			}
			else
				base.ResetAlarm(objKey, eAlarmParam);
		}

        public override void ReadAlarm(clsAlarmKey objAlarmKey, AlarmParam eAlarmParam)
        {
            // objAlarmStatus is replaced on every call, so an alarm the device does not know
            // leaves it as an empty status.
            objAlarmStatus = new clsAlarmStatus();
            int iAlarmOffset = FindAlarmValue(objAlarmKey);
            if (iAlarmOffset <= 0)
            {
                return;
            }
            if (eAlarmParam == AlarmParam.Enabled || eAlarmParam == AlarmParam.State ||
                eAlarmParam == AlarmParam.NoAck)                                            // Realtime Based
            {
                // The alarm value picks a word and a bit, 16 alarms per word. Example: value 29
                // gives word 1, bit 12. THD alarms use their channel instead, starting at word 11.
                int iGroup, iBit;
                if (objAlarmKey.Parameter == PARAMETER.THD)
                {
                    iGroup = (objAlarmKey.Channel - 1) / 16 + 11;
                    iBit = (objAlarmKey.Channel - 1) % 16;
                }
                else
                {
                    iGroup = (iAlarmOffset - 1) / 16;
                    iBit = (iAlarmOffset - 1) % 16;
                }
                // State bits are 19 words after the Enabled bits and NoAck bits 38 words after;
                // for example, a State read for value 29 uses word 20, bit 12.
                switch (eAlarmParam)
                {
                case AlarmParam.State:
                    iGroup += 19;
                    break;
                case AlarmParam.NoAck:
                    iGroup += 38;
                    break;
                }
                objAlarmStatus.SetState(objAlarmKey.Phase, GetAlertState(iGroup, iBit));
            }
            else if (eAlarmParam == AlarmParam.Count)                                       // Startup Based
            {
                // Alarm counts are read one per address, at 13521 plus the alarm value.
                int iCount = objLink.ReadValue(13521 + iAlarmOffset);
                objAlarmStatus.SetCount(objAlarmKey.Phase, AlarmLevel.On, iCount);
            }
        }

        private bool GetAlertState(int iGroup, int iBit)
        {
            ushort[] lstBits = null;
            // While Locked, the cached block is reused without a device read, so several alarm
            // queries see one snapshot.
            if (eAlertGrab == AlertGrab.Locked)             // Current value being locked
                lstBits = lstAlertBits;
            else                                            // Read values from meter
            {
                // Reads all 51 words in one call; an Armed grab keeps this block and switches to
                // Locked. In any other state the block is read again on each call.
                lstBits = objLink.ReadBlock(11039, 51);
                if (eAlertGrab == AlertGrab.Armed)          // This is the first time: Lock it
                {
                    lstAlertBits = lstBits;
                    eAlertGrab = AlertGrab.Locked;
                }
            }
            // Tests a single bit; iGroup must stay below 51, the size of the block.
            return (lstBits[iGroup] & (1 << (iBit))) != 0;
        }

		protected void InitRegisterMap()
		{
			// Entries are added as a SetKey call followed by one or more SetData calls.
			// PhaseCount, ScaleConstant and LogCapability are changed between these pairs, so
			// moving an entry across one of those assignments changes the settings in effect when
			// it is added.
			objRegisterMap = new clsRegisterMap(objLink.Type, 1);

			objRegisterMap.SetKey(PARAMETER.POWERFACTOR);
			objRegisterMap.SetData(3084, 3078);

			objRegisterMap.SetKey(PARAMETER.LINE_VOLTAGE);
			objRegisterMap.SetData(3026, 3020);
			objRegisterMap.SetKey(PARAMETER.PHASE_VOLTAGE);
			objRegisterMap.SetData(3036, 3028);
			// The phase-voltage entries use 4 phases and the others 3; each block sets 4 just
			// before its phase-voltage or current entry and restores 3 afterwards.
			objRegisterMap.PhaseCount = 4;
			objRegisterMap.SetKey(PARAMETER.CURRENT);
			objRegisterMap.SetData(3010, 3000);
			objRegisterMap.PhaseCount = 3;
			objRegisterMap.SetKey(PARAMETER.FREQUENCY);
			// -1 takes the place of the second address for entries that have no second address.
			objRegisterMap.SetData(3110, -1);

			objRegisterMap.SetKey(PARAMETER.FREQUENCY, RANGE.MINIMUM);
			objRegisterMap.SetData(27616, -1);
			objRegisterMap.SetKey(PARAMETER.FREQUENCY, RANGE.MAXIMUM);
			objRegisterMap.SetData(28092, -1);
			objRegisterMap.SetKey(PARAMETER.POWERFACTOR, RANGE.MINIMUM);
			objRegisterMap.SetData(27312, 27306);
			objRegisterMap.SetKey(PARAMETER.POWERFACTOR, RANGE.MAXIMUM);
			objRegisterMap.SetData(27788, 27782);
			objRegisterMap.SetKey(PARAMETER.LINE_VOLTAGE, RANGE.MINIMUM);
			objRegisterMap.SetData(27244, 27238);
			objRegisterMap.SetKey(PARAMETER.LINE_VOLTAGE, RANGE.MAXIMUM);
			objRegisterMap.SetData(27720, 27714);
			objRegisterMap.SetKey(PARAMETER.PHASE_VOLTAGE, RANGE.MINIMUM);
			objRegisterMap.SetData(27254, 27246);
			objRegisterMap.SetKey(PARAMETER.PHASE_VOLTAGE, RANGE.MAXIMUM);
			objRegisterMap.SetData(27730, 27722);
			objRegisterMap.PhaseCount = 4;
			objRegisterMap.SetKey(PARAMETER.CURRENT, RANGE.MINIMUM);
			objRegisterMap.SetData(27228, 27218);
			objRegisterMap.SetKey(PARAMETER.CURRENT, RANGE.MAXIMUM);
			objRegisterMap.SetData(27704, 27694);
			objRegisterMap.PhaseCount = 3;

			objRegisterMap.SetKey(PARAMETER.LINE_VOLTAGE, QUALITY.Unbalance);
			objRegisterMap.SetData(21328, 21322);
			objRegisterMap.SetKey(PARAMETER.PHASE_VOLTAGE, QUALITY.Unbalance);
			objRegisterMap.SetData(21338, 21330);
			objRegisterMap.PhaseCount = 4;
			objRegisterMap.SetKey(PARAMETER.CURRENT, QUALITY.Unbalance);
			objRegisterMap.SetData(21320, 21300);
			objRegisterMap.PhaseCount = 3;
			objRegisterMap.SetKey(PARAMETER.LINE_VOLTAGE, QUALITY.Unbalance, RANGE.MINIMUM);
			objRegisterMap.SetData(27366, 27360);
			objRegisterMap.SetKey(PARAMETER.LINE_VOLTAGE, QUALITY.Unbalance, RANGE.MAXIMUM);
			objRegisterMap.SetData(27842, 27836);
			objRegisterMap.SetKey(PARAMETER.PHASE_VOLTAGE, QUALITY.Unbalance, RANGE.MINIMUM);
			objRegisterMap.SetData(27376, 27368);
			objRegisterMap.SetKey(PARAMETER.PHASE_VOLTAGE, QUALITY.Unbalance, RANGE.MAXIMUM);
			objRegisterMap.SetData(27852, 27844);
			objRegisterMap.PhaseCount = 4;
			objRegisterMap.SetKey(PARAMETER.CURRENT, QUALITY.Unbalance, RANGE.MINIMUM);
			objRegisterMap.SetData(27358, 27338);
			objRegisterMap.SetKey(PARAMETER.CURRENT, QUALITY.Unbalance, RANGE.MAXIMUM);
			objRegisterMap.SetData(27834, 27814);
			objRegisterMap.PhaseCount = 3;

			// Logging capability is turned on only for the two interval entries and turned off
			// again straight after them.
			objRegisterMap.LogCapability(true, false);
			objRegisterMap.SetKey(PARAMETER.INTERVAL, 1);
			objRegisterMap.SetData(typeof(uint), 8915, -1, -1);
			objRegisterMap.SetKey(PARAMETER.INTERVAL, 2);
			objRegisterMap.SetData(typeof(uint), 8919, -1, -1);
			objRegisterMap.LogCapability(false, false);

			// ScaleConstant 3 covers the power entries and their min and max values; it is reset
			// to 0 before the energy entries.
			objRegisterMap.ScaleConstant = 3;
			objRegisterMap.SetKey(PARAMETER.POWER_REAL);
			objRegisterMap.SetData(3060, 3054);
			objRegisterMap.SetKey(PARAMETER.VAREXT);
			objRegisterMap.SetData(3068, 3062);
			objRegisterMap.SetKey(PARAMETER.POWER_APPARENT);
			objRegisterMap.SetData(3076, 3070);

			objRegisterMap.SetKey(PARAMETER.POWER_REAL, RANGE.MINIMUM);
			objRegisterMap.SetData(27278, 27272);
			objRegisterMap.SetKey(PARAMETER.POWER_REAL, RANGE.MAXIMUM);
			objRegisterMap.SetData(27754, 27748);
			objRegisterMap.SetKey(PARAMETER.VAREXT, RANGE.MINIMUM);
			objRegisterMap.SetData(27286, 27280);
			objRegisterMap.SetKey(PARAMETER.VAREXT, RANGE.MAXIMUM);
			objRegisterMap.SetData(27762, 27756);
			objRegisterMap.SetKey(PARAMETER.POWER_APPARENT, RANGE.MINIMUM);
			objRegisterMap.SetData(27294, 27288);
			objRegisterMap.SetKey(PARAMETER.POWER_APPARENT, RANGE.MAXIMUM);
			objRegisterMap.SetData(27770, 27764);

			objRegisterMap.ScaleConstant = 0;
			objRegisterMap.SetKey(PARAMETER.POWER_REAL, EnergyFlow.Import);
			objRegisterMap.SetData(51000, -1);
			// Each energy key gets two sources: a -1-paired address in the 51000 range and a
			// 64-bit value from a separate address. LogCapability is switched on only for the
			// import and export entries.
			objRegisterMap.LogCapability(true, true);                                                   // 2.0 Registers
            objRegisterMap.SetData(typeof(long), 3204, -1);
			objRegisterMap.LogCapability(false, false);
			objRegisterMap.SetKey(PARAMETER.POWER_REAL, EnergyFlow.Export);
			objRegisterMap.SetData(51002, -1);
			objRegisterMap.LogCapability(true, true);                                                   // 2.0 Registers
            objRegisterMap.SetData(typeof(long), 3208, -1);
			objRegisterMap.LogCapability(false, false);
			objRegisterMap.SetKey(PARAMETER.POWER_REAL, EnergyFlow.Total);
			objRegisterMap.SetData(51004, -1);
            objRegisterMap.SetData(typeof(long), 3212, -1);
			objRegisterMap.SetKey(PARAMETER.POWER_REAL, EnergyFlow.Net);
			objRegisterMap.SetData(51006, -1);
            objRegisterMap.SetData(typeof(long), 3216, -1);

			objRegisterMap.SetKey(PARAMETER.VAREXT, EnergyFlow.Import);
			objRegisterMap.SetData(51008, -1);
			objRegisterMap.LogCapability(true, true);                                                   // 2.0 Registers
            objRegisterMap.SetData(typeof(long), 3220, -1);
			objRegisterMap.LogCapability(false, false);
			objRegisterMap.SetKey(PARAMETER.VAREXT, EnergyFlow.Export);
			objRegisterMap.SetData(51010, -1);
			objRegisterMap.LogCapability(true, true);                                                   // 2.0 Registers
            objRegisterMap.SetData(typeof(long), 3224, -1);
			objRegisterMap.LogCapability(false, false);
			objRegisterMap.SetKey(PARAMETER.VAREXT, EnergyFlow.Total);
			objRegisterMap.SetData(51012, -1);
            objRegisterMap.SetData(typeof(long), 3228, -1);
			objRegisterMap.SetKey(PARAMETER.VAREXT, EnergyFlow.Net);
			objRegisterMap.SetData(51014, -1);
            objRegisterMap.SetData(typeof(long), 3232, -1);

			objRegisterMap.SetKey(PARAMETER.POWER_APPARENT, EnergyFlow.Import);
			objRegisterMap.SetData(51016, -1);
			objRegisterMap.LogCapability(true, true);                                                   // 2.0 Registers
            objRegisterMap.SetData(typeof(long), 3236, -1);
			objRegisterMap.LogCapability(false, false);
			objRegisterMap.SetKey(PARAMETER.POWER_APPARENT, EnergyFlow.Export);
			objRegisterMap.SetData(51018, -1);
			objRegisterMap.LogCapability(true, true);                                                   // 2.0 Registers
            objRegisterMap.SetData(typeof(long), 3240, -1);
			objRegisterMap.LogCapability(false, false);
			objRegisterMap.SetKey(PARAMETER.POWER_APPARENT, EnergyFlow.Total);
			objRegisterMap.SetData(51020, -1);
            objRegisterMap.SetData(typeof(long), 3244, -1);
			objRegisterMap.SetKey(PARAMETER.POWER_APPARENT, EnergyFlow.Net);
			objRegisterMap.SetData(51022, -1);
            objRegisterMap.SetData(typeof(long), 3248, -1);

			// Each rate adds 2 to the first address and 4 to the 64-bit address; for example, real
			// import for rate 1 uses 51320 and 4196, and for rate 4 uses 51326 and 4208.
			for (int iRate = 1; iRate <= 4; iRate++)
			{
				objRegisterMap.SetKey(PARAMETER.POWER_REAL, EnergyFlow.Import, iRate);
				objRegisterMap.SetData(51318 + iRate * 2, -1);
                objRegisterMap.SetData(typeof(long), 4192 + iRate * 4, -1);
				objRegisterMap.SetKey(PARAMETER.POWER_REAL, EnergyFlow.Export, iRate);
				objRegisterMap.SetData(51334 + iRate * 2, -1);
                objRegisterMap.SetData(typeof(long), 4224 + iRate * 4, -1);

				objRegisterMap.SetKey(PARAMETER.VAREXT, EnergyFlow.Import, iRate);
				objRegisterMap.SetData(51350 + iRate * 2, -1);
                objRegisterMap.SetData(typeof(long), 4256 + iRate * 4, -1);
				objRegisterMap.SetKey(PARAMETER.VAREXT, EnergyFlow.Export, iRate);
				objRegisterMap.SetData(51366 + iRate * 2, -1);
                objRegisterMap.SetData(typeof(long), 4288 + iRate * 4, -1);

				objRegisterMap.SetKey(PARAMETER.POWER_APPARENT, EnergyFlow.Import, iRate);
				objRegisterMap.SetData(51382 + iRate * 2, -1);
                objRegisterMap.SetData(typeof(long), 4320 + iRate * 4, -1);
				objRegisterMap.SetKey(PARAMETER.POWER_APPARENT, EnergyFlow.Export, iRate);
				objRegisterMap.SetData(51398 + iRate * 2, -1);
                objRegisterMap.SetData(typeof(long), 4352 + iRate * 4, -1);
			}

			objRegisterMap.SetKey(PARAMETER.CURRENT, Demand.Last);
			objRegisterMap.SetData(3876, -1);
			objRegisterMap.SetKey(PARAMETER.CURRENT, Demand.Present);
			objRegisterMap.SetData(3878, -1);
			objRegisterMap.SetKey(PARAMETER.CURRENT, Demand.Predicted);
			objRegisterMap.SetData(3880, -1);
			objRegisterMap.SetKey(PARAMETER.CURRENT, Demand.PeakIn);
			objRegisterMap.SetData(3882, -1);
			// Current demand is added with ScaleConstant 0; power demand entries after this line
			// use scale 3.
			objRegisterMap.ScaleConstant = 3;
			objRegisterMap.SetKey(PARAMETER.POWER_REAL, Demand.Last);
			objRegisterMap.SetData(3764, -1);
			objRegisterMap.SetKey(PARAMETER.POWER_REAL, Demand.Present);
			objRegisterMap.SetData(3766, -1);
			objRegisterMap.SetKey(PARAMETER.POWER_REAL, Demand.Predicted);
			objRegisterMap.SetData(3768, -1);
			objRegisterMap.SetKey(PARAMETER.POWER_REAL, Demand.PeakIn);
			objRegisterMap.SetData(3770, -1);
			objRegisterMap.SetKey(PARAMETER.VAREXT, Demand.Last);
			objRegisterMap.SetData(3780, -1);
			objRegisterMap.SetKey(PARAMETER.VAREXT, Demand.Present);
			objRegisterMap.SetData(3782, -1);
			objRegisterMap.SetKey(PARAMETER.VAREXT, Demand.Predicted);
			objRegisterMap.SetData(3784, -1);
			objRegisterMap.SetKey(PARAMETER.VAREXT, Demand.PeakIn);
			objRegisterMap.SetData(3786, -1);
			objRegisterMap.SetKey(PARAMETER.POWER_APPARENT, Demand.Last);
			objRegisterMap.SetData(3796, -1);
			objRegisterMap.SetKey(PARAMETER.POWER_APPARENT, Demand.Present);
			objRegisterMap.SetData(3798, -1);
			objRegisterMap.SetKey(PARAMETER.POWER_APPARENT, Demand.Predicted);
			objRegisterMap.SetData(3800, -1);
			objRegisterMap.SetKey(PARAMETER.POWER_APPARENT, Demand.PeakIn);
			objRegisterMap.SetData(3802, -1);
		}

		public override DateTime GetEventTimeStamp(PARAMETER eParameter, RANGE eRange)
		{
			// Event time stamps for min and max values are not read from the device; the result is
			// always DateTime.MinValue.
			return DateTime.MinValue;
		}

		public override DateTime GetEventTimeStamp(PARAMETER eParameter, Demand eDemand)
		{
			return DateTime.MinValue;
		}

		public override DateTime GetResetTimeStamp(PARAMETER eParameter, Demand eDemand)
		{
            // Only peak demand resets have time stamps here; other demand kinds go to the base
            // class.
            if (eDemand != Demand.PeakIn && eDemand != Demand.PeakOut)
                return base.GetResetTimeStamp(eParameter, eDemand);

			// Each parameter's time stamp is four words read from its own address; an unlisted
			// parameter keeps -1 and falls through to the base class.
			int iOffset = -1;
			switch (eParameter)
			{
			case PARAMETER.POWER_REAL:
				iOffset = 3771;
				break;
			case PARAMETER.VAREXT:
				iOffset = 3787;
				break;
			case PARAMETER.POWER_APPARENT:
				iOffset = 3803;
				break;
			case PARAMETER.CURRENT:
				iOffset = 3883;
				break;
			}
			if (iOffset >= 0)
			{
				ushort[] lstData = objLink.ReadBlock(iOffset, 4);
				return ConvertToDateTime(lstData, 0);
			}
			return base.GetResetTimeStamp(eParameter, eDemand);
        }

        public override DateTime GetResetTimeStamp(PARAMETER eParameter, RANGE eRange)
        {
			// One time stamp serves all min and max resets, whatever the parameter or range.
			ushort[] lstData = objLink.ReadBlock(27213, 4);
			return ConvertToDateTime(lstData, 0);
        }

		public override DateTime GetResetTimeStamp(PARAMETER eParameter, EnergyType eType)
		{
			// Normal and tariff energy resets each have their own four-word time stamp; other
			// types go to the base class.
			int iOffset = -1;
			switch (eType)
			{
			case EnergyType.Normal:
				iOffset = 3199;
				break;
			case EnergyType.Tariff:
				iOffset = 4191;
				break;
			}
			if (iOffset >= 0)
			{
				ushort[] lstData = objLink.ReadBlock(iOffset, 4);
				return ConvertToDateTime(lstData, 0);
			}
			return base.GetResetTimeStamp(eParameter, eType);
		}
	}
}
