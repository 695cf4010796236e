namespace Instrument
{
    public enum DemandControl
    {
        Thermal,
        Timed,
        Digital,
        Command,
        Clock,
        Slave,
        // demand controls with no member above
        None,
        // names used by the program
        THERMAL = Thermal, Neutral = Thermal, Calculated = Timed, External = Command, PulseInput = Digital
    }
    public enum Demand
    {
        Present,
        PeakIn,
        PeakOut,
        Last,
        Predicted,
        Interval,
        Subinterval,
        // demands with no member above
        Average,
        EventSnapshot,
        PeakAtDemand,
        PeakCumulative,
        // names used by the program
        PRESENT = Present, MAX = PeakIn, Peak = PeakIn, MAX_EXPORT = PeakOut, LAST = Last, PREDICTED = Predicted, INTERVAL = Interval
    }
    public enum DemandBlock
    {
        Fixed,
        Rolling,
        Sliding,
        // names used by the program
        Timestamped = Sliding
    }
    public enum EnergyFlow
    {
        Import,
        Export,
        Net,
        Total,
        Quad1,
        Quad2,
        Quad3,
        Quad4,
        // flows with no member above
        LossImport,
        LossExport,
        FundamentalImport,
        FundamentalExport,
        FundamentalLossImport,
        FundamentalLossExport,
        // names used by the drivers and the program
        Positive = Import, Delivered = Import, Received = Export, DeliveredReceived = Net, Both = Total,
        Q1 = Quad1, Q2 = Quad2, Q3 = Quad3, Q4 = Quad4
    }
    public enum DaysOfWeek
    {
        Everyday,
        Weekdays,
        Weekends,
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday,
        Sunday
    }
    public enum DispUnits
    {
        IEC,
        IEEE,
        // names used by the program
        Metric = IEC, English = IEEE
    }
    public enum TariffControl
    {
        /// <summary>
        /// None is -1 so that Clock, the first real source, keeps the value 0.
        /// </summary>
        None = -1,
        Clock,
        Command,
        Digital,
        // names used by the program
        Internal = Command
    }
    public enum Measurement
    {
        None,
        Instantaneous,
        Limits,
        Demand,
        Accumulated,
        // measurements with no member above
        MaxReference,
        // names used by the program
        PowerQuality = Instantaneous, General = None, MinMax = Limits, Energy = Accumulated, EnergyFlow = Accumulated
    }
    public enum Origin
    {
        Integer,
        Float,
        SunSpec,
        External,
        // origins with no member above
        Total,
        TotalImport,
        TotalExport,
        // names used by the drivers
        Modbus = Integer
    }
    public enum Scope
    {
        Circuit,
        Aux,
        Global,
        // names used by the program
        All = Global, LocalOnly = Circuit
    }
    public enum BranchConfig
    {
        /// <summary>
        /// None is -1 so that TopFeed, the first real layout, keeps the value 0.
        /// </summary>
        None=-1,
        TopFeed,
        BottomFeed,
        Sequential,
        OddEven,
        /// <summary>
        /// SplitOddEven shares its value with TopFeed, so a switch or ToString on a BranchConfig
        /// cannot tell these two names apart.
        /// </summary>
        SplitOddEven = TopFeed,
        /// <summary>
        /// SplitSeq shares its value with Sequential; a switch with case labels for both names
        /// would not compile.
        /// </summary>
        SplitSeq = Sequential,
        /// <summary>
        /// One column of channels in sequence, not split (frmCircuitPanel).
        /// </summary>
        dual = 4,
        // names used by the program; the layouts follow ctlCircuitPanel and frmCircuitPanel
        unknown = None, Undefined = None, SequentialFeed = Sequential, BranchOddEven = SplitOddEven,
        rotary = TopFeed, mbsplit = SplitOddEven, consecutive = BottomFeed, ctdual = BottomFeed,
        paired = Sequential, ctsplit = SplitSeq, unpaired = OddEven, mbdual = OddEven
    }
    public enum Switch
    {
        CTPhaseAssignment,
        RelativePhaseAngle,
        SignedPower,
        SignedPowerFactor,
        FlexByTypePointMap,
        SecondPanelDisabled,
        TwoPhaseTrigPowerCalc,
        RTCDemandSync,
        AddressPerCircuit,
        // names used by the program
        OVERRIDE = CTPhaseAssignment, MCM300_Disable2ndPanel = SecondPanelDisabled, IndividualCircuitAddress = AddressPerCircuit
    }
    public enum EnergyType
    {
        Normal,
        Permanent,
        Tariff,
        Snapshot,
        AccumulatedCost,
        // names used by the drivers and the program
        Primary = Normal, Accumulated = Normal, Delivered = Normal
    }
    public enum MeterCounter
    {
        Startup,
        EnergyReset,
        DemandReset,
        MissedAccumulations,
        ActiveCircuits
    }
    public enum AlarmTrigger
    {
        Either,
        Under,
        Over,
        Imbalance,
        MultiLevel,
        MultiLatch,
        // triggers with no member above
        AverageDemand,
        RMS,
        Present,
        // names used by the drivers and the program
        Alarm = Either, None = Either, LOWER_LIMIT = Under, UPPER_LIMIT = Over,
        Instantaneous = MultiLatch, HighIrmsLatched = MultiLatch, Average = MultiLevel, HighIrms = MultiLevel
    }
    public enum AlarmLevel
    {
        /// <summary>
        /// Levels are signed around Off = 0, so comparing two levels orders them from LLow up to
        /// On.
        /// </summary>
        On=3,
        HHigh=2,
        High=1,
        Off=0,
        Low=-1,
        LLow=-2,
        /// <summary>
        /// Every level at once, as asked of clsAlarmStatus.
        /// </summary>
        All=4,
        // names used by the drivers and the program
        NormalOpen = Off, Normal = Off, HighHigh = HHigh, LowLow = LLow
    }
    public enum AlarmParam
    {
        State, Count, Resets, NoAck, Enabled,
        // names used by the program
        STATE = State, Status = State, Engaged = State, Counter = Count, ResetCounter = Resets, Present = NoAck
    }
    public enum AlarmPriority
    {
        None = 0,
        Low = 1,
        Medium = 2,
        High = 3,
    }
}
