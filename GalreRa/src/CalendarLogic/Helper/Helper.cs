/*
 * Computes calendar-grid padding and sorts appointments by day of month for a month view. The two
 * padding methods count the blank cells before the first day in a Monday-first week and after the
 * last day up to Sunday. FindAppointmentsForMonth builds a map from day number to appointments for
 * the month that holds the given date. Every day has an entry, even when it has no appointments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalreRa;
using GalreRa.Model.KkApi;

namespace CalendarLogic.Helper
{
	public class Helper
	{
		public static int FindInsertAmountForMonday(DateTime firstDayOfMonth)
		{
			// Sunday is mapped from 0 to 7 so that Monday is 1. A month starting on Wednesday (3)
			// needs 2 leading cells, and one starting on Sunday needs 6.
			int weekday = firstDayOfMonth.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)firstDayOfMonth.DayOfWeek;
			
			return weekday-1;
		}
		
		public static int FindInsertAmountForSunday(DateTime lastDayOfMonth)
		{
			int insertAmount;
			
			if (lastDayOfMonth.DayOfWeek == DayOfWeek.Sunday) 
			{
				insertAmount = 0;
			}
			else
			{
				// DayOfWeek counts Monday as 1 and Saturday as 6, so a month ending on Saturday
				// gets 1 trailing cell and one ending on Monday gets 6.
				insertAmount = 7 - (int)lastDayOfMonth.DayOfWeek;
			}
			
			return insertAmount;
		}
		
		public static Dictionary<int, List<IAppointment>> FindAppointmentsForMonth(DateTime month, List<IAppointment> appointments)
		{
            Dictionary<int, List<IAppointment>> days = new Dictionary<int, List<IAppointment>>();

            int numDaysInMonth = DateTime.DaysInMonth(month.Year, month.Month);
            for (int i = 1; i <= numDaysInMonth; i++)
            {
                days[i] = new List<IAppointment>();
            }

            // Used only for the case where an appointment spans the whole month, together with its
            // next-month boundary.
            DateTime firstOfMonth = new DateTime(month.Year, month.Month, 1);
            
			foreach (var appointment in appointments) 
			{
				bool isStartInMonth = month.Year == appointment.Start.Year && month.Month == appointment.Start.Month;
                bool isEndInMonth = month.Year == appointment.End.Year && month.Month == appointment.End.Month;

                IEnumerable<int> days_affected = null;

                if (isStartInMonth && isEndInMonth)
                {
                    // The appointment lies within the month, so a start on the 3rd and an end on
                    // the 5th gives days 3, 4 and 5.
                    days_affected = Enumerable.Range(appointment.Start.Day, appointment.End.Day - appointment.Start.Day + 1);
                }
                else if (isStartInMonth)
                {   
                    // +1, because the loop is 1-based
                    days_affected = Enumerable.Range(appointment.Start.Day, numDaysInMonth - appointment.Start.Day + 1);
                }
                else if (isEndInMonth)
                {
                    // The appointment started in an earlier month, so days from the 1st to its end
                    // day are filled.
                    days_affected = Enumerable.Range(1, appointment.End.Day);
                }
                else if (appointment.Start < firstOfMonth && appointment.End >= firstOfMonth.AddMonths(1))
                {
                    // The appointment runs from before the first day to at least the next month's
                    // first day. Appointments wholly outside the month leave days_affected null
                    // and are skipped.
                    days_affected = Enumerable.Range(1, numDaysInMonth);
                }
                
                if (days_affected != null)
                {
                    foreach (int day in days_affected)
                    {
                        // A multi-day appointment is added to the list of each day it covers, so
                        // the same instance appears in several lists.
                        days[day].Add(appointment);
                    }
                }
			}

			return days;
		}
	}
}
