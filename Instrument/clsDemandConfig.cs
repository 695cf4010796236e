using System;

namespace Instrument
{
	/// <summary>
	/// How demand is controlled and over which block: the interval is made of SubIntervalCount
	/// sub-intervals of SubIntervalDuration minutes each; a fixed block has one sub-interval.
	/// </summary>
	[Serializable]
	public class clsDemandConfig
	{
		private DemandControl eControl;
		private DemandBlock eBlock;
		private int iSubIntervalCount = 1;
		private decimal dSubIntervalDuration;
		private decimal dIntervalDuration;
		private int iDigitalInput;

		public clsDemandConfig(DemandControl eControl, DemandBlock eBlock)
		{
			this.eControl = eControl;
			this.eBlock = eBlock;
		}

		/// <summary>
		/// Demand synchronised by a digital input (pulse input) channel.
		/// </summary>
		public clsDemandConfig(int iDigitalInput, DemandBlock eBlock)
			: this(DemandControl.Digital, eBlock)
		{
			this.iDigitalInput = iDigitalInput;
		}

		public clsDemandConfig(clsDemandConfig objConfig)
		{
			this.eControl = objConfig.eControl;
			this.eBlock = objConfig.eBlock;
			this.iSubIntervalCount = objConfig.iSubIntervalCount;
			this.dSubIntervalDuration = objConfig.dSubIntervalDuration;
			this.dIntervalDuration = objConfig.dIntervalDuration;
			this.iDigitalInput = objConfig.iDigitalInput;
		}

		/// <summary>
		/// Rolling block: the count of sub-intervals and the minutes of each; 3 x 5 min gives a
		/// 15 minute interval.
		/// </summary>
		public void SetInterval(int iSubIntervalCount, decimal dSubIntervalDuration)
		{
			this.iSubIntervalCount = iSubIntervalCount;
			this.dSubIntervalDuration = dSubIntervalDuration;
			this.dIntervalDuration = iSubIntervalCount * dSubIntervalDuration;
		}

		/// <summary>
		/// Interval and sub-interval in minutes; a sub-interval of 0 leaves one sub-interval.
		/// </summary>
		public void SetInterval(decimal dIntervalDuration, decimal dSubIntervalDuration)
		{
			this.dIntervalDuration = dIntervalDuration;
			this.dSubIntervalDuration = dSubIntervalDuration;
			this.iSubIntervalCount = (dSubIntervalDuration > 0) ? (int)(dIntervalDuration / dSubIntervalDuration) : 1;
		}

		/// <summary>
		/// Fixed block of the given minutes.
		/// </summary>
		public void SetInterval(decimal dIntervalDuration)
		{
			SetInterval(1, dIntervalDuration);
		}

		public DemandControl Control
		{
			get { return this.eControl; }
		}

		public DemandBlock Block
		{
			get { return this.eBlock; }
		}

		public int SubIntervalCount
		{
			get { return this.iSubIntervalCount; }
		}

		/// <summary>
		/// Minutes
		/// </summary>
		public decimal SubIntervalDuration
		{
			get { return this.dSubIntervalDuration; }
		}

		/// <summary>
		/// Minutes
		/// </summary>
		public decimal IntervalDuration
		{
			get { return this.dIntervalDuration; }
		}

		public int DigitalInput
		{
			get { return this.iDigitalInput; }
			set { this.iDigitalInput = value; }
		}

		public override bool Equals(object obj)
		{
			clsDemandConfig objConfig = obj as clsDemandConfig;

			return (objConfig != null && objConfig.eControl == eControl && objConfig.eBlock == eBlock &&
				objConfig.iSubIntervalCount == iSubIntervalCount && objConfig.dSubIntervalDuration == dSubIntervalDuration &&
				objConfig.dIntervalDuration == dIntervalDuration && objConfig.iDigitalInput == iDigitalInput);
		}

		public override int GetHashCode()
		{
			return ((int)eControl << 8) + ((int)eBlock << 4) + iSubIntervalCount;
		}

		public override string ToString()
		{
			// E.g. "Timed, Rolling, 3 x 5 min" or "Digital 1, Fixed, 15 min".
			return (eControl.ToString() + (eControl == DemandControl.Digital ? " " + iDigitalInput.ToString("0") : "") + ", " + eBlock.ToString() + ", " +
				(iSubIntervalCount > 1 ? iSubIntervalCount.ToString("0") + " x " + dSubIntervalDuration.ToString("0.##") : dIntervalDuration.ToString("0.##")) + " min");
		}
	}
}
