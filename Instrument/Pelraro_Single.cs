/*
 * Defines an abstract energy-meter base, a subclass with a packed date/time decoder, and a
 * register-map driven reader that fills per-phase readings over a link. Callers ask for a reading
 * either with a clsReadingKey or with one of the Read* overloads, then fetch the result from
 * Readings, because every read replaces the shared objReadings object. Configuration, reset and
 * timestamp members in the base report the setting as unsupported through SupportErrorHandler
 * unless a subclass overrides them. Subclasses turn feature flags on with SetAttributes, and
 * callers test them with GetAttribute. The register reader dereferences objRegisterMap and
 * objLink, so both have to be set before Read runs.
 */
using System;
using System.Collections;

namespace Instrument
{
	/// <summary>
	/// Concrete meters override only the members they support; calls to the rest go to
	/// SupportErrorHandler or return zero, null or empty values.
	/// </summary>
	public abstract class EnergyMeter : Instrument, IEnumerable
	{
		#region Constructor/Destructor
		
		protected EnergyMeter()
		{
			
		}

		#endregion
		
		#region Types
		
		/// <summary>
		/// Members below the aliases take the next values in sequence, and each alias reuses an
		/// existing value, so several names can share one flag slot in lstAttributes.
		/// </summary>
		public enum MeterAttribute
		{
			Bidirectional,
			Quadrants,
			VoltageCT,
			SelfPowered,
			MCM,
			SplitCore,
			PermanentEnergy,
			EnergySnapshot,
			LogicalCircuits,
			DemandAutoSync,
			NeutralCurrent,
			ArithmeticVAT,
			RelativeAlarms,
			TieredAlarms,
			SingleAlarms,
			Logging,
			Tariffs,
			CircuitAddresses,
			ReadOnlyCT,
			NoAuxCircuit,
			Init,
			Magnitudes,
			// attributes with no member above
			ADUCircuits,
			APPLY_ON_RESET,
			Big_Endian,
			CanChangeSystemConfiguration,
			DEMAND_INTERVAL,
			DualPanel,
			HarmonicPowerFlow,
			HasPhaseZero,
			// names used by the program
			ImportExport = Bidirectional, ImportExportDemand = Bidirectional, MAX_IMPORT = Bidirectional, kbXExport = Bidirectional,
			IsVoltageCT = VoltageCT, Multipoint = MCM, EnergyPermanent = PermanentEnergy, SnapShotCapable = EnergySnapshot,
			FlexCircuits = LogicalCircuits, HasNeutralCT = NeutralCurrent, NeutralConductor = NeutralCurrent,
			ThresholdAlarms = SingleAlarms, TariffCalendar = Tariffs, IndividualCircuitAddress = CircuitAddresses
		}
		
		/// <summary>
		/// Only Disabled and Armed are assigned in this class; AlertGrabAndHold reads any state
		/// other than Disabled as on.
		/// </summary>
		protected enum AlertGrab
		{
			Disabled,
			Armed,
			Locked,
			// names used by the drivers
			Off = Disabled
		}
		
		#endregion
		
		#region Fields -----------------------------------------------------------------------------------
		
		/// <summary>
		/// The length comes from Enum.GetValues, and the aliases only repeat values that already
		/// exist, so every (int)MeterAttribute cast is a valid index.
		/// </summary>
		protected bool[] lstAttributes = new bool[Enum.GetValues(typeof(MeterAttribute)).Length];

		/// <summary>
		/// Float makes Resolution return 0; Read overwrites this value from each key's Origin.
		/// </summary>
		private Origin eOrigin = Origin.Float;

		/// <summary>
		/// PhaseSetting writes this value, and ResetPhaseSetting hands it out once and puts it back
		/// to All.
		/// </summary>
		protected PHASE ePhaseSetting = PHASE.All;
		protected Scope eScopeSetting;
		
		/// <summary>
		/// The order of these arrays matters: the block and scattered reads in Pelraro_Single map
		/// result positions onto these phases by index.
		/// </summary>
		public static PHASE[] lstAllPhases = {PHASE.All, PHASE.A, PHASE.B, PHASE.C, PHASE.N, PHASE.Gnd};
		public static PHASE[] lstExtendedPhases = {PHASE.A, PHASE.B, PHASE.C, PHASE.N, PHASE.Gnd};
		public static PHASE[] lstStandardPhases = {PHASE.A, PHASE.B, PHASE.C};

		/// <summary>
		/// Marks a register address that is absent; ReadSetting, WriteSetting and Read skip any
		/// register equal to it.
		/// </summary>
		public const int REG_NONE = -1;
		
		/// <summary>
		/// Each of these typed constants has the value zero, so only its declared type tells them
		/// apart.
		/// </summary>
		protected const ushort UINT16 = 0;
		protected const short SINT16 = 0;
		protected const uint UINT32 = 0;
		protected const int SINT32 = 0;
		protected const ulong UINT64 = 0;
		protected const long SINT64 = 0;
		protected const float FLOAT = 0.0F;
		protected const double DOUBLE = 0.0;

		public clsRegisterMap objRegisterMap;

		protected clsDataLog objDataLog;

		protected PhaseReadings objReadings;

		protected clsAlarmStatus objAlarmStatus;

		/// <summary>
		/// Pelraro_Single copies this flag into objRegisterMap before each register lookup.
		/// </summary>
		bool bFlexOrigin = false;

		protected AlertGrab eAlertGrab = AlertGrab.Disabled;
		
		protected string[] lstDeviceID;
		
		protected int iDeviceID;
		
		#endregion -------------------------------------------------------- Fields --------------------

		#region Public methods ---------------------------------------------------------------------------
		
		public override void Startup()
		{
			
			
		}
		
		/// <summary>
		/// Only clears the base initialized flag; it does not touch the link or the cached
		/// readings.
		/// </summary>
		public override void Shutdown()
		{
			base.IsInitialized = false;
		}
		
		public override void Reset()
		{
			
			
		}

		#region Public methods: Properties
		
		/// <summary>
		/// Most virtual settings in this region follow the same pattern: SupportErrorHandler throws
		/// unless exceptions are suppressed, and only then does the placeholder return value reach
		/// the caller.
		/// </summary>
		public virtual WiringConfig SystemConfiguration
		{
			get
			{
				SupportErrorHandler("SystemConfiguration");
				return null;
			}
			set
			{
				SupportErrorHandler("SystemConfiguration");
			}
		}
		
		public virtual decimal GetNominalLevel(PARAMETER eParameter)
		{
			SupportErrorHandler("NominalLevel");
			return 0;
		}
		
		public virtual void SetNominalLevel(PARAMETER eParameter, decimal dValue)
		{
			SupportErrorHandler("NominalLevel");
		}
		
		public virtual BranchConfig BranchConfiguration
		{
			get
			{
				SupportErrorHandler("BranchConfiguration");
				return BranchConfig.None;
			}
			set
			{
				SupportErrorHandler("BranchConfiguration");
			}
		}
		
		public virtual decimal GetCTPrimary(PHASE ePhase)
		{
			SupportErrorHandler("CTPrimary");
			return 0;
		}
		
		public virtual void SetCTPrimary(PHASE ePhase, decimal dValue)
		{
			SupportErrorHandler("CTPrimary");
		}
		
		public virtual decimal GetCTSecondary(PHASE ePhase)
		{
			SupportErrorHandler("CTSecondary");
			return 0;
		}
		
		public virtual void SetCTSecondary(PHASE ePhase, decimal dValue)
		{
			SupportErrorHandler("CTSecondary");
		}
		
		public virtual decimal GetVTPrimary(PHASE ePhase)
		{
			SupportErrorHandler("VTPrimary");
			return 0;
		}
		
		public virtual void SetVTPrimary(PHASE ePhase, decimal dValue)
		{
			SupportErrorHandler("VTPrimary");
		}
		
		public virtual decimal GetVTSecondary(PHASE ePhase)
		{
			SupportErrorHandler("VTSecondary");
			return 0;
		}

		public virtual void SetVTSecondary(PHASE ePhase, decimal dValue)
		{
			SupportErrorHandler("VTSecondary");
		}

		public virtual decimal GetBreakerSize(PHASE ePhase)
		{
			SupportErrorHandler("BreakerSize");
			return 0;
		}
		
		public virtual void SetBreakerSize(PHASE ePhase, decimal dValue)
		{
			SupportErrorHandler("BreakerSize");
		}

		public virtual decimal MaxSystemPower
		{
			get
			{
				SupportErrorHandler("MaxSystemPower");
				return 0;
			}
			set
			{
				SupportErrorHandler("MaxSystemPower");
			}
		}
		
		public virtual decimal PhaseLossVoltageThreshold
		{
			get
			{
				SupportErrorHandler("PhaseLossVoltageThreshold");
				return 0;
			}
			set
			{
				SupportErrorHandler("PhaseLossVoltageThreshold");
			}
		}

		public virtual decimal PhaseLossImbalanceThreshold
		{
			get
			{
				SupportErrorHandler("PhaseLossImbalanceThreshold");
				return 0;
			}
			set
			{
				SupportErrorHandler("PhaseLossImbalanceThreshold");
			}
		}
		
		public virtual clsDemandConfig GetDemandConfiguration(PARAMETER eParameter)
		{
			SupportErrorHandler("DemandConfiguration");
			return null;
		}
		
		public virtual void SetDemandConfiguration(PARAMETER eParameter, clsDemandConfig objConfig)
		{
			SupportErrorHandler("DemandConfiguration");
		}
		
		public virtual clsTimeOfDay DemandSyncTime
		{
			get
			{
				SupportErrorHandler("DemandSyncTime");
				return null;
			}
			set
			{
				SupportErrorHandler("DemandSyncTime");
			}
		}
		
		public virtual DateTime Clock
		{
			get
			{
				SupportErrorHandler("Clock");
				return DateTime.MinValue;
			}
			set
			{
				SupportErrorHandler("Clock");
			}
		}
		
		public virtual DispUnits DisplayUnits
		{
			get
			{
				SupportErrorHandler("DisplayUnits");
				return DispUnits.IEC;
			}
			set
			{
				SupportErrorHandler("DisplayUnits");
			}
		}
		
		public virtual clsPulseConfig GetPulseConfiguration(int iDigitalOutput)
		{
			SupportErrorHandler("PulseConfiguration");
			return null;
		}
		
		public virtual void SetPulseConfiguration(int iDigitalOutput, clsPulseConfig objConfig)
		{
			SupportErrorHandler("PulseConfiguration");
		}
		
		public virtual string Location
		{
			get
			{
				SupportErrorHandler("Location");
				return null;
			}
			set
			{
				SupportErrorHandler("Location");
			}
		}
		
		public virtual clsAlarmConfig GetAlarmConfiguration(clsAlarmKey objKey)
		{
			SupportErrorHandler("AlarmConfiguration");
			return null;
		}
		
		public virtual void SetAlarmConfiguration(clsAlarmKey objKey, clsAlarmConfig objConfig)
		{
			SupportErrorHandler("AlarmConfiguration");
		}
		
		public virtual clsTariffConfig GetTariffConfiguration()
		{
			SupportErrorHandler("TariffConfiguration");
			return null;
		}
		
		public virtual void SetTariffConfiguration(clsTariffConfig objConfig)
		{
			SupportErrorHandler("TariffConfiguration");
		}
		
		public virtual clsTariffSchedule GetTariffSchedule(int iRateNumber)
		{
			SupportErrorHandler("TariffSchedule");
			return null;
		}
		
		public virtual void SetTariffSchedule(int iRateNumber, clsTariffSchedule objSchedule)
		{
			SupportErrorHandler("TariffSchedule");
		}
		
		public virtual int TariffRate
		{
			get
			{
				SupportErrorHandler("TariffRate");
				return 0;
			}
			set
			{
				SupportErrorHandler("TariffRate");
			}
		}
		
		/// <summary>
		/// These circuit members are silent no-ops that return zero or null, not
		/// SupportErrorHandler calls, so meters without circuits can be iterated without errors.
		/// </summary>
		public virtual void RemoveCircuit(int iNumber)
		{
		}

		public virtual void RemoveAllCircuits()
		{
		}

		public virtual void DefineCircuits(clsCircuit[] lstCircuits)
		{
		}
		
		public virtual int CircuitNumber
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}
	
		/// <summary>
		/// The base enumeration yields exactly one null element, not an empty sequence.
		/// </summary>
		public virtual IEnumerator GetEnumerator()
		{
			yield return null;
		}
		
		public virtual bool GetSwitchState(Switch eSwitch)
		{
			SupportErrorHandler("Switch " + eSwitch);
			return false;
		}
		
		public virtual void SetSwitchState(Switch eSwitch, bool bState)
		{
			SupportErrorHandler("Switch " + eSwitch);
		}
		#endregion

		#region Public methods: Properties
		
		public virtual int CircuitAddressOffset 
		{
			get
			{
				SupportErrorHandler("CircuitAddress");
				return 0;
			}
			set
			{
				SupportErrorHandler("CircuitAddress");
			}
		}
		
		public virtual clsCircuit Circuit
		{
			get
			{
				return null;
			}
		}
		
		public virtual int CircuitCount
		{
			get
			{
				return 0;
			}
		}
		
		/// <summary>
		/// Returns -1 only when SupportErrorHandler has not thrown, which tells the caller that no
		/// counter was read.
		/// </summary>
		public virtual int Count(MeterCounter eCounter)
		{
			SupportErrorHandler("Count");
			return -1;
		}
		
		public virtual int AlarmCounter(AlarmTrigger eTrigger)
		{
			return 0;
		}
		
		public virtual int AlarmMostRecentChannel(AlarmTrigger eTrigger)
		{
			return 0;
		}
		#endregion
		
		
		//----------------------------------------------------------------------------------------------
		//---------------------------------------------------------------------------- Reset/Clear Methods
		
		/// <summary>
		/// Clears the instrument's min/max registers.
		/// </summary>
		public virtual void ResetMinMax()
		{
			SupportErrorHandler("ResetMinMax");
		}
		
		/// <summary>
		/// Clears instrument's respective Min, Max, or Min/Max registers.
		/// </summary>
		/// <param name="eParameter">Parameter type for clearing.</param>
		/// <param name="eQuality">Quality to be cleared</param>
		public virtual void ResetMinMax(PARAMETER eParameter, QUALITY eQuality)
		{
			SupportErrorHandler("ResetMinMax");
		}
		
		/// <summary>
		/// Clears instrument's energy registers.
		/// </summary>
		public virtual void ResetEnergy()
		{
			SupportErrorHandler("ResetEnergy");
		}
		
		/// <summary>
		/// Clears a specific instrument's energy register.
		/// </summary>
		/// <param name="eParameter">Parameter type for clearing.</param>
		/// <param name="eType">Energy type to be cleared.</param>
		public virtual void ResetEnergy(PARAMETER eParameter, EnergyType eType)
		{
			SupportErrorHandler("ResetEnergy");
		}
		
		/// <summary>
		/// Clears a specific instrument's demand registers.
		/// </summary>
		public virtual void ResetDemand(Demand eDemand)
		{
			SupportErrorHandler("ResetDemand");
		}
		
		/// <summary>
		/// Only PARAMETER.Power is sent on to the single-argument overload, so a subclass that
		/// overrides ResetDemand(Demand) supports power demand resets through both overloads.
		/// </summary>
		public virtual void ResetDemand(PARAMETER eParameter, Demand eDemand)
		{
			if (eParameter == PARAMETER.Power)
				ResetDemand(eDemand);
			else
				SupportErrorHandler("ResetDemand");
		}
		
		public virtual void ResetAlarm(PARAMETER eParameter, AlarmTrigger eTrigger, AlarmParam eAlarmParam)
		{
			SupportErrorHandler("ResetAlarm");
		}
		
		public virtual void ResetAlarm(PARAMETER eParameter, AlarmLevel eLevel, AlarmParam eAlarmParam)
		{
			SupportErrorHandler("ResetAlarm");
		}
		
		public virtual void ResetAlarm(PARAMETER eParameter, Demand eDemand, AlarmParam eAlarmParam)
		{
			SupportErrorHandler("ResetAlarm");
		}
		
		public virtual void ResetAlarm(clsAlarmKey objKey, AlarmParam eAlarmParam)
		{
			SupportErrorHandler("ResetAlarm");
		}
		
		/// <summary>
		/// Clears all alarm states and counters.
		/// </summary>
		public virtual void ResetAlarms()
		{
			SupportErrorHandler("ResetAlarms");
		}
		
		#endregion -------------------------------------------------------------------------- Public methods
		
		#region Public methods: Readings

		//----------------------------------------------------------------------------------------------
		//------------------------------------------------------------------------------ Read/Get Methods

		/// <summary>
		/// Read an Instantaneous, Min/Max, Demand, Accumulated or Counter value based on the readings'
		/// unique key/query.
		/// </summary>
		/// <param name="objReadingKey">Key/query whose fields specify a unique reading to be read.</param>
		public virtual void Read(clsReadingKey objReadingKey)
		{
			// The origin is stored before the dispatch because the Read* overloads that subclasses
			// override build their keys from PointOfOrigin.
			PointOfOrigin = objReadingKey.Origin;

			switch (objReadingKey.Measurement)
			{
				// A positive channel for current or voltage picks the per-channel read; any other
				// parameter, or channel 0, falls back to the quality/range read.
				case Measurement.Instantaneous:
				case Measurement.Limits:
					
					// Determine type of instantaneous reading to read (channelized or quality)
					if ((objReadingKey.Parameter == PARAMETER.Current ||
						objReadingKey.Parameter == PARAMETER.Voltage) && objReadingKey.Channel > 0)
						ReadInstant(objReadingKey.Parameter, objReadingKey.Channel);
					else
						ReadInstant(objReadingKey.Parameter, objReadingKey.Quality, objReadingKey.Range);
					
					break;
				case Measurement.Demand:
					ReadDemand(objReadingKey.Parameter, objReadingKey.Demand, objReadingKey.Range);
					
					break;
				case Measurement.Accumulated:
					
					// Determine type of accumulation reading
					if (objReadingKey.Channel > 0)
					{
						// Pulse counters are read by counter number alone; other accumulated
						// values with a channel go to the EnergyFlow plus int overload, where that
						// int is the channel.
						if (objReadingKey.Parameter == PARAMETER.Pulse)
							ReadAccumulated(objReadingKey.Parameter, objReadingKey.Channel);
						else
							ReadAccumulated(objReadingKey.Parameter, objReadingKey.EnergyFlow, objReadingKey.Channel);
					}
					else
					{
						ReadAccumulated(objReadingKey.Parameter, objReadingKey.EnergyFlow, objReadingKey.EnergyType);
					}
					
					break;
				default:
					
					// An unknown measurement still replaces objReadings, so Readings never returns
					// values left over from an earlier read.
					objReadings = new PhaseReadings();
					
					break;
			}
		}
		
		
		/// <summary>
		/// The two-argument overloads fill in Default for whichever of quality or range is missing,
		/// so a subclass only has to override the three-argument form.
		/// </summary>
		public virtual void ReadInstant(PARAMETER eParameter, RANGE eRange)
		{
			ReadInstant(eParameter, QUALITY.Default, eRange);
		}
		
		public virtual void ReadInstant(PARAMETER eParameter, QUALITY eQuality)
		{
			ReadInstant(eParameter, eQuality, RANGE.Default);
		}
		
		/// <summary>
		/// The base versions produce an empty PhaseReadings, which is what Readings returns for
		/// meters that do not override them.
		/// </summary>
		public virtual void ReadInstant(PARAMETER eParameter, QUALITY eQuality, RANGE eRange)
		{
			objReadings = new PhaseReadings();
		}

		public virtual void ReadInstant(PARAMETER eParameter, int iChannel)
		{
			objReadings = new PhaseReadings();
		}
		
		public virtual void ReadDemand(PARAMETER eParameter, Demand eDemand)
		{
			ReadDemand(eParameter, eDemand, RANGE.Default);
		}
		
		public virtual void ReadDemand(PARAMETER eParameter, Demand eDemand, RANGE eRange)
		{
			objReadings = new PhaseReadings();
		}
		
		public virtual void ReadAccumulated(PARAMETER eParameter, EnergyFlow eFlow, EnergyType eType)
		{
			objReadings = new PhaseReadings();
		}
		
		public virtual void ReadAccumulated(PARAMETER eParameter, EnergyFlow eFlow, int iRateNumber)
		{
			objReadings = new PhaseReadings();
		}
		
		public virtual void ReadAccumulated(PARAMETER eParameter, int iCounter)
		{
			objReadings = new PhaseReadings();
		}
		
		public virtual void ReadAlarm(clsAlarmKey objAlarmKey, AlarmParam eAlarmParam)
		{
			objAlarmStatus = new clsAlarmStatus();
		}
		
		public virtual DateTime GetEventTimeStamp(PARAMETER eParameter, Demand eDemand)
		{
			SupportErrorHandler("GetEventTimeStamp");
			return DateTime.MinValue;
		}
		
		public virtual DateTime GetEventTimeStamp(PARAMETER eParameter, RANGE eRange)
		{
			SupportErrorHandler("GetEventTimeStamp");
			return DateTime.MinValue;
		}
		
		public virtual DateTime GetResetTimeStamp(PARAMETER eParameter, Demand eDemand)
		{
			SupportErrorHandler("GetResetTimeStamp");
			return DateTime.MinValue;
		}
		
		public virtual DateTime GetResetTimeStamp(PARAMETER eParameter, RANGE eRange)
		{
			SupportErrorHandler("GetResetTimeStamp");
			return DateTime.MinValue;
		}
		
		public virtual DateTime GetResetTimeStamp(PARAMETER eParameter, EnergyType eType)
		{
			SupportErrorHandler("GetResetTimeStamp");
			return DateTime.MinValue;
		}
		
		#endregion -------------------------------------------------------------------------- Public methods

		#region Public methods: Properties ---------------------------------------------------------------
		
		/// <summary>
		/// The flags are indexed by enum value, so lstAttributes holds one entry per MeterAttribute
		/// value.
		/// </summary>
		protected void SetAttributes(params MeterAttribute[] lstAttributes)
		{
			// Flags can only be turned on here; nothing in this class clears an attribute once it
			// is set.
			foreach (MeterAttribute eAttribute in lstAttributes)
				this.lstAttributes[(int)eAttribute] = true;
		}
		
		public bool GetAttribute(MeterAttribute eAttribute)
		{
			return lstAttributes[(int)eAttribute];
		}
		
		/// <summary>
		/// Copies the other meter's flags over this meter's flags, so the two meters end up with
		/// the same attribute set.
		/// </summary>
		public void CopyAttributes(EnergyMeter objMeter)
		{
			Array.Copy(objMeter.lstAttributes, lstAttributes, lstAttributes.Length);
		}
		
		public clsDataLog DataLog
		{
			get
			{
				return objDataLog;
			}
		}
		
		public clsRegisterMap RegisterMap
		{
			get
			{
				return objRegisterMap;
			}
		}
		
		public virtual bool FlexibleOrigin
		{
			get
			{
				return bFlexOrigin;
			}
			set
			{
				bFlexOrigin = value;
			}
		}
		
		public virtual Origin PointOfOrigin
		{
			get
			{
				return eOrigin;
			}
			set
			{
				eOrigin = value;
			}
		}
		
		/// <summary>
		/// This is a one-shot setting: the first call after PhaseSetting returns the stored phase,
		/// and later calls return All until it is set again.
		/// </summary>
		protected PHASE ResetPhaseSetting()
		{
			var ePhase = ePhaseSetting;
			ePhaseSetting = PHASE.All;
			return ePhase;
		}
		
		public PHASE PhaseSetting
		{
			set
			{
				ePhaseSetting = value;
			}
		}

		/// <summary>
		/// Works like ResetPhaseSetting, but the value put back is Scope.Circuit rather than the
		/// field's initial default.
		/// </summary>
		protected Scope ResetScopeSetting()
		{
			var eScope = eScopeSetting;
			eScopeSetting = Scope.Circuit;
			return eScope;
		}
		
		public Scope ScopeSetting
		{
			set
			{
				eScopeSetting = value;
			}
		}
		
		public PhaseReadings Readings
		{
			get
			{
				return objReadings;
			}
		}
		
		public clsAlarmStatus AlarmStatus
		{
			get
			{
				return objAlarmStatus;
			}
		}
		
		/// <summary>
		/// The value is one step of the last reading's scale factor; for example, ScaleFactor -2
		/// gives 10^-2 = 0.01 and ScaleFactor 1 gives 10.
		/// </summary>
		public virtual decimal Resolution
		{
			get
			{
				// Float origin values carry no fixed decimal scaling, so the resolution is
				// reported as 0.
				if (eOrigin == Origin.Float)
					return 0;

				return Convert.ToDecimal(Math.Pow(10, objReadings.ScaleFactor));
			}
		}

		public virtual int ChannelCount
		{
			get
			{
				return 0;
			}
		}
		
		public virtual int BranchCount
		{
			get
			{
				return 0;
			}
		}
		
		public virtual int AuxChannel
		{
			get
			{
				return 100;
			}
		}
		
		public virtual PHASE GetCustomPhase(int iChannel)
		{
			return PHASE.None;
		}
		
		public virtual bool PhaseMapAvailable(int iChannel)
		{
			return false;
		}
		
		public virtual int PowerScale
		{
			get
			{
				return 3;
			}
		}
		
		/// <summary>
		/// Setting true always arms the grab, even if it is already in another enabled state;
		/// setting false disables it.
		/// </summary>
		public virtual bool AlertGrabAndHold
		{
			get
			{
				return eAlertGrab != AlertGrab.Disabled;
			}
			set
			{
				if (value)
					eAlertGrab = AlertGrab.Armed;
				else
					eAlertGrab = AlertGrab.Disabled;
			}
		}

		public virtual bool CacheReadings
		{
			set
			{
				
			}
		}
		
		public virtual int PanelNumber
		{
			get
			{
				return 0;
			}
		}
		
		#endregion ------------------------------------------------------------------- Public methods: Properties
		
		#region -------------------------------------------------------------------------- Protected methods
		
		/// <summary>
		/// Shift binds tighter than &amp;, so this tests bit iBit counting from 0; for example,
		/// bitmap 0x0006 with bit 2 gives (6 &gt;&gt; 2) &amp; 1 = 1, which is true.
		/// </summary>
		protected static bool GetBitState(ushort iBitmap, int iBit)
		{
			return ((iBitmap >> iBit & 0x01) != 0);
		}
		
		/// <summary>
		/// The message is always raised before the optional throw, so callers that suppress
		/// exceptions still get notified through OnNewMessage.
		/// </summary>
		protected void SupportErrorHandler(string strFunction)
		{
			var strException = '\'' + strFunction + "' setting not supported";

			OnNewMessage(MakeModel, true, strException);

			// Only when SuppressExceptions is set does control come back to the caller, which then
			// receives the caller's own placeholder value.
			if (!SuppressExceptions)
				throw new NotSupportedException(Model + ": " + strException);
		}
		
		/// <summary>
		/// Each link type uses its own address: a BACnet link never falls back to the Modbus
		/// address, and 0 is returned when the address for the active link type is REG_NONE.
		/// </summary>
		protected int ReadSetting(int iModbusAddr, int iBACnetAddr)
		{
			if (objLink.Type == Interface.INTERFACE.BACnet)
			{
				if (iBACnetAddr != REG_NONE)
					return Convert.ToInt32(objLink.ReadAnalogValue((uint) iBACnetAddr));
			}
			else if (iModbusAddr != REG_NONE)
				return Convert.ToInt32(objLink.ReadValue(iModbusAddr));
			
			return 0;
		}
		
		protected void WriteSetting(int iModbusAddr, int iBACnetAddr, int iValue)
		{
			if (objLink.Type == Interface.INTERFACE.BACnet)
			{
				if (iBACnetAddr != REG_NONE)
					objLink.WriteAnalogValue((uint) iBACnetAddr, iValue);
			}
			else if (iModbusAddr != REG_NONE)
				objLink.WriteValue(iModbusAddr, Convert.ToUInt16(iValue), false);
		}
		
		/// <summary>
		/// Modbus values are fixed-point integers divided by 10^iDecimals, so a raw 1234 with 2
		/// decimals gives 12.34; BACnet values are floats rounded to iDecimals places.
		/// </summary>
		protected decimal ReadSetting(int iModbusAddr, int iBACnetAddr, int iDecimals)
		{
			if (objLink.Type == Interface.INTERFACE.BACnet)
			{
				if (iBACnetAddr != REG_NONE)
				{
					var fValue = objLink.ReadAnalogValue((uint) iBACnetAddr);
					return Math.Round(Convert.ToDecimal(fValue), iDecimals);
				}
			}
			else if (iModbusAddr != REG_NONE)
			{
				var iValue = objLink.ReadValue(iModbusAddr);
				return Convert.ToDecimal(iValue / Math.Pow(10, iDecimals));
			}
			
			return 0;
		}
		
		/// <summary>
		/// Does the reverse of the decimal ReadSetting; for example, 12.34 with 2 decimals is
		/// written as the integer 1234.
		/// </summary>
		protected void WriteSetting(int iModbusAddr, int iBACnetAddr, int iDecimals, decimal dValue)
		{
			if (objLink.Type == Interface.INTERFACE.BACnet)
			{
				if (iBACnetAddr != REG_NONE)
					objLink.WriteAnalogValue((uint) iBACnetAddr, Convert.ToSingle(dValue));
			}
			else if (iModbusAddr != REG_NONE)
			{
				// Convert.ToUInt16 rounds to the nearest integer and throws OverflowException for
				// values outside 0 to 65535, so negative or oversized settings fail before
				// anything is written.
				if (iDecimals == 0)
					objLink.WriteValue(iModbusAddr, Convert.ToUInt16(dValue), false);
				else
				{
					// The decimal is converted to double before scaling, so the product can carry
					// binary rounding error before ToUInt16 rounds it.
					var iValue = Convert.ToUInt16(Convert.ToDouble(dValue) * Math.Pow(10, iDecimals));
					objLink.WriteValue(iModbusAddr, iValue, false);
				}
			}
		}
		
		#endregion
		
		#region - EnergyMeter equals & hashcode methods

		/// <summary>
		/// Two meters count as equal when the strings behind their hash codes match, which means
		/// same model, serial number and link address, ignoring case.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is EnergyMeter)
			{
				return GetHashCode() == obj.GetHashCode();
			}

			return false;
		}

		public override int GetHashCode()
		{
			// A meter without a link uses address 0.
			var iAddress = objLink == null ? 0 : objLink.FetchAddress();
			// The address is padded to three digits, so address 7 becomes "007" before it is
			// joined to the upper-cased model and serial number.
			return (Model.ToUpper() + SerialNumber.ToUpper() + iAddress.ToString("000")).GetHashCode();
		}
		#endregion
	}

	public abstract class PelraroMeter : EnergyMeter
	{
		/// <summary>
		/// Each ushort packs two byte fields as low byte (value % 256) and high byte (value / 256);
		/// iOffset selects which three-word group in lstData to decode.
		/// </summary>
		public static DateTime ConvertToDateTime(ushort[] lstData, int iOffset = 0)
		{
			try
			{
				// Word 0 holds the month in its low byte and the day in its high byte; word 1
				// holds the year minus 2000 and the hour; word 2 holds the minute and the second.
				// For example, word 0 = 0x0F03 gives month 3, day 15.
				return new DateTime(lstData[1 + iOffset] % 256 + 2000,
				                    lstData[0 + iOffset] % 256,
				                    lstData[0 + iOffset] / 256,
				                    lstData[1 + iOffset] / 256,
				                    lstData[2 + iOffset] % 256,
				                    lstData[2 + iOffset] / 256
				                    );
			}
			catch
			{
				// Any invalid combination, such as month 0, or an array too short for the offset,
				// gives DateTime.MinValue instead of an exception.
				return DateTime.MinValue;
			}
		}
		
		protected PelraroMeter()
		{
		}
	}

	/// <summary>
	/// All reads go through the register map: a key is turned into register addresses, the values
	/// are read over the link, and they are stored per phase in objReadings.
	/// </summary>
	public abstract class Pelraro_Single : PelraroMeter
	{
		protected bool bRogowski = false;

		protected abstract void InitRegisterMap();
		
		/// <summary>
		/// Every path, including the early returns, leaves a fresh PhaseReadings in objReadings, so
		/// a key that cannot be served produces an empty reading rather than stale values.
		/// </summary>
		public override void Read(clsReadingKey objReadingKey)
		{
			objReadings = new PhaseReadings();
			
			if (objReadingKey.Measurement == Measurement.None)
				return;
			
			PointOfOrigin = objReadingKey.Origin;
			// The map's origin mode must be set before GetRegisters, because it is used when
			// registers are looked up for this key.
			objRegisterMap.FlexibleOrigin = FlexibleOrigin;
			
			var iRegister = REG_NONE;
			var objRegisters = objRegisterMap.GetRegisters(objReadingKey);
			
			if (objRegisters == null)
				return;
			
			// The map's scale factor is the starting value; on non-BACnet links a scale register
			// can add to it below.
			objReadings.ScaleFactor = objRegisters.ScaleFactor;
						
			if (objLink.Type == Interface.INTERFACE.BACnet)
			{
				foreach (var ePhase in lstAllPhases)
				{
					iRegister = objRegisters.NormalRegister(ePhase);
					
					if (iRegister != REG_NONE)
					{
						// The register number chooses the BACnet object type: 2000 and above reads
						// a pulse converter, 1000 to 1999 an accumulator, and lower numbers an
						// analog input, with the instance given by the number modulo 1000; for
						// example, 2005 reads pulse converter 5.
						if (iRegister >= 2000)
							objReadings.SetValue(ePhase, objLink.ReadPulseConverter((uint)(iRegister % 1000)));
						else if (iRegister >= 1000)
							objReadings.SetValue(ePhase, objLink.ReadAccumulatedValue((uint) (iRegister % 1000)));
						else
							objReadings.SetValue(ePhase, objLink.ReadAnalogInput((uint) iRegister));
					}
				}
			}
			else
			{
				// Read scale factor
				iRegister = objRegisters.NormalRegister(PHASE.None);
				// The PHASE.None slot holds the address of a signed scale register, whose value is
				// added to the map's scale factor; for example, a map value of -1 plus a register
				// value of -2 gives -3.
				if (iRegister != REG_NONE)
					objReadings.ScaleFactor += (short) objLink.ReadValue(iRegister, typeof(short));
				
				// Consecutive registers are read in one block starting at the phase A address; the
				// values are assigned in lstExtendedPhases order, A, B, C, N, Gnd.
				if (objRegisters.IsConsecutive)
				{
					// Read possible value outside the block
					iRegister = objRegisters.NormalRegister(PHASE.All);
					// The total is read with its own request because its address does not have to
					// lie inside the per-phase block.
					if (iRegister != REG_NONE)
						objReadings.SetValue(PHASE.All, objLink.ReadValue(iRegister, objRegisters.ValueType));
					
					// Read block of values
					var lstBlock = objLink.ReadBlock(objRegisters.NormalRegister(PHASE.A), objRegisters.PerPhase.Length, objRegisters.ValueType);
					
					for (int i = 0; i < lstBlock.Length; i++)
						objReadings.SetValue(lstExtendedPhases[i], lstBlock[i]);
				}
				else if (objRegisters.IsScattered)
				{
					// Get register mappings at once
					var iCount = lstAllPhases.Length;
					// Phase slots without a register are dropped so that only real addresses go
					// into one scattered request; for example, with All and C missing, four
					// addresses are sent and result 0 goes to A, result 1 to B, result 2 to N and
					// result 3 to Gnd.
					var lstAllRegisters = new int[iCount];
					var iValidRegisters = 0;
					
					for (int i = 0; i < iCount; i++)
					{
						lstAllRegisters[i] = objRegisters.NormalRegister(lstAllPhases[i]);
						
						if (lstAllRegisters[i] != REG_NONE)
							iValidRegisters++;
					}
					
					// Collect the valid registers
					var lstValidRegisters = new int[iValidRegisters];
					// The counter is reused as a write index, which gives a compact address array
					// in lstAllPhases order.
					iValidRegisters = 0;
					
					for (int i = 0; i < iCount; i++)
					{
						if (lstAllRegisters[i] != REG_NONE)
							lstValidRegisters[iValidRegisters++] = lstAllRegisters[i];
					}
					
					// Read values and assign
					var lstResult = objLink.ReadScattered(objRegisters.ValueType, lstValidRegisters);
					
					// Results come back in request order, so the same skip-if-REG_NONE walk pairs
					// each result with its phase.
					iValidRegisters = 0;
					
					for (int i = 0; i < iCount; i++)
					{
						if (lstAllRegisters[i] != REG_NONE)
							objReadings.SetValue(lstAllPhases[i], lstResult[iValidRegisters++]);
					}
				}
				else
				{
					// For each phase
					foreach (var ePhase in lstAllPhases)
					{
						// Find valid phase register and read
						iRegister = objRegisters.NormalRegister(ePhase);
						
						// This is the fallback layout: one request for each phase that has a
						// register.
						if (iRegister != REG_NONE)
							objReadings.SetValue(ePhase, objLink.ReadValue(iRegister, objRegisters.ValueType));
					}
				}
			}
			
			if (objReadingKey.Measurement == Measurement.Instantaneous ||
			   objReadingKey.Measurement == Measurement.Limits)
			{
				// For SunSpec current readings, the total is divided by two on single-phase
				// two-wire systems with a neutral and by three on split-phase three-wire systems
				// with a neutral; other wiring is left unchanged.
				if (objReadingKey.Origin == Origin.SunSpec &&
				    objReadingKey.Parameter == PARAMETER.Amps)
				{
					var objConfig = SystemConfiguration;
					
					// SystemConfiguration must be overridden by the concrete meter here; the base
					// getter either throws or returns null.
					if (objConfig.Wiring == WIRING.SinglePhase2W && objConfig.Neutral)
					{
						objReadings.Scale(PHASE.All, 0.5M);
					}
					else if (objConfig.Wiring == WIRING.SplitPhase3W && objConfig.Neutral)
					{
						objReadings.Scale(PHASE.All, 0.3333333333333333333333333333M);
					}
				}
			}
		}
		
		/// <summary>
		/// These overloads only pack their arguments into a key with the current PointOfOrigin, so
		/// every read type goes through the single Read path above.
		/// </summary>
		public override void ReadInstant(PARAMETER eParameter, QUALITY eQuality, RANGE eRange)
		{
			Read(new clsReadingKey(PointOfOrigin, eParameter, eQuality, eRange));
		}
		
		public override void ReadInstant(PARAMETER eParameter, int iChannel)
		{
			Read(new clsReadingKey(PointOfOrigin, eParameter, iChannel));
		}
		
		public override void ReadDemand(PARAMETER eParameter, Demand eDemand)
		{
			Read(new clsReadingKey(PointOfOrigin, eParameter, eDemand));
		}
		
		public override void ReadAccumulated(PARAMETER eParameter, EnergyFlow eFlow, EnergyType eType)
		{
			Read(new clsReadingKey(PointOfOrigin, eParameter, eFlow, eType));
		}
		
		public override void ReadAccumulated(PARAMETER eParameter, EnergyFlow eFlow, int iRateNumber)
		{
			Read(new clsReadingKey(PointOfOrigin, eParameter, eFlow, iRateNumber));
		}
		
		/// <summary>
		/// Returns the same value as the base class.
		/// </summary>
		public override int PowerScale
		{
			get
			{
				return 3;
			}
		}
	}
}
