/*
 * Turns touches on a calendar view into month changes. OnTouch hands each event to a
 * GestureDetector whose callbacks are this object, and only the fling callback acts. A vertical
 * fling of more than 50 pixels moves the calendar one month.
 */
using Android.Views;
using Android.Widget;
using Android.Content;

namespace CalendarComponent.Droid.Listener
{
	internal class OnCalendarTouchListener : View, GestureDetector.IOnGestureListener, View.IOnTouchListener
	{
		GestureDetector _gestureDetector;

		CalendarView view;

		public OnCalendarTouchListener (CalendarView v) : base (v.Context)
		{
			view = v;
			// The detector reports recognised gestures back to this instance's callbacks.
			_gestureDetector = new GestureDetector (view.Context, this);
		}

		public bool OnDown (MotionEvent e)
		{
			return false;
		}

		public bool  OnFling (MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
		{
			if(e1 != null && e2 != null)
			{
				// Horizontal distance and velocity are ignored. Example: start Y 400, end Y 300
				// gives 100, which is over 50, so the view shows the next month.
				if (e1.GetY () - e2.GetY () > 50) {		//nach oben wischen
					//nächsten Monat
					view.DoAnimatedNextSwipe();
				} else if (e2.GetY () - e1.GetY () > 50) {
					//Vorherigen Monat
					view.DoAnimatedPrevSwipe();
				}
			} else 
			{
				Toast.MakeText (view.Context, "Fehler", ToastLength.Long).Show ();
			}
			// Every fling counts as handled, even one too short to change the month.
			return true;
		}

		public void  OnLongPress (MotionEvent e)
		{
		}

		public bool  OnScroll (MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
		{
			return false;
		}
	
		public void  OnShowPress (MotionEvent e)
		{
		}

		public bool  OnSingleTapUp (MotionEvent e)
		{
			return false;
		}

		public bool OnTouch (View v, MotionEvent e)
		{
			// The detector's result decides whether the touch is consumed.
			return _gestureDetector.OnTouchEvent (e);
		}
			
	}

}
