using System;

namespace Instrument
{
	/// <summary>
	/// A time of day to the minute, as used by the tariff schedules and the demand sync time.
	/// </summary>
	[Serializable]
	public class clsTimeOfDay
	{
		private const int MINUTES_PER_DAY = 24 * 60;

		private int iHour;
		private int iMinute;

		public clsTimeOfDay()
		{
		}

		public clsTimeOfDay(int iHour, int iMinute)
		{
			this.iHour = iHour;
			this.iMinute = iMinute;
		}

		public clsTimeOfDay(clsTimeOfDay objTime)
		{
			this.iHour = objTime.iHour;
			this.iMinute = objTime.iMinute;
		}

		/// <summary>
		/// Reads "hh:mm" text; a part that does not parse counts as 0, and the result is wrapped
		/// into one day, so "25:00" gives 01:00.
		/// </summary>
		public clsTimeOfDay(string strTime)
		{
			string[] lstParts = strTime.Split(':');
			int iHourIn = 0;
			int iMinuteIn = 0;

			int.TryParse(lstParts[0], out iHourIn);
			if (lstParts.Length > 1)
				int.TryParse(lstParts[1], out iMinuteIn);

			Adjust(iHourIn * 60 + iMinuteIn);
		}

		public int Hour
		{
			get { return this.iHour; }
		}

		public int Minute
		{
			get { return this.iMinute; }
		}

		public int MinutesPastMidnight
		{
			get { return this.iHour * 60 + this.iMinute; }
		}

		/// <summary>
		/// Moves the time by the given minutes, wrapping around midnight; returns whether it
		/// changed.
		/// </summary>
		public bool Adjust(int iMinutes)
		{
			int iOld = MinutesPastMidnight;
			int iNew = ((iOld + iMinutes) % MINUTES_PER_DAY + MINUTES_PER_DAY) % MINUTES_PER_DAY;

			this.iHour = iNew / 60;
			this.iMinute = iNew % 60;

			return (iNew != iOld);
		}

		public override bool Equals(object obj)
		{
			clsTimeOfDay objTime = obj as clsTimeOfDay;

			return (objTime != null && objTime.iHour == iHour && objTime.iMinute == iMinute);
		}

		public override int GetHashCode()
		{
			return MinutesPastMidnight;
		}

		public override string ToString()
		{
			return (iHour.ToString("00") + ":" + iMinute.ToString("00"));
		}
	}
}
