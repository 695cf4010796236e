/*
 * Driver for one meter model in the E5x family. Startup identifies the device: over a ZigBee link
 * it splits one polled property string, and over other links it reads fixed-address strings. It
 * then turns the model text and firmware number into meter attributes and builds the register map.
 * ResetEnergy sends one fixed command value in a form that depends on the link type.
 * InitRegisterMap reads Model and objLink.Type, so it must run after identification. Startup
 * therefore calls it last, just before setting IsInitialized.
 */
using System;
using System.Linq;

namespace Instrument
{
	/// <summary>
	/// Builds on PelraroE5x and overrides startup, energy reset and register-map construction with
	/// values for this model.
	/// </summary>
	public class PelraroE51 : PelraroE5x
	{
		/// <summary>
		/// Backing store for the Budeanu property; nothing else in this class reads or writes it.
		/// </summary>
		private bool bBudeanu;

		#region CONSTRUCTORS

		/// <summary>
		/// Creates the model-specific data log and passes it this instance; nothing else is set up
		/// until Startup runs.
		/// </summary>
		public PelraroE51()
			: base()
		{
			// initialize the local data log object
			objDataLog = new clsDataLogE5x(this);
		}
		/// <summary>
		/// Chains to the parameterless constructor first, so the data log already exists when the
		/// ID strings are stored.
		/// </summary>
		public PelraroE51(string[] lstIDStrings)
			: this()
		{
			lstDeviceID = lstIDStrings;
		}

		#endregion

		#region METHODS

		/// <summary>
		/// Guarded by IsInitialized, so once a call completes, later calls do nothing. Device-read
		/// errors are caught inside, so the attribute and register-map steps still run and
		/// IsInitialized still becomes true after a failed read.
		/// </summary>
		public override void Startup()
		{
			// establish folders
			if (!IsInitialized)
			{
				// Base startup runs before any objLink call in this method.
				base.Startup();

				// A failure in either identification branch skips the rest of that branch,
				// including the data-log startup, and jumps to the catch.
				try
				{
                    // CCP board firmware starting to preface return from REad Property with manufacturer and model
                    if (objLink.Type == Interface.INTERFACE.ZIGBEE)
                    {
                        // Splitting on spaces with RemoveEmptyEntries collapses runs of spaces.
                        // For example "Mfr ModelX 1234" gives 3 tokens: Manufacturer "Mfr", Model
                        // "ModelX", SerialNumber "1234".
                        string[] arrProperty = objLink.ReadProperty(Interface.DEVICE_PROPERTY.PROTOCOL_POLL_DEVICE).Split(new char[] {' '}, StringSplitOptions.RemoveEmptyEntries);
                        int nSplit = arrProperty.Length;
                        // Each field falls back to an empty string when there are too few tokens,
                        // so a one-word reply sets only Manufacturer.
                        Manufacturer = nSplit > 0 ? arrProperty[0] : "";
                        Model = nSplit > 1 ? arrProperty[1] : "";
                        // The serial number is the last token, not the third, so with "A B C D" it
                        // is "D" and "C" is ignored. With only two tokens it stays empty.
                        SerialNumber = nSplit > 2 ? arrProperty[nSplit - 1] : "";
                        FirmwareVersion = objLink.ReadProperty(Interface.DEVICE_PROPERTY.VERSION).Trim();
                    }

					// read device data
					else
					{
						// read device data
						Manufacturer = objLink.ReadString(40004, 32);
						// Each identity string comes from its own fixed start address with a fixed
						// length: 32 for the three identity strings and 16 for the firmware text.
						Model = objLink.ReadString(40020, 32);
						SerialNumber = objLink.ReadString(40052, 32);

	                    // The "OS" prefix is added only on this path; the ZigBee path stores the
	                    // trimmed property as read.
	                    FirmwareVersion = "OS" + objLink.ReadString(40044, 16);

						// initialize the meter logs
						if (objDataLog != null)
						{
							// The data log is started only on the non-ZigBee path, which matches
							// the log capability that InitRegisterMap enables only for that link
							// type.
							objDataLog.Startup();
						};
					}
				}
				catch (Exception e)
				{
					// throw exception
                    ErrorHandler("Could not be initialized, " + e.Message);
                    // The Contains and Substring calls below need non-null strings, so Model and
                    // FirmwareVersion are set to empty when the reads failed before assigning
                    // them. Manufacturer and SerialNumber get no such default.
                    if (Model == null) Model = "";
                    if (FirmwareVersion == null) FirmwareVersion = "";
				};

                // determine firmware version number to control meter options
                int iFirmwareVersion;
                // Parses whatever follows the first '.'. For "OS1.114", IndexOf gives 3, the
                // substring is "114" and the value is 114. With no '.', IndexOf is -1 and the
                // whole string is parsed, so "OS114" fails and bVersionKnown is false. An empty
                // string also fails.
                bool bVersionKnown = int.TryParse(FirmwareVersion.Substring(FirmwareVersion.IndexOf('.') + 1), out iFirmwareVersion);
                // A plain substring test on the whole firmware text, independent of the number
                // parsed above.
                bRogowski = FirmwareVersion.Contains("4.");

                // These attributes are set for every model and firmware, before the conditional
                // ones below.
                SetAttributes(
                         MeterAttribute.VoltageCT
                        , default(MeterAttribute)
                        , MeterAttribute.Quadrants
                        );

                // Logging is added only when the model text contains "C3".
                if (Model.Contains("C3"))
                    SetAttributes(MeterAttribute.Logging
                        );

                    // This if has no braces around the model test above, so it runs for every
                    // model: DemandAutoSync depends only on a known firmware number of 114 or
                    // more.
                    if (bVersionKnown && iFirmwareVersion >= 114)
                        SetAttributes(MeterAttribute.DemandAutoSync
                            );

                // Only a parsed number below 103 adds ArithmeticVAT: 102 adds it, 103 does not,
                // and an unparsable version adds neither this nor DemandAutoSync.
                if (bVersionKnown && iFirmwareVersion < 103)
                    SetAttributes(
                             MeterAttribute.ArithmeticVAT
                            );

                // Runs after Model is known, because the ZigBee map checks it for "H5".
                // IsInitialized is set only after the map exists.
                InitRegisterMap();
				IsInitialized = true;

			};

		} // end Startup( ) method

		// <summary>	Resets the power demand. </summary>
		// <param name="eParameter">	The parameter. </param>
		// <param name="eType">			The type. </param>
		public override void ResetEnergy(PARAMETER eParameter, EnergyType eType)
		{
			// Only RESET_ENERGY is handled here, and eType plays no part in it; every other
			// parameter goes to the base class.
			switch (eParameter)
			{
				case PARAMETER.RESET_ENERGY:
					{
                    		// The same command value is sent over either link: as a float analog
                    		// value at index 1 on ZigBee, or as a ushort written to register 128
                    		// otherwise.
                    		if (objLink.Type == Interface.INTERFACE.ZIGBEE)
                                objLink.WriteAnalogValue(1u, 16498f);
                            else
							    objLink.WriteValue(128, (ushort)16498, false);
						break;
					}
				default:
					{
						// Hands both arguments unchanged to the base implementation.
						base.ResetEnergy(eParameter, eType); break;
					}
			};

		} // end of ResetEnergy(PARAMETER, EnergyType)( ) method

        /// <summary>
        /// Replaces any earlier map with a new one for the current link type. The ZigBee branch
        /// registers plain index pairs; the other branch enables logging and adds several typed,
        /// scaled entries per key. Each SetData call sits under the SetKey before it, so moving a
        /// line moves its entry to a different key.
        /// </summary>
        protected override void InitRegisterMap()
        {
			// initialize the register map
			objRegisterMap = new clsRegisterMap( objLink.Type, 1 );

            // serial interface
            if ( objRegisterMap.Interface == Interface.INTERFACE.ZIGBEE )
            {
                // CONFIGURATION ADDRESSES

                // control setup
                objRegisterMap.SetKey( PARAMETER.CONFIG_MODE );
                // On this branch every key gets a single pair of numbers.
                objRegisterMap.SetData( 18, -1 );

                // power flow
                objRegisterMap.SetKey( PARAMETER.CONFIG_RATE );
                objRegisterMap.SetData( 16, 70 );

                // power configuration
                objRegisterMap.SetKey( PARAMETER.CONFIG_CONNECTION );
                objRegisterMap.SetData( 15, 67 );

                // magnitude scaling
                objRegisterMap.SetKey( PARAMETER.CONFIG_SCALING );
                objRegisterMap.SetData( 17, 73 );

                // system frequency
                objRegisterMap.SetKey( PARAMETER.CONFIG_FREQUENCY );
                objRegisterMap.SetData( 14, 64 );

                // reset commands
                objRegisterMap.SetKey(PARAMETER.RESET_ENERGY, 1);
                objRegisterMap.SetData(29, -1);
                // The second reset entry exists only for models whose text contains "H5". The
                // register branch below always defines both.
                if ( Model.Contains( "H5" ) )
                {
                    objRegisterMap.SetKey(PARAMETER.RESET_ENERGY, 2);
                    objRegisterMap.SetData(30, -1);
                };

                // MEASUREMNET ADDRESSES

                // set the scaling constant to the units of energy
                objRegisterMap.ScaleConstant = 3;

                // energy
                objRegisterMap.SetKey( PARAMETER.ENERGY );
                objRegisterMap.SetData( 11, 55 );
                // reactive
                objRegisterMap.SetKey( PARAMETER.REACTIVE );
                objRegisterMap.SetData( 12, 58 );
                // apparent
                objRegisterMap.SetKey( PARAMETER.APPARENT );
                objRegisterMap.SetData( 13, 61 );

                // import
                objRegisterMap.SetKey( PARAMETER.ENERGY, EnergyFlow.Import );
                objRegisterMap.SetData( 2, 31 );
                // net energy
                objRegisterMap.SetKey( PARAMETER.ENERGY, EnergyFlow.Net );
                objRegisterMap.SetData( 1, -1 );
                // export
                objRegisterMap.SetKey( PARAMETER.ENERGY, EnergyFlow.Export );
                objRegisterMap.SetData( 3, 34 );

                // quad 1
                objRegisterMap.SetKey( PARAMETER.REACTIVE, EnergyFlow.Quad1 );
                objRegisterMap.SetData( 4, 37 );
                // quad 2
                objRegisterMap.SetKey( PARAMETER.REACTIVE, EnergyFlow.Quad2 );
                objRegisterMap.SetData( 5, 40 );
                // quad 3
                objRegisterMap.SetKey( PARAMETER.REACTIVE, EnergyFlow.Quad3 );
                objRegisterMap.SetData( 6, 43 );
                // quad 4
                objRegisterMap.SetKey( PARAMETER.REACTIVE, EnergyFlow.Quad4 );
                objRegisterMap.SetData( 7, 46 );

                // import
                objRegisterMap.SetKey( PARAMETER.APPARENT, EnergyFlow.Import );
                objRegisterMap.SetData( 9, 49 );
                // net
                objRegisterMap.SetKey( PARAMETER.APPARENT, EnergyFlow.Net );
                objRegisterMap.SetData( 8, -1 );
                // export
                objRegisterMap.SetKey( PARAMETER.APPARENT, EnergyFlow.Export );
                objRegisterMap.SetData( 10, 52 );

                // average power
                // present
                objRegisterMap.SetKey( PARAMETER.ENERGY, Demand.Present );
                objRegisterMap.SetData( 19, -1 );
                // in max
                objRegisterMap.SetKey( PARAMETER.ENERGY, Demand.PeakIn );
                objRegisterMap.SetData( 22, -1 );
                // out max
                objRegisterMap.SetKey( PARAMETER.ENERGY, Demand.PeakOut );
                objRegisterMap.SetData( 25, -1 );

                // reactive
                // present
                objRegisterMap.SetKey( PARAMETER.REACTIVE, Demand.Present );
                objRegisterMap.SetData( 20, -1 );
                // reactive
                // in max
                objRegisterMap.SetKey( PARAMETER.REACTIVE, Demand.PeakIn );
                objRegisterMap.SetData( 23, -1 );
                // reactive
                // out max
                objRegisterMap.SetKey( PARAMETER.REACTIVE, Demand.PeakOut );
                objRegisterMap.SetData( 26, -1 );

                // apparent
                // present
                objRegisterMap.SetKey( PARAMETER.APPARENT, Demand.Present );
                objRegisterMap.SetData( 21, -1 );
                // apparent
                // in max
                objRegisterMap.SetKey( PARAMETER.APPARENT, Demand.PeakIn );
                objRegisterMap.SetData( 24, -1 );
                // apparent
                // out max
                objRegisterMap.SetKey( PARAMETER.APPARENT, Demand.PeakOut );
                objRegisterMap.SetData( 27, -1 );
            }
            // modbus register map
            else
            {
                // Only the non-ZigBee map enables this capability.
                objRegisterMap.LogCapability( true, true );

                // CONFIGURATION ADDRESSES

                // reset code
                objRegisterMap.SetKey( PARAMETER.CONFIG_MODE );
                objRegisterMap.SetData( 291, -1 );

                // voltage sensor connection
                objRegisterMap.SetData( 28, -1, typeof( short ), -1, -2 );

                // current sensor connection
                objRegisterMap.SetData( 40086, -1, typeof( short ), 40087 );

                // power flow
                objRegisterMap.SetKey( PARAMETER.CONFIG_RATE );
                // Most keys in this branch get up to three entries: a plain pair, a typed entry
                // with a scale constant or register, and a typed entry in the 40000 range with its
                // own scale register.
                objRegisterMap.SetData( 287, 395 );
                objRegisterMap.SetData( 26, 106, typeof( short ), REG_SCALE_V );
                objRegisterMap.SetData( 40077, 40078, typeof( short ), 40085 );

                // power configuration
                objRegisterMap.SetKey( PARAMETER.CONFIG_CONNECTION );
                objRegisterMap.SetData( 285, 389 );
                objRegisterMap.SetData( 25, 103, typeof( short ), REG_SCALE_V );
                objRegisterMap.SetData( 40081, 40082, typeof( short ), 40085 );

                // magnitude scaling
                objRegisterMap.SetKey( PARAMETER.CONFIG_SCALING );
                objRegisterMap.SetData( 289, 401 );
                objRegisterMap.SetData( 27, 109, typeof( short ), REG_SCALE_I );
                objRegisterMap.SetData( 40072, 40073, typeof( short ), 40076 );

                // system frequency
                objRegisterMap.SetKey( PARAMETER.CONFIG_FREQUENCY );
                objRegisterMap.SetData( 283, 383 );
                // Some entries give -1 where a scale register would go and add a fifth argument
                // instead, like the voltage-connection entry above.
                objRegisterMap.SetData( 24, 100, typeof( short ), -1, -4 );
                objRegisterMap.SetData( 40103, 40104, typeof( short ), 40107 );

                // reset commands
                objRegisterMap.SetKey( PARAMETER.RESET_ENERGY, 1 );
                // Both reset entries are typed uint and have no second address or scale.
                objRegisterMap.SetData( 39, -1, typeof( uint ), -1 );
                objRegisterMap.SetKey( PARAMETER.RESET_ENERGY, 2 );
                objRegisterMap.SetData( 41, -1, typeof( uint ), -1 );

                // MEASUREMNET ADDRESSES

                // set the scaling constant to the units of energy
                objRegisterMap.ScaleConstant = 3;

                // real
                objRegisterMap.SetKey( PARAMETER.ENERGY );
                objRegisterMap.SetData( 277, 365 );
                objRegisterMap.SetData( 21, 91, typeof( short ), REG_SCALE_W );
                objRegisterMap.SetData( 40088, 40089, typeof( short ), 40092 );
                // reactive
                objRegisterMap.SetKey( PARAMETER.REACTIVE );
                objRegisterMap.SetData( 279, 371 );
                objRegisterMap.SetData( 22, 94, typeof( short ), REG_SCALE_W );
                objRegisterMap.SetData( 40098, 40099, typeof( short ), 40102 );
                // apparent
                objRegisterMap.SetKey( PARAMETER.APPARENT );
                objRegisterMap.SetData( 281, 377 );
                objRegisterMap.SetData( 23, 97, typeof( short ), REG_SCALE_W );
                objRegisterMap.SetData( 40093, 40094, typeof( short ), 40097 );

                // energy

                // net
                objRegisterMap.SetKey( PARAMETER.ENERGY, EnergyFlow.Net );
                objRegisterMap.SetData( 257, -1 );
                // Net entries are typed int, while the import and export entries below are uint,
                // and net has no 40000-range entry.
                objRegisterMap.SetData( 1, -1, typeof( int ), REG_SCALE_E );
                // import
                objRegisterMap.SetKey( PARAMETER.ENERGY, EnergyFlow.Import );
                objRegisterMap.SetData( 259, 317 );
                objRegisterMap.SetData( 3, 43, typeof( uint ), REG_SCALE_E );
                // Import and export energy share the scale register 40124, so both follow the same
                // scaling value.
                objRegisterMap.SetData( 40116, 40118, typeof( uint ), 40124 );
                // export
                objRegisterMap.SetKey( PARAMETER.ENERGY, EnergyFlow.Export );
                objRegisterMap.SetData( 261, 323 );
                objRegisterMap.SetData( 5, 49, typeof( uint ), REG_SCALE_E );
                objRegisterMap.SetData( 40108, 40110, typeof( uint ), 40124 );

                // REACTIVE energy

                // quad 1
                objRegisterMap.SetKey( PARAMETER.REACTIVE, EnergyFlow.Quad1 );
                objRegisterMap.SetData( 263, 329 );
                objRegisterMap.SetData( 7, 55, typeof( uint ), REG_SCALE_E );
                // All four reactive quadrants share scale register 40174.
                objRegisterMap.SetData( 40142, 40144, typeof( uint ), 40174 );
                // quad 2
                objRegisterMap.SetKey( PARAMETER.REACTIVE, EnergyFlow.Quad2 );
                objRegisterMap.SetData( 265, 335 );
                objRegisterMap.SetData( 9, 61, typeof( uint ), REG_SCALE_E );
                objRegisterMap.SetData( 40150, 40152, typeof( uint ), 40174 );
                // quad 3
                objRegisterMap.SetKey( PARAMETER.REACTIVE, EnergyFlow.Quad3 );
                objRegisterMap.SetData( 267, 341 );
                objRegisterMap.SetData( 11, 67, typeof( uint ), REG_SCALE_E );
                objRegisterMap.SetData( 40158, 40160, typeof( uint ), 40174 );
                // quad 4
                objRegisterMap.SetKey( PARAMETER.REACTIVE, EnergyFlow.Quad4 );
                objRegisterMap.SetData( 269, 347 );
                objRegisterMap.SetData( 13, 73, typeof( uint ), REG_SCALE_E );
                objRegisterMap.SetData( 40166, 40168, typeof( uint ), 40174 );

                // net
                objRegisterMap.SetKey( PARAMETER.APPARENT, EnergyFlow.Net );
                objRegisterMap.SetData( 271, -1 );
                objRegisterMap.SetData( 15, -1, typeof( int ), REG_SCALE_E );
                // import
                objRegisterMap.SetKey( PARAMETER.APPARENT, EnergyFlow.Import );
                objRegisterMap.SetData( 273, 353 );
                objRegisterMap.SetData( 17, 79, typeof( uint ), REG_SCALE_E );
                // Apparent import and export share scale register 40141.
                objRegisterMap.SetData( 40133, 40135, typeof( uint ), 40141 );
                // export
                objRegisterMap.SetKey( PARAMETER.APPARENT, EnergyFlow.Export );
                objRegisterMap.SetData( 275, 359 );
                objRegisterMap.SetData( 19, 85, typeof( uint ), REG_SCALE_E );
                objRegisterMap.SetData( 40125, 40127, typeof( uint ), 40141 );

                // demand

                // average power
                // present
                objRegisterMap.SetKey( PARAMETER.ENERGY, Demand.Present );
                // Demand keys get only the plain address and a short-typed entry scaled by
                // REG_SCALE_W, with no 40000-range entry.
                objRegisterMap.SetData( 293, -1 );
                objRegisterMap.SetData( 29, -1, typeof( short ), REG_SCALE_W );
                // in max
                objRegisterMap.SetKey( PARAMETER.ENERGY, Demand.PeakIn );
                objRegisterMap.SetData( 299, -1 );
                objRegisterMap.SetData( 32, -1, typeof( short ), REG_SCALE_W );
                // out max
                objRegisterMap.SetKey( PARAMETER.ENERGY, Demand.PeakOut );
                objRegisterMap.SetData( 305, -1 );
                objRegisterMap.SetData( 35, -1, typeof( short ), REG_SCALE_W );

                // reactive
                // present
                objRegisterMap.SetKey( PARAMETER.REACTIVE, Demand.Present );
                objRegisterMap.SetData( 295, -1 );
                objRegisterMap.SetData( 30, -1, typeof( short ), REG_SCALE_W );
                // reactive
                // in max
                objRegisterMap.SetKey( PARAMETER.REACTIVE, Demand.PeakIn );
                objRegisterMap.SetData( 301, -1 );
                objRegisterMap.SetData( 33, -1, typeof( short ), REG_SCALE_W );
                // reactive
                // out max
                objRegisterMap.SetKey( PARAMETER.REACTIVE, Demand.PeakOut );
                objRegisterMap.SetData( 307, -1 );
                objRegisterMap.SetData( 36, -1, typeof( short ), REG_SCALE_W );

                // apparent
                // present
                objRegisterMap.SetKey( PARAMETER.APPARENT, Demand.Present );
                objRegisterMap.SetData( 297, -1 );
                objRegisterMap.SetData( 31, -1, typeof( short ), REG_SCALE_W );
                // apparent
                // in max
                objRegisterMap.SetKey( PARAMETER.APPARENT, Demand.PeakIn );
                objRegisterMap.SetData( 303, -1 );
                objRegisterMap.SetData( 34, -1, typeof( short ), REG_SCALE_W );
                // apparent
                // out max
                objRegisterMap.SetKey( PARAMETER.APPARENT, Demand.PeakOut );
                objRegisterMap.SetData( 309, -1 );
                objRegisterMap.SetData( 37, -1, typeof( short ), REG_SCALE_W );
            }

        } // end of InitRegisterMap() method



        /// <summary>
        /// Plain read/write access to bBudeanu, with no checks and no effect on the register map or
        /// attributes.
        /// </summary>
        public bool Budeanu
        {
            get
            {
                return bBudeanu;
            }

            set
            {
                bBudeanu = value;
            }
        }

        #endregion
	} // end of PelraroE51( ) class
} // end of Instrument( ) namespace
