using System;

namespace Instrument
{
	/// <summary>
	/// An energy pulse output: the parameter and direction it counts, its weight either in pulses
	/// per kWh or in Wh per pulse, and its width.
	/// </summary>
	[Serializable]
	public class clsPulseConfig
	{
		private PARAMETER eParameter;
		private EnergyFlow eDirection;
		private decimal dWeight;
		private bool bPulsesPerKWh;
		/// <summary>
		/// Pulse width; 0 means not given, and a negative width is one the device does not let be
		/// changed.
		/// </summary>
		private int iWidth;

		public clsPulseConfig(PARAMETER eParameter, EnergyFlow eDirection)
		{
			this.eParameter = eParameter;
			this.eDirection = eDirection;
		}

		public clsPulseConfig(clsPulseConfig objConfig)
		{
			this.eParameter = objConfig.eParameter;
			this.eDirection = objConfig.eDirection;
			this.dWeight = objConfig.dWeight;
			this.bPulsesPerKWh = objConfig.bPulsesPerKWh;
			this.iWidth = objConfig.iWidth;
		}

		/// <summary>
		/// The weight is pulses per kWh when bPulsesPerKWh is set, otherwise Wh per pulse.
		/// </summary>
		public void SetPulse(decimal dWeight, bool bPulsesPerKWh, int iWidth = 0)
		{
			this.dWeight = dWeight;
			this.bPulsesPerKWh = bPulsesPerKWh;
			this.iWidth = iWidth;
		}

		public PARAMETER Parameter
		{
			get { return this.eParameter; }
		}

		public EnergyFlow Direction
		{
			get { return this.eDirection; }
		}

		/// <summary>
		/// The weight in the unit it was given in (see IsPulsePerKWh).
		/// </summary>
		public decimal Weight
		{
			get { return this.dWeight; }
		}

		public bool IsPulsePerKWh
		{
			get { return this.bPulsesPerKWh; }
		}

		/// <summary>
		/// 10 pulses per kWh gives 100 Wh per pulse; a weight of 0 gives 0.
		/// </summary>
		public decimal WhPerPulse
		{
			get { return bPulsesPerKWh ? ((dWeight != 0) ? 1000 / dWeight : 0) : dWeight; }
		}

		public decimal PulsesPerKWh
		{
			get { return bPulsesPerKWh ? dWeight : ((dWeight != 0) ? 1000 / dWeight : 0); }
		}

		public int Width
		{
			get { return this.iWidth; }
		}

		public override bool Equals(object obj)
		{
			clsPulseConfig objConfig = obj as clsPulseConfig;

			return (objConfig != null && objConfig.eParameter == eParameter && objConfig.eDirection == eDirection &&
				objConfig.WhPerPulse == WhPerPulse && objConfig.iWidth == iWidth);
		}

		public override int GetHashCode()
		{
			return ((int)eParameter << 4) + (int)eDirection;
		}

		public override string ToString()
		{
			// E.g. "PowerActive Import, 10 Wh/p, 100 ms".
			return (eParameter.ToString() + " " + eDirection.ToString() + ", " + dWeight.ToString("0.###") + (bPulsesPerKWh ? " p/kWh" : " Wh/p") +
				(iWidth != 0 ? ", " + Math.Abs(iWidth).ToString("0") + " ms" : ""));
		}
	}
}
