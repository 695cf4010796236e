/*
 * Drives an energy meter by mapping the EnergyMeter settings, counters, alerts and data log onto
 * 16-bit registers read and written through objLink. Most setters write a register and, when
 * VerifyCommands is set, read the property back and call ErrorHandler on a mismatch. The two alert
 * helpers share one snapshot of registers 145 and 159 controlled by eAlertGrab, so an armed grab
 * serves all later bits from one sample. Logging runs in order: SetLogParameters or
 * GetLogParameters fills objLogParameters, InitLogDownload sizes the request and starts a
 * BackgroundWorker, DoWork fills objLogRecords column by column, and RunWorkerCompleted writes
 * register 157 back to 0 and raises OnLogDownloaded.
 */
using System;
using System.Linq;
using System.Text;
using System.ComponentModel;

namespace Instrument
{
	/// <summary>
	/// bRogowski and bLogging default to false, so until a derived class sets them, CTSecondary and
	/// nearly every logging member defer to EnergyMeter; derived classes also supply the
	/// parameter-to-register mapping through the two abstract methods.
	/// </summary>
	public abstract class PelraroE5xCx : EnergyMeter
	{
		/// <summary>
		/// Size of the support group table at registers 168 to 177; each channel holds one 16-bit
		/// register, so a parameter needing two registers takes two channels.
		/// </summary>
		private const int iLogChannels = 10;							// Number of log channels
		/// <summary>
		/// Reported by LogMaxRecords and used by InitLogDownload to cap an explicit quantity; it is
		/// fixed here rather than read from the device.
		/// </summary>
		private const int iLogMaxRecords = 5760;						// Maximum possible records

		protected bool bRogowski;									// Model with Rogowski CTs

		protected bool bLogging;										// Model with logging capabilities
		private clsLogParameter[] objLogParameters;					// Currently configured log parameters
		private object[,] objLogRecords;								// Download cache for Log Records
		private BackgroundWorker bgLogRetrieval;						// Background task
		/// <summary>
		/// Set only by InitLogDownload while the worker is idle, and read by DoWork to size the
		/// record arrays and each ReadBlock call.
		/// </summary>
		private int iLogCount;											// Number of records requested
		/// <summary>
		/// Device record count seen at the last download start; a negative quantity downloads only
		/// records added since then, and ResetLogging and SetLogParameters set it to 0 so the next
		/// such request fetches the whole log.
		/// </summary>
		private int iLogLastCount;									// Number at last (smart) request
		/// <summary>
		/// Copies of registers 145 and 159 taken when an armed grab locks; they are returned for as
		/// long as eAlertGrab stays Locked.
		/// </summary>
		ushort iAlertStatus;											// Locked alert status
		ushort iLogAlertStatus;										// Locked log alert status

		/// <summary>
		/// TestLogParameter treats only a positive result as supported, while SetLogParameters
		/// throws only on a negative one.
		/// </summary>
		protected abstract int GetRegister(clsLogParameter objParameter);
		/// <summary>
		/// GetLogParameters passes each support group register value through this, drops results
		/// whose Measurement is Unknown and uses Size / 2 as the number of channels the parameter
		/// takes.
		/// </summary>
		protected abstract clsLogParameter GetParameter(int iRegister);

		#region Constructor

		public PelraroE5xCx()
			: base()
		{
			// Cancellation is requested by CancelLogDownload and polled inside DoWork; progress
			// reports are forwarded to OnLogProgress.
			bgLogRetrieval = new BackgroundWorker();
			bgLogRetrieval.WorkerSupportsCancellation = true;
			bgLogRetrieval.WorkerReportsProgress = true;
			bgLogRetrieval.DoWork += new DoWorkEventHandler(bgLogRetrieval_DoWork);
			bgLogRetrieval.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgLogRetrieval_RunWorkerCompleted);
			bgLogRetrieval.ProgressChanged += new ProgressChangedEventHandler(bgLogRetrieval_ProgressChanged);
		}

		#endregion

		#region Universal Registers

		public override int SystemType
		{
			get
			{
				// Register 129 codes map to signed values: 10 gives 1, 11 gives -2, 12 gives 2, 31
				// gives -3 and 40 gives 3; any other code reads as 0, and the setter writes 0 for
				// any value outside these five.
				switch ((ushort)objLink.ReadValue(129, typeof(ushort)))
				{
					case 10:						// 1PH 2W 1CT
						return 1;
					case 11:						// 3PH 3W 2CT
						return -2;
					case 12:						// 3PH 4W 3CT
						return 2;
					case 31:						// 3PH 4W 3CT DELTA
						return -3;
					case 40:
						return 3;
					default:
						return 0;
				}
			}
			set
			{
				ushort uSystemType;
				switch (value)
				{
					case 1:
						uSystemType = 10;
						break;
					case -2:
						uSystemType = 11;
						break;
					case 2:
						uSystemType = 12;
						break;
					case -3:
						uSystemType = 31;
						break;
					case 3:
						uSystemType = 40;
						break;
					default:
						uSystemType = 0;
						break;
				}

				objLink.WriteValue(129, uSystemType);

				// Reading SystemType here performs a second device read, so verification checks
				// what the meter actually kept.
				if (VerifyCommands && SystemType != value)
					ErrorHandler("System Type not set to " + value.ToString());
			}
		}

		public override decimal CTPrimary
		{
			get
			{
				return ReadUInt(130);
			}
			set
			{
				WriteUInt(130, value);

				if (VerifyCommands && CTPrimary != value)
					ErrorHandler("CT Primary not set to " + value.ToString());
			}
		}

		public override decimal CTSecondary
		{
			get
			{
				// Rogowski models defer to the base value, and the setter below ignores writes for
				// them.
				if (bRogowski)
					return base.CTSecondary;

				ushort uRatio = (ushort)objLink.ReadValue(131, typeof(ushort));

				// Register 131 holds 3 for a 0.333 secondary; every other code, including 1, reads
				// as 1.
				if (uRatio == 3)
					return 0.333M;
				else
					return 1;
			}
			set
			{
				if (bRogowski)
					return;

				// Any value other than exactly 1 writes code 3; for example setting 5 writes 3,
				// reads back 0.333, and because the difference exceeds 0.01 the verification
				// reports it.
				objLink.WriteValue(131, (ushort)(value == 1 ? 1 : 3));

				if (VerifyCommands && Math.Abs(CTSecondary - value) > 0.01M)
					ErrorHandler("CT Secondary not set to " + value.ToString());
			}
		}

		public override decimal MaxSystemPower
		{
			// Scaled by 1000, so a register value of 25 gives 25000.
			get { return ReadUInt(134, 139) * 1000M; }
		}

		public override decimal SystemVoltage
		{
			get
			{
				return ReadUInt(133);
			}
			set
			{
				WriteUInt(133, value);

				if (VerifyCommands && SystemVoltage != value)
					ErrorHandler("System Voltage not set to " + value.ToString());
			}
		}

		public override decimal PTRatio
		{
			get
			{
				// Stored in hundredths: a ratio of 2.5 is written as 250 and read back as 250 /
				// 100 = 2.5.
				return ReadUInt(132) / 100M;
			}
			set
			{
				WriteUInt(132, value * 100M);

				if (VerifyCommands && PTRatio != value)
					ErrorHandler("PT Ratio not set to " + value.ToString());
			}
		}

		public override decimal PhaseLossVoltageThreshold
		{
			get { return ReadUInt(141); }
			set
			{
				WriteUInt(141, value);
				if (VerifyCommands && PhaseLossVoltageThreshold != value)
					ErrorHandler("PHASE Loss Voltage Threshold not set to " + value.ToString());
			}
		}

		public override decimal PhaseLossImbalanceThreshold
		{
			get { return ReadUInt(142); }
			set
			{
				WriteUInt(142, value);
				if (VerifyCommands && PhaseLossImbalanceThreshold != value)
					ErrorHandler("PHASE Loss Imbalance Threshold not set to " + value.ToString());
			}
		}

		public override decimal DemandSubIntervalDuration
		{
			// The register holds seconds and the property is minutes, so 15 minutes is written as
			// 900; the 0.02-minute tolerance in the setter allows small differences from that
			// conversion.
			get { return ReadUInt(149) / 60M; }
			set
			{
				WriteUInt(149, value * 60M);
				if (VerifyCommands && Math.Abs(DemandSubIntervalDuration - value) > 0.02M)
					ErrorHandler("Sub-interval Duration not set to " + value.ToString());
			}
		}

		public override int DemandSubIntervalCount
		{
			get { return Convert.ToInt32((ushort)objLink.ReadValue(148, typeof(ushort))); }
			set
			{
				// Convert.ToUInt16 throws OverflowException for a negative value or one above
				// 65535, before anything is written.
				objLink.WriteValue(148, Convert.ToUInt16(value));

				if (VerifyCommands && DemandSubIntervalCount != value)
					ErrorHandler("Sub-interval Count not set to " + value.ToString());
			}
		}

		public override DateTime Clock
		{
			get
			{
				// The three words at 154 to 156 pack day/month, hour/year and second/minute, high
				// byte first in each pair.
				iActiveRegister = 154;
				iRegisterCount = 3;

				ushort uDayMonth = (ushort)objLink.ReadValue(iActiveRegister, typeof(ushort));
				ushort uHourYear = (ushort)objLink.ReadValue(iActiveRegister + 1, typeof(ushort));
				ushort uSecMin = (ushort)objLink.ReadValue(iActiveRegister + 2, typeof(ushort));

				return ConvertToTime(uDayMonth, uHourYear, uSecMin);
			}
			set
			{
				iActiveRegister = 154;
				iRegisterCount = 3;

				DateTime dtCurrent = value;
				// Each pair packs as high * 256 + low, e.g. day 5 and month 3 give 1283 (0x0503);
				// the year is stored as an offset from 2000 in one byte, so only years 2000 to
				// 2255 round-trip through ConvertToTime.
				ushort uDayMonth = Convert.ToUInt16(dtCurrent.Day * 256 + dtCurrent.Month);
				ushort uHourYear = Convert.ToUInt16(dtCurrent.Hour * 256 + (dtCurrent.Year - 2000));
				ushort uSecMin = Convert.ToUInt16(dtCurrent.Second * 256 + dtCurrent.Minute);

				objLink.WriteValue(iActiveRegister, uDayMonth);
				objLink.WriteValue(iActiveRegister + 1, uHourYear);
				objLink.WriteValue(iActiveRegister + 2, uSecMin);

				if (VerifyCommands)
				{
					// A read-back within 5 seconds either way counts as set; an undecodable
					// read-back becomes DateTime.MinValue and so always fails this check.
					TimeSpan tsDifference = Clock - value;
					if (Math.Abs(tsDifference.TotalSeconds) > 5)
						ErrorHandler("Clock not set to " + value.ToString());
				}
			}
		}

		public override DispUnits DisplayUnits
		{
			// Register 136 value 1 means IEEE; any other value reads as IEC.
			get { return (ushort)objLink.ReadValue(136, typeof(ushort)) == 1 ? DispUnits.IEEE : DispUnits.IEC; }
			set
			{
				objLink.WriteValue(136, (ushort)(value == DispUnits.IEEE ? 1 : 0));
				
				if (VerifyCommands && DisplayUnits != value)
					ErrorHandler("Display Units not set to " + value.ToString());
			}
		}

		public override decimal EnergyPulseWeight
		{
			get { return ReadUInt(143); }
			set
			{
				WriteUInt(143, value);
				if (VerifyCommands && EnergyPulseWeight != value)
					ErrorHandler("Energy Pulse Weight not set to " + value.ToString());
			}
		}

		public override decimal EnergyPulseWidth
		{
			// Stored in thousandths, so a register value of 100 gives 0.1.
			get { return ReadUInt(144) / 1000M; }
		} 
		
		public override int EnergyResetCount
		{
			// The assignment inside the call records register 146 in iActiveRegister before it is
			// read.
			get { iRegisterCount = 1; return Convert.ToInt32((ushort)objLink.ReadValue(iActiveRegister = 146, typeof(ushort))); }
		}

		public override int StartupCount
		{
			get { return Convert.ToInt32((ushort)objLink.ReadValue(iActiveRegister = 151, typeof(ushort))); }
		}

		public override int MissedAccumulations
		{
			get
			{
				// Password Register
				objLink.WriteValue(17999, Convert.ToUInt16(0x2A4F));
				// Register 18013 is read only after the write to the password register above, so
				// these two calls must stay in this order.
				return Convert.ToInt32((ushort)objLink.ReadValue(18013, typeof(ushort)));
			}
		}

		/// <summary>
		/// Register 128 takes command codes; ResetEnergy, ResetMaxDemand, ResetDemandInterval and
		/// ResetLogging each write their own fixed code there.
		/// </summary>
		public override void ResetEnergy()
		{
			objLink.WriteValue(128, (ushort)0x757E);
		}

		public override void ResetMaxDemand()
		{
			objLink.WriteValue(128, (ushort)0x52DC);
		}

		public override void ResetDemandInterval()
		{
			objLink.WriteValue(128, (ushort)0x52DB);
		}

		#endregion

		#region Universal Alerts

		/// <summary>
		/// Phases 0 to 2 select bits in register 145: voltage 0 to 2, current 3 to 5, phase loss 8
		/// to 10 and low power factor 11 to 13, with frequency at bit 6; e.g. phase 1 current range
		/// tests bit 4. Other PHASE values go to the base class.
		/// </summary>
		public override bool AlertVoltageRange(PHASE ePhase)
		{
			if ((int)ePhase >= 0 && (int)ePhase <= 2)
				return IsAlertBit((int)ePhase);
			else
				return base.AlertVoltageRange(ePhase);
		}

		public override bool AlertCurrentRange(PHASE ePhase)
		{
			if ((int)ePhase >= 0 && (int)ePhase <= 2)
				return IsAlertBit((int)ePhase + 3);
			else
				return base.AlertCurrentRange(ePhase);
		}

		public override bool AlertPFactorLow(PHASE ePhase)
		{
			if ((int)ePhase >= 0 && (int)ePhase <= 2)
				return IsAlertBit((int)ePhase + 11);
			else
				return base.AlertPFactorLow(ePhase);
		}

		public override bool AlertPhaseLoss(PHASE ePhase)
		{
			if ((int)ePhase >= 0 && (int)ePhase <= 2)
				return IsAlertBit((int)ePhase + 8);
			else
				return base.AlertPhaseLoss(ePhase);
		}

		public override bool AlertFreqRange()
		{
			return IsAlertBit(6);
		}

		#endregion

		#region PELRARO E5xCx Alerts

		/// <summary>
		/// Shared alert snapshot. When Armed, the first read of register 145 is stored and the grab
		/// becomes Locked. Later calls then read the stored word, so several alert bits come from
		/// one sample. Register 159 is stored at the same time in iLogAlertStatus for IsLogAlertBit.
		/// </summary>
		private bool IsAlertBit(int iBit)
		{
			ushort uAlert;

			if (eAlertGrab == AlertGrab.Locked)
				uAlert = iAlertStatus;
			else
			{
				uAlert = (ushort)objLink.ReadValue(145, typeof(ushort));
				// When the grab is neither armed nor locked, each call reads register 145 afresh
				// and nothing is stored.
				if (eAlertGrab == AlertGrab.Armed)
				{
					iAlertStatus = uAlert;
					// Register 159 is captured only for logging models, matching IsLogAlertBit,
					// which returns false for other models without reading it.
					if (bLogging)
						iLogAlertStatus = (ushort)objLink.ReadValue(159, typeof(ushort));
					eAlertGrab = AlertGrab.Locked;
				}
			}

			// For example a word of 0x0012 with iBit 4 masks to 0x0010, which is nonzero, so the
			// bit is reported set.
			return (uAlert & (1 << iBit)) != 0;
		}

		#endregion

		#region Universal Logging Work

		public override bool LogEnabled
		{
			get
			{
				if (bLogging == false)
					return base.LogEnabled;

				ushort uLogConfig = (ushort)objLink.ReadValue(158, typeof(ushort));
				// Bit 1 of register 158 set means logging is disabled; a value of 0x0003 reads as
				// disabled with a flat buffer.
				return (uLogConfig & 0x0002) == 0;
			}
			set
			{
				if (bLogging == false)
				{
					base.LogEnabled = value;
					return;
				}

				// Read-modify-write keeps the other bits of register 158, such as the flat-buffer
				// bit 0, unchanged.
				ushort uLogConfig = (ushort)objLink.ReadValue(158, typeof(ushort));

				// Logging Disable is active low
				if (value)
					objLink.WriteValue(158, (ushort)(uLogConfig & ~0x0002));
				else
					objLink.WriteValue(158, (ushort)(uLogConfig | 0x0002));
			}
		}

		public override void ResetLogging()
		{
			if (bLogging == false)
				base.ResetLogging();
			else
				objLink.WriteValue(128, (ushort)0x4100);

			// Cleared even when the base class handles the reset, so the next negative-quantity
			// download fetches the whole log.
			iLogLastCount = 0;
		}

		public override bool LogBufferIsFlat
		{
			get
			{
				if (bLogging == false)
					return base.LogBufferIsFlat;

				ushort uLogConfig = (ushort)objLink.ReadValue(158, typeof(ushort));
				// Bit 0 of register 158 set means the buffer is flat; the setter below changes
				// only this bit.
				return (uLogConfig & 0x0001) != 0;
			}
			set
			{
				if (bLogging == false)
				{
					base.LogBufferIsFlat = value;
					return;
				}

				ushort uLogConfig = (ushort)objLink.ReadValue(158, typeof(ushort));
				if (value)
					objLink.WriteValue(158, (ushort)(uLogConfig | 0x0001));
				else
					objLink.WriteValue(158, (ushort)(uLogConfig & ~0x0001));
			}
		}

		public override int LogOverrunCounter
		{
			get
			{
				if (bLogging == false)
					return base.LogOverrunCounter;

				return (ushort)objLink.ReadValue(160, typeof(ushort));
			}
		}

		public override int LogCapacity
		{
			get
			{
				if (bLogging == false)
					return base.LogCapacity;

				return (ushort)objLink.ReadValue(161, typeof(ushort));
			}
		}

		public override int LogMaxRecords
		{
			get
			{
				if (bLogging == false)
					return base.LogMaxRecords;

				return iLogMaxRecords;
			}
		}

		public override int LogMaxSize
		{
			get
			{
				// Maximum measurement size = 8 bytes
				// Plus timestamp = 4 bytes
				// Plus record number = 2 bytes
				// = 14 bytes
				// Plus overhead = 20 bytes
				return 20;
			}
		}

		public override int LogNumberOfRecords
		{
			get
			{
				if (bLogging == false)
					return base.LogNumberOfRecords;
				return (ushort)objLink.ReadValue(162, typeof(ushort));
			}
		}

		public override DateTime LatestEntry
		{
			get
			{
				if (bLogging == false)
					return base.LatestEntry;

				ushort uDayMonth = (ushort)objLink.ReadValue(165, typeof(ushort));
				ushort uHourYear = (ushort)objLink.ReadValue(166, typeof(ushort));
				ushort uSecMin = (ushort)objLink.ReadValue(167, typeof(ushort));

				return ConvertToTime(uDayMonth, uHourYear, uSecMin);
			}
		}

		public override bool TestLogParameter(clsLogParameter objParameter)
		{
			if (bLogging == false)
				return base.TestLogParameter(objParameter);

			// Zero and negative register numbers both count as unsupported here.
			int iRegister = GetRegister(objParameter);
			return (iRegister > 0);
		}

		public override void SetLogParameters(clsLogParameter[] objParameters)
		{
			// Channels are assigned in two passes: the first validates every parameter and picks
			// its channel without touching the device, so an exception leaves the meter's table
			// unchanged, though Channel is already set on parameters validated before the throw.
			int iChannel = 0;
			int[] iRegister = new int[iLogChannels];	// Array of Support Group Table entries
			int[] iSize = new int[iLogChannels];		// Array of Support Group Sizes

			if (bLogging == false)
				return;

			// Loop over desired parameters
			foreach (clsLogParameter objParameter in objParameters)
			{
				// See if we've run out of registers
				if (iChannel >= iLogChannels)
					throw new System.ArgumentException("Log Parameters exceed register allocation.");

				iRegister[iChannel] = GetRegister(objParameter);

				if (iRegister[iChannel] < 0)
					throw new System.ArgumentException("Invalid Log Parameter: " + objParameter.ToString());

				// Determine number of registers required
				iSize[iChannel] = objParameter.Size / 2;

				// Make sure there's room for this parameter
				if (iChannel + iSize[iChannel] > iLogChannels)
					throw new System.ArgumentException("Log Parameters exceed register allocation.");

				// Mark offset to SG Register (in channel)
				objParameter.Channel = iChannel;

				// Increment Support Group Table (SGT) Index - one for each register used
				iChannel += iSize[iChannel];
			}

			// Clear cache and stuff registers (for measurements present)
			objLogParameters = null;
			iChannel = 0;

			// Stuff the support group entries
			while (iChannel < iLogChannels)
			{
				// With a Size 4 parameter then a Size 2 one, this writes the first register to
				// 168, that register + 1 to 169 and the second to 170; channels 3 to 9 have size
				// 0, so Math.Max makes each get one write of 0.
				for (int i = 0; i < Math.Max(iSize[iChannel], 1); i++)
					objLink.WriteValue(168 + iChannel + i, Convert.ToUInt16(iRegister[iChannel] + i));

				// Increment Support Group Table (SGT) Index - one for each register used
				// But force it to move along at least one in case nothing is configured
				iChannel += Math.Max(iSize[iChannel], 1);
			}

			// The cache is set only after every write succeeds; if a write throws it stays null,
			// and the download worker then rebuilds it from the device through GetLogParameters.
			objLogParameters = objParameters;
			iLogLastCount = 0;
		}

		public override clsLogParameter[] GetLogParameters()
		{
			clsLogParameter[] objParameters = new clsLogParameter[iLogChannels];
			int iChannel = 0, iIndex = 0;
			int iSG, iSize;

			if (bLogging == false)
				return base.GetLogParameters();

			// Look at the support group entries
			while (iChannel < iLogChannels)
			{
				// A parameter taking several registers is read from its first channel, then the
				// loop skips its remaining channels by adding its size.
				iSG = (ushort)objLink.ReadValue(168 + iChannel, typeof(ushort));

				// Get parameter object
				clsLogParameter objParameter = GetParameter(iSG);

				// Get size
				// Determine number of registers required
				iSize = objParameter.Size / 2;

				// Look for overrun
				if (iChannel + iSize > iLogChannels)
					break;

				// Update Parameters if known measurement
				if (objParameter.Measurement != Measurement.Unknown)
				{
					objParameters[iIndex] = objParameter;
					objParameters[iIndex].Channel = iChannel;
					iIndex++;
				}

				iChannel += iSize;
			}

			// Stuff them back into parameter array format
			objLogParameters = new clsLogParameter[iIndex];
			// The result is compacted to the known parameters and also replaces the cached
			// objLogParameters used by the download worker.
			for (int i = 0; i < iIndex; i++)
				objLogParameters[i] = objParameters[i];

			return objLogParameters;
		}

		public override int InitLogDownload(int iQuantity)
		{
			if (bLogging == false)
				return base.InitLogDownload(iQuantity);

			// While a download is running nothing changes and the count of the running download is
			// returned.
			if (bgLogRetrieval.IsBusy == false)
			{
				// Byte reads and messed up packets may cause erroneous records...
				objLink.WriteValue(157, 1);

				int iRecords = LogNumberOfRecords;
				if (iQuantity < 0)
				{
					// For example 300 records now and 250 at the last request gives 50; if the
					// device count fell to 100, 100 - 250 is negative and all 100 are fetched.
					iLogCount = iRecords - iLogLastCount;
					// If the overrun counter is disabled, LogCount will go negative
					// Override with download of entire log
					if (iLogCount < 0)
						iLogCount = iRecords;
				}
				else if (iQuantity == 0)
					iLogCount = LogNumberOfRecords;
				else
				{
					iLogCount = iQuantity;
					if (iLogCount > iLogMaxRecords)
						iLogCount = iLogMaxRecords;
				}

				// Updated for every quantity, so a later negative request counts from this
				// download.
				iLogLastCount = iRecords;

				// Register 157 is returned to 0 here when nothing is fetched, and in
				// RunWorkerCompleted when the worker ends.
				if (iLogCount > 0)
					bgLogRetrieval.RunWorkerAsync();
				else
					objLink.WriteValue(157, 0);
			}

			return iLogCount;
		}

		public override void CancelLogDownload()
		{
			// CancelAsync only raises CancellationPending; DoWork stops at its next poll and
			// RunWorkerCompleted then discards the records.
			if (bgLogRetrieval.WorkerSupportsCancellation)
				bgLogRetrieval.CancelAsync();
		}

		public override object[,] LogRecords
		{
			get
			{
				if (bLogging == false)
					return null;

				// Rows are records and columns follow objLogParameters; the array is replaced when
				// a download starts and may be read while the worker is still filling it.
				return objLogRecords;
			}
		}

		#endregion

		#region Logging Support

		/// <summary>
		/// For each register of each parameter, register 157 selects channel + register + 1 and
		/// ReadBlock at 7999 returns that register's value for every record; the words are then
		/// combined per record by the parameter's type.
		/// </summary>
		private void bgLogRetrieval_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker objWorker = sender as BackgroundWorker;

			// Locals for Logging Retrieval
			ushort[][] iLogMeas = new ushort[3][];
			// Up to three words are held per record, enough for a timestamp; these arrays are
			// replaced by the ReadBlock results.
			for (int j = 0; j < 3; j++)
				iLogMeas[j] = new ushort[iLogCount];

			// Read the current configuration
			if (objLogParameters == null)
				objLogParameters = GetLogParameters();

			objLogRecords = new object[iLogCount, objLogParameters.Length];

			for (int iParam = 0; iParam < objLogParameters.Length; iParam++)
			{
				// FirstUnusedSegment is Offset into Log Buffer
				// Size is Number of registers per record * number of records
				for (int iReg2 = 0; iReg2 < objLogParameters[iParam].Size / 2; iReg2++)
				{
					if (objWorker.CancellationPending)
					{
						e.Cancel = true;
						return;
					}

					try
					{
						objLink.WriteValue(157, Convert.ToUInt16(objLogParameters[iParam].Channel + iReg2 + 1));
						iLogMeas[iReg2] = objLink.ReadBlock(7999, iLogCount);
					}
					catch (Exception)
					{
						// A link failure ends the download as cancelled, so RunWorkerCompleted
						// discards the partial records.
						e.Cancel = true;
						return;
					}
					// Channel numbers 0 to 9 scale to 10 to 100, so reading the last channel
					// reports 100 percent.
					objWorker.ReportProgress((objLogParameters[iParam].Channel + iReg2 + 1) * iLogChannels);
				}

				// The first record is the latest (highest index place in RAM)
				// Reverse the order on conversion and assignment to column
				for (int iRec = 0; iRec < iLogCount; iRec++)
				{
					// With iLogCount 4, the first value read (rec 0) goes to row 3, so row 0 holds
					// the oldest record.
					int iRecord = iLogCount - iRec - 1;

					if (objWorker.CancellationPending)
					{
						e.Cancel = true;
						return;
					}

					if (objLogParameters[iParam].Measurement == Measurement.Time)				// Support Group for Timestamp
						objLogRecords[iRecord, iParam] = ConvertToTime(iLogMeas[0][iRec], iLogMeas[1][iRec], iLogMeas[2][iRec]);
					else if (objLogParameters[iParam].Type != null)
					{
						// Types not listed here leave their cells null.
						if (objLogParameters[iParam].Type == typeof(float))
							objLogRecords[iRecord, iParam] = ConvertToSingle(iLogMeas[0][iRec], iLogMeas[1][iRec]);
						else if (objLogParameters[iParam].Type == typeof(uint))
							objLogRecords[iRecord, iParam] = ConvertToULong(iLogMeas[0][iRec], iLogMeas[1][iRec]);
						else if (objLogParameters[iParam].Type == typeof(int))
							objLogRecords[iRecord, iParam] = ConvertToSLong(iLogMeas[0][iRec], iLogMeas[1][iRec]);
						else if (objLogParameters[iParam].Type == typeof(ushort))
							objLogRecords[iRecord, iParam] = iLogMeas[0][iRec];
						else if (objLogParameters[iParam].Type == typeof(short))
							objLogRecords[iRecord, iParam] = (short)iLogMeas[0][iRec];
					}
				}
			}
		}

		private void bgLogRetrieval_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			OnLogProgress(e.ProgressPercentage);
		}

		private void bgLogRetrieval_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Turn log download back on...
			objLink.WriteValue(157, 0);

			// A cancelled or failed download leaves LogRecords null rather than partly filled.
			if (e.Cancelled)
				objLogRecords = null;

			OnLogDownloaded();
		}

		private float ConvertToSingle(ushort iMSW, ushort iLSW)
		{
			byte[] abytFloat = new byte[4];

			// The high word goes in the top 16 bits and the value's bits are reread as an IEEE
			// float, e.g. 0x3F80 and 0x0000 give 0x3F800000, which is 1.0.
			abytFloat = BitConverter.GetBytes(((uint)iMSW << 16) + iLSW);

			return BitConverter.ToSingle(abytFloat, 0);
		}

		private uint ConvertToULong(ushort iMSW, ushort iLSW)
		{
			// For example 0x0001 and 0x0002 give 65538.
			return ((uint)iMSW << 16) + iLSW;
		}

		private int ConvertToSLong(ushort iMSW, ushort iLSW)
		{
			// The shifted word is an int, so 0xFFFF and 0xFFFF give -65536 + 65535 = -1.
			return (iMSW << 16) + iLSW;
		}

		private DateTime ConvertToTime(ushort iDayMonth, ushort iHourYear, ushort iSecMin)
		{
			try
			{
				// The low byte of each word holds year offset, month and minute, and the high byte
				// day, hour and second, matching the packing in the Clock setter.
				ushort iYear = (ushort)((iHourYear & 0x00FF) + 2000);
				ushort iMonth = (ushort)(iDayMonth & 0x00FF);
				ushort iDay = (ushort)((iDayMonth & 0xFF00) >> 8);
				ushort iHour = (ushort)((iHourYear & 0xFF00) >> 8);
				ushort iMinute = (ushort)(iSecMin & 0x00FF);
				ushort iSecond = (ushort)((iSecMin & 0xFF00) >> 8);

				return new DateTime(iYear, iMonth, iDay, iHour, iMinute, iSecond);
			}
			catch
			{
				// Fields that form no valid date, such as month 0 from all-zero words, make the
				// DateTime constructor throw, and DateTime.MinValue is returned instead.
				return DateTime.MinValue;
			}
		}

		#endregion

		#region PELRARO E50C2

		public override bool LogAlertBufferFull
		{
			get { return IsLogAlertBit(0); }
		}

		public override bool LogAlertReadCollision
		{
			get { return IsLogAlertBit(1); }
		}

		public override bool LogAlertReadCollision2
		{
			get { return IsLogAlertBit(2); }
		}

		public override bool LogAlertReset
		{
			get { return IsLogAlertBit(3); }
		}

		public override bool LogAlertInterruption
		{
			get { return IsLogAlertBit(4); }
		}

		public override bool LogAlertClockChanged
		{
			get { return IsLogAlertBit(5); }
		}

		public override bool LogAlertClockReset
		{
			get { return IsLogAlertBit(6); }
		}

		public override bool LogAlertRecordShift
		{
			// This model has no record-shift flag, so it always reads false.
			get { return false; }
		}

		/// <summary>
		/// Mirrors IsAlertBit for register 159, bits 0 to 6 used by the properties above; an armed
		/// grab also stores register 145 so both alert helpers then read from the same snapshot.
		/// </summary>
		private bool IsLogAlertBit(int iBit)
		{
			if (bLogging == false)
				return false;

			ushort uAlert;

			if (eAlertGrab == AlertGrab.Locked)
				uAlert = iLogAlertStatus;
			else
			{
				uAlert = (ushort)objLink.ReadValue(159, typeof(ushort));
				if (eAlertGrab == AlertGrab.Armed)
				{
					iLogAlertStatus = uAlert;
					iAlertStatus = (ushort)objLink.ReadValue(145, typeof(ushort));
					eAlertGrab = AlertGrab.Locked;
				}
			}

			return (uAlert & (1 << iBit)) != 0;
		}

		#endregion

		/// <summary>
		/// Reported as true for every model of this class.
		/// </summary>
		public override bool IsVoltageCT { get { return true; } }

		// Pelraro Energy Meters display kW, kvar, kVA.  Power No Scale Factor = Watts
		public override int PowerScale { get { return 3; } }

		/// <summary>
		/// Checks that GetParameter and GetRegister round-trip for register numbers 1 to 500,
		/// printing each known parameter to the console and flagging any number that maps back
		/// differently.
		/// </summary>
		public void TestLogParams()
		{
			for (int i = 1; i <= 500; i++)
			{
				clsLogParameter objParameter = GetParameter(i);
				if (objParameter != null)
				{
					if (objParameter.Measurement != Measurement.Unknown)
					{
						int iRegister = GetRegister(objParameter);
						Console.WriteLine("Register {0:000}  {1}", i, objParameter.ToString());
						if (i != iRegister)
							Console.WriteLine("*** MISMATCH *** {0:000}", iRegister);
					}
				}
			}
		}
	}
}
