/*
 * Keeps the most recently used items in a linked list, newest first, capped at 50 entries. Add
 * drops an older entry that DataProvider.Equals treats as the same item, removes the oldest entry
 * if the list is full, then puts the new item at the front and sets its Owner. Changes go to the
 * provider's RaiseMRUItemsChanged, not RaiseDataChanged, so the provider only refilters the MRU
 * list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Vector.PopupList.Data
{
    /// <summary>
    /// Represents a collection of MRUItems.
    /// </summary>
    public class PopupListMRUItemCollection : PopupListItemCollectionBase, IEnumerable<PopupListItem>
    {
        #region Constructor

        internal PopupListMRUItemCollection(PopupListDataProvider owner)
        {
            mOwner = owner;
        }

        #endregion


        #region Fields

        /// <summary>
        /// Example: with 50 entries and a new text, the last one is dropped and the count stays 50;
        /// with a text already listed, the match is removed first, leaving 49, so nothing is
        /// dropped.
        /// </summary>
        private const int mMaxMRUItemsCount = 50;

        private PopupListDataProvider mOwner;

        private string mGroupCaption;

        private LinkedList<PopupListItem> mList = new LinkedList<PopupListItem>();

        #endregion


        #region Overrides

        internal override bool IsMRUList
        {
            get { return true; }
        }

        internal override PopupListDataProvider DataProvider
        {
            get { return mOwner; }
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// The same instance already in this list has an Owner too, so adding it again does not
        /// move it to the front.
        /// </summary>
        private bool IsInsertAllowed(PopupListItem item)
        {
            if (item == null || item.Owner != null)
            { return false; }
            return true;
        }

        #endregion


        #region Public Methods

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Returns an Enumerator that enumerates the values in the most-recently-used fashion
        /// (the most recently used item first)
        /// </summary>
        /// <returns>the Enumerator</returns>
        public IEnumerator<PopupListItem> GetEnumerator()
        {
            return mList.GetEnumerator();
        }

        public void Add(PopupListItem item)
        {
            if (!IsInsertAllowed(item)) { return; }

            foreach (PopupListItem currentItem in mList)
            {
                // Only the first match is removed, and the break is needed because removing from a
                // LinkedList during foreach invalidates the enumerator.
                if (DataProvider.Equals(item, currentItem))
                {
                    DetachItemOwner(currentItem);
                    mList.Remove(currentItem);
                    break;
                }
            }

            if (mList.Count == mMaxMRUItemsCount)
            {
                DetachItemOwner(mList.Last.Value);
                mList.RemoveLast();
            }
            AttachItemOwner(item);
            mList.AddFirst(item);
            OnDataChanged();
        }

        public void Clear()
        {
            foreach (PopupListItem item in mList) { DetachItemOwner(item); }
            mList.Clear();
            OnDataChanged();
        }

        #endregion


        #region Public Properties

        public string GroupCaption
        {
            get
            {
                // Null or empty falls back to the resource string; the setter still stores the raw
                // value.
                if (string.IsNullOrEmpty(mGroupCaption)) { return Properties.Resources.StrRecentlyUsed; }
                return mGroupCaption;
            }
            set
            {
                if (value == mGroupCaption) { return; }
                mGroupCaption = value;
                OnDataChanged();
            }
        }

        #endregion


        #region Protected Methods

        /// <summary>
        /// A collection with no provider drops the notice.
        /// </summary>
        internal override void RaiseDataChanged()
        {
            if (mOwner == null) { return; }
            mOwner.RaiseMRUItemsChanged();
        }

        #endregion
    }
}
