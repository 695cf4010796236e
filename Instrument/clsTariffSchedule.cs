/*
 * Holds one tariff period: the days of the week it applies to, start and stop times of day, and
 * optional start and stop dates. Times and dates are supplied after construction through SetTime
 * and SetDate, which keep the caller's objects, while the copy constructor builds new ones for any
 * that are set.
 */
using System;

namespace Instrument
{
	[Serializable]
	public class clsTariffSchedule
	{
		private DaysOfWeek eDaysOfWeek;
		private clsTimeOfDay objStartTime;
		private clsTimeOfDay objStopTime;
		private clsTimeOfYear objStartDate;
		private clsTimeOfYear objStopDate;

		public clsTariffSchedule(DaysOfWeek eDaysOfTheWeek)
		{
			this.eDaysOfWeek = eDaysOfTheWeek;
		}

		public clsTariffSchedule(clsTariffSchedule objSchedule)
		{
			this.eDaysOfWeek = objSchedule.eDaysOfWeek;

			if (objSchedule.objStartTime == null)
				objStartTime = null;
			else
				objStartTime = new clsTimeOfDay(objSchedule.objStartTime);

			if (objSchedule.objStopTime == null)
				objStopTime = null;
			else
				objStopTime = new clsTimeOfDay(objSchedule.objStopTime);

			if (objSchedule.objStartDate == null)
				objStartDate = null;
			else
				objStartDate = new clsTimeOfYear(objSchedule.objStartDate);

			if (objSchedule.objStopDate == null)
				objStopDate = null;
			else
				objStopDate = new clsTimeOfYear(objSchedule.objStopDate);
		}

		public void SetTime(clsTimeOfDay objStartTime, clsTimeOfDay objStopTime)
		{
			this.objStartTime = objStartTime;
			this.objStopTime = objStopTime;
		}

		public void SetDate(clsTimeOfYear objStartDate, clsTimeOfYear objStopDate)
		{
			this.objStartDate = objStartDate;
			this.objStopDate = objStopDate;
		}

		public DaysOfWeek DaysOfTheWeek
		{
			get { return this.eDaysOfWeek; }
		}

		public bool IsDateDefined
		{
			// Only the start date is checked, so a schedule counts as dated once SetDate gives it
			// a non-null start.
			get { return (this.objStartDate != null); }
		}

		public clsTimeOfDay StartTime
		{
			get { return this.objStartTime; }
		}

		public clsTimeOfDay StopTime
		{
			get { return this.objStopTime; }
		}

		public clsTimeOfYear StartDate
		{
			get { return this.objStartDate; }
		}

		public clsTimeOfYear StopDate
		{
			get { return this.objStopDate; }
		}

		public override string ToString()
		{
			// Dates are printed only when present, but both times are always printed, so this
			// throws NullReferenceException until SetTime has supplied them.
			return (eDaysOfWeek.ToString() + ": Start " + (objStartDate != null ? (objStartDate.ToString() + " ") : "") + objStartTime.ToString() + ", Stop " + (objStopDate != null ? (objStopDate.ToString() + " ") : "") + objStopTime.ToString());
		}
	}
}
