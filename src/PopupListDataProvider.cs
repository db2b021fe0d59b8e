using System;
using System.Windows.Forms;
using System.Linq;

namespace Vector.PopupList.Data
{
    /// <summary>
    /// This class is responsible for providing all data to the PopupListControl,
    /// like Groups, Items, TokenCategories and so forth.
    /// </summary>
    public class PopupListDataProvider : IServiceProvider, IDisposable
    {
        #region Construction

        /// <summary>
        /// Every child collection gets this instance as owner so that their changes reach
        /// RaiseDataChanged or RaiseMRUItemsChanged.
        /// </summary>
        public PopupListDataProvider()
        {
            mMRUItems = new PopupListMRUItemCollection(this);
            mGroups = new PopupListGroupCollection(this);
            mCategories = new PopupListTokenCategoryCollection(this);
            mItemSelectionCommands = new PopupListItemSelectionCommandCollection(this);

            mTokenCategoryManager = new PopupListTokenCategoryManager();

            mImageList = new ImageList();
            // Item images are 16 by 16 pixels in 24-bit colour.
            mImageList.ImageSize = new System.Drawing.Size(16, 16);
            mImageList.ColorDepth = ColorDepth.Depth24Bit;

            mAllowHtmlTooltips = false;
        }

        #endregion


        #region Destruction

        /// <summary>
        /// The finalizer only calls Dispose(false), which releases nothing, since the ImageList is
        /// managed and may already be finalized.
        /// </summary>
        ~PopupListDataProvider()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mImageList != null)
                {
                    mImageList.Dispose();
                    // Setting the field to null keeps a repeated Dispose from disposing it twice.
                    mImageList = null;
                }
            }
        }

        #endregion


        #region Internal Properties

        /// <summary>
        /// The provider itself serves as the key for its service registry.
        /// </summary>
        internal object ProgramContext
        {
            get { return this; }
        }

        #endregion


        #region Public Property Accessors

        /// <summary>
        /// Allows to use HTML to design the tool tips of the items.
        /// </summary>
        public bool AllowHtmlTooltips
        {
            get { return mAllowHtmlTooltips; }
            set
            {
                if (mAllowHtmlTooltips == value)
                {
                    return;
                }

                mAllowHtmlTooltips = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether group headers are shown.
        /// </summary>
        public bool ShowGroupHeaders
        {
            get { return mShowGroupHeaders; }
            set
            {
                if (mShowGroupHeaders == value)
                {
                    return;
                }

                mShowGroupHeaders = value;
            }
        }

        /// <summary>
        /// Gets the MRUItems.
        /// The Items in this collection are treated as most recently used items.
        /// </summary>
        public PopupListMRUItemCollection MRUItems
        {
            get { return mMRUItems; }
        }

        /// <summary>
        /// Gets the Groups, in which the Items are organized.
        /// </summary>
        public PopupListGroupCollection Groups
        {
            get { return mGroups; }
        }

        /// <summary>
        /// Gets the token categories intended for use with the treaded item display style of the PopupListControl.
        /// </summary>
        public PopupListTokenCategoryCollection TokenCategories
        {
            get { return mCategories; }
        }

        /// <summary>
        /// Gets the item commands.
        /// </summary>
        public PopupListItemSelectionCommandCollection ItemSelectionCommands
        {
            get { return mItemSelectionCommands; }
        }


        internal PopupListTokenCategoryManager TokenCategoryManager
        {
            get { return mTokenCategoryManager; }
        }

        /// <summary>
        /// ImageList that is used to get the item images from. Icons are provided by the PopupListControl via service query.
        /// </summary>
        public ImageList ImageList
        {
            get { return mImageList; }
            // An image list assigned here will be disposed by this provider in Dispose; the one it
            // replaces is the provider's too and is disposed now.
            set
            {
                if (mImageList != null && !ReferenceEquals(mImageList, value)) { mImageList.Dispose(); }
                mImageList = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether updates are suspended.
        /// </summary>
        internal bool IsUpdateSuspended
        {
            // Counted rather than a flag, so nested Suspend and Resume pairs work.
            get { return mUpdateSuspendedCount > 0; }
        }

        #endregion


        #region Private Fields

        private PopupListMRUItemCollection mMRUItems;
        private PopupListGroupCollection mGroups;
        private PopupListTokenCategoryCollection mCategories;
        private PopupListItemSelectionCommandCollection mItemSelectionCommands;

        private PopupListTokenCategoryManager mTokenCategoryManager;

        private ImageList mImageList;

        // Indicates whether the update is suspended or not.
        // if the update is suspended the mUpdateSuspendedCount contains the
        // numbers of suspension request made.
        private int mUpdateSuspendedCount = 0;

        // Need to Dispatch Events
        private bool mDataChanged = false;
        /// <summary>
        /// Set when only the recently used list changed; PerformUpdate then skips rebuilding the
        /// token data.
        /// </summary>
        private bool mMRUItemsChanged = false;

        /// <summary>
        /// Guards PerformUpdate against running again while it is already running.
        /// </summary>
        private bool mMRUItemsFiltering = false;
        private bool mShowGroupHeaders = true;

        private bool mAllowHtmlTooltips = false;
        #endregion


        #region Public Events

        public event EventHandler<EventArgs> DataChanged;
        public event EventHandler<EventArgs> MRUItemsChanged;
        public event EventHandler<PopupListItemToolTipTextNeededEventArgs> ItemToolTipTextNeeded;


        #endregion


        #region Public Methods

        /// <summary>
        /// Gets an additional service from the Program Context.
        /// </summary>
        public T GetService<T>() where T : class
        {
            // Services are looked up in the registry tied to this provider.
            return Services.ServiceRegistry.GetRegistry(ProgramContext).GetService<T>();
        }

        #endregion


        #region Private Methods

        private void OnDataChanged()
        {
            if (DataChanged != null)
            {
                // Handlers run synchronously on the calling thread.
                DataChanged(this, new EventArgs());
            }
        }

        private void OnMRUItemsChanged()
        {
            if (MRUItemsChanged != null)
            {
                MRUItemsChanged(this, new EventArgs());
            }
        }

        #endregion


        #region Internal Methods

        /// <summary>
        /// Gets called by the PopupListMRUItemCollection to inform the PopupListDataProvider that
        /// a change within the PopupListMRUItemCollection occured.
        /// </summary>
        internal void RaiseMRUItemsChanged()
        {
            // The flag is set first, so a change made while updates are suspended is still handled
            // when ResumeUpdate runs.
            mMRUItemsChanged = true;

            if (this.IsUpdateSuspended)
            {
                return;
            }

            PerformUpdate();
        }

        /// <summary>
        /// Gets called by the childs of the PopupListDataProvider to inform the PopupListDataProvider that
        /// a change occured somwhere within the data.
        /// </summary>
        internal void RaiseDataChanged()
        {
            mDataChanged = true;

            if (IsUpdateSuspended)
            {
                return;
            }

            // Runs synchronously unless updates are suspended.
            PerformUpdate();
        }

        internal void RaiseCategoryChanged()
        {
            // A category change forces the same full rebuild as any other data change.
            RaiseDataChanged();
        }

        protected internal virtual void OnItemToolTipTextNeeded(PopupListItemToolTipTextNeededEventArgs e)
        {
            if (ItemToolTipTextNeeded != null)
            {
                ItemToolTipTextNeeded(this, e);
            }
        }

        /// <summary>
        /// Suspends the update.
        /// </summary>
        public void SuspendUpdate()
        {
            // Each call must be paired with one ResumeUpdate.
            mUpdateSuspendedCount++;
        }

        /// <summary>
        /// Resumes the update.
        /// </summary>
        public void ResumeUpdate()
        {
            // Extra Resume calls are ignored so the count never goes below zero.
            if (mUpdateSuspendedCount == 0) return;
            // The update runs while the count is still 1, so change notifications raised by
            // handlers during it are only flagged and do not start a second update.
            if (mUpdateSuspendedCount == 1) PerformUpdate();
            mUpdateSuspendedCount--;
        }

        /// <summary>
        /// Rebuilds the token data if needed, calculates the filtering of the MRUItems and raises the change events.
        /// </summary>
        protected virtual void PerformUpdate()
        {
            //// Exit if we was already there...
            if (mMRUItemsFiltering) { return; }
            // Nothing changed since the last update, so no events are raised.
            if (!mDataChanged && !mMRUItemsChanged) { return; }

            if (mDataChanged)
            {
                // The token data is rebuilt completely from the current categories, groups and
                // recently used items; categories are registered before items, since AddItem
                // requires a registered category.
                mTokenCategoryManager.Clear();

                foreach (PopupListTokenCategory category in mCategories)
                {
                    if (category != null)
                    {
                        mTokenCategoryManager.Register(category);
                    }
                }


                foreach (PopupListGroup group in mGroups)
                {
                    if (group != null)
                    {
                        foreach (PopupListItem item in group.Items)
                        {
                            if (item != null)
                            {
                                mTokenCategoryManager.AddItem(item);
                            }
                        }
                    }
                }


                foreach (PopupListItem item in mMRUItems)
                {
                    if (item != null)
                    {
                        mTokenCategoryManager.AddItem(item);
                    }
                }
            }


            // Calculate MRUItems Filtering:
            bool found;
            mMRUItemsFiltering = true;
                        
            // A recently used item stays visible only if an equal item sits in a group that is not
            // filtered and is itself not filtered.
            foreach (PopupListItem mruItem in mMRUItems)
            {
                // Blank Entries are considered Spacers. Filtering does not Apply.
                if (mruItem != null)
                {
                    // If only the MRUItemsChanged but the Items are not changed, they are already filtered.
                    // An exception are items that now find their counterparts in lists that were added...
                    if (!mDataChanged && mMRUItemsChanged && mruItem.MRUHasBeenFiltered)
                    {
                        continue;
                    }

                    // Show only MRU Items that are part of one of the visible Groups
                    found = false;

                    foreach (PopupListGroup group in mGroups)
                    {
                        // Blank Entries are considered Spacers. Filtering does not Apply.
                        if (group != null && !group.IsFiltered)
                        {
                            foreach (PopupListItem groupItem in group.Items)
                            {
                                // Blank Entries are considered Spacers. Filtering does not Apply.
                                if (groupItem != null && !groupItem.IsFiltered)
                                {
                                    // Item found.
                                    if (Equals(mruItem, groupItem))
                                    {
                                        // The loops keep going after a hit; the result stays true.
                                        found = true;
                                    }
                                }
                            }
                        }
                    }

                    if (found)
                    {
                        // Item found, show it.
                        mruItem.IsFiltered = false;
                    }

                    else
                    {
                        // Item not found, hide it.
                        mruItem.IsFiltered = true;
                    }


                    // Marks the item so a later change that affects only the recently used list
                    // can skip it.
                    mruItem.MRUHasBeenFiltered = true;
                }
            }
            mMRUItemsFiltering = false;
            
            // The flags are reset before the events, so changes raised by handlers are handled
            // later rather than discarded.
            if (mDataChanged)
            {
                mDataChanged = false;
                mMRUItemsChanged = false;
                // A data change already covers the recently used items, so only one of the two
                // events fires.
                OnDataChanged();
            }
            else if (mMRUItemsChanged)
            {
                mMRUItemsChanged = false;
                OnMRUItemsChanged();
            }
        }

        /// <summary>
        /// Determines whether the specified items are equal.
        /// </summary>
        /// <param name="lhs">A PopupListItem to compare.</param>
        /// <param name="rhs">A PopupListItem to compare against.</param>
        /// <returns>trues if the items are considered equal, otherwise false.</returns>
        public virtual bool Equals(PopupListItem lhs, PopupListItem rhs)
        {
            // Two nulls are equal; one null is never equal to an item.
            if (object.ReferenceEquals(lhs, rhs)) return true;
            if (object.ReferenceEquals(lhs, null)) return false;
            if (object.ReferenceEquals(rhs, null)) return false;

            // Identity is the case-sensitive ordinal Text, regardless of group or image.
            return StringComparer.Ordinal.Equals(lhs.Text, rhs.Text);
        }

        /// <summary>
        /// Compares two PopupListItems.
        /// </summary>
        /// <param name="lhs">The item to be compared to.</param>
        /// <param name="rhs">The item to compare to.</param>
        /// <param name="text">The Instant Filter Text.</param>
        /// <returns>
        /// 0 if left and right item are equal or if left and right are null,
        /// -1 if left is null but right is not,
        /// 1 if the left item is not null but the right is,
        /// &lt;0 if the left item is considered smaller than the right item
        /// &gt;0 if the left item is considered bigger than the right item
        /// </returns>
        public virtual int CompareItems(PopupListItem lhs, PopupListItem rhs, string text)
        {
            if (object.ReferenceEquals(lhs, rhs)) { return 0; }

            if (lhs == null) { return -1; }
            if (rhs == null) { return 1; }

            // Instant filter entries always sort after ordinary items.
            if (lhs.IsInstantFilter && !rhs.IsInstantFilter) { return 1; }
            if (!lhs.IsInstantFilter && rhs.IsInstantFilter) { return -1; }

            if (lhs.IsInstantFilter && rhs.IsInstantFilter)
            {
                // Within each tier: entries matching at the start first, then fewer visible
                // tokens, then DisplayText and finally Text, both ordinal.
                if (lhs.TextStartsWithInput == rhs.TextStartsWithInput)
                {
                    if (lhs.NumberOfVisibleTokens == rhs.NumberOfVisibleTokens)
                    {
                        int compareDisplayText = System.StringComparer.Ordinal.Compare(lhs.DisplayText, rhs.DisplayText);
                        if (compareDisplayText != 0) { return compareDisplayText; }
                        return System.StringComparer.Ordinal.Compare(lhs.Text, rhs.Text);
                    }
                    return lhs.NumberOfVisibleTokens.CompareTo(rhs.NumberOfVisibleTokens);
                }

                if (lhs.TextStartsWithInput) { return -1; }
                return 1;
            }

            // Items whose name contains the input come before those whose name does not.
            if (lhs.NameContainsInput && rhs.NameContainsInput)
            {
                if (lhs.NameStartsWithInput == rhs.NameStartsWithInput)
                {
                    if (lhs.NumberOfVisibleTokens == rhs.NumberOfVisibleTokens)
                    {
                        int compareDisplayText = System.StringComparer.Ordinal.Compare(lhs.DisplayText, rhs.DisplayText);
                        if (compareDisplayText != 0) { return compareDisplayText; }
                        return System.StringComparer.Ordinal.Compare(lhs.Text, rhs.Text);
                    }
                    return lhs.NumberOfVisibleTokens.CompareTo(rhs.NumberOfVisibleTokens);
                }

                if (lhs.NameStartsWithInput) { return -1; }
                return 1;
            }

            // With no name match on either side, an item whose text starts with the input comes
            // first.
            if (!lhs.NameContainsInput && !rhs.NameContainsInput)
            {
                if (lhs.TextStartsWithInput == rhs.TextStartsWithInput)
                {
                    if (lhs.NumberOfVisibleTokens == rhs.NumberOfVisibleTokens)
                    {
                        int compareDisplayText = System.StringComparer.Ordinal.Compare(lhs.DisplayText, rhs.DisplayText);
                        if (compareDisplayText != 0) { return compareDisplayText; }
                        return System.StringComparer.Ordinal.Compare(lhs.Text, rhs.Text);
                    }
                    return lhs.NumberOfVisibleTokens.CompareTo(rhs.NumberOfVisibleTokens);
                }

                if (lhs.TextStartsWithInput) { return -1; }
                return 1;
            }

            // Exactly one side contains the input in its name; that side sorts first.
            if (lhs.NameContainsInput) { return -1; }
            return 1;
        }

        /// <summary>
        /// Provides a default implementation of the execute function for an item command.
        /// </summary>
        /// <param name="command">The item command to execute.</param>
        /// <returns></returns>
        public virtual PopupListItem Execute(PopupListItemSelectionCommand command)
        { return null; }
        #endregion


    }
}
