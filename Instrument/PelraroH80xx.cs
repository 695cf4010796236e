/*
 * Drives a Pelraro H80xx-series energy meter through objLink by register address, adapting the
 * generic EnergyMeter operations to the device. Startup must run first. It identifies the model
 * from the device ID array or from the slave ID string, sets bIsE20 and bIsPowerLogic, and calls
 * GetCTPrimary so that iIntegerScale matches the CT size. Later calls branch on those flags and
 * fall back to the base class where the device has no matching register. The Read methods replace
 * objReadings and fill it through ReadPointMapInteger or ReadPointMapFloat, chosen by
 * PointOfOrigin; integer reads also record dResolution, which the Resolution property scales by
 * objReadings.ScaleFactor.
 */
using System;

namespace Instrument
{

    public class PelraroH80xx : EnergyMeter
    {
        /// <summary>
        /// Set in Startup for non-E20 models whose model text contains "8035" or "8075".
        /// </summary>
        protected bool bLimited;
        /// <summary>
        /// True when the model text names E20, E21 or E23; it sends the CT primary to register 4180
        /// and makes Startup probe register 30 to decide bIsPowerLogic.
        /// </summary>
        protected bool bIsE20;
        /// <summary>
        /// Gates the extra registers: wiring at 35, demand setup at 36–37, command register 38, and
        /// float counters at 318 and 320. ReadDemand returns nothing unless it is set.
        /// </summary>
        protected bool bIsPowerLogic;

        /// <summary>
        /// Step of one integer count (1 / divisor) recorded by the last ReadPointMapInteger call;
        /// float reads leave it unchanged.
        /// </summary>
        protected decimal dResolution;
        /// <summary>
        /// Divisor for integer registers, from GetIntegerScale on the CT primary; it stays 1 until
        /// GetCTPrimary or SetCTPrimary runs, and 1 is also the result for a zero or unknown CT
        /// size.
        /// </summary>
        protected int iIntegerScale = 1;

        public PelraroH80xx() : base() { }
        /// <summary>
        /// strID holds the manufacturer at [0] and the model at [1]; null entries are filled in by
        /// Startup.
        /// </summary>
        public PelraroH80xx(string[] strID) : base() 
        { 
            lstDeviceID = strID; 
        }

        /// <summary>
        /// IsInitialized guards repeat calls, and it is set even after an error has been reported,
        /// so a second call does not retry identification.
        /// </summary>
        public override void Startup()
        {
            if (!IsInitialized)
            {
                base.Startup();

                // Three slots are allocated; only [0] and [1] are used below.
                if (lstDeviceID == null) lstDeviceID = new string[3];

                if (lstDeviceID[0] == null) lstDeviceID[0] = "Pelraro";
                Manufacturer = lstDeviceID[0];
                SerialNumber = "";
                FirmwareVersion = "";

                // The model is read from the device only when the caller did not supply it.
                if (lstDeviceID[1] == null)
                {
                    try
                    {
                        int iStart, iFinish;

                        // obtain and parse the slave ID string
                        string strSlavID = objLink.SlaveID();
                        iStart = strSlavID.IndexOf("Pelraro H80");
                        if (iStart >= 0)
                        {
                            // Skips the six characters "Pelraro ", so the model text starts at "H80"
                            // and runs up to the next comma.
                            iStart += 6;
                            iFinish = strSlavID.IndexOf(",", iStart);
                            // Nothing is stored when no comma follows, leaving lstDeviceID[1] null
                            // so that the error branch below reports the unexpected string.
                            if (iFinish > iStart) lstDeviceID[1] = strSlavID.Substring(iStart, iFinish - iStart);
                        }
                        else lstDeviceID[1] = "E20"; // SlaveID unavailable in E20

                    }
                    catch (Exception e) { ErrorHandler("Could not be verified and initialized, " + e.Message); }
                }

                // Reached with a null model when parsing found no comma or when the SlaveID call
                // threw.
                if (lstDeviceID[1] != null)
                {
                    // Model must be set before GetCTPrimary runs, because the non-E20 CT size is
                    // parsed from it.
                    Model = lstDeviceID[1];

                    // override SlaveID string
                    bIsE20 = Model.Contains("E20") || Model.Contains("E21") || Model.Contains("E23");
                    if (bIsE20)
                    {
                        // A reading of 32768 or 65535 from register 30 counts as absent, so only
                        // another value marks the meter as PowerLogic; the model text is then
                        // tagged to match.
                        ushort u = objLink.ReadValue(30);
                        bIsPowerLogic = (u != 32768) && (u != 65535);
                        Model += (bIsPowerLogic) ? " (3020)" : " (8036)";
                    }
                    else
                    {
                        // For other models, the PowerLogic flag comes from the model text alone.
                        bIsPowerLogic = Model.Contains("H807") || Model.Contains("3020");
                        bLimited = Model.Contains("8035") || lstDeviceID[1].Contains("8075");
                        SetAttributes(new MeterAttribute[] { MeterAttribute.ArithmeticVAT });
                    }

                    // updates resolution property
                    GetCTPrimary(PHASE.All);
                }
                else ErrorHandler("Could not be verified and initialized, Unexpected slave ID string.");

                // Set after both the success and the error paths.
                IsInitialized = true;
            }
        }

        /// <summary>
        /// Only PowerLogic meters use register 35, which holds a wiring code; other meters defer to
        /// the base class.
        /// </summary>
        public override WiringConfig SystemConfiguration
        {
            get
            {
                if (bIsPowerLogic)
                {
                    int i = objLink.ReadValue(35);

                    switch (i)
                    {
                        case 20: return new WiringConfig(WIRING.Single, false);         // 1-P 2W
                        case 21: return new WiringConfig(WIRING.Single, true);          // 1-P 3W
                        case 30: return new WiringConfig(WIRING.Split, false);          // 2-P 3W
                        case 40: return new WiringConfig(WIRING.Quad, true);            // 3-P 3/4W
                        // Any other code yields null instead of falling back to the base class, so
                        // callers must handle null.
                        default: return null;
                    }
                }
                return base.SystemConfiguration;
            }
            set
            {
                if (bIsPowerLogic)
                {
                    int i = 0;
                    // Maps the Conductors count to a register code; for example, 1 or -2 both
                    // write 20, and -3 writes 30. Unmatched counts leave i at 0 and fall to the
                    // base setter.
                    switch (value.Conductors)
                    {
                        case 1: 
                        case -2: i = 20; break;                                         // 1-P 2W
                        case 2: i = 21; break;                                          // 1-P 3W
                        case -3: i = 30; break;                                         // 2-P 3W
                        case 3: i = 40; break;                                          // 3-P 3/4W
                    }
                    if (i > 0)
                    {
                        objLink.WriteValue(35, Convert.ToUInt16(i));
                        // With VerifyCommands on, reads back through the getter and reports a
                        // mismatch through ErrorHandler.
                        if (VerifyCommands && !SystemConfiguration.Equals(value)) ErrorHandler("System Configuration not set to " + value.ToString());
                    }
                    else base.SystemConfiguration = value;
                }
                else base.SystemConfiguration = value;
            }
        }

        /// <summary>
        /// Besides returning the CT size, refreshes iIntegerScale, which later integer reads divide
        /// by; the neutral phase goes to the base class and leaves the scale untouched.
        /// </summary>
        public override decimal GetCTPrimary(PHASE ePhase)
        {
            if (ePhase == PHASE.N) return base.GetCTPrimary(ePhase);

            decimal dCTPrimary = 0;

            if (bIsE20)
            {
                dCTPrimary = objLink.ReadValue(4180);
            }
            else
            {
                // The non-E20 CT size is the text between the first two hyphens of Model; for
                // example, "H8036-100-3" gives 100 and a scale of 128. Without two hyphens the
                // result is 0 and the scale falls back to 1, while non-numeric text makes
                // Convert.ToDecimal throw.
                int iStart = Model.IndexOf("-");
                if (iStart >= 0)
                {
                    iStart++;
                    int iFinish = Model.IndexOf("-", iStart);
                    if (iFinish > iStart) dCTPrimary = Convert.ToDecimal(Model.Substring(iStart, iFinish - iStart));
                }
            }

            iIntegerScale = GetIntegerScale(dCTPrimary);
            return dCTPrimary;
        }

        /// <summary>
        /// Non-E20 models and the neutral phase go to the base class. Convert.ToUInt16 rounds
        /// fractions and throws for values outside 0–65535.
        /// </summary>
        public override void SetCTPrimary(PHASE ePhase, decimal dValue)
        {
            if (ePhase == PHASE.N || !bIsE20) base.SetCTPrimary(ePhase, dValue);
            else
            {
                objLink.WriteValue(4180, Convert.ToUInt16(dValue));
                iIntegerScale = GetIntegerScale(dValue);
            }
        }

        /// <summary>
        /// Only VAh demand on PowerLogic meters uses the device registers; every other request goes
        /// to the base class.
        /// </summary>
        public override clsDemandConfig GetDemandConfiguration(PARAMETER eParameter)
        {
            if (!bIsPowerLogic || eParameter != PARAMETER.VAh) return base.GetDemandConfiguration(eParameter);

            // Register 36 holds the interval in fifths of a second and 37 the subinterval count;
            // for example, a raw 4500 becomes 15 minutes.
            ushort[] u = objLink.ReadBlock( 36, 2);
            decimal dInterval = Convert.ToDecimal(u[0]) / 300; // Convert 1/5 sec to minutes
            int iSubinterval = Convert.ToInt32(u[1]);

            // configure demand
            DemandControl eControl;
            if (dInterval == 0) eControl = DemandControl.Command;               // External
            else eControl = DemandControl.Timed;
            // The block is always reported as rolling.
            clsDemandConfig objConfig = new clsDemandConfig(eControl, DemandBlock.Rolling);
            objConfig.SetInterval(iSubinterval, dInterval);

            return objConfig;
        }

        public override void SetDemandConfiguration(PARAMETER eParameter, clsDemandConfig objConfig)
        {
            // Anything the registers cannot express goes to the base class: other parameters,
            // non-PowerLogic meters, controls other than command or timed, and sliding blocks.
            if (bIsPowerLogic && eParameter == PARAMETER.VAh &&
                    (objConfig.Control == DemandControl.Command || objConfig.Control == DemandControl.Timed) &&
                    objConfig.Block != DemandBlock.Sliding)
            {
                // Command control writes 0, which the getter reads back as Command; timed control
                // writes the duration times 300.
                ushort u = Convert.ToUInt16((objConfig.Control == DemandControl.Command) ? 0 : objConfig.SubIntervalDuration * 300);      // Convert 1/5 sec to minutes
                ushort us = Convert.ToUInt16(objConfig.SubIntervalCount);
                objLink.WriteBlock(36, new object[] { u, us });
                // Reads back through GetDemandConfiguration and reports any mismatch through
                // ErrorHandler.
                if (VerifyCommands && !GetDemandConfiguration(eParameter).Equals(objConfig)) ErrorHandler("Demand Configuration not set to " + objConfig.ToString());
            }
            else base.SetDemandConfiguration(eParameter, objConfig);
        }

        /// <summary>
        /// On PowerLogic meters the reset counters are float registers at 318 and 320, rounded to
        /// int by Convert.ToInt32; other counters use the base class.
        /// </summary>
        public override int Count(MeterCounter eCounter)
        {
            if (bIsPowerLogic)
            {
                switch (eCounter)
                {
                    case MeterCounter.EnergyReset: return Convert.ToInt32(objLink.ReadValue(318, typeof(float)));
                    case MeterCounter.DemandReset: return Convert.ToInt32(objLink.ReadValue(320, typeof(float)));
                }
            }

            return base.Count(eCounter);
        }

        /// <summary>
        /// PowerLogic meters take command 2 at register 38; other meters get a zero written to
        /// register 0.
        /// </summary>
        public override void ResetEnergy()
        {
            if (bIsPowerLogic) objLink.WriteValue(38, (ushort)2);             //'  Reset Energy
            else objLink.WriteValue(0, (ushort)0);
        }

        /// <summary>
        /// Only normal VAh energy maps to the device-wide reset; everything else goes to the base
        /// class.
        /// </summary>
        public override void ResetEnergy(PARAMETER eParameter, EnergyType eType)
        {
            if (eParameter == PARAMETER.VAh && eType == EnergyType.Normal) ResetEnergy();
            else base.ResetEnergy(eParameter, eType);
        }

        /// <summary>
        /// Clears the three registers from 24, the same block that ReadInstant reads for VAh
        /// demand, min and max.
        /// </summary>
        public override void ResetMinMax()
        {
            objLink.WriteBlock(24, new object[] { (ushort)0, (ushort)0, (ushort)0 });
        }

        public override void ResetMinMax(PARAMETER eParameter, QUALITY eQuality)
        {
            if (eParameter == PARAMETER.VAh && eQuality == QUALITY.Normal) objLink.WriteBlock(24, new object[] { (ushort)0, (ushort)0, (ushort)0 });
            else base.ResetMinMax(eParameter, eQuality);
        }

        /// <summary>
        /// Command register 38 takes 4 for peak demand and 1 for interval demand; any other demand,
        /// or a non-PowerLogic meter, goes to the base class.
        /// </summary>
        public override void ResetDemand(Demand eDemand)
        {
            if (bIsPowerLogic)
            {
                switch (eDemand)
                {
                    case Demand.PeakIn:
                    case Demand.PeakOut: objLink.WriteValue(38, (ushort)4); break;      // Reset Power Demand Max
                    case Demand.Interval:
                    case Demand.Subinterval: objLink.WriteValue(38, (ushort)1); break;  // Reset Power Demand Interval
                    default: base.ResetDemand(eDemand); break;
                }
            }
            else base.ResetDemand(eDemand);
        }

        /// <summary>
        /// objReadings is cleared first, so an unsupported request leaves it empty instead of
        /// holding the previous result. Only normal quality is read, and only VAh supports ranges
        /// other than Normal.
        /// </summary>
        public override void ReadInstant(PARAMETER eParameter, QUALITY eQuality, RANGE eRange)
        {
            objReadings = new PhaseReadings();

            if (eQuality != QUALITY.Normal || (eRange != RANGE.Normal && eParameter != PARAMETER.VAh)) return;

            switch (eParameter)
            {
                case PARAMETER.F:
                    {
                        // Integer reads pass a total address, a first-phase address and a divisor;
                        // for example, a frequency count of 3840 over 64 gives 60.
                        if (PointOfOrigin == Origin.Integer) ReadPointMapInteger(7, 18, 64);
                        else ReadPointMapFloat(270, 292);
                        break;
                    }
                case PARAMETER.PF:
                    {
                        if (PointOfOrigin == Origin.Integer) ReadPointMapInteger(6, 15, 32);
                        else ReadPointMapFloat(268, 286);
                        break;
                    }
                case PARAMETER.P:
                    {
                        // Power scales with the CT through iIntegerScale, so GetCTPrimary must
                        // have run; for example, a 100 A CT gives a divisor of 256.
                        if (PointOfOrigin == Origin.Integer) ReadPointMapInteger(8, 21, 2 * iIntegerScale);
                        else ReadPointMapFloat(272, 298);
                        break;
                    }
                case PARAMETER.V:
                    {
                        if (PointOfOrigin == Origin.Integer) ReadPointMapInteger(5, 12, 32768);
                        else ReadPointMapFloat(266, 280);
                        break;
                    }
                case PARAMETER.VAh:
                    {
                        // PowerLogic meters leave demand, min and max empty here; ReadDemand reads
                        // those registers.
                        if (bIsPowerLogic && eRange != RANGE.Normal) break;
                        // ScaleFactor 3 is the power of ten that Resolution multiplies by.
                        objReadings.ScaleFactor = 3;
                        if (PointOfOrigin == Origin.Integer)
                        {
                            switch (eRange)
                            {
                                // Total and per-phase VAh use different divisors; for example, at
                                // scale 128 the total divides by 250 and each phase by 1000.
                                case RANGE.Normal: ReadPointMapInteger(2, 1.953125f * iIntegerScale, 9, 7.8125f * iIntegerScale ); break;
                                // A phase address of -1 reads only the total.
                                case RANGE.Demand: ReadPointMapInteger(24, 1.953125f * iIntegerScale, -1, 0); break;
                                case RANGE.Min: ReadPointMapInteger(25, 1.953125f * iIntegerScale, -1, 0); break;
                                case RANGE.Max: ReadPointMapInteger(26, 1.953125f * iIntegerScale, -1, 0); break;
                            }
                        }
                        else
                        {
                            switch (eRange)
                            {
                                case RANGE.Normal: ReadPointMapFloat(260, 274); break;
                                case RANGE.Demand: ReadPointMapFloat(304, -1); break;
                                case RANGE.Min: ReadPointMapFloat(306, -1); break;
                                case RANGE.Max: ReadPointMapFloat(308, -1); break;
                            }
                        }
                        break;
                    }
                case PARAMETER.VARh:
                    {
                        objReadings.ScaleFactor = 3;
                        if (PointOfOrigin == Origin.Integer)
                        {
                            ReadPointMapInteger(3, 1.953125f * iIntegerScale, -1, 0); // log units are 0.001
                        }
                        else ReadPointMapFloat(262, -1); // log units are 0.001
                        break;
                    }
                case PARAMETER.Wh:
                    {
                        objReadings.ScaleFactor = 3;
                        if (PointOfOrigin == Origin.Integer)
                        {
                            ReadPointMapInteger(4, 1.953125f * iIntegerScale, -1, 0); // log units are 0.001
                        }
                        else ReadPointMapFloat(264, -1); // log units are 0.001
                        break;
                    }
            }
        }

        /// <summary>
        /// Only imported normal energy is available. Other flows or types leave objReadings empty,
        /// and any parameter besides VAh adds nothing.
        /// </summary>
        public override void ReadAccumulated(PARAMETER eParameter, EnergyFlow eFlow, EnergyType eType)
        {
            objReadings = new PhaseReadings();

            if (eFlow != EnergyFlow.Import || eType != EnergyType.Normal) return;

            objReadings.ScaleFactor = 3;

            switch (eParameter)
            {
                case PARAMETER.VAh:
                    {
                        // Normal accumulation for import and normal type
                        if (PointOfOrigin == Origin.Integer)
                        {
                            // The count spans two registers, with the low word at 0 and the high
                            // word at 1; for example, low 16 and high 2 give 2 × 65536 + 16 =
                            // 131088, which is then divided by iIntegerScale.
                            ushort u = objLink.ReadValue(0);
                            ushort us = objLink.ReadValue(1);
                            float f = Convert.ToSingle((us * 65536u) + u);
                            f = f / (1 * iIntegerScale);
                            objReadings.SetValue(PHASE.All, f);
                        }
                        else ReadPointMapFloat(256, -1);
                        break;
                    }
            }
        }

        /// <summary>
        /// Maps the demand kind and range to one total-only register; unmatched combinations leave
        /// i at -1 and the readings empty.
        /// </summary>
        public override void ReadDemand(PARAMETER eParameter, Demand eDemand, RANGE eRange)
        {
            objReadings = new PhaseReadings();

            if (!bIsPowerLogic || eParameter != PARAMETER.VAh) return;
            else
            {
                int i = -1;
                objReadings.ScaleFactor = 3;
                if (PointOfOrigin == Origin.Integer)
                {
                    switch (eDemand)
                    {
                        case Demand.Present:
                            switch (eRange)
                            {
                                // Integer registers 25–28 and float registers 306–312 follow the
                                // same order: min, max, present, then peak.
                                case RANGE.Min: i = 25; break;
                                case RANGE.Max: i = 26; break;
                                case RANGE.Normal: i = 27; break;
                            }
                            break;
                        case Demand.PeakIn:
                            i = 28; break;
                    }
                    if (i >= 0) ReadPointMapInteger(i, 1.953125f * iIntegerScale, -1, 0);
                }
                else
                {
                    switch (eDemand)
                    {
                        case Demand.Present:
                            switch (eRange)
                            {
                                case RANGE.Min: i = 306; break;
                                case RANGE.Max: i = 308; break;
                                case RANGE.Normal: i = 310; break;
                            }
                            break;
                        case Demand.PeakIn:
                            i = 312; break;
                    }
                    if (i >= 0) ReadPointMapFloat(i, -1);
                }
            }
        }

        /// <summary>
        /// Float readings report 0. Integer readings give the last step times 10^ScaleFactor; for
        /// example, VAh at scale 128 has a step of 1/250 = 0.004 and ScaleFactor 3, giving 4.
        /// Before any integer read sets dResolution, the result is just 10^ScaleFactor.
        /// </summary>
        public override decimal Resolution
        {
            get 
            {
                if (PointOfOrigin == Origin.Float) return 0;
                else if (dResolution != 0) return dResolution * Convert.ToDecimal(Math.Pow(10, objReadings.ScaleFactor));
                return Convert.ToDecimal(Math.Pow(10, objReadings.ScaleFactor)); 
            }
        }

        // Pelraro FlexPoints Integer register scale factors depend on CT size
        int GetIntegerScale(decimal dCTSize)
        {
            // Convert.ToInt32 rounds to nearest with ties to even, so 0.5 gives 0 and scale 1. The
            // bands halve the divisor as the CT size doubles; for example, 150 falls in the 200
            // band and gives 64.
            int iCT = Convert.ToInt32(dCTSize);

            if (iCT <= 0) return 1;
            if (iCT <= 1) return 12800;
            if (iCT <= 5) return 2560;
            if (iCT <= 10) return 1280;
            if (iCT <= 25) return 512;
            if (iCT <= 50) return 256;
            if (iCT <= 100) return 128;
            if (iCT <= 200) return 64;
            if (iCT <= 400) return 32;
            if (iCT <= 800) return 16;
            if (iCT <= 1600) return 8;
            if (iCT <= 3200) return 4;
            if (iCT <= 6400) return 2;
            return 1;
        }

        /// <summary>
        /// Uses one divisor for both the total and the per-phase registers.
        /// </summary>
        protected void ReadPointMapInteger(int iAddrPhaseTotal, int iAddrPhase, float fScale) 
        {
            ReadPointMapInteger(iAddrPhaseTotal, fScale, iAddrPhase, fScale); 
        }

        protected void ReadPointMapInteger(int iAddrPhaseTotal, float fScaleTotal, int iAddrPhase, float fScalePhase)
        {
            // Reset first, so a request that reads neither address leaves the resolution at 0.
            dResolution = 0;

            if (iAddrPhaseTotal >= 0)
            {
                ushort us = objLink.ReadValue(iAddrPhaseTotal);
                // 0x8000 and 65535 are stored as NaN instead of being scaled.
                if (us == 0x8000 || us == 65535) objReadings.SetValue(PHASE.All, float.NaN);
                else objReadings.SetValue(PHASE.All, Convert.ToSingle(us) / fScaleTotal);
                // The total's divisor sets the resolution; the phase divisor is used only when no
                // total was read.
                dResolution = Convert.ToDecimal(1d / fScaleTotal);
            }

            if (iAddrPhase >= 0)
            {
                // Reads one consecutive register per standard phase, in lstStandardPhases order.
                ushort[] us = objLink.ReadBlock(iAddrPhase, lstStandardPhases.Length);
                for (int i = 0; i < lstStandardPhases.Length; i++)
                {
                    if (us[i] == 0x8000 || us[i] == 65535) objReadings.SetValue(lstStandardPhases[i], float.NaN);
                    else objReadings.SetValue(lstStandardPhases[i], Convert.ToSingle(us[i]) / fScalePhase);
                }
                if (dResolution == 0) dResolution = Convert.ToDecimal(1d / fScalePhase);
            }
        }

        /// <summary>
        /// Float values are stored as objLink returns them, with no divisor, and dResolution is
        /// left as it is.
        /// </summary>
        protected void ReadPointMapFloat(int iAddrPhaseTotal, int iAddrPhase)
        {
            if (iAddrPhaseTotal >= 0)
            {
                objReadings.SetValue(PHASE.All, objLink.ReadValue(iAddrPhaseTotal, typeof(float)));
            }

            if (iAddrPhase >= 0)
            {
                object[] o = objLink.ReadBlock(iAddrPhase, lstStandardPhases.Length, typeof(float));
                // Each value goes to the phase at the same index in lstStandardPhases.
                for (int i = 0; i < o.Length; i++) objReadings.SetValue(lstStandardPhases[i], o[i]);
            }
        }
    }
}
