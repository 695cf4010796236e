/*
 * Defines an E20 variant that swaps in the E20 data log, appends "-Uni" to the model name at
 * startup and builds its own register map. InitRegisterMap chooses between two tables by the map's
 * Interface. The MultiKEY table makes one SetData call per key. The other table first enables
 * LogCapability, then gives most keys an untyped call followed by a typed one. In both tables
 * SetKey comes before the SetData calls for that key. PhaseCount, PhaseSpacing and ScaleConstant
 * are changed between entries and stay in force until set again, so the order of the lines
 * matters.
 */
using System;
using Interface;

namespace Instrument
{
    /// <summary>
    /// Variant of PelraroE20 that uses the E20 data log and marks its model name with a "-Uni"
    /// suffix.
    /// </summary>
    public class PelraroE20_Uni : PelraroE20
    {
        /// <summary>
        /// Runs the base constructor first, then assigns a clsDataLogE20 bound to this instance, so
        /// the E20 log replaces whatever objDataLog the base left.
        /// </summary>
        public PelraroE20_Uni() : base()
        {
            objDataLog = new clsDataLogE20(this);
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the E20 log is already in place before the
        /// given ID strings are stored in lstDeviceID.
        /// </summary>
        public PelraroE20_Uni(string[] lstIDStrings)
            : this()
        {
            lstDeviceID = lstIDStrings;
        }

        /// <summary>
        /// Runs only while IsInitialized is false. It calls base.Startup and then appends "-Uni" to
        /// Model, so the suffix follows whatever value base.Startup leaves in Model.
        /// </summary>
        public override void Startup()
        {
            if (!IsInitialized)
            {
                base.Startup();
                this.Model += "-Uni";
            }
        }

        /// <summary>
        /// Builds a new map from the link type and 1, then fills it from the table that matches
        /// objRegisterMap.Interface.
        /// </summary>
        protected override void InitRegisterMap()
        {
            this.objRegisterMap = new clsRegisterMap(this.objLink.Type, 1);
            // MultiKEY table. Among the plain readings the second arguments step by 3: Import 18,
            // 21 and 24, then Power 27, 30 and 33, PowerFactor 36, Voltage 39, VoltageLL 42 and
            // Current 45.
            if (objRegisterMap.Interface == INTERFACE.MultiKEY)
            {
                objRegisterMap.SetKey(PARAMETER.PowerFactor);
                objRegisterMap.SetData(7, 36);
                objRegisterMap.SetKey(PARAMETER.Voltage);
                objRegisterMap.SetData(8, 39);
                objRegisterMap.SetKey(PARAMETER.VoltageLL);
                objRegisterMap.SetData(9, 42);

                // PhaseCount is raised to 4 only around Current and set back to 3 straight after.
                // Current is therefore the only key here registered with four phases.
                objRegisterMap.PhaseCount = 4;
                objRegisterMap.SetKey(PARAMETER.Current);
                objRegisterMap.SetData(10, 45);
                objRegisterMap.PhaseCount = 3;

                objRegisterMap.SetKey(PARAMETER.Frequency);
                // Frequency passes -1 as its second argument. The two fundamentals and the six
                // demand entries below do the same.
                objRegisterMap.SetData(11, -1);
                // The Minimum and Maximum entries that follow use PhaseSpacing 2. Each Maximum's
                // second argument is one above its Minimum's, and consecutive keys step by 6 (182,
                // 188, 194, 200), so the pairs interleave.
                objRegisterMap.PhaseSpacing = 2;
                objRegisterMap.SetKey(PARAMETER.PowerFactor, RANGE.Minimum);
                objRegisterMap.SetData(156, 182);
                objRegisterMap.SetKey(PARAMETER.PowerFactor, RANGE.Maximum);
                objRegisterMap.SetData(157, 183);
                objRegisterMap.SetKey(PARAMETER.Voltage, RANGE.Minimum);
                objRegisterMap.SetData(158, 188);
                objRegisterMap.SetKey(PARAMETER.Voltage, RANGE.Maximum);
                objRegisterMap.SetData(159, 189);
                objRegisterMap.SetKey(PARAMETER.VoltageLL, RANGE.Minimum);
                objRegisterMap.SetData(160, 194);
                objRegisterMap.SetKey(PARAMETER.VoltageLL, RANGE.Maximum);
                objRegisterMap.SetData(161, 195);

                // Current's range pair again uses four phases. Afterwards PhaseCount returns to 3
                // and PhaseSpacing returns to 1 for the fundamentals and the power entries.
                objRegisterMap.PhaseCount = 4;
                objRegisterMap.SetKey(PARAMETER.Current, RANGE.Minimum);
                objRegisterMap.SetData(162, 200);
                objRegisterMap.SetKey(PARAMETER.Current, RANGE.Maximum);
                objRegisterMap.SetData(163, 201);
                objRegisterMap.PhaseCount = 3;
                objRegisterMap.PhaseSpacing = 1;

                // The extra SetKey argument, 1 or 2, separates the two VoltageFundamental entries,
                // whose first arguments are 2001 and 2002.
                objRegisterMap.SetKey(PARAMETER.VoltageFundamental, 1);
                objRegisterMap.SetData(2001, -1);
                objRegisterMap.SetKey(PARAMETER.VoltageFundamental, 2);
                objRegisterMap.SetData(2002, -1);

                // ScaleConstant is set to 3 before the power, energy and demand entries and is not
                // changed again in this branch.
                objRegisterMap.ScaleConstant = 3;
                objRegisterMap.SetKey(PARAMETER.Power);
                objRegisterMap.SetData(4, 27);
                objRegisterMap.SetKey(PARAMETER.ReactivePower);
                objRegisterMap.SetData(5, 30);
                objRegisterMap.SetKey(PARAMETER.ApparentPower);
                objRegisterMap.SetData(6, 33);

                // This block interleaves like the earlier range block. The Power, ReactivePower
                // and ApparentPower ranges start at 164, 170 and 176, each 6 apart, and the
                // PowerFactor range continues the sequence at 182.
                objRegisterMap.PhaseSpacing = 2;
                objRegisterMap.SetKey(PARAMETER.Power, RANGE.Minimum);
                objRegisterMap.SetData(150, 164);
                objRegisterMap.SetKey(PARAMETER.Power, RANGE.Maximum);
                objRegisterMap.SetData(151, 165);
                objRegisterMap.SetKey(PARAMETER.ReactivePower, RANGE.Minimum);
                objRegisterMap.SetData(152, 170);
                objRegisterMap.SetKey(PARAMETER.ReactivePower, RANGE.Maximum);
                objRegisterMap.SetData(153, 171);
                objRegisterMap.SetKey(PARAMETER.ApparentPower, RANGE.Minimum);
                objRegisterMap.SetData(154, 176);
                objRegisterMap.SetKey(PARAMETER.ApparentPower, RANGE.Maximum);
                objRegisterMap.SetData(155, 177);

                // PhaseSpacing returns to 1 for the Import energy entries and the Present and
                // PeakIn demand entries, whose first arguments run 1 to 3 and 12 to 17.
                objRegisterMap.PhaseSpacing = 1;
                objRegisterMap.SetKey(PARAMETER.Power, EnergyFlow.Import);
                objRegisterMap.SetData(1, 18);
                objRegisterMap.SetKey(PARAMETER.ReactivePower, EnergyFlow.Import);
                objRegisterMap.SetData(2, 21);
                objRegisterMap.SetKey(PARAMETER.ApparentPower, EnergyFlow.Import);
                objRegisterMap.SetData(3, 24);
                objRegisterMap.SetKey(PARAMETER.Power, Demand.Present);
                objRegisterMap.SetData(12, -1);
                objRegisterMap.SetKey(PARAMETER.ReactivePower, Demand.Present);
                objRegisterMap.SetData(13, -1);
                objRegisterMap.SetKey(PARAMETER.ApparentPower, Demand.Present);
                objRegisterMap.SetData(14, -1);
                objRegisterMap.SetKey(PARAMETER.Power, Demand.PeakIn);
                objRegisterMap.SetData(15, -1);
                objRegisterMap.SetKey(PARAMETER.ReactivePower, Demand.PeakIn);
                objRegisterMap.SetData(16, -1);
                objRegisterMap.SetKey(PARAMETER.ApparentPower, Demand.PeakIn);
                objRegisterMap.SetData(17, -1);
            }
            else
            {
                // Other interfaces. LogCapability is switched on first, then most keys get an
                // untyped SetData(a, b) followed by a typed SetData. Untyped first arguments step
                // by 2 (1537, 1539 ... 1569). Typed Int16 first arguments step by 1 (1031 to
                // 1044), while UInt32 ones step by 2 (1025, 1027, 1029 and 1048, 1050).
                objRegisterMap.LogCapability(true, true);
                objRegisterMap.SetKey(PARAMETER.PowerFactor);
                objRegisterMap.SetData(1549, 1625);
                // PowerFactor and Frequency pass -1 where other Int16 entries pass a REG_SCALE
                // constant, plus an extra trailing value: -4 here and -2 for Frequency.
                objRegisterMap.SetData(typeof(Int16), 1034, 1083, -1, -4);
                objRegisterMap.SetKey(PARAMETER.Voltage);
                objRegisterMap.SetData(1551, 1631);
                objRegisterMap.SetData(typeof(Int16), 1035, 1086, REG_SCALE_V);
                objRegisterMap.SetKey(PARAMETER.VoltageLL);
                objRegisterMap.SetData(1553, 1637);
                objRegisterMap.SetData(typeof(Int16), 1036, 1089, REG_SCALE_V);
                // As in the MultiKEY table, only Current uses PhaseCount 4. Its range pair below
                // is the only one whose second arguments differ by 8 (1775, 1783) instead of 6.
                objRegisterMap.PhaseCount = 4;
                objRegisterMap.SetKey(PARAMETER.Current);
                objRegisterMap.SetData(1555, 1643);
                objRegisterMap.SetData(typeof(Int16), 1037, 1092, REG_SCALE_I);
                objRegisterMap.PhaseCount = 3;
                objRegisterMap.SetKey(PARAMETER.Frequency);
                objRegisterMap.SetData(1557, -1);
                objRegisterMap.SetData(typeof(Int16), 1038, -1, -1, -2);
                // The range entries' untyped first arguments rise by 2, from 1675 (Power minimum)
                // to 1701 (Current maximum). Their typed first arguments rise by 1, from 1108 to
                // 1121.
                objRegisterMap.SetKey(PARAMETER.PowerFactor, RANGE.Minimum);
                objRegisterMap.SetData(1687, 1739);
                objRegisterMap.SetData(typeof(Int16), 1114, 1140, -1, -4);
                objRegisterMap.SetKey(PARAMETER.PowerFactor, RANGE.Maximum);
                objRegisterMap.SetData(1689, 1745);
                objRegisterMap.SetData(typeof(Int16), 1115, 1143, -1, -4);
                objRegisterMap.SetKey(PARAMETER.Voltage, RANGE.Minimum);
                objRegisterMap.SetData(1691, 1751);
                objRegisterMap.SetData(typeof(Int16), 1116, 1146, REG_SCALE_V);
                objRegisterMap.SetKey(PARAMETER.Voltage, RANGE.Maximum);
                objRegisterMap.SetData(1693, 1757);
                objRegisterMap.SetData(typeof(Int16), 1117, 1149, REG_SCALE_V);
                objRegisterMap.SetKey(PARAMETER.VoltageLL, RANGE.Minimum);
                objRegisterMap.SetData(1695, 1763);
                objRegisterMap.SetData(typeof(Int16), 1118, 1152, REG_SCALE_V);
                objRegisterMap.SetKey(PARAMETER.VoltageLL, RANGE.Maximum);
                objRegisterMap.SetData(1697, 1769);
                objRegisterMap.SetData(typeof(Int16), 1119, 1155, REG_SCALE_V);
                objRegisterMap.PhaseCount = 4;
                objRegisterMap.SetKey(PARAMETER.Current, RANGE.Minimum);
                objRegisterMap.SetData(1699, 1775);
                objRegisterMap.SetData(typeof(Int16), 1120, 1158, REG_SCALE_I);
                objRegisterMap.SetKey(PARAMETER.Current, RANGE.Maximum);
                objRegisterMap.SetData(1701, 1783);
                objRegisterMap.SetData(typeof(Int16), 1121, 1162, REG_SCALE_I);
                objRegisterMap.PhaseCount = 3;
                // Both fundamentals are typed UInt32 and pass -1 as the last two typed arguments.
                objRegisterMap.SetKey(PARAMETER.VoltageFundamental, 1);
                objRegisterMap.SetData(1577, -1);
                objRegisterMap.SetData(typeof(UInt32), 1048, -1, -1);
                objRegisterMap.SetKey(PARAMETER.VoltageFundamental, 2);
                objRegisterMap.SetData(1579, -1);
                objRegisterMap.SetData(typeof(UInt32), 1050, -1, -1);

                objRegisterMap.ScaleConstant = 3;
                objRegisterMap.SetKey(PARAMETER.Power);
                objRegisterMap.SetData(1543, 1607);
                objRegisterMap.SetData(typeof(Int16), 1031, 1074, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.ReactivePower);
                objRegisterMap.SetData(1545, 1613);
                objRegisterMap.SetData(typeof(Int16), 1032, 1077, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.ApparentPower);
                objRegisterMap.SetData(1547, 1619);
                objRegisterMap.SetData(typeof(Int16), 1033, 1080, REG_SCALE_W);

                objRegisterMap.SetKey(PARAMETER.Power, RANGE.Minimum);
                objRegisterMap.SetData(1675, 1703);
                objRegisterMap.SetData(typeof(Int16), 1108, 1122, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.Power, RANGE.Maximum);
                objRegisterMap.SetData(1677, 1709);
                objRegisterMap.SetData(typeof(Int16), 1109, 1125, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.ReactivePower, RANGE.Minimum);
                objRegisterMap.SetData(1679, 1715);
                objRegisterMap.SetData(typeof(Int16), 1110, 1128, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.ReactivePower, RANGE.Maximum);
                objRegisterMap.SetData(1681, 1721);
                objRegisterMap.SetData(typeof(Int16), 1111, 1131, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.ApparentPower, RANGE.Minimum);
                objRegisterMap.SetData(1683, 1727);
                objRegisterMap.SetData(typeof(Int16), 1112, 1134, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.ApparentPower, RANGE.Maximum);
                objRegisterMap.SetData(1685, 1733);
                objRegisterMap.SetData(typeof(Int16), 1113, 1137, REG_SCALE_W);

                // This entry has a typed call but no untyped one, and it is the only key that
                // combines a QUALITY with a RANGE. It has no counterpart in the MultiKEY table.
                objRegisterMap.SetKey(PARAMETER.Power, QUALITY.Peak, RANGE.Maximum);
                objRegisterMap.SetData(typeof(Int16), 4185, -1);

                objRegisterMap.SetKey(PARAMETER.Power, EnergyFlow.Import);
                objRegisterMap.SetData(1537, 1589);
                // Energy entries are typed UInt32 with REG_SCALE_E, which is why their typed first
                // arguments step by 2.
                objRegisterMap.SetData(typeof(UInt32), 1025, 1056, REG_SCALE_E);
                objRegisterMap.SetKey(PARAMETER.ReactivePower, EnergyFlow.Import);
                objRegisterMap.SetData(1539, 1595);
                objRegisterMap.SetData(typeof(UInt32), 1027, 1062, REG_SCALE_E);
                objRegisterMap.SetKey(PARAMETER.ApparentPower, EnergyFlow.Import);
                objRegisterMap.SetData(1541, 1601);
                objRegisterMap.SetData(typeof(UInt32), 1029, 1068, REG_SCALE_E);
                // Demand entries pass -1 as the second argument in both calls and keep only the
                // REG_SCALE_W scale.
                objRegisterMap.SetKey(PARAMETER.Power, Demand.Present);
                objRegisterMap.SetData(1559, -1);
                objRegisterMap.SetData(typeof(Int16), 1039, -1, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.ReactivePower, Demand.Present);
                objRegisterMap.SetData(1561, -1);
                objRegisterMap.SetData(typeof(Int16), 1040, -1, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.ApparentPower, Demand.Present);
                objRegisterMap.SetData(1563, -1);
                objRegisterMap.SetData(typeof(Int16), 1041, -1, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.Power, Demand.PeakIn);
                objRegisterMap.SetData(1565, -1);
                objRegisterMap.SetData(typeof(Int16), 1042, -1, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.ReactivePower, Demand.PeakIn);
                objRegisterMap.SetData(1567, -1);
                objRegisterMap.SetData(typeof(Int16), 1043, -1, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.ApparentPower, Demand.PeakIn);
                objRegisterMap.SetData(1569, -1);
                objRegisterMap.SetData(typeof(Int16), 1044, -1, REG_SCALE_W);
            }
        }

    }
}
