/*
 * Supplies a pager with a fixed list of fragments and a parallel list of titles, looking each up
 * by page position. The page count is the fragment list's size, so the title list needs at least
 * as many entries as there are fragments.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Support.V4.App;
using Android.Views;
using Fragment = Android.Support.V4.App.Fragment;

namespace JaldaRa.Droid.Adapter
{
    class MainPagerAdapter : FragmentPagerAdapter
    {
        public List<Fragment> _fragments { get; set; }
        public FragmentManager fm { get; set; }

        public MainPagerAdapter(FragmentManager fm)
            : base(fm)
        {
            this.fm = fm;
        }

        /// <summary>
        /// The fragment and title lists are kept as given and indexed together: position 1 yields
        /// the second fragment and the second title.
        /// </summary>
        public MainPagerAdapter(FragmentManager fm,List<Fragment> fragments, List<Java.Lang.String> names)
            : base(fm)
        {
            this._fragments = fragments;
            _names = names;
            this.fm = fm;
        }

        public List<Java.Lang.String> _names;

        public override Fragment GetItem(int position)
        {
            return _fragments[position];
        }

        public override int Count
        {
            get { return _fragments.Count; }
        }


        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            return _names[position];
        }

        public void RemoveAllfragments()
        {
            
        }

        public override void DestroyItem(Android.Views.View container, int position, Java.Lang.Object @object)
        {
            base.DestroyItem(container, position, @object);
        }
    }
}
