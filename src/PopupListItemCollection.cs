/*
 * Holds the items of one group in insertion order and lets each item belong to only one collection
 * at a time. Add, AddRange and Insert reject null items and items that already have an Owner, and
 * they set Owner to this collection. Remove, RemoveAt and Clear reset Owner to null. Every call
 * that gets past its guards reports through OnDataChanged, which reaches RaiseDataChanged here and
 * then the owning group.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Vector.PopupList.Data
{
    public partial class PopupListItemCollection : PopupListItemCollectionBase, IEnumerable<PopupListItem>
    {
        private PopupListGroup mOwner;

        private List<PopupListItem> mList = new List<PopupListItem>();

        internal PopupListItemCollection(PopupListGroup owner)
        {
            mOwner = owner;
        }

        public int Count
        {
            get
            {
                return mList.Count;
            }
        }

        internal override bool IsMRUList
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// An out-of-range index returns null instead of throwing.
        /// </summary>
        public PopupListItem this[int index]
        {
            get
            {
                if (index < 0 || index >= Count) return null;
                return mList[index];
            }
        }

        /// <summary>
        /// Resolved through the owning group each time it is read.
        /// </summary>
        internal override PopupListDataProvider DataProvider
        {
            get
            {
                return mOwner.DataProvider;
            }
        }


        /// <summary>
        /// An item that is already in this collection also has an Owner, so adding it a second time
        /// is ignored.
        /// </summary>
        private bool IsInsertAllowed(PopupListItem item)
        {
            return (item != null && item.Owner == null);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<PopupListItem> GetEnumerator()
        {
            return mList.GetEnumerator();
        }

        public void Add(PopupListItem item)
        {
            if (!IsInsertAllowed(item))
            {
                return;
            }

            AttachItemOwner(item);
            mList.Add(item);

            OnDataChanged();
        }

        /// <summary>
        /// A repeated item in the array is taken once, because the first pass sets its Owner and
        /// the later check rejects it. Change is reported once, even when nothing was inserted.
        /// </summary>
        public void AddRange(PopupListItem[] items)
        {
            List<PopupListItem> insertedItems = new List<PopupListItem>(items.Length);

            foreach (PopupListItem item in items)
            {
                if (IsInsertAllowed(item))
                {
                    AttachItemOwner(item);
                    insertedItems.Add(item);
                }
            }

            mList.AddRange(insertedItems);

            OnDataChanged();
        }

        public void Remove(PopupListItem item)
        {
            if (!mList.Contains(item))
            {
                return;
            }

            DetachItemOwner(item);
            mList.Remove(item);

            OnDataChanged();
        }

        /// <summary>
        /// An out-of-range index is ignored without any change notice.
        /// </summary>
        public void RemoveAt(int index)
        {
            if (index < 0 || index >= Count)
            {
                return;
            }

            DetachItemOwner(mList[index]);

            mList.RemoveAt(index);

            OnDataChanged();
        }

        /// <summary>
        /// Owners are cleared before the list is emptied; the notice is raised even for an empty
        /// list.
        /// </summary>
        public void Clear()
        {
            foreach (PopupListItem item in mList)
            {
                DetachItemOwner(item);
            }

            mList.Clear();

            OnDataChanged();
        }

        public void Insert(int index, PopupListItem item)
        {
            // An index equal to Count is allowed and appends the item at the end.
            if (index > mList.Count || index < 0)
            {
                return;
            }

            if (!IsInsertAllowed(item))
            {
                return;
            }

            AttachItemOwner(item);

            mList.Insert(index, item);

            OnDataChanged();
        }

        /// <summary>
        /// A collection with no group drops the notice.
        /// </summary>
        internal override void RaiseDataChanged()
        {
            if (mOwner == null)
            {
                return;
            }

            mOwner.RaiseDataChanged();
        }
    }
}
