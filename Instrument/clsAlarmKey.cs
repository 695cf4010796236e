/*
 * Identifies an alarm by measurement kind, parameter, quality, demand type, trigger, phase and
 * digital channel, so it can be compared, hashed and shown as a label. Each constructor sets only
 * the fields its alarm kind needs and leaves the rest at their defaults, with Phase starting at
 * All. Equals and GetHashCode read the same seven fields, so equal keys hash alike and a key can
 * serve in a dictionary. ToString builds a readable description from the same fields.
 */
using System;

namespace Instrument
{
	[Serializable]
	public class clsAlarmKey
	{
        private Measurement eMeasurement;
        private PARAMETER eParameter;
        private QUALITY eQuality;
        private Demand eDemand;
		private int iChannel;
        private AlarmTrigger eTrigger;
        /// <summary>
        /// Phase is the only field that can change after construction, and changing it on a key
        /// already stored in a hash-based collection changes its hash.
        /// </summary>
        private PHASE ePhase = PHASE.All;

		public clsAlarmKey(PARAMETER eParameter, AlarmTrigger eTrigger)
        {
            this.eMeasurement = Measurement.Instantaneous;
            this.eParameter = eParameter;
            this.eTrigger = eTrigger;
        }

		public clsAlarmKey(PARAMETER eParameter, Demand eDemand)
        {
            this.eMeasurement = Measurement.Demand;
            this.eParameter = eParameter;
            this.eDemand = eDemand;
            // Demand alarms always use the Over trigger.
            this.eTrigger = AlarmTrigger.Over;
        }

		public clsAlarmKey(PARAMETER eParameter, QUALITY eQuality)
        {
            this.eMeasurement = Measurement.Instantaneous;
			this.eParameter = eParameter;
            this.eQuality = eQuality;
            this.eTrigger = AlarmTrigger.Over;
        }

        /// <summary>
        /// Phase-specific keys built here are always current alarms.
        /// </summary>
        public clsAlarmKey(PHASE ePhase, AlarmTrigger eTrigger)
        {
            this.eMeasurement = Measurement.Instantaneous;
            this.eParameter = PARAMETER.CURRENT;
            this.eTrigger = eTrigger;
			this.ePhase = ePhase;
        }

		/// <summary>
		/// Digital channel keys leave the trigger at its default value.
		/// </summary>
		public clsAlarmKey(int iChannel)
        {
            this.eMeasurement = Measurement.Instantaneous;
            this.eParameter = PARAMETER.DIGITAL;
			this.iChannel = iChannel;
        }

		public clsAlarmKey(clsAlarmKey objKey)
        {
            eMeasurement = objKey.eMeasurement;
			eParameter = objKey.eParameter;
            eQuality = objKey.eQuality;
            eDemand = objKey.eDemand;
			iChannel = objKey.iChannel;
			ePhase = objKey.ePhase;
			eTrigger = objKey.eTrigger;
        }

        public Measurement Measurement
        {
            get { return eMeasurement; }
        }

		public PARAMETER Parameter
		{
			get { return eParameter; }
		}

        public QUALITY Quality
        {
            get { return eQuality; }
        }

		public Demand Demand
        {
            get { return eDemand; }
        }

        public AlarmTrigger Trigger
        {
            get { return eTrigger; }
        }

        public PHASE Phase
        {
            get { return ePhase; }
            set { ePhase = value; }
        }

		public int Channel
        {
			get { return iChannel; }
        }

		public override string ToString()
		{
			string strReply = "";

			// Stotz Multinet (digital channel, not edge trigger
			if (eParameter == PARAMETER.DIGITAL && iChannel > 0)
            {
				// A channel of 0 or less skips this label and is described like any other key.
				return ("Digital Input " + iChannel.ToString("0"));
            }

			if (eParameter == PARAMETER.VOLTAGE && eTrigger == AlarmTrigger.Imbalance)
            {
				return ("Phase Loss");
            }

			if (eParameter == PARAMETER.LINE_VOLTAGE && eTrigger == AlarmTrigger.Imbalance)
            {
				return ("Unbalanced Voltage");
            }

			// Power-factor alarms say Lag, Lead or Lead/Lag where other parameters say Under, Over
			// or Over/Under, so an Over current key on phase N prints "Over Current (N)".
			if (eTrigger == AlarmTrigger.Under)
				strReply = (eParameter == PARAMETER.PF) ? "Lag " : "Under ";
			else if (eTrigger == AlarmTrigger.Over)
				strReply = (eParameter == PARAMETER.PF) ? "Lead " : "Over ";
			else if (eTrigger == AlarmTrigger.MultiLevel)
				strReply = (eParameter == PARAMETER.PF) ? "Lead/Lag " : "Over/Under ";

			switch (eMeasurement)
			{
				case Measurement.Instantaneous:

					switch (eParameter)
					{
						case PARAMETER.FREQ:
							strReply += "Frequency";
							break;
						case PARAMETER.VOLTAGE:
							strReply += "Voltage L-N";
							break;
						case PARAMETER.LINE_VOLTAGE:
							strReply += "Voltage L-L";
							break;
						case PARAMETER.PF:
							strReply += "Pwr Factor";
							break;
						case PARAMETER.REAL:
							strReply += "kW";
							break;
						case PARAMETER.REACTIVE:
							strReply += "kVAR";
							break;
						case PARAMETER.APPARENT:
							strReply += "kVA";
							break;
						case PARAMETER.CURRENT:
							strReply += "Current";
							switch (this.ePhase)
							{
								case PHASE.N:
									strReply += " (N)";
									break;
								case PHASE.Gnd:
									strReply += " (Gnd)";
									break;
							}
							break;
					}

					switch (eQuality)
					{
						case QUALITY.CREST:
							strReply += ", Crest Factor";
							break;
						case QUALITY.DISTORTION:
							strReply += ", THD";
							break;
					}

					break;

				case Measurement.Demand:

					// Demand labels assign rather than append, so the trigger prefix is dropped: a
					// present current demand key prints "I Dmd, Pres".
					switch (eParameter)
					{
						case PARAMETER.CURRENT:
							strReply = "I Dmd";
							break;
						case PARAMETER.REAL:
							strReply = "kW Dmd";
							break;
						case PARAMETER.REACTIVE:
							strReply = "kVAR Dmd";
							break;
						case PARAMETER.APPARENT:
							strReply = "kVA Dmd";
							break;
					}

					switch (eDemand)
					{
						case Demand.Present:
							strReply += ", Pres";
							break;
						case Demand.Last:
							strReply += ", Last";
							break;
						case Demand.Predicted:
							strReply += ", Pred";
							break;
					}

					break;
			}

			// The latching suffix is added after either measurement branch.
			if (eTrigger == AlarmTrigger.MultiLevel)
			{
				strReply += ", Non-Latching";
			}
			else if (eTrigger == AlarmTrigger.MultiLatch)
            {
				strReply += ", Latching";
			}

			return strReply;
		}

		public override bool Equals(Object obj)
		{
			if (obj is clsAlarmKey)
			{
				clsAlarmKey objParam = (clsAlarmKey)obj;

				return (iChannel == objParam.iChannel &&
					eMeasurement == objParam.eMeasurement &&
					eParameter == objParam.eParameter &&
					eQuality == objParam.eQuality &&
					eDemand == objParam.eDemand &&
					eTrigger == objParam.eTrigger &&
					ePhase == objParam.ePhase);
			}
			else
				return false;
		}

		public override int GetHashCode()
		{
			// Each field is shifted into its own range of bits and summed. Equal keys always give
			// equal sums because the same fields feed Equals.
			return (iChannel +
					((int)eTrigger << 4) +
					((int)eMeasurement << 7) +
					((int)eParameter << 10) +
					((int)eQuality << 14) +
					((int)eDemand << 18) +
					((int)ePhase << 22));
		}
	}
}
