/*
 * Holds one alarm's settings: a setpoint and a delay for each of six levels, optional hysteresis,
 * priority, an enable flag and a digital output selection. Setpoints and delays share an index
 * computed by LevelToIndex, and -1 marks an unset entry, which ToString skips and Hysteresis
 * refuses to return. The analog and digital constructors fill only the On and Off slots, while
 * SetLevel and the related setters fill any level afterwards. The copy constructor duplicates the
 * arrays so the copy can be changed on its own.
 */
using System;
using Interface;

namespace Instrument
{
	[Serializable]
	public class clsAlarmConfig
	{
		private const int LEVEL_COUNT = 6;

		private decimal[] lstThresholdSetpoints = new decimal[LEVEL_COUNT];
		private decimal[] lstThresholdDelays = new decimal[LEVEL_COUNT];
		/// <summary>
		/// -1 means no hysteresis, and the getter throws NotSupportedException while the value
		/// stays negative.
		/// </summary>
		private decimal dHysteresis = -1.0M;
		private bool bRelative;
		private AlarmPriority ePriority;
		private bool bEnabled;
		private bool bDigital;
		/// <summary>
		/// Null unless set through DigitalOutputs, whose setter keeps the caller's array rather
		/// than copying it.
		/// </summary>
		private bool[] lstDigitalOutputs;

		public clsAlarmConfig(decimal dPickupSetpoint, decimal dPickupDelay,
			decimal dDropoutSetpoint, decimal dDropoutDelay) :
			this(false)
		{
			this.lstThresholdSetpoints[LevelToIndex(AlarmLevel.On)] = dPickupSetpoint;
			this.lstThresholdDelays[LevelToIndex(AlarmLevel.On)] = dPickupDelay;
			this.lstThresholdSetpoints[LevelToIndex(AlarmLevel.Off)] = dDropoutSetpoint;
			this.lstThresholdDelays[LevelToIndex(AlarmLevel.Off)] = dDropoutDelay;
		}

		public clsAlarmConfig(bool bTransition, decimal dPickupDelay, decimal dDropoutDelay) :
			this(false)
		{
			this.bDigital = true;
			// A digital alarm stores its transition as 0/1 setpoints: bTransition true gives On 1
			// and Off 0, and false gives the reverse.
			this.lstThresholdSetpoints[LevelToIndex(AlarmLevel.On)] = bTransition ? 1 : 0;
			this.lstThresholdDelays[LevelToIndex(AlarmLevel.On)] = dPickupDelay;
			this.lstThresholdSetpoints[LevelToIndex(AlarmLevel.Off)] = bTransition ? 0 : 1;
			this.lstThresholdDelays[LevelToIndex(AlarmLevel.Off)] = dDropoutDelay;
		}

		public clsAlarmConfig(bool bRelative)
        {
			this.bRelative = bRelative;

			for (int i = 0; i < LEVEL_COUNT; i++)
            {
				// Every slot starts at -1, the unset marker used throughout the class.
				this.lstThresholdSetpoints[i] = lstThresholdDelays[i] = -1;
			}
		}

		public clsAlarmConfig(clsAlarmConfig objConfig)
		{
			Array.Copy(objConfig.lstThresholdSetpoints, lstThresholdSetpoints, LEVEL_COUNT);
			Array.Copy(objConfig.lstThresholdDelays, lstThresholdDelays, LEVEL_COUNT);
			dHysteresis = objConfig.dHysteresis;
			bRelative = objConfig.bRelative;
			ePriority = objConfig.ePriority;
			bEnabled = objConfig.bEnabled;
			bDigital = objConfig.bDigital;

			// The output selection array is copied too, so edits to one instance's array do not
			// reach the other.
			if (objConfig.lstDigitalOutputs != null)
			{
				lstDigitalOutputs = new bool[objConfig.lstDigitalOutputs.Length];
				Array.Copy(objConfig.lstDigitalOutputs, lstDigitalOutputs, objConfig.lstDigitalOutputs.Length);
			}
			else
				lstDigitalOutputs = null;
		}

		// relative or absolute, depending on constructor
		public void SetLevel(AlarmLevel eLevel, decimal dValue)
		{
			int iLevelIndex = LevelToIndex(eLevel);

			// For On and Off the single value is a delay and the setpoint is cleared, and for
			// every other level it is a threshold and the delay is cleared.
			if (eLevel == AlarmLevel.Off || eLevel == AlarmLevel.On)
            { 
				lstThresholdSetpoints[iLevelIndex] = -1;
				lstThresholdDelays[iLevelIndex] = dValue;
			}
            else
            {
				lstThresholdSetpoints[iLevelIndex] = dValue;
				lstThresholdDelays[iLevelIndex] = -1;
			}
		}

		// absolute
		public void SetLevel(AlarmLevel eLevel, decimal dThreshold, decimal dDelay)
		{
			int iLevelIndex = LevelToIndex(eLevel);

			lstThresholdSetpoints[iLevelIndex] = dThreshold;
			lstThresholdDelays[iLevelIndex] = dDelay;
		}

		// absolute
		public void SetLevelThreshold(AlarmLevel eLevel, decimal dThreshold)
		{
			int iLevelIndex = LevelToIndex(eLevel);

			lstThresholdSetpoints[iLevelIndex] = dThreshold;
		}

		// absolute
		public void SetLevelDelay(AlarmLevel eLevel, decimal dDelay)
		{
			int iLevelIndex = LevelToIndex(eLevel);

			lstThresholdDelays[iLevelIndex] = dDelay;
		}

		// absolute
		public decimal GetLevelThreshold(AlarmLevel eLevel)
        {
			int iLevelIndex = LevelToIndex(eLevel);

			return lstThresholdSetpoints[iLevelIndex];
        }

		// absolute
		public decimal GetLevelDelay(AlarmLevel eLevel)
        {
			int iLevelIndex = LevelToIndex(eLevel);

			return lstThresholdDelays[iLevelIndex];
		}

		// absolute
		public decimal Hysteresis
		{
			get
			{
				if (this.dHysteresis < 0)
					throw new NotSupportedException();

				return this.dHysteresis;
			}
			set
			{
				this.dHysteresis = value;
			}
		}

		public bool IsRelative
		{
			get { return this.bRelative; }
		}

		public AlarmPriority Priority
		{
			get { return this.ePriority; }
			set { this.ePriority = value; }
		}

		public bool Enabled
        {
			get { return this.bEnabled; }
			set { this.bEnabled = value; }
        }

		public bool Digital
		{
			get { return this.bDigital; }
		}

		public bool[] DigitalOutputs
		{
			get { return this.lstDigitalOutputs; }
			set { this.lstDigitalOutputs = value; }
		}

		public override string ToString()
		{
			string strReply = "|";
			decimal dSetpoint;
			decimal dDelay;
			AlarmLevel[] lstLevels = { AlarmLevel.Off, AlarmLevel.On, AlarmLevel.LLow, AlarmLevel.Low, AlarmLevel.High, AlarmLevel.HHigh };

			foreach (AlarmLevel eLevel in lstLevels)
			{
				dSetpoint = lstThresholdSetpoints[LevelToIndex(eLevel)];
				dDelay = lstThresholdDelays[LevelToIndex(eLevel)];

				// An entry prints when either part is set: setpoint 5 with delay 2 prints "On
				// 5/2s", setpoint alone prints "On 5", and delay alone prints "On 2s".
				if (dSetpoint >= 0 || dDelay >= 0)
				{
					strReply += eLevel.ToString() + " " + (dSetpoint >= 0 ? (dSetpoint.ToString() + ((dDelay >= 0) ? "/" : "")) : "") + (dDelay >= 0 ? (dDelay.ToString() + "s") : "") + "|";
				}
			}

			if (dHysteresis >= 0)
				strReply += "Hys " + dHysteresis.ToString() + "|";

			return strReply;
		}

		private int LevelToIndex(AlarmLevel eLevel)
		{
			// Shifts the enum value by 2, so levels valued -2 to 3 land on indexes 0 to 5, and any
			// other value makes the array access throw IndexOutOfRangeException.
			return ((int)eLevel + 2);
		}
	}
}
