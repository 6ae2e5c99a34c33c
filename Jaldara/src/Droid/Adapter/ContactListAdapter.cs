/*
 * Binds Contact objects to rows of a layout chosen by the caller, showing the full name, the
 * display name and a fixed contact icon. A new row is inflated only when no recycled view is
 * offered. Its child views are kept in a ViewHolder on the row's Tag so later binds skip the
 * lookups. Count and GetItem read the Contacts property rather than the list given to the base
 * ArrayAdapter.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Java.Lang;
using GalreRa.Model.KkApi;

namespace Jaldara.Droid.Adapter
{
	class ContactListAdapter : ArrayAdapter
	{
		private Activity context;

		private int rowLayout;

		public ContactListAdapter(List<Contact> contacts, int rowLayout, Activity context) : base(context, rowLayout, contacts)
		{
			this.Contacts = contacts;
			this.context = context;
			this.rowLayout = rowLayout;	
		}


		/// <summary>
		/// Replacing this list changes what Count and GetView see.
		/// </summary>
		public List<Contact> Contacts { get; set; }

		public override int Count
		{
			get
			{
				return Contacts.Count;
			}
		}

		public Contact GetItem(int position)
		{
			return Contacts.ElementAt(position);
		}

		public override long GetItemId(int position)
		{
			return 0;
		}

		public override View GetView(int position, View convertView, ViewGroup parent) {
			var view = convertView; // re-use an existing view, if one is available
			ViewHolder holder = null;
			if (view == null)
			{
				view = context.LayoutInflater.Inflate(rowLayout, parent, false);
				holder = new ViewHolder()
					{
						tx_contact_name = (TextView)view.FindViewById(Resource.Id.tx_contact_name),
						tx_contact_details = view.FindViewById<TextView>(Resource.Id.tx_contact_details),
						img_contact = view.FindViewById<ImageView>(Resource.Id.img_contact)
					};
				view.Tag = holder;
			}
			var item = GetItem(position);
			// The holder is read from Tag on both paths, so newly inflated and recycled rows are
			// bound the same way.
			holder = (ViewHolder) view.Tag;
			// Forename and Surname are joined with a single space, e.g. "Ann" and "Lee" become
			// "Ann Lee".
			holder.tx_contact_name.Text = item.Forename + " " + item.Surname;
			holder.tx_contact_details.Text = item.DisplayName;
			holder.img_contact.SetImageResource(Resource.Drawable.ic_contact);
			return view;
		}

	}

	/// <summary>
	/// Subclasses Java.Lang.Object so an instance can be stored in View.Tag.
	/// </summary>
	public class ViewHolder : Java.Lang.Object
	{
		public TextView tx_contact_name;
		public TextView tx_contact_details;
		public ImageView img_contact;
	}
}
