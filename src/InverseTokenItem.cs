/*
 * One trie node: Count is how many token lists passed through this token at this depth, and Items
 * holds the child nodes keyed by the token that comes before it.
 */
using System.Collections.Generic;

namespace Vector.PopupList.Data
{
    internal class InverseTokenItem
    {
        #region Construction

        public InverseTokenItem()
        { }

        #endregion


        #region Fields

        private Dictionary<string, InverseTokenItem> mItems = new Dictionary<string, InverseTokenItem>();
        private int mCount = 0;

        #endregion


        #region Internal Properties

        public int Count
        {
            get { return mCount; }
            set { mCount = value; }
        }

        public Dictionary<string, InverseTokenItem> Items
        {
            get { return mItems; }
        }

        #endregion
    }
}
