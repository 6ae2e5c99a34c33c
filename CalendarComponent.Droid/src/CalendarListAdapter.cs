/*
 * Supplies one list row per appointment, showing the appointment's description and a colour bar
 * filled with its colour. The list is replaced through UpdateListAdapter, and the caller then
 * calls NotifyDataSetChanged. Rows are recycled through ViewHolder, kept in each view's Tag.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Java.Lang;
using Android.Widget;
using System.Linq;
using GalreRa.Model.KkApi;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace CalendarComponent.Droid
{
	public class CalendarListAdapter : BaseAdapter
	{
		private Context _context;
		private List<IAppointment> _appointments;

		public CalendarListAdapter(Context context, List<IAppointment> appointments)
		{
			this._context = context;
			this._appointments = appointments;
		}

		public override int Count
		{
			get { return this._appointments.Count; }
		}

		public override Java.Lang.Object GetItem(int position)
		{
			// The cast requires each appointment object to also be a Java.Lang.Object; otherwise
			// it throws InvalidCastException.
			return (Java.Lang.Object)this._appointments.ElementAt (position);
		}

		public IAppointment GetAppointment(int pos)
		{
			return this._appointments.ElementAt (pos);
		}

		public override long GetItemId(int position)
		{
			// All rows share id 0; callers use the position, for example with GetAppointment.
			return 0;
		}

		public class ViewHolder:Java.Lang.Object 
		{
			public TextView tv_appointment_titel;
			public View tv_status;

		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var view = convertView;
			ViewHolder holder = null;

			// A holder is created only for newly inflated rows; recycled rows reuse the one in
			// Tag.
			if (view == null)
			{
				LayoutInflater inflater = LayoutInflater.From (_context);
				view = inflater.Inflate (Resource.Layout.AppointmentListEntry, parent, false);

				holder = new ViewHolder() ;

				holder.tv_appointment_titel = view.FindViewById<TextView> (Resource.Id.textView_listEntry);
				holder.tv_status = view.FindViewById<View>(Resource.Id.tv_status);

				view.Tag = holder;
			}

			if (_appointments != null)
			{
				holder = (ViewHolder) view.Tag;

				var current = _appointments.ElementAt (position);

				holder.tv_appointment_titel.Text = current.Description;

				// A resource drawable's state is shared with other users of the same resource, so
				// Mutate gives this row's bar its own state before its colour is set.
				var colorBar = (GradientDrawable)_context.Resources.GetDrawable(Resource.Drawable.rectangle).Mutate();
				var imgView = new ImageView(_context);
				imgView.SetBackgroundDrawable(colorBar);

				// Colour fractions are scaled to 0–255, so a G of 1.0 gives 255 and 0.25 gives
				// Round(63.75) = 64.
				int RedValue = Java.Lang.Math.Round(255.0f * current.R);
				int GreenValue = Java.Lang.Math.Round(255.0f * current.G);
				int BlueValue = Java.Lang.Math.Round(255.0f * current.B);

				colorBar.SetColor(new Color(RedValue, GreenValue, BlueValue));

				holder.tv_status.SetBackgroundDrawable(colorBar);
			}
			return view;
		}

		public void UpdateListAdapter(List<IAppointment> appointments)
		{
			// Only swaps the data; the ListView is not redrawn until NotifyDataSetChanged is
			// called.
			this._appointments = appointments;
		}

	}
}
