/*
 * Four 500 ms vertical slide animations with acceleration, used to swap month grids. Offsets are
 * fractions of the parent, so 1.0 is one full parent height. The In animations start one height
 * below or above and end in place, and the Out animations move from in place to one height away.
 */
using Android.Views.Animations;

namespace CalendarComponent.Droid
{
	public class CalendarAnimation
	{
		public CalendarAnimation ()
		{
		}

		public static Animation InFromBottom()
		{
			// Horizontal movement is zero at both ends, so only the vertical position changes.
			Animation inFromBottom = new TranslateAnimation(
				Dimension.RelativeToParent, 0.0f, Dimension.RelativeToParent, 0.0f,
                Dimension.RelativeToParent, +1.0f,Dimension.RelativeToParent, 0.0f);
			inFromBottom.Duration = 500;
			inFromBottom.Interpolator = new AccelerateInterpolator();
			return inFromBottom;
		}

		public static Animation InFromTop()
		{
			Animation inFromTop = new TranslateAnimation(
				Dimension.RelativeToParent, 0.0f, Dimension.RelativeToParent, 0.0f,
                Dimension.RelativeToParent, -1f,Dimension.RelativeToParent, 0.0f);
			inFromTop.Duration = 500;
			inFromTop.Interpolator =  new AccelerateInterpolator();
			return inFromTop;	
		}

		public static Animation OutToTop()
		{
			Animation outToTop = new TranslateAnimation(
				Dimension.RelativeToParent, 0.0f, Dimension.RelativeToParent, 0.0f,
                Dimension.RelativeToParent, 0.0f,Dimension.RelativeToParent, -1.0f);
			outToTop.Duration = 500;
			outToTop.Interpolator = new AccelerateInterpolator();
			return outToTop;	
		}

		public static Animation OutToBottom()
		{
			Animation outToBottom = new TranslateAnimation(
				Dimension.RelativeToParent, 0.0f, Dimension.RelativeToParent, 0.0f,
                Dimension.RelativeToParent, 0.0f, Dimension.RelativeToParent, +1.0f);
			outToBottom.Duration = 500;
			outToBottom.Interpolator = new AccelerateInterpolator();
			return outToBottom;	
		}
	}
}
