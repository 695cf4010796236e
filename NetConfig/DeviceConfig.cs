/*
 * Holds the configuration of one simulated device: nominal levels, CT and VT ratios, per-channel
 * arrays, and alarm, demand, pulse and tariff maps, plus the tree-view and communication enums.
 * Per-channel values are reached through a selection cursor. A caller first calls SelectSource
 * with a channel or a circuit and phase, then uses the getters and setters, which act on that
 * selection. When a whole circuit is selected (PHASE.All), getters compare the value at every
 * terminal node and return the common value or a marker, and setters write to every node. The copy
 * constructor and most setters store new instances built by each type's copy constructor rather
 * than the caller's object.
 */
using System;
using Instrument;
using System.Collections.Generic;

namespace NetConfig
{
    #region TreeView enums

    /// <summary>
    /// Node levels of the tree view in declaration order, with implicit underlying values 0 (Root)
    /// to 4 (Slave).
    /// </summary>
    public enum TreeLevel
    {
        Root,
        Network,
        Class,
        Device,
        Slave
    }

    /// <summary>
    /// Two communication modes with implicit values 0 and 1.
    /// </summary>
    public enum CommType
    {
        ModbusSerial,
        ModbusTCP
    }

    public enum CompanyBrand
    {
        Pelraro,
        Zallanex,
        Obvavan
    }

    #endregion

    #region Configuration information (used for simulator configuration)

    /// <summary>
    /// Marked serializable, so a formatter that honors this attribute persists the whole object
    /// graph, private arrays and maps included; every referenced type has to support serialization
    /// as well.
    /// </summary>
    [System.Serializable()]
    public class clsDeviceSettings
    {
        #region Member Variables

        /// <summary>
        /// Size of every per-channel array; index 0 holds the value used for PHASE.All and
        /// channels start at 1.
        /// </summary>
        private const int iArraySize = 100;

        /// <summary>
        /// Only stored and copied here; ClearAll resets it to false.
        /// </summary>
        private bool bVoltageCT;
        /// <summary>
        /// Null means the setting was never given; ClearAll resets it to null, not false.
        /// </summary>
        private bool? bLogEnabled;

        // clsLogSetup information (not related to a channel)
        private clsLogSetup objLogSetup;

        /// <summary>
        /// Read and written per PARAMETER through GetNominalLevel and SetNominalLevel; each stays
        /// null until set.
        /// </summary>
        private decimal? dNominalFrequency;
        private decimal? dNominalVoltage;
        private decimal? dNominalCurrent;
        private decimal? dNominalPFactor;

        /// <summary>
        /// The neutral CT ratio is kept apart and is chosen only when the phase argument is
        /// PHASE.N.
        /// </summary>
        private decimal? dCTPrimaryNeutral;
        private decimal? dCTSecondaryNeutral;

        /// <summary>
        /// One CT secondary and one VT pair shared by every non-neutral phase; the VT accessors
        /// ignore their phase argument.
        /// </summary>
        private decimal? dCTSecondary;
        private decimal? dVTPrimary;
        private decimal? dVTSecondary;

        private decimal? dPhaseLossVoltageThreshold;
        private decimal? dPhaseLossImbalanceThreshold;

        private decimal? dMaxSystemPower;

        private BranchConfig? eBranchConfig;

        private DispUnits? eDisplayUnits;

        /// <summary>
        /// Parallel arrays indexed by channel node. lstCircuitNum gives a node's circuit ID and
        /// lstPhaseMap its phase, and CircuitList rebuilds the circuits from these two.
        /// </summary>
        private int?[] lstCircuitNum = new int?[iArraySize];
        private decimal?[] lstCTPrimary = new decimal?[iArraySize];
        private decimal?[] lstBreakerSize = new decimal?[iArraySize];
        private string[] lstLocation = new string[iArraySize];
        private PHASE?[] lstPhaseMap = new PHASE?[iArraySize];

        /// <summary>
        /// Per-channel alarm settings, used by the alarm accessors only while a channel above 0 is
        /// selected.
        /// </summary>
        private clsAlarmConfig[] lstAlarmConfigs = new clsAlarmConfig[iArraySize];

        /// <summary>
        /// Indexed by (int)Switch, so a Switch value of 16 or more throws IndexOutOfRangeException.
        /// </summary>
        private bool?[] lstSwitches = new bool?[16];

        // Other channel-specific configuration settings
        public Dictionary<PARAMETER, clsDemandConfig> mapDemandConfigs = new Dictionary<PARAMETER, clsDemandConfig>();
        /// <summary>
        /// Keyed by digital output number; the setter removes an entry when given null.
        /// </summary>
        public Dictionary<int, clsPulseConfig> mapPulseConfigs = new Dictionary<int, clsPulseConfig>();
        /// <summary>
        /// Alarm settings used when no single channel is selected (iSelectChannel is 0 or -1).
        /// </summary>
        public Dictionary<clsAlarmKey, clsAlarmConfig> mapAlarmConfigs = new Dictionary<clsAlarmKey, clsAlarmConfig>();
        /// <summary>
        /// Keyed by tariff rate number.
        /// </summary>
        public Dictionary<int, clsTariffSchedule> mapTariffSchedule = new Dictionary<int, clsTariffSchedule>();
        /// <summary>
        /// Null and an empty list are distinct states; the copy constructor and LogParameters keep
        /// that distinction.
        /// </summary>
        private List<clsReadingKey> lstLogReadingKeys;
        private WiringConfig objWiringConfig;
        private clsTariffConfig objTariffConfig;

        #endregion

        #region Private variables for accessor methods

        /// <summary>
        /// Selection cursor. 0 means nothing selected or a whole circuit selected, -1 means a
        /// circuit with PHASE.None, and a positive value is one channel. Single-channel getters
        /// read slot 0 while this is 0 and the phase is not PHASE.All.
        /// </summary>
        private int iSelectChannel;
        /// <summary>
        /// Must be non-null whenever eSelectPhase is PHASE.All, because the aggregate branches
        /// enumerate its terminals.
        /// </summary>
        private clsCircuit objSelectCircuit;
        /// <summary>
        /// PHASE.All switches every per-channel accessor to aggregate mode across objSelectCircuit;
        /// it is checked before iSelectChannel.
        /// </summary>
        private PHASE eSelectPhase = PHASE.None;

        #endregion

        #region Constructors and methods

        /// <summary>
        /// Default constructor for clsDeviceSettings class
        /// </summary>
        public clsDeviceSettings()
        {
        }

        /// <summary>
        /// Copy constructor for clsDeviceSettings class
        /// </summary>
        public clsDeviceSettings(clsDeviceSettings objSettings)
        {
            // Builds an independent copy. Value fields are assigned, reference members are rebuilt
            // with their own copy constructors, and nulls stay null. The selection cursor is not
            // copied, so the new object starts with nothing selected.
            this.bVoltageCT = objSettings.bVoltageCT;

            this.bLogEnabled = objSettings.bLogEnabled;
            if (objSettings.objLogSetup == null)
            {
                this.objLogSetup = null;
            }
            else
            {
                this.objLogSetup = new clsLogSetup(objSettings.objLogSetup);
            }

            this.dNominalFrequency = objSettings.dNominalFrequency;
            this.dNominalVoltage = objSettings.dNominalVoltage;
            this.dNominalCurrent = objSettings.dNominalCurrent;
            this.dNominalPFactor = objSettings.dNominalPFactor;

            this.dCTPrimaryNeutral = objSettings.dCTPrimaryNeutral;
            this.dCTSecondaryNeutral = objSettings.dCTSecondaryNeutral;

            this.dCTSecondary = objSettings.dCTSecondary;
            this.dVTPrimary = objSettings.dVTPrimary;
            this.dVTSecondary = objSettings.dVTSecondary;

            this.dPhaseLossVoltageThreshold = objSettings.dPhaseLossVoltageThreshold;
            this.dPhaseLossImbalanceThreshold = objSettings.dPhaseLossImbalanceThreshold;
            this.dMaxSystemPower = objSettings.dMaxSystemPower;

            this.eBranchConfig = objSettings.eBranchConfig;
            this.eDisplayUnits = objSettings.eDisplayUnits;

            // The elements are nullable values or strings, so copying them element by element
            // leaves no shared mutable state between the two arrays.
            Array.Copy(objSettings.lstCircuitNum, this.lstCircuitNum, this.lstCircuitNum.Length);
            Array.Copy(objSettings.lstCTPrimary, this.lstCTPrimary, this.lstCTPrimary.Length);
            Array.Copy(objSettings.lstBreakerSize, this.lstBreakerSize, this.lstBreakerSize.Length);
            Array.Copy(objSettings.lstLocation, this.lstLocation, this.lstLocation.Length);
            Array.Copy(objSettings.lstPhaseMap, this.lstPhaseMap, this.lstPhaseMap.Length);
            Array.Copy(objSettings.lstSwitches, this.lstSwitches, this.lstSwitches.Length);

            // Each alarm slot is cloned, so editing one object's alarm settings does not touch the
            // other.
            for (int i = 0; i < this.lstAlarmConfigs.Length; ++i)
            {
                if (objSettings.lstAlarmConfigs[i] == null)
                {
                    this.lstAlarmConfigs[i] = null;
                }
                else
                {
                    this.lstAlarmConfigs[i] = new clsAlarmConfig(objSettings.lstAlarmConfigs[i]);
                }
            }

            if (objSettings.objWiringConfig == null)
            {
                this.objWiringConfig = null;
            }
            else
            {
                this.objWiringConfig = new WiringConfig(objSettings.objWiringConfig);
            }

            if (objSettings.objTariffConfig == null)
            {
                this.objTariffConfig = null;
            }
            else
            {
                this.objTariffConfig = new clsTariffConfig(objSettings.objTariffConfig);
            }

            // objDemandSyncTime is declared further down with its property, but it is copied here
            // like the other members.
            if (objSettings.objDemandSyncTime == null)
            {
                this.objDemandSyncTime = null;
            }
            else
            {
                this.objDemandSyncTime = new clsTimeOfDay(objSettings.objDemandSyncTime);
            }

            // Only the values are cloned; the key objects are added as they are.
            this.mapDemandConfigs.Clear();
            foreach (PARAMETER eParameter in objSettings.mapDemandConfigs.Keys)
            {
                this.mapDemandConfigs.Add(eParameter, new clsDemandConfig(objSettings.mapDemandConfigs[eParameter]));
            }

            this.mapPulseConfigs.Clear();
            foreach (int iDigitalOut in objSettings.mapPulseConfigs.Keys)
            {
                this.mapPulseConfigs.Add(iDigitalOut, new clsPulseConfig(objSettings.mapPulseConfigs[iDigitalOut]));
            }

            this.mapAlarmConfigs.Clear();
            foreach (clsAlarmKey objKey in objSettings.mapAlarmConfigs.Keys)
            {
                this.mapAlarmConfigs.Add(objKey, new clsAlarmConfig(objSettings.mapAlarmConfigs[objKey]));
            }

            this.mapTariffSchedule.Clear();
            foreach (int iKey in objSettings.mapTariffSchedule.Keys)
            {
                this.mapTariffSchedule.Add(iKey, new clsTariffSchedule(objSettings.mapTariffSchedule[iKey]));
            }

            // A null source list stays null instead of becoming an empty list.
            if (objSettings.lstLogReadingKeys == null)
            {
                this.lstLogReadingKeys = null;
            }
            else
            {
                this.lstLogReadingKeys = new List<clsReadingKey>();
                foreach (clsReadingKey objKey in objSettings.lstLogReadingKeys)
                {
                    this.lstLogReadingKeys.Add(new clsReadingKey(objKey));
                }
            }
        }

        /// <summary>
        /// The getter hands out the stored instance, so edits made through it change these
        /// settings. The setter stores a copy and has no null branch, unlike LogSetup; ClearAll is
        /// where the field is set to null.
        /// </summary>
        public WiringConfig SystemConfiguration
        {
            get { return objWiringConfig; }
            set { objWiringConfig = new WiringConfig(value); }
        }
        /// <summary>
        /// Returns the stored instance, not a copy.
        /// </summary>
        public clsTariffConfig GetTariffConfiguration()
        {
            return objTariffConfig;
        }
        /// <summary>
        /// Stores a copy built from the argument.
        /// </summary>
        public void SetTariffConfiguration(clsTariffConfig objConfig)
        {
            this.objTariffConfig = new clsTariffConfig(objConfig);
        }

        private clsTimeOfDay objDemandSyncTime;

        /// <summary>
        /// The setter copies the value, with no null branch of its own.
        /// </summary>
        public clsTimeOfDay DemandSyncTime
        {
            get { return objDemandSyncTime; }
            set { objDemandSyncTime = new clsTimeOfDay(value); }
        }

        /// <summary>
        /// Any parameter other than the four listed returns null, as does a listed one that was
        /// never set.
        /// </summary>
        public decimal? GetNominalLevel(PARAMETER eParameter)
        {
            switch (eParameter)
            {
                case PARAMETER.FREQUENCY: return dNominalFrequency;
                case PARAMETER.VOLTAGE: return dNominalVoltage;
                case PARAMETER.CURRENT: return dNominalCurrent;
                case PARAMETER.PFACTOR: return dNominalPFactor;
            }

            return null;
        }

        /// <summary>
        /// Other parameters are ignored without error, and this method cannot reset a level to
        /// null; only ClearAll does that.
        /// </summary>
        public virtual void SetNominalLevel(PARAMETER eParameter, decimal dValue)
        {
            switch (eParameter)
            {
                case PARAMETER.FREQUENCY: dNominalFrequency = dValue; break;
                case PARAMETER.VOLTAGE: dNominalVoltage = dValue; break;
                case PARAMETER.CURRENT: dNominalCurrent = dValue; break;
                case PARAMETER.PFACTOR: dNominalPFactor = dValue; break;
            }
        }

        public BranchConfig? BranchConfiguration
        {
            get { return this.eBranchConfig; }
            set { this.eBranchConfig = value; }
        }

        /// <summary>
        /// PHASE.N reads the neutral field. Every other value, including PHASE.All and PHASE.None,
        /// reads the shared secondary.
        /// </summary>
        public decimal? GetCTSecondary(PHASE ePhase)
        {
            if (ePhase == PHASE.N)
            {
                return dCTSecondaryNeutral;
            }
            else
            {
                return dCTSecondary;
            }
        }
        public void SetCTSecondary(PHASE ePhase, decimal? dValue)
        {
            if (ePhase == PHASE.N)
            {
                dCTSecondaryNeutral = dValue;
            }
            else
            {
                dCTSecondary = dValue;
            }
        }

        /// <summary>
        /// The phase argument is ignored; one VT primary and one VT secondary serve all phases.
        /// </summary>
        public decimal? GetVTPrimary(PHASE ePhase) { return dVTPrimary; }
        public void SetVTPrimary(PHASE ePhase, decimal? dValue) { dVTPrimary = dValue; }

        public decimal? GetVTSecondary(PHASE ePhase) { return dVTSecondary; }
        public void SetVTSecondary(PHASE ePhase, decimal? dValue) { dVTSecondary = dValue; }

        public decimal? PhaseLossVoltageThreshold
        {
            get { return dPhaseLossVoltageThreshold; }
            set { dPhaseLossVoltageThreshold = value; }
        }
        public decimal? PhaseLossImbalanceThreshold
        {
            get { return dPhaseLossImbalanceThreshold; }
            set { dPhaseLossImbalanceThreshold = value; }
        }

        public decimal? MaxSystemPower
        {
            get { return dMaxSystemPower; }
            set { dMaxSystemPower = value; }
        }
        public DispUnits? DisplayUnits
        {
            get { return eDisplayUnits; }
            set { eDisplayUnits = value; }
        }
        
        /// <summary>
        /// The order of the checks decides the result: neutral, then the explicit PHASE.All slot,
        /// then a selected whole circuit, then the selected channel. In aggregate mode,
        /// decimal.MaxValue means the nodes hold different values and null means none is set. For
        /// example, nodes 3, 4 and 5 at 200 return 200; nodes at 200 and unset return
        /// decimal.MaxValue; all unset return null; a circuit with no terminals returns 0.
        /// </summary>
        public decimal? GetCTPrimary(PHASE ePhase)
        {
            decimal dCurrent, dRecent;

            if (ePhase == PHASE.N)
            {
                return dCTPrimaryNeutral;
            }
            else if (ePhase == PHASE.All)
            {
                // PHASE.All as an argument always reads slot 0, whatever channel or circuit
                // is selected.
                return lstCTPrimary[0];
            }
            else if (eSelectPhase == PHASE.All) // Multiple selected channels
            {
                // decimal.MaxValue serves as the marker for "unset", so unset nodes compare equal
                // to each other and different from any stored value.
                dCurrent = dRecent = 0;

                foreach (clsCircuit.xTerminal xLead in objSelectCircuit)
                {
                    if (lstCTPrimary[xLead.Node].HasValue)
                    {
                        dCurrent = lstCTPrimary[xLead.Node].Value;
                    }
                    else
                    {
                        dCurrent = decimal.MaxValue;
                    }

                    // Assumes the enumeration yields FirstNode before any other terminal;
                    // otherwise dRecent is still 0 when the later nodes are compared.
                    if (xLead.Node == objSelectCircuit.FirstNode)
                    {
                        dRecent = dCurrent;
                    }
                    else
                    {
                        if (dCurrent != dRecent)
                        {
                            // The first mismatch ends the scan with the "mixed" marker.
                            return decimal.MaxValue;
                        }
                    }
                }

                // Reached only when every node agreed; all of them unset maps back to null.
                if (dCurrent == decimal.MaxValue)
                {
                    return null;
                }
                else
                {
                    return dCurrent;
                }
            }
            else if (iSelectChannel >= 0)
            {
                // With iSelectChannel at 0 this reads slot 0, the same slot as PHASE.All.
                return lstCTPrimary[this.iSelectChannel];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// The branches mirror GetCTPrimary. With a circuit selected under PHASE.None
        /// (iSelectChannel -1), nothing is written.
        /// </summary>
        public void SetCTPrimary(PHASE ePhase, decimal? dValue)
        {
            if (ePhase == PHASE.N)
            {
                dCTPrimaryNeutral = dValue;
            }
            else if (ePhase == PHASE.All)
            {
                lstCTPrimary[0] = dValue;
            }
            else if (eSelectPhase == PHASE.All)
            {
                // Skips null and both extreme values, so writing back what a mixed or unset
                // aggregate read returned leaves every node unchanged. As a result, the nodes of a
                // whole circuit cannot be cleared to null through this path.
                if (dValue != null && dValue.Value != decimal.MaxValue && dValue.Value != decimal.MinValue)
                {
                    foreach (clsCircuit.xTerminal xLead in objSelectCircuit)
                    {
                        lstCTPrimary[xLead.Node] = dValue;
                    }
                }
            }
            else if (iSelectChannel >= 0)
            {
                lstCTPrimary[this.iSelectChannel] = dValue;
            }
        }

        /// <summary>
        /// Same aggregate rules and markers as GetCTPrimary, but with no neutral case, so PHASE.N
        /// falls through to the selection branches.
        /// </summary>
        public decimal? GetBreakerSize(PHASE ePhase)
        {
            decimal dCurrent, dRecent;

            if (ePhase == PHASE.All)
            {
                return lstBreakerSize[0];
            }
            else if (eSelectPhase == PHASE.All)
            {
                dCurrent = dRecent = 0;

                foreach (clsCircuit.xTerminal xLead in objSelectCircuit)
                {
                    if (lstBreakerSize[xLead.Node].HasValue)
                    {
                        dCurrent = lstBreakerSize[xLead.Node].Value;
                    }
                    else
                    {
                        dCurrent = decimal.MaxValue;
                    }

                    if (xLead.Node == objSelectCircuit.FirstNode)
                    {
                        dRecent = dCurrent;
                    }
                    else
                    {
                        if (dCurrent != dRecent)
                        {
                            return decimal.MaxValue;
                        }
                    }
                }

                if (dCurrent == decimal.MaxValue)
                {
                    return null;
                }
                else
                {
                    return dCurrent;
                }
            }
            else if (iSelectChannel >= 0)
            {
                return lstBreakerSize[this.iSelectChannel];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Mirrors SetCTPrimary without the neutral field; aggregate writes ignore null,
        /// decimal.MaxValue and decimal.MinValue.
        /// </summary>
        public void SetBreakerSize(PHASE ePhase, decimal? dValue)
        {
            if (ePhase == PHASE.All)
            {
                lstBreakerSize[0] = dValue;
            }
            else if (this.eSelectPhase == PHASE.All)
            {
                if (dValue != null && dValue.Value != decimal.MaxValue && dValue.Value != decimal.MinValue)
                {
                    foreach (clsCircuit.xTerminal xLead in objSelectCircuit)
                    {
                        lstBreakerSize[xLead.Node] = dValue;
                    }
                }
            }
            else if (iSelectChannel >= 0)
            {
                lstBreakerSize[this.iSelectChannel] = dValue;
            }
        }
        
        /// <summary>
        /// In aggregate mode the getter returns the shared text only when every node matches. Mixed
        /// and unset both give null, since strings have no separate marker. Comparison uses string
        /// value equality.
        /// </summary>
        public string Location
        {
            get
            {
                string sCurrent, sRecent;

                if (eSelectPhase == PHASE.All)
                {
                    sCurrent = sRecent = null;

                    foreach (clsCircuit.xTerminal xLead in objSelectCircuit)
                    {
                        // Both branches store the node's value, null included, so a null node
                        // compares equal only to another null node.
                        if (lstLocation[xLead.Node] != null)
                        {
                            sCurrent = lstLocation[xLead.Node];
                        }
                        else
                        {
                            sCurrent = null;
                        }

                        if (xLead.Node == objSelectCircuit.FirstNode)
                        {
                            sRecent = sCurrent;
                        }
                        else
                        {
                            if (sCurrent != sRecent)
                            {
                                sCurrent = null;
                                break;
                            }
                        }
                    }

                    return sCurrent;
                }
                else if (iSelectChannel >= 0)
                {
                    return lstLocation[this.iSelectChannel];
                }
                else
                {
                    return null;
                }

            }
            set
            {
                // Unlike the decimal setters, an aggregate write stores any value, null included,
                // at every node of the circuit.
                if (eSelectPhase == PHASE.All)
                {
                    foreach (clsCircuit.xTerminal xLead in objSelectCircuit)
                    {
                        lstLocation[xLead.Node] = value;
                    }
                }
                else if (iSelectChannel >= 0)
                {
                    lstLocation[this.iSelectChannel] = value;
                }
            }
        }

        /// <summary>
        /// Returns the stored instance, not a copy.
        /// </summary>
        public clsDemandConfig GetDemandConfiguration(PARAMETER eParameter)
        {
            if (mapDemandConfigs.ContainsKey(eParameter))
            {
                return mapDemandConfigs[eParameter];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Null removes the entry, a non-null value is stored as a copy, and null for a missing key
        /// does nothing. The pulse and tariff setters follow the same rules.
        /// </summary>
        public void SetDemandConfiguration(PARAMETER eParameter, clsDemandConfig objConfig)
        {
            if (mapDemandConfigs.ContainsKey(eParameter))
            {
                if (objConfig == null)
                {
                    mapDemandConfigs.Remove(eParameter);
                }
                else
                {
                    mapDemandConfigs[eParameter] = new clsDemandConfig(objConfig);
                }
            }
            else
            {
                if (objConfig != null)
                {
                    mapDemandConfigs.Add(eParameter, new clsDemandConfig(objConfig));
                }
            }
        }

        /// <summary>
        /// Null means no pulse output is configured for that number.
        /// </summary>
        public clsPulseConfig GetPulseConfiguration(int iDigitalOut)
        {
            if (mapPulseConfigs.ContainsKey(iDigitalOut))
            {
                return mapPulseConfigs[iDigitalOut];
            }
            else
            {
                return null;
            }
        }
        public void SetPulseConfiguration(int iDigitalOut, clsPulseConfig objConfig)
        {
            if (mapPulseConfigs.ContainsKey(iDigitalOut))
            {
                if (objConfig == null)
                {
                    mapPulseConfigs.Remove(iDigitalOut);
                }
                else
                {
                    mapPulseConfigs[iDigitalOut] = new clsPulseConfig(objConfig);
                }
            }
            else
            {
                if (objConfig != null)
                {
                    mapPulseConfigs.Add(iDigitalOut, new clsPulseConfig(objConfig));
                }
            }
        }

        /// <summary>
        /// A selected channel above 0 wins and the key is ignored. At 0 or -1 the map is searched
        /// by key. Because the test is &gt; 0 here and not &gt;= 0, slot 0 of lstAlarmConfigs is
        /// never read by this method.
        /// </summary>
        public clsAlarmConfig GetAlarmConfiguration(clsAlarmKey objKey)
        {
            if (iSelectChannel > 0)
            {
                return lstAlarmConfigs[iSelectChannel];
            }
            else if (mapAlarmConfigs.ContainsKey(objKey))
            {
                return mapAlarmConfigs[objKey];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// The per-channel path always stores a new copy and has no null branch. The map path
        /// removes, replaces or adds like the other map setters.
        /// </summary>
        public void SetAlarmConfiguration(clsAlarmKey objKey, clsAlarmConfig objConfig)
        {
            if (iSelectChannel > 0)
            {
                lstAlarmConfigs[iSelectChannel] = new clsAlarmConfig(objConfig);
            }
            else
            {
                if (mapAlarmConfigs.ContainsKey(objKey))
                {
                    if (objConfig == null)
                    {
                        mapAlarmConfigs.Remove(objKey);
                    }
                    else
                    {
                        mapAlarmConfigs[objKey] = new clsAlarmConfig(objConfig);
                    }
                }
                else
                {
                    if (objConfig != null)
                    {
                        mapAlarmConfigs.Add(objKey, new clsAlarmConfig(objConfig));
                    }
                }
            }
        }


        /// <summary>
        /// Null means no schedule is stored for that rate.
        /// </summary>
        public clsTariffSchedule GetTariffSchedule(int iRate)
        {
            if (mapTariffSchedule.ContainsKey(iRate))
            {
                return mapTariffSchedule[iRate];
            }
            else
            {
                return null;
            }
        }
        public void SetTariffSchedule(int iRate, clsTariffSchedule objConfig)
        {
            if (mapTariffSchedule.ContainsKey(iRate))
            {
                if (objConfig == null)
                {
                    mapTariffSchedule.Remove(iRate);
                }
                else
                {
                    mapTariffSchedule[iRate] = new clsTariffSchedule(objConfig);
                }
            }
            else
            {
                if (objConfig != null)
                {
                    mapTariffSchedule.Add(iRate, new clsTariffSchedule(objConfig));
                }
            }
        }

        /// <summary>
        /// Null means the switch state was never set; see lstSwitches for the index range.
        /// </summary>
        public bool? GetSwitchState(Switch eSwitch)
        {
            return lstSwitches[(int)eSwitch];
        }
        /// <summary>
        /// Takes a non-null bool, so a switch can return to null only through ClearAll.
        /// </summary>
        public void SetSwitchState(Switch eSwitch, bool bState)
        {
            lstSwitches[(int)eSwitch] = bState;
        }

        public bool? LogEnabled
        {
            get
            {
                return bLogEnabled;
            }
            set
            {
                bLogEnabled = value;
            }
        }
        /// <summary>
        /// The getter returns the stored instance. The setter stores a copy, or null to remove the
        /// setup.
        /// </summary>
        public clsLogSetup LogSetup
        {
            get
            {
                return objLogSetup;
            }
            set
            {
                if (value == null)
                {
                    objLogSetup = null;
                }
                else
                {
                    objLogSetup = new clsLogSetup(value);
                }
            }
        }
        /// <summary>
        /// The setter copies each key into a new list, so later changes to the caller's list do not
        /// affect these settings.
        /// </summary>
        public List<clsReadingKey> LogParameters
        {
            get
            {
                return lstLogReadingKeys;
            }
            set
            {
                if (value == null)
                {
                    lstLogReadingKeys = null;
                }
                else
                {
                    lstLogReadingKeys = new List<clsReadingKey>();
                    foreach (clsReadingKey objKey in value)
                    {
                        lstLogReadingKeys.Add(new clsReadingKey(objKey));
                    }
                }
            }
        }

        /// <summary>
        /// Resets the selection to nothing (channel 0, no circuit, PHASE.None) and empties slots 1
        /// to 99 of every per-channel array. The maps, switches and device-wide values are kept.
        /// </summary>
        public void ClearChannels()
        {
            // Slot 0 is skipped by the loop below; it holds the values set through PHASE.All
            // and is cleared only by ClearAll.
            iSelectChannel = 0;
            objSelectCircuit = null;
            eSelectPhase = PHASE.None;

            for (int i = 1; i < iArraySize; ++i)
            {
                lstCircuitNum[i] = null;
                lstLocation[i] = null;
                lstCTPrimary[i] = null;
                lstBreakerSize[i] = null;
                lstPhaseMap[i] = null;
                lstAlarmConfigs[i] = null;
            }
        }

        /// <summary>
        /// Device-wide values and slot 0 are cleared here; the call at the end then clears slots 1
        /// to 99 and resets the selection.
        /// </summary>
        public void ClearAll()
        {
            bVoltageCT = false;
            bLogEnabled = null;
            objLogSetup = null;

            dNominalFrequency = null;
            dNominalVoltage = null;
            dNominalCurrent = null;
            dNominalPFactor = null;

            dCTPrimaryNeutral = null;
            dCTSecondaryNeutral = null;
            dCTSecondary = null;
            dVTPrimary = null;
            dVTSecondary = null;

            dPhaseLossVoltageThreshold = null;
            dPhaseLossImbalanceThreshold = null;
            dMaxSystemPower = null;

            eBranchConfig = null;
            eDisplayUnits = null;

            lstCircuitNum[0] = null;
            lstLocation[0] = null;
            lstCTPrimary[0] = null;
            lstBreakerSize[0] = null;
            lstPhaseMap[0] = null;
            lstAlarmConfigs[0] = null;

            // Resets every switch to the null "unset" state, not to false.
            for (int i = 0; i < lstSwitches.Length; ++i)
            {
                lstSwitches[i] = null;
            }

            objWiringConfig = null;
            objTariffConfig = null;
            objDemandSyncTime = null;
            mapDemandConfigs.Clear();
            mapPulseConfigs.Clear();
            mapAlarmConfigs.Clear();
            mapTariffSchedule.Clear();
            lstLogReadingKeys = null;

            // Needed for the per-channel slots and the selection, which this method does not reset
            // itself.
            ClearChannels();
        }

        #endregion

        #region Accessors

        /// <summary>
        /// 100, so channel indexes run 1 to 99 and slot 0 is the PHASE.All slot.
        /// </summary>
        public int ArraySize
        {
            get { return iArraySize; }
        }

        public bool IsVoltageCT
        {
            get { return bVoltageCT; }
            set { bVoltageCT = value; }
        }

        /// <summary>
        /// Builds new clsCircuit objects on each call from lstCircuitNum and lstPhaseMap, scanning
        /// channels 1 to 99 in ascending order. For example, channels 3 and 4 both holding circuit
        /// number 7 give one circuit with ID 7 and terminals 3 and 4. Changing the returned
        /// circuits does not change these settings until they are passed back through AddCircuit.
        /// </summary>
        public List<clsCircuit> CircuitList
        {
            get
            {
                List<clsCircuit> lstCircuits = new List<clsCircuit>();
                Dictionary<int, clsCircuit> mapCircuits = new Dictionary<int, clsCircuit>();

                for (int i = 1; i < iArraySize; ++i)
                {
                    if ( lstCircuitNum[i].HasValue )
                    {
                        int iCircuitNum = lstCircuitNum[i].Value;
                        if (!mapCircuits.ContainsKey(iCircuitNum))
                        {
                            mapCircuits.Add(iCircuitNum, new clsCircuit());
                            mapCircuits[iCircuitNum].ID = iCircuitNum;
                        }

                        // A channel without a phase in the map is added as a terminal with no
                        // phase.
                        if (lstPhaseMap[i].HasValue)
                        {
                            mapCircuits[iCircuitNum].AddTerminal(i, lstPhaseMap[i].Value);
                        }
                        else
                        {
                            mapCircuits[iCircuitNum].AddTerminal(i);
                        }
                    }
                }

                foreach (clsCircuit objCircuit in mapCircuits.Values)
                {
                    lstCircuits.Add(objCircuit);
                }

                return lstCircuits;
            }
        }

        /// <summary>
        /// The channel is not range-checked, so a value below 0 or at or above 100 throws
        /// IndexOutOfRangeException on the phase map. A non-zero channel leaves objSelectCircuit as
        /// it was.
        /// </summary>
        public void SelectSource(int iChannel)
        {
            this.iSelectChannel = iChannel;

            // Channel 0 means "nothing selected"; any other channel takes its phase from the phase
            // map, or PHASE.None if it has none.
            if (this.iSelectChannel == 0)
            {
                eSelectPhase = PHASE.None;
                objSelectCircuit = null;
            }
            else
            {
                eSelectPhase = (lstPhaseMap[iChannel] == null ? PHASE.None : lstPhaseMap[iChannel].Value);
            }
        }

        /// <summary>
        /// Selects the whole circuit, so the per-channel accessors work in aggregate mode over its
        /// terminals.
        /// </summary>
        public void SelectSource(clsCircuit objCircuit)
        {
            this.SelectSource(objCircuit, PHASE.All);
        }

        /// <summary>
        /// PHASE.All sets the channel to 0, but the aggregate branches still win because the
        /// accessors test the phase first. PHASE.None sets the channel to -1, so single-channel
        /// getters return null and setters write nothing. Any other phase takes the circuit's node
        /// for that phase. A null circuit clears the selection.
        /// </summary>
        public void SelectSource(clsCircuit objCircuit, PHASE ePhase)
        {
            objSelectCircuit = objCircuit;

            if (objSelectCircuit == null)
            {
                eSelectPhase = PHASE.None;
                iSelectChannel = 0;
            }
            else
            {
                eSelectPhase = ePhase;

                if (ePhase == PHASE.All)
                {
                    iSelectChannel = 0;
                }
                else if (ePhase == PHASE.None)
                {
                    iSelectChannel = -1;
                }
                else
                {
                    iSelectChannel = objSelectCircuit.GetNode(eSelectPhase);
                }
            }
        }

        /// <summary>
        /// Records the circuit ID at each terminal node and, for terminals with a phase, that
        /// phase. A terminal with PHASE.None keeps whatever phase the node already had. Nodes that
        /// held this ID before and are not terminals now are left unchanged. The circuit becomes
        /// objSelectCircuit, but eSelectPhase and iSelectChannel are not changed.
        /// </summary>
        public void AddCircuit(clsCircuit objCircuit)
        {
            objSelectCircuit = objCircuit;

            if (objSelectCircuit != null)
            {
                foreach (clsCircuit.xTerminal xLead in objSelectCircuit)
                {
                    this.lstCircuitNum[xLead.Node] = objSelectCircuit.ID;

                    if (xLead.Phase != PHASE.None)
                    {
                        this.lstPhaseMap[xLead.Node] = xLead.Phase;
                    }
                }
            }
        }

        /// <summary>
        /// The phase of the current selection; PHASE.All means a whole circuit.
        /// </summary>
        public PHASE Phase
        {
            get { return this.eSelectPhase; }
        }

        /// <summary>
        /// In aggregate mode this returns null as soon as a node has no circuit number or two nodes
        /// differ, and returns 0 for a circuit with no terminals. It relies on FirstNode being
        /// enumerated first, as GetCTPrimary does. Otherwise it returns the selected channel's
        /// number, and null for channel -1.
        /// </summary>
        public int? CircuitNumber
        {
            get
            {
                int iCurrent, iRecent;

                if (this.eSelectPhase == PHASE.All)
                {
                    iCurrent = iRecent = 0;

                    foreach (clsCircuit.xTerminal xLead in objSelectCircuit)
                    {
                        if (this.lstCircuitNum[xLead.Node] == null)
                        {
                            return null;
                        }
                        else
                        {
                            iCurrent = this.lstCircuitNum[xLead.Node].Value;
                        }

                        if (xLead.Node == objSelectCircuit.FirstNode)
                        {
                            iRecent = iCurrent;
                        }
                        else
                        {
                            if (iCurrent != iRecent)
                            {
                                return null;
                            }
                        }
                    }

                    return iCurrent;
                }
                else if (iSelectChannel >= 0)
                {
                    return lstCircuitNum[iSelectChannel];
                }
                else
                {
                    return null;
                }

            }
        }
        #endregion
    }

    #endregion
}
