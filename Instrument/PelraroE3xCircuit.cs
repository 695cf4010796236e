/*
 * Drives one branch-circuit power monitor over objLink by reading and writing numbered device
 * registers. Startup must run first. It reads the panel, circuit, channel, serial and firmware
 * words, picks a feature letter from the device ID, and then builds the register map from the
 * channel count, feature letter, THD flag and relative-angle flag it just stored. The overridden
 * getters, setters and reset methods handle the phases, parameters and triggers named in their
 * code and pass other cases to the base class. Alarm reads fill the inherited objAlarmStatus, and
 * alert bits can be frozen in iAlertStatus through the eAlertGrab state.
 */
using System;
using Instrument;

namespace Instrument
{
	/// <summary>
	/// This class contains methods to Control/Monitor the Pelraro E3x Power Monitor
	/// </summary>
	public class PelraroE3xCircuit : Pelraro_Single
	{
		#region Constants
		/// <summary>
		/// These are register addresses passed as the last SetData argument in InitRegisterMap:
		/// REG_SCALE_I for the power factor entries, REG_SCALE_V for voltage, REG_SCALE_W for power
		/// and REG_SCALE_E for the uint energy entries.
		/// </summary>
		protected const int REG_SCALE_E = 0x2741;
		protected const int REG_SCALE_W = 0x2743;
		protected const int REG_SCALE_I = 0x2744;
		protected const int REG_SCALE_V = 0x2745;
		#endregion//Constants

		#region Variables
		/// <summary>
		/// Startup takes the panel number from the high byte of the first identity word plus one,
		/// so it starts at 1, and takes the circuit number from the raw low byte.
		/// </summary>
		private int iPanelNumber;
		private int iCircuitNumber;
		/// <summary>
		/// The channel count feeds SystemConfiguration and the register map's PhaseCount, so it
		/// must be read before InitRegisterMap runs.
		/// </summary>
		private int iChannelCount;
		private int[] lstChannels;
		/// <summary>
		/// The feature letter is 'A', 'B' or 'C', chosen from the device ID. With 'C', voltage
		/// alarms go to the base class, ReadAlarm answers only power factor, and the register map
		/// stops after the power factor entries.
		/// </summary>
		private char cFeature;
		private bool bRelativeAngle;
		private bool bHasTHD;
		/// <summary>
		/// This is the alert word cached by GetAlertState while eAlertGrab is Locked.
		/// </summary>
		private ushort iAlertStatus;
		#endregion

		#region Constructors
		public PelraroE3xCircuit() : base()
		{
		}
		/// <summary>
		/// Startup keeps any non-null first and second strings as Manufacturer and Model and fills
		/// null ones with defaults.
		/// </summary>
		public PelraroE3xCircuit(string[] lstIDStrings) : this()
		{
			lstDeviceID = lstIDStrings;
		}
		#endregion

		#region Init Methods
		/// <summary>
		/// This method verifies communication
		/// </summary>
		public override void Startup()
		{
			// The guard makes Startup run once; later calls do nothing while IsInitialized stays
			// true.
			if(!IsInitialized)
			{
				base.Startup();
				if(lstDeviceID == null)
					lstDeviceID = new string[3];
				if(lstDeviceID[0] == null)
					lstDeviceID[0] = "Pelraro";
				if(lstDeviceID[1] == null)
					lstDeviceID[1] = "E3x";

				try
				{
					// The five words from 0x270F are: word 0 with panel and circuit packed as
					// bytes, word 1 the channel count, and words 2 to 4 of which only the low
					// bytes are kept. For example, 0x0105 gives panel 2, circuit 5.
					ushort[] ausBlock = objLink.ReadBlock(0x270F, 5);
					this.iPanelNumber = ausBlock[0] / 0x100 + 1;
					this.iCircuitNumber = ausBlock[0] % 0x100;
					this.iChannelCount = ausBlock[1];
					this.lstChannels = new int[3];
					for(int i = 0; i < 3; i++)
						this.lstChannels[i] = ausBlock[i + 2] % 0x100;
					
					//Format Device ID strings
					this.Manufacturer = this.lstDeviceID[0];
					this.Model = this.lstDeviceID[1];

					// The identity block holds two serial words, two firmware words and the device
					// ID, in that order.
					ausBlock = objLink.ReadBlock(0x0000, 5);
					//Serial Number
					uint uiSerial = ((uint)ausBlock[0] << 16) + ausBlock[1];
					// The serial number joins the high word and then the low word as eight hex
					// digits, so 0x0012 and 0x3456 give "00123456". The firmware words count
					// thousandths, so 1234 prints as 1.234.
					this.SerialNumber = uiSerial.ToString("X8");
					//Firmware Version
					this.FirmwareVersion = "RS" + (ausBlock[2] / 1000.0f).ToString("0.000") + "/OS" + (ausBlock[3] / 1000.0f).ToString("0.000");
					//Device ID
					iDeviceID = ausBlock[4];
					// An unknown ID goes to ErrorHandler and leaves cFeature at its default '\0',
					// which later code treats like 'A' or 'B' because it tests only for 'C'.
					switch(iDeviceID)
					{
						case 0x3B45: cFeature = 'C'; break;
						case 0x3B46: cFeature = 'B'; break;
						case 0x3B47: cFeature = 'A'; break;
						default: this.ErrorHandler("Invalid Device ID = " + iDeviceID); break;
					}
					// THD support is judged from the second firmware word. A value above 1024,
					// such as 1025 (shown as OS1.025), adds the THD entries to the register map.
					this.bHasTHD = ausBlock[3] > 1024;
					// Bit 1 of user-defined register 0xF240 picks the key used for the individual
					// angle entries in InitRegisterMap. Bit 7 of the same register is the demand
					// clock-sync flag.
					ushort usReading = objLink.ReadValue(0xF240);
					this.bRelativeAngle = (usReading & 0x0002) != 0x0000;
				}
				catch(Exception e)
				{
					// A failed read lands here, and any field not yet assigned keeps its default;
					// for example, the channel count stays 0.
					this.ErrorHandler("Could not be initialized - " + e.Message);
				}

				// These calls sit outside the try block. If ErrorHandler returns, the map is built
				// and IsInitialized is set even after a failed read, using whatever fields were
				// stored.
				this.SetAttributes(new MeterAttribute[]{MeterAttribute.RelativeAlarms, MeterAttribute.TieredAlarms, MeterAttribute.EnergySnapshot});
				InitRegisterMap();

				IsInitialized = true;
			}
		}
		#endregion

		#region Properties - Overriden
		/// <summary>
		/// Gets the Panel number or CT Panel Number of the device
		/// </summary>
		public override int PanelNumber
		{
			get
			{
				return this.iPanelNumber;
			}
		}
		/// <summary>
		/// Gets the Branch Circuit Number or CT Block Number of the device
		/// </summary>
		public override int CircuitNumber
		{
			get
			{
				return this.iCircuitNumber;
			}
		}
		/// <summary>
		/// Gets the wiring configuration from the number of channels configured
		/// </summary>
		public override WiringConfig SystemConfiguration
		{
			get
			{
				// Only 1 to 3 channels map to a wiring configuration. Any other count, including 0
				// after a failed Startup, goes to ErrorHandler, and the result is null if that
				// returns.
				if(this.iChannelCount >= 1 && this.iChannelCount <= 3)
					return new WiringConfig(this.iChannelCount, true);
				else
					this.ErrorHandler("Invalid channel count: " + this.iChannelCount);
				return null;
			}
		}
		/// <summary>
		/// Gets the CT Primary Rating
		/// </summary>
		/// <param name="ePhase">Phase</param>
		public override decimal GetCTPrimary(PHASE ePhase)
		{
			ushort usReading;
			// PHASE.All uses one shared register. Phases A to C use 0x2811 offset by 200 per phase
			// integer value, so a value of 1 gives 0x28D9. Other phases go to the base class.
			if(ePhase == PHASE.All)
				usReading = objLink.ReadValue(0x2749);
			else if(ePhase >= PHASE.A && ePhase <= PHASE.C)
				usReading = objLink.ReadValue(0x2811 + 200 * (int)ePhase);
			else
				return base.GetCTPrimary(ePhase);
			
			// A reading of 0x8000 is reported as decimal.MaxValue rather than as 32768.
			if(usReading == 0x8000)
				return decimal.MaxValue;

			return Convert.ToDecimal(usReading);
		}
		/// <summary>
		/// Sets the CT Primary Rating of the device
		/// </summary>
		/// <param name="ePhase">Phase</param>
		/// <param name="dValue">CT Primary</param>
		public override void SetCTPrimary(PHASE ePhase, decimal dValue)
		{
			// Convert.ToUInt16 rounds to the nearest integer, with ties to even, and throws
			// OverflowException outside 0 to 65535 before anything is written. For example, 100.4
			// is written as 100.
			ushort usPrimary = Convert.ToUInt16(dValue);

			// i stays -1 for phases this device does not address, and that sends the call to the
			// base class.
			int i = -1;
			if(ePhase == PHASE.All)
				i = 0x2749;
			else if(ePhase >= PHASE.A && ePhase <= PHASE.C)
				i = 0x2811 + 200 * (int)ePhase;
			
			if(i >= 0)
			{
				objLink.WriteValue(i, usPrimary, false);

				if(VerifyCommands)
				{
					// The read-back is compared as an exact decimal. So 100.4 reads back as 100
					// and reaches ErrorHandler, and 32768 reads back as decimal.MaxValue.
					if(!GetCTPrimary(ePhase).Equals(dValue))
						ErrorHandler("CT Primary not set to " + dValue.ToString());
				}
			}
			else
				base.SetCTPrimary(ePhase, dValue);
		}
		/// <summary>
		/// Gets the breaker size
		/// </summary>
		/// <param name="ePhase">Phase</param>
		public override decimal GetBreakerSize(PHASE ePhase)
		{
			ushort usReading;
			// Breaker registers sit one address above the matching CT primary registers and follow
			// the same 0x8000 rule.
			if(ePhase == PHASE.All)
				usReading = objLink.ReadValue(0x274A);
			else if(ePhase >= PHASE.A && ePhase <= PHASE.C)
				usReading = objLink.ReadValue(0x2812 + 200 * (int)ePhase);
			else
				return base.GetBreakerSize(ePhase);
			
			if(usReading == 0x8000)
				return decimal.MaxValue;

			return Convert.ToDecimal(usReading);
		}
		/// <summary>
		/// Sets the breaker size of the device
		/// </summary>
		/// <param name="ePhase">Phase</param>
		/// <param name="dValue">Breaker size</param>
		public override void SetBreakerSize(PHASE ePhase, decimal dValue)
		{
			// The same rounding and overflow rules as SetCTPrimary apply to the breaker size.
			ushort usPrimary = Convert.ToUInt16(dValue);

			int i = -1;
			if(ePhase == PHASE.All)
				i = 0x274A;
			else if(ePhase >= PHASE.A && ePhase <= PHASE.C)
				i = 0x2812 + 200 * (int)ePhase;
			
			if(i >= 0)
			{
				objLink.WriteValue(i, usPrimary, false);

				if(VerifyCommands)
				{
					// The exact comparison means a fractional or 32768 breaker size fails
					// verification, as in SetCTPrimary.
					if(!GetBreakerSize(ePhase).Equals(dValue))
						ErrorHandler("Breaker Size not set to " + dValue.ToString());
				}
			}
			else
				base.SetBreakerSize(ePhase, dValue);
		}
		#endregion

		#region Properties - New
		/// <summary>
		/// This method returns the demand configuration of the parameter
		/// </summary>
		/// <param name="eParameter">Parameter</param>
		/// <exception cref="EnergyMeterException"></exception>
		public override clsDemandConfig GetDemandConfiguration(PARAMETER eParameter)
		{
			// Only the Power demand is held on this device; other parameters go to the base class.
			if(eParameter != PARAMETER.Power)
				return base.GetDemandConfiguration(eParameter);
				
			decimal dBlock;
			int iFreezes;
			
			// Word 0 at 0x46 is the sub-interval count. Word 1 is divided by 60 for the interval
			// length, so 900 gives 15.
			ushort[] ausBlock = objLink.ReadBlock(0x46, 2);
			bool bClockSynced = GetUserDefinedBit(0x0007);
			dBlock = Convert.ToDecimal(ausBlock[1]) / 60;
			iFreezes = Convert.ToInt32(ausBlock[0]);

			// A zero length means Command control. Otherwise bit 7 of 0xF240 chooses Clock over
			// Timed. The block type is always reported as Rolling.
			clsDemandConfig objConfig = new clsDemandConfig(dBlock == 0 ? DemandControl.Command : bClockSynced ? DemandControl.Clock : DemandControl.Timed, DemandBlock.Rolling);
			objConfig.SetInterval(iFreezes, dBlock);

			return objConfig;
		}
		/// <summary>
		/// This method configures the demand parameter
		/// </summary>
		/// <param name="eParameter">Parameter</param>
		/// <param name="objConfig">Demand Configuration</param>
		/// <exception cref="EnergyMeterException"></exception>
		public override void SetDemandConfiguration(PARAMETER eParameter, clsDemandConfig objConfig)
		{
			// A null configuration is ignored without error.
			if(objConfig == null)
				return;

			if(eParameter == PARAMETER.Power)
			{
				if(objConfig.Control == DemandControl.Command || objConfig.Control == DemandControl.Timed || objConfig.Control == DemandControl.Clock)
				{
					// Sliding blocks and other control modes fall through to the base class.
					if(objConfig.Block != DemandBlock.Sliding)
					{
						// Command mode writes length 0, which GetDemandConfiguration reads back as
						// Command. Other modes multiply by 60, so 15 becomes 900, and a fractional
						// product is rounded.
						ushort usBlock = objConfig.Control == DemandControl.Command ? (ushort)0 : Convert.ToUInt16(objConfig.SubIntervalDuration * 60);
						ushort usFreezes = Convert.ToUInt16(objConfig.SubIntervalCount);
						bool bClockSync = objConfig.Control == DemandControl.Clock;
						// The clock-sync bit is written before the demand block.
						SetUserDefinedBit(0x0007, ref bClockSync);
						
						// The word order matches the read: count first, then length.
						objLink.WriteBlock(0x46, new object[]{usFreezes, usBlock});
						
						if(VerifyCommands)
						{
							// The check rebuilds the configuration through GetDemandConfiguration,
							// which always reports Rolling, and relies on clsDemandConfig.Equals.
							if(!GetDemandConfiguration(eParameter).Equals(objConfig))
								ErrorHandler("Demand Configuration not set to " + objConfig.ToString());
						}
						// Returning here keeps a handled configuration from also reaching the base
						// class.
						return;
					}
				}
			}
			base.SetDemandConfiguration(eParameter, objConfig);
		}
		/// <summary>
		/// This method returns an alarm setting
		/// </summary>
		/// <param name="objKey">Alarm Key</param>
		/// <exception cref="EnergyMeterException"></exception>
		public override clsAlarmConfig GetAlarmConfiguration(clsAlarmKey objKey)
		{
			// A trigger not listed below leaves objAlarmConfig null, and null is returned.
			clsAlarmConfig objAlarmConfig = null;
			ushort[] ausReading = null;

			switch(objKey.Parameter)
			{
				case PARAMETER.Voltage:
					// On feature 'C' devices, voltage alarms are handled by the base class.
					if(cFeature == 'C')
						return base.GetAlarmConfiguration(objKey);
					switch(objKey.Trigger)
					{
						case AlarmTrigger.MultiLevel:
						case AlarmTrigger.MultiLatch:
							// The scaling is 10 raised to the signed value at 0x00F3. For example,
							// -1 gives 0.1, so a raw 2400 becomes 240.0.
							decimal dScaling = (decimal)Math.Pow(10, (short)objLink.ReadValue(0x00F3, typeof(short)));
							// The 0x00EB block holds High delay, Low delay, High threshold, Low
							// threshold and hysteresis in tenths, in that order. Both triggers
							// read this same block.
							ausReading = objLink.ReadBlock(0x00EB, 5);
							
							objAlarmConfig = new clsAlarmConfig(false);
							objAlarmConfig.SetLevel(AlarmLevel.High, Convert.ToDecimal(ausReading[2]) * dScaling, Convert.ToDecimal(ausReading[0]));
							objAlarmConfig.SetLevel(AlarmLevel.Low, Convert.ToDecimal(ausReading[3]) * dScaling, Convert.ToDecimal(ausReading[1]));
							// Hysteresis is stored in tenths, so 25 gives 2.5.
							objAlarmConfig.Hysteresis = Convert.ToDecimal(ausReading[4]) / 10;
							break;
					}
					break;
				case PARAMETER.Power_Factor:
					switch(objKey.Trigger)
					{
						case AlarmTrigger.MultiLevel:
							// MultiLevel power factor comes from two blocks: 0x00AE holds High,
							// Low and hysteresis, and 0x00E6 holds HHigh and LLow, all in tenths,
							// so 850 gives 85.0.
							ausReading = objLink.ReadBlock(0x00AE, 3);
							objAlarmConfig = new clsAlarmConfig(true);
							objAlarmConfig.SetLevel(AlarmLevel.High, Convert.ToDecimal(ausReading[0]) / 10);
							objAlarmConfig.SetLevel(AlarmLevel.Low, Convert.ToDecimal(ausReading[1]) / 10);
							objAlarmConfig.Hysteresis = Convert.ToDecimal(ausReading[2]) / 10;
							ausReading = objLink.ReadBlock(0x00E6, 2);
							objAlarmConfig.SetLevel(AlarmLevel.HHigh, Convert.ToDecimal(ausReading[0]) / 10);
							objAlarmConfig.SetLevel(AlarmLevel.LLow, Convert.ToDecimal(ausReading[1]) / 10);
							break;
						case AlarmTrigger.MultiLatch:
							// In the ten words, 0 to 3 are delays for HHigh, High, Low and LLow, 4
							// and 5 are the On and Off words, and 6 to 9 are thresholds in tenths.
							// SetAlarmConfiguration writes the same layout.
							ausReading = objLink.ReadBlock(0x00A4, 10);
							objAlarmConfig = new clsAlarmConfig(true);
							objAlarmConfig.SetLevel(AlarmLevel.HHigh, Convert.ToDecimal(ausReading[6]) / 10, Convert.ToDecimal(ausReading[0]));
							objAlarmConfig.SetLevel(AlarmLevel.High, Convert.ToDecimal(ausReading[7]) / 10, Convert.ToDecimal(ausReading[1]));
							objAlarmConfig.SetLevel(AlarmLevel.Low, Convert.ToDecimal(ausReading[8]) / 10, Convert.ToDecimal(ausReading[2]));
							objAlarmConfig.SetLevel(AlarmLevel.LLow, Convert.ToDecimal(ausReading[9]) / 10, Convert.ToDecimal(ausReading[3]));
							// On and Off get only the raw word as their single value. The setter
							// writes these two words from GetLevelDelay.
							objAlarmConfig.SetLevel(AlarmLevel.On, Convert.ToDecimal(ausReading[4]));
							objAlarmConfig.SetLevel(AlarmLevel.Off, Convert.ToDecimal(ausReading[5]));
							break;
					}
					break;
				default:
					return base.GetAlarmConfiguration(objKey);
			}

			return objAlarmConfig;
		}
            
		/// <summary>
		/// This method configures an alarm
		/// </summary>
		/// <param name="objKey">Alarm Key</param>
		/// <param name="objConfig">Alarm Configuration</param>
		/// <exception cref="EnergyMeterException"></exception>
		public override void SetAlarmConfiguration(clsAlarmKey objKey, clsAlarmConfig objConfig)
		{
			// A trigger not listed below writes nothing and does not call the base class.
			object[] ausWriteData = null;
			
			switch(objKey.Parameter)
			{
				case PARAMETER.Voltage:
					if(cFeature == 'C')
					{
						base.SetAlarmConfiguration(objKey, objConfig);
						return;
					}
					switch(objKey.Trigger)
					{
						case AlarmTrigger.MultiLevel:
							// The scaling is read again before each write, so thresholds are
							// divided by the current value; 240.0 with 0.1 scaling writes 2400.
							// The three words at 0x00ED are words 2 to 4 of the getter's block, so
							// the delays are left alone.
							decimal dScaling = (decimal)Math.Pow(10, (short)objLink.ReadValue(0x00F3, typeof(short)));
							ausWriteData = new object[3];
							ausWriteData[0] = Convert.ToUInt16(objConfig.GetLevelThreshold(AlarmLevel.High) / dScaling);
							ausWriteData[1] = Convert.ToUInt16(objConfig.GetLevelThreshold(AlarmLevel.Low) / dScaling);
							ausWriteData[2] = Convert.ToUInt16(objConfig.Hysteresis * 10);
							objLink.WriteBlock(0x00ED, ausWriteData);
							break;
						case AlarmTrigger.MultiLatch:
							// MultiLatch writes the first four words of the 0x00EB block, delays
							// then thresholds, and leaves hysteresis alone.
							dScaling = (decimal)Math.Pow(10, (short)objLink.ReadValue(0x00F3, typeof(short)));
							ausWriteData = new object[4];
							ausWriteData[0] = Convert.ToUInt16(objConfig.GetLevelDelay(AlarmLevel.High));
							ausWriteData[1] = Convert.ToUInt16(objConfig.GetLevelDelay(AlarmLevel.Low));
							ausWriteData[2] = Convert.ToUInt16(objConfig.GetLevelThreshold(AlarmLevel.High) / dScaling);
							ausWriteData[3] = Convert.ToUInt16(objConfig.GetLevelThreshold(AlarmLevel.Low) / dScaling);
							objLink.WriteBlock(0x00EB, ausWriteData);
							break;
					}
					break;
				case PARAMETER.Power_Factor:
					switch(objKey.Trigger)
					{
						case AlarmTrigger.MultiLevel:
							ausWriteData = new object[3];
							// Values are multiplied by 10 to store tenths. A negative result or
							// one above 65535 makes Convert.ToUInt16 throw before the block is
							// written.
							ausWriteData[0] = Convert.ToUInt16(objConfig.GetLevelThreshold(AlarmLevel.High) * 10);
							ausWriteData[1] = Convert.ToUInt16(objConfig.GetLevelThreshold(AlarmLevel.Low) * 10);
							ausWriteData[2] = Convert.ToUInt16(objConfig.Hysteresis * 10);
							objLink.WriteBlock(0x00AE, ausWriteData);
							ausWriteData = new object[2];
							ausWriteData[0] = Convert.ToUInt16(objConfig.GetLevelThreshold(AlarmLevel.HHigh) * 10);
							ausWriteData[1] = Convert.ToUInt16(objConfig.GetLevelThreshold(AlarmLevel.LLow) * 10);
							objLink.WriteBlock(0x00E6, ausWriteData);
							break;
						case AlarmTrigger.MultiLatch:
							// The ten words are six delays (HHigh, High, Low, LLow, On, Off)
							// followed by four thresholds in tenths, matching the getter's layout.
							ausWriteData = new object[10];
							int iIndex = 0;
							foreach(AlarmLevel eLevel in new AlarmLevel[]{AlarmLevel.HHigh, AlarmLevel.High, AlarmLevel.Low, AlarmLevel.LLow, AlarmLevel.On, AlarmLevel.Off})
								ausWriteData[iIndex++] = Convert.ToUInt16(objConfig.GetLevelDelay(eLevel));
							foreach(AlarmLevel eLevel in new AlarmLevel[]{AlarmLevel.HHigh, AlarmLevel.High, AlarmLevel.Low, AlarmLevel.LLow})
								ausWriteData[iIndex++] = Convert.ToUInt16(objConfig.GetLevelThreshold(eLevel) * 10);
							objLink.WriteBlock(0x00A4, ausWriteData);
							break;
					}
					break;
				default:
					base.SetAlarmConfiguration(objKey, objConfig);
					break;
			}
		}
        #endregion
        
		#region Control Methods
		/// <summary>
		/// This returns bit iBit of register 0xF240; bit 7, for example, tests mask 0x0080.
		/// </summary>
		private bool GetUserDefinedBit(int iBit)
		{
			ushort usReading = objLink.ReadValue(0xF240);
			return (usReading & (0x0000001 << iBit)) != 0x0000;
		}
		/// <summary>
		/// Reading the register first and then setting or clearing one bit keeps the others. With
		/// VerifyCommands on, a mismatch replaces bState with the device's actual bit before
		/// ErrorHandler, so the caller's variable matches the device.
		/// </summary>
		private void SetUserDefinedBit(int iBit, ref bool bState)
		{
			ushort us = objLink.ReadValue(0xF240);
			if(bState)
				us |= (ushort)(0x0000001 << iBit);
			else
				us &= (ushort)~(0x0000001 << iBit);
			objLink.WriteValue(0xF240, us, false);

			if(VerifyCommands)
			{
				bool bActual = GetUserDefinedBit(iBit);
				if(bState != bActual)
				{
					bState = bActual;
					ErrorHandler("User Defined Bit " + iBit.ToString("0") + " not set to " + bState.ToString());
				}
			}
		}
		/// <summary>
		/// Resets the maximum and minimum values
		/// </summary>
		public override void ResetMinMax()
		{
			// Each reset writes a command code to 0x2748, the same register that ResetEnergy and
			// ResetDemand use with other codes.
			objLink.WriteValue(0x2748, (ushort)0x74B5, false);
		}
		/// <summary>
		/// Resets the maximum and minimum values
		/// </summary>
		/// <param name="eParameter">Parameter</param>
		/// <param name="eQuality">Quality</param>
		public override void ResetMinMax(PARAMETER eParameter, QUALITY eQuality)
		{
			// Only Max for Power or Power_Factor uses the device command. All other combinations
			// call the base class's parameterless ResetMinMax.
			if(eParameter == PARAMETER.Power || eParameter == PARAMETER.Power_Factor)
			{
				if(eQuality == QUALITY.Max)
				{
					ResetMinMax();
					return;
				}
			}
			base.ResetMinMax();
		}
		/// <summary>
		/// This method Resets the accumulated energy.
		/// </summary>
		/// <exception cref="EnergyMeterException"></exception>
		public override void ResetEnergy()
		{
			objLink.WriteValue(0x2748, (ushort)0x27DB, false);
		}
		/// <summary>
		/// This method Resets the accumulated energy.
		/// </summary>
		/// <param name="eParameter">Meter Par</param>
		/// <param name="eType">Flow Type</param>
		/// <exception cref="EnergyMeterException"></exception>
		public override void ResetEnergy(PARAMETER eParameter, EnergyType eType)
		{
			// Only accumulated Power energy uses the device command. Other combinations call the
			// base class's parameterless ResetEnergy.
			if(eParameter == PARAMETER.Power && eType == EnergyType.Accumulated)
			{
				ResetEnergy();
				return;
			}
			base.ResetEnergy();
		}
		/// <summary>
		/// This method resets the demand registers for the specified demands.
		/// </summary>
		/// <param name="eDemand">Demand Type</param>
		/// <exception cref="EnergyMeterException"></exception>
		public override void ResetDemand(Demand eDemand)
		{
			// Only PeakIn demand has a device command here.
			if(eDemand == Demand.PeakIn)
				objLink.WriteValue(0x2748, (ushort)0x4E81, false);
			else
				base.ResetDemand(eDemand);
		}
		/// <summary>
		/// This method resets the alarm latches for the specified parameter and level
		/// </summary>
		/// <param name="eParameter">Measurement</param>
		/// <param name="eLevel">Level</param>
		/// <param name="eAlarmParam">Alarm parameter</param>
		/// <exception cref="EnergyMeterException"></exception>
		public override void ResetAlarm(PARAMETER eParameter, AlarmLevel eLevel, AlarmParam eAlarmParam)
		{
			// The bit positions follow ReadAlarm's lstLevels order, from HHigh at 0 to Off at 4.
			// 0x274B is the first of the four state registers ReadAlarm reads for power factor.
			// Other levels, alarm parameters or parameters go to the base class.
			int iBit = -1;
			if(eParameter == PARAMETER.Power_Factor && eAlarmParam == AlarmParam.State)
			{
				switch(eLevel)
				{
					case AlarmLevel.HHigh: iBit = 0; break;
					case AlarmLevel.High: iBit = 1; break;
					case AlarmLevel.Low: iBit = 2; break;
					case AlarmLevel.LLow: iBit = 3; break;
					case AlarmLevel.Off: iBit = 4; break;
				}
				if(iBit >= 0)
				{
					// Only the chosen bit is cleared; for example, Low clears mask 0x0004.
					ushort us = objLink.ReadValue(0x274B);
					us &= (ushort)~(1 << iBit);
					objLink.WriteValue(0x274B, us, false);
					return;
				}
			}
			base.ResetAlarm(eParameter, eLevel, eAlarmParam);
		}
		#endregion //Control Methods

		#region Read Methods
		/// <summary>
		/// This method reads an alarm status
		/// </summary>
		/// <param name="objAlarmKey">Alarm Key</param>
		/// <param name="eAlarmParam">Alarm parameter</param>
		/// <exception cref="EnergyMeterException"></exception>
		public override void ReadAlarm(clsAlarmKey objAlarmKey, AlarmParam eAlarmParam)
		{
			// This order sets the bit position in each power factor state word and the slot within
			// each group of five count registers.
			AlarmLevel[] lstLevels = new AlarmLevel[]{AlarmLevel.HHigh, AlarmLevel.High, AlarmLevel.Low, AlarmLevel.LLow, AlarmLevel.Off};

			// The status is replaced on every call, so an unsupported combination leaves an empty
			// status rather than the previous one.
			objAlarmStatus = new clsAlarmStatus();
			
			// Only instantaneous alarms are read. Feature 'C' devices answer only for power
			// factor.
			if(objAlarmKey.Measurement != Measurement.Instantaneous)
				return;
			if(this.cFeature == 'C' && objAlarmKey.Parameter != PARAMETER.Power_Factor)
				return;
			
			switch(objAlarmKey.Parameter)
			{
				case PARAMETER.Line:
					// The Line under-alarm is alert bit 1.
					if(eAlarmParam == AlarmParam.State && objAlarmKey.Trigger == AlarmTrigger.Under)
						objAlarmStatus.SetState(PHASE.All, GetAlertState(1));
					break;
				case PARAMETER.Voltage:
					switch(objAlarmKey.Trigger)
					{
						case AlarmTrigger.MultiLatch:
							switch(eAlarmParam)
							{
								case AlarmParam.State:
									// One word per standard phase is read from 0x00F0 and indexed
									// by the phase's integer value. Bits 0 and 1 are the latched
									// High and Low states; MultiLevel uses bits 8 and 9 of the
									// same words.
									ushort[] ausReading3 = objLink.ReadBlock(0x00F0, lstStandardPhases.Length);
									foreach(PHASE ePhase in lstStandardPhases)
									{
										objAlarmStatus.SetState(ePhase, AlarmLevel.High, GetBitState(ausReading3[(int)ePhase], 0));
										objAlarmStatus.SetState(ePhase, AlarmLevel.Low, GetBitState(ausReading3[(int)ePhase], 1));
									}
									break;
							}
							break;
						case AlarmTrigger.MultiLevel:
							switch(eAlarmParam)
							{
								case AlarmParam.State:
									ushort[] ausReading4 = objLink.ReadBlock(0x00F0, lstStandardPhases.Length);
									foreach(PHASE ePhase in lstStandardPhases)
									{
										objAlarmStatus.SetState(ePhase, AlarmLevel.High, GetBitState(ausReading4[(int)ePhase], 8));
										objAlarmStatus.SetState(ePhase, AlarmLevel.Low, GetBitState(ausReading4[(int)ePhase], 9));
									}
									break;
							}
							break;
						case AlarmTrigger.Either:
						case AlarmTrigger.Over:
							if(eAlarmParam == AlarmParam.State)
							{
								// Over and Either voltage alerts use one alert bit per standard
								// phase, starting at bit 2, so the third phase in the list reads
								// bit 4.
								for(int i = 0; i < lstStandardPhases.Length; i++)
									objAlarmStatus.SetState(lstStandardPhases[i], this.GetAlertState(i + 2));
							}
							break;
					}
					break;
				case PARAMETER.Power_Factor:
					switch(objAlarmKey.Trigger)
					{
						case AlarmTrigger.MultiLatch:
							switch(eAlarmParam)
							{
								case AlarmParam.State:
									// The four addresses are 200 apart after the first, one per
									// entry of lstAllPhases, and bit j of each word gives the
									// state for lstLevels[j].
									object[] ausReading1 = objLink.ReadScattered(
										typeof(ushort), 
										new int[] {0x274B, 0x2813, 0x28DB, 0x29A3});
									for(int i = 0; i < ausReading1.Length; i++)
									{
										for(int j = 0; j < lstLevels.Length; j++)
											objAlarmStatus.SetState(lstAllPhases[i], lstLevels[j], (((ushort)ausReading1[i] & (1 << j)) != 0));
									}
									break;
								case AlarmParam.Count:
									object[] ausReading3 = objLink.ReadScattered(
										typeof(ushort), 
										new int[]{
											0x2815, 0x2816, 0x2817, 0x2818, 0x2819, 
											0x28DD, 0x28DE, 0x28DF, 0x28E0, 0x28E1,
											0x29A5, 0x29A6, 0x29A7, 0x29A8, 0x29A9
										});
									// The 15 count registers form five per phase. i / 5 + 1 skips
									// lstAllPhases[0], so i = 7 gives lstAllPhases[2] and
									// lstLevels[2], which is Low.
									for(int i = 0; i < ausReading3.Length; i++)
										objAlarmStatus.SetCount(lstAllPhases[i / 5 + 1], lstLevels[i % 5], (ushort)ausReading3[i]);
									break;
							}
							break;
						case AlarmTrigger.MultiLevel:
							switch(eAlarmParam)
							{
								case AlarmParam.State:
									object[] ausReading2 = objLink.ReadScattered(
										typeof(ushort), 
										new int[] {0x274C, 0x2814, 0x28DC, 0x29A4});
									for(int i = 0; i < ausReading2.Length; i++)
									{
										// MultiLevel reads only the first four bits, so no Off
										// state is set.
										for(int j = 0; j < lstLevels.Length - 1; j++)
											objAlarmStatus.SetState(lstAllPhases[i], lstLevels[j], (((ushort)ausReading2[i] & (1 << j)) != 0));
									}
									break;
							}
							break;
						case AlarmTrigger.Either:
						case AlarmTrigger.Over:
							if(eAlarmParam == AlarmParam.State)
								objAlarmStatus.SetState(PHASE.All, GetAlertState(5));
							break;
					}
					break;
				default:
					// Other parameters leave the empty status.
					return;
			}
		}
		#endregion // Read Methods

		#region Private Methods
		/// <summary>
		/// This method gets the state of an alert bit (Locked)
		/// </summary>
		/// <param name="iBit">Alert bit</param>
		private bool GetAlertState(int iBit)
		{
			ushort usWord;
			// When Locked, this returns the cached word without a bus read. When Armed, it reads
			// once, caches the word and switches to Locked, so later calls see the same snapshot.
			// In other states it reads 0x0213 on every call.
			if(eAlertGrab == AlertGrab.Locked)
				usWord = iAlertStatus;
			else
			{
				usWord = objLink.ReadValue(0x0213);
				if(eAlertGrab == AlertGrab.Armed)
				{
					iAlertStatus = usWord;
					eAlertGrab = AlertGrab.Locked;
				}
			}
			// For example, the word 0x0024 reports bits 2 and 5 as set.
			return (usWord & (1 << iBit)) != 0;
		}
		#endregion //Private Methods

		#region Protected Methods
        /// <summary>
        /// This method initializes the RegisterMap for the Pelraro E3x device.
        /// </summary>
        /// <exception cref="EnergyMeterException"></exception>
        protected override void InitRegisterMap()
        {
			// A new map is built on each call. PhaseSpacing of 200 matches the per-phase offset
			// used by the CT, breaker and alarm registers.
			objRegisterMap = new clsRegisterMap(this.objLink.Type, 1);
			objRegisterMap.PhaseCount = iChannelCount;
			objRegisterMap.PhaseSpacing = 200;

			// Each SetKey selects the entry that the SetData calls after it fill.
			objRegisterMap.SetKey(PARAMETER.Power_Factor);
			objRegisterMap.SetData(0x2787, 0x284F);
			objRegisterMap.SetData(typeof(short), 0x2722, 0x27EA, REG_SCALE_I);

#region Total Power Factor
			objRegisterMap.SetKey(PARAMETER.Power_Factor, Demand.Present);
			objRegisterMap.SetData(0x278F, 0x2857);
			objRegisterMap.SetData(typeof(short), 0x2726, 0x27EE, REG_SCALE_I);

			objRegisterMap.SetKey(PARAMETER.Power_Factor, Demand.PeakIn);
			objRegisterMap.SetData(0x2797, 0x285F);
			objRegisterMap.SetData(typeof(short), 0x272A, 0x27F2, REG_SCALE_I);

			objRegisterMap.SetKey(PARAMETER.Power_Factor, RANGE.Phase);
			objRegisterMap.SetData(0x279F, 0x2867);
			objRegisterMap.SetData(typeof(short), 0x272E, 0x27F6, REG_SCALE_I);
			// Feature 'C' stops here, so no phase angle, voltage, THD or power keys are
			// registered.
			if(cFeature == 'C')
				return;
#endregion //Total Power Factor

#region Total Phase Angle
			objRegisterMap.SetKey(PARAMETER.Phase_Angle);
			objRegisterMap.SetData(0x2783, 0x284B);
			objRegisterMap.SetData(typeof(short), 0x2720, 0x27E8, -1, -3);
#endregion //Total Phase Angle

#region Individual Power Factor
			// Bit 1 of 0xF240, read in Startup, decides which key these entries go under.
			if(bRelativeAngle)
				objRegisterMap.SetKey(PARAMETER.Relative_Angle);
			else
				objRegisterMap.SetKey(PARAMETER.Power_Factor, QUALITY.Substitution);
			objRegisterMap.SetData(-1, 0x284D);
			objRegisterMap.SetData(typeof(short), -1, 0x27E9, -1, -1);
#endregion // Individual Power Factor
			
#region Voltage
			objRegisterMap.SetKey(PARAMETER.Voltage);
			objRegisterMap.SetData(0x27A1, 0x2869);
			objRegisterMap.SetData(typeof(short), 0x272F, 0x27F7, REG_SCALE_V);

			objRegisterMap.SetKey(PARAMETER.VoltageLL);
			objRegisterMap.SetData(0x27A3, 0x286B);
			objRegisterMap.SetData(typeof(short), 0x2730, 0x27F8, REG_SCALE_V);

			objRegisterMap.SetKey(PARAMETER.Line);
			objRegisterMap.SetData(0x27A5, 0x286D);
			objRegisterMap.SetData(typeof(short), 0x2731, 0x27F9, -1, -2);
#endregion //Voltage

#region THD Measurements
			// THD entries are added only when the firmware word read in Startup exceeded 1024.
			if(bHasTHD)
			{
				objRegisterMap.SetKey(PARAMETER.Power_Factor, QUALITY.Flow);
				objRegisterMap.SetData(0x27A7, 0x286F);
				objRegisterMap.SetData(typeof(short), 0x2732, 0x27FA, -1, -1);

				objRegisterMap.SetKey(PARAMETER.Voltage, QUALITY.Flow);
				objRegisterMap.SetData(0x27A9, 0x2871);
				objRegisterMap.SetData(typeof(short), 0x2733, 0x27FB, -1, -1);

				objRegisterMap.SetKey(PARAMETER.VoltageLL, QUALITY.Flow);
				objRegisterMap.SetData(0x27AB, 0x2873);
				objRegisterMap.SetData(typeof(short), 0x2734, 0x27FC, -1, -1);
			}
#endregion //THD Measurements

#region Power
			// ScaleConstant is changed only here, after the power factor, angle, voltage and THD
			// entries have been added.
			objRegisterMap.ScaleConstant = 3;
			objRegisterMap.SetKey(PARAMETER.Power, EnergyFlow.Import);
			objRegisterMap.SetData(0x2775, 0x283D);
			// Energy entries are read as uint with REG_SCALE_E, while the other entries use short.
			objRegisterMap.SetData(typeof(uint), 0x2715, 0x27DD, REG_SCALE_E);

			objRegisterMap.SetKey(PARAMETER.Power, EnergyFlow.Import, EnergyType.Snapshot);
			objRegisterMap.SetData(0x27AD, 0x2875);
			objRegisterMap.SetData(typeof(uint), 0x2735, 0x27FD, REG_SCALE_E);

			objRegisterMap.SetKey(PARAMETER.Power);
			objRegisterMap.SetData(0x277D, 0x2845);
			objRegisterMap.SetData(typeof(short), 0x271D, 0x27E5, REG_SCALE_W);

#region Total Reactive Power
			objRegisterMap.SetKey(PARAMETER.ReactivePower);
			objRegisterMap.SetData(0x2781, 0x2849);
			objRegisterMap.SetData(typeof(short), 0x271F, 0x27E7, REG_SCALE_W);
#endregion //Total Reactive Power

#region Total Power Demands
			objRegisterMap.SetKey(PARAMETER.Power, Demand.Present);
			objRegisterMap.SetData(0x2789, 0x2851);
			objRegisterMap.SetData(typeof(short), 0x2723, 0x27EB, REG_SCALE_W);

			objRegisterMap.SetKey(PARAMETER.Power, Demand.PeakIn);
			objRegisterMap.SetData(0x2791, 0x2859);
			objRegisterMap.SetData(typeof(short), 0x2727, 0x27EF, REG_SCALE_W);
#endregion //Total Power Demands

			objRegisterMap.SetKey(PARAMETER.Power, RANGE.Phase);
			objRegisterMap.SetData(0x2799, 0x2861);
			objRegisterMap.SetData(typeof(short), 0x272B, 0x27F3, REG_SCALE_W);
#endregion //Power
		}
		#endregion
	}
}
