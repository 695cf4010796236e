/*
 * Drives a PELRARO E5X meter over objLink. It turns the base class's generic settings into reads
 * and writes of fixed registers, and hands anything without a register here back to the base
 * class. Most members branch on the link type: Modbus TCP goes through ReadSetting/WriteSetting
 * with REG_NONE, analog or binary inputs, or the link's own clock calls, while other links read
 * and write raw register blocks. Setters write first and then, when VerifyCommands is set, read
 * the value back through the matching getter and report a mismatch through ErrorHandler. Alarm
 * reads go through GetAlertState, which can snapshot the alert register once and reuse it while
 * eAlertGrab is Locked.
 */
using System;
using System.Threading;
using Interface;

namespace Instrument
{
	public abstract class PelraroE5x : Pelraro_Single
    {
		// PELRARO E5X registers
		protected const int REG_SCALE_I = 0x008A;
		protected const int REG_SCALE_V = 0x008B;
		/// <summary>
		/// Holds the signed power-of-ten exponent that MaxSystemPower applies to the raw value read
		/// from 0x0086.
		/// </summary>
		protected const int REG_SCALE_W = 0x008C;
		/// <summary>
		/// Also serves as the register address that PhaseLossVoltageThreshold reads and writes.
		/// </summary>
		protected const int REG_SCALE_E = 0x008D;

		// PELRARO E5X local variables
		private UInt16 iAlertStatus;

		public PelraroE5x() : base()
		{
		}

		public override WiringConfig SystemConfiguration
		{
			set
            {
				WiringConfig objConfig = value;
				// Stays 0 unless the ground and wiring pair matches one of the five codes below,
				// and 0 sends the value to the base setter instead.
				int iWiring = 0;

				if (objConfig.Ground == GROUND.LOCAL)
				{
					if (objConfig.Wiring == WIRING.WYE && objConfig.Neutral)
						iWiring = 10;
					else if (objConfig.Wiring == WIRING.SINGLE && !objConfig.Neutral)
						iWiring = 11;
					else if (objConfig.Wiring == WIRING.SINGLE && objConfig.Neutral)
						iWiring = 12;
					else if (objConfig.Wiring == WIRING.THREE_PH_DELTA && !objConfig.Neutral)
						iWiring = 31;
					else if (objConfig.Wiring == WIRING.DELTA && objConfig.Neutral)
						iWiring = 40;
				}

				if (iWiring > 0)
                {
					// write new configuration
					WriteSetting(0x0081, 2, iWiring);

					// check configuration
					if (this.VerifyCommands && !this.SystemConfiguration.Equals(objConfig))
						ErrorHandler("System Configuration not set to " + objConfig.ToString());
				}
				else
                {
					base.SystemConfiguration = value;
                }
			}
			get
			{
				WiringConfig objConfig;
				// Decodes the same five codes the setter writes, and any other code yields null.
				int iWiring = ReadSetting(0x0081, 2);

				switch (iWiring)
				{
					case 10:
						objConfig = new WiringConfig(WIRING.WYE, true);
						break;
					case 11:
						objConfig = new WiringConfig(WIRING.SINGLE, false);
						break;
					case 12:
						objConfig = new WiringConfig(WIRING.SINGLE, true);
						break;
					case 31:
						objConfig = new WiringConfig(WIRING.THREE_PH_DELTA, false);
						break;
					case 40:
						objConfig = new WiringConfig(WIRING.DELTA, true);
						break;
					default:
						objConfig = null;
						break;
				}

				return objConfig;
			}
		}

		public override decimal GetCTPrimary(PHASE ePhase)
		{
			// Only the all-phase value maps to register 0x0082, and per-phase requests go to the
			// base class.
			if (ePhase == PHASE.All)
				return (ReadSetting(0x0082, 3, 0));
			else
				return base.GetCTPrimary(ePhase);
		}

		public override void SetCTPrimary(PHASE ePhase, decimal dValue)
		{
			if (ePhase == PHASE.All)
			{
				WriteSetting(0x0082, 3, 0, dValue);

				// check setting
				if (this.VerifyCommands)
				{
					if (!this.GetCTPrimary(ePhase).Equals(dValue))
						ErrorHandler("CT Primary not set to " + dValue.ToString());
				}
			}
			else
				base.SetCTPrimary(ePhase, dValue);
		}

		public override decimal GetCTSecondary(PHASE ePhase)
		{
			// Rogowski inputs and per-phase requests defer to the base class. Register code 3
			// reads back as 0.333 and every other code as 1.
			if (ePhase == PHASE.All && !this.bRogowski)
			{
				if (this.ReadSetting(0x0083, 4) == 3)
					return new decimal(0.333);
				else
					return new decimal(1);
			}
			else
				return base.GetCTSecondary(ePhase);
		}

		public override void SetCTSecondary(PHASE ePhase, decimal dValue)
		{
			if (ePhase == PHASE.All)
			{
				// ResetPhaseSetting runs before the Rogowski check, so it is called for every
				// all-phase request.
				ResetPhaseSetting();

				if (!this.bRogowski)
				{
					// Only 1 is written as code 1, and any other value becomes code 3. The
					// read-back allows 0.01 of slack, so a requested 0.33 passes against the 0.333
					// read back, while a requested 5 fails.
					WriteSetting(0x0083, 4, dValue == 1 ? 1 : 3);

					// check setting
					if (this.VerifyCommands && Math.Abs(this.GetCTSecondary(ePhase) - dValue) > 0.01M)
						ErrorHandler("CT Secondary not set to " + dValue.ToString());
				}
			}
			else
				base.SetCTSecondary(ePhase, dValue);
		}

		public override decimal GetVTPrimary(PHASE ePhase)
		{
			if (ePhase == PHASE.All)
				return (ReadSetting(0x0084, 5, 2));
			else
				return base.GetVTPrimary(ePhase);
		}

		public override void SetVTPrimary(PHASE ePhase, decimal dValue)
		{
			if (ePhase == PHASE.All)
			{
				WriteSetting(0x0084, 5, 2, dValue);

				// check setting
				if (this.VerifyCommands)
				{
					if (!this.GetVTPrimary(ePhase).Equals(dValue))
						ErrorHandler("PT Ratio not set to " + dValue.ToString());
				}
			}
			else
				base.SetVTPrimary(ePhase, dValue);
		}

		public override decimal MaxSystemPower
		{
			get
			{
				// Both paths return the result negated and multiplied by 1000.
				if (this.objLink.Type == INTERFACE.Modbus_TCP)
					return (-(ReadSetting(REG_NONE, 0x002D, 3) * 1000));
				else
				{
					UInt16 iValue = this.objLink.ReadValue(0x0086);
					// The scale is read as signed so negative exponents work: a raw 50 with scale
					// -1 gives 50 × 0.1 = 5, returned as -5000.
					Int16 iScale = (Int16)this.objLink.ReadValue(REG_SCALE_W, typeof(Int16));

					return(-Convert.ToDecimal(iValue * Math.Pow(10, iScale)) * 1000);
				}
			}
		}

		public override decimal GetNominalLevel(PARAMETER eParameter)
		{
			switch (eParameter)
			{
				case PARAMETER.VOLTAGE:
					// Voltage is the only parameter with a nominal level register here.
					return (ReadSetting(0x0085, 6, 0));

				default:
					return base.GetNominalLevel(eParameter);
			}
		}

		public override void SetNominalLevel(PARAMETER eParameter, decimal dValue)
		{
			switch (eParameter)
			{
				case PARAMETER.VOLTAGE:
					WriteSetting(0x0085, 6, 0, dValue);
					break;

				default:
					base.SetNominalLevel(eParameter, dValue);
					// Returns rather than breaks, so base-handled parameters skip the read-back
					// below, which only checks the register written above.
					return;
			}

			// check value
			if (this.VerifyCommands)
			{
				if (!this.GetNominalLevel(eParameter).Equals(dValue))
					ErrorHandler("Nominal Level not set to " + dValue.ToString());
			}
		}

		public override decimal PhaseLossVoltageThreshold
		{
			get
			{
				return (ReadSetting(REG_SCALE_E, 8, 0));
			}
			set
			{
				WriteSetting(REG_SCALE_E, 8, 0, value);
				if (this.VerifyCommands)
				{
					if (!this.PhaseLossVoltageThreshold.Equals(value))
						ErrorHandler("PHASE Loss Voltage Threshold not set to " + value.ToString());
				}
			}
		}

		public override decimal PhaseLossImbalanceThreshold
		{
			get
			{
				return (ReadSetting(0x008E, 9, 0));
			}
			set
			{
				WriteSetting(0x008E, 9, 0, value);
				if (this.VerifyCommands)
				{
					if (!this.PhaseLossImbalanceThreshold.Equals(value))
						ErrorHandler("PHASE Loss Imbalance Threshold not set to " + value.ToString());
				}
			}
		}

		public override clsDemandConfig GetDemandConfiguration(PARAMETER eParameter)
		{
			// Only real-power demand is kept in these registers, and other parameters go to the
			// base class.
			if (eParameter != PARAMETER.REAL)
				return base.GetDemandConfiguration(eParameter); 

			decimal dInterval;
			int iSubIntervals;
			bool bSync;

			if (this.objLink.Type == INTERFACE.Modbus_TCP)
			{
				// On Modbus TCP, 6000 units make one minute, so a stored 90000 gives 15 minutes,
				// and sync is not read, so it is always false.
				dInterval = this.ReadSetting(REG_NONE, 0x000B, 0) / 6000M; // minutes
				iSubIntervals = this.ReadSetting(REG_NONE, 0x000A);
				bSync = false;
			}
			else
			{
				// Word 0 holds the subinterval count and word 1 the subinterval length in seconds,
				// so 900 gives 15 minutes.
				UInt16[] lstValues = this.objLink.ReadBlock(0x0094, 2);

				dInterval = Convert.ToDecimal(lstValues[1]) / 60M; // minutes
				iSubIntervals = Convert.ToInt32(lstValues[0]);
				// The sync register is read only when the meter reports the DemandAutoSync
				// attribute, and otherwise sync counts as off. Bit 0 is the flag.
				UInt16 iSync = GetAttribute(EnergyMeter.MeterAttribute.DemandAutoSync) ? this.objLink.ReadValue(0x0096) : (UInt16)0;

				bSync = ((iSync & 1) != 0);
			}

			// A zero interval means command-driven demand, and otherwise the sync bit picks Clock
			// over Timed. The block is always reported as Rolling.
			DemandControl eMethod = (dInterval == 0) ? DemandControl.Command : (bSync) ? DemandControl.Clock: DemandControl.Timed; 
			clsDemandConfig objConfig = new clsDemandConfig(eMethod, DemandBlock.Rolling);
			objConfig.SetInterval(iSubIntervals, dInterval);

			return objConfig;
		}

		public override void SetDemandConfiguration(PARAMETER eParameter, clsDemandConfig objConfig)
		{
			// Only real-power demand with Command, Timed or Clock control and a block other than
			// Sliding is written here, and everything else goes to the base class.
			if (eParameter != PARAMETER.REAL ||
				(objConfig.Control != DemandControl.Command && objConfig.Control != DemandControl.Timed && objConfig.Control != DemandControl.Clock) ||
				objConfig.Block == DemandBlock.Sliding)
				
				base.SetDemandConfiguration(eParameter, objConfig);
			
			else
			{
				// set values
				if (this.objLink.Type == INTERFACE.Modbus_TCP)
				{
					// Command control writes a zero length, which GetDemandConfiguration reads
					// back as Command. Otherwise minutes are scaled by 6000, so 15 becomes 90000.
					this.WriteSetting(REG_NONE, 0x000B, 0, (objConfig.Control == DemandControl.Command) ? 0 : objConfig.SubIntervalDuration * 6000);
					this.WriteSetting(REG_NONE, 0x000A, objConfig.SubIntervalCount);
				}
				else
				{
					// Minutes become seconds, so 15 becomes 900. Convert.ToUInt16 throws
					// OverflowException when the product exceeds 65535, that is, above 1092.25
					// minutes.
					UInt16 iDuration = Convert.ToUInt16((objConfig.Control == DemandControl.Command) ? 0 : (objConfig.SubIntervalDuration * 60));
					UInt16 iCount = Convert.ToUInt16(objConfig.SubIntervalCount);

					// Count goes first and duration second, matching the word order the getter
					// reads from 0x0094.
					this.objLink.WriteBlock(0x0094, iCount, iDuration);
				}

				// check values
				if (this.VerifyCommands && !this.GetDemandConfiguration(eParameter).Equals(objConfig))
					ErrorHandler("Demand Configuration not set to " + objConfig.ToString());
			}
		}

		public override DateTime Clock
		{
			get
			{
				if (this.objLink.Type == INTERFACE.Modbus_TCP)
					return (objLink.ReadDateTime());
				else
				{
					// The three words at 0x009A are decoded by ConvertToDateTime from offset 0.
					UInt16[] lstValues = this.objLink.ReadBlock(0x009A, 3);
					return (ConvertToDateTime(lstValues, 0));
				}
			}
			set
			{
				if (this.objLink.Type == INTERFACE.Modbus_TCP)
					objLink.SetDateTime();
				else
				{
					DateTime dt = value;

					// Each word packs one field in the high byte and one in the low byte, with the
					// year stored as an offset from 2000. Second 30 and minute 15 give 30 × 256 +
					// 15 = 7695 (0x1E0F).
					this.objLink.WriteBlock(0x009A,
						Convert.ToUInt16((dt.Day * 0x100) + dt.Month),
						Convert.ToUInt16((dt.Hour * 0x100) + (dt.Year - 2000)),
						Convert.ToUInt16((dt.Second * 0x100) + dt.Minute));
				}

				// check value
				if (this.VerifyCommands)
				{
					// Modbus TCP waits one second before reading the clock back.
					if (this.objLink.Type == INTERFACE.Modbus_TCP)
						Thread.Sleep(1000);

					// Reports an error only when the read-back clock is more than five seconds
					// later than value.
					if ((this.Clock - value).TotalSeconds > 5)
						ErrorHandler("Clock not set to " + value.ToString());
				}
			}
		}

		public override DispUnits DisplayUnits
		{
			get
			{
				// Code 1 reads as IEEE and any other code as IEC, and the setter writes only 1 or
				// 0.
				return (ReadSetting(0x0088, 7) == 1) ? DispUnits.IEEE : DispUnits.IEC;
			}
			set
			{
				WriteSetting(0x0088, 7, (value == DispUnits.IEEE) ? 1 : 0);

				// check value
				if (this.VerifyCommands && !this.DisplayUnits.Equals(value))
					ErrorHandler("Display Units not set to " + value.ToString());
			}
		}

		public override clsPulseConfig GetPulseConfiguration(int iDigitalOutput)
		{
			switch (iDigitalOutput)
			{
				case 1:
				{
					// Word 0 becomes the pulse value and word 1, negated, becomes SetPulse's third
					// argument, so a stored 3 becomes -3.
					UInt16[] lstSettings = objLink.ReadBlock(0x008F, 2);
					clsPulseConfig objConfig = new clsPulseConfig(PARAMETER.REAL, EnergyFlow.Import);

					objConfig.SetPulse(Convert.ToDecimal(lstSettings[0]), false, -(Convert.ToInt32(lstSettings[1])));

					return objConfig;
				}

				default:
				{
					return base.GetPulseConfiguration(iDigitalOutput);
				}
			}
		}

		public override void SetPulseConfiguration(int iDigitalOutput, clsPulseConfig objConfig)
		{
			switch (iDigitalOutput)
			{
				case 1:
					// validate configuration
					if (objConfig.Parameter != PARAMETER.REAL || objConfig.Direction != EnergyFlow.Import)
					{
						ErrorHandler("Invalid Pulse Configuration: " + objConfig.ToString());
						// Invalid configurations stop here without writing anything.
						return;
					}

					// set pulse size
					this.objLink.WriteValue(0x008F, Convert.ToUInt16(objConfig.WhPerPulse), false);

					// check setting
					if (this.VerifyCommands)
					{
						// Only word 0 is written, so the check compares Weight after a read that
						// also picks up the unchanged word 1.
						if (this.GetPulseConfiguration(iDigitalOutput).Weight != objConfig.Weight)
							ErrorHandler("Pulse Configuration not set to " + objConfig.ToString());
					}

					break;

				default:
					base.SetPulseConfiguration(iDigitalOutput, objConfig);
					break;
			}
		}

		public override int Count(MeterCounter eCounter)
		{
			if (this.objLink.Type == INTERFACE.Modbus_TCP)
			{
				switch (eCounter)
				{
					case MeterCounter.EnergyReset:
						// Analog input numbers here are decimal, and the trailing comments give
						// them in hex.
						return (Convert.ToInt32(objLink.ReadAnalogInput(47))); // 2F inclusive
					case MeterCounter.Startup:
						return (Convert.ToInt32(objLink.ReadAnalogInput(50))); // 32 inclusive
				}
			}
			else
			{
				switch (eCounter)
				{
					case MeterCounter.EnergyReset:
						return (ReadSetting(0x0092, REG_NONE));
					case MeterCounter.Startup:
						return (ReadSetting(0x0097, REG_NONE));
					case MeterCounter.MissedAccumulations:
						WriteSetting(0x464F, REG_NONE, 0x2A4F); // read count now
						return (ReadSetting(0x465D, REG_NONE));
				}
			}

			// Counters not handled above, including MissedAccumulations on Modbus TCP, fall
			// through to the base class.
			return base.Count(eCounter);
		}

		public override void ResetEnergy()
		{
			WriteSetting(0x0080, 1, 0x757E);
		}

		public override void ResetEnergy(PARAMETER eParameter, EnergyType eType)
		{
			switch (eParameter)
			{
				case PARAMETER.REAL:
				case PARAMETER.REACTIVE:
				case PARAMETER.APPARENT:

					switch (eType)
					{
						// Real, reactive and apparent accumulated resets all issue the single
						// command in ResetEnergy(), so a request for any one of them makes the
						// same write.
						case EnergyType.Accumulated:
							ResetEnergy();
							break;

						default:
							base.ResetEnergy(eParameter, eType);
							break;
					}

					break;

				default:
					base.ResetEnergy(eParameter, eType);
					break;
			}
		}

		public override void ResetDemand(Demand eDemand)
		{
			switch (eDemand)
			{
				case Demand.PeakIn:
				case Demand.PeakOut:
					WriteSetting(0x0080, 1, 0x52DC); // resets all peaks at once
					break;

				case Demand.Interval:
				case Demand.Subinterval:
					WriteSetting(0x0080, 1, 0x52DB); // reset demand and all peaks at once
					break;

				default:
					base.ResetDemand(eDemand);
					break;
			}
		}

		public override void ReadAlarm(clsAlarmKey objAlarmKey, AlarmParam eAlarmParam)
		{
			// A fresh status object is created first, so requests other than State, and keys with
			// no mapped bit, leave objAlarmStatus empty.
			objAlarmStatus = new clsAlarmStatus();

			if (eAlarmParam != AlarmParam.State)
				return;

			int iBit;

			if (objAlarmKey.Parameter == PARAMETER.FREQ && objAlarmKey.Trigger == AlarmTrigger.MultiLevel)
			{
				// Frequency multi-level alarms use alert bit 6 and apply to all phases at once.
				objAlarmStatus.SetState(PHASE.All, GetAlertState(6));
				return;
			}

			for (int iPhase = 0; iPhase < EnergyMeter.lstStandardPhases.Length; iPhase++)
			{
				iBit = -1;

				// Each parameter owns a block of alert bits indexed by phase position: line
				// voltage from 0, current from 3, voltage from 8 and power factor from 11. For
				// example, a current Over alarm at phase index 1 reads bit 4. Triggers not listed
				// leave iBit at -1 and set no state.
				switch (objAlarmKey.Parameter)
				{
					case PARAMETER.LINE_VOLTAGE:

						if (objAlarmKey.Trigger == AlarmTrigger.Over || objAlarmKey.Trigger == AlarmTrigger.MultiLevel)
							iBit = iPhase;

						break;

					case PARAMETER.CURRENT:

						if (objAlarmKey.Trigger == AlarmTrigger.Over || objAlarmKey.Trigger == AlarmTrigger.MultiLevel)
							iBit = iPhase + 3;

						break;

					case PARAMETER.VOLTAGE:

						if (objAlarmKey.Trigger == AlarmTrigger.Under || objAlarmKey.Trigger == AlarmTrigger.MultiLevel || objAlarmKey.Trigger == AlarmTrigger.Imbalance)
							iBit = iPhase + 8;

						break;

					case PARAMETER.PF:

						if (objAlarmKey.Trigger == AlarmTrigger.MultiLevel)
							iBit = iPhase + 11;

						break;
				}

				if (iBit >= 0)
					objAlarmStatus.SetState(EnergyMeter.lstStandardPhases[iPhase], GetAlertState(iBit));
			}
		}

		private bool GetAlertState(int iBit)
		{
			UInt16 iAlertStatus = 0;

			// Modbus TCP reads the alert as a binary input numbered one above the bit, so bit 4 is
			// input 5.
			if (objLink.Type == INTERFACE.Modbus_TCP)
				return objLink.ReadBinaryInput((UInt32)(iBit + 1));
			else
			{
				// grab the alert status
				if (this.eAlertGrab == EnergyMeter.AlertGrab.Locked)
					iAlertStatus = this.iAlertStatus; // use current status
				else
				{
					// When eAlertGrab is Armed, this read is kept in the field and the grab
					// becomes Locked. Later calls then reuse that snapshot until eAlertGrab
					// changes, so all phases of one alarm see the same register value.
					iAlertStatus = this.objLink.ReadValue(0x0091);

					if (this.eAlertGrab == EnergyMeter.AlertGrab.Armed)
					{
						this.iAlertStatus = iAlertStatus;
						this.eAlertGrab = EnergyMeter.AlertGrab.Locked;
					}
				}

				// return the alert state for the selected phase
				return ((iAlertStatus & (1 << iBit)) != 0);
			}
		}
	}
}
