using System;
using System.Globalization;

namespace Instrument
{
	/// <summary>
	/// A date without a year (month and day), as used by the tariff schedules.
	/// </summary>
	[Serializable]
	public class clsTimeOfYear
	{
		/// <summary>
		/// Days in each month, January first; February has 29 since no year is known.
		/// </summary>
		public static int[] lstDaysInMonth = { 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

		private int iMonth;
		private int iDay;

		public clsTimeOfYear(int iMonth, int iDay)
		{
			this.iMonth = iMonth;
			this.iDay = iDay;
		}

		public clsTimeOfYear(clsTimeOfYear objDate)
		{
			this.iMonth = objDate.iMonth;
			this.iDay = objDate.iDay;
		}

		/// <summary>
		/// Month from 1 (January) to 12.
		/// </summary>
		public int Month
		{
			get { return this.iMonth; }
		}

		public int Day
		{
			get { return this.iDay; }
		}

		public int DaysInMonth
		{
			get { return lstDaysInMonth[this.iMonth - 1]; }
		}

		public override string ToString()
		{
			return (CultureInfo.InvariantCulture.DateTimeFormat.GetAbbreviatedMonthName(iMonth) + " " + iDay.ToString("0"));
		}
	}
}
