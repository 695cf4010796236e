using System;

namespace Instrument
{
	/// <summary>
	/// Alarm states and counts of the last alarm read, per phase and per level. A value that was
	/// never set is not available. PHASE.None is kept with PHASE.All, the whole meter or circuit.
	/// </summary>
	[Serializable]
	public class clsAlarmStatus
	{
		/// <summary>
		/// Level slots are AlarmLevel plus two (LLow = 0 ... On = 5); the last slot holds the
		/// state set without a level.
		/// </summary>
		private const int LEVEL_COUNT = 7;
		private const int NO_LEVEL = LEVEL_COUNT - 1;

		/// <summary>
		/// Tiered levels in the order of States: LLow, Low, High, HHigh.
		/// </summary>
		private static AlarmLevel[] lstTierLevels = { AlarmLevel.LLow, AlarmLevel.Low, AlarmLevel.High, AlarmLevel.HHigh };

		private bool?[,] lstStates = new bool?[PhaseReadings.PhaseList.Length, LEVEL_COUNT];
		private int?[,] lstCounts = new int?[PhaseReadings.PhaseList.Length, LEVEL_COUNT];

		public clsAlarmStatus()
		{
		}

		public void SetState(PHASE ePhase, bool bState)
		{
			lstStates[PhaseToIndex(ePhase), NO_LEVEL] = bState;
		}

		public void SetState(PHASE ePhase, AlarmLevel eLevel, bool bState)
		{
			lstStates[PhaseToIndex(ePhase), LevelToIndex(eLevel)] = bState;
		}

		public void SetCount(PHASE ePhase, AlarmLevel eLevel, int iCount)
		{
			lstCounts[PhaseToIndex(ePhase), LevelToIndex(eLevel)] = iCount;
		}

		/// <summary>
		/// Whether a state without a level was read for the phase.
		/// </summary>
		public bool IsAvailable(PHASE ePhase)
		{
			return lstStates[PhaseToIndex(ePhase), NO_LEVEL].HasValue;
		}

		/// <summary>
		/// Whether a state or count was read for the phase and level; AlarmLevel.All asks for any
		/// level.
		/// </summary>
		public bool IsAvailable(PHASE ePhase, AlarmLevel eLevel)
		{
			int iPhase = PhaseToIndex(ePhase);

			for (int i = 0; i < LEVEL_COUNT; i++)
			{
				if ((eLevel == AlarmLevel.All || i == LevelToIndex(eLevel)) && (lstStates[iPhase, i].HasValue || lstCounts[iPhase, i].HasValue))
					return true;
			}
			return false;
		}

		/// <summary>
		/// The state without a level; false when it was not read.
		/// </summary>
		public bool State(PHASE ePhase)
		{
			return lstStates[PhaseToIndex(ePhase), NO_LEVEL] == true;
		}

		public bool State(PHASE ePhase, AlarmLevel eLevel)
		{
			return lstStates[PhaseToIndex(ePhase), LevelToIndex(eLevel)] == true;
		}

		/// <summary>
		/// The count of a level; AlarmLevel.All adds the counts of every level.
		/// </summary>
		public int Count(PHASE ePhase, AlarmLevel eLevel)
		{
			int iPhase = PhaseToIndex(ePhase);
			int iCount = 0;

			for (int i = 0; i < LEVEL_COUNT; i++)
			{
				if ((eLevel == AlarmLevel.All || i == LevelToIndex(eLevel)) && lstCounts[iPhase, i].HasValue)
					iCount += lstCounts[iPhase, i].Value;
			}
			return iCount;
		}

		/// <summary>
		/// The most severe tiered level that is on, as -2 (LLow) to 2 (HHigh); 0 when none is.
		/// </summary>
		public int Level(PHASE ePhase)
		{
			int iLevel = 0;

			foreach (AlarmLevel eLevel in lstTierLevels)
			{
				if (State(ePhase, eLevel) && Math.Abs((int)eLevel) > Math.Abs(iLevel))
					iLevel = (int)eLevel;
			}
			return iLevel;
		}

		/// <summary>
		/// The tiered states in the order LLow, Low, High, HHigh: 1 on, -1 off, 0 not read.
		/// </summary>
		public int[] States(PHASE ePhase)
		{
			int[] lstResult = new int[lstTierLevels.Length];

			for (int i = 0; i < lstTierLevels.Length; i++)
			{
				bool? bState = lstStates[PhaseToIndex(ePhase), LevelToIndex(lstTierLevels[i])];
				lstResult[i] = bState.HasValue ? (bState.Value ? 1 : -1) : 0;
			}
			return lstResult;
		}

		private static int PhaseToIndex(PHASE ePhase)
		{
			return (ePhase == PHASE.None) ? (int)PHASE.All : (int)ePhase;
		}

		private static int LevelToIndex(AlarmLevel eLevel)
		{
			return ((int)eLevel + 2);
		}
	}
}
