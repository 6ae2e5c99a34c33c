/*
 * Feeds a list of Calendar objects to a list view, showing each calendar's name in a
 * CalendarChoserListRow with the list item background. Count comes from the list given to the
 * constructor. GetItem returns null and GetItemId returns 0, so rows can be told apart only by
 * position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Exception = Java.Lang.Exception;
using Jaldara;
using GalreRa.Model.KkApi;
using Color = Android.Graphics.Color;
using Font = Android.Graphics.Typeface;
using String = Java.Lang.String;

namespace Jaldara.Adapter
{
    class CalendarChoserAdapter : BaseAdapter
    {

        private List<Calendar> _calendars;
        private Activity _context;
        

        public CalendarChoserAdapter(Activity context, List<Calendar> calendars) : base()
        {
            this._calendars = calendars;
            this._context = context;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            return 0L;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
           
            // A fresh row is inflated on every call and convertView is not reused.
            view = _context.LayoutInflater.Inflate(Resource.Layout.CalendarChoserListRow, parent, false);
            // position indexes the constructor's list directly, so it must be below Count.
            var c = _calendars.ElementAt(position);

            var tv_calendar_name = view.FindViewById<TextView>(Resource.Id.tx_calendarChoser);
            tv_calendar_name.Text = c.Name;
            
            view.SetBackgroundResource(Resource.Drawable.list_item_background);
            return view;
        }

        public override int Count
        {
            get
            {
                return _calendars.Count;
            }
        }
    }
}
