/*
 * Provides the abstract base for instrument drivers together with the enumerations they share. A
 * driver assigns the ID property from the instrument's comma-separated identity reply, which fills
 * the make, model, serial and firmware fields and picks the MODEL member whose name holds both
 * make and model. Errors and notes go through ErrorHandler and MessageHandler, which raise
 * MessageEvent and, for errors, throw unless SuppressExceptions is set. Dispose runs Shutdown when
 * IsInitialized is true and then disposes the owned link.
 */
using System;

using Interface;

namespace Instrument {
	// Constants
	public enum MODEL {
		/// <summary>
		/// FindMakeModel matches these names by upper-cased substring and returns the first hit in
		/// value order, so a new member must spell the make, or its initials, and the model text
		/// inside its name.
		/// </summary>
		Unknown,
		Fluke_6100A,
		Fluke_6105A,
		Chroma_63803,
		NI_6733,
		Fluke_52120A,
		CSZ_EZT550,
		CSZ_EZT570,
		Elgar_CW801P,
		Pelraro_4A4P,
		HP_E3631A,
		Chroma_19052
	}

	public abstract class Instrument : IDisposable {
		// Events
		public event System.EventHandler MessageEvent;
		/// <summary>
		/// Subscribes through the delegate's Invoke method; each call adds another subscription, so
		/// a handler passed twice runs twice per message.
		/// </summary>
		public virtual void SetEventHandler( System.EventHandler eventHandler ) {
			MessageEvent += eventHandler.Invoke;
		}

		public event System.EventHandler OperationCompleted;
		/// <summary>
		/// Derived drivers call this to signal a finished operation; the null check skips raising
		/// when no one has subscribed.
		/// </summary>
		protected virtual void OnOperationCompleted( EventArgs e ) {
			if ( OperationCompleted != null ) {
				OperationCompleted( this, e );
			}
		}

		// Variables from constructors
		private bool		bIsInitialized;
		private bool		bConfirmCmds;		// true if verify writes; false otherwise
		private bool		bNoExceptions;	// true if exceptions are not to be thrown upon error
		/// <summary>
		/// Starts as MODEL.Unknown, the enum's zero value, and is changed only by the ID setter
		/// when the identity holds at least two fields.
		/// </summary>
		private MODEL		eModel;
		private string		strManufacturer;
		private string		strModel;
		private string		strSerialNum;
		private string		strFWVersion;
		private string		strFWBuild;
		/// <summary>
		/// The link is owned here: SetInterface and Dispose both dispose it.
		/// </summary>
		public  Interface.Interface  objLink;

		// Constructor
		public Instrument() {
			bIsInitialized = false;
		}

		// Methods
		public void Dispose() {
			// Shutdown runs first, while the link is still open, and only when IsInitialized was
			// set true.
			if ( bIsInitialized ) {
				Shutdown();
			}
			if ( objLink != null ) {
				objLink.Dispose();
				objLink = null;
			}
		}

		/// <summary>
		/// Takes ownership of the new link and disposes the one held before it.
		/// </summary>
		public void SetInterface( Interface.Interface objInterface ) {
			if ( objLink != null ) {
				objLink.Dispose();
			}
			objLink = objInterface;
		}

		public bool VerifyCommands {
			get {
				return bConfirmCmds;
			}
			set {
				bConfirmCmds = value;
			}
		}

		public bool SuppressExceptions {
			get {
				return bNoExceptions;
			}
			set {
				bNoExceptions = value;
			}
		}

		/// <summary>
		/// Clears all five identity fields, then fills them from the comma-separated tokens in
		/// order: make, model, serial number, firmware version; FirmwareBuild stays empty here. For
		/// example "Acme, X1, 42, 2.0" gives Manufacturer "Acme", Model "X1", SerialNumber "42" and
		/// FirmwareVersion "2.0".
		/// </summary>
		protected string ID {
			set {
				strManufacturer   = "";
				strModel          = "";
				strSerialNum      = "";
				strFWVersion      = "";
				strFWBuild        = "";
				string[] strTokens = value.Split(',');

				if ( strTokens.Length > 0 ) {
					strManufacturer   = strTokens[0].Trim();
				}
				if ( strTokens.Length > 1 ) {
					strModel          = strTokens[1].Trim();
					// With only one token the model lookup is skipped, so eModel keeps whatever
					// value it had before.
					eModel = FindMakeModel( strManufacturer, strModel );
				}
				if ( strTokens.Length > 2 ) {
					strSerialNum      = strTokens[2].Trim();
				}
				if ( strTokens.Length > 3 ) {
					strFWVersion      = strTokens[3].Trim();
				}
			}
		}

		/// <summary>
		/// Returns Unknown unless both strings are non-empty. A make of several words split on
		/// spaces or hyphens is cut to its initials, so "Ab Cd-Ef" becomes "ACE"; a one-word make
		/// is kept whole. A member matches when its upper-cased name contains both the make and the
		/// model, each upper-cased too.
		/// </summary>
		private MODEL FindMakeModel( string strMake, string strModel ) {
			// Abbreviate the make
			if ( (strMake != "") && (strModel != "") ) {
				string[] strList = strMake.Split( new char[]{' ','-'} );
				if ( strList.Length > 1 ) {
					strMake = "";
					foreach ( string strToken in strList ) {
						strMake += strToken.Substring(0, 1);
					}
				}

				// Go through list
				foreach ( MODEL eModel in Enum.GetValues(typeof(MODEL)) ) {
					string strName = eModel.ToString().ToUpper();
					if ( strName.Contains(strMake.ToUpper()) && strName.Contains(strModel.ToUpper()) ) {
						return eModel;
					}	
				}
			}

			return MODEL.Unknown;
		}

		/// <summary>
		/// Checks the model found from the ID against the driver's supported list. On a mismatch
		/// ErrorHandler throws unless SuppressExceptions is true, so false is returned only when
		/// exceptions are suppressed.
		/// </summary>
		protected bool ValidateModel( params MODEL[] eModels ) {
			foreach ( MODEL eModel in eModels ) {
				if ( eModel == this.eModel ) {
					return true;
				}
			}
			ErrorHandler( "Instrument " + strManufacturer + " " + strModel + " is not supported by this driver." );
			return false;
		}

		protected MODEL MakeModel {
			get {
				return eModel;
			}
		}

		public string Manufacturer {
			get {
				return strManufacturer;
			}
			set {
				strManufacturer = value;
			}
		}

		public string Model {
			get {
				return strModel;
			}
			set {
				strModel = value;
			}
		}

		public string SerialNumber {
			get {
				return strSerialNum;
			}
			set {
				strSerialNum = value;
			}
		}

		public string FirmwareVersion {
			get {
				return strFWVersion;
			}
			set {
				strFWVersion = value;
			}
		}

		public string FirmwareBuild {
			get {
				return strFWBuild;
			}
			set {
				strFWBuild = value;
			}
		}

		public bool IsInitialized {
			get {
				return bIsInitialized;
			}
			set {
				bIsInitialized = value;
			}
		}

		public abstract void Startup();

		public abstract void Shutdown();

		public abstract void Reset();

		public virtual void Restore() {}

		/// <summary>
		/// Like ValidateModel, this throws through ErrorHandler unless exceptions are suppressed,
		/// in which case it only raises the error message and returns.
		/// </summary>
		protected void VerifyInitialization() {
			if ( !bIsInitialized ) {
				ErrorHandler( "Instrument not Initialized" );
			}
		}

		/// <summary>
		/// The message event is raised before any throw, so subscribers see every error even when
		/// it escapes as an exception. Once the model is known, the exception text carries its enum
		/// name and a colon as a prefix.
		/// </summary>
		protected void ErrorHandler( string strMessage ) {
			OnNewMessage( eModel, true, strMessage );
			if ( !bNoExceptions ) {
				throw new Exception( ((eModel != MODEL.Unknown) ? eModel.ToString() + ": " : "") + strMessage );
			}
		}

		protected void MessageHandler( string strMessage ) {
			OnNewMessage( eModel, false, strMessage );
		}

		/// <summary>
		/// The eModel parameter hides the field of the same name; the prefix built from it becomes
		/// the event's MakeModel, and is empty for Unknown.
		/// </summary>
		protected virtual void OnNewMessage( MODEL eModel, bool bError, string strMessage ) {
			if ( MessageEvent != null ) {
				MessageEvent( this, new InstrumentEventArgs(((eModel != MODEL.Unknown) ? eModel.ToString() + ": " : ""), bError, strMessage) );
			}
		}

		// Internal Methods
		public static bool IsNaN( object objValue ) {
			if ( objValue is float ) {
				if ( float.IsNaN((float)objValue) ) {
					return true;
				}
			} else if ( objValue is double ) {
				if ( double.IsNaN((double)objValue) ) {
					return true;
				}
			} else if ( objValue is ushort ) {
				if ( (ushort)objValue == ushort.MaxValue ) {
					return true;
				}
			} else if ( objValue is short ) {
				// Casting the short to ushort keeps its bits, so short.MinValue, -32768, becomes
				// 32768, which equals 65535/2 + 1 in integer arithmetic.
				if ( (ushort)(short)objValue == ushort.MaxValue/2 + 1 ) {
					return true;
				}
			} else if ( objValue is uint ) {
				if ( (uint)objValue == uint.MaxValue ) {
					return true;
				}
			} else if ( objValue is int ) {
				if ( (int)objValue == int.MinValue ) {
					return true;
				}
			} else if ( objValue is ulong ) {
				if ( (ulong)objValue == ulong.MaxValue ) {
					return true;
				}
			} else if ( objValue is long ) {
				if ( (long)objValue == long.MinValue ) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Power values are given in kilo units. Because aliases share values, PARAMETER.kWh or
		/// CONFIG_MODE yields the unit of the member it equals, here "kW" and "Hz"; anything
		/// unlisted returns an empty string.
		/// </summary>
		public static string ParameterUnit( PARAMETER eParameter ) {
			switch ( eParameter ) {
				case PARAMETER.Frequency:
					return "Hz";

				case PARAMETER.VoltageLN:
					return "V";

				case PARAMETER.VoltageLL:
					return "V";

				case PARAMETER.Current:
					return "A";

				case PARAMETER.PFactor:
					return "";

				case PARAMETER.PhaseAngle:
					return "deg";

				case PARAMETER.PowerActive:
					return "kW";

				case PARAMETER.PowerReactive:
					return "kVAR";

				case PARAMETER.PowerApparent:
					return "kVA";

				default:
					return "";
			}
		}
	}

	#region Enumerations
	/// <summary>
	/// The aliases share numbers with the members before them, so they are interchangeable in
	/// comparisons and switches, and ToString on such a value may give any of its names.
	/// </summary>
	public enum QUALITY { None, Angle, CrestFactor, THD, Balance, Limit, Order, IEC, IEC2, IEEE, Signed,
		// qualities with no member above
		Temp, Substitution, Max, Peak, NOMINAL, MIN, AVERAGE, CURRENT, Average, Maximum,
		// names used by the drivers
		Default = None, INSTANT = None, INST = None, Normal = None, Present = None, Fundamental = None,
		PH_ANGLE = Angle, CF = CrestFactor, CREST = CrestFactor, DISTORTION = THD, Flow = THD, Unbalance = Balance,
		LIMIT = Limit, HARMONIC = Order, PFACTOR_IEC = IEC, PFACTOR_IEC2 = IEC2, PFACTOR_IEEE = IEEE, MAX = Max, UNUSED = Peak,
		// names used by the program
		Instantaneous = None, Frequency = None, Harmonic = Order }
	public enum RANGE { Normal, Minimum, Maximum, Average,
		// ranges with no member above
		Secondary, Phase,
		// names used by the drivers
		Default = Normal, Instant = Normal, Primary = Normal, None = Normal, Total = Normal, VSMALL = Normal,
		Min = Minimum, MINIMUM = Minimum, SINGLE = Minimum, Max = Maximum, MAXIMUM = Maximum, ALTERNATE = Maximum,
		Avg = Average, Demand = Average,
		// names used by the program
		Present = Normal }
	/// <summary>
	/// A through Gnd take 0 to 5, the same numbers PhaseReadings and WiringConfig use as array
	/// indices; L and LC lie past that range, and None, -1, has no index of its own.
	/// </summary>
	public enum PHASE { None = -1, A, B, C, N, All, Gnd,
		// temperature sensors (zallanex), no phase
		L = 6, LC = 7 }
	public enum GROUND { None, Straight, Resistance,
		// grounds with no member above
		REACTIVE,
		// names used by the drivers
		Solid = None, LOCAL = None, SOLID = Straight, HIGHIMPEDANCE = Resistance,
		// names used by the program
		UNGROUNDED = None, GROUNDED = Straight, RESISTANCE_GROUNDED = Resistance }
	/// <summary>
	/// Only Single through Independent, 0 to 5, are handled by WiringConfig; LG3, LGG and D3007
	/// fall through its switches.
	/// </summary>
	public enum WIRING { Single, Dual, Wye, Delta, OpenDelta, Independent,
		// wirings with no member above (zallanex)
		LG3, LGG, D3007,
		// names used by the drivers
		SinglePhase2W = Single, SinglePhase = Single, SINGLE = Single, SINGLE_PHASE = Single,
		SplitPhase3W = Dual, SplitPhase = Dual, SPLIT = Dual, Split = Dual, TWO_PHASE = Dual,
		FourWire = Wye, THREEPHASE = Wye, WYE = Wye, THREE_EL_3W_Y = Wye, Quad = Wye, LN3 = Wye,
		ThreeWire = Delta, DELTA = Delta, THREE_PH_DELTA = Delta, THREE_WIRE_DELTA = Delta, LL3 = Delta,
		LL2 = OpenDelta, SINGLE3E = Independent,
		// names used by the program
		PHASE_1ELEMENT = Single, PHASE_2ELEMENTS_4WIRE = Dual, PHASE_3ELEMENTS_4WIRE = Wye, PHASE_3ELEMENTS_3WIRE = Delta,
		PHASE_2ELEMENTS_3WIRE = OpenDelta, PHASE_2ELEMENTS_2WIRE = Independent }
	public enum PARAMETER { None, Frequency, VoltageLN, VoltageLL, Current,
		PFactor, PhaseAngle, PowerActive, PowerReactive, PowerApparent, DigitalIn, DigitalOut, Counter, Time,
		// quantities with no member above
		THD, Unbalance, VOLTAGE_LN_MEAN, VoltageFundamental, HarmonicEnergy, RESET_ENERGY,
		INTERVAL, Context, BITMAP_16, T, Wh, kWhNet,
		Internal, Register,
		// names used by the drivers; E50, E51, E20_Bi and E3xCircuit names follow their register layout
		FREQUENCY = Frequency, FREQ = Frequency, F = Frequency, Hz = Frequency, Line = Frequency, VOLTAGE_ANGLE = Frequency, CONFIG_MODE = Frequency,
		Voltage = VoltageLN, VOLTAGE = VoltageLN, VOLTAGE_LN = VoltageLN, VLN = VoltageLN, V = VoltageLN, PHASE_VOLTAGE = VoltageLN, I2 = VoltageLN, CONFIG_RATE = VoltageLN,
		LineVoltage = VoltageLL, LINE_VOLTAGE = VoltageLL, VOLTAGE_LL = VoltageLL, I3 = VoltageLL, CONFIG_CONNECTION = VoltageLL,
		CURRENT = Current, Amps = Current, A = Current, I1 = Current, Power_Factor = Current, CONFIG_SCALING = Current,
		PF = PFactor, PFACTOR = PFactor, PowerFactor = PFactor, POWERFACTOR = PFactor, V3 = PFactor, VOLTAGE_LN_THD = PFactor, Phase_Angle = PFactor, CONFIG_FREQUENCY = PFactor,
		PHASE = PhaseAngle, Phase = PhaseAngle, Relative_Angle = PhaseAngle,
		Power = PowerActive, POWER_REAL = PowerActive, REAL_POWER = PowerActive, REAL = PowerActive, ACTIVE = PowerActive, W = PowerActive,
		ENERGY = PowerActive, P = PowerActive, kWh3p = PowerActive, kWh = PowerActive,
		ReactivePower = PowerReactive, REACTIVE_POWER = PowerReactive, REACTIVE = PowerReactive, var = PowerReactive, VAREXT = PowerReactive,
		VARh = PowerReactive, ReactiveEnergy = PowerReactive, kWh1 = PowerReactive, kVARh = PowerReactive,
		ApparentPower = PowerApparent, APPARENT_POWER = PowerApparent, APPARENT = PowerApparent, VA = PowerApparent, POWER_APPARENT = PowerApparent,
		VAh = PowerApparent, ApparentEnergy = PowerApparent, kWh2 = PowerApparent, kVAh = PowerApparent,
		DI = DigitalIn, I = DigitalIn, DIGITAL = DigitalIn, DO = DigitalOut, Outputs = DigitalOut, COUNT = Counter, Pulse = Counter,
		Clock = Time, DATE_TIME = Time, DateAndTime = Time, LOG_TIME = Time, Distortion = THD, _DIGITAL = BITMAP_16,
		// names used by the program
		NONE = None, NA = None, VOLTAGE_AVG = VoltageLN, EComVolts = VoltageLN, CURRENT_AVG = Current, EComAmps = Current,
		PWR_FACTOR_AVG = PFactor, EComPF = PFactor, ActivePower = PowerActive, POWER = PowerActive, POWER_ACTIVE = PowerActive,
		ENERGY_REAL = PowerActive, Energy = PowerActive, EComWatts = PowerActive, POWER_REACTIVE = PowerReactive,
		ENERGY_REACTIVE = PowerReactive, VoltAmpsReactive = PowerReactive,
		ENERGY_APPARENT = PowerApparent, VoltAmps = PowerApparent, ReceivedPulses = Counter, EComWattHours = Wh }
	#endregion

}
