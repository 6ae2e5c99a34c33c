/*
 * Renders a list of DetailListItem entries, some of which are section headers and the rest detail
 * rows, all sharing one row layout. Every row contains both a header part and an item part.
 * GetView shows one part and hides the other, then sets text layout, click indicator and optional
 * icon from the item's flags. Section header icons come from the icons array passed in, indexed by
 * each header's SectionHeaderPosition.
 */
using System.Collections.Generic;

using Android.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using JaldaRa.Fragments;
using JaldaRa.Model;
using R = Jaldara.Resource;

namespace Jaldara.Fragments
{
    internal class DetailViewListAdapter : ArrayAdapter<DetailListItem>
    {

        private List<DetailListItem> mItems;
        private Activity mContext;
        private int sRowLayout;
        /// <summary>
        /// Indexed by DetailListItem.SectionHeaderPosition, so every header position needs an
        /// entry. For example, EventDetailActivity passes one icon, which makes only position 0
        /// valid.
        /// </summary>
        private readonly int[] icons;

        public DetailViewListAdapter(Activity activity, List<DetailListItem> items, int[] icons, int sRowLayout) : base(activity, sRowLayout, items)
        {
            mContext = activity;
            mItems = items;
            this.sRowLayout = sRowLayout;
            this.icons = icons;
        }

        public List<DetailListItem> GetItems()
        {
            return mItems;
        }

        public override int Count
        {
            get { return mItems.Count; }
        }

        private int GetSectionHeaderIcon(int position)
        {
            // No bounds check is made, so a position at or beyond icons.Length throws
            // IndexOutOfRangeException.
            return icons[position];
        }
        
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View v = convertView;
            DetailListViewHolder holder = null;
            // Reads from the items list given to the base ArrayAdapter.
            DetailListItem it = GetItem(position);

            // Child views are looked up only for a newly inflated row; a recycled row already
            // carries its holder in Tag.
            if (v == null)
            {
                holder = new DetailListViewHolder();
                LayoutInflater vi = mContext.LayoutInflater;
                v = vi.Inflate(sRowLayout, parent, false);

                holder.HeaderLayout = (LinearLayout) v.FindViewById(R.Id.detailListItemHeaderLayout);
                holder.SectionHeader = (TextView) v.FindViewById(R.Id.detailListItemSectionHeader);
                holder.SectionHeaderIcon = (ImageView) v.FindViewById(R.Id.detailListItemSectionHeaderIcon);
                holder.ItemLayout = (RelativeLayout) v.FindViewById(R.Id.detailListItemLayout);
                holder.TextOneLine = (TextView) v.FindViewById(R.Id.detailListItemTextOneLine);
                holder.ListItemIcon = (ImageView) v.FindViewById(R.Id.detailListItemIcon);
                // Text1 and Text2 use the platform's built-in ids, so the row layout must declare
                // those two views with them.
                holder.Text1 = (TextView) v.FindViewById(Android.Resource.Id.Text1);
                holder.Text2 = (TextView) v.FindViewById(Android.Resource.Id.Text2);
                holder.IndicatorImage = (ImageView) v.FindViewById(R.Id.detailListItemIndicatorImage);

                v.Tag = holder;
            }
            else
            {
                holder = (DetailListViewHolder) v.Tag;
            }

            // Content is a section header
            if (it.isSectionHeader)
            {
                // Rows are recycled, so each branch sets visibility both ways; otherwise a row
                // last used for an item could keep showing its item part.
                holder.HeaderLayout.Visibility = ViewStates.Visible;
                holder.ItemLayout.Visibility = ViewStates.Gone;
                holder.SectionHeader.Text = it.Headline;
                holder.SectionHeaderIcon.SetImageResource(GetSectionHeaderIcon(it.SectionHeaderPosition));
            }
            // Content is an item
            else
            {
                holder.HeaderLayout.Visibility = ViewStates.Gone;
                holder.ItemLayout.Visibility = ViewStates.Visible;
                // Defaults for every item row are one line each with an ellipsis at the end; the
                // multiline flag below overrides them.
                holder.Text1.Text = it.Headline;
                holder.Text2.Text = it.Subtitle;
                holder.Text1.SetSingleLine(true);
                holder.Text1.SetMaxLines(1);
                holder.Text1.Ellipsize = TextUtils.TruncateAt.End;
                holder.Text2.SetSingleLine(true);
                holder.Text2.Ellipsize = TextUtils.TruncateAt.End;

                if (it.IsSingleRow)
                {
                    // A single-row item shows its Headline in TextOneLine and hides both two-line
                    // fields. The Subtitle assigned above is then not visible.
                    holder.Text2.Visibility = ViewStates.Gone;
                    holder.Text1.Visibility = ViewStates.Gone;
                    holder.TextOneLine.Visibility = ViewStates.Visible;
                    holder.TextOneLine.Text = it.Headline;
                }
                else
                {
                    holder.Text2.Visibility = ViewStates.Visible;
                    holder.Text1.Visibility = ViewStates.Visible;
                    holder.TextOneLine.Visibility = ViewStates.Gone;
                }

                if (it.IsTextFieldMultiline)
                {
                    // Lifts the one-line limits set above, so long text wraps over as many lines
                    // as it needs.
                    holder.Text1.SetSingleLine(false);
                    holder.Text1.SetMaxLines(int.MaxValue);
                    holder.Text1.Ellipsize = null;
                    holder.Text2.SetSingleLine(false);
                    holder.Text2.SetMaxLines(int.MaxValue);
                    holder.Text2.Ellipsize = null;
                }
            }

            // Also applied to headers: ItemLayout gets the background and the indicator shows only
            // for clickable entries.
            if (it.IsClickable)
            {
                holder.ItemLayout.SetBackgroundResource(Resource.Drawable.list_item_background);
                holder.IndicatorImage.Visibility = ViewStates.Visible;
            }
            else
            {
                # pragma warning disable 0618
                holder.ItemLayout.SetBackgroundResource(Resource.Drawable.list_item_background_noindicator);
                # pragma warning restore 0618
                holder.IndicatorImage.Visibility = ViewStates.Gone;
            }

            if (it.HasIconField)
            {
                // Only a background is set on ListItemIcon here; no image is assigned to it.
                holder.ListItemIcon.SetBackgroundResource(Resource.Drawable.list_item_icon_background_depth);
                holder.ListItemIcon.Visibility = ViewStates.Visible;
            }
            else
            {
                holder.ListItemIcon.Visibility = ViewStates.Gone;
            }

            return v;
        }
    }
}
