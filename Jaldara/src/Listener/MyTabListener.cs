/*
 * Moves the pager to the page whose index matches the selected action bar tab; reselecting or
 * leaving a tab does nothing. Together with the page change listener, this keeps tabs and pages in
 * step in both directions.
 */
using Android.App;
using Android.Support.V4.View;

namespace JaldaRa.Listener
{
    public class MyTabListener : Java.Lang.Object, ActionBar.ITabListener
    {
        private ViewPager pager;

        public MyTabListener(ViewPager viewPager)
        {
            pager = viewPager;
        }

        public void OnTabReselected(ActionBar.Tab tab, FragmentTransaction ft)
        {
        }

        public void OnTabSelected(ActionBar.Tab tab, FragmentTransaction ft)
        {
            pager.CurrentItem = tab.Position;
        }

        public void OnTabUnselected(ActionBar.Tab tab, FragmentTransaction ft)
        {
        }
    }
}
