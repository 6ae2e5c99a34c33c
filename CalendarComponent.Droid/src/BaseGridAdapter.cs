/*
 * Builds and draws a month grid for an Android GridView, with each day carrying its appointments.
 * CreateDaysForMonth fills _calendarEntries with the month's days, then prepends days from the end
 * of the previous month and appends days from the next month so that whole rows of seven are
 * filled. Count, GetItem, GetDateTimeByPosition and GetView all read that list by position.
 * GetView colours each cell by whether it is in the displayed month, is the selected date, has a
 * subtle-display appointment or is today, then draws the appointment dots. The Load and Set
 * methods change _currentDate and rebuild or refresh the list.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Content.Res;
using Android.Graphics;
using System.Linq;
using Android.Graphics.Drawables;
using System.Globalization;
using CalendarLogic.Helper;
using GalreRa.Model.KkApi;
using CalendarComponent.Droid.Model;

namespace CalendarComponent.Droid
{
	public class BaseGridAdapter:BaseAdapter
	{
		/// <summary>
		/// Used to inflate cell layouts and to load drawables and display density.
		/// </summary>
		protected readonly Activity _context;
		/// <summary>
		/// Both the displayed month and the highlighted date; GetView compares it with full
		/// DateTime equality, so its time part must match the entries' dates.
		/// </summary>
		protected DateTime _currentDate;
		public int MAX_SHOWN_CIRCLE = 4; 

		/// <summary>
		/// Cells in display order, so a grid position is a direct index into this list.
		/// </summary>
		protected List<CalendarEntry> _calendarEntries;
		protected List<IAppointment> _appointments;

		public BaseGridAdapter(Activity context,List<IAppointment> appointments, DateTime date)
		{
			this._context = context;
			this._currentDate = date;
			this._appointments = appointments;

			// The grid is built here so that Count and GetItem work before the first layout pass.
			CreateDaysForMonth(_currentDate);
		}

		public void CreateDaysForMonth(DateTime date)
		{
			// This must run before the padding steps because AddPaddingDaysAfter finds the month's
			// last day by an index that counts the prepended days.
			this._calendarEntries = GenerateDaysByMonthAndYear(date);

			int insertedDaysBefore = AddPaddingDaysBefore(date);
			AddPaddingDaysAfter(date,insertedDaysBefore);

		}

		/// <summary>
		/// Called while only the leading padding has been added. With a 30-day month, 2 leading
		/// days and paddingdays 3, Count is 32, so it returns 42 - 32 - 3 = 7 extra days, for 42
		/// cells in all.
		/// </summary>
		public int FindPaddingDaysAfter(int paddingdays)
		{
			int insertDaysTillEnd = 0;

			// When the month and its leading padding already take more than 35 cells, no extra
			// days are added beyond the fill passed in.
			if (Count <= 35)
			{
				insertDaysTillEnd = 7*6 - Count - paddingdays;
			}
				
			return insertDaysTillEnd;
		}

		private int AddPaddingDaysAfter(DateTime date,int paddingDaysBefore)
		{
			int currentMonthDaysCount = DateTime.DaysInMonth(date.Year, date.Month);

			// The index lands on the current month's last day, e.g. 31 + 2 - 1 = 32 for a 31-day
			// month with 2 leading days.
			int insertDays = Helper.FindInsertAmountForSunday (_calendarEntries.ElementAt (currentMonthDaysCount+paddingDaysBefore-1).Date);

			DateTime nextMonth = date.AddMonths (1);

			List<CalendarEntry> nextMonthEntries = GenerateDaysByMonthAndYear (nextMonth);

			// The extra count from FindPaddingDaysAfter is added on top of the fill returned by
			// Helper, and the total is taken from the start of the next month.
			insertDays += FindPaddingDaysAfter (insertDays);

			for (int i = 0; i < insertDays; i++) 
			{
				this._calendarEntries.Add (nextMonthEntries.ElementAt(i));
			}

			return insertDays;
		}

		private int AddPaddingDaysBefore(DateTime date)
		{
			// The count Helper returns is the number of previous-month days placed before the
			// month's first day.
			int insertDays = Helper.FindInsertAmountForMonday (_calendarEntries.ElementAt (0).Date);

			if (insertDays > 0) 
			{
				
				DateTime prevMonth = date.AddMonths (-1);

				List<CalendarEntry> prevMonthEntries = GenerateDaysByMonthAndYear (prevMonth);

				// Each day is inserted at index 0, taking the days from the end backwards, so the
				// order stays chronological. For a 31-day previous month and insertDays 2, day 31
				// is inserted first and day 30 then goes in front of it.
				for (int i = 1; i < insertDays+1; i++) 
				{
					this._calendarEntries.Insert (0, prevMonthEntries.ElementAt (prevMonthEntries.Count - i));
				}	
			}
			return insertDays;
		}

		public void UpdateAdapterData(List<IAppointment> appointments){
			this._appointments = appointments;
			// The month is rebuilt so that each entry picks up the new appointment list.
			this.CreateDaysForMonth (this._currentDate);
		}

		private List<CalendarEntry> GenerateDaysByMonthAndYear(DateTime date)
		{
			List<CalendarEntry> calendarEntries = new List<CalendarEntry> ();

			// The dictionary indexer below needs a key for every day of the month; a missing day
			// throws KeyNotFoundException.
			Dictionary<int,List<IAppointment>> filteredAppointments = Helper.FindAppointmentsForMonth (date, this._appointments);

			int days = DateTime.DaysInMonth (date.Year, date.Month);
			for (int i = 1; i < days+1; i++)
			{
				CalendarEntry entry = new CalendarEntry (i, date.Month, date.Year,days);

				entry.Appointments = filteredAppointments [entry.Date.Day];

				calendarEntries.Add (entry);
			}
			return calendarEntries;
		}

		public List<IAppointment> FindAppointmentsForDay(DateTime date)
		{
			Dictionary<int,List<IAppointment>> filteredAppointments = Helper.FindAppointmentsForMonth (date, this._appointments);
			// Rebuilds the whole month's lookup for a single day, keyed by day of month.
			return filteredAppointments [date.Day];
		}

		public override Java.Lang.Object GetItem (int position){
			return  _calendarEntries.ElementAt (position);
		}

		public override long GetItemId (int position){
			// Every cell reports id 0, so positions are the only way to tell cells apart.
			return 0;
		}

		public void SetMinimumRowHeight(ViewGroup parent, LinearLayout linear)
		{
			// Spreads the parent's height over six rows, less 2 px for grid spacing; a parent 1200
			// px high gives rows of 198 px.
			int rowHeight = parent.Height / 6 - 2;
			linear.SetMinimumHeight (rowHeight);
		}

		public class ViewHolder:Java.Lang.Object
		{
			public LinearLayout Linear;
			public TextView TvDay;
			public LinearLayout lin_circle;
		}

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var view = convertView;

			ViewHolder holder;
			// Only newly inflated views get a holder; recycled views bring theirs in Tag.
			if (view == null)
			{
				LayoutInflater inflater = LayoutInflater.From (_context);
				view = inflater.Inflate (Resource.Layout.CalendarEntryVertical, parent, false);

				holder = new ViewHolder ();

				holder.Linear = view.FindViewById<LinearLayout> (Resource.Id.linearLayout1);
				holder.TvDay = view.FindViewById<TextView> (Resource.Id.textView1);

				holder.lin_circle = view.FindViewById<LinearLayout> (Resource.Id.linear_circle);
				view.Tag = holder;
			}

			if (_calendarEntries != null)
			{
				holder = (ViewHolder)view.Tag;

				CalendarEntry current = (CalendarEntry)GetItem (position);
				SetMinimumRowHeight (parent, holder.Linear);

				// Days of the displayed month get black text and padding days get light gray text.
				if (this._currentDate.Month == this.GetDateTimeByPosition (position).Month) 
				{
					holder.Linear.SetBackgroundResource(Resource.Color.white);
					holder.TvDay.SetTextColor (Android.Graphics.Color.Black);
				} else 
				{
					holder.Linear.SetBackgroundResource(Resource.Color.white);
					holder.TvDay.SetTextColor (Android.Graphics.Color.LightGray);
				}

				var holidayAppointment = FindHolidayAppointment(current);
				if (holidayAppointment != null)
				{
					holder.lin_circle.RemoveAllViews ();
				}

				// Background precedence: the selected date wins over a subtle appointment's
				// colour, which wins over plain white. Today, set below, overrides all three.
				if (GetDateTimeByPosition(position) == this._currentDate) 
				{
					holder.Linear.SetBackgroundColor(Color.NavajoWhite);
				} 
				else if(holidayAppointment != null)
				{
					// The appointment's colour components are fractions scaled to 0–255; for
					// example, 0.5 becomes Round(127.5) = 128.
					int RedValue = Java.Lang.Math.Round(255.0f * holidayAppointment.R);
					int GreenValue = Java.Lang.Math.Round(255.0f * holidayAppointment.G);
					int BlueValue = Java.Lang.Math.Round(255.0f * holidayAppointment.B);
					holder.Linear.SetBackgroundColor(new Color(RedValue, GreenValue, BlueValue));
					holder.TvDay.SetTextColor (Android.Graphics.Color.Black);
				}
				else 
				{
					holder.Linear.SetBackgroundColor(Color.White);
				}

				// Runs after the selection and holiday colouring, so today's salmon background
				// replaces both.
				if (GetDateTimeByPosition(position) == DateTime.Today) 
				{
					if (holidayAppointment != null)
					{
						holder.lin_circle.RemoveAllViews ();
					}
					holder.Linear.SetBackgroundColor(Color.Salmon);
					holder.TvDay.SetTextColor (Android.Graphics.Color.Black);
				}

				// Position 6 mod 7 is the grid's seventh column; only days of the displayed month
				// there get red text.
				if (position % 7 == 6) 
				{
					if (current.Date.Month == this._currentDate.Month) 
					{
						holder.TvDay.SetTextColor (Android.Graphics.Color.Red);
					}
				}

				holder.TvDay.Text = ((CalendarEntry)GetItem (position)).Date.Day.ToString (CultureInfo.InvariantCulture);	

				// Runs last, so the dots always reflect the current entry even in a recycled view.
				DrawCircles (current, holder);
			}

			return view;
		}

		private void DrawCircles(CalendarEntry currentEntry,ViewHolder holder)
		{
			// The dot row is cleared first because recycled views still hold the previous cell's
			// dots.
			holder.lin_circle.RemoveAllViews ();
			int apptCount = currentEntry.Appointments.Count;
			if (apptCount <= 0) 
			{
				return;
			}

			// At most four slots are shown. With five appointments, the first three get coloured
			// dots and the fourth slot is the plus icon. With exactly three, no plus icon is
			// shown.
			if (currentEntry.Appointments.Count > 3) 
			{
				apptCount = 4;
			}
			for (int i = 0; i < apptCount; i++)
			{
				if (i < 3) 
				{
					var appointment = currentEntry.Appointments.ElementAt (i);
					holder.lin_circle.AddView (GetCircleImageView (appointment));	
				} 
				else 
				{
					holder.lin_circle.AddView (GetPlusImageView ());	
				}
			}
		}

		private ImageView GetPlusImageView()
		{
			Resources res = _context.Resources;
			GradientDrawable drawable = (GradientDrawable)res.GetDrawable (Resource.Drawable.circle);

			float scale = _context.Resources.DisplayMetrics.Density;

			// The icon is 10 dp converted to pixels; at density 2.0 it is 20 px square.
			int scaledSize = (int)(10 * scale);

			var lp = new LinearLayout.LayoutParams (scaledSize, scaledSize);

			lp.Gravity = GravityFlags.CenterHorizontal;

			var plusImage = new ImageView (_context);
			plusImage.LayoutParameters = lp;
			plusImage.SetBackgroundResource (Resource.Drawable.ic_action_new);
			plusImage.SetPadding (0, 0, 0, 0);

			return plusImage;
		}

		private ImageView GetCircleImageView(IAppointment appointment)
		{
			Resources res = _context.Resources;
			// Mutate gives this dot its own state, so its colour does not change the other dots.
			GradientDrawable drawable = (GradientDrawable)res.GetDrawable (Resource.Drawable.circle).Mutate ();

			ImageView imgView = new ImageView (_context);
			imgView.SetBackgroundDrawable (drawable);

			int RedValue = Java.Lang.Math.Round(255.0f * appointment.R);
			int GreenValue = Java.Lang.Math.Round(255.0f * appointment.G);
			int BlueValue = Java.Lang.Math.Round(255.0f * appointment.B);

			drawable.SetColor (new Color(RedValue,GreenValue,BlueValue));

			LinearLayout.LayoutParams lp = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
			lp.Gravity = GravityFlags.CenterHorizontal;


			imgView.LayoutParameters = lp;

			return imgView;
		}
			
		private IAppointment FindHolidayAppointment(CalendarEntry calendarEntry)
		{
			// Returns the first appointment marked DisplaySubtle, or null when there is none or
			// the list is empty.
			foreach (var entry in calendarEntry.Appointments) 
			{
				if (entry.DisplaySubtle) 
				{
					return entry;
				}
				
			}
			return null;
		}

		public void LoadNextMonth()
		{
			// AddMonths clamps the day, so 31 January becomes 28 or 29 February. That clamped date
			// becomes the highlighted date.
			DateTime nextMonth = _currentDate.AddMonths (1);

			this._currentDate = nextMonth;

			CreateDaysForMonth (nextMonth);

			this.NotifyDataSetChanged ();
		}

		public void LoadPrevMonth()
		{
			DateTime prevMonth = _currentDate.AddMonths (-1);

			this._currentDate = prevMonth;
			CreateDaysForMonth (prevMonth);

			this.NotifyDataSetChanged ();
		}

		public void LoadCurrentMonth()
		{
			CreateDaysForMonth (this._currentDate);

			this.NotifyDataSetChanged ();
		}

		public DateTime GetCurrentDate()
		{
			return _currentDate;
		}

		/// <summary>
		/// Only redraws; the entries are not rebuilt, so a date in another month needs
		/// CreateDaysForMonth as well.
		/// </summary>
		public void SetCurrentDate(DateTime date)
		{
			this._currentDate = date;
			this.NotifyDataSetChanged ();
		}

		public override int Count 
		{
			// Includes the padding days, not only the days of the month.
			get { return this._calendarEntries.Count; }
		}

		public DateTime GetDateTimeByPosition (int position)
		{
			CalendarEntry entry = this._calendarEntries.ElementAt (position);
			return entry.Date;
		}
	}
}
