/*
 * Drives one multi-branch meter over objLink: Startup reads identity registers and builds twelve
 * circuits with IDs 101 to 112, and CircuitNumber then selects one. Selecting a circuit sets
 * iMeterIndex, so each per-branch read or write lands at a base register plus that index, or plus
 * twice it for two-register values. With no circuit selected, per-branch readings return
 * decimal.MinValue and many setters do nothing, while frequency, voltage and voltage thresholds
 * are meter-wide. Integer mode reads scaled registers and lowers iScaleFactor; float mode reads
 * registers from 1000 up. Alarm status reads and clears share a one-register cache that is written
 * back before another register is touched or the hold mode changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Interface;

namespace Instrument {
	public class PelraroH82212 : EnergyMeter {
		//=============================================================================
		// PRIVATE DATA

		private clsCircuit objActiveCircuit;
		private List<clsCircuit> lstCircuits = new List<clsCircuit>();
		/// <summary>
		/// Zero-based branch index of the selected circuit, -1 when none; derived as circuit ID
		/// modulo 100 minus 1, so circuit 105 gives 4.
		/// </summary>
		private int iMeterIndex = -1;
		private int iBranchCount;
		private int iSystemType;
		private PHASE ePhaseDefault;
		/// <summary>
		/// Register whose held copy is in iAlarmStatus; -1 until the first alarm read or clear
		/// latches one.
		/// </summary>
		private int iAlarmRegister = -1;
		private ushort iAlarmStatus;
		/// <summary>
		/// True when iAlarmStatus carries cleared bits not yet written to iAlarmRegister; the paths
		/// that read another register or change hold mode write it first.
		/// </summary>
		private bool bStatusWritePending;


		public PelraroH82212() { }
		public PelraroH82212(string[] strID) {
			strDeviceID = strID;
		}


		//=============================================================================
		// PUBLIC method (override) - Called by Instrument base class

		public override void Startup() {
			// allow only one startup
			if(!IsInitialized) {
				// make sure there is at least a default
				if(strDeviceID == null) { 
					// Fallback identity so the ID string can still be composed when the
					// constructor received no strings.
					strDeviceID = new string[3] { "Pelraro", "H82212", "" }; 
				}
				// A failed register read skips the rest of this block, leaving the circuit list
				// empty on the first call, and is reported through ErrorHandler; IsInitialized is
				// still set afterwards, so Startup does not run this again.
				try {
					// need this many characters for the serial number portion
               ID = strDeviceID[0] + "," + strDeviceID[1] + "," +
                        ((uint)objLink.ReadValue(242, typeof(uint))).ToString("X8") + ",RS" + 
                        ReadUInt(240).ToString() + "/OS" + ReadUInt(241).ToString();
					// default branch count
					iBranchCount = 12;

					// create a list of circuits
					lstCircuits.Clear();
					// use default phase based on the underlying address assignment
					ePhaseDefault = (objLink.FetchAddress() % 2 == 0) ? PHASE.B : PHASE.A;
					// One circuit per branch, each with a single terminal whose node is the branch
					// number 1 to 12 and whose phase is the address-derived default; ResetEnergy
					// turns that node back into register pair (node - 1) * 2.
					for(int i = 1; i <= iBranchCount; i++) {
						clsCircuit objNew = new clsCircuit();
						objNew.AddTerminal(i, this.ePhaseDefault);
						// IDs run 101 to 112; CircuitNumber recovers the branch index from them
						// with ID % 100 - 1.
						objNew.ID = (int)(100 + i);
						lstCircuits.Add(objNew);
					}
				}
				// Did we not find the device
				catch(Exception ex) { ErrorHandler("Could not be initialized, " + ex.Message); }
				// done
				IsInitialized = true;
			}
		}
		//=============================================================================
		// PUBLIC methods (override)

		public override int SystemType { get { return 0; } set {  } }
		public override BranchConfig BranchConfiguration { get { return BranchConfig.None; } set {  } }

		public override string Location {
			// Four characters: at 214 for the meter itself, otherwise at 216 + 2 * index, so
			// circuit 103 (index 2) uses registers 220 and 221.
			get { return objLink.ReadString((objActiveCircuit == null) ? 214 : (216 + iMeterIndex * 2), 4); }
			set {
				int iOffset = ((objActiveCircuit == null) ? 214 : (216 + (iMeterIndex * 2)));
				// Padding with four spaces keeps both Substring calls in range for short values;
				// characters beyond four are dropped, and each pair of characters goes to one
				// register.
				string str = value + "    ";
				objLink.WriteString(iOffset, str.Substring(0, 2), 2);
				objLink.WriteString(iOffset+1, str.Substring(2, 2), 2);
			}
		}

		//- Circuit and Branch functions --------------------------

		public override int CircuitNumber {
			get { return (objActiveCircuit != null) ? objActiveCircuit.ID : 0; }
			set {
				// Zero deselects the circuit, so per-branch reads return their unsupported marker
				// again; any other value must match an ID built in Startup (101 to 112) for the
				// index to be derived.
				if(value == 0) {  // any special cases
					objActiveCircuit = null;
					iMeterIndex = -1;
					return;
				}
				objActiveCircuit = lstCircuits.Find(obj => obj.ID == value);
				iMeterIndex = (objActiveCircuit.ID % 100) - 1;
			}
		}
		public override IEnumerator GetEnumerator() {
			// Yields the circuits in creation order, branch 1 first.
			foreach(clsCircuit objCircuit in lstCircuits) { yield return objCircuit; }
		}
		public override clsCircuit Circuit { get { return objActiveCircuit; } }
		public override int CircuitCount { get { return lstCircuits.Count; } }

		//- Specialized functions ---------------------------------

		public override void ResetEnergy() {
			// With no circuit selected, the two-register energy counter of every branch is zeroed,
			// pairs 0-1 through 22-23.
			if(objActiveCircuit == null) {  // all circuits
				for(int i = 1; i <= iBranchCount; i++) {
					int iBase = (i - 1) * 2;
					objLink.WriteValue(iBase + 0, (ushort)0);
					objLink.WriteValue(iBase + 1, (ushort)0);
				}
			// process the terminals that apply to this active circuit
			} else foreach(clsCircuit.xTerminal objTerminal in objActiveCircuit) {
				// Node n maps to the same pair ReadEnergyReal reads, so node 3 zeroes registers 4
				// and 5.
				int iBase = (objTerminal.Node - 1) * 2;
				objLink.WriteValue(iBase + 0, (ushort)0);
				objLink.WriteValue(iBase + 1, (ushort)0);
			}
		}
		public override void ResetAlarms() {
			// Writes zero to registers 86 to 97, the per-branch status registers whose bits the
			// alarm status and clear methods test.
			for(int i = 1; i <= iBranchCount; i++) {
				objLink.WriteValue(85 + i, (ushort)0);
			}
		}

		//=============================================================================
		// PUBLIC METHODS - overridden from base class

		public override decimal ReadFrequency() {
			decimal dValue;
			if(PointOfOrigin == Origin.Integer) {
				// ReadUInt returns decimal.MaxValue as a failure marker, which is passed through
				// unscaled; otherwise a raw 6000 becomes 60.00.
				dValue = ReadUInt(85);
				// Lowered by two alongside the division by 100, on success and failure alike;
				// float readings leave the scale factor unchanged.
				iScaleFactor -= 2;
				if(dValue != decimal.MaxValue) { return dValue / 100; }
			} else { return ReadFloat(1146); }
			return dValue;
		}
		public override decimal ReadVoltage(PHASE ePhase) {
			// Only the meter-wide average is available, and no circuit needs to be selected; any
			// single phase gets the decimal.MinValue unsupported marker.
			if(ePhase != PHASE.Avg) { return decimal.MinValue; }  // don't support this on a per phase basis

			decimal dValue;
			if(PointOfOrigin == Origin.Integer) {
				dValue = ReadUInt(84);
				iScaleFactor -= 2;
				if(dValue != decimal.MaxValue) { return dValue / 100; }
			} else { return ReadFloat(1144); }
			return dValue;
		}
		public override decimal ReadCurrent(PHASE ePhase) {
			if(ePhase != PHASE.Avg || objActiveCircuit == null) { return decimal.MinValue; }  // don't support this on a per phase basis

			decimal dValue;
			if(PointOfOrigin == Origin.Integer) {
				// Per-branch current registers are consecutive from 72, so index 4 reads 76; a raw
				// 12345 becomes 12.345, with the scale factor lowered by three.
				dValue = ReadUInt(72 + iMeterIndex);
				iScaleFactor -= 3;
				if(dValue != decimal.MaxValue) { return dValue / 1000; }
			} else {	dValue = ReadFloat(1120 + (iMeterIndex * 2)); }
			return dValue;
		}
		public override decimal ReadPowerFactor(PHASE ePhase) {
			if(ePhase != PHASE.Avg || objActiveCircuit == null) { return decimal.MinValue; }  // don't support this on a per phase basis

			decimal dValue;
			if(PointOfOrigin == Origin.Integer) {
				// Power factor uses the same layout from 60, scaled by 10000, so a raw 9500
				// becomes 0.95.
				dValue = ReadUInt(60 + iMeterIndex);
				iScaleFactor -= 4;
				if(dValue != decimal.MaxValue) { return dValue / 10000; }
			} else { dValue = ReadFloat(1096 + (iMeterIndex * 2)); }
			return dValue;
		}

		public override decimal ReadPowerReal(PHASE ePhase) {
			if(ePhase != PHASE.Avg || objActiveCircuit == null) { return decimal.MinValue; }  // don't support this on a per phase basis

			decimal dValue;
			if(PointOfOrigin == Origin.Integer) {
				// Integer power is returned raw with no scale change, while the float value (two
				// registers per branch from 1024) is multiplied by 1000 unless it is the failure
				// marker.
				dValue = ReadUInt(24 + iMeterIndex);
			} else {
				dValue = ReadFloat(1024 + (iMeterIndex * 2));
				if(dValue != decimal.MaxValue) { dValue *= 1000; }
			}
			return dValue;
		}
		public override decimal ReadPowerReactive(PHASE ePhase) {
			if(ePhase != PHASE.Avg || objActiveCircuit == null) { return decimal.MinValue; }  // don't support this on a per phase basis

			decimal dValue;
			if(PointOfOrigin == Origin.Integer) {
				dValue = ReadUInt(36 + iMeterIndex);
			} else {
				dValue = ReadFloat(1048 + (iMeterIndex * 2));
				if(dValue != decimal.MaxValue) { dValue *= 1000; }
			}
			return dValue;
		}
		public override decimal ReadPowerApparent(PHASE ePhase) {
			if(ePhase != PHASE.Avg || objActiveCircuit == null) { return decimal.MinValue; }  // don't support this on a per phase basis

			decimal dValue;
			if(PointOfOrigin == Origin.Integer) {
				dValue = ReadUInt(48 + iMeterIndex);
			} else {
				dValue = ReadFloat(1072 + (iMeterIndex * 2));
				if(dValue != decimal.MaxValue) { dValue *= 1000; }
			}
			return dValue;
		}

		public override decimal ReadEnergyReal(PHASE ePhase, Direction eDir) {
			if(ePhase != PHASE.Avg || eDir != Direction.Net || objActiveCircuit == null) { return decimal.MinValue; }  // don't support this on a per phase basis or other direction

			decimal dValue;
			if(PointOfOrigin == Origin.Integer) {
				int iOffset = iMeterIndex * 2;
				// Low word first, then high word, at 2 * index: the same pair that ResetEnergy
				// clears.
				ushort iLow = (ushort)objLink.ReadValue(iOffset + 0, typeof(ushort));
				ushort iHigh = (ushort)objLink.ReadValue(iOffset + 1, typeof(ushort));
				// Widening to long keeps high * 65536 from overflowing int for high words above
				// 32767; high 2 and low 10 give 131082.
				dValue = Convert.ToDecimal((long)iHigh * 65536 + iLow);
			} else {
				int iOffset = 1000 + (iMeterIndex * 2);
				dValue = ReadFloat(iOffset);
				if(dValue != decimal.MaxValue) { dValue *= 1000; }
			}
			return dValue;
		}

		//=============================================================================
		// Voltage alarms - overridden

		private void ClearAlarmStatus(int iRegister, int iBit) {
			// The held copy of this register is changed instead of the device, and written back by
			// the next access to another register or a change of hold mode.
			if(eAlertGrab == AlertGrab.Locked && iRegister == iAlarmRegister) {
				iAlarmStatus = (ushort)(iAlarmStatus & (~(1 << iBit)));
				bStatusWritePending = true;
			} else {
				// Any earlier held clear is flushed before a new register is read, so the cache
				// only ever covers one register.
				if(bStatusWritePending) {
					objLink.WriteValue(iAlarmRegister, iAlarmStatus);
					bStatusWritePending = false;
				}
				ushort usBits = (ushort)objLink.ReadValue(iRegister, typeof(ushort));
				usBits = (ushort)(usBits & (~(1 << iBit)));
				// if we want to hold alarms, save data and and retain for writing later
				if(eAlertGrab != AlertGrab.Disable) {
					// Latches this register with the bit already cleared and marks it pending, so
					// later status reads of it see the cleared copy.
					bStatusWritePending = true;
					iAlarmRegister = iRegister;
					iAlarmStatus = usBits;
					eAlertGrab = AlertGrab.Locked;
					// otherwise, write it now...
				} else objLink.WriteValue(iRegister, usBits);
			}
		}
		private bool ReadAlarmStatus(int iRegister, int iBit) {
			ushort dwTemp;
			// A latched register answers from the cache, so repeated status checks make no device
			// reads.
			if(eAlertGrab == AlertGrab.Locked && iRegister == iAlarmRegister) {
				dwTemp = iAlarmStatus;
			} else {
				if(bStatusWritePending) {
					objLink.WriteValue(iAlarmRegister, iAlarmStatus);
					bStatusWritePending = false;
				}
				dwTemp = (ushort)objLink.ReadValue(iRegister, typeof(ushort));
				// see if we should latch this until cleared
				if(eAlertGrab != AlertGrab.Disable) {
					// Latches without marking a write pending, since nothing was changed.
					iAlarmRegister = iRegister;
					iAlarmStatus = dwTemp;
					eAlertGrab = AlertGrab.Locked;
				}
			}
			return (((dwTemp >> iBit) & 1) != 0);
		}

		//- L-N voltage alarms ------------------------------------
		// NOTE: Reading or writing any Modbus registers appear to clear alarm status bits

		public override void AlarmVoltageReset(PHASE ePhase, AlarmLevel eLevel) {
			// Acts only on the selected circuit and the address-derived default phase; High clears
			// bit 2 and Low clears bit 3 of that branch's status register at 86 + index.
			if(objActiveCircuit == null || ePhase != ePhaseDefault) { return; }

			int iBit;
			switch(eLevel) {
				case AlarmLevel.High: iBit = 2; break;
				case AlarmLevel.Low: iBit = 3; break;
				default: return;
			}
			ClearAlarmStatus(86 + iMeterIndex, iBit);
		}
		public override bool AlarmVoltageStatus(PHASE ePhase, AlarmLevel eLevel) {
			if(objActiveCircuit == null || ePhase != ePhaseDefault) { return base.AlarmVoltageStatus(ePhase, eLevel); }

			// Non-negative levels read the status register at 86 + index and negative ones the
			// register at 98 + index; the switch gives each _N level the same bit as its plain
			// counterpart.
			int iRegister = (eLevel >= 0) ? (86 + iMeterIndex) : (98 + iMeterIndex);
			int iBit = 0;
			switch(eLevel) {
				case AlarmLevel.High_N:
				case AlarmLevel.High: iBit = 2; break;
				case AlarmLevel.Low_N:
				case AlarmLevel.Low: iBit = 3; break;
				default: return base.AlarmVoltageStatus(ePhase, eLevel);  // unsupported
			}

			return ReadAlarmStatus(iRegister, iBit);
		}
		public override int AlarmVoltageCounter(PHASE ePhase, AlarmLevel eLevel, bool bReset) {
			if(ePhase != ePhaseDefault) { return base.AlarmVoltageCounter(ePhase, eLevel, bReset); }

			int iRegister = -1;
			switch(eLevel) {
				// Meter-wide counters with no branch index: the reset flag selects the following
				// register, 111 or 113, instead of 110 or 112.
				case AlarmLevel.High_N: iRegister = bReset ? (110 + 1) : (110 + 0); break;
				case AlarmLevel.Low_N:	 iRegister = bReset ? (112 + 1) : (112 + 0); break;
			}
			return (iRegister < 0) ? base.AlarmVoltageCounter(ePhase, eLevel, bReset) : (ushort)objLink.ReadValue(iRegister, typeof(ushort));
		}

		public override void SetAlarmVoltageThreshold(AlarmLevel eLevel, decimal dValue) {
			int iRegister = -1;
			switch(eLevel) {
				case AlarmLevel.High: iRegister = 162; break;
				case AlarmLevel.Low:  iRegister = 163; break;
			}
			// Convert.ToUInt16 rounds to the nearest integer and throws OverflowException when
			// dValue * 100 falls outside 0 to 65535, even for an unsupported level; 230.5 becomes
			// 23050.
			ushort usValue = Convert.ToUInt16(dValue * 100);
			if(iRegister >= 0) { objLink.WriteValue(iRegister, usValue); }
		}
		public override decimal GetAlarmVoltageThreshold(AlarmLevel eLevel) {
			int iRegister = -1;
			switch(eLevel) {
				case AlarmLevel.High: iRegister = 162; break;
				case AlarmLevel.Low:  iRegister = 163; break;
			}
			if(iRegister < 0) { return base.GetAlarmVoltageThreshold(eLevel); }
			ushort usValue = (ushort)objLink.ReadValue(iRegister, typeof(ushort));
			// Uses the same scale as the setter, so a stored 23050 reads back as 230.50.
			return Convert.ToDecimal(usValue) / 100;
		}

		public override void SetAlarmVoltageDelay(AlarmLevel eLevel, decimal dValue) {
			int iRegister = -1;
			switch(eLevel) {
				case AlarmLevel.High:  iRegister = 188; break;
				case AlarmLevel.Low:   iRegister = 189; break;
			}
			// Voltage delays are single meter-wide registers, 188 and 189, written through
			// WriteUInt with no scale factor.
			if(iRegister >= 0) WriteUInt(iRegister, dValue);
		}
		public override decimal GetAlarmVoltageDelay(AlarmLevel eLevel) {
			int iRegister = -1;
			switch(eLevel) {
				case AlarmLevel.High:  iRegister = 188; break;
				case AlarmLevel.Low:   iRegister = 189; break;
			}
			return (iRegister < 0) ? base.GetAlarmVoltageDelay(eLevel) : ReadUInt(iRegister);
		}

		//- current alarms ----------------------------------------
		// NOTE: Reading or writing any Modbus registers appear to clear alarm status bits

		public override void AlarmCurrentReset(PHASE ePhase, AlarmLevel eLevel) {
			if(objActiveCircuit == null || ePhase != ePhaseDefault) { return; }

			int iBit;
			switch(eLevel) {
				// Current alarms use bits 0 and 1 of the same status register whose bits 2 and 3
				// hold voltage alarms, so both share one held copy.
				case AlarmLevel.HHigh: iBit = 0; break;
				case AlarmLevel.High:  iBit = 1; break;
				default: return;
			}
			ClearAlarmStatus(86 + iMeterIndex, iBit);
		}
		public override bool AlarmCurrentStatus(PHASE ePhase, AlarmLevel eLevel) {
			if(objActiveCircuit == null || ePhase != ePhaseDefault) { return base.AlarmCurrentStatus(ePhase, eLevel); }

			int iRegister = (eLevel >= 0) ? (86 + iMeterIndex) : (98 + iMeterIndex);
			int iBit = 0;
			switch(eLevel) {
				case AlarmLevel.HHigh_N:
				case AlarmLevel.HHigh: iBit = 0; break;
				case AlarmLevel.High_N:
				case AlarmLevel.High:  iBit = 1; break;
				default: return base.AlarmCurrentStatus(ePhase, eLevel);  // unsupported
			}

			return ReadAlarmStatus(iRegister, iBit);
		}
		public override int AlarmCurrentCounter(PHASE ePhase, AlarmLevel eLevel, bool bReset) {
			if(objActiveCircuit == null || ePhase != ePhaseDefault) { return base.AlarmCurrentCounter(ePhase, eLevel, bReset); }

			int iRegister = -1;
			switch(eLevel) {
				// Counters sit in blocks of twelve per-branch registers starting at 114, 126, 138
				// and 150; for each level the reset flag selects the later block.
				case AlarmLevel.HHigh_N: iRegister = bReset ? 150 : 138; break;
				case AlarmLevel.High_N:  iRegister = bReset ? 126 : 114; break;
			}
			return (iRegister < 0) ? base.AlarmCurrentCounter(ePhase, eLevel, bReset) : (ushort)objLink.ReadValue(iRegister + iMeterIndex, typeof(ushort));
		}

		public override void SetAlarmCurrentThreshold(AlarmLevel eLevel, decimal dValue) {
			int iRegister = -1;
			switch(eLevel) {
				case AlarmLevel.HHigh: iRegister = 164; break;
				case AlarmLevel.High:  iRegister = 176; break;
			}
			// Scaled by 1000 like current readings, so 15.5 becomes 15500; the write goes to 164 +
			// index or 176 + index and is skipped when no circuit is selected.
			ushort usValue = Convert.ToUInt16(dValue * 1000);
			if(iRegister >= 0 && objActiveCircuit != null) { objLink.WriteValue(iRegister + iMeterIndex, usValue); }
		}
		public override decimal GetAlarmCurrentThreshold(AlarmLevel eLevel) {
			int iRegister = -1;
			switch(eLevel) {
				case AlarmLevel.HHigh: iRegister = 164; break;
				case AlarmLevel.High:  iRegister = 176; break;
			}
			if(iRegister < 0 || objActiveCircuit == null) { return base.GetAlarmCurrentThreshold(eLevel); }
			ushort usValue = (ushort)objLink.ReadValue(iRegister + iMeterIndex, typeof(ushort));
			return Convert.ToDecimal(usValue) / 1000;
		}

		public override void SetAlarmCurrentDelay(AlarmLevel eLevel, decimal dValue) {
			int iRegister = -1;
			switch(eLevel) {
				// Per-branch delay blocks start at 190 and 202, twelve registers each, following
				// the voltage delays at 188 and 189.
				case AlarmLevel.HHigh:  iRegister = 190; break;
				case AlarmLevel.High:   iRegister = 202; break;
			}
			if(iRegister >= 0 && objActiveCircuit != null) WriteUInt(iRegister + iMeterIndex, dValue);
		}
		public override decimal GetAlarmCurrentDelay(AlarmLevel eLevel) {
			int iRegister = -1;
			switch(eLevel) {
				case AlarmLevel.HHigh:  iRegister = 190; break;
				case AlarmLevel.High:   iRegister = 202; break;
			}
			return (iRegister < 0 || objActiveCircuit == null) ? base.GetAlarmCurrentDelay(eLevel) : ReadUInt(iRegister + iMeterIndex);
		}

		public override bool IsMCM { get { return true; } }
		/// <summary>
		/// Both counts report the twelve branches set in Startup.
		/// </summary>
		public override int ChannelCount { get { return iBranchCount; } }
		public override int BranchCount { get { return iBranchCount; } }

		public override bool AlertGrabAndHold {
			get { return base.AlertGrabAndHold; }
			set {
				// A held clear is written out before the mode changes, so switching hold off
				// cannot leave it unwritten.
				if(bStatusWritePending) {
					objLink.WriteValue(iAlarmRegister, iAlarmStatus);
					bStatusWritePending = false; 
				}
				base.AlertGrabAndHold = value;
			}
		}
	}
}
