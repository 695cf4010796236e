/*
 * Describes how tariff rates are selected: a control mode plus, for digital control, a rate count
 * and whether rate 0 is allowed.
 */
using System;

namespace Instrument
{
	[Serializable]
	public class clsTariffConfig
    {
		private TariffControl eControl;
		private int iTariffCount;
		private bool bAllowRate0;

		public clsTariffConfig(TariffControl eControl)
        {
			this.eControl = eControl;
		}

		public clsTariffConfig(clsTariffConfig objConfig)
        {
			this.eControl = objConfig.eControl;
			this.iTariffCount = objConfig.iTariffCount;
			this.bAllowRate0 = objConfig.bAllowRate0;
		}

		public TariffControl TariffMode
        {
            get { return this.eControl;  }
        }

		public int DigitalCount
        {
			// Packs both settings into one signed number: setting -4 gives TariffCount 4 with rate
			// 0 barred, and reading it returns -4 again. Setting 0 also bars rate 0.
			get { return TariffCount * (AllowRate0 ? 1 : -1); }
			set { TariffCount = Math.Abs(value); AllowRate0 = (value > 0); }
        }

		public int TariffCount
        {
            get { return this.iTariffCount; }
            set { this.iTariffCount = value; }
        }

		public bool AllowRate0
        {
            get { return this.bAllowRate0; }
            set { this.bAllowRate0 = value; }
        }

		public override string ToString()
        {
			switch (eControl)
			{
				case TariffControl.Digital:
				{
					// Prints the lowest rate as 0 or 1, so four rates with rate 0 allowed print
					// "Digital, Rates 0 - 4".
					return (string.Format("Digital, Rates {0} - {1}", bAllowRate0 ? 0 : 1, iTariffCount));
				}

				default:
				{
					return eControl.ToString();
				}
			}
		}
	}
}
