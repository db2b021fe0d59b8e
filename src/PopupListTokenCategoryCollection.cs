/*
 * Keeps an ordered list of token categories for a data provider. It rejects null categories and
 * categories already in the list. Every change calls RaiseCategoryChanged, which forwards to
 * RaiseDataChanged, so the next update registers the categories in the token manager again.
 * Changing Owner calls the OnOwnerChanged hook instead of sending a change notice.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Vector.PopupList.Data
{
    public class PopupListTokenCategoryCollection : IEnumerable<PopupListTokenCategory>
    {
        List<PopupListTokenCategory> mList = new List<PopupListTokenCategory>();

        /// <summary>
        /// The provider that is told about changes; it may be null.
        /// </summary>
        PopupListDataProvider mOwner;

        #region Construction

        /// <summary>
        /// Creates a collection with no owner, whose changes notify nobody.
        /// </summary>
        internal PopupListTokenCategoryCollection()
            : this(null)
        { }

        internal PopupListTokenCategoryCollection(PopupListDataProvider owner)
        {
            mOwner = owner;
        }

        #endregion


        #region Internal Properties

        internal PopupListDataProvider Owner
        {
            get { return mOwner; }
            set
            {
                // Assigning the same owner again skips the hook.
                if (ReferenceEquals(mOwner, value)) { return; }

                mOwner = value;
                OnOwnerChanged();
            }
        }

        #endregion


        #region Public Properties

        public int Count
        {
            get { return mList.Count; }
        }

        /// <summary>
        /// An out-of-range index returns null instead of throwing.
        /// </summary>
        public virtual PopupListTokenCategory this[int index]
        {
            get
            {
                if (index < 0 || index >= Count) { return null; }

                return mList[index];
            }
        }


        #endregion


        #region Private Methods

        /// <summary>
        /// Contains uses List equality, which for this type means reference equality.
        /// </summary>
        private bool IsInsertAllowed(PopupListTokenCategory item)
        {
            if ((item == null) || mList.Contains(item)) return false;
            else return true;
        }

        #endregion


        #region Public Methods

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<PopupListTokenCategory> GetEnumerator()
        {
            return mList.GetEnumerator();
        }

        /// <summary>
        /// A refused category leaves the list unchanged and raises no notice.
        /// </summary>
        public virtual void Add(PopupListTokenCategory item)
        {
            if (!IsInsertAllowed(item)) { return; }

            mList.Add(item);
            OnCategoryChanged();
        }

        public void AddRange(PopupListTokenCategory[] items)
        {
            // Filtering goes against the existing list and the entries taken before, so a duplicate
            // inside the array itself is added once.
            List<PopupListTokenCategory> insertedCategories = new List<PopupListTokenCategory>(items.Length);

            foreach (PopupListTokenCategory item in items)
            {
                if (IsInsertAllowed(item) && !insertedCategories.Contains(item))
                    insertedCategories.Add(item);
            }
            // A notice is raised even when the array added nothing.
            mList.AddRange(insertedCategories);
            OnCategoryChanged();
        }

        public virtual void Remove(PopupListTokenCategory item)
        {
            if (!mList.Contains(item)) { return; }

            mList.Remove(item);
            OnCategoryChanged();
        }

        /// <summary>
        /// An out-of-range index is ignored without a notice.
        /// </summary>
        public virtual void RemoveAt(int index)
        {
            if (index < 0 || index >= Count) { return; }

            mList.RemoveAt(index);
            OnCategoryChanged();
        }

        /// <summary>
        /// Raises a notice even if the list was already empty.
        /// </summary>
        public virtual void Clear()
        {
            mList.Clear();
            OnCategoryChanged();
        }

        #endregion


        #region Protected methods

        /// <summary>
        /// Empty hook that subclasses can override to react to a new owner.
        /// </summary>
        protected internal virtual void OnOwnerChanged()
        { }

        /// <summary>
        /// If no owner is set, changes are kept but not reported.
        /// </summary>
        protected virtual void OnCategoryChanged()
        {
            // Inform the Owner that the Data Changed;
            if (mOwner == null) { return; }
            mOwner.RaiseCategoryChanged();
        }

        #endregion
    }
}
