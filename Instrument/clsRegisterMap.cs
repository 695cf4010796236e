/*
 * Builds a two-way lookup between reading keys and device register addresses for one meter
 * interface. A caller first picks a reading with a SetKey overload, then calls SetData to attach
 * registers to it; SetData stamps the key's origin from the interface and value type, stores a
 * clsRegisters entry under a phase-free copy of the key, and records each address against a
 * phase-specific copy. GetReadingKey turns an address back into its key, and GetRegisters finds
 * the registers for a key, optionally trying other origins. Phase count, spacing, scale constant
 * and logging flags are read when SetData runs, so set them before the entries they should affect.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Instrument;

namespace Instrument
{
    public class clsRegisterMap
    {
        /// <summary>
        /// The current key set by SetKey; SetData reads and modifies it, so calling SetData before
        /// any SetKey throws a NullReferenceException.
        /// </summary>
        private clsReadingKey objReadingKey;
        /// <summary>
        /// One entry per key, stored under its PHASE.None copy; adding an equal key twice makes
        /// Dictionary.Add throw.
        /// </summary>
        private readonly Dictionary<clsReadingKey, clsRegisters> lstRegisterMap = new Dictionary<clsReadingKey, clsRegisters>();
        /// <summary>
        /// Maps each whole-reading, per-phase or scale address back to the key for that address;
        /// addresses must be unique, except that a scale address already present is left as it is.
        /// </summary>
        private readonly Dictionary<int, clsReadingKey> lstParameterMap = new Dictionary<int, clsReadingKey>();
        private int iPhaseCount = 3;
        private int iPhaseSpacing = 1;
        private readonly global::Interface.INTERFACE eInterface;
        private readonly int iAddressBase;
        private int iScaleConstant;
        private bool bFlexOrigin;
        private bool bLogPhaseAll;
        private bool bLogPerPhase;
        /// <summary>
        /// Register layout of one reading: a whole-reading register, optional per-phase registers,
        /// an optional scale register, the value type and how many 16-bit registers each value
        /// spans; -1 marks an absent register.
        /// </summary>
        public class clsRegisters
        {
            public int AddressBase;
            public Type ValueType;
            public int Count;
            public int ScaleReg;
            public int PhaseAll;
            public int[] PerPhase;
            public bool IsConsecutive;
            public bool IsScattered;
            public int FixedScale;
            public int ConstantScale;
            /// <summary>
            /// Sum of the per-entry and map-wide scales, e.g. FixedScale -1 with ConstantScale 0
            /// gives -1, printed as "(-1)" by ToString.
            /// </summary>
            public int ScaleFactor
            {
                get {
                    return FixedScale + ConstantScale;
                }
            }
            public bool LogPhaseAll;
            public bool LogPerPhase;
            /// <summary>
            /// Returns the raw address to log for a phase, or -1 when that kind of logging is off
            /// or the phase has no register; PHASE.None gives the scale register as is. The phase's
            /// integer value indexes PerPhase and is accepted only from 0 to 3 and below its
            /// length.
            /// </summary>
            public int LogRegister(PHASE ePhase)
            {
                if (ePhase == PHASE.None)
                    return ScaleReg;
                if (ePhase == PHASE.All) {
                    if (LogPhaseAll == false)
                        return -1;
                    return PhaseAll;
                }
                if (PerPhase != null && (int)ePhase >= 0 && (int)ePhase <= 3 && (int)ePhase < PerPhase.Length) {
                    if (LogPerPhase == false)
                        return -1;
                    return PerPhase[(int) ePhase];
                }
                return -1;
            }
            /// <summary>
            /// Same choice as LogRegister but ignores the logging flags and returns addresses
            /// relative to AddressBase, passing -1 through for a missing scale or whole-reading
            /// register; e.g. AddressBase 1 with PhaseAll 3001 gives 3000.
            /// </summary>
            public int NormalRegister(PHASE ePhase)
            {
                if (ePhase == PHASE.None) {
                    if (ScaleReg == -1)
                        return ScaleReg;
                    return ScaleReg - AddressBase;
                }
                if (ePhase == PHASE.All) {
                    if (PhaseAll == -1)
                        return PhaseAll;
                    return PhaseAll - AddressBase;
                }
                if (PerPhase != null && (int)ePhase >= 0 && (int)ePhase <= 3 && (int)ePhase < PerPhase.Length)
                    return PerPhase[(int) ePhase] - AddressBase;
                return -1;
            }
            public clsRegisters()
            {
            }
            /// <summary>
            /// Describes a single whole-reading register with its logging enabled; every other
            /// field keeps its default value of zero, null or false.
            /// </summary>
            public clsRegisters(int iRegister, int iCount, Type typFormat)
            {
                PhaseAll = iRegister;
                ValueType = typFormat;
                Count = iCount;
                LogPhaseAll = true;
            }
            /// <summary>
            /// Lists the type name, then the registers present and any scale, e.g. a float with
            /// PhaseAll 100, phases at 102, 104, 106, ScaleReg -1 and ScaleFactor 0 gives "Single
            /// All:100 A:102 B:104 C:106".
            /// </summary>
            public override string ToString()
            {
                string strMap = ValueType.Name;
                if (PhaseAll >= 0)
                    strMap += " All:" + PhaseAll.ToString("0");
                if (PerPhase != null)
                    for (int i = 0; i < PerPhase.Length; i++)
                        strMap += " " + "ABCN".Substring(i, 1) + ":" + PerPhase[i].ToString("0");
                if (ScaleReg >= 0)
                    strMap += " Scale:" + ScaleReg.ToString("0");
                if (ScaleFactor != 0)
                    strMap += " (" + ScaleFactor.ToString("+0;-0") + ")";
                return strMap;
            }
        }
        public clsRegisterMap(global::Interface.INTERFACE eInterface, int iAddressBase)
        {
            this.eInterface = eInterface;
            // Only MODBUS_RTU keeps the given address base; every other interface uses 0, so
            // NormalRegister then returns addresses unchanged.
            if (eInterface == global::Interface.INTERFACE.MODBUS_RTU)
                this.iAddressBase = iAddressBase;
            else
                this.iAddressBase = 0;
        }
        public int ScaleConstant
        {
            get {
                return iScaleConstant;
            }
            set {
                iScaleConstant = value;
            }
        }
        /// <summary>
        /// Phase count, if applicable
        /// </summary>
        public int PhaseCount
        {
            get {
                return iPhaseCount;
            }
            set {
                // Zero or negative values fall back to 3 phases.
                iPhaseCount = value <= 0 ? 3 : value;
            }
        }
        /// <summary>
        /// Phase spacing, if applicable
        /// </summary>
        public int PhaseSpacing
        {
            get {
                return iPhaseSpacing;
            }
            set {
                // Zero or negative spacing falls back to 1; SetData marks entries scattered when
                // the spacing is 100 or more.
                iPhaseSpacing = value <= 0 ? 1 : value;
            }
        }
        /// <summary>
        /// Set the general logging capabilities of the map
        /// </summary>
        public void LogCapability(bool bLogPhaseAll, bool bLogPerPhase)
        {
            // Affects only entries added by later SetData calls, which copy these flags.
            this.bLogPhaseAll = bLogPhaseAll;
            this.bLogPerPhase = bLogPerPhase;
        }
        /// <summary>
        /// Flags the map so that a set of registers can be substituted
        /// for another set.  For example, old style, integer, registers
        /// can be replaced by provided sunspec floating point registers.
        /// </summary>
        public virtual bool FlexibleOrigin
        {
            get {
                return bFlexOrigin;
            }
            set {
                bFlexOrigin = value;
            }
        }
        public global::Interface.INTERFACE Interface
        {
            get {
                return eInterface;
            }
        }
        /// <summary>
        /// Sets the current reading key for subsequent information to apply to.
        /// Defaults quality and range to instant (if relevant)
        /// </summary>
        public void SetKey(PARAMETER eParameter)
        {
            SetKey(eParameter, QUALITY.INSTANT, RANGE.Instant);
        }
        /// <summary>
        /// Sets the current reading key for subsequent information to apply to.
        /// </summary>
        public void SetKey(PARAMETER eParameter, RANGE eRange)
        {
            SetKey(eParameter, QUALITY.INSTANT, eRange);
        }
        public void SetKey(PARAMETER eParameter, QUALITY eQuality)
        {
            SetKey(eParameter, eQuality, RANGE.Instant);
        }
        /// <summary>
        /// Sets the current reading key for subsequent information to apply to.
        /// </summary>
        public void SetKey(PARAMETER eParameter, QUALITY eQuality, RANGE eRange)
        {
            // Each SetKey replaces the current key with a fresh External-origin key; SetData later
            // overwrites that origin.
            objReadingKey = new clsReadingKey(Origin.External, eParameter, eQuality, eRange);
        }
        /// <summary>
        /// Sets the current reading key for subsequent information to apply to.
        /// </summary>
        public void SetKey(PARAMETER eParameter, Demand eDemand)
        {
            objReadingKey = new clsReadingKey(Origin.External, eParameter, eDemand);
        }
        public void SetKey(PARAMETER eParameter, EnergyFlow eFlow)
        {
            // With only a flow given, the energy type is EnergyType.Normal.
            SetKey(eParameter, eFlow, EnergyType.Normal);
        }
        /// <summary>
        /// Sets the current reading key for subsequent information to apply to.
        /// Energy flow and type are correctly defaulted if nothing is provided
        /// </summary>
        public void SetKey(PARAMETER eParameter, EnergyFlow eFlow, EnergyType eType)
        {
            objReadingKey = new clsReadingKey(Origin.External, eParameter, eFlow, eType);
        }
        /// <summary>
        /// Sets the current reading key for subsequent information to apply to
        /// </summary>
        public void SetKey(PARAMETER eParameter, EnergyFlow eFlow, int iChannel)
        {
            objReadingKey = new clsReadingKey(Origin.External, eParameter, eFlow, iChannel);
        }
        /// <summary>
        /// Simpler version of above
        /// </summary>
        public void SetKey(PARAMETER eParameter, int iChannel)
        {
            objReadingKey = new clsReadingKey(Origin.External, eParameter, iChannel);
        }
        /// <summary>
        /// Set the data directly to the current reading key
        /// </summary>
        public void SetData(int iRegPhaseAll, int iRegPhase)
        {
            // Defaults to a float value with no scale register and no fixed scale.
            SetData(typeof(float), iRegPhaseAll, iRegPhase, -1, 0);
        }
        public void SetData(Type typValue, int iRegPhaseAll, int iRegPhase)
        {
            SetData(typValue, iRegPhaseAll, iRegPhase, -1, 0);
        }
        public void SetData(Type typValue, int iRegPhaseAll, int iRegPhase, int iRegScale)
        {
            SetData(typValue, iRegPhaseAll, iRegPhase, iRegScale, 0);
        }
        public void SetData(int iRegPhaseAll, int iRegPhase, Type typValue, int iRegScale, int iScaleFixed = 0)
        {
            SetData(typValue, iRegPhaseAll, iRegPhase, iRegScale, iScaleFixed);
        }
        /// <summary>
        /// Set the data directly to the current reading key
        /// </summary>
        public void SetData(Type typValue, int iRegPhaseAll, int iRegPhase, int iRegScale, int iScaleFixed)
        {
            // BACnet keys are always Float; on Modbus RTU, float or double values are Float, else
            // either address at 40000 or above makes it SunSpec, else Integer; other interfaces
            // stay External. E.g. a short at 40100 on Modbus RTU is SunSpec.
            if (eInterface == global::Interface.INTERFACE.BACnetIP)
                objReadingKey.Origin = Origin.Float;
            else if (eInterface == global::Interface.INTERFACE.MODBUS_RTU) {
                if (typValue == typeof(float) || typValue == typeof(double))
                    objReadingKey.Origin = Origin.Float;
                else if (iRegPhaseAll >= 40000 || iRegPhase >= 40000)
                    objReadingKey.Origin = Origin.SunSpec;
                else
                    objReadingKey.Origin = Origin.Integer;
            } else
                objReadingKey.Origin = Origin.External;
            var objMapEntry = new clsRegisters();
            objMapEntry.AddressBase = iAddressBase;
            objMapEntry.ValueType = typValue;
            // Modbus counts 16-bit registers per value, so a float of 4 bytes spans 2 and a double
            // spans 4; other interfaces count 1 per value.
            objMapEntry.Count = eInterface == global::Interface.INTERFACE.MODBUS_RTU ? Marshal.SizeOf(typValue) / 2 : 1;
            objMapEntry.PhaseAll = iRegPhaseAll;
            objMapEntry.PerPhase = null;
            objMapEntry.IsConsecutive = false;
            objMapEntry.ScaleReg = iRegScale;
            objMapEntry.FixedScale = iScaleFixed;
            objMapEntry.ConstantScale = iScaleConstant;
            // Logging needs both the map-wide flag and a real register, -1 meaning none.
            objMapEntry.LogPhaseAll = bLogPhaseAll && iRegPhaseAll != -1;
            objMapEntry.LogPerPhase = bLogPerPhase && iRegPhase != -1;
            objMapEntry.IsScattered = iPhaseSpacing >= 100;
            clsReadingKey objKeyGeneral;
            clsReadingKey objKeySpecific;
            // The entry is keyed by a PHASE.None copy, so later SetKey or SetData calls that
            // change objReadingKey do not touch it.
            objKeyGeneral = new clsReadingKey(objReadingKey, PHASE.None);
            if (iRegPhaseAll != -1) {
                objKeySpecific = new clsReadingKey(objReadingKey, PHASE.All);
                lstParameterMap.Add(iRegPhaseAll, objKeySpecific);
            }
            if (iRegPhase != -1) {
                // Per-phase addresses start at iRegPhase and step by the larger of the value's
                // register count and the phase spacing, e.g. a float at 100 with spacing 1 gives
                // 100, 102, 104, and with spacing 100 gives 100, 200, 300.
                objMapEntry.PerPhase = new int[iPhaseCount];
                for (int i = 0; i < iPhaseCount; i++) {
                    objMapEntry.PerPhase[i] = iRegPhase + i * Math.Max(objMapEntry.Count, iPhaseSpacing);
                    // Each phase address is recorded under a copy carrying the phase from
                    // EnergyMeter.lstExtendedPhases at the same index.
                    objKeySpecific = new clsReadingKey(objReadingKey, EnergyMeter.lstExtendedPhases[i]);
                    lstParameterMap.Add(objMapEntry.PerPhase[i], objKeySpecific);
                }
                // Consecutive only when the phases follow one another in steps of the register
                // count and there is more than one phase.
                objMapEntry.IsConsecutive = iPhaseSpacing == 1 && iPhaseCount > 1;
            }
            // A scale register may be shared by several readings, so only the first reading that
            // names it is recorded for it.
            if (iRegScale != -1 && !lstParameterMap.ContainsKey(iRegScale)) {
                objKeySpecific = new clsReadingKey(objReadingKey, PHASE.None);
                lstParameterMap.Add(iRegScale, objKeySpecific);
            }
            lstRegisterMap.Add(objKeyGeneral, objMapEntry);
        }
        /// <summary>
        /// Friendly reading key is retrieved
        /// </summary>
        public clsReadingKey GetReadingKey(int iRegister)
        {
            // Returns null for an address that no SetData call recorded.
            if (lstParameterMap.ContainsKey(iRegister))
                return lstParameterMap[iRegister];
            return null;
        }
        /// <summary>
        /// Align with the reading keys provided
        /// </summary>
        public clsRegisters GetRegisters(clsReadingKey objKey)
        {
            // Lookup ignores the key's phase, because clsReadingKey equality does.
            if (lstRegisterMap.ContainsKey(objKey))
                return lstRegisterMap[objKey];
            // With FlexibleOrigin on Modbus RTU, the caller's key has its Origin rotated through
            // the other two origins until an entry is found; the key is changed in place and keeps
            // the origin that matched.
            if (bFlexOrigin && eInterface == global::Interface.INTERFACE.MODBUS_RTU) {
                // Seek out the next best thing
                int i = 3;
                Origin eOrig = objKey.Origin;

                // Order tried: from Float, Integer then SunSpec; from Integer, Float then SunSpec;
                // from SunSpec, Integer then Float. The third change brings the origin back to
                // where it started and the counter then returns null, so after a miss the key's
                // origin is as before; an External key matches no case and gives null after three
                // passes.
                while (!lstRegisterMap.ContainsKey(objKey)) {
                    switch (objKey.Origin) {
                        case Origin.SunSpec:
                            if (eOrig == Origin.Float)
                                objKey.Origin = Origin.Float;
                            else
                                objKey.Origin = Origin.Integer;
                            break;
                        case Origin.Integer:
                            if (eOrig == Origin.Float)
                                objKey.Origin = Origin.SunSpec;
                            else
                                objKey.Origin = Origin.Float;
                            break;
                        case Origin.Float:
                            if (eOrig == Origin.Float)
                                objKey.Origin = Origin.Integer;
                            else
                                objKey.Origin = Origin.SunSpec;
                            break;
                    }
                    if (--i == 0)
                        return null;
                }
                return lstRegisterMap[objKey];
            }
            // Without flexible origin, or on other interfaces, a miss returns null and leaves the
            // key unchanged.
            return null;
        }
    }
}
