/*
 * Holds an ordered list of popup list groups and keeps each group's Owner pointing at the
 * collection that holds it. Add, AddRange and Insert accept only groups that have no owner yet,
 * and they set the owner to this collection. Remove, RemoveAt and Clear clear the owner again.
 * Each of these calls that gets past its guards ends by passing a data-changed notification up to
 * the owning PopupListDataProvider, if there is one.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Vector.PopupList.Data
{
    public class PopupListGroupCollection : IEnumerable<PopupListGroup>
    {
        /// <summary>
        /// Provider that receives change notifications; when it is null, RaiseDataChanged does
        /// nothing.
        /// </summary>
        internal PopupListDataProvider mOwner;

        private List<PopupListGroup> mList = new List<PopupListGroup>();

        internal PopupListGroupCollection(PopupListDataProvider owner)
        {
            mOwner = owner;
        }

        internal PopupListDataProvider DataProvider
        {
            get
            {
                return mOwner;
            }
        }

        public int Count
        {
            get
            {
                return mList.Count;
            }
        }

        public PopupListGroup this[int index]
        {
            get
            {
                // An out-of-range index returns null instead of throwing, so callers must check
                // the result.
                if (index < 0 || index >= Count) return null;
                return mList[index];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<PopupListGroup> GetEnumerator()
        {
            return mList.GetEnumerator();
        }

        #region Provosional owner management

        private void AttachGroupOwner(PopupListGroup group)
        {
            if (group == null)
            {
                return;
            }

            // Attaching a group to the collection that already owns it changes nothing.
            if (this == group.Owner)
            {
                return;
            }

            // A group owned by another collection raises an exception here, while the public
            // insert methods check IsInsertAllowed first and skip such groups silently.
            if (group.Owner != null)
            {
                throw new InvalidOperationException("The group \"" + group.Text + "\" is already attached to another group collection. Please ensure that every group is only attached to exactly one group collection.");
            }

            group.Owner = this;
        }

        private void DetachGroupOwner(PopupListGroup group)
        {
            if (group == null)
            {
                return;
            }

            group.Owner = null;
        }

        #endregion

        private bool IsInsertAllowed(PopupListGroup group)
        {
            // A group already in this collection also has an owner, so adding it a second time is
            // ignored and no duplicate is stored.
            return (group != null && group.Owner == null);
        }

        public void Add(PopupListGroup group)
        {
            if (!IsInsertAllowed(group))
            {
                return;
            }

            AttachGroupOwner(group);
            mList.Add(group);

            OnDataChanged();
        }

        public void AddRange(PopupListGroup[] groups)
        {
            // groups must not be null, since its Length is read. The eligible groups are collected
            // first and then appended in one call. Example: if the array holds the same unowned
            // group twice, the first copy attaches it, and the second copy then sees an owner and
            // is skipped.
            List<PopupListGroup> insertedGroups = new List<PopupListGroup>(groups.Length);

            foreach (PopupListGroup group in groups)
            {
                if (IsInsertAllowed(group))
                {
                    AttachGroupOwner(group);

                    insertedGroups.Add(group);
                }
            }

            mList.AddRange(insertedGroups);

            // The notification is raised even when no group in the array was eligible.
            OnDataChanged();
        }

        public void Insert(int index, PopupListGroup group)
        {
            // An index equal to Count is allowed and appends the group, as List.Insert does.
            if (index > mList.Count || index < 0)
            {
                return;
            }

            if (!IsInsertAllowed(group))
            {
                return;
            }

            AttachGroupOwner(group);

            mList.Insert(index, group);
            
            OnDataChanged();
        }

        public void Remove(PopupListGroup group)
        {
            // A group that is not in this list is left alone, so a group owned by another
            // collection keeps its owner.
            if (!mList.Contains(group))
            {
                return;
            }

            DetachGroupOwner(group);

            mList.Remove(group);

            OnDataChanged();
        }

        public void RemoveAt(int index)
        {
            if (index < 0 || index >= Count)
            {
                return;
            }

            DetachGroupOwner(mList[index]);

            mList.RemoveAt(index);

            OnDataChanged();
        }

        public void Clear()
        {
            // Owners are cleared before the list is emptied, so each released group can be added
            // to another collection afterwards.
            foreach (PopupListGroup group in mList)
            {
                DetachGroupOwner(group);
            }

            mList.Clear();

            OnDataChanged();
        }

        private void OnDataChanged()
        {
            RaiseDataChanged();
        }

        internal void RaiseDataChanged()
        {
            if (mOwner == null)
            {
                return;
            }

            mOwner.RaiseDataChanged();
        }
    }
}
