/*
 * Holds the child views of one detail list row, so DetailViewListAdapter can look them up once,
 * keep the holder in the row's Tag and rebind later without searching the view tree again.
 */
using Android.Widget;

namespace JaldaRa.Fragments
{
    internal class DetailListViewHolder : Java.Lang.Object
    {
        public DetailListViewHolder() { }

        /// <summary>
        /// Allgemeine Detail-List-ViewComponent 
        /// Bezeichnungen müssen mit derer in R.java übereinstimmen
        /// </summary>
        public TextView Text1 { get; set; }
        public TextView Text2 { get; set; }
        public TextView TextOneLine { get; set; }
        public LinearLayout HeaderLayout { get; set; }
        public ImageView ListItemIcon { get; set; }
        public RelativeLayout ItemLayout { get; set; }
        public TextView SectionHeader { get; set; }
        public ImageView SectionHeaderIcon { get; set; }

        public ImageView IndicatorImage { get; set; }
    }
}
