/*
 * Supplies the cells of a calendar's weekday header row. The names are read once from a
 * string-array resource. Each position gets a WeekdayEntry layout whose text view shows that name
 * centred. A ViewHolder kept in the view's Tag lets recycled views skip the child lookups.
 */
using System;
using Android.Widget;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Content;
using Android.Content.Res;
using Android.Views;
using Java.Lang;

namespace CalendarComponent.Droid
{
	internal class WeekdayGridAdapter : BaseAdapter
	{
		private Context _context;
		private string[]  _weekdays;

		public WeekdayGridAdapter (Context context)
		{
			_context = context;
			var res = context.Resources;
			_weekdays = res.GetStringArray(Resource.Array.weekdays);
		}

		public override int Count {
			get {
				return _weekdays.Length;
			}
		}

		/// <summary>
		/// Returning false makes every header cell unclickable.
		/// </summary>
		public override bool IsEnabled (int position)
		{
			return false;
		}

		public override Java.Lang.Object GetItem (int position)
		{
			// The string is implicitly converted to a Java object for the adapter API.
			return _weekdays[position];
		}

		public override long GetItemId (int position)
		{
			// All items share id 0, so ids cannot tell the cells apart.
			return 0;
		}

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			View view = convertView;
			ViewHolder holder = null;

			// Only a fresh view is inflated and given a holder, and a recycled convertView already
			// carries one.
			if (view == null) {
				var inflater = LayoutInflater.From(_context);
				view = inflater.Inflate (Resource.Layout.WeekdayEntry, parent, false);
				holder = new ViewHolder();
				
				holder.lin_weekday = view.FindViewById<LinearLayout>(Resource.Id.linearLayout_weekday);
				holder.tv_weekday = view.FindViewById<TextView>(Resource.Id.textView_weekday);
				view.Tag = holder;
			} 

			if(_weekdays != null)
			{
				// The holder is read back from Tag so new and recycled views take the same path.
				holder = (ViewHolder)view.Tag;
				holder.tv_weekday.Gravity = GravityFlags.Center;
				holder.tv_weekday.Text = (string)GetItem (position);
			}

			return view;
		}

		public class ViewHolder : Java.Lang.Object {
			public LinearLayout lin_weekday;
			public TextView tv_weekday;
		}
	}
}
