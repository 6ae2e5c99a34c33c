/*
 * Keeps the action bar's selected navigation item in step with the pager: when the user swipes to
 * a page, the item at the same index is selected.
 */
using Android.App;
using Android.Support.V4.View;

namespace JaldaRa.Listener
{
    public class MyPageChangeListener : ViewPager.SimpleOnPageChangeListener
    {
        private ActionBar actionBar;

        public MyPageChangeListener(ActionBar actionBar)
        {
            this.actionBar = actionBar;
        }

        public override void OnPageSelected(int position)
        {
            base.OnPageSelected(position);
            actionBar.SetSelectedNavigationItem(position);
        }
    }
}
