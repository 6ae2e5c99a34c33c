/*
 * Array adapter that draws one row per booking. Each row shows the type and event title, the start
 * and end times, and the booking state.
 */
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using Java.Lang;
using JaldaRa.Meta.Service;
using JaldaRa.Model;
using rx.ui.library.UIElements;
using Android.Text;
using GalreRa.Model.KkApi;

namespace Jaldara.Fragments
{
	class BookingListViewAdapter : ArrayAdapter<Booking>
	{
		private List<Booking> mItems;
		private Activity mContext;
		private int sRowLayout;
		/// <summary>
		/// The icons are only stored on the adapter. GetView does not read them.
		/// </summary>
		private int[] icons;
		
		public BookingListViewAdapter (Activity activity, List<Booking> items, int[] icons, int sRowLayout) : base(activity, sRowLayout, items)
		{
			mContext = activity;
			mItems = items;
			this.sRowLayout = sRowLayout;
			this.icons = icons;
		}
		
		public List<Booking> GetItems ()
		{
			return mItems;
		}
		
		public override int Count {
			get { return mItems.Count; }
		}

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var view = convertView;
			// A new row is inflated on every call, so a recycled convertView is never reused and
			// no row keeps state from an earlier booking.
			view = mContext.LayoutInflater.Inflate (sRowLayout, parent, false);
			// GetItem comes from the base ArrayAdapter, which was given the same items list as
			// mItems.
			Booking booking = GetItem (position);
			
			view.SetBackgroundResource (Resource.Drawable.kk_white);
			
			TextView headline = view.FindViewById<TextView> (Resource.Id.title);
			TextView date = view.FindViewById<TextView> (Resource.Id.date);
			TextView state = view.FindViewById<TextView> (Resource.Id.state);
			
			headline.Text = booking.Bookingtype + ", " + booking.EventTitle;
			date.Text = booking.StarttimeFormatted + " Uhr - " + booking.EndtimeFormatted + " Uhr";
			state.Text = booking.Bookingstate;		
			
			return view;
		}
	}
}
