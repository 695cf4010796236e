namespace Instrument
{
    public enum DemandControl
    {
        Thermal,
        Timed,
        Digital,
        Command,
        Clock,
        Slave
    }
    public enum Demand
    {
        Present,
        PeakIn,
        PeakOut,
        Last,
        Predicted,
        Interval,
        Subinterval
    }
    public enum DemandBlock
    {
        Fixed,
        Rolling,
        Sliding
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
        Quad4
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
        IEEE
    }
    public enum TariffControl
    {
        /// <summary>
        /// None is -1 so that Clock, the first real source, keeps the value 0.
        /// </summary>
        None = -1,
        Clock,
        Command,
        Digital
    }
    public enum Measurement
    {
        None,
        Instantaneous,
        Limits,
        Demand,
        Accumulated
    }
    public enum Origin
    {
        Integer,
        Float,
        SunSpec,
        External
    }
    public enum Scope
    {
        Circuit,
        Aux,
        Global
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
        SplitSeq = Sequential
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
        AddressPerCircuit
    }
    public enum EnergyType
    {
        Normal,
        Permanent,
        Tariff,
        Snapshot
    }
    public enum MeterCounter
    {
        Startup,
        EnergyReset,
        DemandReset,
        MissedAccumulations
    }
    public enum AlarmTrigger
    {
        Either,
        Under,
        Over,
        Imbalance,
        MultiLevel,
        MultiLatch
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
        LLow=-2
    }
    public enum AlarmParam
    {
        State, Count, Resets, NoAck, Enabled
    }
    public enum AlarmPriority
    {
        None = 0,
        Low = 1,
        Medium = 2,
        High = 3,
    }
}
