/* Libraries and Namespace inclusions Specific to this module (if any) */

namespace Instrument
{ 
    /// <summary>
    /// Series E20 Verisys bi-directional power meter
    /// </summary>
    public class PelraroE20_Bi : PelraroE20 
    {
        /// <summary>
        /// Constructor class for a series E20 Verisys power meter
        /// </summary>
        public PelraroE20_Bi()
        {
            objDataLog = new clsDataLogE20(this);
        }


        /// <summary>
        /// Constructor class for a series E20 Verisys power meter
        /// </summary>
        /// <param name="lstIDStrings">List of possible device ID strings to identify a device</param>
        public PelraroE20_Bi(string[] lstIDStrings)
            : this()
        {
            this.lstDeviceID = lstIDStrings;
        }


        #if !IO_2010
        /// <summary>
        /// Initialization method for the module tp be called when all modules are assembled into definitions file
        /// </summary>
        public override void Startup()
        {
            if (IsInitialized == false)
            {
                base.Startup();     // Be sure and call Motor Ready Startup as part of Startup Method
                Model = Model + "-Bi";

                SetAttributes(new MeterAttribute[] { MeterAttribute.Bidirectional, MeterAttribute.Quadrants });
            }
        }
        #endif

        /// <summary>
        /// Initializes the register map
        /// </summary>
        protected override void InitRegisterMap()
        {
            objRegisterMap = new clsRegisterMap(objLink.Type, 1);

            if (objRegisterMap.Interface == Interface.INTERFACE.VERISYS)
            {// VERISYS INTERFACE

                // VOLTAGE
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LN_THD);
                objRegisterMap.SetData(61, 101);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LN);
                objRegisterMap.SetData(8, 39);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LL);
                objRegisterMap.SetData(9, 42);
                objRegisterMap.PhaseCount = 4;
                objRegisterMap.SetKey(PARAMETER.CURRENT);
                objRegisterMap.SetData(10, 45);
                objRegisterMap.PhaseCount = 3;
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_ANGLE);
                objRegisterMap.SetData(11, -1);
                objRegisterMap.PhaseSpacing = 2; // (ALTERNATE / SINGLE)

                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LN_THD, RANGE.SINGLE);
                objRegisterMap.SetData(212, 226);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LN_THD, RANGE.ALTERNATE);
                objRegisterMap.SetData(213, 227);
                objRegisterMap.PhaseSpacing = 1; // (ALTERNATE / SINGLE)

                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LL, QUALITY.NOMINAL);
                objRegisterMap.SetData(-1, 104);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LL, QUALITY.MIN);
                objRegisterMap.SetData(-1, 107);
                objRegisterMap.SetKey(PARAMETER.CURRENT, QUALITY.MIN);
                objRegisterMap.SetData(-1, 110);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LN_MEAN, QUALITY.CURRENT);
                objRegisterMap.SetData(-1, 113);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LL, QUALITY.AVERAGE);
                objRegisterMap.SetData(116, 117);
                objRegisterMap.SetKey(PARAMETER.CURRENT, QUALITY.AVERAGE);
                objRegisterMap.SetData(120, 121);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LN, QUALITY.MAX);
                objRegisterMap.SetData(124, 125);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LL, QUALITY.MAX);
                objRegisterMap.SetData(128, 129);
                objRegisterMap.PhaseCount = 4;
                objRegisterMap.SetKey(PARAMETER.CURRENT, QUALITY.MAX);
                objRegisterMap.SetData(132, 133);
                objRegisterMap.PhaseCount = 3;


                objRegisterMap.PhaseSpacing = 2; // (ALTERNATE / SINGLE)
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LL, QUALITY.MIN, RANGE.SINGLE);
                objRegisterMap.SetData(-1, 232);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LL, QUALITY.MIN, RANGE.ALTERNATE);
                objRegisterMap.SetData(-1, 233);
                objRegisterMap.SetKey(PARAMETER.CURRENT, QUALITY.MIN, RANGE.SINGLE);
                objRegisterMap.SetData(-1, 238);
                objRegisterMap.SetKey(PARAMETER.CURRENT, QUALITY.MIN, RANGE.ALTERNATE);
                objRegisterMap.SetData(-1, 239);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LN_MEAN, QUALITY.CURRENT, RANGE.SINGLE);
                objRegisterMap.SetData(-1, 244);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LN_MEAN, QUALITY.CURRENT, RANGE.ALTERNATE);
                objRegisterMap.SetData(-1, 245);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LL, QUALITY.AVERAGE, RANGE.SINGLE);
                objRegisterMap.SetData(250, 252);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LL, QUALITY.AVERAGE, RANGE.ALTERNATE);
                objRegisterMap.SetData(251, 253);
                objRegisterMap.SetKey(PARAMETER.CURRENT, QUALITY.AVERAGE, RANGE.SINGLE);
                objRegisterMap.SetData(258, 260);
                objRegisterMap.SetKey(PARAMETER.CURRENT, QUALITY.AVERAGE, RANGE.ALTERNATE);
                objRegisterMap.SetData(259, 261);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LN, QUALITY.MAX, RANGE.SINGLE);
                objRegisterMap.SetData(266, 268);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LN, QUALITY.MAX, RANGE.ALTERNATE);
                objRegisterMap.SetData(267, 269);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LL, QUALITY.MAX, RANGE.SINGLE);
                objRegisterMap.SetData(274, 276);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LL, QUALITY.MAX, RANGE.ALTERNATE);
                objRegisterMap.SetData(275, 277);
                objRegisterMap.PhaseCount = 4;
                objRegisterMap.SetKey(PARAMETER.CURRENT, QUALITY.MAX, RANGE.SINGLE);
                objRegisterMap.SetData(282, 284);
                objRegisterMap.SetKey(PARAMETER.CURRENT, QUALITY.MAX, RANGE.ALTERNATE);
                objRegisterMap.SetData(283, 285);
                objRegisterMap.PhaseCount = 3;

                objRegisterMap.PhaseSpacing = 1; // (ALTERNATE / SINGLE)


                // FREQUENCY
                objRegisterMap.SetKey(PARAMETER.FREQUENCY, 1);
                objRegisterMap.SetData(2001, -1);
                objRegisterMap.SetKey(PARAMETER.FREQUENCY, 2);
                objRegisterMap.SetData(2002, -1);


                // POWER

                objRegisterMap.ScaleConstant = 3;
                objRegisterMap.SetKey(PARAMETER.REAL_POWER);
                objRegisterMap.SetData(59, 95);
                objRegisterMap.SetKey(PARAMETER.REACTIVE_POWER);
                objRegisterMap.SetData(60, 98);
                objRegisterMap.SetKey(PARAMETER.APPARENT_POWER);
                objRegisterMap.SetData(6, 33);
                objRegisterMap.PhaseSpacing = 2; // (ALTERNATE / SINGLE)

                objRegisterMap.SetKey(PARAMETER.REAL_POWER, RANGE.SINGLE);
                objRegisterMap.SetData(208, 214);
                objRegisterMap.SetKey(PARAMETER.REAL_POWER, RANGE.ALTERNATE);
                objRegisterMap.SetData(209, 215);
                objRegisterMap.SetKey(PARAMETER.REACTIVE_POWER, RANGE.SINGLE);
                objRegisterMap.SetData(210, 220);
                objRegisterMap.SetKey(PARAMETER.REACTIVE_POWER, RANGE.ALTERNATE);
                objRegisterMap.SetData(211, 221);
                objRegisterMap.SetKey(PARAMETER.APPARENT_POWER, RANGE.SINGLE);
                objRegisterMap.SetData(154, 176);
                objRegisterMap.SetKey(PARAMETER.APPARENT_POWER, RANGE.ALTERNATE);
                objRegisterMap.SetData(155, 177);
                
                objRegisterMap.PhaseSpacing = 1; // (ALTERNATE / SINGLE)

                // ENERGY
                objRegisterMap.SetKey(PARAMETER.REAL_POWER, EnergyFlow.Net);
                objRegisterMap.SetData(49, -1);
                objRegisterMap.SetKey(PARAMETER.REAL_POWER, EnergyFlow.Import);
                objRegisterMap.SetData(50, 71);
                objRegisterMap.SetKey(PARAMETER.REAL_POWER, EnergyFlow.Export);
                objRegisterMap.SetData(51, 74);
                objRegisterMap.SetKey(PARAMETER.REACTIVE_POWER, EnergyFlow.Quad1);
                objRegisterMap.SetData(52, 77);
                objRegisterMap.SetKey(PARAMETER.REACTIVE_POWER, EnergyFlow.Quad2);
                objRegisterMap.SetData(53, 80);
                objRegisterMap.SetKey(PARAMETER.REACTIVE_POWER, EnergyFlow.Quad3);
                objRegisterMap.SetData(54, 83);
                objRegisterMap.SetKey(PARAMETER.REACTIVE_POWER, EnergyFlow.Quad4);
                objRegisterMap.SetData(55, 86);
                objRegisterMap.SetKey(PARAMETER.APPARENT_POWER, EnergyFlow.Net);
                objRegisterMap.SetData(56, -1);
                objRegisterMap.SetKey(PARAMETER.APPARENT_POWER, EnergyFlow.Import);
                objRegisterMap.SetData(57, 89);
                objRegisterMap.SetKey(PARAMETER.APPARENT_POWER, EnergyFlow.Export);
                objRegisterMap.SetData(58, 92);


                // DEMAND 
                objRegisterMap.SetKey(PARAMETER.REAL_POWER, Demand.Present);
                objRegisterMap.SetData(62, -1);
                objRegisterMap.SetKey(PARAMETER.REACTIVE_POWER, Demand.Present);
                objRegisterMap.SetData(63, -1);
                objRegisterMap.SetKey(PARAMETER.APPARENT_POWER, Demand.Present);
                objRegisterMap.SetData(64, -1);
                objRegisterMap.SetKey(PARAMETER.REAL_POWER, Demand.PeakIn);
                objRegisterMap.SetData(65, -1);
                objRegisterMap.SetKey(PARAMETER.REACTIVE_POWER, Demand.PeakIn);
                objRegisterMap.SetData(66, -1);
                objRegisterMap.SetKey(PARAMETER.APPARENT_POWER, Demand.PeakIn);
                objRegisterMap.SetData(67, -1);
                objRegisterMap.SetKey(PARAMETER.REAL_POWER, Demand.PeakOut);
                objRegisterMap.SetData(68, -1);
                objRegisterMap.SetKey(PARAMETER.REACTIVE_POWER, Demand.PeakOut);
                objRegisterMap.SetData(69, -1);
                objRegisterMap.SetKey(PARAMETER.APPARENT_POWER, Demand.PeakOut);
                objRegisterMap.SetData(70, -1);
            }
            else
            {// MODBUS
                objRegisterMap.LogCapability(true, true);

                // VOLTAGE
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LN_THD);
                objRegisterMap.SetData(2587, 2687);
                objRegisterMap.SetData(typeof(short), 2072, 2148, -1, -4);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LN);
                objRegisterMap.SetData(2589, 2693);
                objRegisterMap.SetData(typeof(short), 2073, 2151, REG_SCALE_V);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LL);
                objRegisterMap.SetData(2591, 2699);
                objRegisterMap.SetData(typeof(short), 2074, 2154, REG_SCALE_V);
                objRegisterMap.PhaseCount = 4;
                objRegisterMap.SetKey(PARAMETER.CURRENT);
                objRegisterMap.SetData(2593, 2705);
                objRegisterMap.SetData(typeof(short), 2075, 2157, REG_SCALE_I);
                objRegisterMap.PhaseCount = 3;
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_ANGLE);
                objRegisterMap.SetData(2595, -1);
                objRegisterMap.SetData(typeof(short), 2076, -1, -1, -2);

                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LN_THD, RANGE.SINGLE);
                objRegisterMap.SetData(2749, 2801);
                objRegisterMap.SetData(typeof(short), 2179, 2205, -1, -4);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LN_THD, RANGE.ALTERNATE);
                objRegisterMap.SetData(2751, 2807);
                objRegisterMap.SetData(typeof(short), 2180, 2208, -1, -4);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LN, RANGE.SINGLE);
                objRegisterMap.SetData(2753, 2813);
                objRegisterMap.SetData(typeof(short), 2181, 2211, REG_SCALE_V);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LN, RANGE.ALTERNATE);
                objRegisterMap.SetData(2755, 2819);
                objRegisterMap.SetData(typeof(short), 2182, 2214, REG_SCALE_V);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LL, RANGE.SINGLE);
                objRegisterMap.SetData(2757, 2825);
                objRegisterMap.SetData(typeof(short), 2183, 2217, REG_SCALE_V);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LL, RANGE.ALTERNATE);
                objRegisterMap.SetData(2759, 2831);
                objRegisterMap.SetData(typeof(short), 2184, 2220, REG_SCALE_V);
                objRegisterMap.PhaseCount = 4;
                objRegisterMap.SetKey(PARAMETER.CURRENT, RANGE.SINGLE);
                objRegisterMap.SetData(2761, 2837);
                objRegisterMap.SetData(typeof(short), 2185, 2223, REG_SCALE_I);
                objRegisterMap.SetKey(PARAMETER.CURRENT, RANGE.ALTERNATE);
                objRegisterMap.SetData(2763, 2845);
                objRegisterMap.SetData(typeof(short), 2186, 2227, REG_SCALE_I);
                objRegisterMap.PhaseCount = 3;


                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LL, QUALITY.NOMINAL);
                objRegisterMap.SetData(-1, 3585);
                objRegisterMap.SetData(typeof(short), -1, 3073, -1);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LL, QUALITY.MIN);
                objRegisterMap.SetData(-1, 3591);
                objRegisterMap.SetData(typeof(short), -1, 3076, -1, -1);
                objRegisterMap.SetKey(PARAMETER.CURRENT, QUALITY.MIN);
                objRegisterMap.SetData(-1, 3599);
                objRegisterMap.SetData(typeof(short), -1, 3080, -1, -1);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LN_MEAN, QUALITY.CURRENT);
                objRegisterMap.SetData(-1, 3607);
                objRegisterMap.SetData(typeof(short), -1, 3084, -1, -1);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LL, QUALITY.AVERAGE);
                objRegisterMap.SetData(3615, 3617);
                objRegisterMap.SetData(typeof(short), 3088, 3089, -1, -2);
                objRegisterMap.SetKey(PARAMETER.CURRENT, QUALITY.AVERAGE);
                objRegisterMap.SetData(3623, 3625);
                objRegisterMap.SetData(typeof(short), 3092, 3093, -1, -2);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LN, QUALITY.MAX);
                objRegisterMap.SetData(3633, 3635);
                objRegisterMap.SetData(typeof(short), 3097, 3098, -1, -1);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LL, QUALITY.MAX);
                objRegisterMap.SetData(3641, 3643);
                objRegisterMap.SetData(typeof(short), 3101, 3102, -1, -1);
                objRegisterMap.PhaseCount = 4;
                objRegisterMap.SetKey(PARAMETER.CURRENT, QUALITY.MAX);
                objRegisterMap.SetData(3649, 3651);
                objRegisterMap.SetData(typeof(short), 3105, 3106, -1, -1);
                objRegisterMap.PhaseCount = 3;


                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LL, QUALITY.MIN, RANGE.SINGLE);
                objRegisterMap.SetData(-1, 3685);
                objRegisterMap.SetData(typeof(short), -1, 3123, -1, -1);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LL, QUALITY.MIN, RANGE.ALTERNATE);
                objRegisterMap.SetData(-1, 3693);
                objRegisterMap.SetData(typeof(short), -1, 3127, -1, -1);
                objRegisterMap.SetKey(PARAMETER.CURRENT, QUALITY.MIN, RANGE.SINGLE);
                objRegisterMap.SetData(-1, 3701);
                objRegisterMap.SetData(typeof(short), -1, 3131, -1, -1);
                objRegisterMap.SetKey(PARAMETER.CURRENT, QUALITY.MIN, RANGE.ALTERNATE);
                objRegisterMap.SetData(-1, 3709);
                objRegisterMap.SetData(typeof(short), -1, 3135, -1, -1);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LN_MEAN, QUALITY.CURRENT, RANGE.SINGLE);
                objRegisterMap.SetData(-1, 3717);
                objRegisterMap.SetData(typeof(short), -1, 3139, -1, -1);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LN_MEAN, QUALITY.CURRENT, RANGE.ALTERNATE);
                objRegisterMap.SetData(-1, 3725);
                objRegisterMap.SetData(typeof(short), -1, 3143, -1, -1);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LL, QUALITY.AVERAGE, RANGE.SINGLE);
                objRegisterMap.SetData(3733, 3735);
                objRegisterMap.SetData(typeof(short), 3147, 3148, -1, -2);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LL, QUALITY.AVERAGE, RANGE.ALTERNATE);
                objRegisterMap.SetData(3741, 3743);
                objRegisterMap.SetData(typeof(short), 3151, 3152, -1, -2);
                objRegisterMap.SetKey(PARAMETER.CURRENT, QUALITY.AVERAGE, RANGE.SINGLE);
                objRegisterMap.SetData(3749, 3751);
                objRegisterMap.SetData(typeof(short), 3155, 3156, -1, -2);
                objRegisterMap.SetKey(PARAMETER.CURRENT, QUALITY.AVERAGE, RANGE.ALTERNATE);
                objRegisterMap.SetData(3759, 3761);
                objRegisterMap.SetData(typeof(short), 3160, 3161, -1, -2);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LN, QUALITY.MAX, RANGE.SINGLE);
                objRegisterMap.SetData(3769, 3771);
                objRegisterMap.SetData(typeof(short), 3165, 3166, -1, -1);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LN, QUALITY.MAX, RANGE.ALTERNATE);
                objRegisterMap.SetData(3777, 3779);
                objRegisterMap.SetData(typeof(short), 3169, 3170, -1, -1);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LL, QUALITY.MAX, RANGE.SINGLE);
                objRegisterMap.SetData(3785, 3787);
                objRegisterMap.SetData(typeof(short), 3173, 3174, -1, -1);
                objRegisterMap.SetKey(PARAMETER.VOLTAGE_LL, QUALITY.MAX, RANGE.ALTERNATE);
                objRegisterMap.SetData(3793, 3795);
                objRegisterMap.SetData(typeof(short), 3177, 3178, -1, -1);
                objRegisterMap.PhaseCount = 4;
                objRegisterMap.SetKey(PARAMETER.CURRENT, QUALITY.MAX, RANGE.SINGLE);
                objRegisterMap.SetData(3801, 3803);
                objRegisterMap.SetData(typeof(short), 3181, 3182, -1, -1);
                objRegisterMap.SetKey(PARAMETER.CURRENT, QUALITY.MAX, RANGE.ALTERNATE);
                objRegisterMap.SetData(3811, 3813);
                objRegisterMap.SetData(typeof(short), 3186, 3187, -1, -1);
                objRegisterMap.PhaseCount = 3;


                // FREQUENCY
                objRegisterMap.SetKey(PARAMETER.FREQUENCY, 1);
                objRegisterMap.SetData(2617, -1);
                objRegisterMap.SetData(typeof(uint), 2087, -1, -1);
                objRegisterMap.SetKey(PARAMETER.FREQUENCY, 2);
                objRegisterMap.SetData(2619, -1);
                objRegisterMap.SetData(typeof(uint), 2089, -1, -1);

                // POWER
                objRegisterMap.ScaleConstant = 3;
                objRegisterMap.SetKey(PARAMETER.REAL_POWER);
                objRegisterMap.SetData(2581, 2669);
                objRegisterMap.SetData(typeof(short), 2069, 2139, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.REACTIVE_POWER);
                objRegisterMap.SetData(2583, 2675);
                objRegisterMap.SetData(typeof(short), 2070, 2142, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.APPARENT_POWER);
                objRegisterMap.SetData(2585, 2681);
                objRegisterMap.SetData(typeof(short), 2071, 2145, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.REAL_POWER, RANGE.SINGLE);
                objRegisterMap.SetData(2737, 2765);
                objRegisterMap.SetData(typeof(short), 2173, 2187, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.REAL_POWER, RANGE.ALTERNATE);
                objRegisterMap.SetData(2739, 2771);
                objRegisterMap.SetData(typeof(short), 2174, 2190, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.REACTIVE_POWER, RANGE.SINGLE);
                objRegisterMap.SetData(2741, 2777);
                objRegisterMap.SetData(typeof(short), 2175, 2193, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.REACTIVE_POWER, RANGE.ALTERNATE);
                objRegisterMap.SetData(2743, 2783);
                objRegisterMap.SetData(typeof(short), 2176, 2196, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.APPARENT_POWER, RANGE.SINGLE);
                objRegisterMap.SetData(2745, 2789);
                objRegisterMap.SetData(typeof(short), 2177, 2199, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.APPARENT_POWER, RANGE.ALTERNATE);
                objRegisterMap.SetData(2747, 2795);
                objRegisterMap.SetData(typeof(short), 2178, 2202, REG_SCALE_W);


                objRegisterMap.SetKey(PARAMETER.REAL_POWER, QUALITY.UNUSED, RANGE.ALTERNATE);
                objRegisterMap.SetData(typeof(short), 4185, -1);
 

                // ENERGY
                objRegisterMap.SetKey(PARAMETER.REAL_POWER, EnergyFlow.Net);
                objRegisterMap.SetData(2561, -1);
                objRegisterMap.SetData(typeof(int), 2049, -1, REG_SCALE_E);
                objRegisterMap.SetKey(PARAMETER.REAL_POWER, EnergyFlow.Import);
                objRegisterMap.SetData(2563, 2621);
                objRegisterMap.SetData(typeof(uint), 2051, 2091, REG_SCALE_E);
                objRegisterMap.SetKey(PARAMETER.REAL_POWER, EnergyFlow.Export);
                objRegisterMap.SetData(2565, 2627);
                objRegisterMap.SetData(typeof(uint), 2053, 2097, REG_SCALE_E);
                objRegisterMap.SetKey(PARAMETER.REACTIVE_POWER, EnergyFlow.Quad1);
                objRegisterMap.SetData(2567, 2633);
                objRegisterMap.SetData(typeof(uint), 2055, 2103, REG_SCALE_E);
                objRegisterMap.SetKey(PARAMETER.REACTIVE_POWER, EnergyFlow.Quad2);
                objRegisterMap.SetData(2569, 2639);
                objRegisterMap.SetData(typeof(uint), 2057, 2109, REG_SCALE_E);
                objRegisterMap.SetKey(PARAMETER.REACTIVE_POWER, EnergyFlow.Quad3);
                objRegisterMap.SetData(2571, 2645);
                objRegisterMap.SetData(typeof(uint), 2059, 2115, REG_SCALE_E);
                objRegisterMap.SetKey(PARAMETER.REACTIVE_POWER, EnergyFlow.Quad4);
                objRegisterMap.SetData(2573, 2651);
                objRegisterMap.SetData(typeof(uint), 2061, 2121, REG_SCALE_E);
                objRegisterMap.SetKey(PARAMETER.APPARENT_POWER, EnergyFlow.Net);
                objRegisterMap.SetData(2575, -1);
                objRegisterMap.SetData(typeof(int), 2063, -1, REG_SCALE_E);
                objRegisterMap.SetKey(PARAMETER.APPARENT_POWER, EnergyFlow.Import);
                objRegisterMap.SetData(2577, 2657);
                objRegisterMap.SetData(typeof(uint), 2065, 2127, REG_SCALE_E);
                objRegisterMap.SetKey(PARAMETER.APPARENT_POWER, EnergyFlow.Export);
                objRegisterMap.SetData(2579, 2663);
                objRegisterMap.SetData(typeof(uint), 2067, 2133, REG_SCALE_E);

                // DEMAND 
                objRegisterMap.SetKey(PARAMETER.REAL_POWER, Demand.Present);
                objRegisterMap.SetData(2597, -1);
                objRegisterMap.SetData(typeof(short), 2077, -1, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.REACTIVE_POWER, Demand.Present);
                objRegisterMap.SetData(2599, -1);
                objRegisterMap.SetData(typeof(short), 2078, -1, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.APPARENT_POWER, Demand.Present);
                objRegisterMap.SetData(2601, -1);
                objRegisterMap.SetData(typeof(short), 2079, -1, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.REAL_POWER, Demand.PeakIn);
                objRegisterMap.SetData(2603, -1);
                objRegisterMap.SetData(typeof(short), 2080, -1, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.REACTIVE_POWER, Demand.PeakIn);
                objRegisterMap.SetData(2605, -1);
                objRegisterMap.SetData(typeof(short), 2081, -1, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.APPARENT_POWER, Demand.PeakIn);
                objRegisterMap.SetData(2607, -1);
                objRegisterMap.SetData(typeof(short), 2082, -1, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.REAL_POWER, Demand.PeakOut);
                objRegisterMap.SetData(2609, -1);
                objRegisterMap.SetData(typeof(short), 2083, -1, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.REACTIVE_POWER, Demand.PeakOut);
                objRegisterMap.SetData(2611, -1);
                objRegisterMap.SetData(typeof(short), 2084, -1, REG_SCALE_W);
                objRegisterMap.SetKey(PARAMETER.APPARENT_POWER, Demand.PeakOut);
                objRegisterMap.SetData(2613, -1);
                objRegisterMap.SetData(typeof(short), 2085, -1, REG_SCALE_W);
            }
        }
    }
}
