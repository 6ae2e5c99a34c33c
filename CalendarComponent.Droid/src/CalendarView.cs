/*
 * Assembles a calendar screen in code: a month title, a weekday header grid, the month grid driven
 * by BaseGridAdapter and a list of the selected day's appointments. CreateCalendarView must run
 * first, because it creates the adapters, grids and list that the other public methods use. The
 * selected date is held in the static lastDate, shared by all instances. Clicking a day outside
 * the shown month, or calling a swipe method, replaces the grid with a new animated one on the
 * same adapter and reloads the list. Only the swipe methods raise MonthChanged.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Android.App;
using GalreRa.Model.KkApi;
using Android.Graphics;
using CalendarComponent.Droid.Listener;
using CalendarComponent.Droid.Model;

namespace CalendarComponent.Droid
{
	/// <summary>
	/// The view itself is not drawn; the layout returned by CreateCalendarView is what gets shown.
	/// </summary>
	public class CalendarView:View, AdapterView.IOnItemClickListener
	{
		public CalendarView(Activity activity,List<IAppointment> appointments):base(activity)
		{
			this.appointments = appointments;
			this.context = activity;
		}

		private readonly Activity context;

		private BaseGridAdapter gridAdapter;
		public List<IAppointment> appointments { get; set; }

		private TextView tx_header;
		private GridView currentGrid;
		private GridView newGrid;
		private LinearLayout linGridContent;
		private CalendarListAdapter listAdapter;
		private ListView appointmentList;

		public event EventHandler MonthChanged;

		public View CreateCalendarView()
		{
			return this.CreateCalendarGridView ();
		}

		/// <summary>
		/// Static, so the last selected date outlives this instance and is used by the next one
		/// created. DateTime.MinValue means that nothing has been selected yet.
		/// </summary>
		private static DateTime lastDate = DateTime.MinValue;
		private LinearLayout linContent;
		private ProgressBar progress;

		private View CreateCalendarGridView()
		{
			this.tx_header = new TextView (context);
			this.tx_header.SetTextSize (Android.Util.ComplexUnitType.Dip, 18);
			this.tx_header.Gravity = GravityFlags.Center;
			this.tx_header.SetTextColor (Android.Graphics.Color.Black);

			this.linContent = new LinearLayout (context);
			this.linContent.Orientation = Orientation.Vertical;

			LinearLayout.LayoutParams linContentLayoutParams = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent,
				ViewGroup.LayoutParams.MatchParent);
			linContentLayoutParams.Weight = 1;

			linContent.LayoutParameters = linContentLayoutParams;

			linContent.SetBackgroundResource (Resource.Drawable.tapete);

			// The grid and the list both start from the same selected date, and the list shows
			// that day's appointments.
			this.gridAdapter = new BaseGridAdapter(this.context, appointments, this.GetLastSelectedDate());
			this.listAdapter = new CalendarListAdapter (this.context, this.gridAdapter.FindAppointmentsForDay (this.GetLastSelectedDate ()));
			this.currentGrid = this.InitGridView ();

			LinearLayout view = new LinearLayout (context);
			view.Orientation = Orientation.Vertical;
			view.SetBackgroundColor(Color.LightGray);

			view.AddView (this.InitHeadlineGridView ());

			this.linGridContent = new LinearLayout (context);
			this.linGridContent.Orientation = Orientation.Vertical;
			this.linGridContent.SetBackgroundColor(Color.LightGray);
			// Integer division makes this about half the screen height, rounded down to a multiple
			// of 50: 1920 px gives 19 * 50 = 950, not 960.
			this.linGridContent.SetMinimumHeight(context.WindowManager.DefaultDisplay.Height / 100 * 50);

			linGridContent.AddView (this.currentGrid);

			linContent.AddView (this.tx_header);
			linContent.AddView (view);
			linContent.AddView (linGridContent);
			linContent.AddView (InitListView());

			this.UpdateHeaderText ();

			return linContent;
		}

		private GridView InitHeadlineGridView()
		{
			GridView grid = new GridView (this.context);
			grid.SetColumnWidth (80);
			grid.Clickable = false;
			grid.SetNumColumns (7);
			grid.Focusable = false;
			grid.Adapter = new WeekdayGridAdapter (this.context);

			return grid;
		}

		private GridView InitGridView()
		{

			LinearLayout.LayoutParams gridLayoutParams = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent,
				ViewGroup.LayoutParams.MatchParent);
			gridLayoutParams.Weight = 1;

			GridView grid = new GridView (this.context);
			grid.LayoutParameters = gridLayoutParams;
			grid.SetColumnWidth (80);
			grid.Clickable = false;
			grid.SetNumColumns (7);
			grid.SetVerticalSpacing (2);
			grid.SetHorizontalSpacing (2);
			grid.SetPadding (1, 1, 1, 1);

			grid.SetSelector (Resource.Drawable.ListGridSelector);
			grid.Adapter = this.gridAdapter;
			// Every grid, including each one created for a month change, gets its own touch
			// listener and routes item clicks to OnItemClick.
			grid.SetOnTouchListener(new OnCalendarTouchListener (this));
			grid.OnItemClickListener = this;

			return grid;
		}

		private ListView InitListView()
		{
			this.appointmentList = new ListView (this.context);

			this.appointmentList.Adapter = this.listAdapter;

			this.appointmentList.Divider = new Android.Graphics.Drawables.ColorDrawable (Color.LightGray);

			this.appointmentList.SetFadingEdgeLength (0);

			this.appointmentList.DividerHeight = 2;

			return this.appointmentList;
		}

		private DateTime GetLastSelectedDate()
		{
			// On first use, today becomes the selected date.
			if (lastDate == DateTime.MinValue) 
			{
				lastDate = DateTime.Today;
			}

			return lastDate;
		}


		/// <summary>
		/// Rebuilds the adapter's month around the date but leaves the header and the appointment
		/// list unchanged.
		/// </summary>
		public void SetCurrentDate(DateTime date)
		{
			lastDate = date;
			this.gridAdapter.SetCurrentDate(lastDate);
			this.gridAdapter.CreateDaysForMonth (lastDate);
		}

		public DateTime GetCurrentDate()
		{
			return lastDate;
		}

		/// <summary>
		/// The handler receives clicks on appointment list rows; it needs CreateCalendarView to
		/// have run, since appointmentList is created there.
		/// </summary>
		public void SetOnDayClickedEvent(EventHandler<AdapterView.ItemClickEventArgs> handler)
		{
			this.appointmentList.ItemClick += handler;
		}

		public IAppointment GetAppointment(int pos)
		{
			return this.listAdapter.GetAppointment(pos);
		}

		private void UpdateHeaderText()
		{
			Android.Views.Animations.Animation slideInRight = AnimationUtils.LoadAnimation(this.context, Resource.Animation.slide_in_right);
			// MMMM gives the full month name in the current culture; the year is appended after a
			// space.
			tx_header.SetText (this.gridAdapter.GetCurrentDate ().ToString ("MMMM") + " " + gridAdapter.GetCurrentDate ().Year, TextView.BufferType.Normal);
			tx_header.Animation = slideInRight;
		}

		public void DoAnimatedPrev()
		{
			// Rebuilds the month the adapter already holds, after OnItemClick has moved its date
			// into an earlier month, then swaps in a grid that slides down.
			this.gridAdapter.LoadCurrentMonth ();
			this.UpdatePrevCalendar ();

		}

		/// <summary>
		/// MonthChanged fires once the grid shows the new month, so handlers see it through
		/// GetCurrentDate.
		/// </summary>
		public void DoAnimatedPrevSwipe()
		{
			this.gridAdapter.LoadPrevMonth();
			this.UpdatePrevCalendar ();
			if (this.MonthChanged != null) 
			{
				this.MonthChanged(this,new EventArgs());
			}
		}

		/// <summary>
		/// A new grid is added for each change and the old one is removed once its animation has
		/// started, so linGridContent keeps one grid.
		/// </summary>
		private void UpdatePrevCalendar()
		{
			this.UpdateHeaderText ();
			this.currentGrid.StartAnimation(CalendarAnimation.OutToBottom());
			this.currentGrid.Visibility = ViewStates.Gone;
			this.linGridContent.RemoveView(this.currentGrid);

			GridView grid = this.InitGridView();
			this.linGridContent.AddView(grid);
			grid.Visibility = ViewStates.Visible;
			grid.StartAnimation(CalendarAnimation.InFromTop());

			this.currentGrid = grid;
			// Keeps the static selection in step with the adapter, so the list below shows the
			// newly highlighted day.
			lastDate = gridAdapter.GetCurrentDate();

			this.listAdapter.UpdateListAdapter(gridAdapter.FindAppointmentsForDay(lastDate));
			this.listAdapter.NotifyDataSetChanged();

		}
		/// <summary>
		/// Same as DoAnimatedPrev, but the new grid comes in from below, for a date in a later
		/// month.
		/// </summary>
		public void DoAnimatedNext()
		{
			this.gridAdapter.LoadCurrentMonth ();
			this.UpdateNextCalendar ();
		}

		public void DoAnimatedNextSwipe()
		{
			// Moves forward one month; the day is clamped by AddMonths, and that date becomes both
			// the highlight and the list's day.
			this.gridAdapter.LoadNextMonth ();
			this.UpdateNextCalendar ();
			if (this.MonthChanged != null) 
			{
				this.MonthChanged(this,new EventArgs());
			}
		}

		private void UpdateNextCalendar()
		{
			this.UpdateHeaderText ();
			this.currentGrid.StartAnimation (CalendarAnimation.OutToTop ());
			this.currentGrid.Visibility = ViewStates.Gone;
			this.linGridContent.RemoveView (this.currentGrid);

			newGrid = this.InitGridView ();
			this.linGridContent.AddView (newGrid);
			newGrid.Visibility = ViewStates.Visible;
			newGrid.StartAnimation (CalendarAnimation.InFromBottom ());

			this.currentGrid = newGrid;
			// The adapter's date, possibly clamped, becomes the selected date for the list reload
			// below.
			lastDate = gridAdapter.GetCurrentDate ();

			this.listAdapter.UpdateListAdapter (gridAdapter.FindAppointmentsForDay (lastDate));
			this.listAdapter.NotifyDataSetChanged ();

		}

		public void UpdateAppointments(List<IAppointment> appoints)
		{
			this.gridAdapter.UpdateAdapterData (appoints);
			this.gridAdapter.NotifyDataSetChanged ();
			// The list is reloaded for lastDate, the selection, which may differ from the
			// displayed month if SetCurrentDate was not used.
			this.listAdapter.UpdateListAdapter (gridAdapter.FindAppointmentsForDay(lastDate));
			this.listAdapter.NotifyDataSetChanged ();
			this.UpdateHeaderText ();
		}

		public void OnItemClick(AdapterView parent, View view, int position, long id)
		{
			// Saved before any change, so the clicked day can be compared with the month shown.
			DateTime previousMonth = gridAdapter.GetCurrentDate();

			CalendarEntry entry = (CalendarEntry) gridAdapter.GetItem (position);

			DateTime clickedDate = entry.Date;

			lastDate = entry.Date;

			// A click inside the shown month only moves the highlight. For example, with March
			// shown, clicking a padding cell for 1 April is later, so the next animation runs;
			// clicking 28 February runs the previous one.
			if (previousMonth.Month == clickedDate.Month && previousMonth.Year == clickedDate.Year) 
			{
				this.gridAdapter.SetCurrentDate (clickedDate);
			} 
			else if (previousMonth < clickedDate) 
			{
				this.gridAdapter.SetCurrentDate (clickedDate);
				this.DoAnimatedNext ();
			}
			else 
			{
				this.gridAdapter.SetCurrentDate(clickedDate);
				DoAnimatedPrev ();
			}

			// Runs on every path, so the list always ends on the clicked day's appointments.
			this.listAdapter.UpdateListAdapter (gridAdapter.FindAppointmentsForDay(entry.Date));
			this.listAdapter.NotifyDataSetChanged ();

		}

	}
}
