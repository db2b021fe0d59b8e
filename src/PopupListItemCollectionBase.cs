using System;

namespace Vector.PopupList.Data
{
    public abstract class PopupListItemCollectionBase
    {
        #region Construction

        /// <summary>
        /// The internal constructor keeps subclasses of this type inside this assembly.
        /// </summary>
        internal PopupListItemCollectionBase()
        { }

        #endregion


        #region Overidables

        /// <summary>
        /// Gets a value indicating whether this list is a MRU list.
        /// </summary>
        internal abstract bool IsMRUList { get; }

        internal abstract PopupListDataProvider DataProvider { get; }

        #endregion


        #region Protected Methods

        /// <summary>
        /// Associates the item with this collection.
        /// </summary>
        /// <param name="item">The item.</param>
        protected void AttachItemOwner(PopupListItem item)
        {
            if (item == null) { return; }
            // Re-attaching an item to the collection that already owns it is a no-op rather than
            // an error.
            if (ReferenceEquals(this, item.Owner)) { return; }

            // PopupListItems can only be owned by one PopupListItemCollection at the same time.
            if (item.Owner != null)
            { throw new InvalidOperationException("The item \"" + item.Text + "\" is already attached to another item collection, yet. Please ensure that every item is only attached to exactly one item collection."); }

            // Owner is what later decides whether an item may be inserted into the recently used
            // list.
            item.Owner = this;
        }

        /// <summary>
        /// Removes the association between the item and this collection.
        /// </summary>
        /// <param name="item">The item</param>
        protected void DetachItemOwner(PopupListItem item)
        {
            if (item == null) { return; }
            // Owner is cleared unconditionally, even when the item belongs to a different
            // collection.
            item.Owner = null;
        }

        /// <summary>
        /// Informs the DataProvider that the data may have changed.
        /// </summary>
        protected void OnDataChanged()
        {
            RaiseDataChanged();
        }

        internal abstract void RaiseDataChanged();

        #endregion
    }
}
