using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using GalreRa.Model.KkApi;
using Android.App;
using Android.Text;
using GalreRa.Service;

namespace Jaldara.Droid.Adapter
{
	/// <summary>
	/// Caches a row's child views in the row's Tag, so they are looked up only once per inflated
	/// row.
	/// </summary>
	public class AllocationViewHolder : Java.Lang.Object
	{
		public LinearLayout lin;
		public TextView tx_name;
		public TextView tx_count;
		
		public TextView section_header;
		public ImageView section_header_icon;
	}
	
	/// <summary>
	/// Lists allocations grouped by ResourceType, with a section header on the first row of each
	/// type shown.
	/// </summary>
	class AllocationListAdapter : ArrayAdapter
	{
		private List<Allocation> allocations;
		private Activity context;  
		private int rowLayout;
		
		List<String> liSections;
	 
		public AllocationListAdapter (List<Allocation> allocations, 
		                              int rowLayout, Activity context) : base(context, rowLayout, allocations)
		{
			// list has to be ordered for section headers
			this.allocations = allocations.OrderBy (p => p.ResourceType).ToList ();
			this.context = context;
			this.rowLayout = rowLayout;
			this.liSections = new List<String> ();
		}
		
		public override int Count {
			get { return allocations.Count; }
		}
 
		public Allocation GetItem (int position)
		{
			return allocations.ElementAt (position);
		}
 
		public override long GetItemId (int position)
		{
			return 0;
		}
		
		/// <summary>
		/// Each row has its own view type, so a recycled view is only handed back for the same
		/// position. An empty list still has one type, as a list view needs at least one.
		/// </summary>
		public override int ViewTypeCount {
			get { return Math.Max (1, Count); }
		}

		public override int GetItemViewType (int position)
		{
			return position;
		}
 
		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var view = convertView;
			AllocationViewHolder holder = null;
			Allocation allocation = GetItem (position);
			
			if (view == null) {
				holder = new AllocationViewHolder ();
				view = context.LayoutInflater.Inflate (rowLayout, parent, false);
				holder.lin = view.FindViewById <LinearLayout>(Resource.Id.lin);
				holder.tx_name = view.FindViewById <TextView>(Resource.Id.tx_name);
				holder.tx_count = view.FindViewById <TextView>(Resource.Id.tx_count);
				holder.section_header = view.FindViewById <TextView>(Resource.Id.section_header);
				holder.section_header_icon = view.FindViewById <ImageView>(Resource.Id.section_header_icon);
				view.Tag = holder;
			} else {
				holder = (AllocationViewHolder)view.Tag;	
			}
			
			holder.tx_name.Text = allocation.ResourceName;	
			// For example, 3 resources show as "3x".
			holder.tx_count.Text = allocation.NumResources + "x";
			
			// The first row of each type gets the header, every time it is drawn; the other rows hide
			// it. Two types with the same translation share one header.
			if (!SectionExists (allocation.ResourceType, position)) {
				holder.lin.Visibility = Android.Views.ViewStates.Visible;
				holder.section_header.Text = GalreRa.l12n.Strings.Get (allocation.ResourceType.ToLower ());
				
				// Types are compared in lower case. Any type other than these four gets the tag
				// icon.
				if (allocation.ResourceType.ToLower ().Equals ("hall")) {
					holder.section_header_icon.SetImageResource (Resource.Drawable.ic_home_grey600_48dp);
				} else if (allocation.ResourceType.ToLower ().Equals ("resource")) {
					holder.section_header_icon.SetImageResource (Resource.Drawable.ic_bricks_grey_48dp);
				} else if (allocation.ResourceType.ToLower ().Equals ("seating")) {
					holder.section_header_icon.SetImageResource (Resource.Drawable.ic_chair_grey600_48dp);
				} else if (allocation.ResourceType.ToLower ().Equals ("contact")) {
					holder.section_header_icon.SetImageResource (Resource.Drawable.ic_profile_grey600_48dp);
				} else {
					holder.section_header_icon.SetImageResource (Resource.Drawable.ic_tag_grey600_48dp);
				}
			} else {
				holder.lin.Visibility = Android.Views.ViewStates.Gone;
			}
			
			return view;
		}
		
		/// <summary>
		/// Returns true if a row before this position has the same localized name; the names are
		/// recorded from those rows, as the list is ordered by type.
		/// </summary>
		private bool SectionExists (String resourceType, int position)
		{
			liSections = allocations.Take (position).Select (a => GalreRa.l12n.Strings.Get (a.ResourceType.ToLower ())).ToList ();
			if (liSections.Contains (GalreRa.l12n.Strings.Get (resourceType.ToLower ()))) {
				return true;
			} else {
				liSections.Add (GalreRa.l12n.Strings.Get (resourceType.ToLower ()));
				return false;
			}
		}
	}
}
