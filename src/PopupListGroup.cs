namespace Vector.PopupList.Data
{
    /// <summary>
    /// Represents a group of items in a popup list.
    /// </summary>
    public class PopupListGroup
    {
        #region Construction

        /// <summary>
        /// Creates a group with the specified text.
        /// </summary>
        /// <param name="text">The group text.</param>
        public PopupListGroup(string text)
        {
            // The item collection is created with this group as owner so its changes bubble up
            // through the group.
            mItems = new PopupListItemCollection(this);
            mText = text;
        }
        #endregion


        #region Fields

        PopupListGroupCollection mOwner;

        private string mText;
        PopupListItemCollection mItems;

        private bool mIsFiltered;

        #endregion


        #region Internal Propertioes

        internal PopupListGroupCollection Owner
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

        /// <summary>
        /// Gets the Contained Items.
        /// </summary>
        public PopupListItemCollection Items
        {
            get { return mItems; }
        }


        /// <summary>
        /// Gets or sets the Group Text.
        /// </summary>
        public string Text
        {
            get { return mText; }
            // Every assignment raises a change, even when the text is the same.
            set
            {
                mText = value;
                OnDataChanged();
            }
        }

        /// <summary>
        /// Indicates that this list is filtered and shall not be displayed as the result
        /// of an instant filter operation.
        /// </summary>
        public bool IsFiltered
        {
            get
            { return mIsFiltered; }
            set
            {
                if (mIsFiltered == value)
                { return; }
                mIsFiltered = value;
                // Filtering a group changes which recently used items are shown, so it counts as a
                // data change.
                OnDataChanged();
            }
        }

        internal PopupListDataProvider DataProvider
        {
            // Throws NullReferenceException when the group does not belong to any group
            // collection.
            get { return mOwner.DataProvider ; }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Informs the DataProvider that the data may have changed.
        /// </summary>
        private void OnDataChanged()
        {
            RaiseDataChanged();
        }

        internal void RaiseDataChanged()
        {
            if (mOwner == null)
                return;
            mOwner.RaiseDataChanged();
        }
        #endregion
    }
}
