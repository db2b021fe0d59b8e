/*
 * Builds a reversed token trie for one token category and uses it to find the shortest trailing
 * run of an item's tokens that no other added item shares. Add walks each token list from the last
 * token to the first, creating or reusing an InverseTokenItem node per token and raising its
 * Count. GetUniqueName then walks the item's tokens backward through the same nodes, keeping
 * tokens until it reaches a node that only one list passed through. Clear drops the trie, so Add
 * must be called again for every item before names are asked for.
 */
using System;
using System.Collections.Generic;

namespace Vector.PopupList.Data
{
    /// <summary>
    /// Represents an unordered set of tokens.
    /// </summary>
    internal class InverseTokenDictionary
    {
        #region Construction

        public InverseTokenDictionary()
        { }

        #endregion


        #region Public Methods

        /// <summary>
        /// Lists with the same tail share nodes; adding the same list twice raises every count on
        /// its path to 2.
        /// </summary>
        public void Add(List<string> tokens)
        {
            if (tokens == null) { throw new ArgumentNullException("tokens"); }

            Dictionary<string, InverseTokenItem> items = mItems;

            // Going from the last token means depth 1 holds last tokens, depth 2 the ones before
            // them, and so on.
            for (int i = tokens.Count - 1; i >= 0; i--)
            {
                string token = tokens[i];
                InverseTokenItem item;
                if (items.ContainsKey(token))
                {
                    item = items[token];
                }
                else
                {
                    item = new InverseTokenItem();
                    items.Add(token, item);
                }

                item.Count++;
                // Moves one level deeper so the next, earlier token is stored under this one.
                items = item.Items;
            }
        }

        public void Clear()
        {
            mItems.Clear();
        }

        /// <summary>
        /// Example with "A.B.C" and "D.B.C" added: C and B have Count 2 and A has Count 1, so the
        /// result is "A.B.C"; if only "X.Y.C" ends in C, the result is just "C".
        /// </summary>
        public string GetUniqueName(PopupListItem item)
        {
            if (item == null) { throw new ArgumentNullException("item"); }

            List<string> definedTokens = new List<string>();
            // For an item with no tokens this is -1, and FindUniqueItems throws ArgumentException
            // for it.
            int index = item.Tokens.Count - 1;
            FindUniqueItems(item.Tokens, mItems, definedTokens, ref index);

            return string.Join(item.TokenCategory.Separator, definedTokens.ToArray());
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// If a token is not in the trie, the tokens gathered so far are kept and the result may be
        /// empty.
        /// </summary>
        private void FindUniqueItems(List<string> tokens, Dictionary<string, InverseTokenItem> items, List<string> result, ref int index)
        {
            if (tokens == null) { throw new ArgumentNullException("tokens"); }
            if (items == null) { throw new ArgumentNullException("items"); }
            if (result == null) { throw new ArgumentNullException("result"); }
            if (index < 0) { throw new ArgumentException("index"); }

            if (index >= tokens.Count) { return; }
            if (!items.ContainsKey(tokens[index])) { return; }

            // Tokens are met from last to first, so each one is inserted at the front to keep the
            // original order.
            result.Insert(0, tokens[index]);

            InverseTokenItem currentItem = items[tokens[index]];

            // The token with Count 1 is already in the result; the walk also stops at the first
            // token.
            if (currentItem.Count > 1 && index > 0)
            {
                index = index - 1;
                FindUniqueItems(tokens, currentItem.Items, result, ref index);
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Root level of the trie, keyed by each list's last token.
        /// </summary>
        private Dictionary<string, InverseTokenItem> mItems = new Dictionary<string, InverseTokenItem>();

        #endregion
    }
}
