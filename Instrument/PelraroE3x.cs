/*
 * Drives a multi-channel branch-circuit meter over the register link objLink and presents it
 * through the Pelraro_Multi interface as a set of selectable circuits. Startup reads the identity,
 * feature flags, panel number and CT counts. It then loads the channel phase map and, when the
 * device reports flexible circuits, rebuilds the circuit list from the channel-assignment
 * registers. Circuit IDs 1 to 99 are device-side flexible circuits addressed through FlexOffset;
 * IDs from 101 up (DefineCircuits(null) builds them as 100 + channel) are single channels, and
 * circuits flagged IsAux use the auxiliary register set. Setting CircuitNumber fills
 * objActiveCircuit, and every reading, setting, reset and alarm method branches on that selection.
 * Two caches, a pending alarm-status write and the alert snapshot are state shared between calls,
 * switched through CacheReadings and AlertGrabAndHold.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using Interface;

namespace Instrument
{
	public class PelraroE3x : Pelraro_Multi
	{
        /// <summary>
        /// Channel numbers run from 1 to 46. Channels from iAuxChannel (43) up are auxiliary, and
        /// of the channels below it only the first iBranchCount are in use. Per-channel register
        /// blocks such as 62067, 62115, 72 and 118 are read with this length.
        /// </summary>
        private const int iChannelCount = 46;
        /// <summary>
        /// First auxiliary channel. AuxOffset subtracts it, so channel 43 maps to offset 0 and
        /// channel 46 to offset 3.
        /// </summary>
        private const int iAuxChannel = 43;
        /// <summary>
        /// Passed to clsCircuit.SetPhases together with eBranchConfig whenever the custom phase map
        /// is disabled.
        /// </summary>
        private int iSystemType = 3;
        /// <summary>
        /// Circuit chosen through CircuitNumber; null means the meter as a whole. Most overrides
        /// fall back to the base class or to meter-wide registers while it is null.
        /// </summary>
        private clsCircuit objActiveCircuit = null;
        /// <summary>
        /// Circuits known to this driver, sorted after each rebuild. CircuitNumber and
        /// RemoveCircuit look circuits up here by ID.
        /// </summary>
        private List<clsCircuit> lstCircuits = new List<clsCircuit>();
        /// <summary>
        /// Cached state of the CTPhaseAssignment soft switch (bit 0 of register 62016). When true,
        /// circuits take their phases from ePhaseMap instead of from the branch configuration.
        /// </summary>
        private bool bPhaseMapEnabled = false;
        /// <summary>
        /// Phase for each channel, indexed by channel number 1 to 46; that is why the array has one
        /// extra slot. Element 0 is unused and is kept at PHASE.None.
        /// </summary>
        private PHASE[] ePhaseMap = new PHASE[iChannelCount + 1];
        /// <summary>
        /// Zero-based index of the selected circuit, computed as ID % 100 - 1 (ID 3 gives 2, ID 105
        /// gives 4). It scales every per-circuit register offset and is -1 when nothing is
        /// selected.
        /// </summary>
        private int iMeterIndex = -1;
        /// <summary>
        /// Register whose cleared alarm bits are being held back under grab-and-hold. It is written
        /// later from iAlarmStatus while bStatusWritePending is set.
        /// </summary>
        private int iAlarmRegister = -1;
        /// <summary>
        /// Number of branch channels in use: the sum of the two slot CT counts found in Startup, or
        /// 42 when no matching slots are found.
        /// </summary>
        private int iBranchCount = 0;
        private BranchConfig eBranchConfig;
        /// <summary>
        /// Feature letter chosen from the device ID in Startup. 'A' enables the per-channel legacy
        /// readings and circuit addresses, 'B' limits the phase map to auxiliary channels, and 'C'
        /// turns off frequency, voltage, phase and power readings.
        /// </summary>
        private char cFeature;
        /// <summary>
        /// True when the circuit list holds device-side circuits (IDs 1 to 99), which makes
        /// CircuitCount negative. DefineCircuits, UpdateFlexCircuits and GetEnumerator all reassign
        /// it.
        /// </summary>
        private bool bFlexCktsDefined = false;
        private bool bSplitCore = false;
        private bool bReadOnlyCTs = false;
        /// <summary>
        /// Taken from bit 0x0800 of register 538. It gates flexible circuits, the clock at register
        /// 553, the soft switches above bit 0 and the extra current alarm levels.
        /// </summary>
        private bool bFlexCircuits = false;
        /// <summary>
        /// Bit 0x0400 of register 538, honoured only for feature 'A'. It enables the circuit
        /// address offset at register 62015.
        /// </summary>
        private bool bCircuitAddrs = false;
        private bool bHasTHD = false;
        /// <summary>
        /// Terminal count of the selected circuit. It selects the 1-, 2- or 3-phase register tables
        /// in the legacy readers.
        /// </summary>
        private int iPhaseCount = 0;
        /// <summary>
        /// Either 1 or 2, worked out in Startup by comparing register 59999 with the link address.
        /// </summary>
        private int iPanelNumber = 0;
        /// <summary>
        /// Snapshot of alert register 531, used instead of a live read while alert grab is locked.
        /// </summary>
        private ushort iAlertStatus = 0;
        private ushort iAlarmStatus = 0;
        /// <summary>
        /// Set while a cleared alarm bit in iAlarmStatus has not yet been written to
        /// iAlarmRegister. ResetAlarm or the AlertGrabAndHold setter flushes it.
        /// </summary>
        private bool bStatusWritePending = false;

		/// <summary>
		/// Creates the two caches tied to this instance. The lstIDStrings overload chains here, so
		/// both constructors get them.
		/// </summary>
		public PelraroE3x()
		{
			objReadingsCache = new Pelraro_Multi.clsReadingsCache(this);
			objChannelsCache = new Pelraro_Multi.clsChannelsCache(this);
		}
		public PelraroE3x(string [] lstIDStrings) : this()
		{
			// Entries 0 and 1 become Manufacturer and Model in Startup, which replaces null
			// entries with defaults.
			this.lstDeviceID = lstIDStrings;
		}
		/// <summary>
		/// Runs only until IsInitialized is set. It reads identity and flags, derives the panel
		/// number and branch count, loads the phase map and flexible circuits, then publishes meter
		/// attributes. Exceptions in the reading stage are caught and passed to ErrorHandler; after
		/// that the attribute stage still runs, using whatever flags were read before the failure.
		/// </summary>
		public override void Startup()
		{
			ushort iFlags;

			// Declared outside the try block so the attribute stage can use them. They stay false
			// if the flags read fails.
			bool bDropAux = false, bReadOnly = false;

			if (!IsInitialized)
			{
				base.Startup();

				// Fills missing identity strings with defaults, so Manufacturer and Model are not
				// taken from null entries.
				if (this.lstDeviceID == null)
				{
					this.lstDeviceID = new string[3];
				}
				if (this.lstDeviceID[0] == null)
				{
					this.lstDeviceID[0] = "Pelraro";
				}
				if (this.lstDeviceID[1] == null)
				{
					this.lstDeviceID[1] = "E3x42";
				}

				try
				{
					Manufacturer = this.lstDeviceID[0];
					Model = this.lstDeviceID[1];

					ushort[] iValues = objLink.ReadBlock(0, 5);       // serial no., firmware, features, address

					// Two 16-bit words form the serial number, high word first: 0x0012 and 0x3456
					// give 0x00123456, shown as the eight hex digits 00123456.
					uint iSerial = ((uint)(iValues[0]) << 16) + iValues[1];
					SerialNumber = iSerial.ToString("X8");

					// Each firmware word counts thousandths, so 1234 is shown as 1.234.
					FirmwareVersion = "RS" + ((float)(iValues[2]) / 1000).ToString("0.000") + "/OS" + ((float)(iValues[3]) / 1000).ToString("0.000");
					ushort iFirmwareMinor = iValues[3];
					// From OS firmware word 1024 on, two 32-bit build numbers are read starting at
					// 561. They are formatted as six-digit numbers only when both differ from
					// 0x80000800. A failed read is swallowed and leaves FirmwareBuild unchanged.
					if (iFirmwareMinor >= 1024)
					{
						try
						{
							object[] objValues = objLink.ReadBlock(561, 2, typeof(uint));
							if ((uint)(objValues[0]) != 0x80000800 && (uint)(objValues[1]) != 0x80000800)
							{
								FirmwareBuild = string.Format("{0:000000}_{1:000000}", (uint)(objValues[0]), (uint)(objValues[1]));
							}
						}
						catch
						{
						}
					}

                    iDeviceID = iValues[4];
                    // The device ID selects the feature letter. An unknown ID goes to
                    // ErrorHandler; if that returns, cFeature keeps its default '\0' and none of
                    // the 'A', 'B' or 'C' checks below match.
                    switch (iDeviceID)
                    {
                        case 15170:
                            this.cFeature = 'C';    // 'C' - Pelraro E4x
                            break;
                        case 15171:
                            this.cFeature = 'B';    // 'B' - Pelraro E3x without flexible circuit routing
                            break;
                        case 15172:
                            this.cFeature = 'A';    // 'A' - Pelraro E3x with flexible circuit routing
                            break;
                        default:
                            ErrorHandler("Invalid Device ID = " + iDeviceID);
                            break;
                    }

					// Register 538 flags: bit 0x10 feeds bReadOnly, 0x02 bSplitCore, 0x200
					// bDropAux, 0x0400 bCircuitAddrs and 0x0800 bFlexCircuits.
					iFlags = objLink.ReadValue(538);
					bReadOnly = (iFlags & 0x10) != 0;
					// A read-only unit is treated as split core as well.
					this.bSplitCore = ((iFlags & 0x02) != 0 || bReadOnly);
					bDropAux = (iFlags & 0x200) != 0;
					this.bCircuitAddrs = (iFlags & 0x0400) != 0 && this.cFeature == 'A';
					this.bFlexCircuits = (iFlags & 0x0800) != 0;
					// Provisional value: CTs count as read-only when neither flag is set. The
					// per-slot changeable bit below overrides it when one of the chosen slots is
					// present.
					this.bReadOnlyCTs = (!bSplitCore && !bReadOnly);

					// THD registers are used only when the OS firmware word is strictly above
					// 1024, while the build-number read above starts at 1024 itself.
					this.bHasTHD = iFirmwareMinor > 1024;

					int iFirstNull = Convert.ToInt32(objLink.ReadValue(59999));
					// Panel 1 when register 59999 holds this link's own address, otherwise panel
					// 2.
					this.iPanelNumber = (iFirstNull == objLink.FetchAddress()) ? 1 : 2;

					// Reads twelve words. Words 0 to 3 are per-slot flags (0x0001 present, 0x0004
					// changeable), and words 8 to 11 are the per-slot CT counts.
					iValues = objLink.ReadBlock(61999, 12);     // circuit settings
					int[] iCTCounts = new int[4];
					bool[] bPresent = new bool[4];
					bool[] bCTChangeable = new bool[4];
					for (int i = 0; i < 4; i++)
					{
						iCTCounts[i] = iValues[8+i];
						bPresent[i] = (iValues[i] & 0x0001) != 0;
						bCTChangeable[i] = (iValues[i] & 0x0004) != 0;
					}

					// These two variables receive slot indices into iCTCounts (0 to 3), not
					// counts. The value -1 means no slot was chosen.
					int iPanel1CTCount = -1, iPanel2CTCount = -1;
					// Older firmware: panel p uses slots 2p-2 and 2p-1 (panel 1 uses slots 0 and
					// 1, panel 2 uses slots 2 and 3). The pair is accepted only when both counts
					// match; otherwise both indices stay -1.
					if (iFirmwareMinor < 1015)
					{
						if (iCTCounts[iPanelNumber * 2 - 2] == iCTCounts[iPanelNumber * 2 - 1])
						{
							// For firmware < 1015, use a voting system to determine CT count of each panel
							iPanel1CTCount = (iPanelNumber * 2 - 2);
							iPanel2CTCount = (iPanelNumber * 2 - 1);
						}
					}
					else if (iPanelNumber == 1 && bPresent[0] && bPresent[1] && !bPresent[2] && !bPresent[3])
					{
						// For firmware >= 1015, read the information directly for E34 panel numbers 5 & 6
						iPanel1CTCount = 1;
                        iPanel2CTCount = 0;
					}
					else if (iPanelNumber == 1 && bPresent[2] && bPresent[3] && !bPresent[0] && !bPresent[1])
					{
						// For firmware >= 1015, read the information directly for E34 panel numbers 5 & 6
						iPanel1CTCount = 3;
						iPanel2CTCount = 2;
					}
					else if (iCTCounts[iPanelNumber - 1] == iCTCounts[iPanelNumber + 1])
					{
						iPanel1CTCount = (iPanelNumber - 1);
						iPanel2CTCount = (iPanelNumber + 1);
					}

					// No slot pair was chosen. The error is reported and a full 42-channel layout
					// is assumed.
					if (iPanel1CTCount < 0 || iPanel2CTCount < 0)
					{
						ErrorHandler("Could not be initialized - Unable to determine CT count");
						iBranchCount = 42;
					}
					else
					{
						// The branch count is the sum of the two chosen slot counts, for example
						// 21 + 21 = 42.
						iBranchCount = iCTCounts[iPanel1CTCount] + iCTCounts[iPanel2CTCount];
                        
                        // CT writability comes from the first present slot of the pair. If neither
                        // slot is present, the provisional value from the flags stays.
                        if (bPresent[iPanel1CTCount])
						{
							bReadOnlyCTs = !(bCTChangeable[iPanel1CTCount]);
						}
						else if (bPresent[iPanel2CTCount])
						{
							bReadOnlyCTs = !(bCTChangeable[iPanel2CTCount]);
						}

					}

					// Reads register 5 into eBranchConfig before any circuit phases are derived
					// from it.
					eBranchConfig = BranchConfiguration;
					if (this.cFeature != 'C')
					{
						// Feature 'C' never enables the phase map. The getter also stores the
						// switch in bPhaseMapEnabled.
						bPhaseMapEnabled = GetSwitchState(Switch.CTPhaseAssignment);
					}
					lstCircuits.Clear();

					// For feature 'A', every in-use branch channel must carry a phase, so the
					// returned count of phased branch channels has to equal iBranchCount.
					int iPhaseMapNodeCount = UpdatePhaseMap();
					if (this.cFeature == 'A' && iPhaseMapNodeCount != iBranchCount)
					{
						ErrorHandler("Could not be initialized - Unexpected NaN in Phase Map");
					}
					// Replaces the list cleared above with the circuits the device has assigned.
					if (bFlexCircuits)
					{
						UpdateFlexCircuits();
					}
				}
				catch (Exception objException)
				{
					ErrorHandler("Could not be initialized - " + objException.Message);
				}

				// The attributes are set after the try block, so they are added even when reading
				// failed; each flag contributes its own attribute.
				SetAttributes(new MeterAttribute [] 
					{ 
						MeterAttribute.MCM,
						MeterAttribute.RelativeAlarms,
                        MeterAttribute.TieredAlarms
					});
				if (bFlexCircuits)
				{
					SetAttributes(new MeterAttribute [] 
						{ 
							MeterAttribute.LogicalCircuits,
							MeterAttribute.EnergySnapshot
						});
				}
				if (bSplitCore)
				{
					SetAttributes(new MeterAttribute [] 
						{ 
							MeterAttribute.SplitCore
						});
				}
				if (bCircuitAddrs)
				{
					SetAttributes(new MeterAttribute [] 
						{ 
							MeterAttribute.CircuitAddresses
						});
				}
				if (bReadOnlyCTs)
				{
					SetAttributes(new MeterAttribute [] 
						{ 
							MeterAttribute.ReadOnlyCT
						});
				}
				if (bReadOnly)
				{
					SetAttributes(new MeterAttribute [] 
						{ 
							MeterAttribute.VoltageCT
						});
				}
				if (bDropAux)
				{
					SetAttributes(new MeterAttribute [] 
						{ 
							MeterAttribute.NoAuxCircuit
						});
				}
				IsInitialized = true;
			}
		}
		/// <summary>
		/// Clears the circuit selection first, so later calls use meter-wide registers.
		/// </summary>
		public override void Reset()
		{
			objActiveCircuit = null;
			try
			{
				// Register 294 takes command codes; 12345 restores factory defaults. The device
				// acts at once and sends no reply, so the timeout is expected and swallowed.
				// Any other interface error is rethrown.
				objLink.WriteValue(294, (ushort)12345);		// reset listed factory defaults	*** IMMEDIATE EXECUTION - NO RESPONSE ***
			}
			catch (InterfaceException objException)
			{
				if (objException.ErrorCode != IO_EXC.Timeout)
				{
					throw objException;
				}
			}
		}
		/// <summary>
		/// Returns the configurable state to empty. When bit 0x0800 of register 538 is set it sends
		/// the clear-assignment command, tolerating only a timeout because the device does not
		/// reply. It then zeroes all soft switches at 62016 and the 46 phase-assignment registers.
		/// </summary>
		public override void Restore()
		{
			ushort iSettings = objLink.ReadValue(538);		// system settings (MODBUS 538)
			if ((iSettings & 0x0800) != 0)
			{
				try
				{
					objLink.WriteValue(294, (ushort)24658);		// clear (empty) flex circuit channel assignment		*** IMMEDIATE EXECUTION - NO RESPONSE ***
				}
				catch (InterfaceException objException)
				{
					if (objException.ErrorCode != IO_EXC.Timeout)
						throw objException;
				}
			}

			objLink.WriteValue(62016, (ushort)0);		// user defined soft switches
			// Writes 0 for every channel. SavePhaseMapToMemory writes the same value for channels
			// without phase A, B or C.
			ushort[] iValues = new ushort[iChannelCount];
			for (int i = 0; i < iValues.Length; i++)
			{
				iValues[i] = 0;
			}
			objLink.WriteBlock(62115, iValues);			// voltage phase assignments
		}
		/// <summary>
		/// Rebuilds lstCircuits from the assignment block at 62067, where entry i-1 holds the
		/// circuit number of channel i. Channels sharing a number are grouped into one clsCircuit
		/// whose ID is that number, so these circuits have IDs 1 to 46. Both caches are
		/// reinitialized after the rebuild.
		/// </summary>
		private void UpdateFlexCircuits()
		{
			// Read channel assignments
			clsCircuit[] lstMap = new clsCircuit[iChannelCount + 1];
			ushort[] iCircuits = objLink.ReadBlock(62067, iChannelCount);		// Flex circuit channel assignment
			for (int i = 1; i <= iChannelCount; i++)
			{
                // Only in-use branch channels and auxiliary channels 43 to 46 are examined. With
                // iBranchCount 36, channels 1-36 and 43-46 are read and 37-42 are ignored.
                if (i <= iBranchCount || i >= iAuxChannel)
				{
					// 0x8000 marks an unassigned channel and 0 means no circuit; both are skipped.
					// A number above 46 throws before lstCircuits is cleared, so the old list
					// survives.
					if (iCircuits[i - 1] != 0x8000)
					{
						int iNodeMember = iCircuits[i - 1];
						if (iNodeMember > iChannelCount)
						{
							throw new Exception("Corrupt circuit no. in Flex Circuit channel assignment.");
						}

						if (iNodeMember > 0)
						{
							if (lstMap[iNodeMember] == null)
							{
								// The first channel seen for a circuit number creates the circuit;
								// later channels add terminals in ascending channel order.
								lstMap[iNodeMember] = new clsCircuit(new int[0]);
								lstMap[iNodeMember].ID = iNodeMember;
                                lstMap[iNodeMember].AuxNode = iAuxChannel;
							}
							lstMap[iNodeMember].AddTerminal(i);
                            // Only set here, never cleared, so a layout with no assignments leaves
                            // the flag as it was.
                            bFlexCktsDefined = true;
						}
					}
				}
			}

			// Build circuits for all nodes with assignments
			lstCircuits.Clear();
			for (int i = 1; i <= iChannelCount; i++)
			{
				if (lstMap[i] != null)
				{
					lstCircuits.Add(lstMap[i]);
				}
			}
			lstCircuits.Sort();

			objReadingsCache.Initialize();
			objChannelsCache.Initialize();
		}
		/// <summary>
		/// Loads the phase assignments at 62115 into ePhaseMap and returns how many in-use branch
		/// channels have a phase. With iBranchCount 42 and two branch entries at 0x8000 it returns
		/// 40. Channels outside the in-use ranges are forced to PHASE.None. A raw value above
		/// PHASE.C throws and leaves ePhaseMap partly updated.
		/// </summary>
		private int UpdatePhaseMap()
		{
			int iNodeCount = iBranchCount;
			ushort[] iCustomPhases = objLink.ReadBlock(62115, iChannelCount);		// voltage phase assignments

			for (int iNode = 1; iNode <= iChannelCount; iNode++)
			{
                if (iNode <= iBranchCount || iNode >= iAuxChannel)
				{
					if (iCustomPhases[iNode - 1] == 0x8000)
					{
						// PHASE.None means "no phase" throughout this class. Only unassigned
						// branch channels lower the count, not unassigned aux channels.
						ePhaseMap[iNode] = PHASE.None;
                        if (iNode <= iBranchCount)
						{
							iNodeCount--;
						}
					}
					else
					{
						if (iCustomPhases[iNode - 1] > (ushort)PHASE.C)
						{
							throw new Exception("Corrupt phase no. in voltage phase assignment.");
						}

						ePhaseMap[iNode] = (PHASE)(iCustomPhases[iNode - 1]);
					}
				}
				else
				{
					ePhaseMap[iNode] = PHASE.None;
				}
			}
			ePhaseMap[0] = PHASE.None;

			return iNodeCount;
		}
		/// <summary>
		/// Writes ePhaseMap back to 62115, one register per channel. A, B and C are written as
		/// their values; anything else, including PHASE.None, is written as 0.
		/// </summary>
		private void SavePhaseMapToMemory()
		{
			object[] iValues = new object[iChannelCount];
			for (int iNode = 1; iNode <= iChannelCount; iNode++)
			{
                iValues[iNode - 1] = ((ePhaseMap[iNode] >= PHASE.A && ePhaseMap[iNode] <= PHASE.C) ? (ushort)(ePhaseMap[iNode]) : (ushort)0);
			}

			objLink.WriteBlock(62115, iValues);		// Voltage Phase Assignment
			ePhaseMap[0] = PHASE.None;
		}
		/// <summary>
		/// The getter always reads register 5 and refreshes eBranchConfig. The setter rebuilds the
		/// circuit list as single-channel circuits through DefineCircuits(null) when the
		/// configuration changes, then clears the selection and writes the value. With
		/// VerifyCommands the value is read back and compared; otherwise the requested value is
		/// simply stored.
		/// </summary>
		public override BranchConfig BranchConfiguration
		{
			get	
			{		
				eBranchConfig = (BranchConfig)Convert.ToInt32(objLink.ReadValue(5));
				return eBranchConfig;
			}
			set
			{
				if (eBranchConfig != value)
				{
					DefineCircuits(null);
				}

				this.objActiveCircuit = null;

				objLink.WriteValue(5, Convert.ToUInt16(value));
				if (VerifyCommands)
				{
					eBranchConfig = BranchConfiguration;
					if (eBranchConfig != value)
					{
						ErrorHandler("Branch Configuration not set to " + value);
					}
				}
				else
				{
					eBranchConfig = value;
				}
			}
		}
		/// <summary>
		/// Returns the CT primary rating for the current selection. With no circuit the base class
		/// answers. Single-channel circuits (ID above 100) read register 71 + channel, so channel 1
		/// reads 72, the first entry of ChannelCTSizes. Flexible circuits read 10057 + FlexOffset;
		/// circuit 3 with PHASE.None reads 10057 + 2000 = 12057. A stored 0x8000 comes back as
		/// decimal.MaxValue.
		/// </summary>
		public override decimal GetCTPrimary(PHASE ePhase)
		{
			// With caching switched on, New is called on the channel cache first; ReadUIntSetting
			// then looks values up there before reading the link.
			if (objChannelsCache.Start)
			{
				objChannelsCache.New(10057, 72);
			}

            if (objActiveCircuit == null)
			{
				return base.GetCTPrimary(ePhase);
			}
			else if (objActiveCircuit.ID > 100)
			{
				if (ePhase == PHASE.None)
				{
					// PHASE.None asks for a single rating for the whole circuit, so every terminal
					// must agree or InvalidOperationException is thrown. A circuit without
					// terminals returns 0.
					decimal dPrimaryCT = 0, dCheckCT = 0;
					foreach (clsCircuit.xTerminal xTerm in objActiveCircuit)
					{
						dPrimaryCT = ReadUIntSetting(71 + xTerm.Node);

						if (xTerm.Index == 0)
						{
							dCheckCT = dPrimaryCT;
						}
						else if (dPrimaryCT != dCheckCT)
						{
							throw new InvalidOperationException();
						}
					}
					return dPrimaryCT;
				}
				else
				{
					// A phase that has no node on this circuit throws instead of returning a
					// default.
					int iNode = objActiveCircuit.GetNode(ePhase);
					if (iNode > 0)
					{
						return ReadUIntSetting(71 + iNode);
					}
					else
					{
						throw new InvalidOperationException();
					}
				}
			}
			else
			{
				return ReadUIntSetting(10057 + FlexOffset(ePhase));
			}
		}
		/// <summary>
		/// Writes along the same three paths as GetCTPrimary. When CTs are read-only, only
		/// auxiliary circuits are written here and other circuits go to the base class. PHASE.None
		/// writes every terminal of a single-channel circuit, and a phase without a node writes
		/// nothing. With VerifyCommands the getter must return the same value.
		/// </summary>
		public override void SetCTPrimary(PHASE ePhase, decimal dValue)
		{
			if (objActiveCircuit == null || (bReadOnlyCTs && !(objActiveCircuit.IsAux)))
			{
				base.SetCTPrimary(ePhase, dValue);
			}
			else if (objActiveCircuit.ID > 100)
			{
				if (ePhase == PHASE.None)
				{
					foreach (clsCircuit.xTerminal xTerm in objActiveCircuit)
					{
						WriteSetting(71 + xTerm.Node, REG_NONE, 0, dValue);
					}
				}
				else
				{
					int iNode = objActiveCircuit.GetNode(ePhase);
					if (iNode > 0)
					{
						WriteSetting(71 + iNode, REG_NONE, 0, dValue);
					}
				}
			}
			else
			{
				WriteSetting(10057 + FlexOffset(ePhase), REG_NONE, 0, dValue);
			}

			if (VerifyCommands && GetCTPrimary(ePhase) != dValue)
			{
				ErrorHandler("CT Primary not set to " + dValue);
			}
		}
		/// <summary>
		/// Same routing as GetCTPrimary, using 117 + channel for single-channel circuits (channel 1
		/// reads 118, the first ChannelBreakers entry) and 10058 + FlexOffset for flexible
		/// circuits. Terminals must agree when PHASE.None is asked.
		/// </summary>
		public override decimal GetBreakerSize(PHASE ePhase)
		{
			if (objChannelsCache.Start)
			{
				objChannelsCache.New(10058, 118);
			}

            if (objActiveCircuit == null)
            {
                return base.GetBreakerSize(ePhase);
            }
            else if (objActiveCircuit.ID > 100)
            {
                if (ePhase == PHASE.None)
                {
                    decimal dBreakerSize = 0, dCheckBreakerSize = 0;
                    foreach (clsCircuit.xTerminal xTerm in objActiveCircuit)
                    {
                        dBreakerSize = ReadUIntSetting(117 + xTerm.Node);

                        if (xTerm.Index == 0)
                        {
                            dCheckBreakerSize = dBreakerSize;
                        }
                        else if (dBreakerSize != dCheckBreakerSize)
                        {
                            throw new InvalidOperationException();
                        }
                    }
                    return dBreakerSize;
                }
                else
                {
                    int iNode = objActiveCircuit.GetNode(ePhase);
                    if (iNode > 0)
                    {
                        return ReadUIntSetting(117 + iNode);
                    }
                    else
                    {
                        throw new InvalidOperationException();
                    }
                }
            }
            else
            {
                return ReadUIntSetting(10058 + FlexOffset(ePhase));
            }
		}
		/// <summary>
		/// Mirrors SetCTPrimary with the breaker registers, but has no read-only check, so it also
		/// writes non-auxiliary circuits when CTs are read-only.
		/// </summary>
		public override void SetBreakerSize(PHASE ePhase, decimal dValue)
		{
            if (objActiveCircuit == null)
            {
                base.SetBreakerSize(ePhase, dValue);
            }
            else if (objActiveCircuit.ID > 100)
            {
                if (ePhase == PHASE.None)
                {
                    foreach (clsCircuit.xTerminal xTerm in objActiveCircuit)
                    {
                        WriteSetting(117 + xTerm.Node, REG_NONE, 0, dValue);
                    }
                }
                else
                {
                    int iNode = objActiveCircuit.GetNode(ePhase);
                    if (iNode > 0)
                    {
                        WriteSetting(117 + iNode, REG_NONE, 0, dValue);
                    }
                }
            }
            else
            {
                WriteSetting(10058 + FlexOffset(ePhase), REG_NONE, 0, dValue);
            }

			if (VerifyCommands && GetBreakerSize(ePhase) != dValue)
			{
				ErrorHandler("Breaker Size not set to " + dValue);
			}
		}
		/// <summary>
		/// For power, registers 70 and 71 hold the subinterval count and the duration in seconds;
		/// the duration becomes minutes (900 gives 15). A zero duration means command-driven
		/// demand. Otherwise control is clock-synchronized when flexible circuits exist and
		/// soft-switch bit 7 is set, and timed in all other cases. The block is always rolling.
		/// </summary>
		public override clsDemandConfig GetDemandConfiguration(PARAMETER eParameter)
		{
			if (eParameter == PARAMETER.Power)
			{
				decimal dSubIntDur;
				int iSubIntCount;
				ushort[] iValues = objLink.ReadBlock(70, 2);		// demand subinterval count and duration
				bool bWholeCountOnClock = bFlexCircuits && GetUserDefinedBit(7);
				dSubIntDur = Convert.ToDecimal(iValues[1]) / 60;
				iSubIntCount = Convert.ToInt32(iValues[0]);

				clsDemandConfig objConfig = new clsDemandConfig((dSubIntDur == 0 ? DemandControl.Command : (bWholeCountOnClock ? DemandControl.Clock : DemandControl.Timed)), DemandBlock.Rolling);
				objConfig.SetInterval(iSubIntCount, dSubIntDur);
				return objConfig;
			}
			else
			{
				return base.GetDemandConfiguration(eParameter);
			}
		}
		/// <summary>
		/// Handles power demand with command or timed control, or clock control when flexible
		/// circuits exist, with any block except sliding. Other combinations go to the base class,
		/// and a null objConfig does nothing.
		/// </summary>
		public override void SetDemandConfiguration(PARAMETER eParameter, clsDemandConfig objConfig)
		{
			if (objConfig != null)
			{
				if (eParameter == PARAMETER.Power && (objConfig.Control == DemandControl.Command || objConfig.Control == DemandControl.Timed || (objConfig.Control == DemandControl.Clock && bFlexCircuits)))
				{
					if (objConfig.Block != DemandBlock.Sliding)
					{
						// Minutes become seconds (15 gives 900), and command control stores 0,
						// which the getter reads back as command. Durations above 65535 seconds
						// make Convert.ToUInt16 throw before anything is written.
						ushort iSubIntDur = (objConfig.Control == DemandControl.Command ? (ushort)0 : Convert.ToUInt16(objConfig.SubIntervalDuration * 60));
						ushort iSubIntCount = Convert.ToUInt16(objConfig.SubIntervalCount);
						if (bFlexCircuits)
						{
							// Soft-switch bit 7 records clock synchronization. It is written
							// before the interval registers.
							bool bWholeCountOnClock = (objConfig.Control == DemandControl.Clock);
							SetUserDefinedBit(7, ref bWholeCountOnClock);
						}
						objLink.WriteBlock(70, new object[] { iSubIntCount, iSubIntDur });		// demand subinterval count and duration
						// Verification reads the configuration back through GetDemandConfiguration
						// and compares it with Equals.
						if (!VerifyCommands || GetDemandConfiguration(eParameter).Equals(objConfig))
						{
							return;
						}
						ErrorHandler("Demand Configuration not set to " + objConfig.ToString());
						return;
					}
				}

				base.SetDemandConfiguration(eParameter, objConfig);
			}
		}
		/// <summary>
		/// With no circuit selected, the location is the string at register 6, accessed with
		/// argument -128. With a circuit selected the getter defers to the base class and the
		/// setter does nothing.
		/// </summary>
		public override string Location
		{
			get 
			{
				if (this.objActiveCircuit == null)
				{
					return objLink.ReadString(6, -128); 
				}
				else
				{
					return base.Location;
				}
			}
			set 
			{
				if (this.objActiveCircuit == null)
				{
					objLink.WriteString(6, value, -128);
				}
			}
		}
		/// <summary>
		/// Without flexible circuits the base clock is used. Otherwise four registers at 553 hold
		/// the packed time, decoded by GetDateTime.
		/// </summary>
		public override DateTime Clock
		{
			get 
			{
				if (!bFlexCircuits)
				{
					return base.Clock;
				}
				else
				{
					return GetDateTime(553);
				}
			}
			set 
			{
				if (!bFlexCircuits)
				{
					base.Clock = value;
				}
				else
				{
					DateTime dtClock = value;

					// Packing: year minus 2000 (earlier years throw in Convert.ToUInt16); month in
					// the high byte and day in the low byte; hour high and minute low (13:45 gives
					// 13*256+45 = 3373); seconds times 1000 plus milliseconds (30.250 s gives
					// 30250).
					ushort[] iValues = new ushort[4];
					iValues[0] = Convert.ToUInt16(dtClock.Year - 2000);
					iValues[1] = Convert.ToUInt16(dtClock.Month * 256 + dtClock.Day);
					iValues[2] = Convert.ToUInt16(dtClock.Hour * 256 + dtClock.Minute);
					iValues[3] = Convert.ToUInt16(dtClock.Second * 1000 + dtClock.Millisecond);

					objLink.WriteBlock(553, iValues);
					if (VerifyCommands)
					{
                        // The difference is signed, so only a device time more than five seconds
                        // after the requested value is reported.
                        if ((Clock - value).TotalSeconds > 5)
						{
							ErrorHandler("Clock not set to " + value);
						}
					}
				}
			}
		}
		/// <summary>
		/// Unpacks the four-register layout written by the Clock setter. A field out of range for
		/// DateTime, such as a zero month from blank registers, makes the constructor throw, and
		/// DateTime.MinValue is returned instead.
		/// </summary>
		private DateTime GetDateTime(int iRegister)
		{
			ushort[] iValues = objLink.ReadBlock(iRegister, 4);
			try
			{
				return new DateTime(iValues[0] + 2000, iValues[1] / 256, iValues[1] % 256, iValues[2] / 256, iValues[2] % 256, iValues[3] / 1000, iValues[3] % 1000);
			}
			catch
			{
				return DateTime.MinValue;
			}
		}
		/// <summary>
		/// Builds the alarm configuration from device registers for line-neutral voltage and for
		/// current. Other parameters, and voltage on feature 'C', go to the base class. A trigger
		/// not listed under a handled parameter returns null.
		/// </summary>
		public override clsAlarmConfig GetAlarmConfiguration(clsAlarmKey objKey)
		{
			clsAlarmConfig objConfig = null;
			ushort[] iValues = null;

			switch (objKey.Parameter)
			{
				case PARAMETER.VoltageLN:
					if (cFeature == 'C')
					{
						return base.GetAlarmConfiguration(objKey);
					}
					switch (objKey.Trigger)
					{
						case AlarmTrigger.MultiLevel:
						case AlarmTrigger.MultiLatch:
							// Voltage values are scaled by 10 to the power of the signed exponent
							// at register 243; exponent -1 turns a raw 1200 into 120.0. Block 235
							// holds high delay, low delay, high threshold, low threshold, and
							// hysteresis in tenths.
							decimal dScale = Convert.ToDecimal(Math.Pow(10, (short)(objLink.ReadValue(243, typeof(short)))));
							iValues = objLink.ReadBlock(235, 5);
							objConfig = new clsAlarmConfig(false);
							objConfig.SetLevel(AlarmLevel.High, Convert.ToDecimal(iValues[2]) * dScale, Convert.ToDecimal(iValues[0]));
							objConfig.SetLevel(AlarmLevel.Low, Convert.ToDecimal(iValues[3]) * dScale, Convert.ToDecimal(iValues[1]));
							objConfig.Hysteresis = Convert.ToDecimal(iValues[4]) / 10;
							break;
					}
					break;
				case PARAMETER.Current:
					switch (objKey.Trigger)
					{
						case AlarmTrigger.MultiLevel:
							// Current thresholds and hysteresis are in tenths (1500 gives 150.0).
							// The HHigh and LLow thresholds at 230 are read only when flexible
							// circuits exist.
							iValues = objLink.ReadBlock(174, 3);
							objConfig = new clsAlarmConfig(true);
							objConfig.SetLevel(AlarmLevel.High, Convert.ToDecimal(iValues[0]) / 10);
							objConfig.SetLevel(AlarmLevel.Low, Convert.ToDecimal(iValues[1]) / 10);
							objConfig.Hysteresis = Convert.ToDecimal(iValues[2]) / 10;
							if (bFlexCircuits)
							{
								iValues = objLink.ReadBlock(230, 2);
								objConfig.SetLevel(AlarmLevel.HHigh, Convert.ToDecimal(iValues[0]) / 10);
								objConfig.SetLevel(AlarmLevel.LLow, Convert.ToDecimal(iValues[1]) / 10);
							}
							break;
						case AlarmTrigger.MultiLatch:
							// Ten words: delays for HHigh, High, Low, LLow, On and Off in words 0
							// to 5, then the HHigh to LLow thresholds in tenths in words 6 to 9.
							// On and Off carry only a delay.
							iValues = objLink.ReadBlock(164, 10);
							objConfig = new clsAlarmConfig(true);
							objConfig.SetLevel(AlarmLevel.HHigh, Convert.ToDecimal(iValues[6]) / 10, Convert.ToDecimal(iValues[0]));
							objConfig.SetLevel(AlarmLevel.High, Convert.ToDecimal(iValues[7]) / 10, Convert.ToDecimal(iValues[1]));
							objConfig.SetLevel(AlarmLevel.Low, Convert.ToDecimal(iValues[8]) / 10, Convert.ToDecimal(iValues[2]));
							objConfig.SetLevel(AlarmLevel.LLow, Convert.ToDecimal(iValues[9]) / 10, Convert.ToDecimal(iValues[3]));
							objConfig.SetLevel(AlarmLevel.On, Convert.ToDecimal(iValues[4]));
							objConfig.SetLevel(AlarmLevel.Off, Convert.ToDecimal(iValues[5]));
							break;
					}
					break;
				default:
					return base.GetAlarmConfiguration(objKey);
			}

			return objConfig;
		}
		/// <summary>
		/// Writes the register layouts that GetAlarmConfiguration reads. Unhandled parameters go to
		/// the base class; unhandled triggers write nothing.
		/// </summary>
		public override void SetAlarmConfiguration(clsAlarmKey objKey, clsAlarmConfig objConfig)
		{
			object[] iValues = null;
			switch (objKey.Parameter)
			{
				case PARAMETER.VoltageLN:
					switch (objKey.Trigger)
					{
						case AlarmTrigger.MultiLevel:
							// Multi-level voltage writes three words starting at 237, which are
							// words 2 to 4 of the 235 block. Thresholds are divided by the scale
							// (120.0 at scale 0.1 gives 1200) and hysteresis is written in tenths.
							decimal dScale = Convert.ToDecimal(Math.Pow(10, (short)(objLink.ReadValue(243, typeof(short)))));
							iValues = new object [3];
							iValues[0] = Convert.ToUInt16(objConfig.GetLevelThreshold(AlarmLevel.High) / dScale);
							iValues[1] = Convert.ToUInt16(objConfig.GetLevelThreshold(AlarmLevel.Low) / dScale);
							iValues[2] = Convert.ToUInt16(objConfig.Hysteresis * 10);
							objLink.WriteBlock(237, iValues);
							break;
						case AlarmTrigger.MultiLatch:
							// Latched voltage writes words 0 to 3 at 235, delays first and then
							// thresholds, leaving the hysteresis word untouched.
							dScale = Convert.ToDecimal(Math.Pow(10, (short)(objLink.ReadValue(243, typeof(short)))));
							iValues = new object [4];
							iValues[0] = Convert.ToUInt16(objConfig.GetLevelDelay(AlarmLevel.High));
							iValues[1] = Convert.ToUInt16(objConfig.GetLevelDelay(AlarmLevel.Low));
							iValues[2] = Convert.ToUInt16(objConfig.GetLevelThreshold(AlarmLevel.High) / dScale);
							iValues[3] = Convert.ToUInt16(objConfig.GetLevelThreshold(AlarmLevel.Low) / dScale);
							objLink.WriteBlock(235, iValues);
							break;
					}
					break;
				case PARAMETER.Current:
					switch (objKey.Trigger)
					{
						case AlarmTrigger.MultiLevel:
							iValues = new object [3];
							// Thresholds and hysteresis are written in tenths. A value that scales
							// past 65535 makes Convert.ToUInt16 throw before the block is written.
							iValues[0] = Convert.ToUInt16(objConfig.GetLevelThreshold(AlarmLevel.High) * 10);
							iValues[1] = Convert.ToUInt16(objConfig.GetLevelThreshold(AlarmLevel.Low) * 10);
							iValues[2] = Convert.ToUInt16(objConfig.Hysteresis * 10);
							objLink.WriteBlock(174, iValues);
							if (bFlexCircuits)
							{
								iValues = new object [2];
								iValues[0] = Convert.ToUInt16(objConfig.GetLevelThreshold(AlarmLevel.HHigh) * 10);
								iValues[1] = Convert.ToUInt16(objConfig.GetLevelThreshold(AlarmLevel.LLow) * 10);
								objLink.WriteBlock(230, iValues);
							}
							break;
						case AlarmTrigger.MultiLatch:
							// Fills the ten words in the same order GetAlarmConfiguration reads
							// them: six delays, then four thresholds times 10.
							iValues = new object [10];
							int i = 0;
							foreach (AlarmLevel eLevel in new AlarmLevel[] { AlarmLevel.HHigh, AlarmLevel.High, AlarmLevel.Low, AlarmLevel.LLow, AlarmLevel.On, AlarmLevel.Off })
							{
								iValues[i++] = Convert.ToUInt16(objConfig.GetLevelDelay(eLevel));
							}
							foreach (AlarmLevel eLevel in new AlarmLevel[] { AlarmLevel.HHigh, AlarmLevel.High, AlarmLevel.Low, AlarmLevel.LLow })
							{
								iValues[i++] = Convert.ToUInt16(objConfig.GetLevelThreshold(eLevel) * 10);
							}
							objLink.WriteBlock(164, iValues);
							break;
					}
					break;
				default:
					base.SetAlarmConfiguration(objKey, objConfig);
					break;
			}
		}
		/// <summary>
		/// Maps device-specific switches to bits 0 to 8 of soft-switch register 62016. A switch is
		/// read from the device only when its feature exists: not 'C' for CTPhaseAssignment,
		/// flexible circuits for the rest, plus split core for SignedPower and circuit addresses
		/// for AddressPerCircuit. Otherwise, and for switches not listed, the base class answers.
		/// </summary>
		public override bool GetSwitchState(Switch eSwitch)
		{
			switch (eSwitch)
			{
				case Switch.CTPhaseAssignment:
					// Cleared first, so feature 'C', which falls through to the base class, leaves
					// the phase map disabled.
					bPhaseMapEnabled = false;
					if (cFeature != 'C')
					{
						bPhaseMapEnabled = GetUserDefinedBit(0);
						return bPhaseMapEnabled;
					}
					break;
				case Switch.RelativePhaseAngle:
					if (bFlexCircuits)
					{
						return GetUserDefinedBit(1);
					}
					break;
				case Switch.SignedPower:
					if (bFlexCircuits && bSplitCore)
					{
						return GetUserDefinedBit(2);
					}
					break;
				case Switch.SignedPowerFactor:
					if (bFlexCircuits)
					{
						return GetUserDefinedBit(3);
					}
					break;
				case Switch.FlexByTypePointMap:
					if (bFlexCircuits)
					{
						return GetUserDefinedBit(4);
					}
					break;
				case Switch.SecondPanelDisabled:
					if (bFlexCircuits)
					{
						return GetUserDefinedBit(5);
					}
					break;
				case Switch.TwoPhaseTrigPowerCalc:
					if (bFlexCircuits)
					{
						return GetUserDefinedBit(6);
					}
					break;
				case Switch.RTCDemandSync:
					if (bFlexCircuits)
					{
						return GetUserDefinedBit(7);
					}
					break;
				case Switch.AddressPerCircuit:
					if (bFlexCircuits && bCircuitAddrs)
					{
						return GetUserDefinedBit(8);
					}
					break;
			}

			return base.GetSwitchState(eSwitch);
		}
		/// <summary>
		/// Sets the matching bit without the feature checks that GetSwitchState applies. Changing
		/// CTPhaseAssignment re-applies phases to the selected circuit right away, either from
		/// ePhaseMap or from the system type and branch configuration.
		/// </summary>
		public override void SetSwitchState(Switch eSwitch, bool bState)
		{
			switch (eSwitch)
			{
				case Switch.CTPhaseAssignment:
					SetUserDefinedBit(0, ref bState);
					// If verification found a different value, SetUserDefinedBit has already
					// replaced bState with it, so this cache follows the device.
					bPhaseMapEnabled = bState;
					if (this.objActiveCircuit != null)
					{
                        if (bPhaseMapEnabled)
						{
                            this.objActiveCircuit.SetPhases(ePhaseMap);
						}
						else
						{
                            this.objActiveCircuit.SetPhases(iSystemType, eBranchConfig);
						}
					}
					break;
				case Switch.RelativePhaseAngle:
					SetUserDefinedBit(1, ref bState);
					break;
				case Switch.SignedPower:
					SetUserDefinedBit(2, ref bState);
					break;
				case Switch.SignedPowerFactor:
					SetUserDefinedBit(3, ref bState);
					break;
				case Switch.FlexByTypePointMap:
					SetUserDefinedBit(4, ref bState);
					break;
				case Switch.SecondPanelDisabled:
					SetUserDefinedBit(5, ref bState);
					break;
				case Switch.TwoPhaseTrigPowerCalc:
					SetUserDefinedBit(6, ref bState);
					break;
				case Switch.RTCDemandSync:
					SetUserDefinedBit(7, ref bState);
					break;
				case Switch.AddressPerCircuit:
					SetUserDefinedBit(8, ref bState);
					break;
				default:
					base.SetSwitchState(eSwitch, bState);
					break;
			}
		}
		/// <summary>
		/// Tests one bit of register 62016; bit 7 checks mask 0x0080.
		/// </summary>
		private bool GetUserDefinedBit(int iBit)
		{
			ushort iSettings = objLink.ReadValue(62016);		// user defined soft switches
			return ((iSettings & (0x0001 << iBit)) != 0);
		}
		/// <summary>
		/// Read-modify-write of register 62016, so the other soft switches keep their values. With
		/// VerifyCommands, a mismatch copies the device's bit into bState through the ref parameter
		/// before it is reported.
		/// </summary>
		private void SetUserDefinedBit(int iBit, ref bool bState)
		{
			ushort iSettings = objLink.ReadValue(62016);		// user defined soft switches
			if (bState)
			{
				iSettings |= (ushort)(0x0001 << iBit);
			}
			else
			{
				iSettings &= (ushort)~(0x0001 << iBit);
			}
			objLink.WriteValue(62016, iSettings);				// user defined soft switches
			if (VerifyCommands)
			{
				bool bActual = GetUserDefinedBit(iBit);
				if (bState != bActual)
				{
					bState = bActual;
					ErrorHandler("User Defined Bit " + iBit.ToString("0") + " not set to " + (bState ? "True" : "False"));
				}
			}
		}
		/// <summary>
		/// With circuit addresses enabled, register 62015 holds the offset, and a stored 0 reads as
		/// 50 on panel 2 and 2 on panel 1. The setter writes the raw value, so writing 0 brings
		/// back that default.
		/// </summary>
		public override int CircuitAddressOffset
		{
			get 
			{
			    if (bCircuitAddrs)
				{
					int iOffset = Convert.ToInt32(objLink.ReadValue(62015));		// circuit address offset
                    if (iOffset == 0)
					{
                        iOffset = (iPanelNumber == 2) ? 50 : 2;
					}
					return iOffset;
				}
				else
				{
					return base.CircuitAddressOffset;
				}
			}
			set 
			{
				if (bCircuitAddrs)
				{
					objLink.WriteValue(62015, Convert.ToUInt16(value));			// circuit address offset
				}
				else
				{
					base.CircuitAddressOffset = value;
				}
			}
		}
		/// <summary>
		/// Removes the circuit with ID iNumber from the local list. For a flexible circuit it first
		/// writes meter number 0 to each of its channels, and it clears the selection if that
		/// circuit was selected. An unknown ID does nothing.
		/// </summary>
		public override void RemoveCircuit(int iNumber)
		{
			int iIndex = lstCircuits.FindIndex(obj => obj.ID == iNumber);
			if (iIndex >= 0)
			{
				ClearMeterNumber(lstCircuits[iIndex]);
				lstCircuits.RemoveAt(iIndex);
				if (objActiveCircuit != null && objActiveCircuit.ID == iNumber)
				{
					objActiveCircuit = null;
				}
			}
		}
		/// <summary>
		/// Empties the local list and the selection. With flexible circuits it also writes blank
		/// arrays over the assignment block. With fewer than 42 branch channels, only channels 1 to
		/// iBranchCount and the four auxiliary entries at 62109 (62067 + 42, channels 43 to 46) are
		/// written.
		/// </summary>
		public override void RemoveAllCircuits()
		{
			lstCircuits.Clear();
			objActiveCircuit = null;

			if (this.bFlexCircuits)
			{
				if (iBranchCount < 42)
				{
					objLink.WriteBlock(62067, new object[iBranchCount]);		// Flex circuit channel assignment
					objLink.WriteBlock(62109, new object[4]);
				}
				else
				{
					objLink.WriteBlock(62067, new object[iChannelCount]);		// Flex circuit channel assignment
				}
			}
		}
		/// <summary>
		/// Replaces the circuit list. Null builds one circuit per in-use channel with ID 100 +
		/// channel (channel 7 gives 107) and writes nothing to the device. Otherwise the given
		/// circuits are stored sorted; if any has an ID from 1 to 99, their channel assignment is
		/// written to the device. Terminal phases update ePhaseMap, which is then saved to 62115.
		/// The selection is cleared and both caches reinitialized in every case.
		/// </summary>
		public override void DefineCircuits(clsCircuit[] lstCircuitsIn)
		{
			this.bFlexCktsDefined = false;
			this.lstCircuits.Clear();
			if (lstCircuitsIn == null)
			{
				// Dedicate all individual channels to circuits
                for (int i = 1; i <= iChannelCount; i++)
				{
                    if (i <= iBranchCount || i >= iAuxChannel)
					{
						clsCircuit objCircuit = new clsCircuit(new int[] { i });
						objCircuit.ID = 100 + i;
                        objCircuit.AuxNode = iAuxChannel;
						this.lstCircuits.Add(objCircuit);
					}
				}
			}
			else
			{
				int iAuxCircuit = 0;
				object[] iValues = new object[iChannelCount];

				foreach (clsCircuit objCircuit in lstCircuitsIn)
				{
					if (objCircuit != null)
					{
						// A three-node circuit whose first node is 39 and third node is 2 is
						// remembered as iAuxCircuit. Its node 2 is kept out of the block write and
						// assigned on its own afterwards.
						if (objCircuit.NodeCount == 3 && objCircuit.Node(0) == 39 && objCircuit.Node(2) == 2)
						{
							iAuxCircuit = objCircuit.ID;
						}
						foreach (clsCircuit.xTerminal xTerm in objCircuit)
						{
							// Only IDs 1 to 99 enter the assignment array, at index channel - 1;
							// circuits with higher IDs exist only locally.
							if (objCircuit.ID > 0 && objCircuit.ID < 100)
							{
								bFlexCktsDefined = true;

								if (iAuxCircuit != objCircuit.ID || xTerm.Node != 2)
								{
									iValues[xTerm.Node - 1] = Convert.ToUInt16(objCircuit.ID);
								}
							}
							// Phases are recorded for every non-null circuit, flexible or not. A
							// terminal without a phase leaves its map entry unchanged.
							if (xTerm.Phase != PHASE.None)
							{
								ePhaseMap[xTerm.Node] = xTerm.Phase;
							}
						}
					}
				}

                // The clear command gets no reply, so only a timeout is swallowed.
                if (bFlexCktsDefined)
				{
					try
					{
						objLink.WriteValue(294, (ushort)24658);		// clear (empty) flex circuit channel assignment
					}
					catch (InterfaceException objException)
					{
						if (objException.ErrorCode != IO_EXC.Timeout)
							throw objException;
					}
					// With fewer than 42 branch channels the block is split. Entries 0 to
					// iBranchCount-1 go to 62067 and entries 42 to 45 (channels 43 to 46) go to
					// 62109, skipping unused branch channels; with 36 channels, 36 values and then
					// 4 values are written.
					if (iBranchCount < 42)
					{
						object[] iMainValues = new object[iBranchCount];
						object[] iAuxValues = new object[iChannelCount - iAuxChannel + 1];
						Array.Copy(iValues, 0, iMainValues, 0, iMainValues.Length);
						Array.Copy(iValues, 42, iAuxValues, 0, iAuxValues.Length);
						objLink.WriteBlock(62067, iMainValues);		// Flex circuit channel assignment
						objLink.WriteBlock(62109, iAuxValues);
					}
					else
					{
						objLink.WriteBlock(62067, iValues);		// Flex circuit channel assignment
					}
					// 62068 is channel 2's entry (62067 holds channel 1), so the node held back
					// above is assigned here, after the block write.
					if (iAuxCircuit != 0)
					{
						objLink.WriteValue(62068, Convert.ToUInt16(iAuxCircuit));		// Add needed members in Single Phase Aux Circuit
					}
				}

				// Circuits with ID 0 or less are left out of the list, although their phases were
				// already copied into ePhaseMap.
				foreach (clsCircuit objCircuit in lstCircuitsIn)
				{
					if (objCircuit != null && objCircuit.ID > 0)
					{
						this.lstCircuits.Add(objCircuit);
					}
				}
				this.lstCircuits.Sort();

				// A failed phase-map write is swallowed; ePhaseMap keeps the new phases either
				// way.
				try
				{
					SavePhaseMapToMemory();
				}
				catch
				{
				}
			}

			this.objActiveCircuit = null;

			objReadingsCache.Initialize();
			objChannelsCache.Initialize();
		}
		/// <summary>
		/// The getter returns the selected circuit's ID, or 0 when none is selected. In the setter,
		/// 0 clears the selection, the index and the phase count. Any other value selects the
		/// matching circuit, re-applies its auxiliary node and phases, and derives iPhaseCount and
		/// iMeterIndex (ID 107 gives 6). An unknown ID leaves no circuit selected while iPhaseCount
		/// and iMeterIndex keep their previous values.
		/// </summary>
		public override int CircuitNumber
		{
			get 
			{
                if (this.objActiveCircuit != null)
                {
                    return (this.objActiveCircuit.ID);
                }
                else
                {
                    return 0;
                }
			}
			set 
			{
                if (value == 0)
				{
				    this.objActiveCircuit = null;
					this.iPhaseCount = 0;
					this.iMeterIndex = -1;
				}
				else
				{
					this.objActiveCircuit = lstCircuits.Find(obj => obj.ID == value);
					if (this.objActiveCircuit != null)
					{
                        this.objActiveCircuit.AuxNode = iAuxChannel;
						if (bPhaseMapEnabled)
						{
							this.objActiveCircuit.SetPhases(this.ePhaseMap);
						}
						else
						{
							this.objActiveCircuit.SetPhases(iSystemType, this.eBranchConfig);
						}
						this.iPhaseCount = objActiveCircuit.NodeCount;
						this.iMeterIndex = objActiveCircuit.ID % 100 - 1;
					}
				}
			}
		}
		/// <summary>
		/// Yields circuits in list order, refreshing each one's phases and auxiliary node first.
		/// bFlexCktsDefined is reassigned for each circuit, so after a full pass it reflects only
		/// the last circuit, and CircuitCount follows it.
		/// </summary>
		public override System.Collections.IEnumerator GetEnumerator()
		{
			foreach(clsCircuit objCircuit in lstCircuits)
			{
				this.bFlexCktsDefined = objCircuit.ID < 100;
				if (bPhaseMapEnabled)
				{
					objCircuit.SetPhases(ePhaseMap);
				}
				else
				{
					objCircuit.SetPhases(iSystemType, eBranchConfig);
				}
                objCircuit.AuxNode = iAuxChannel;
				yield return objCircuit;
			}
		}
		/// <summary>
		/// Only flexible circuits (ID below 100) carry per-channel meter numbers; each of their
		/// channels is set to 0.
		/// </summary>
		private void ClearMeterNumber(clsCircuit objCircuit)
		{
            if (objCircuit != null && objCircuit.ID < 100)
			{
				foreach (clsCircuit.xTerminal xTerm in objCircuit)
				{
					SetMeterNumber(xTerm.Node, 0);
				}
			}
		}
		/// <summary>
		/// Writes the circuit's ID as the meter number of each of its channels.
		/// </summary>
		private void SetMeterNumber(clsCircuit objCircuit)
		{
            if (objCircuit != null && objCircuit.ID < 100)
			{
				foreach (clsCircuit.xTerminal xTerm in objCircuit)
				{
					SetMeterNumber(xTerm.Node, objCircuit.ID);
				}
			}
		}
		/// <summary>
		/// Register 62066 + channel is that channel's entry in the assignment block at 62067
		/// (channel 1 is 62067).
		/// </summary>
		private void SetMeterNumber(int iChannel, int iMeterNumber)
		{
			objLink.WriteValue(62066 + iChannel, Convert.ToUInt16(iMeterNumber));		// Flex circuit meter numbers
		}
		public override clsCircuit Circuit
		{
			get 
			{
				return this.objActiveCircuit;
			}
		}
		/// <summary>
		/// The list size, negated when bFlexCktsDefined is set: three flexible circuits give -3.
		/// </summary>
		public override int CircuitCount
		{
			get 
			{
                return (this.lstCircuits.Count * (bFlexCktsDefined ? -1 : 1));
			}
		}
		/// <summary>
		/// Only the active-circuit counter comes from the device, at register 530.
		/// </summary>
		public override int Count(MeterCounter eCounter)
		{
			if (eCounter == MeterCounter.ActiveCircuits)
			{
				return Convert.ToInt32(objLink.ReadValue(530));		// Number of active circuits
			}
			else
			{
				return base.Count(eCounter);
			}
		}
		/// <summary>
		/// Tries device reset command 29877 in the configured scope and phase. When ResetParameter
		/// finds no register for that combination, the base class handles the reset.
		/// </summary>
		public override void ResetMinMax()
		{
			Scope eScope = ResetScopeSetting();
			PHASE ePhase = ResetPhaseSetting();

			if (!ResetParameter(eScope, ePhase, 29877))
			{
				base.ResetMinMax();
			}
		}
		/// <summary>
		/// Only fundamental current or power min/max use the device command. Any other combination,
		/// or a scope with no register, goes to the base class.
		/// </summary>
		public override void ResetMinMax(PARAMETER eParameter, QUALITY eQuality)
		{
			Scope eScope = ResetScopeSetting();
			PHASE ePhase = ResetPhaseSetting();

			if ((eParameter == PARAMETER.Current || eParameter == PARAMETER.Power) && (eQuality == QUALITY.Fundamental))
			{
				if (ResetParameter(eScope, ePhase, 29877))
				{
					return;
				}
			}

			base.ResetMinMax(eParameter, eQuality);
		}
		/// <summary>
		/// Energy reset uses command 10203, with the same fallback to the base class.
		/// </summary>
		public override void ResetEnergy()
		{
			Scope eScope = ResetScopeSetting();
			PHASE ePhase = ResetPhaseSetting();

			if (!ResetParameter(eScope, ePhase, 10203))
			{
				base.ResetEnergy();
			}
		}
		public override void ResetEnergy(PARAMETER eParameter, EnergyType eType)
		{
			Scope eScope = ResetScopeSetting();
			PHASE ePhase = ResetPhaseSetting();

			if (eParameter == PARAMETER.Power && eType == EnergyType.Normal)
			{
				if (ResetParameter(eScope, ePhase, 10203))
				{
					return;
				}
			}

			base.ResetEnergy(eParameter, eType);
		}
		/// <summary>
		/// Subinterval, peak and present demand map to commands 26012, 20097 and 26013. Other
		/// demand kinds keep code 0 and go straight to the base class.
		/// </summary>
		public override void ResetDemand(Demand eDemand)
		{
			Scope eScope = ResetScopeSetting();
			PHASE ePhase = ResetPhaseSetting();

			ushort iCode = 0;
			switch (eDemand)
			{
				case Demand.Subinterval:
					iCode = 26012;
					break;
				case Demand.PeakIn:
					iCode = 20097;
					break;
				case Demand.Present:
					iCode = 26013;
					break;
			}

			if (iCode > 0)
			{
				if (ResetParameter(eScope, ePhase, iCode))
				{
					return;
				}
			}

			base.ResetDemand(eDemand);
		}
		/// <summary>
		/// Alarm reset uses command 31010, falling back to the base class.
		/// </summary>
		public override void ResetAlarms()
		{
			Scope eScope = ResetScopeSetting();
			PHASE ePhase = ResetPhaseSetting();

			if (!ResetParameter(eScope, ePhase, 31010))
			{
				base.ResetAlarms();
			}
		}
		/// <summary>
		/// Writes a reset command code to the register that matches the scope and returns whether
		/// one was found. The code's position in the list decides where it may go. All six codes
		/// are accepted meter-wide at register 294; the first four (10203, 29877, 20097, 31010) for
		/// flexible circuits at 10056 + FlexOffset; only the first two for auxiliary and
		/// single-channel circuits. An unlisted code returns false without writing.
		/// </summary>
		private bool ResetParameter(Scope eScope, PHASE ePhase, ushort iCode)
		{
			int iAddr = -1;
			int iIndex = Array.IndexOf<ushort>(new ushort[] { 10203, 29877, 20097, 31010, 26012, 26013 }, iCode);

			if (iIndex < 0)
			{
				return false;
			}

			// Circuit scope with nothing selected is treated as global.
			if (this.objActiveCircuit == null && eScope == Scope.Circuit)
			{
				eScope = Scope.Global;
			}
			switch (eScope)
			{
				case Scope.Circuit:
					if (objActiveCircuit.ID < 100)
					{
						if (iIndex < 4)
						{
							iAddr = 10056 + FlexOffset(ePhase);	
						}
					}
					else if (objActiveCircuit.IsAux)
					{
						if (iIndex < 2)
						{
							iAddr = 293;			// Reset Aux Max/Min And Accumulators [Reset]
						}
					}
					else
					{
						if (iIndex < 2)
						{
							// Single-channel circuits use one table per phase count: index plus
							// 1125, 4062 or 7041. Circuit 105 (index 4) with one phase writes to
							// 1129.
							switch (iPhaseCount)
							{
								case 1:
									iAddr = iMeterIndex + 1125;
									break;
								case 2:
									iAddr = iMeterIndex + 4062;
									break;
								default:
									iAddr = iMeterIndex + 7041;
									break;
							}
						}
					}
					break;
				case Scope.Aux:
					if (iIndex < 2)
					{
						iAddr = 293;			// Reset Aux Max/Min And Accumulators [Reset]
					}
					break;
				case Scope.Global:
					iAddr = 294;
					break;
			}

			if (iAddr >= 0)
			{
				objLink.WriteValue(iAddr, iCode);
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Clears one latched alarm bit. Non-State requests go to the base class, and the register
		/// logic below still runs afterwards. Voltage uses register 240 + phase, with bit 0 for
		/// High and bit 1 for Low. Current uses channel register 176 + node, with bits 0 to 4 for
		/// HHigh, High, Low, LLow and Off. Nothing is written unless both a register and a bit were
		/// found.
		/// </summary>
		public override void ResetAlarm(PARAMETER eParameter, AlarmLevel eLevel, AlarmParam eAlarmParam)
		{
			PHASE ePhase = ResetPhaseSetting();
			int iOffset = -1, iMask = -1;

			if (eAlarmParam != AlarmParam.State)
			{
				base.ResetAlarm(eParameter, eLevel, eAlarmParam);
			}

			switch (eParameter)
			{
				case PARAMETER.VoltageLN:
					if (cFeature != 'C' && this.objActiveCircuit != null && ePhase >= PHASE.A && ePhase <= PHASE.C)
					{
						iOffset = 240 + (int)ePhase;             
						switch (eLevel)
						{
							case AlarmLevel.High:
								iMask = 0;
								break;
							case AlarmLevel.Low:
								iMask = 1;
								break;
						}
					}
					break;
				case PARAMETER.Current:
					if (this.objActiveCircuit != null && ePhase != PHASE.None)
					{
						int iNode = this.objActiveCircuit.GetNode(ePhase);
						if (iNode > 0)
						{
							iOffset = 176 + iNode;
						}
						switch (eLevel)
						{
							case AlarmLevel.HHigh:
								iMask = 0;
								break;
							case AlarmLevel.High:
								iMask = 1;
								break;
							case AlarmLevel.Low:
								iMask = 2;
								break;
							case AlarmLevel.LLow:
								iMask = 3;
								break;
							case AlarmLevel.Off:
								iMask = 4;
								break;
						}
					}
					break;
			}

			// Under grab-and-hold, the first register cleared is read once, held in iAlarmStatus
			// and locked. Further clears to that register only update the held word; clearing bit
			// 2 applies the mask ~0x0004.
			if (iOffset >= 0 && iMask >= 0)
			{
				if (eAlertGrab == AlertGrab.Locked && iOffset == iAlarmRegister)
				{
					iAlarmStatus &= (ushort)(~(0x0001 << iMask));
					bStatusWritePending = true;
				}
				else
				{
					// A held word for another register is written out before this one is read, so
					// at most one write is ever pending.
					if (bStatusWritePending)
					{
						objLink.WriteValue(iAlarmRegister, iAlarmStatus);
						bStatusWritePending = false;
					}

					ushort iStatus = objLink.ReadValue(iOffset);
					iStatus &= (ushort)(~(0x0001 << iMask));

					// Without grab-and-hold the cleared word is written at once. Otherwise it
					// becomes the pending write and the grab is locked.
					if (eAlertGrab == AlertGrab.Off)
					{
						objLink.WriteValue(iOffset, iStatus);
					}
					else
					{
						bStatusWritePending = true;
						iAlarmRegister = iOffset;
						iAlarmStatus = iStatus;
						eAlertGrab = AlertGrab.Locked;
					}
				}
			}
		}
		/// <summary>
		/// Checks the parameter, quality and range against this device, then dispatches. With no
		/// circuit selected, only frequency and voltages are read, through the legacy reader.
		/// Flexible circuits (ID below 100) use ReadInstantFlex, auxiliary circuits ReadInstantAux,
		/// and other circuits ReadInstantLegacy. Every rejected combination returns the newly
		/// created, empty objReadings.
		/// </summary>
		public override void ReadInstant(PARAMETER eParameter, QUALITY eQuality, RANGE eRange)
		{
			this.objReadings = new PhaseReadings();

			switch (eParameter)
			{
				case PARAMETER.Frequency:
				case PARAMETER.Unbalance:
				case PARAMETER.Distortion:
					if (cFeature == 'C' || eRange != RANGE.Primary || eQuality != QUALITY.Fundamental)
					{
						return;
					}
					break;
				case PARAMETER.VoltageLL:
				case PARAMETER.VoltageLN:
					if (cFeature == 'C' || eRange != RANGE.Primary)
					{
						return;
					}
					break;
				case PARAMETER.Current:
					if (!(eRange == RANGE.Primary || eRange == RANGE.Secondary))
					{
						return;
					}
					break;
				case PARAMETER.Phase:
					if (cFeature == 'C' || eRange != RANGE.Primary || eQuality != QUALITY.Fundamental || !bFlexCircuits)
					{
						return;
					}
					break;
				case PARAMETER.Power:
					if (cFeature == 'C' || !(eRange == RANGE.Primary || eRange == RANGE.Secondary) || eQuality != QUALITY.Fundamental)
					{
						return;
					}
					break;
				default:
					return;
			}

			if (this.objActiveCircuit == null)
			{
				if (eParameter == PARAMETER.Frequency || eParameter == PARAMETER.VoltageLL || eParameter == PARAMETER.VoltageLN)
				{
					ReadInstantLegacy(eParameter, eQuality, eRange);
				}
			}
			else
			{
				if (objActiveCircuit.ID < 100)
				{
					ReadInstantFlex(eParameter, eQuality, eRange);
				}
				else if (objActiveCircuit.IsAux)
				{
					ReadInstantAux(eParameter, eQuality, eRange);
				}
				else
				{
					ReadInstantLegacy(eParameter, eQuality, eRange);
				}
			}
		}
		/// <summary>
		/// Reads instantaneous values for a flexible circuit. Each register is base + FlexOffset,
		/// so primary total current for circuit 3 reads 10017 + 2000. The Modbus origin reads
		/// 16-bit integers with a ScaleFactor exponent; any other origin reads a float map at a
		/// separate base. Only phases present on the circuit are filled.
		/// </summary>
		private void ReadInstantFlex(PARAMETER eParameter, QUALITY eQuality, RANGE eRange)
		{
			switch (eParameter)
			{
				case PARAMETER.Frequency:
					foreach (PHASE ePhase in new PHASE[] { PHASE.None, PHASE.A, PHASE.B, PHASE.C })
					{
						if (objActiveCircuit.PhaseExists(ePhase))
						{
							if (PointOfOrigin == Origin.Modbus)
							{
								// Fixed exponent -2, so a raw 6000 means 60.00.
								objReadings.ScaleFactor = -2;
								objReadings.SetValue(ePhase, objLink.ReadValue(10032 + FlexOffset(ePhase)));
							}
							else
							{
								objReadings.SetValue(ePhase, (float)(objLink.ReadValue(10148 + FlexOffset(ePhase), typeof(float))));
							}
						}
					}
					break;
				case PARAMETER.VoltageLL:
					if (eQuality == QUALITY.Fundamental)
					{
						foreach (PHASE ePhase in new PHASE[] { PHASE.None, PHASE.A, PHASE.B, PHASE.C })
						{
							if (objActiveCircuit.PhaseExists(ePhase))
							{
								if (PointOfOrigin == Origin.Modbus)
								{
									// The voltage exponent comes from the per-circuit register
									// 10052 + FlexOffset and is read again for each phase.
									objReadings.ScaleFactor = Convert.ToInt32(objLink.ReadValue(10052 + FlexOffset(ePhase), typeof(short)));
									objReadings.SetValue(ePhase, objLink.ReadValue(10031 + FlexOffset(ePhase)));
								}
								else
								{
									objReadings.SetValue(ePhase, (float)(objLink.ReadValue(10146 + FlexOffset(ePhase), typeof(float))));
								}
							}
						}
					}
					else if (eQuality == QUALITY.Temp && bFlexCircuits)
					{
						// Temp-quality line voltage is read per standard phase from meter-wide
						// registers (548 + phase, or 693 + 2 × phase for floats), without
						// FlexOffset.
						foreach (PHASE ePhase in EnergyMeter.lstStandardPhases)
						{
							if (PointOfOrigin == Origin.Modbus)
							{
								objReadings.ScaleFactor = -1;
								objReadings.SetValue(ePhase, Convert.ToInt16(objLink.ReadValue(548 + Convert.ToInt32(ePhase), typeof(short))));
							}
							else
							{
								objReadings.SetValue(ePhase, (float)(objLink.ReadValue(693 + 2 * Convert.ToInt32(ePhase), typeof(float))));
							}
						}
					}
					else if (eQuality == QUALITY.THD && bHasTHD)
					{
						foreach (PHASE ePhase in new PHASE[] { PHASE.None, PHASE.A, PHASE.B, PHASE.C })
						{
							if (objActiveCircuit.PhaseExists(ePhase))
							{
								if (PointOfOrigin == Origin.Modbus)
								{
									objReadings.ScaleFactor = -1;
									objReadings.SetValue(ePhase, objLink.ReadValue(10035 + FlexOffset(ePhase)));
								}
								else
								{
									objReadings.SetValue(ePhase, (float)(objLink.ReadValue(10154 + FlexOffset(ePhase), typeof(float))));
								}
							}
						}
					}
					break;
				case PARAMETER.VoltageLN:
					if (eQuality == QUALITY.Fundamental)
					{
						foreach (PHASE ePhase in new PHASE[] { PHASE.None, PHASE.A, PHASE.B, PHASE.C })
						{
							if (objActiveCircuit.PhaseExists(ePhase))
							{
								if (PointOfOrigin == Origin.Modbus)
								{
									objReadings.ScaleFactor = Convert.ToInt32(objLink.ReadValue(10052 + FlexOffset(ePhase), typeof(short)));
									objReadings.SetValue(ePhase, objLink.ReadValue(10030 + FlexOffset(ePhase)));
								}
								else
								{
									objReadings.SetValue(ePhase, (float)(objLink.ReadValue(10144 + FlexOffset(ePhase), typeof(float))));
								}
							}
						}
					}
					else if (eQuality == QUALITY.THD && bHasTHD)
					{
						foreach (PHASE ePhase in new PHASE[] { PHASE.None, PHASE.A, PHASE.B, PHASE.C })
						{
							if (objActiveCircuit.PhaseExists(ePhase))
							{
								if (PointOfOrigin == Origin.Modbus)
								{
									objReadings.ScaleFactor = -1;
									objReadings.SetValue(ePhase, objLink.ReadValue(10034 + FlexOffset(ePhase)));
								}
								else
								{
									objReadings.SetValue(ePhase, (float)(objLink.ReadValue(10152 + FlexOffset(ePhase), typeof(float))));
								}
							}
						}
					}
					break;
				case PARAMETER.Current:
					if (eQuality == QUALITY.Fundamental)
					{
						// Current includes PHASE.N. Secondary range reads 10029 or 10142 instead
						// of 10017 or 10118, with the exponent taken from 10051 + FlexOffset.
						foreach (PHASE ePhase in new PHASE[] { PHASE.None, PHASE.A, PHASE.B, PHASE.C, PHASE.N })
						{
							if (objActiveCircuit.PhaseExists(ePhase))
							{
								if (PointOfOrigin == Origin.Modbus)
								{
									objReadings.ScaleFactor = 0;
									ReadPointMapInteger(false, ePhase, (eRange == RANGE.Secondary ? 10029 : 10017), 10051);
								}
								else
								{
									ReadPointMapFloat(ePhase, (eRange == RANGE.Secondary ? 10142 : 10118));
								}
							}
						}
					}
					else if (eQuality == QUALITY.Temp && bFlexCircuits)
					{
						// Registers 10016 and 10116 serve both Temp current and the Phase
						// parameter. While RelativePhaseAngle is on they belong to Phase, so Temp
						// current returns nothing.
						if (GetSwitchState(Switch.RelativePhaseAngle))
						{
							return;
						}
						foreach (PHASE ePhase in EnergyMeter.lstStandardPhases)
						{
							if (objActiveCircuit.PhaseExists(ePhase))
							{
								if (PointOfOrigin == Origin.Modbus)
								{
									objReadings.ScaleFactor = -1;
									ReadPointMapInteger(true, ePhase, 10016, -1);
								}
								else
								{
									ReadPointMapFloat(ePhase, 10116);
								}
							}
						}
					}
					else if (eQuality == QUALITY.THD && bHasTHD)
					{
						foreach (PHASE ePhase in new PHASE[] { PHASE.None, PHASE.A, PHASE.B, PHASE.C, PHASE.N })
						{
							if (objActiveCircuit.PhaseExists(ePhase))
							{
								if (PointOfOrigin == Origin.Modbus)
								{
									objReadings.ScaleFactor = -1;
									ReadPointMapInteger(true, ePhase, 10033, -1);
								}
								else
								{
									ReadPointMapFloat(ePhase, 10150);
								}
							}
						}
					}
					break;
				case PARAMETER.Phase:
					// Phase is filled only while the RelativePhaseAngle switch is on, from the
					// same registers that Temp current uses.
					if (GetSwitchState(Switch.RelativePhaseAngle))
					{
						foreach (PHASE ePhase in EnergyMeter.lstStandardPhases)
						{
							if (objActiveCircuit.PhaseExists(ePhase))
							{
								if (PointOfOrigin == Origin.Modbus)
								{
									objReadings.ScaleFactor = -1;
									ReadPointMapInteger(true, ePhase, 10016, -1);
								}
								else
								{
									ReadPointMapFloat(ePhase, 10116);
								}
							}
						}
					}
					break;
				case PARAMETER.Unbalance:
					foreach (PHASE ePhase in new PHASE[] { PHASE.None, PHASE.A, PHASE.B, PHASE.C })
					{
						if (objActiveCircuit.PhaseExists(ePhase))
						{
							if (PointOfOrigin == Origin.Modbus)
							{
								objReadings.ScaleFactor = -3;
								ReadPointMapInteger(true, ePhase, 10015, -1);
							}
							else
							{
								ReadPointMapFloat(ePhase, 10114);
							}
						}
					}
					break;
				case PARAMETER.Power:
					foreach (PHASE ePhase in new PHASE[] { PHASE.None, PHASE.A, PHASE.B, PHASE.C })
					{
						if (objActiveCircuit.PhaseExists(ePhase))
						{
							// Power starts at exponent 3. In Modbus mode the per-circuit exponent
							// at 10050 + FlexOffset is added to it.
							objReadings.ScaleFactor = 3;
							if (PointOfOrigin == Origin.Modbus)
							{
								ReadPointMapInteger(true, ePhase, (eRange == RANGE.Secondary ? 10026 : 10012), 10050);
							}
							else
							{
								ReadPointMapFloat(ePhase, (eRange == RANGE.Secondary ? 10136 : 10108));
							}
						}
					}
					break;
				case PARAMETER.Distortion:
					foreach (PHASE ePhase in new PHASE[] { PHASE.None, PHASE.A, PHASE.B, PHASE.C })
					{
						if (objActiveCircuit.PhaseExists(ePhase))
						{
							objReadings.ScaleFactor = 3;
							if (PointOfOrigin == Origin.Modbus)
							{
								ReadPointMapInteger(false, ePhase, 10014, 10050);
							}
							else
							{
								ReadPointMapFloat(ePhase, 10112);
							}
						}
					}
					break;
			}
		}
		/// <summary>
		/// Reads meter-wide values and single-channel circuit values. Frequency and voltages come
		/// from meter-wide registers. Other parameters go through the phase-count tables of
		/// ReadPointMapInteger and ReadPointMapFloat, indexed by iMeterIndex, and the local
		/// register variables are bound to those overloads' parameters by position. Phase,
		/// unbalance, power and distortion are read only for feature 'A'.
		/// </summary>
		private void ReadInstantLegacy(PARAMETER eParameter, QUALITY eQuality, RANGE eRange)
		{
			switch (eParameter)
			{
				case PARAMETER.Frequency:
					// One frequency value is copied to the total and to each phase present on the
					// circuit; with no circuit only the total is set.
					ushort iV = 0;
					float fV = 0;
					if (PointOfOrigin == Origin.Modbus)
					{
						iV = objLink.ReadValue(244);
						objReadings.ScaleFactor = -2;
					}
					else
					{
						fV = (float)objLink.ReadValue(599, typeof(float));
					}
					foreach (PHASE ePhase in new PHASE[] { PHASE.None, PHASE.A, PHASE.B, PHASE.C })
					{
						if ((this.objActiveCircuit != null && this.objActiveCircuit.PhaseExists(ePhase)) || ePhase == PHASE.None)
						{
							if (PointOfOrigin == Origin.Modbus)
							{
								objReadings.SetValue(ePhase, iV);
							}
							else
							{
								objReadings.SetValue(ePhase, fV);
							}
						}
					}
					break;
				case PARAMETER.VoltageLL:
					if (eQuality == QUALITY.Fundamental)
					{
						// (PHASE)(-1) marks positions to skip. The line-line block at 245 starts
						// one register before the line-neutral block at 246, so its skipped
						// position 1 is the register that the line-neutral read places in the
						// total.
						PHASE[] lstOrder = new PHASE[] { PHASE.None, (PHASE)(-1), PHASE.A, PHASE.B, PHASE.C };
						if (PointOfOrigin == Origin.Modbus)
						{
							ushort[] iI = objLink.ReadBlock(245, lstOrder.Length);
							objReadings.ScaleFactor = Convert.ToInt32(objLink.ReadValue(243, typeof(short)));
							for (int i = 0; i < lstOrder.Length; i++)
							{
								if (lstOrder[i] != (PHASE)(-1))
								{
									objReadings.SetValue(lstOrder[i], iI[i]);
								}
							}
						}
						else
						{
							object[] fI = objLink.ReadBlock(601, lstOrder.Length, typeof(float));
							for (int i = 0; i < lstOrder.Length; i++)
							{
								if (lstOrder[i] != (PHASE)(-1))
								{
									objReadings.SetValue(lstOrder[i], fI[i]);
								}
							}
						}
					}
					else if (eQuality == QUALITY.THD && bHasTHD)
					{
						foreach (PHASE ePhase in EnergyMeter.lstStandardPhases)
						{
							if (PointOfOrigin == Origin.Modbus)
							{
								objReadings.ScaleFactor = -1;
								objReadings.SetValue(ePhase, Convert.ToInt16(objLink.ReadValue(565 + Convert.ToInt32(ePhase), typeof(short))));
							}
							else
							{
								objReadings.SetValue(ePhase, (float)(objLink.ReadValue(701 + 2 * Convert.ToInt32(ePhase), typeof(float))));
							}
						}
					}
					else if (eQuality == QUALITY.Temp && bFlexCircuits)
					{
						ReadInstantFlex(eParameter, eQuality, eRange);
					}
					break;
				case PARAMETER.VoltageLN:
					if (eQuality == QUALITY.Fundamental)
					{
						// Seven positions with 1 to 3 skipped: the total at 246, then A, B and C
						// at 250 to 252. In the float map these are 603, then 611, 613 and 615,
						// two registers each.
						PHASE[] lstOrder = new PHASE[] { PHASE.None, (PHASE)(-1), (PHASE)(-1), (PHASE)(-1), PHASE.A, PHASE.B, PHASE.C };
						if (PointOfOrigin == Origin.Modbus)
						{
							ushort[] iP = objLink.ReadBlock(246, lstOrder.Length);
							objReadings.ScaleFactor = Convert.ToInt32(objLink.ReadValue(243, typeof(short)));
							for (int i = 0; i < lstOrder.Length; i++)
							{
								if (lstOrder[i] != (PHASE)(-1))
								{
									objReadings.SetValue(lstOrder[i], iP[i]);
								}
							}
						}
						else
						{
							object[] fP = objLink.ReadBlock(603, lstOrder.Length, typeof(float));
							for (int i = 0; i < lstOrder.Length; i++)
							{
								if (lstOrder[i] != (PHASE)(-1))
								{
									objReadings.SetValue(lstOrder[i], fP[i]);
								}
							}
						}
					}
					else if (eQuality == QUALITY.THD && bHasTHD)
					{
						foreach (PHASE ePhase in EnergyMeter.lstStandardPhases)
						{
							if (PointOfOrigin == Origin.Modbus)
							{
								objReadings.ScaleFactor = -1;
								objReadings.SetValue(ePhase, Convert.ToInt16(objLink.ReadValue(568 + Convert.ToInt32(ePhase), typeof(short))));
							}
							else
							{
								objReadings.SetValue(ePhase, (float)(objLink.ReadValue(707 + 2 * Convert.ToInt32(ePhase), typeof(float))));
							}
						}
					}
					break;
				case PARAMETER.Current:
					if (eQuality == QUALITY.Fundamental)
					{
						foreach (PHASE ePhase in new PHASE [] { PHASE.None, PHASE.A, PHASE.B, PHASE.C, PHASE.N })
						{
							// Secondary range has no total, so PHASE.None is skipped.
							if (eRange != RANGE.Secondary || ePhase != PHASE.None)
							{
								if (objActiveCircuit.PhaseExists(ePhase))
								{
									if (PointOfOrigin == Origin.Modbus)
									{
										// Argument order: single-phase value and scale; two-phase
										// per-phase value, total and scale; three-phase per-phase
										// value, total and scale. A -1 leaves that slot unread.
										int iAddr1 = (eRange == RANGE.Secondary ? 1587 : 1335), iAddr1T = 999;
										int iAddr2 = (eRange == RANGE.Secondary ? 4440 : 4272), iAddr2T = (eRange == RANGE.Secondary ? -1 : 4167), iAddr2S = 3999;
										int iAddr3 = (eRange == RANGE.Secondary ? 7363 : 7209), iAddr3T = (eRange == RANGE.Secondary ? -1 : 7111), iAddr3S = 6999;
										objReadings.ScaleFactor = 0;
										ReadPointMapInteger(false, ePhase, iAddr1, iAddr1T, iAddr2, iAddr2T, iAddr2S, iAddr3, iAddr3T, iAddr3S);
									}
									else
									{
										// Float argument order: single-phase, two-phase per-phase,
										// two-phase total, three-phase per-phase, three-phase
										// total.
										int iAddr1 = (eRange == RANGE.Secondary ? 2755 : 2251);
										int iAddr2 = (eRange == RANGE.Secondary ? 5671 : 5335);
										int iAddr2T = (eRange == RANGE.Secondary ? -1 : 5125);
										int iAddr3 = (eRange == RANGE.Secondary ? 8587 : 8279);
										int iAddr3T = (eRange == RANGE.Secondary ? -1 : 8083);
										ReadPointMapFloat(ePhase, iAddr1, iAddr2, iAddr2T, iAddr3, iAddr3T);
									}
								}
							}
						}
					}
					else if (eQuality == QUALITY.Temp && bFlexCircuits && cFeature == 'A')
					{
						if (GetSwitchState(Switch.RelativePhaseAngle))
						{
							return;
						}
						foreach (PHASE ePhase in EnergyMeter.lstStandardPhases)
						{
							if (objActiveCircuit.PhaseExists(ePhase))
							{
								if (PointOfOrigin == Origin.Modbus)
								{
									objReadings.ScaleFactor = -1;
									// Only the single-phase slot holds a register. Every other
									// slot is -1, so two- and three-phase circuits return without
									// a value.
									int iRegister = 1671;
									int iRegC = -1, iRegVW = -1, iRegWV = -1, iRegBC = -1, iRegCB = -1, iRegCA = -1, iRegAC = -1;
									ReadPointMapInteger(true, ePhase, iRegister, iRegC, iRegVW, iRegWV, iRegBC, iRegCB, iRegCA, iRegAC);
								}
								else
								{
									int iRegC = 2923;
									int iRegBC = -1, iRegCB = -1, iRegCA = -1, iRegAC = -1;
									ReadPointMapFloat(ePhase, iRegC, iRegBC, iRegCB, iRegCA, iRegAC);
								}
							}
						}
					}
					else if (eQuality == QUALITY.THD && bHasTHD)
					{
						foreach (PHASE ePhase in EnergyMeter.lstStandardPhases)
						{
							if (objActiveCircuit.PhaseExists(ePhase))
							{
								if (PointOfOrigin == Origin.Modbus)
								{
									objReadings.ScaleFactor = -1;
									// THD current comes only from the single-phase table (1797, or
									// 3091 for floats). All other slots are -1.
									int iRegC = 1797;
									int iRegBC = -1, iRegCB = -1, iRegCA = -1, iRegAC = -1;
									int iRegVW = -1, iRegWV = -1, iRegVT = -1;
									ReadPointMapInteger(true, ePhase, iRegC, iRegBC, iRegCB, iRegCA, iRegAC, iRegVW, iRegWV, iRegVT);
								}
								else
								{
									int iRegC = 3091;
									int iRegBC = -1, iRegCB = -1, iRegCA = -1, iRegAC = -1;
									ReadPointMapFloat(ePhase, iRegC, iRegBC, iRegCB, iRegCA, iRegAC);
								}
							}
						}
					}
					break;
				case PARAMETER.Phase:
					// The remaining parameters exist only for feature 'A'.
					if (cFeature != 'A')
					{
						return;
					}
					if (GetSwitchState(Switch.RelativePhaseAngle))
					{
						foreach (PHASE ePhase in EnergyMeter.lstStandardPhases)
						{
							if (objActiveCircuit.PhaseExists(ePhase))
							{
								if(PointOfOrigin == Origin.Modbus)
								{
									objReadings.ScaleFactor = -1;
									int iRegister = 1671;
									int iRegC = -1, iRegVW = -1, iRegWV = -1, iRegBC = -1, iRegCB = -1, iRegCA = -1, iRegAC = -1;
									ReadPointMapInteger(true, ePhase, iRegister, iRegC, iRegVW, iRegWV, iRegBC, iRegCB, iRegCA, iRegAC);
								}
								else
								{
									int iRegC = 2923;
									int iRegBC = -1, iRegCB = -1, iRegCA = -1, iRegAC = -1;
									ReadPointMapFloat(ePhase, iRegC, iRegBC, iRegCB, iRegCA, iRegAC);
								}
							}
						}
					}
					break;
				case PARAMETER.Unbalance:
					if (cFeature != 'A')
					{
						return;
					}
					foreach (PHASE ePhase in new PHASE [] { PHASE.None, PHASE.A, PHASE.B, PHASE.C })
					{
						if (objActiveCircuit.PhaseExists(ePhase))
						{
							if (PointOfOrigin == Origin.Modbus)
							{
								objReadings.ScaleFactor = -3;
								int iRegister = 1293;
								// Bound by position: 1293 single-phase; 4230 and 4146 two-phase
								// per-phase and total; 7167 and 7097 three-phase per-phase and
								// total; no scale registers, so the exponent stays -3.
								int iRegC = -1, iRegVW = 4230, iRegWV = 4146, iRegBC = -1, iRegCB = 7167, iRegCA = 7097, iRegAC = -1;
								ReadPointMapInteger(true, ePhase, iRegister, iRegC, iRegVW, iRegWV, iRegBC, iRegCB, iRegCA, iRegAC);
							}
							else
							{
								int iRegister = 2167;
								int iRegC = 5251;
								int iRegBC = 5083, iRegCB = 8195, iRegCA = 8055;
								ReadPointMapFloat(ePhase, iRegister, iRegC, iRegBC, iRegCB, iRegCA);
							}
						}
					}
					break;
				case PARAMETER.Power:
					if (cFeature != 'A')
					{
						return;
					}
					foreach (PHASE ePhase in new PHASE [] { PHASE.None, PHASE.A, PHASE.B, PHASE.C })
					{
						// Secondary power is read only as a total.
						if (eRange != RANGE.Secondary || ePhase == PHASE.None)
						{
							if (objActiveCircuit.PhaseExists(ePhase))
							{
								objReadings.ScaleFactor = 3;
								if (PointOfOrigin == Origin.Modbus)
								{
									// The single-phase scale at 1041 is added to the preset
									// exponent 3, while the two- and three-phase scales at 4020
									// and 7013 replace it.
									int iRegister = (eRange == RANGE.Secondary ? 1545 : 1251), iRegC = 1041;
									int iRegVW = (eRange == RANGE.Secondary ? -1 : 4188), iRegWV = (eRange == RANGE.Secondary ? 4482 : 4125), iRegBC = 4020;
									int iRegCB = (eRange == RANGE.Secondary ? -1 : 7125), iRegCA = (eRange == RANGE.Secondary ? 7405 : 7083), iRegAC = 7013;
									ReadPointMapInteger(false, ePhase, iRegister, iRegC, iRegVW, iRegWV, iRegBC, iRegCB, iRegCA, iRegAC);
								}
								else
								{
									int iRegister = (eRange == RANGE.Secondary ? 2671 : 2083);
									int iRegC = (eRange == RANGE.Secondary ? -1 : 5167);
									int iRegBC = (eRange == RANGE.Secondary ? 5755 : 5041), iRegCB = (eRange == RANGE.Secondary ? -1 : 8111), iRegCA = (eRange == RANGE.Secondary ? 8671 : 8027);
									ReadPointMapFloat(ePhase, iRegister, iRegC, iRegBC, iRegCB, iRegCA);
								}
							}
						}
					}
					break;
				case PARAMETER.Distortion:
					if (cFeature != 'A')
					{
						return;
					}
					foreach (PHASE ePhase in new PHASE [] { PHASE.None, PHASE.A, PHASE.B, PHASE.C })
					{
						if (objActiveCircuit.PhaseExists(ePhase))
						{
							objReadings.ScaleFactor = 3;
							if (PointOfOrigin == Origin.Modbus)
							{
								// Bound by position: 1629 with scale 1041; two-phase 4524 per
								// phase, 4503 total, scale 4020; three-phase 7433 per phase, 7419
								// total, scale 7013.
								int iRegister = 1629, iRegC = 1041;
								int iRegBC = 4524, iRegCB = 4503, iRegCA = 4020;
								int iRegAC = 7433, iRegVW = 7419, iRegWV = 7013;
								ReadPointMapInteger(false, ePhase, iRegister, iRegC, iRegBC, iRegCB, iRegCA, iRegAC, iRegVW, iRegWV);
							}
							else
							{
								int iRegister = 2839, iRegC = 5839;
								int iRegBC = 5797, iRegCB = 8727, iRegCA = 8699;
								ReadPointMapFloat(ePhase, iRegister, iRegC, iRegBC, iRegCB, iRegCA);
							}
						}
					}
					break;
			}
		}
		/// <summary>
		/// Reads values for an auxiliary circuit; frequency and voltages reuse ReadInstantLegacy.
		/// The auxiliary overloads address phase registers as base + AuxOffset (channel 43 adds 0,
		/// channel 46 adds 3, doubled for floats) and read totals from a fixed register.
		/// </summary>
		private void ReadInstantAux(PARAMETER eParameter, QUALITY eQuality, RANGE eRange)
		{
			switch (eParameter)
			{
				case PARAMETER.Frequency:
				case PARAMETER.VoltageLL:
				case PARAMETER.VoltageLN:
					ReadInstantLegacy(eParameter, eQuality, eRange);
					break;
				case PARAMETER.Current:
					if (eQuality == QUALITY.Fundamental)
					{
						foreach (PHASE ePhase in new PHASE[] { PHASE.None, PHASE.A, PHASE.B, PHASE.C, PHASE.N })
						{
							if (eRange != RANGE.Secondary || ePhase != PHASE.None)
							{
								if (objActiveCircuit.PhaseExists(ePhase))
								{
									if (PointOfOrigin == Origin.Modbus)
									{
										// Argument order: per-phase value, per-phase scale 283,
										// total, total scale. Secondary range has no total, so
										// both total slots are -1.
										int iRegister = (eRange == RANGE.Secondary ? 278 : 264);
										int iOffset = 283, iOffsetT = (eRange == RANGE.Secondary ? -1 : 257), iScaleOffsetT = (eRange == RANGE.Secondary ? -1 : 292);
										objReadings.ScaleFactor = 0;
										ReadPointMapInteger(false, ePhase, iRegister, iOffset, iOffsetT, iScaleOffsetT);
									}
									else
									{
										int iRegister = (eRange == RANGE.Secondary ? 665 : 637);
										int iRegisterT = (eRange == RANGE.Secondary ? -1 : 623);
										ReadPointMapFloat(ePhase, iRegister, iRegisterT);
									}
								}
							}
						}
					}
					else if (eQuality == QUALITY.Temp && bFlexCircuits)
					{
						if (GetSwitchState(Switch.RelativePhaseAngle))
						{
							return;
						}
						foreach (PHASE ePhase in EnergyMeter.lstStandardPhases)
						{
							if (objActiveCircuit.PhaseExists(ePhase))
							{
								if (PointOfOrigin == Origin.Modbus)
								{
									objReadings.ScaleFactor = -1;
									int iRegister = 544;
									int iRegC = -1, iRegVW = -1, iRegWV = -1;
									ReadPointMapInteger(true, ePhase, iRegister, iRegC, iRegVW, iRegWV);
								}
								else
								{
									int iRegister = 685;
									int iRegC = -1;
									ReadPointMapFloat(ePhase, iRegister, iRegC);
								}
							}
						}
					}
					else if (eQuality == QUALITY.THD && bHasTHD)
					{
						foreach (PHASE ePhase in EnergyMeter.lstExtendedPhases)
						{
							if (objActiveCircuit.PhaseExists(ePhase))
							{
								if (PointOfOrigin == Origin.Modbus)
								{
									objReadings.ScaleFactor = -1;
									int iRegister = 571;
									int iRegC = -1, iRegVW = -1, iRegWV = -1;
									ReadPointMapInteger(true, ePhase, iRegister, iRegC, iRegVW, iRegWV);
								}
								else
								{
									int iRegister = 713;
									int iRegC = -1;
									ReadPointMapFloat(ePhase, iRegister, iRegC);
								}
							}
						}
					}
					break;
				case PARAMETER.Phase:
					if (GetSwitchState(Switch.RelativePhaseAngle))
					{
						foreach (PHASE ePhase in EnergyMeter.lstStandardPhases)
						{
							if (objActiveCircuit.PhaseExists(ePhase))
							{
								if (PointOfOrigin == Origin.Modbus)
								{
									objReadings.ScaleFactor = -1;
									int iRegister = 544;
									int iRegC = -1, iRegVW = -1, iRegWV = -1;
									ReadPointMapInteger(true, ePhase, iRegister, iRegC, iRegVW, iRegWV);
								}
								else
								{
									int iRegister = 685;
									int iRegC = -1;
									ReadPointMapFloat(ePhase, iRegister, iRegC);
								}
							}
						}
					}
					break;
				case PARAMETER.Unbalance:
					foreach (PHASE ePhase in new PHASE[] { PHASE.None, PHASE.A, PHASE.B, PHASE.C })
					{
						if (objActiveCircuit.PhaseExists(ePhase))
						{
							if (PointOfOrigin == Origin.Modbus)
							{
								objReadings.ScaleFactor = -3;
								// With the -1 scale slots the exponent stays at -3.
								int iRegister = 261, iScale = -1;
								int iTotal = 256, iTotalScale = -1;
								ReadPointMapInteger(true, ePhase, iRegister, iScale, iTotal, iTotalScale);
							}
							else
							{
								int iRegister = 631, iRegisterT = 621;
								ReadPointMapFloat(ePhase, iRegister, iRegisterT);
							}
						}
					}
					break;
				case PARAMETER.Power:
					foreach (PHASE ePhase in new PHASE[] { PHASE.None, PHASE.A, PHASE.B, PHASE.C })
					{
						if (eRange != RANGE.Secondary || ePhase == PHASE.None)
						{
							if (objActiveCircuit.PhaseExists(ePhase))
							{
								objReadings.ScaleFactor = 3;
								if (PointOfOrigin == Origin.Modbus)
								{
									// Secondary power has no per-phase register, only the total at
									// 282 (673 for floats).
									int iRegister = (eRange == RANGE.Secondary ? -1 : 258), iScale = (eRange == RANGE.Secondary ? -1 : 287);
									int iTotal = (eRange == RANGE.Secondary ? 282 : 255), iTotalScale = 291;
									ReadPointMapInteger(false, ePhase, iRegister, iScale, iTotal, iTotalScale);
								}
								else
								{
									int iRegister = (eRange == RANGE.Secondary ? -1 : 625);
									int iRegisterT = (eRange == RANGE.Secondary ? 673 : 619);
									ReadPointMapFloat(ePhase, iRegister, iRegisterT);
								}
							}
						}
					}
					break;
				case PARAMETER.Distortion:
					foreach (PHASE ePhase in new PHASE[] { PHASE.None, PHASE.A, PHASE.B, PHASE.C })
					{
						if (objActiveCircuit.PhaseExists(ePhase))
						{
							objReadings.ScaleFactor = 3;
							if (PointOfOrigin == Origin.Modbus)
							{
								int iRegister = 540;
								int iOffset = 287, iOffsetT = 539, iScaleOffsetT = 291;
								ReadPointMapInteger(false, ePhase, iRegister, iOffset, iOffsetT, iScaleOffsetT);
							}
							else
							{
								int iRegister = 677, iRegisterT = 675;
								ReadPointMapFloat(ePhase, iRegister, iRegisterT);
							}
						}
					}
					break;
			}
		}
		public override void ReadDemand(PARAMETER eParameter, Demand eDemand, RANGE eRange)
		{
			this.objReadings = new PhaseReadings();

			// Only interval and peak demand in primary range of a selected circuit are supported.
			// Anything else returns empty readings.
			if (objActiveCircuit != null && ((eDemand == Demand.Interval || eDemand == Demand.PeakIn) && (eRange == RANGE.Primary)))
			{
                // Flexible circuits read each phase at base + FlexOffset. Auxiliary and
                // single-channel circuits give only the total under PHASE.None.
                switch (eParameter)
				{
					case PARAMETER.Current:
						if (objActiveCircuit.ID < 100)
						{
							foreach(PHASE ePhase in new PHASE[] { PHASE.None, PHASE.A, PHASE.B, PHASE.C })
							{
								if (objActiveCircuit.PhaseExists(ePhase))
								{
									if (PointOfOrigin == Origin.Modbus)
									{
                                        objReadings.ScaleFactor = 0;
                                        ReadPointMapInteger(false, ePhase, (eDemand == Demand.PeakIn ? 10025 : 10021), 10051);
									}
									else
									{
                                        ReadPointMapFloat(ePhase, (eDemand == Demand.PeakIn ? 10134 : 10126));
									}
								}
							}
						}
						else
						{
							if (objActiveCircuit.IsAux)
							{
								int iAddr, iAddrScale;
								if (PointOfOrigin == Origin.Modbus)
								{
									iAddr = -1;
									iAddrScale = -1;
									int iAddrTotal = (eDemand == Demand.PeakIn ? 272 : 268);
									int iAddrTotalScale = 283;
									ReadPointMapInteger(false, PHASE.None, iAddr, iAddrScale, iAddrTotal, iAddrTotalScale);
								}
								else
								{
									iAddr = -1;
									int iAddrTotal = (eDemand == Demand.PeakIn ? 653 : 645);
									ReadPointMapFloat(PHASE.None, iAddr, iAddrTotal);
								}
							}
							else
							{
								if (PointOfOrigin == Origin.Modbus)
								{
									// The per-phase slots are -1 and the totals are set, so two-
									// and three-phase circuits give totals only. Single-phase
									// circuits read 1461 or 1503 + iMeterIndex and also copy the
									// value to their one phase.
									int iAddr = (eDemand == Demand.PeakIn ? 1503 : 1461);
									int iAddr1T = 999;
									int iAddr2 = -1;
									int iAddr2T = (eDemand == Demand.PeakIn ? 4398 : 4356);
									int iAddr2S = 3999;
									int iAddr3 = -1;
									int iAddr3T = (eDemand == Demand.PeakIn ? 7321 : 7279);
									int iAddr3S = 6999;
									ReadPointMapInteger(false, PHASE.None, iAddr, iAddr1T, iAddr2, iAddr2T, iAddr2S, iAddr3, iAddr3T, iAddr3S);
								}
								else
								{
									int iAddr = (eDemand == Demand.PeakIn ? 2587 : 2503);
									int iAddr2 = -1;
									int iAddr2T = (eDemand == Demand.PeakIn ? 5587 : 5503);
									int iAddr3 = -1;
									int iAddr3T = (eDemand == Demand.PeakIn ? 8503 : 8419);
									ReadPointMapFloat(PHASE.None, iAddr, iAddr2, iAddr2T, iAddr3, iAddr3T);
								}
							}
						}
						break;
					case PARAMETER.Power:
						if (objActiveCircuit.ID < 100)
						{
							foreach (PHASE ePhase in new PHASE [] { PHASE.None, PHASE.A, PHASE.B, PHASE.C })
							{
								objReadings.ScaleFactor = 3;
								if (objActiveCircuit.PhaseExists(ePhase))
								{
									if (PointOfOrigin == Origin.Modbus)
									{
										ReadPointMapInteger(false, ePhase, (eDemand == Demand.PeakIn ? 10022 : 10018), 10050);
									}
									else
									{
										ReadPointMapFloat(ePhase, (eDemand == Demand.PeakIn ? 10128 : 10120));
									}
								}
							}
						}
						else
						{
							if (objActiveCircuit.IsAux)
							{
								objReadings.ScaleFactor = 3;
								int iAddr, iAddrScale;
								if (PointOfOrigin == Origin.Modbus)
								{
									iAddr = -1;
									iAddrScale = -1;
									int iAddrTotal = (eDemand == Demand.PeakIn ? 277 : 276);
									int iAddrTotalScale = 291;
									ReadPointMapInteger(false, PHASE.None, iAddr, iAddrScale, iAddrTotal, iAddrTotalScale);
								}
								else
								{
									iAddr = -1;
									int iAddrTotal = (eDemand == Demand.PeakIn ? 663 : 661);
									ReadPointMapFloat(PHASE.None, iAddr, iAddrTotal);
								}
							}
							else
							{
								// Demand power for single-channel circuits exists only for feature
								// 'A'.
								if (cFeature != 'A')
								{
									return;
								}
								objReadings.ScaleFactor = 3;
								if (PointOfOrigin == Origin.Modbus)
								{
									int iAddr = (eDemand == Demand.PeakIn ? 1419 : 1377), iAddr1T = 1041;
									int iAddr2 = -1;
									int iAddr2T = (eDemand == Demand.PeakIn ? 4335 : 4314);
									int iAddr2S = 4020;
									int iAddr3 = -1;
									int iAddr3T = (eDemand == Demand.PeakIn ? 7265 : 7251);
									int iAddr3S = 7013;
									ReadPointMapInteger(false, PHASE.None, iAddr, iAddr1T, iAddr2, iAddr2T, iAddr2S, iAddr3, iAddr3T, iAddr3S);
								}
								else
								{
									int iAddr = (eDemand == Demand.PeakIn ? 2419 : 2335);
									int iAddr2 = -1;
									int iAddr2T = (eDemand == Demand.PeakIn ? 5461 : 5419);
									int iAddr3 = -1;
									int iAddr3T = (eDemand == Demand.PeakIn ? 8391 : 8363);
									ReadPointMapFloat(PHASE.None, iAddr, iAddr2, iAddr2T, iAddr3, iAddr3T);
								}
							}
						}
						break;
				}
			}
		}
		/// <summary>
		/// Reads positive accumulated power for the selected circuit. No circuit, another flow or
		/// parameter, feature 'C', a non-normal energy type without flexible circuits, or any type
		/// other than normal or snapshot returns empty readings. Snapshot shares the normal code
		/// path and adds a fixed register offset. The exponent starts at 3 and adds the device's
		/// signed exponent, so a register value of -1 gives 2.
		/// </summary>
		public override void ReadAccumulated(PARAMETER eParameter, EnergyFlow eFlow, EnergyType eType)
		{
			this.objReadings = new PhaseReadings();

            if (eParameter != PARAMETER.Power || cFeature == 'C' || eFlow != EnergyFlow.Positive ||
				 (!bFlexCircuits && eType != EnergyType.Normal))
			{
				return;
			}

			if (objActiveCircuit == null)
			{
				return;
			}

			switch (eType)
			{
				case EnergyType.Normal:
				case EnergyType.Snapshot:
					if (objActiveCircuit.ID < 100)
					{
						foreach (PHASE ePhase in new PHASE[] { PHASE.None, PHASE.A, PHASE.B, PHASE.C })
						{
							if (objActiveCircuit.PhaseExists(ePhase))
							{
								objReadings.ScaleFactor = 3;
								if (PointOfOrigin == Origin.Modbus)
								{
									objReadings.ScaleFactor += Convert.ToInt32(objLink.ReadValue(10048 + FlexOffset(ePhase), typeof(short)));
									// A 32-bit count at 10004 + FlexOffset, or 32 registers
									// further on for the snapshot, with its exponent at 10048 +
									// FlexOffset.
									uint iP = (uint)(objLink.ReadValue(10004 + FlexOffset(ePhase) + (eType == EnergyType.Snapshot ? 32 : 0), typeof(uint)));
									objReadings.SetValue(ePhase, iP);
								}
								else
								{
									ReadPointMapFloat(ePhase, 10100 + (eType == EnergyType.Snapshot ? 56 : 0));
								}
							}
						}
					}
					else
					{
						if (objActiveCircuit.IsAux)
						{
							objReadings.ScaleFactor = 3;
							if (PointOfOrigin == Origin.Modbus)
							{
								objReadings.ScaleFactor += Convert.ToInt32(objLink.ReadValue(290, typeof(short)));
								// The auxiliary total is at 253 and the snapshot 298 registers
								// later at 551, with the exponent at 290.
								uint iP = (uint)(objLink.ReadValue(253 + (eType == EnergyType.Snapshot ? 298 : 0), typeof(uint)));
								objReadings.SetValue(PHASE.None, iP);
							}
							else
							{
								int iAddr1 = -1;
								int iAddr1T = 617 + (eType == EnergyType.Snapshot ? 82 : 0);
								ReadPointMapFloat(PHASE.None, iAddr1, iAddr1T);
							}
						}
						else
						{
							if (cFeature != 'A')
							{
								return;
							}
							objReadings.ScaleFactor = 3;
							if (PointOfOrigin == Origin.Modbus)
							{
								uint iP;
								// One table per phase count: the exponent at base + index and the
								// 32-bit value at base + 2 × index. Circuit index 4 on one phase
								// reads exponent 1087 and value 1175, or 1721 for the snapshot.
								// Two- and three-phase circuits have no snapshot.
								switch (iPhaseCount)
								{
									case 1:
										objReadings.ScaleFactor += Convert.ToInt32(objLink.ReadValue(1083 + iMeterIndex, typeof(short)));
										iP = (uint)(objLink.ReadValue(1167 + iMeterIndex * 2 + (eType == EnergyType.Snapshot ? 546 : 0), typeof(uint)));
										objReadings.SetValue(PHASE.None, iP);
										// The single-phase value is also stored under the
										// circuit's one phase, and the return skips the break.
										objReadings.SetValue(this.objActiveCircuit.Phase(0), iP);
										return;
									case 2:
										if (eType != EnergyType.Normal)
										{
											return;
										}
										objReadings.ScaleFactor += Convert.ToInt32(objLink.ReadValue(4041 + iMeterIndex, typeof(short)));
										iP = (uint)(objLink.ReadValue(4083 + iMeterIndex * 2, typeof(uint)));
										objReadings.SetValue(PHASE.None, iP);
										break;
									case 3:
										if (eType != EnergyType.Normal)
										{
											return;
										}
										objReadings.ScaleFactor += Convert.ToInt32(objLink.ReadValue(7027 + iMeterIndex, typeof(short)));
										iP = (uint)(objLink.ReadValue(7055 + iMeterIndex * 2, typeof(uint)));
										objReadings.SetValue(PHASE.None, iP);
										break;
								}
							}
							else
							{
								// Float map: single-phase 1999, or 3007 for the snapshot; two- and
								// three-phase totals at 4999 and 7999 for normal energy only.
								int iAddr1 = (eType == EnergyType.Snapshot ? 3007 : 1999), iAddr2 = -1, iAddr2T = (eType == EnergyType.Snapshot ? -1 : 4999);
								int iAddr3 = -1, iAddr3T = (eType == EnergyType.Snapshot ? -1 : 7999);
								ReadPointMapFloat(PHASE.None, iAddr1, iAddr2, iAddr2T, iAddr3, iAddr3T);
							}
						}
					}
					break;
			}
		}
		/// <summary>
		/// Resets objAlarmStatus and handles only instantaneous alarms. Multi-level and latched
		/// triggers go to ReadAlarmMultiLevel; all others go to ReadAlert.
		/// </summary>
		public override void ReadAlarm(clsAlarmKey objAlarmKey, AlarmParam eAlarmParam)
		{
			this.objAlarmStatus = new clsAlarmStatus();

			if (objAlarmKey.Measurement != Measurement.Instantaneous)
			{
				return;
			}
			if (objAlarmKey.Trigger == AlarmTrigger.MultiLevel || objAlarmKey.Trigger == AlarmTrigger.MultiLatch)
			{
				ReadAlarmMultiLevel(objAlarmKey, eAlarmParam);
			}
			else
			{
				ReadAlert(objAlarmKey, eAlarmParam);
			}

		}
		/// <summary>
		/// Reads single-bit alerts from register 531 through GetAlertState: bit 1 for frequency,
		/// bit 5 for current, and one bit per standard phase from bit 2 up for line-neutral
		/// voltage. Other parameters or triggers leave the status empty.
		/// </summary>
		private void ReadAlert(clsAlarmKey objAlarmKey, AlarmParam eAlarmParam)
		{
			switch (objAlarmKey.Parameter)
			{
				case PARAMETER.Frequency:
					if (objAlarmKey.Trigger == AlarmTrigger.None)
					{
						objAlarmStatus.SetState(PHASE.None, GetAlertState(1));
					}
					break;
				case PARAMETER.Current:
					if (objAlarmKey.Trigger == AlarmTrigger.Over || objAlarmKey.Trigger == AlarmTrigger.None)
					{
						objAlarmStatus.SetState(PHASE.None, GetAlertState(5));
					}
					break;
				case PARAMETER.VoltageLN:
					if (objAlarmKey.Trigger == AlarmTrigger.Over || objAlarmKey.Trigger == AlarmTrigger.None)
					{
						for (int i = 0; i < EnergyMeter.lstStandardPhases.Length; i++)
						{
							objAlarmStatus.SetState(EnergyMeter.lstStandardPhases[i], GetAlertState(i + 2));
						}
					}
					break;
			}
		}
		/// <summary>
		/// When grab is armed, the first read copies register 531 into iAlertStatus and locks.
		/// While locked, every call uses that copy, so several alerts are judged from one reading.
		/// Shift binds tighter than &amp;, so this tests mask 1 &lt;&lt; iBit (bit 5 gives 0x20).
		/// </summary>
		private bool GetAlertState(int iBit)
		{
			ushort iStatus;
			if (eAlertGrab == AlertGrab.Locked)
			{
				iStatus = iAlertStatus;
			}
			else
			{
				iStatus = objLink.ReadValue(531);		// Active alert status
				if(eAlertGrab == AlertGrab.Armed)
				{
					iAlertStatus = iStatus;
					eAlertGrab = AlertGrab.Locked;
				}
			}

			return ((iStatus & 0x01 << iBit) != 0);
		}
		/// <summary>
		/// Answers from the channel cache when the register is there, otherwise reads it live.
		/// </summary>
		private ushort GrabStatus(int iRegister)
		{
			ushort iStatus;
			if (!objChannelsCache.Fetch(iRegister, out iStatus))
			{
				iStatus = objLink.ReadValue(iRegister);		// Active alert status    
			}
			return iStatus;
		}
		/// <summary>
		/// Fills alarm states or counts for multi-level and latched alarms. Level i of eLevels
		/// (HHigh, High, Low, LLow, Off) is status bit i, except multi-level channel status, which
		/// uses bits 7 to 11. With flexible circuits, multi-level meter-wide and circuit status
		/// reads only the first four levels. Counts exist only for latched current alarms.
		/// </summary>
		private void ReadAlarmMultiLevel(clsAlarmKey objAlarmKey, AlarmParam eAlarmParam)
		{
			AlarmLevel[] eLevels = new AlarmLevel[] { AlarmLevel.HHigh, AlarmLevel.High, AlarmLevel.Low, AlarmLevel.LLow, AlarmLevel.Off };
			switch (eAlarmParam)
			{
				case AlarmParam.State:
					switch (objAlarmKey.Parameter)
					{
						case PARAMETER.VoltageLN:
							switch (objAlarmKey.Trigger)
							{
								case AlarmTrigger.MultiLevel:
									if (this.objActiveCircuit == null)
									{
										ushort iStatus = objLink.ReadValue(224);		// Main alarm status register per phase
										objAlarmStatus.SetState(PHASE.None, AlarmLevel.High, GetBitState(iStatus, 8));
										objAlarmStatus.SetState(PHASE.None, AlarmLevel.Low, GetBitState(iStatus, 9));
									}
									else
									{
										// Per-phase voltage status words start at 240 and are
										// indexed by the phase's integer value. Multi-level status
										// uses bits 8 and 9; latched status uses bits 0 and 1.
										ushort[] iP = objLink.ReadBlock(240, EnergyMeter.lstStandardPhases.Length);		// Multi-level frequency status
										foreach (PHASE eP in EnergyMeter.lstStandardPhases)
										{
											objAlarmStatus.SetState(eP, AlarmLevel.High, GetBitState(iP[(int)eP], 8));
											objAlarmStatus.SetState(eP, AlarmLevel.Low, GetBitState(iP[(int)eP], 9));
										}
									}
									break;
								case AlarmTrigger.MultiLatch:
									if (this.objActiveCircuit == null)
									{
										ushort iStatus = objLink.ReadValue(223);		// Main alarm status register per phase
										objAlarmStatus.SetState(PHASE.None, AlarmLevel.High, GetBitState(iStatus, 8));
										objAlarmStatus.SetState(PHASE.None, AlarmLevel.Low, GetBitState(iStatus, 9));
									}
									else
									{
										ushort[] iP = objLink.ReadBlock(240, EnergyMeter.lstStandardPhases.Length);		// Multi-level frequency status
										foreach (PHASE eP in EnergyMeter.lstStandardPhases)
										{
											objAlarmStatus.SetState(eP, AlarmLevel.High, GetBitState(iP[(int)eP], 0));
											objAlarmStatus.SetState(eP, AlarmLevel.Low, GetBitState(iP[(int)eP], 1));
										}
									}
									break;
							}
							break;
						case PARAMETER.Current:
							switch (objAlarmKey.Trigger)
							{
								case AlarmTrigger.MultiLevel:
									// With caching on, New is called on the channel cache so
									// GrabStatus can answer from it.
									if (objChannelsCache.Start)
									{
										objChannelsCache.New(10060, 177);
									}
									if (this.objActiveCircuit == null)
									{
										if (bFlexCircuits)		
										{
											ushort iStatus = GrabStatus(229);		// Main system alarm status register
											for (int i = 0; i < eLevels.Length - 1; i++)
											{
												objAlarmStatus.SetState(PHASE.None, eLevels[i], GetBitState(iStatus, i));
											}

										}
										else
										{
											// Without flexible circuits, meter-wide status at 224
											// gives only High (bit 0) and Low (bit 1).
											ushort iStatus = GrabStatus(224);		// Main alarm status register per phase
											objAlarmStatus.SetState(PHASE.None, AlarmLevel.High, GetBitState(iStatus, 0));
											objAlarmStatus.SetState(PHASE.None, AlarmLevel.Low, GetBitState(iStatus, 1));
										}
									}
									else if (objActiveCircuit.ID < 100)
									{
										foreach (PHASE ePhase in new PHASE [] { PHASE.None, PHASE.A, PHASE.B, PHASE.C })
										{
											if (objActiveCircuit.PhaseExists(ePhase))
											{
												ushort iStatus = GrabStatus(10060 + FlexOffset(ePhase));		// Multi-level alarm status register
												for (int i = 0; i < eLevels.Length - 1; i++)
												{
													objAlarmStatus.SetState(ePhase, eLevels[i], GetBitState(iStatus, i));
												}
											}
										}

									}
									else
									{
										foreach (PHASE eP in EnergyMeter.lstStandardPhases)
										{
											int iNode = objActiveCircuit.GetNode(eP);
											if (iNode > 0)
											{
												ushort iStatus = GrabStatus(176 + iNode);		// Channel alarm status
												// Channel status for multi-level alarms sits in bits
												// 7 to 11, so Low (index 2) is bit 9.
												for (int i = 0; i < eLevels.Length; i++)
												{
													objAlarmStatus.SetState(eP, eLevels[i], GetBitState(iStatus, 7 + i));
												}
											}
										}
									}
									break;
								case AlarmTrigger.MultiLatch:
									if (objChannelsCache.Start)
									{
										objChannelsCache.New(10059, 177);
									}
									if (this.objActiveCircuit == null)
									{
										ushort iStatus = GrabStatus(223);		// Main alarm status register per phase
										for (int i = 0; i < eLevels.Length; i++)
										{
											objAlarmStatus.SetState(PHASE.None, eLevels[i], GetBitState(iStatus, i));
										}
									}
									else if (objActiveCircuit.ID < 100)
									{
										foreach (PHASE ePhase in new PHASE [] { PHASE.None, PHASE.A, PHASE.B, PHASE.C })
										{
											if (objActiveCircuit.PhaseExists(ePhase))
											{
												ushort iStatus = GrabStatus(10059 + FlexOffset(ePhase));		// Multi-level alarm status register
												for (int i = 0; i < eLevels.Length; i++)
												{
													objAlarmStatus.SetState(ePhase, eLevels[i], GetBitState(iStatus, i));
												}
											}
										}
									}
									else
									{
										foreach (PHASE eP in EnergyMeter.lstStandardPhases)
										{
											int iNode = objActiveCircuit.GetNode(eP);
											if (iNode > 0)
											{
												ushort iStatus = GrabStatus(176 + iNode);		// Channel alarm status
												for (int i = 0; i < eLevels.Length; i++)
												{
													objAlarmStatus.SetState(eP, eLevels[i], GetBitState(iStatus, i));
												}
											}
										}
									}
									break;
							}
							break;
					}
					break;
				case AlarmParam.Count:
					if (objAlarmKey.Parameter == PARAMETER.Current)
					{
						if (objAlarmKey.Trigger != AlarmTrigger.MultiLatch)
						{
							return;
						}

						if (this.objActiveCircuit == null)
						{
							// Meter-wide counts: five words at 295, in eLevels order.
							ushort[] iC = objLink.ReadBlock(295, 5);		// MCM Results
							for (int i = 0; i < eLevels.Length; i++)
							{
								objAlarmStatus.SetCount(PHASE.None, eLevels[i], iC[i]);
							}
						}
						else if (objActiveCircuit.ID < 100)
						{
							foreach (PHASE ePhase in new PHASE [] { PHASE.None, PHASE.A, PHASE.B, PHASE.C })
							{
								if (objActiveCircuit.PhaseExists(ePhase))
								{
									ushort[] iC = objLink.ReadBlock(10061 + FlexOffset(ePhase), 5);		// Flex Circuit MCM Results
									for (int i = 0; i < eLevels.Length; i++)
									{
										objAlarmStatus.SetCount(ePhase, eLevels[i], iC[i]);
									}
								}
							}

						}
						else
						{
							foreach (PHASE eP in EnergyMeter.lstStandardPhases)
							{
								int iNode = objActiveCircuit.GetNode(eP);
								if (iNode > 0)
								{
									for (int i = 0; i < eLevels.Length; i++)
									{
										// Five tables of 46 channels. Level i on node n reads 299
										// + 46i + n, so Low (i = 2) on channel 5 reads 396.
										ushort iC = objLink.ReadValue(299 + i * iChannelCount + iNode);		// MCM Results
										objAlarmStatus.SetCount(eP, eLevels[i], iC);
									}
								}
							}
						}
					}
					break;
			}
		}
		/// <summary>
		/// Latched triggers read register 225; all others read 226.
		/// </summary>
		public override int AlarmMostRecentChannel(AlarmTrigger eTrigger)
		{
			int iRegister = (eTrigger == AlarmTrigger.MultiLatch ? 225 : 226);
			return objLink.ReadValue(iRegister);		// Alarm most recent channel indications
		}
		/// <summary>
		/// Latched triggers read register 227; all others read 228.
		/// </summary>
		public override int AlarmCounter(AlarmTrigger eTrigger)
		{
			int iRegister = (eTrigger == AlarmTrigger.MultiLatch ? 227 : 228);
			return objLink.ReadValue(iRegister);		// Alarm counter   
		}
		/// <summary>
		/// With flexible circuits, the interval-demand time stamp for voltage or power comes from
		/// the four-register time at 557.
		/// </summary>
		public override DateTime GetEventTimeStamp(PARAMETER eParameter, Demand eDemand)
		{
			if((eParameter == PARAMETER.Voltage || eParameter == PARAMETER.Power) && eDemand == Demand.Interval)
			{
				if (bFlexCircuits)
				{
					return GetDateTime(557);
				}
			}

			return base.GetEventTimeStamp(eParameter, eDemand);
		}
		public override int ChannelCount
		{
			get 
			{
				return iChannelCount;
			}
		}
        public override int BranchCount
        {
            get
            {
                return this.iBranchCount;
            }
        }
        public override int AuxChannel
        {
            get
            {
                return iAuxChannel;
            }
        }
		/// <summary>
		/// Channels outside 1 to 46 return PHASE.None instead of indexing ePhaseMap.
		/// </summary>
		public override PHASE GetCustomPhase(int iChannel)
		{
			if (iChannel > 0 && iChannel <= iChannelCount)
			{
				return ePhaseMap[iChannel];
			}
			else
			{
				return PHASE.None;
			}
		}
		/// <summary>
		/// Feature 'A' allows a phase map on every in-use branch channel and every auxiliary
		/// channel. 'B' allows it only on auxiliary channels 43 to 46, and any other feature on
		/// none. With 'B', channel 10 gives false and channel 44 gives true.
		/// </summary>
		public override bool PhaseMapAvailable(int iChannel)
		{
            return ((iChannel >= 1 && iChannel <= iBranchCount || iChannel >= iAuxChannel && iChannel <= iChannelCount) && (cFeature == 'A' || (cFeature == 'B' && !(iChannel < iAuxChannel))));
		}
		public override bool AlertGrabAndHold 
		{
			get 
			{
				return base.AlertGrabAndHold;
			}
			// Any held alarm-status word is written before the grab mode changes.
			set 
			{
				if (this.bStatusWritePending)
				{
					objLink.WriteValue(iAlarmRegister, iAlarmStatus);
					bStatusWritePending = false;
				}

				base.AlertGrabAndHold = value;
			}
		}
		public override bool CacheReadings
		{
			// Starts or stops both caches together.
			set 
			{
				objReadingsCache.Start = objChannelsCache.Start = value;
			}
		}
		public override int PanelNumber
		{
			get
			{
				return iPanelNumber;
			}
		}
		/// <summary>
		/// 46 CT ratings starting at register 72; entry n-1 is the register GetCTPrimary reads as
		/// 71 + n.
		/// </summary>
		public override ushort[] ChannelCTSizes
		{
			get 
			{
				return objLink.ReadBlock(72, iChannelCount);
			}
			set 
			{
                objLink.WriteBlock(72, value);
			}
		}
		/// <summary>
		/// 46 breaker sizes starting at register 118; entry n-1 is the register GetBreakerSize
		/// reads as 117 + n.
		/// </summary>
		public override ushort[] ChannelBreakers
		{
			get 
			{
				return objLink.ReadBlock(118, iChannelCount);
			}
			set 
			{
				objLink.WriteBlock(118, value);
			}
		}
		/// <summary>
		/// The getter reads even without flexible circuits. The setter writes only when they exist,
		/// then rebuilds lstCircuits from the new assignment.
		/// </summary>
		public override ushort[] ChannelCircuits
		{
			get 
			{
				return objLink.ReadBlock(62067, iChannelCount);		// Flex circuit channel assignment
			}
			set 
			{
				if (bFlexCircuits)
				{
					objLink.WriteBlock(62067, value);		// Flex circuit channel assignment
					UpdateFlexCircuits();
				}
			}
		}
		/// <summary>
		/// Raw registers only; neither accessor refreshes ePhaseMap.
		/// </summary>
		public override ushort[] ChannelPhases
		{
			get 
			{
				return objLink.ReadBlock(62115, iChannelCount);		// Voltage Phase Assignment
			}
			set 
			{
				objLink.WriteBlock(62115, value);		// Voltage Phase Assignment
			}
		}
        /// <summary>
        /// Distance of the phase's node from channel 43. It is 0 when nothing is selected or the
        /// phase has no node, so the base register is read.
        /// </summary>
        private int AuxOffset(PHASE ePhase)
        {
            if (this.objActiveCircuit != null)
            {
                int iNode;
                if ((iNode = this.objActiveCircuit.GetNode(ePhase)) > 0)
                {
                  return (iNode - iAuxChannel);
                }
            }
            return 0;
        }
        /// <summary>
        /// Position of the phase on the selected circuit: its terminal index when the circuit has
        /// phases, otherwise the phase's integer value. A phased circuit that lacks the phase
        /// throws InvalidOperationException.
        /// </summary>
        private int PhaseOffset(PHASE ePhase)
        {
            if (objActiveCircuit.HasPhases)
            {
                int iIndex = objActiveCircuit.TerminalIndex(ePhase);
                if (iIndex >= 0)
                {
                    return iIndex;
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
            else
            {
               return (int)ePhase;
           }
        }
        /// <summary>
        /// Each flexible circuit owns a 1000-register block, and each phase a 200-register
        /// sub-block after the total. Circuit 3 (index 2) gives +2000 for the total, and terminal
        /// index 1 gives 2000 + 200 × 2 = +2400.
        /// </summary>
        private int FlexOffset(PHASE ePhase)
        {
            if (ePhase == PHASE.None)
            {
                return (1000 * iMeterIndex);
            }
            else
            {
                return (1000 * iMeterIndex + 200 * (PhaseOffset(ePhase) + 1));
            }
        }
        /// <summary>
        /// Reads one settings register, using the channel cache first. 0x8000 is returned as
        /// decimal.MaxValue so it cannot be mistaken for a real rating.
        /// </summary>
        private decimal ReadUIntSetting(int iRegister)
        {
            ushort iValue;
            if (!objChannelsCache.Fetch(iRegister, out iValue))
            {
                iValue = objLink.ReadValue(iRegister);
            }
            if (iValue == 0x8000)
            {
                return decimal.MaxValue;
            }
            else
            {
                return Convert.ToDecimal(iValue);
            }
        }
        /// <summary>
        /// Flexible-circuit float read at iAddress + FlexOffset. When caching is on, the base
        /// address starts a readings-cache set. A negative address means no register and leaves the
        /// phase unset.
        /// </summary>
        private void ReadPointMapFloat(PHASE ePhase, int iAddress)
        {
            if (iAddress < 0)
            {
                return;
            }
            if (this.objReadingsCache.Start)
            {
                this.objReadingsCache.New(iAddress);
            }

            float fValue = ReadBufferedFloat(iAddress + FlexOffset(ePhase));
            objReadings.SetValue(ePhase, fValue);
        }
        /// <summary>
        /// Flexible-circuit integer read. The optional exponent at iAddrScale + FlexOffset is added
        /// to the preset ScaleFactor, then the value is stored as a signed 16-bit number (0xFFFF
        /// becomes -1).
        /// </summary>
        private void ReadPointMapInteger(bool bSigned, PHASE ePhase, int iAddress, int iAddrScale)
        {
            if (iAddress < 0)
            {
                return;
            }
            if (iAddrScale >= 0)
            {
                objReadings.ScaleFactor += (short)ReadBufferedInteger(iAddrScale + FlexOffset(ePhase));
            }

            ushort iValue = ReadBufferedInteger(iAddress + FlexOffset(ePhase));
            objReadings.SetValue(ePhase, (short)iValue);
        }
        /// <summary>
        /// Phase-count tables for single-channel circuits. Floats take two registers, so the index
        /// advances by 2, and per-phase entries are 42 apart in the two-phase table and 28 apart in
        /// the three-phase table. A two-phase circuit with index 4, phase offset 1 and base 5335
        /// reads 5335 + 8 + 42 = 5385. A -1 slot returns without setting anything.
        /// </summary>
        private void ReadPointMapFloat(PHASE ePhase, int iAddr1Phase, int iAddr2Phase, int iAddr2PhaseTotal, int iAddr3Phase, int iAddr3PhaseTotal)
        {
            float fValue = 0;
            if (this.objReadingsCache.Start)
            {
                this.objReadingsCache.New(-1, iAddr1Phase, (iAddr2Phase < 0 ? iAddr2PhaseTotal : iAddr2Phase), (iAddr3Phase < 0 ? iAddr3PhaseTotal : iAddr3Phase));
            }

            switch (iPhaseCount)
            {
                case 1:
                    if (iAddr1Phase < 0)
                    {
                        return;
                    }
                    fValue = ReadBufferedFloat(iAddr1Phase + iMeterIndex * 2);
                    break;
                case 2:
                    if (ePhase == PHASE.None)
                    {
                        if (iAddr2PhaseTotal < 0)
                        {
                            return;
                        }
                        fValue = ReadBufferedFloat(iAddr2PhaseTotal + iMeterIndex * 2);
                    }
                    else
                    {
                        if (iAddr2Phase < 0)
                        {
                            return;
                        }
                        fValue = ReadBufferedFloat(iAddr2Phase + iMeterIndex * 2 + 42 * PhaseOffset(ePhase));
                    }
                    break;
                case 3:
                    if (ePhase == PHASE.None)
                    {
                        if (iAddr3PhaseTotal < 0)
                        {
                            return;
                        }
                        fValue = ReadBufferedFloat(iAddr3PhaseTotal + iMeterIndex * 2);
                    }
                    else
                    {
                        if (iAddr3Phase < 0)
                        {
                            return;
                        }
                        fValue = ReadBufferedFloat(iAddr3Phase + iMeterIndex * 2 + 28 * PhaseOffset(ePhase));
                    }
                    break;
            }

            objReadings.SetValue(ePhase, fValue);
            // A single-phase total is also recorded under the circuit's only phase.
            if (iPhaseCount == 1 && ePhase == PHASE.None)
            {
                objReadings.SetValue(objActiveCircuit.Phase(0), fValue);
            }
        }
        /// <summary>
        /// Integer version: each entry is one register wide, with per-phase spacing 21 (two-phase)
        /// and 14 (three-phase); index 4, phase offset 1 and base 4272 read 4297. The single-phase
        /// exponent is added to the preset ScaleFactor, while the two- and three-phase exponents
        /// replace it.
        /// </summary>
        private void ReadPointMapInteger(bool bSigned, PHASE ePhase, int iAddr1Phase, int iAddr1Scale, int iAddr2Phase, int iAddr2PhaseTotal, int iAddr2Scale, int iAddr3Phase, int iAddr3PhaseTotal, int iAddr3Scale)
        {
            ushort iValue = 0;
            switch (iPhaseCount)
            {
                case 1:
                    if (iAddr1Scale >= 0)
                    {
                        objReadings.ScaleFactor += (short)ReadBufferedInteger(iAddr1Scale + iMeterIndex);
                    }
                    if (iAddr1Phase < 0)
                    {
                        return;
                    }
                    iValue = ReadBufferedInteger(iAddr1Phase + iMeterIndex);
                    break;
                case 2:
                    if (iAddr2Scale >= 0)
                    {
                        objReadings.ScaleFactor = (short)ReadBufferedInteger(iAddr2Scale + iMeterIndex);
                    }
                    if (ePhase == PHASE.None)
                    {
                        if (iAddr2PhaseTotal < 0)
                        {
                            return;
                        }
                        iValue = ReadBufferedInteger(iAddr2PhaseTotal + iMeterIndex);
                    }
                    else
                    {
                        if (iAddr2Phase < 0)
                        {
                            return;
                        }
                        iValue = ReadBufferedInteger(iAddr2Phase + iMeterIndex + 21 * PhaseOffset(ePhase));
                    }
                    break;
                case 3:
                    if (iAddr3Scale >= 0)
                    {
                        objReadings.ScaleFactor = (short)ReadBufferedInteger(iAddr3Scale + iMeterIndex);
                    }
                    if (ePhase == PHASE.None)
                    {
                        if (iAddr3PhaseTotal < 0)
                        {
                            return;
                        }
                        iValue = ReadBufferedInteger(iAddr3PhaseTotal + iMeterIndex);
                    }
                    else
                    {
                        if (iAddr3Phase < 0)
                        {
                            return;
                        }
                        iValue = ReadBufferedInteger(iAddr3Phase + iMeterIndex + 14 * PhaseOffset(ePhase));
                    }
                    break;
            }

            objReadings.SetValue(ePhase, (short)iValue);
            if (iPhaseCount == 1 && ePhase == PHASE.None)
            {
                objReadings.SetValue(objActiveCircuit.Phase(0), (short)iValue);
            }
        }
        /// <summary>
        /// Auxiliary float read: the total comes from iAddrTotal and phases from iAddress + 2 ×
        /// AuxOffset (channel 45 adds 4).
        /// </summary>
        private void ReadPointMapFloat(PHASE ePhase, int iAddress, int iAddrTotal)
        {
            float fValue = 0;
            if (ePhase == PHASE.None)
            {
                if (iAddrTotal < 0)
                {
                    return;
                }
                fValue = ReadBufferedFloat(iAddrTotal);
            }
            else
            {
                if (iAddress < 0)
                {
                    return;
                }
                fValue = ReadBufferedFloat(iAddress + AuxOffset(ePhase) * 2);
            }

            objReadings.SetValue(ePhase, fValue);
        }
        /// <summary>
        /// Auxiliary integer read: the total or the per-phase exponent is added to the preset
        /// ScaleFactor before the value is stored as signed.
        /// </summary>
        private void ReadPointMapInteger(bool bSigned, PHASE ePhase, int iAddress, int iAddrScale, int iAddrTotal, int iAddrTotalScale)
        {
            ushort iValue = 0;
            if (ePhase == PHASE.None)
            {
                if (iAddrTotal < 0)
                {
                    return;
                }
                if (iAddrTotalScale >= 0)
                {
                    objReadings.ScaleFactor += (short)ReadBufferedInteger(iAddrTotalScale);
                }

                iValue = ReadBufferedInteger(iAddrTotal);
            }
            else
            {
                if (iAddress < 0)
                {
                    return;
                }
                if (iAddrScale >= 0)
                {
                    objReadings.ScaleFactor += (short)ReadBufferedInteger(iAddrScale + AuxOffset(ePhase));
                }

                iValue = ReadBufferedInteger(iAddress + AuxOffset(ePhase));
            }

            objReadings.SetValue(ePhase, (short)iValue);
        }
        /// <summary>
        /// Serves floats from the readings cache when present there, otherwise reads the link.
        /// </summary>
        private float ReadBufferedFloat(int iRegister)
        {
            float fValue;
            if (!objReadingsCache.Fetch(iRegister, out fValue))
            {
                fValue = (float)(objLink.ReadValue(iRegister, typeof(float)));
            }
            return fValue;
        }
        /// <summary>
        /// Integers always come straight from the link; only floats go through objReadingsCache.
        /// </summary>
        private ushort ReadBufferedInteger(int iRegister)
        {
            return objLink.ReadValue(iRegister);
        }
	}
}
