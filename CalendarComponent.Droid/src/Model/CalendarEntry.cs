/*
 * Holds one calendar day: the date built from day, month and year, the month's day count as passed
 * in, and an appointment list assigned separately.
 */
using System;
using Android.Widget;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Content;
using Android.Content.Res;
using Android.Text;
using GalreRa.Model.KkApi;
using System.Collections.Generic;

namespace CalendarComponent.Droid.Model
{

    public class CalendarEntry : Java.Lang.Object
    {
        private List<IAppointment> _appointments;

        /// <summary>
        /// DateTime throws ArgumentOutOfRangeException for an invalid date such as day 31 of month
        /// 4.
        /// </summary>
        public CalendarEntry(int day, int month, int year, int daysOfMonth)
        {
            Date = new DateTime(year, month, day);
            // Stored as given and not checked against Date.
            Days = daysOfMonth;
            Month = month;
            Year = year;
        }

        /// <summary>
        /// Null until assigned, because the constructor leaves it unset.
        /// </summary>
        public List<IAppointment> Appointments
        {
            get { return _appointments; }
            set { _appointments = value; }
        }

        public DateTime Date { get; set; }
        public int Days { get; set; }
        public int Month { get; set; }
        public int Year { get; set; }
    }
}
