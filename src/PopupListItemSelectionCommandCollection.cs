/*
 * Keeps an ordered list of selection commands for a data provider and tells the provider's
 * RaiseDataChanged about every change. It rejects null commands and commands already in the list.
 * Commands get no owner back-reference, so the same command object can sit in several collections.
 * Without an owner, changes are made but nobody is told.
 */
using System.Collections;
using System.Collections.Generic;

namespace Vector.PopupList.Data
{
    public class PopupListItemSelectionCommandCollection : IEnumerable
    {
        List<PopupListItemSelectionCommand> mList = new List<PopupListItemSelectionCommand>();

        /// <summary>
        /// The provider that is told about changes; it may be null.
        /// </summary>
        PopupListDataProvider mOwner;

        #region Construction

        /// <summary>
        /// Creates a collection with no owner, whose changes notify nobody.
        /// </summary>
        internal PopupListItemSelectionCommandCollection()
            : this(null)
        { }

        internal PopupListItemSelectionCommandCollection(PopupListDataProvider owner)
        {
            mOwner = owner;
        }

        #endregion


        #region Internal Properties

        /// <summary>
        /// Reassigning the owner sends no change notice.
        /// </summary>
        internal PopupListDataProvider Owner
        {
            get { return mOwner; }
            set
            {
                if (ReferenceEquals(mOwner, value))
                { return; }

                mOwner = value;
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
        public virtual PopupListItemSelectionCommand this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                {
                    return null;
                }

                return mList[index];
            }
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Contains uses List equality, so a command equal to one already listed is refused.
        /// </summary>
        private bool IsInsertAllowed(PopupListItemSelectionCommand item)
        {
            if ((item == null) || mList.Contains(item))
                return false;
            else
                return true;
        }

        #endregion


        #region Public Methods

        public IEnumerator GetEnumerator()
        {
            return mList.GetEnumerator();
        }

        /// <summary>
        /// A refused command leaves the list unchanged and raises no notice.
        /// </summary>
        public virtual void Add(PopupListItemSelectionCommand item)
        {
            if (!IsInsertAllowed(item))
            { return; }

            mList.Add(item);
            OnDataChanged();
        }

        public void AddRange(PopupListItemSelectionCommand[] items)
        {
            // The items are filtered into a separate list first; a duplicate inside the array itself
            // is checked against that list, so it is added once.
            List<PopupListItemSelectionCommand> insertedCommands = new List<PopupListItemSelectionCommand>(items.Length);
            foreach (PopupListItemSelectionCommand item in items)
            {
                if (IsInsertAllowed(item) && !insertedCommands.Contains(item))
                {
                    insertedCommands.Add(item);
                }
            }

            // A notice is raised even when the array added nothing.
            mList.AddRange(insertedCommands);
            OnDataChanged();
        }

        public virtual void Remove(PopupListItemSelectionCommand item)
        {
            if (!mList.Contains(item))
            { return; }

            mList.Remove(item);
            OnDataChanged();
        }

        /// <summary>
        /// An out-of-range index is ignored without a notice.
        /// </summary>
        public virtual void RemoveAt(int index)
        {
            if (index < 0 || index >= Count)
            { return; }

            mList.RemoveAt(index);
            OnDataChanged();
        }

        /// <summary>
        /// Raises a notice even if the list was already empty.
        /// </summary>
        public virtual void Clear()
        {
            mList.Clear();
            OnDataChanged();
        }

        #endregion


        #region Protected Methods

        /// <summary>
        /// Overriding this changes how, or whether, the provider hears of changes.
        /// </summary>
        protected virtual void OnDataChanged()
        {
            // Inform the Owner that the Data Changed;
            if (mOwner == null) { return; }
            mOwner.RaiseDataChanged();
        }

        #endregion
    }
}
