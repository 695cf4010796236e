/*
 * Reads electrical measurements from a meter over objLink register reads: frequency, voltage,
 * current, power factor, power, energy, demand and pulse counts, either per phase or in total.
 * Each Read method picks a register layout from PointOfOrigin. The Integer layout reads through
 * ReadUInt, ReadSInt, ReadULong or ReadSLong with a companion register and shifts iScaleFactor.
 * The SunSpec layout reads at 40000 and up and mostly returns values as read. Any other origin
 * uses a float layout read through ReadFloat. Power, energy and demand from the integer and float
 * layouts are multiplied by 1000. GetRegister and GetParameter translate between a clsLogParameter
 * and a register number in both directions.
 */
namespace Instrument
{
	using System;

	/// <summary>
	/// Wherever a method in this class scales, divides, sums or subtracts values, it first compares
	/// them with DeviceError.NA and passes NA through unchanged. Methods that return a raw read
	/// make no such check.
	/// </summary>
	public class PelraroE51Cx: PelraroE5xCx
	{
		/// <summary>
		/// Backs the Budeanu property. While true, ReadPowerReactive reads a separate float block
		/// from 408 upward, whatever PointOfOrigin is. It starts false, so the normal layouts apply
		/// until a caller sets it.
		/// </summary>
		private bool bBudeanu = false;

		#region Constructors/Startup/Properties

		public PelraroE51Cx()
		{
		}

		/// <summary>
		/// Stores the caller's array as given. Startup fills only entries that are still null, so
		/// any supplied entry wins over the default.
		/// </summary>
		public PelraroE51Cx(string[] strID)
		{
			strDeviceID = strID;
		}

		/// <summary>
		/// The body runs only while base.IsInitialized is false. The finally block sets it true
		/// even after a failure, so a second call does not retry a failed start; the failure is
		/// reported only through ErrorHandler.
		/// </summary>
		public override void Startup()
		{
			if (!base.IsInitialized)
			{
				// A caller-supplied array needs at least three elements. Indexes 0 to 2 are
				// touched here, before the try, so a shorter array throws out of Startup with
				// IsInitialized still false.
				if (strDeviceID == null)
					strDeviceID = new string[3];

				if (strDeviceID[0] == null)
					strDeviceID[0] = "Pelraro";
				if (strDeviceID[1] == null)
					strDeviceID[1] = "E51Cx";
				if (strDeviceID[2] == null)
					strDeviceID[2] = "";

				try 
				{
					// Four string reads are joined by commas, and the last one gets an OS prefix;
					// parts A, B, C and 1.2 give "A,B,C,OS1.2". If any read throws, ID is not
					// assigned and both flags below keep their earlier values.
					base.ID = objLink.ReadString(40004, 32) + "," + objLink.ReadString(40020, 32) + "," + objLink.ReadString(40052, 32) + ",OS" + objLink.ReadString(40044, 16);
					// Both flags are plain substring tests evaluated after ID is assigned.
					// Firmware text such as "14.0" also contains "4." and so sets bRogowski.
					bRogowski = base.FirmwareVersion.Contains("4.");
					bLogging = base.Model.Contains("C3");
				}
				catch(Exception e)
				{
					ErrorHandler("Could not be initialized, " + e.Message);
				}
				finally
				{
					base.IsInitialized = true;
				}
			}
		}

		/// <summary>
		/// Fixed for this model. GetParameter likewise marks every parameter it builds as
		/// bidirectional.
		/// </summary>
		public override bool IsBidirectional
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Handles counters 1 and 2 itself and passes any other number, including zero and
		/// negatives, to the base class.
		/// </summary>
		public override int ReadPulseCounter(int iCounter)
		{
			if (iCounter < 1 || iCounter > 2)
				return base.ReadPulseCounter(iCounter);

			// Counter n sits at 36 + 2n, so counter 1 is at 38 and counter 2 at 40, each read as
			// one uint. GetRegister lists the same counts one higher, at 39 and 41.
			uint uiCount = (uint)objLink.ReadValue(36 + iCounter * 2, typeof(uint));
			// Counts above Int32.MaxValue are clamped rather than wrapped, so Convert.ToInt32
			// cannot overflow; 3,000,000,000 comes back as 2,147,483,647.
			if (uiCount > Int32.MaxValue)
				uiCount = Int32.MaxValue;

			return Convert.ToInt32(uiCount);
		}

		/// <summary>
		/// Replaces the base implementation with one fixed write to register 128. Unlike
		/// ReadPulseCounter, it takes no counter number.
		/// </summary>
		public override void ResetPulseCounters()
		{
			objLink.WriteValue(128, (ushort)16498);
		}

		#endregion

		/// <summary>
		/// Maps a logging parameter to its register number, or to -1 when no case fits, and sets
		/// objParameter.Size and Type on the way, even when it returns -1. Every number is one
		/// above the address the Read methods pass for the same quantity; frequency is 28 here but
		/// 27 in ReadFrequency, and 291 versus 290 in the float layout. Only the Integer and Float
		/// origins are mapped, so SunSpec or any other origin yields -1 except for Time.
		/// </summary>
		protected override Int32 GetRegister(clsLogParameter objParameter)
		{
			Int32 iRegister = -1;

			// Size stays 2 for every mapping, including single Int16 values. Only Time overrides
			// it.
			objParameter.Size = 2;

			// Time is tested before Origin, so it maps to 155 with Size 6 under any origin.
			if (objParameter.Measurement == Measurement.Time)
			{
				objParameter.Size = 6;
				iRegister = 155;

				return iRegister;
			}

			switch(objParameter.Origin)
			{
				case Origin.Integer:

					// Int16 is the default integer type. Energy and Count switch to UInt32, and
					// the two absolute Net energy totals switch to Int32, matching the types
					// GetParameter gives registers 1 and 15.
					objParameter.Type = typeof(Int16);

					switch(objParameter.Measurement)
					{
						case Measurement.Energy:

							objParameter.Type = typeof(UInt32);

							switch(objParameter.Power)
							{
								case POWER.Real:

									switch(objParameter.Direction)
									{
										// The integer layout has only an absolute Net total, so a
										// per-phase Net request leaves -1. ReadEnergyReal builds
										// per-phase Net as In minus Out instead.
										case Direction.Net:

											if (objParameter.Phase == PHASE.Absolute)
											{
												objParameter.Type = typeof(Int32);
												iRegister = 1;
											}
											
											break;

										// Per-phase energy steps by 2 because each value is
										// 32-bit. With phase value 1, real In maps to 43 + 2 = 45
										// and real Out to 49 + 2 = 51.
										case Direction.In:

											if (objParameter.Phase == PHASE.Absolute)
												iRegister = 3;
											else
												iRegister = 43 + (Int32)objParameter.Phase * 2;
											
											break;

										case Direction.Out:

											if (objParameter.Phase == PHASE.Absolute)
												iRegister = 5;
											else
												iRegister = 49 + (Int32)objParameter.Phase * 2;
											
											break;
									}

									break;

								case POWER.Reactive:

									// Reactive energy ignores Direction and is keyed by quadrant
									// value q. The totals are 7, 9, 11 and 13, and each quadrant
									// has a run of three per-phase registers. Quadrant 2 with
									// phase value 1 gives 55 + 6 + 2 = 63, which GetParameter
									// decodes back to Q2 with phase 1.
									if (objParameter.Phase == PHASE.Absolute)
										iRegister = 7 + ((Int32)objParameter.Quadrant - 1) * 2;
									else
										iRegister = 55 + ((Int32)objParameter.Quadrant - 1) * 6 + (Int32)objParameter.Phase * 2;
									
									break;

								case POWER.Apparent:

									switch(objParameter.Direction)
									{
										case Direction.Net:

											if (objParameter.Phase == PHASE.Absolute)
											{
												objParameter.Type = typeof(Int32);
												iRegister = 15;
											}

											break;

										case Direction.In:

											if (objParameter.Phase == PHASE.Absolute)
												iRegister = 17;
											else
												iRegister = 79 + (Int32)objParameter.Phase * 2;
											
											break;

										case Direction.Out:

											if (objParameter.Phase == PHASE.Absolute)
												iRegister = 19;
											else
												iRegister = 85 + (Int32)objParameter.Phase * 2;
											
											break;
									}

									break;
							}

							break;

						case Measurement.Power:

							switch(objParameter.Power)
							{
								// Non-energy integer values are single Int16 registers, so
								// per-phase offsets step by 1; real power for phase values 0 to 2
								// is 91, 92 and 93.
								case POWER.Real:

									if (objParameter.Phase == PHASE.Absolute)
										iRegister = 21;
									else
										iRegister = 91 + (Int32)objParameter.Phase;
									
									break;

								case POWER.Reactive:

									if (objParameter.Phase == PHASE.Absolute)
										iRegister = 22;
									else
										iRegister = 94 + (Int32)objParameter.Phase;
									
									break;

								case POWER.Apparent:

									if (objParameter.Phase == PHASE.Absolute)
										iRegister = 23;
									else
										iRegister = 97 + (Int32)objParameter.Phase;
									
									break;
							}

							break;

						case Measurement.PFactor:

							if (objParameter.Phase == PHASE.Absolute)
								iRegister = 24;
							else
								iRegister = 100 + (Int32)objParameter.Phase;
							
							break;

						case Measurement.VoltageLL:

							if (objParameter.Phase == PHASE.Absolute)
								iRegister = 25;
							else
								iRegister = 103 + (Int32)objParameter.Phase;
							
							break;

						case Measurement.Voltage:

							if (objParameter.Phase == PHASE.Absolute)
								iRegister = 26;
							else
								iRegister = 106 + (Int32)objParameter.Phase;
							
							break;

						case Measurement.Current:

							if (objParameter.Phase == PHASE.Absolute)
								iRegister = 27;
							else
								iRegister = 109 + (Int32)objParameter.Phase;
							
							break;

						// Frequency has a single register, and Phase is ignored.
						case Measurement.Frequency:
							
							iRegister = 28;
							
							break;

						// Demand registers are interleaved by kind, in real, reactive, apparent
						// order: Present at 29 to 31, Maximum at 32 to 34, Exported at 35 to 37.
						// Historical, or any other Demand value, leaves -1.
						case Measurement.Demand:

							switch(objParameter.Power)
							{
								case POWER.Real:

									switch(objParameter.Demand)
									{
										case Demand.Present:
											iRegister = 29;
											break;
										case Demand.Maximum:
											iRegister = 32;
											break;
										case Demand.Exported:
											iRegister = 35;
											break;
									}

									break;

								case POWER.Reactive:

									switch(objParameter.Demand)
									{
										case Demand.Present:
											iRegister = 30;
											break;
										case Demand.Maximum:
											iRegister = 33;
											break;
										case Demand.Exported:
											iRegister = 36;
											break;
									}
									
									break;

								case POWER.Apparent:

									switch(objParameter.Demand)
									{
										case Demand.Present:
											iRegister = 31;
											break;
										case Demand.Maximum:
											iRegister = 34;
											break;
										case Demand.Exported:
											iRegister = 37;
											break;
									}
									
									break;
							}
							
							break;
						
						// Counts exist only for real power, In at 39 and Out at 41. Other power
						// kinds or directions return -1.
						case Measurement.Count:
						
							objParameter.Type = typeof(UInt32);
							
							if (objParameter.Power == POWER.Real)
							{
								switch(objParameter.Direction)
								{
									case Direction.In:
										iRegister = 39;
										break;
									case Direction.Out:
										iRegister = 41;
										break;

								}
							}

							break;
					}

					break;

				// All float values are Single, counts included. Every per-phase offset here steps
				// by 2, because one value spans two registers of this numbering.
				case Origin.Float:

					objParameter.Type = typeof(Single);

					switch(objParameter.Measurement)
					{
						case Measurement.Energy:

							switch(objParameter.Power)
							{
								case POWER.Real:

									switch(objParameter.Direction)
									{
										// The float layout also has only absolute Net totals (257
										// real, 271 apparent). Unlike the integer layout, Type
										// stays Single for them.
										case Direction.Net:
											
											if (objParameter.Phase == PHASE.Absolute)
												iRegister = 257;
											
											break;

										case Direction.In:

											if (objParameter.Phase == PHASE.Absolute)
												iRegister = 259;
											else
												iRegister = 317 + (Int32)objParameter.Phase * 2;
											
											break;

										case Direction.Out:

											if (objParameter.Phase == PHASE.Absolute)
												iRegister = 261;
											else
												iRegister = 323 + (Int32)objParameter.Phase * 2;
											
											break;
									}

									break;

								case POWER.Reactive:

									// Same quadrant scheme as the integer layout, based at 263 and
									// 329. Quadrant 2 with phase value 1 gives 329 + 6 + 2 = 337,
									// and GetParameter decodes 337 back to reactive, Q2, phase 1.
									if (objParameter.Phase == PHASE.Absolute)
										iRegister = 263 + ((Int32)objParameter.Quadrant - 1) * 2;
									else
										iRegister = 329 + ((Int32)objParameter.Quadrant - 1) * 6 + (Int32)objParameter.Phase * 2;
									
									break;

								case POWER.Apparent:

									switch(objParameter.Direction)
									{
										case Direction.Net:
											
											if (objParameter.Phase == PHASE.Absolute)
												iRegister = 271;
											
											break;

										case Direction.In:

											if (objParameter.Phase == PHASE.Absolute)
												iRegister = 273;
											else
												iRegister = 353 + (Int32)objParameter.Phase * 2;
											
											break;

										case Direction.Out:

											if (objParameter.Phase == PHASE.Absolute)
												iRegister = 275;
											else
												iRegister = 359 + (Int32)objParameter.Phase * 2;
											
											break;
									}

									break;
							}

							break;

						case Measurement.Power:

							switch(objParameter.Power)
							{
								case POWER.Real:

									if (objParameter.Phase == PHASE.Absolute)
										iRegister = 277;
									else
										iRegister = 365 + (Int32)objParameter.Phase * 2;
									
									break;

								case POWER.Reactive:

									if (objParameter.Phase == PHASE.Absolute)
										iRegister = 279;
									else
										iRegister = 371 + (Int32)objParameter.Phase * 2;
									
									break;

								case POWER.Apparent:

									if (objParameter.Phase == PHASE.Absolute)
										iRegister = 281;
									else
										iRegister = 377 + (Int32)objParameter.Phase * 2;

									break;
							}

							break;

						case Measurement.PFactor:

							if (objParameter.Phase == PHASE.Absolute)
								iRegister = 283;
							else
								iRegister = 383 + (Int32)objParameter.Phase * 2;
							
							break;

						case Measurement.VoltageLL:
							
							if (objParameter.Phase == PHASE.Absolute)
								iRegister = 285;
							else
								iRegister = 389 + (Int32)objParameter.Phase * 2;
							
							break;

						case Measurement.Voltage:
							
							if (objParameter.Phase == PHASE.Absolute)
								iRegister = 287;
							else
								iRegister = 395 + (Int32)objParameter.Phase * 2;
							
							break;

						case Measurement.Current:
							
							if (objParameter.Phase == PHASE.Absolute)
								iRegister = 289;
							else
								iRegister = 401 + (Int32)objParameter.Phase * 2;
							
							break;

						case Measurement.Frequency:
							
							iRegister = 291;
							
							break;

						// Same interleaving as the integer demand block, but stepping by 2:
						// Present at 293 to 297, Maximum at 299 to 303, Exported at 305 to 309.
						case Measurement.Demand:

							switch(objParameter.Power)
							{
								case POWER.Real:

									switch(objParameter.Demand)
									{
										case Demand.Present:
											iRegister = 293;
											break;

										case Demand.Maximum:
											iRegister = 299;
											break;

										case Demand.Exported:
											iRegister = 305;
											break;
									}

									break;

								case POWER.Reactive:

									switch(objParameter.Demand)
									{
										case Demand.Present:
											iRegister = 295;
											break;

										case Demand.Maximum:
											iRegister = 301;
											break;

										case Demand.Exported:
											iRegister = 307;
											break;
									}

									break;

								case POWER.Apparent:

									switch(objParameter.Demand)
									{
										case Demand.Present:
											iRegister = 297;
											break;

										case Demand.Maximum:
											iRegister = 303;
											break;

										case Demand.Exported:
											iRegister = 309;
											break;
									}

									break;
							}
							
							break;
						
						case Measurement.Count:

							if (objParameter.Power == POWER.Real)
							{
								switch(objParameter.Direction)
								{
									case Direction.In:
										iRegister = 313;
										break;
                                    case Direction.Out:
                                        iRegister = 315;
                                        break;
								}
							}

							break;
					}

					break;
			}

			// Still -1 for any combination no case assigned, such as an unmapped origin, a
			// per-phase Net in the integer layout, or Historical demand.
			return iRegister;
		}

		/// <summary>
		/// Inverse of GetRegister. It first classifies the number by range, which sets Type, Phase
		/// and sometimes Measurement. Three switches on the exact number then fill in Measurement,
		/// the power kind, and Direction or Quadrant. IsBidirectional and PowerScale are set on
		/// every path, early returns included.
		/// </summary>
		protected override clsLogParameter GetParameter(Int32 iRegister)
		{
			clsLogParameter objParameter = new clsLogParameter();
			objParameter.IsBidirectional = true;
            objParameter.PowerScale = 3;

			objParameter.Origin = Origin.Integer;

			// Every number from 257 up is marked Float, including numbers that later fall to the
			// unknown branch.
			if (iRegister >= 257)
			{
				objParameter.Origin = Origin.Float;
				objParameter.Type = typeof(Single);
			}

			// Integer energy totals start on odd numbers from 1 to 19. The even numbers in this
			// range fall through to the unknown branch. The Net totals 1 and 15 are signed and the
			// rest are unsigned.
			if (iRegister >= 1 && iRegister <= 20 && iRegister % 2 == 1)
			{
                switch(iRegister)
                {
                    case 1:
                    case 15:
                        objParameter.Type = typeof(Int32);
                        break;

                    default:
                        objParameter.Type = typeof(UInt32);
                        break;
                }

				objParameter.Measurement = Measurement.Energy;
			}
			else if (iRegister >= 21 && iRegister <= 37)
			{
				// Every number from 21 to 37, odd or even, is a single Int16. The first switch
				// below assigns its Measurement.
				objParameter.Type = typeof(Int16);
			}
			else if (iRegister >= 39 && iRegister <= 42 && iRegister % 2 == 1)
			{
				objParameter.Type = typeof(UInt32);
			}
			else if (iRegister >= 43 && iRegister <= 90 && iRegister % 2 == 1)
			{
				objParameter.Type = typeof(UInt32);
				objParameter.Measurement = Measurement.Energy;
				// Per-phase energy comes in triples of 32-bit values, so the phase is (n - 43) / 2
				// mod 3. For example, 47 gives 2 % 3 = 2 and 49 gives 3 % 3 = 0.
				objParameter.Phase = (PHASE)((iRegister - 43) / 2 % 3);
			}
			else if (iRegister >= 91 && iRegister <= 111)
			{
				objParameter.Type = typeof(Int16);
				// Non-energy per-phase values are one register each, in triples. For example, 104
				// gives (104 - 91) % 3 = 1, matching VoltageLL at 103 + phase in GetRegister.
				objParameter.Phase = (PHASE)((iRegister - 91) % 3);
			}
			else if (iRegister == 155)
			{
				// Time returns before the switches, so Power, Direction and Quadrant are left as
				// the new object had them.
				objParameter.Measurement = Measurement.Time;
				objParameter.Size = 6;
				return objParameter;
			}
			else if (iRegister >= 257 && iRegister <= 310 && iRegister % 2 == 1)
			{
				// Only the float totals up to 276 are energy. Numbers 277 to 309 get their
				// Measurement from the switch below.
				if (iRegister <= 276)
					objParameter.Measurement = Measurement.Energy;
			}
			else if (iRegister >= 313 && iRegister <= 316 && iRegister % 2 == 1)
			{
				//.. Nothing else to do, direction details added below
			}
			else if (iRegister >= 317 && iRegister <= 406 && iRegister % 2 == 1)
			{
				if (iRegister <= 364)
					objParameter.Measurement = Measurement.Energy;

				// Same grouping as the integer per-phase energy, based at 317. For example, 347
				// gives (347 - 317) / 2 = 15, and 15 % 3 = 0.
				objParameter.Phase = (PHASE)((iRegister - 317) / 2 % 3);
			}
			else
			{
				// Unknown numbers stop here: even numbers from 257 up, 38, 112 to 154, 156 to 256,
				// 311, and anything above 406.
				objParameter.Size = 2;
				return objParameter;
			}

			// Names the non-energy quantities. Case groups with identical bodies differ only in
			// power kind or phase, and those are set by the next switch and by the range step
			// above.
			switch(iRegister)
			{
				case 21:
				case 91:
				case 277:
				case 365:
					objParameter.Measurement = Measurement.Power;
					break;

				case 22:
				case 92:
				case 94:
				case 95:
				case 96:
				case 279:
				case 367:
				case 371:
				case 373:
				case 375:
					objParameter.Measurement = Measurement.Power;
					break;

				case 23:
				case 93:
				case 97:
				case 98:
				case 99:
				case 281:
				case 369:
				case 377:
				case 379:
				case 381:
					objParameter.Measurement = Measurement.Power;
					break;




				case 24:
				case 100:
				case 283:
				case 383:
					objParameter.Measurement = Measurement.PFactor;
					break;

				case 101:
				case 385:
					objParameter.Measurement = Measurement.PFactor;
					break;

				case 102:
				case 387:
					objParameter.Measurement = Measurement.PFactor;
					break;




				case 25:
				case 103:
				case 285:
				case 389:
					objParameter.Measurement = Measurement.VoltageLL;
					break;

				case 104:
				case 391:
					objParameter.Measurement = Measurement.VoltageLL;
					break;

				case 105:
				case 393:
					objParameter.Measurement = Measurement.VoltageLL;
					break;




				case 26:
				case 106:
				case 287:
				case 395:
					objParameter.Measurement = Measurement.Voltage;
					break;

				case 107:
				case 397:
					objParameter.Measurement = Measurement.Voltage;
					break;

				case 108:
				case 399:
					objParameter.Measurement = Measurement.Voltage;
					break;




				case 27:
				case 109:
				case 289:
				case 401:
					objParameter.Measurement = Measurement.Current;
					break;

				case 110:
				case 403:
					objParameter.Measurement = Measurement.Current;
					break;

				case 111:
				case 405:
					objParameter.Measurement = Measurement.Current;
					break;




				case 28:
				case 291:
					objParameter.Measurement = Measurement.Frequency;
					break;




				case 29:
				case 293:
					objParameter.Measurement = Measurement.Demand;
					objParameter.Demand = Demand.Present;
					break;

				case 30:
				case 295:
					objParameter.Measurement = Measurement.Demand;
					objParameter.Demand = Demand.Present;
					break;

				case 31:
				case 297:
					objParameter.Measurement = Measurement.Demand;
					objParameter.Demand = Demand.Present;
					break;




				case 32:
				case 299:
					objParameter.Measurement = Measurement.Demand;
					objParameter.Demand = Demand.Maximum;
					break;

				case 33:
				case 301:
					objParameter.Measurement = Measurement.Demand;
					objParameter.Demand = Demand.Maximum;
					break;

				case 34:
				case 303:
					objParameter.Measurement = Measurement.Demand;
					objParameter.Demand = Demand.Maximum;
					break;




				case 35:
				case 305:
					objParameter.Measurement = Measurement.Demand;
					objParameter.Demand = Demand.Exported;
					break;

				case 36:
				case 307:
					objParameter.Measurement = Measurement.Demand;
					objParameter.Demand = Demand.Exported;
					break;

				case 37:
				case 309:
					objParameter.Measurement = Measurement.Demand;
					objParameter.Demand = Demand.Exported;
					break;



				case 39:
				case 41:
				case 313:
				case 315:
					objParameter.Measurement = Measurement.Count;
					break;
			}

			// Sets the power kind. Numbers in none of the three lists, such as voltage, current,
			// power factor and frequency, keep the value the object was created with.
			switch(iRegister)
			{
				case 1:
				case 3:
				case 5:
				case 21:
				case 29:
				case 32:
				case 35:
				case 39:
				case 41:
				case 43:
				case 45:
				case 47:
				case 49:
				case 51:
				case 53:
				case 91:
				case 92:
				case 93:
				case 257:
				case 259:
				case 261:
				case 277:
				case 293:
				case 299:
				case 305:
				case 313:
				case 315:
				case 317:
				case 319:
				case 321:
				case 323:
				case 325:
				case 327:
				case 365:
				case 367:
				case 369:
					objParameter.Power = POWER.Real;
					break;

				case 7:
				case 9:
				case 11:
				case 13:
				case 22:
				case 30:
				case 33:
				case 36:
				case 55:
				case 57:
				case 59:
				case 61:
				case 63:
				case 65:
				case 67:
				case 69:
				case 71:
				case 73:
				case 75:
				case 77:
				case 94:
				case 95:
				case 96:
				case 263:
				case 265:
				case 267:
				case 269:
				case 279:
				case 295:
				case 301:
				case 307:
				case 329:
				case 331:
				case 333:
				case 335:
				case 337:
				case 339:
				case 341:
				case 343:
				case 345:
				case 347:
				case 349:
				case 351:
				case 371:
				case 373:
				case 375:
					objParameter.Power = POWER.Reactive;
					break;

				case 15:
				case 17:
				case 19:
				case 23:
				case 31:
				case 34:
				case 37:
				case 79:
				case 81:
				case 83:
				case 85:
				case 87:
				case 89:
				case 97:
				case 98:
				case 99:
				case 271:
				case 273:
				case 275:
				case 281:
				case 297:
				case 303:
				case 309:
				case 353:
				case 355:
				case 357:
				case 359:
				case 361:
				case 363:
				case 377:
				case 379:
				case 381:
					objParameter.Power = POWER.Apparent;
					break;
			}

			// A single switch, so each number gets either a Direction or, for reactive energy, a
			// Quadrant, never both. For example, 337 gets Quadrant Q2 and no Direction.
			switch(iRegister)
			{
				case 1:
				case 15:
				case 257:
				case 271:
					objParameter.Direction = Direction.Net;
					break;

				case 3:
				case 17:
				case 39:
				case 43:
				case 45:
				case 47:
				case 79:
				case 81:
				case 83:
				case 259:
				case 273:
				case 313:
				case 317:
				case 319:
				case 321:
				case 353:
				case 355:
				case 357:
					objParameter.Direction = Direction.In;
					break;

				case 5:
				case 19:
				case 41:
				case 49:
				case 51:
				case 53:
				case 85:
				case 87:
				case 89:
				case 261:
				case 275:
				case 315:
				case 323:
				case 325:
				case 327:
				case 359:
				case 361:
				case 363:
					objParameter.Direction = Direction.Out;
					break;

				case 7:
				case 55:
				case 57:
				case 59:
				case 263:
				case 329:
				case 331:
				case 333:
					objParameter.Quadrant = Quadrant.Q1;
					break;

				case 9:
				case 61:
				case 63:
				case 65:
				case 265:
				case 335:
				case 337:
				case 339:
					objParameter.Quadrant = Quadrant.Q2;
					break;

				case 11:
				case 67:
				case 69:
				case 71:
				case 267:
				case 341:
				case 343:
				case 345:
					objParameter.Quadrant = Quadrant.Q3;
					break;

				case 13:
				case 73:
				case 75:
				case 77:
				case 269:
				case 347:
				case 349:
				case 351:
					objParameter.Quadrant = Quadrant.Q4;
					break;
			}

			return objParameter;
		}

		#region Air Meter
		/// <summary>
		/// Each origin has one frequency register. The float path, also taken for any unlisted
		/// origin, returns ReadFloat's result unscaled.
		/// </summary>
		public override decimal ReadFrequency()
		{
			decimal dValue;
			decimal dFrequency;
				
			switch (PointOfOrigin)
			{
				case Origin.Integer:

					dValue = ReadUInt(27);
					iScaleFactor += -2;
					
					if (dValue == DeviceError.NA)
						return dValue;

					// The raw value is divided by 100, so 5000 becomes 50.00. iScaleFactor was
					// lowered by 2 before the NA check, so a failed read still changes it.
					dFrequency = dValue / 100;

					return dFrequency;

				case Origin.SunSpec:

					// Returned as read, with 40086 as the companion register.
					return ReadSInt(40085, 40086);

				case Origin.Float:
				default:

					return ReadFloat(290);
			}
		}

		public override decimal ReadVoltage(PHASE ePhase)
		{
			decimal dValue;
			Int32 iRegister;

			switch (PointOfOrigin)
			{
				case Origin.Integer:

					// Per-phase integer voltage sits at 105 + phase, one register each. All three
					// origins return the read without an NA check or scaling.
					if (ePhase == PHASE.Absolute)
						iRegister = 25;
					else
						iRegister = 105 + (Int32)ePhase;

					dValue = ReadUInt(iRegister, 138);
					break;

				case Origin.SunSpec:

					if (ePhase == PHASE.Absolute)
						iRegister = 40076;
					else
						iRegister = 40077 + (Int32)ePhase;

					dValue = ReadSInt(iRegister, 40084);
					break;

				case Origin.Float:
				default:

					if (ePhase == PHASE.Absolute)
						iRegister = 286;
					else
						iRegister = 394 + (Int32)ePhase * 2;

					dValue = ReadFloat(iRegister);
					break;
			}

			return dValue;
		}

		public override decimal ReadVoltageDelta(PHASE ePhase)
		{
			decimal dValue;
			Int32 iRegister;

			switch (PointOfOrigin)
			{
				case Origin.Integer:

					// Same structure as ReadVoltage. Each address is GetRegister's VoltageLL entry
					// less one: 24 and 102 + phase for integer, 284 and 388 + 2 × phase for float.
					if (ePhase == PHASE.Absolute)
						iRegister = 24;
					else
						iRegister = 102 + (Int32)ePhase;

					dValue = ReadUInt(iRegister, 138);
					break;

				case Origin.SunSpec:

					if (ePhase == PHASE.Absolute)
						iRegister = 40080;
					else
						iRegister = 40081 + (Int32)ePhase;

					dValue = ReadSInt(iRegister, 40084);
					break;

				case Origin.Float:
				default:

					if (ePhase == PHASE.Absolute)
						iRegister = 284;
					else
						iRegister = 388 + (Int32)ePhase * 2;

					dValue = ReadFloat(iRegister);
					break;
			}

			return dValue;
		}

		public override decimal ReadCurrent(PHASE ePhase)
		{
			Int32 iRegister;
			decimal dValue;

			switch (PointOfOrigin)
			{
				case Origin.Integer:

					if (ePhase == PHASE.Absolute)
						iRegister = 26;
					else
						iRegister = 108 + (Int32)ePhase;

					// Current uses companion register 137 where voltage uses 138. Per-phase
					// integer current is 108 + phase.
					dValue = ReadUInt(iRegister, 137);					

					break;

				case Origin.SunSpec:

					if (ePhase == PHASE.Absolute)
					{
						// The absolute SunSpec value is divided by the phase count taken from
						// SystemType: 3 or -3 divides by 3, and 2 divides by 2. On a three-phase
						// system 30 becomes 10. Any other SystemType returns the value undivided.
						dValue = ReadSInt(40071, 40075);

						if (dValue != DeviceError.NA)
						{
							if (Math.Abs(SystemType) == 3)
                                dValue /= 3;
            				else if (SystemType == 2)
                                dValue /= 2;
						}
					}
					else
					{
						iRegister = 40072 + (Int32)ePhase;
						dValue = ReadSInt(40072 + (Int32)ePhase, 40075);
					}
					
					break;

				case Origin.Float:
				default:

					if (ePhase == PHASE.Absolute)
						iRegister = 288;
					else
						iRegister = 400 + (Int32)ePhase * 2;

					dValue = ReadFloat(iRegister);

					break;
			}

			return dValue;
		}

		public override decimal ReadPowerFactor(PHASE ePhase)
		{
			Int32 iRegister;
			decimal dValue;

			switch (PointOfOrigin)
			{
				case Origin.Integer:

					if (ePhase == PHASE.Absolute)
						iRegister = 23;
					else
						iRegister = 99 + (Int32)ePhase;

					dValue = ReadSInt(iRegister);
					iScaleFactor += -4;

					if (dValue == DeviceError.NA)
						return dValue;

					// The signed raw value is divided by 10000, so -8500 gives -0.85. As in
					// ReadFrequency, iScaleFactor drops by 4 before the NA check.
					dValue /= 10000;

					break;

				case Origin.SunSpec:

					if (ePhase == PHASE.Absolute)
						iRegister = 40102;
					else
						iRegister = 40103 + (Int32)ePhase;

					dValue = ReadSInt(iRegister, 40106);
					break;

				case Origin.Float:
				default:

					if (ePhase == PHASE.Absolute)
						iRegister = 282;
					else
						iRegister = 382 + (Int32)ePhase * 2;

					dValue = ReadFloat(iRegister);
					break;
			}

			return dValue;
		}

		public override decimal ReadPowerReal(PHASE ePhase)
		{
			Int32 iRegister;
			decimal dValue;

			switch (PointOfOrigin)
			{
				case Origin.Integer:

					if (ePhase == PHASE.Absolute)
						iRegister = 20;
					else
						iRegister = 90 + (Int32)ePhase;

					// Integer real, reactive and apparent power, and integer demand, all use
					// companion register 139 and raise iScaleFactor by 3 alongside the * 1000
					// applied at the end. The float path gets the * 1000 but leaves iScaleFactor
					// alone.
					dValue = ReadSInt(iRegister, 139);
					iScaleFactor += 3;

					break;

				case Origin.SunSpec:

					if (ePhase == PHASE.Absolute)
						iRegister = 40087;
					else
						iRegister = 40088 + (Int32)ePhase;

					return ReadSInt(iRegister, 40091);

				default:

					if (ePhase == PHASE.Absolute)
						iRegister = 276;
					else
						iRegister = 364 + (Int32)ePhase * 2;

					dValue = ReadFloat(iRegister);
					break;
			}

			// Integer and float results are multiplied by 1000, so a float reading of 2.5 returns
			// 2500, while NA passes through. The SunSpec path returned earlier and skips this.
			return dValue == DeviceError.NA ? dValue : dValue * 1000;
		}

		public override decimal ReadPowerReactive(PHASE ePhase)
		{
			Int32 iRegister;
			decimal dValue;

			// While Budeanu is set, PointOfOrigin is ignored and per-phase floats at 408 + 2 ×
			// phase are read; for phase values 0 to 2 those are 408, 410 and 412. Absolute sums
			// all three, and a single phase reads only its own.
			if (Budeanu)
			{
				decimal dVal = 0;

				decimal dResult;

				for (PHASE eP = PHASE.Phase_A; eP <= PHASE.Phase_C; eP++)
				{
					if (ePhase == eP || ePhase == PHASE.Absolute)
					{
						dResult = ReadFloat(408 + (Int32)eP * 2);

						// The first NA stops the loop and makes the whole result NA, so a partial
						// sum is never returned.
						if (dResult == DeviceError.NA)
						{
							dVal = DeviceError.NA;
							break;
						}
						dVal = dVal + dResult;
					}
				}

				if (dVal == DeviceError.NA)
					return dVal;

				// Scaled by 1000 like the float path below. For example, Absolute with phase
				// readings 1.0, 1.5 and 2.0 returns 4500.
				return dVal * 1000;
			}

			switch (PointOfOrigin)
			{
				case Origin.Integer:

					if (ePhase == PHASE.Absolute)
						iRegister = 21;
					else
						iRegister = 93 + (Int32)ePhase;

					dValue = ReadSInt(iRegister, 139);
					iScaleFactor += 3;

					break;

				case Origin.SunSpec:

					if (ePhase == PHASE.Absolute)
						iRegister = 40097;
					else
						iRegister = 40098 + (Int32)ePhase;

					return ReadSInt(iRegister, 40101);

				case Origin.Float:
				default:

					if (ePhase == PHASE.Absolute)
						iRegister = 278;
					else
						iRegister = 370 + (Int32)ePhase * 2;

					dValue = ReadFloat(iRegister);
					break;
			}

			return dValue == DeviceError.NA ? dValue: dValue * 1000;
		}

		public override decimal ReadPowerApparent(PHASE ePhase)
		{
			Int32 iRegister;
			decimal dValue;

			switch (PointOfOrigin)
			{
				case Origin.Integer:

					if (ePhase == PHASE.Absolute)
						iRegister = 22;
					else
						iRegister = 96 + (Int32)ePhase;

					dValue = ReadSInt(iRegister, 139);
					iScaleFactor += 3;

					break;

				case Origin.SunSpec:

					if (ePhase == PHASE.Absolute)
						iRegister = 40092;
					else
						iRegister = 40093 + (Int32)ePhase;

					return ReadSInt(iRegister, 40096);

				case Origin.Float:
				default:

					if (ePhase == PHASE.Absolute)
						iRegister = 280;
					else
						iRegister = 376 + (Int32)ePhase * 2;

					dValue = ReadFloat(iRegister);
					break;
			}

			return dValue == DeviceError.NA ? dValue : dValue * 1000;
		}

		/// <summary>
		/// Integer In and Out are unsigned 32-bit reads with companion register 140, and the
		/// absolute Net total is a signed read. Per-phase Net has no register in the integer or
		/// float layouts and is computed as In minus Out through two recursive calls. Each of those
		/// calls applies its own * 1000 and, in the integer layout, its own iScaleFactor change.
		/// </summary>
		public override decimal ReadEnergyReal(PHASE ePhase, Direction eDir)
		{
			Int32 iRegister;
			decimal dValue = 0;

			switch (PointOfOrigin)
			{
				case Origin.Integer:

					switch (eDir)
					{
						case Direction.In:

							if (ePhase == PHASE.Absolute)
								iRegister = 2;
							else
								iRegister = 42 + (Int32)ePhase * 2;

							dValue = ReadULong(iRegister, 140);

							break;

						case Direction.Net:

							if (ePhase == PHASE.Absolute)
							{
								iRegister = 0;
								dValue = ReadSLong(iRegister, 140);
							}
							else
							{
								decimal dIn = ReadEnergyReal(ePhase, Direction.In);
								decimal dOut = ReadEnergyReal(ePhase, Direction.Out);

								// If either side is NA, the difference is NA.
								if (dIn == DeviceError.NA || dOut == DeviceError.NA)
									return DeviceError.NA;

								return dIn - dOut;
							}

							break;

						case Direction.Out:

							if (ePhase == PHASE.Absolute)
								iRegister = 4;
							else
								iRegister = 48 + (Int32)ePhase * 2;

							dValue = ReadULong(iRegister, 140);

							break;

						default:
							// Directions other than In, Net and Out return new decimal(-1, -1, -1,
							// true, 0), which is decimal.MinValue, without reading anything.
							return new decimal(-1, -1, -1, true, 0);
					}

					iScaleFactor += 3;

					break;

				case Origin.SunSpec:

					switch (eDir)
					{
						case Direction.In:
							// SunSpec energy returns unscaled, because the return after this
							// switch skips both iScaleFactor and the * 1000. Out sits eight below
							// In (40107 versus 40115), and Net is always In minus Out, even for
							// Absolute.
							iRegister = ePhase == PHASE.Absolute ? 40115 : 40117 + (Int32)ePhase * 2;
							dValue = ReadULong(iRegister, 40123);
							break;

						case Direction.Net:
							decimal dIn = ReadEnergyReal(ePhase, Direction.In);
							decimal dOut = ReadEnergyReal(ePhase, Direction.Out);

							if (dIn == DeviceError.NA || dOut == DeviceError.NA)
								return DeviceError.NA;

							return dIn - dOut;

						case Direction.Out:
							iRegister = ePhase == PHASE.Absolute ? 40107 : 40109 + (Int32)ePhase * 2;
							dValue = ReadULong(iRegister, 40123);

							break;

						default:
							return new decimal(-1, -1, -1, true, 0);
					}

					return dValue;

				case Origin.Float:
				default:

					switch (eDir)
					{
						case Direction.In:

							if (ePhase == PHASE.Absolute)
								iRegister = 258;
							else
								iRegister = 316 + (Int32)ePhase * 2;

							dValue = ReadFloat(iRegister);

							break;

						case Direction.Net:

							if (ePhase == PHASE.Absolute)
							{
								iRegister = 256;

								dValue = ReadFloat(iRegister);
							}
							else
							{
								decimal dIn = ReadEnergyReal(ePhase, Direction.In);
								decimal dOut = ReadEnergyReal(ePhase, Direction.Out);

								if (dIn == DeviceError.NA || dOut == DeviceError.NA)
									return DeviceError.NA;

								return dIn - dOut;
							}

							break;

						case Direction.Out:

							if (ePhase == PHASE.Absolute)
								iRegister = 260;
							else
								iRegister = 322 + (Int32)ePhase * 2;

							dValue = ReadFloat(iRegister);
							
							break;

						default:
							return new decimal(-1, -1, -1, true, 0);
					}

					break;
			}

			return dValue == DeviceError.NA ? dValue : dValue * 1000;
		}

		/// <summary>
		/// Builds directional reactive energy from quadrants: In is Q1 + Q2, Out is Q3 + Q4, and
		/// Net is In - Out. Quadrants 10, 5, 3 and 2 give In 15, Out 5 and Net 10. Net calls the
		/// quadrant overload four times, and any NA part makes the result NA.
		/// </summary>
		public override decimal ReadEnergyReactive(PHASE ePhase, Direction eDir)
		{
			switch (eDir)
			{
				case Direction.In:
					
					decimal dValue1 = ReadEnergyReactive(ePhase, Quadrant.Q1);
					decimal dValue2 = ReadEnergyReactive(ePhase, Quadrant.Q2);

					if (dValue1 == DeviceError.NA || dValue2 == DeviceError.NA)
						return DeviceError.NA;

					return dValue1 + dValue2;

				case Direction.Net:

					decimal dValue3 = ReadEnergyReactive(ePhase, Direction.In);
					decimal dValue4 = ReadEnergyReactive(ePhase, Direction.Out);

					if (dValue3 == DeviceError.NA || dValue4 == DeviceError.NA)
						return DeviceError.NA;

					return dValue3 - dValue4;

				case Direction.Out:
					
					decimal dValue5 = ReadEnergyReactive(ePhase, Quadrant.Q3);
					decimal dValue6 = ReadEnergyReactive(ePhase, Quadrant.Q4);

					if (dValue5 == DeviceError.NA || dValue6 == DeviceError.NA)
						return DeviceError.NA;

					return dValue5 + dValue6;

				default:
					return new decimal(-1, -1, -1, true, 0);
			}
		}

		/// <summary>
		/// In the integer and float layouts, quadrant q offsets the total by 2 × (q - 1) and a run
		/// of three per-phase values by 6 × (q - 1). SunSpec gives each quadrant a block of 8: a
		/// total followed by three two-register phases. For example, SunSpec quadrant 3 with phase
		/// value 1 gives 40143 + 16 + 2 = 40161.
		/// </summary>
		public override decimal ReadEnergyReactive(PHASE ePhase, Quadrant eQuad)
		{
			Int32 iRegister = 0;
			decimal dValue = 0;

			switch (PointOfOrigin)
			{
				case Origin.Integer:

					if (ePhase == PHASE.Absolute)
						iRegister = 6 + ((Int32)eQuad - 1) * 2;
					else
						iRegister = 54 + ((Int32)eQuad - 1) * 6 + (Int32)ePhase * 2;

					dValue = ReadULong(iRegister, 140);

					iScaleFactor += 3;

					break;

				case Origin.SunSpec:

					if (ePhase == PHASE.Absolute)
						iRegister = 40141 + ((Int32)eQuad - 1) * 8;
					else
						iRegister = 40143 + ((Int32)eQuad - 1) * 8 + (Int32)ePhase * 2;

					// Returned unscaled, like the other SunSpec energy paths.
					return ReadULong(iRegister, 40173);

				case Origin.Float:
				default:

					if (ePhase == PHASE.Absolute)
						iRegister = 262 + ((Int32)eQuad - 1) * 2;
					else
						iRegister = 328 + ((Int32)eQuad - 1) * 6 + (Int32)ePhase * 2;

					dValue = ReadFloat(iRegister);
					break;
			}

			return dValue == DeviceError.NA ? dValue : dValue * 1000;
		}

		/// <summary>
		/// Same structure as ReadEnergyReal on the apparent registers. Integer uses 14, 16 and 18,
		/// and 78 or 84 + 2 × phase; float uses 270, 272 and 274, and 352 or 358 + 2 × phase.
		/// </summary>
		public override decimal ReadEnergyApparent(PHASE ePhase, Direction eDir)
		{
			Int32 iRegister = 0;
			decimal dValue = 0;

			switch (PointOfOrigin)
			{
				case Origin.Integer:

					switch (eDir)
					{
						case Direction.In:

							if (ePhase == PHASE.Absolute)
								iRegister = 16;
							else
								iRegister = 78 + (Int32)ePhase * 2;

							dValue = ReadULong(iRegister, 140);

							break;

						case Direction.Net:

							if (ePhase == PHASE.Absolute)
							{
								iRegister = 14;
								dValue = ReadSLong(iRegister, 140);
							}
							else
							{
								decimal dIn = ReadEnergyApparent(ePhase, Direction.In);
								decimal dOut = ReadEnergyApparent(ePhase, Direction.Out);

								if (dIn == DeviceError.NA || dOut == DeviceError.NA)
									return DeviceError.NA;

								return dIn - dOut;
							}

							break;

						case Direction.Out:

							if (ePhase == PHASE.Absolute)
								iRegister = 18;
							else
								iRegister = 84 + (Int32)ePhase * 2;

							dValue = ReadULong(iRegister, 140);

							break;

						default:
							return new decimal(-1, -1, -1, true, 0);
					}

					iScaleFactor += 3;
					break;

				case Origin.SunSpec:

					// This switch has no default case, so an unlisted direction returns the
					// initial 0.
					switch (eDir)
					{
						case Direction.In:
							iRegister = ePhase == PHASE.Absolute ? 40132 : 40134 + (Int32)ePhase * 2;
							dValue = ReadULong(iRegister, 40140);
							break;

						case Direction.Net:
							decimal dIn = ReadEnergyApparent(ePhase, Direction.In);
							decimal dOut = ReadEnergyApparent(ePhase, Direction.Out);

							if (dIn == DeviceError.NA || dOut == DeviceError.NA)
								return DeviceError.NA;

							return dIn - dOut;

						case Direction.Out:
							iRegister = ePhase == PHASE.Absolute ? 40124 : 40126 + (Int32)ePhase * 2;
							dValue = ReadULong(iRegister, 40140);

							break;
					}

					return dValue;

				case Origin.Float:
				default:

					switch (eDir)
					{
						case Direction.In:

							if (ePhase == PHASE.Absolute)
								iRegister = 272;
							else
								iRegister = 352 + (Int32)ePhase * 2;

							dValue = ReadFloat(iRegister);

							break;

						case Direction.Net:

							if (ePhase == PHASE.Absolute)
							{
								iRegister = 270;

								dValue = ReadFloat(iRegister);
							}
							else
							{
								decimal dIn = ReadEnergyApparent(ePhase, Direction.In);
								decimal dOut = ReadEnergyApparent(ePhase, Direction.Out);

								if (dIn == DeviceError.NA || dOut == DeviceError.NA)
									return DeviceError.NA;

								return dIn - dOut;
							}

							break;

						case Direction.Out:

							if (ePhase == PHASE.Absolute)
								iRegister = 274;
							else
								iRegister = 358 + (Int32)ePhase * 2;

							dValue = ReadFloat(iRegister);

							break;

						default:
							return new decimal(-1, -1, -1, true, 0);
					}

					break;
			}

			return dValue == DeviceError.NA ? dValue : dValue * 1000;
		}

		/// <summary>
		/// Only the Integer origin uses the integer block; every other origin, SunSpec included,
		/// reads the float block. Historical demand returns decimal.MinValue in both.
		/// </summary>
		public override decimal ReadDemandReal(Demand eDemand)
		{
			Int32 iRegister = 0;
			decimal dValue = 0;

			switch (PointOfOrigin)
			{
				case Origin.Integer:

					switch (eDemand)
					{
						case Demand.Present: iRegister = 28; break;
						case Demand.Maximum: iRegister = 31; break;
						case Demand.Exported: iRegister = 34; break;
						case Demand.Historical: return new decimal(-1, -1, -1, true, 0);
                        // Any other Demand value sets -1, which is still passed to ReadSInt.
                        default: iRegister = -1;
                            break;
					}

					dValue = ReadSInt(iRegister, 139);
					iScaleFactor += 3;

					break;

				default:

					// Here an unlisted Demand value leaves iRegister at 0, so float address 0 is
					// read.
					switch (eDemand)
					{
						case Demand.Present: iRegister = 292; break;
						case Demand.Maximum: iRegister = 298; break;
						case Demand.Exported: iRegister = 304; break;
						case Demand.Historical: return new decimal(-1, -1, -1, true, 0);
					}

					dValue = ReadFloat(iRegister);

					break;
			}

			return dValue == DeviceError.NA ? dValue : dValue * 1000;
		}

		/// <summary>
		/// Reactive demand sits one above real demand in each triple (29, 32, 35 integer; 294, 300,
		/// 306 float). An unlisted Demand value reads address 0 in either block.
		/// </summary>
		public override decimal ReadDemandReactive(Demand eDemand)
		{
			Int32 iRegister = 0;
			decimal dValue = 0;

			switch (PointOfOrigin)
			{
				case Origin.Integer:

					switch (eDemand)
					{
						case Demand.Present: iRegister = 29; break;
						case Demand.Maximum: iRegister = 32; break;
						case Demand.Exported: iRegister = 35; break;
						case Demand.Historical: return new decimal(-1, -1, -1, true, 0);
					}

					dValue = ReadSInt(iRegister, 139);
					iScaleFactor += 3;

					break;

				default:

					switch (eDemand)
					{
						case Demand.Present: iRegister = 294; break;
						case Demand.Maximum: iRegister = 300; break;
						case Demand.Exported: iRegister = 306; break;
						case Demand.Historical: return new decimal(-1, -1, -1, true, 0);
					}

					dValue = ReadFloat(iRegister);

					break;
			}

			return dValue == DeviceError.NA ? dValue : dValue * 1000;
		}

		/// <summary>
		/// Apparent demand sits two above real demand in each triple (30, 33, 36 integer; 296, 302,
		/// 308 float). An unlisted Demand value reads address 0.
		/// </summary>
		public override decimal ReadDemandApparent(Demand eDemand)
		{
			Int32 iRegister = 0;
			decimal dValue = 0;

			switch (PointOfOrigin)
			{
				case Origin.Integer:

					switch (eDemand)
					{
						case Demand.Present: iRegister = 30; break;
						case Demand.Maximum: iRegister = 33; break;
						case Demand.Exported: iRegister = 36; break;
						case Demand.Historical: return new decimal(-1, -1, -1, true, 0);
					}

					dValue = ReadSInt(iRegister, 139);
					iScaleFactor += 3;

					break;

				default:

					switch (eDemand)
					{
						case Demand.Present: iRegister = 296; break;
						case Demand.Maximum: iRegister = 302; break;
						case Demand.Exported: iRegister = 308; break;
						case Demand.Historical: return new decimal(-1, -1, -1, true, 0);
					}

					dValue = ReadFloat(iRegister);

					break;
			}

			return dValue == DeviceError.NA ? dValue : dValue * 1000;
		}


        /// <summary>
        /// A plain flag with no side effects. It takes effect on the next ReadPowerReactive call
        /// and changes no other method.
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
	}
}
