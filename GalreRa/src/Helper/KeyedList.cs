/*
 * A keyed collection whose key comes from a delegate given at construction. It adds
 * replace-or-insert and list snapshots on top of KeyedCollection's lookup by key.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace GalreRa.Helper
{
	public class KeyedList<TKey, TItem> : KeyedCollection<TKey, TItem>
	{
		private readonly Func<TItem, TKey> mGetKeyForItemDelegate;
		
		public KeyedList(Func<TItem, TKey> mGetKeyForItemDelegate)
		{
			if (mGetKeyForItemDelegate == null)
				throw new ArgumentNullException("mGetKeyForItemDelegate");
			this.mGetKeyForItemDelegate = mGetKeyForItemDelegate;
		}
		
		public System.Collections.Generic.List<TKey> KeyCollection
		{
			// Builds a new list on every call, in item order, so changes to the returned list do
			// not affect the collection.
			get { return this.Select(GetKeyForItem).ToList(); }
		}
		
		public System.Collections.Generic.List<TItem> ValueCollection
		{
			get { return this.ToList(); }
		}
		
		public void UpsertRange(System.Collections.Generic.IEnumerable<TItem> items)
		{
			foreach (var item in items)
			{
				Upsert(item);
			}
		}
		
		public void Upsert(TItem item)
		{
			var key = GetKeyForItem(item);
			// Removing first avoids the duplicate-key exception that Add would throw. The
			// replacing item goes to the end, so its position changes.
			if (Contains(key))
			{
				Remove(key);
			}
			Add(item);
		}
		
		public TItem GetItemAt(int index)
		{
			return Items[index];
		}
		
		public int Sum(Func<TItem, int> propertySelector)
		{
			return Items.Sum(propertySelector);
		}
		
		protected override TKey GetKeyForItem(TItem item)
		{
			return mGetKeyForItemDelegate(item);
		}
	}
}
