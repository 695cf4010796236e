/*
 * Defines a meter driver that fills in its identity from the link, sets its feature attributes
 * from model and firmware, and builds the register map it reads from. Startup runs once, guarded
 * by IsInitialized. On an Ethernet link it takes identity from device property strings. On any
 * other link it uses the stored ID strings plus a firmware value read from a register, and starts
 * the data log. The register map is then built last from the same link type, so objLink must be
 * set before Startup is called.
 */
namespace Instrument
{
	public class PelraroE50 : PelraroE5x
	{
		#region Constructors
		/// <summary>
		/// Creates the data log here so both constructors have it before Startup runs.
		/// </summary>
		public PelraroE50()
			: base()
		{
			objDataLog = new clsDataLogE5x(this);
		}
		/// <summary>
		/// Chains to the parameterless constructor first, so the data log exists before the ID
		/// strings are stored.
		/// </summary>
		public PelraroE50(string[] lstIDStrings)
			: this()
		{
			lstDeviceID = lstIDStrings;
		}
		#endregion				
		public override void Startup()
		{
			if (!IsInitialized)
			{
				base.Startup();
				// Fills only the entries that are null, so ID strings supplied by the caller are
				// kept and missing ones get defaults.
				if (lstDeviceID == null)
				{
					lstDeviceID = new string[3];
				}
				if (lstDeviceID[0] == null)
				{
					lstDeviceID[0] = "Pelraro";
				}
				if (lstDeviceID[1] == null)
				{
					lstDeviceID[1] = "E50xx";
				}
				try
				{
					if (objLink.Type == Interface.INTERFACE.Ethernet)
					{
						// Splits on spaces and drops empty entries, so repeated spaces do not
						// produce blank fields. For example, "Maker E50C3 Rev 12345" gives
						// Manufacturer "Maker", Model "E50C3" and SerialNumber "12345", because
						// the serial is taken from the last token, not the third.
						string[] strSplit = objLink.ReadProperty(Interface.DEVICE_PROPERTY.IDN).Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
						int iLen = strSplit.Length;
						Manufacturer = iLen > 0 ? strSplit[0] : "";
						Model = iLen > 1 ? strSplit[1] : "";
						SerialNumber = iLen > 2 ? strSplit[iLen - 1] : "";
						FirmwareVersion = objLink.ReadProperty(Interface.DEVICE_PROPERTY.Version).Trim();
					}
					else
					{
						Manufacturer = lstDeviceID[0];
						Model = lstDeviceID[1];
						SerialNumber = "";
						// Formats the register value divided by 1000 with three decimals, using
						// the invariant culture so the separator is always a dot. For example, a
						// value of 1114 gives "OS1.114".
						FirmwareVersion = "OS" + (objLink.ReadValue(7000) / 1000.0f).ToString("0.000", System.Globalization.CultureInfo.InvariantCulture);
						// The data log is started only on the non-Ethernet path.
						if (objDataLog != null)
						{
							objDataLog.Startup();
						}
					}
				}
				catch (System.Exception ex)
				{
					ErrorHandler("Could not be initialized, " + ex.Message);
					// Replaces a null Model or FirmwareVersion with an empty string, so the
					// Contains and Substring calls below do not throw after a failed read.
					if (Model == null) Model = "";
					if (FirmwareVersion == null) FirmwareVersion = "";
				}
				int iFWRev;
				// Parses the text after the first dot as the revision number. "OS1.114" gives
				// "114", so iFWRev is 114. If there is no dot, IndexOf returns -1 and the whole
				// string is parsed; for text like "OS1114" the parse fails and bVersionKnown is
				// false.
				bool bVersionKnown = int.TryParse(FirmwareVersion.Substring(FirmwareVersion.IndexOf('.') + 1), out iFWRev);
				bRogowski = FirmwareVersion.Contains("3.");
				SetAttributes(EnergyMeter.MeterAttribute.VoltageCT);
				if (Model.Contains("C3"))
				{
					SetAttributes(EnergyMeter.MeterAttribute.Logging);
				}
				// Both revision checks require a successful parse, so an unknown version adds
				// neither DemandAutoSync nor ArithmeticVAT.
				if (bVersionKnown && iFWRev >= 114)
				{
					SetAttributes(EnergyMeter.MeterAttribute.DemandAutoSync);
				}
				if (bVersionKnown && iFWRev < 103)
				{
					SetAttributes(EnergyMeter.MeterAttribute.ArithmeticVAT);
				}
				InitRegisterMap();
				IsInitialized = true;
			}
		}

		/// <summary>
		/// Starts from a fresh map built for the current link type, so calling this again replaces
		/// the previous map. Each SetData call follows the SetKey it belongs to, so a maintainer
		/// must keep each key and its data calls together and in order.
		/// </summary>
		protected override void InitRegisterMap()
		{
			objRegisterMap = new clsRegisterMap(objLink.Type, 1);
			if (objRegisterMap.Interface == Interface.INTERFACE.Ethernet)
			{//ethernet override
				objRegisterMap.SetKey(PARAMETER.V3);
				objRegisterMap.SetData(5, 12); //short discrete
				objRegisterMap.SetKey(PARAMETER.I3);
				objRegisterMap.SetData(6, 15); //short metric
				objRegisterMap.SetKey(PARAMETER.I2);
				objRegisterMap.SetData(7, 18); //short metric
				objRegisterMap.SetKey(PARAMETER.I1);
				objRegisterMap.SetData(8, 21); //short metric
				objRegisterMap.SetKey(PARAMETER.Frequency);
				objRegisterMap.SetData(25, -1); //int power
				// ScaleConstant is set at the same point in both branches, after Frequency and
				// before the energy keys.
				objRegisterMap.ScaleConstant = 3;
				objRegisterMap.SetKey(PARAMETER.kWh3p);
				objRegisterMap.SetData(2, 9); //long energy
				objRegisterMap.SetKey(PARAMETER.kWh1);
				objRegisterMap.SetData(3, 31); //long energy
				objRegisterMap.SetKey(PARAMETER.kWh2);
				objRegisterMap.SetData(4, 28); //long energy
				objRegisterMap.SetKey(PARAMETER.kWh3p, EnergyFlow.Import);
				objRegisterMap.SetData(1, 42); //long energy
				objRegisterMap.SetKey(PARAMETER.kWh1, EnergyFlow.Import);
				objRegisterMap.SetData(27, -1); //32b float energy
				objRegisterMap.SetKey(PARAMETER.kWh2, EnergyFlow.Import);
				objRegisterMap.SetData(26, -1); //32b float energy
				objRegisterMap.SetKey(PARAMETER.kWh3p, Demand.Present);
				objRegisterMap.SetData(34, -1); //int power
				objRegisterMap.SetKey(PARAMETER.kWh3p, Demand.PeakIn);
				objRegisterMap.SetData(37, -1); //int power
				objRegisterMap.SetKey(PARAMETER.kWh1, Demand.Present);
				objRegisterMap.SetData(35, -1); //int power
				objRegisterMap.SetKey(PARAMETER.kWh1, Demand.PeakIn);
				objRegisterMap.SetData(38, -1); //int power
				objRegisterMap.SetKey(PARAMETER.kWh2, Demand.Present);
				objRegisterMap.SetData(36, -1); //int power
				objRegisterMap.SetKey(PARAMETER.kWh2, Demand.PeakIn);
				objRegisterMap.SetData(39, -1); //int power
			}
			else
			{
				// Logging capability is enabled only for non-Ethernet links, matching the data log
				// being started only on that path in Startup.
				objRegisterMap.LogCapability(true, true);
				objRegisterMap.SetKey(PARAMETER.V3);
				objRegisterMap.SetData(267, 281);  //short discrete
				// On this path each key receives a second SetData call, with a value type, two
				// numbers and a scale argument, in addition to the register pair above.
				objRegisterMap.SetData(typeof(System.Int16), 6, 13, -1, -4);
				objRegisterMap.SetKey(PARAMETER.I3);
				objRegisterMap.SetData(269, 287); //short metric
				objRegisterMap.SetData(typeof(System.Int16), 7, 16, REG_SCALE_V);
				objRegisterMap.SetKey(PARAMETER.I2);
				objRegisterMap.SetData(271, 293); //short metric
				objRegisterMap.SetData(typeof(System.Int16), 8, 19, REG_SCALE_V);
				objRegisterMap.SetKey(PARAMETER.I1);
				objRegisterMap.SetData(273, 299); //short metric
				objRegisterMap.SetData(typeof(System.Int16), 9, 22, REG_SCALE_I);
				objRegisterMap.SetKey(PARAMETER.Frequency);
				objRegisterMap.SetData(307, -1); //32b float power
				objRegisterMap.SetData(typeof(System.Int16), 26, -1, -1, -2);
				objRegisterMap.ScaleConstant = 3;
				objRegisterMap.SetKey(PARAMETER.kWh3p);
				objRegisterMap.SetData(261, 275); //32b float energy
				objRegisterMap.SetData(typeof(System.Int16), 3, 10, REG_SCALE_W);
				objRegisterMap.SetKey(PARAMETER.kWh1);
				objRegisterMap.SetData(263, 319); //32b float energy
				objRegisterMap.SetData(typeof(System.Int16), 4, 34, REG_SCALE_W);
				objRegisterMap.SetKey(PARAMETER.kWh2);
				objRegisterMap.SetData(265, 313); //32b float energy
				objRegisterMap.SetData(typeof(System.Int16), 5, 31, REG_SCALE_W);
				objRegisterMap.SetKey(PARAMETER.kWh3p, EnergyFlow.Import);
				// The import energy keys use System.UInt32 in their second call, whereas the other
				// keys in this branch use System.Int16.
				objRegisterMap.SetData(257, -1); //32b float energy
				objRegisterMap.SetData(typeof(System.UInt32), 1, -1, REG_SCALE_E);
				objRegisterMap.SetKey(PARAMETER.kWh1, EnergyFlow.Import);
				objRegisterMap.SetData(311, -1); //32b float energy
				objRegisterMap.SetData(typeof(System.UInt32), 29, -1, REG_SCALE_E);
				objRegisterMap.SetKey(PARAMETER.kWh2, EnergyFlow.Import);
				objRegisterMap.SetData(309, -1); //32b float energy
				objRegisterMap.SetData(typeof(System.UInt32), 27, -1, REG_SCALE_E);
				objRegisterMap.SetKey(PARAMETER.kWh3p, Demand.Present);
				objRegisterMap.SetData(325, -1); //short power
				objRegisterMap.SetData(typeof(System.Int16), 37, -1, REG_SCALE_W);
				objRegisterMap.SetKey(PARAMETER.kWh3p, Demand.PeakIn);
				objRegisterMap.SetData(331, -1); //short power
				objRegisterMap.SetData(typeof(System.Int16), 40, -1, REG_SCALE_W);
				objRegisterMap.SetKey(PARAMETER.kWh1, Demand.Present);
				objRegisterMap.SetData(327, -1); //short power
				objRegisterMap.SetData(typeof(System.Int16), 38, -1, REG_SCALE_W);
				objRegisterMap.SetKey(PARAMETER.kWh1, Demand.PeakIn);
				objRegisterMap.SetData(333, -1); //short power
				objRegisterMap.SetData(typeof(System.Int16), 41, -1, REG_SCALE_W);
				objRegisterMap.SetKey(PARAMETER.kWh2, Demand.Present);
				objRegisterMap.SetData(329, -1); //short power
				objRegisterMap.SetData(typeof(System.Int16), 39, -1, REG_SCALE_W);
				objRegisterMap.SetKey(PARAMETER.kWh2, Demand.PeakIn);
				objRegisterMap.SetData(335, -1); //short power
				objRegisterMap.SetData(typeof(System.Int16), 42, -1, REG_SCALE_W);
			}
		}
	}
}
