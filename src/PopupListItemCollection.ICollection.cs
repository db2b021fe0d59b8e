using System;
using System.Collections;

namespace Vector.PopupList.Data
{

    /// <summary>
    /// Represents a collection of PopupListItems.
    /// </summary>
    public partial class PopupListItemCollection : PopupListItemCollectionBase, ICollection
    {
        #region Public Properties from ICollection

        public bool IsReadOnly
        {
            get { return false;  }
        }

        public bool IsFixedSize
        {
            get { return false; }
        }

        public bool IsSynchronized
        {
            get { return ((ICollection)mList).IsSynchronized; }
        }

        public object SyncRoot
        {
            get { return ((ICollection)mList).SyncRoot; }
        }


        #endregion

        #region Public Methods from ICollection
        public void CopyTo(Array array, int index)
        {
            ((ICollection)mList).CopyTo(array, index);
        }

        public bool Contains(PopupListItem item)
        {
            // List.Contains uses the item's Equals, not the provider's text comparison.
            return mList.Contains(item);
        }

        public bool Find(PopupListItem item)
        {
            return mList.Contains(item);
        }

        public void AddAt(int index, PopupListItem item)
        {
            // Index equal to Count appends, as with Insert; other out-of-range indexes are ignored.
            if (index < 0 || index > mList.Count)
            {
                return;
            }
            AttachItemOwner(item);
            mList.Insert(index, item);

            OnDataChanged();
        }

        #endregion
    }
}
