using System;
using System.Collections;

namespace Vector.PopupList.Data
{

    /// <summary>
    /// Represents a collection of PopupListItems.
    /// </summary>
    public class PopupListItemCollection : PopupListItemCollectionBase, ICollection
    {
        #region Construction

        internal PopupListItemCollection(PopupListGroup owner)
        {
            mOwner = owner;
            // An untyped ArrayList; entries are cast to PopupListItem when read, and null entries
            // are allowed as spacers.
            mList = new ArrayList();
        }

        #endregion


        #region Fields

        /// <summary>
        /// Gets the group owner of this collection.
        /// </summary>
        PopupListGroup mOwner;

        ArrayList mList;

        #endregion


        #region Overrides

        internal override bool IsMRUList
        {
            get { return false; }
        }

        internal override PopupListDataProvider DataProvider
        {
            get
            {
                // DataProvider is null only without a group; with a group that is in no
                // collection, the group's DataProvider property throws.
                if (mOwner == null) { return null; }
                return mOwner.DataProvider;
            }
        }

        #endregion


        #region Public Properties from ICollection

        public int Count
        {
            get { return mList.Count; }
        }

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
            get { return mList.IsSynchronized; }
        }

        public object SyncRoot
        {
            get { return mList.SyncRoot; }
        }


        #endregion

        #region Public Access

        public PopupListItem this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                {
                    return null;
                }

                return (PopupListItem)mList[index];
            }
        }

        #endregion


        #region Public Methods from ICollection
        public IEnumerator GetEnumerator()
        {
            return mList.GetEnumerator();
        }

        public void CopyTo(Array array, int index)
        {
            mList.CopyTo(array, index);
        }

        public bool Contains(PopupListItem item)
        {
            // ArrayList.Contains uses the item's Equals, not the provider's text comparison.
            return mList.Contains(item);
        }

        public bool Find(PopupListItem item)
        {
            return mList.Contains(item);
        }

        public void Add(PopupListItem item)
        {
            // Ownership is attached before adding, so an item owned elsewhere makes Add throw and
            // the list is left unchanged.
            AttachItemOwner(item);
            mList.Add(item);
            OnDataChanged();
        }

        public void AddRange(PopupListItem[] items)
        {
            foreach (PopupListItem item in items)
            {
                // If an item in the middle is already owned elsewhere, the items before it stay
                // attached while none are added to the list.
                AttachItemOwner(item);
            }

            mList.AddRange(items);
            OnDataChanged();
        }


        public void AddAt(int index, PopupListItem item)
        {
            // An index equal to Count is rejected, so AddAt cannot append and does nothing on an
            // empty collection.
            if (index < 0 || index >= mList.Count)
            {
                return;
            }
            AttachItemOwner(item);
            mList.Insert(index, item);

            OnDataChanged();
        }

        public void Remove(PopupListItem item)
        {
            if (mList.Contains(item) == false)
            {
                return;
            }
            DetachItemOwner(item);
            mList.Remove(item);
            OnDataChanged();
        }

        public void RemoveAt(int index)
        {
            if (index < 0 || index >= mList.Count)
            {
                return;
            }
            DetachItemOwner((PopupListItem)mList[index]);
            mList.RemoveAt(index);
            OnDataChanged();
        }

        public void Clear()
        {
            // All items are detached before the list is cleared, so they can be added to other
            // collections again.
            foreach (PopupListItem item in mList)
            {
                DetachItemOwner(item);
            }
            mList.Clear();
            OnDataChanged();
        }

        #endregion

        #region Protected Methods

        internal override void RaiseDataChanged()
        {
            if (mOwner == null) { return; }
            mOwner.RaiseDataChanged();
        }
        #endregion
    }
}
