/*
 * Spinner adapter that shows one settings_choser_element row per string in the given list, each on
 * the loading_background drawable. The list is held by reference, so Count and row text follow
 * later changes to it.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;

namespace Jaldara.Adapter
{
    class CalendarColorChoserAdapter: BaseAdapter
    {
        private List<string> _entries;
        private Activity _context;
        public CalendarColorChoserAdapter(Activity context, List<string> entries)
        {
            _entries = entries;
            _context = context;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            return 0;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView;
            view = _context.LayoutInflater.Inflate(Resource.Layout.settings_choser_element, parent, false);
            TextView text = view.FindViewById<TextView>(Resource.Id.spinner_text);
            // Position runs from 0 to Count − 1 and indexes the list directly.
            text.Text = _entries.ElementAt(position);
            view.SetBackgroundResource(Resource.Drawable.loading_background);
            return view;
        }

        public override int Count
        {
            get
            {
                return _entries.Count;
            }
        }
    }
}
