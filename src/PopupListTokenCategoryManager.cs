using System;
using System.Collections.Generic;
using System.Linq;

namespace Vector.PopupList.Data
{
    /// <summary>
    /// Keeps, per token category, the known item texts, a reverse token tree used to build short
    /// unique names, and namespace filter items.
    /// </summary>
    internal class PopupListTokenCategoryManager
    {
        #region Construction

        public PopupListTokenCategoryManager()
        { }
        #endregion


        #region Fields

        /// <summary>
        /// Holds the complete dictionary of inverse tokens for all item categories.
        /// </summary>
        Dictionary<PopupListTokenCategory, InverseTokenDictionary> mInverseTokenDictionaries =
            new Dictionary<PopupListTokenCategory, InverseTokenDictionary>();


        /// <summary>
        /// Stores the full token strings in alphabetical order per token category.
        /// </summary>
        Dictionary<PopupListTokenCategory, Dictionary<string, string>> mTokenDictionaries =
            new Dictionary<PopupListTokenCategory, Dictionary<string, string>>();


        /// <summary>
        /// Store the NamespaceFilterItems for later use.
        /// </summary>
        private Dictionary<PopupListTokenCategory, Dictionary<string, NamespaceFilterItem>> mFilterItems =
            new Dictionary<PopupListTokenCategory, Dictionary<string, NamespaceFilterItem>>();

        #endregion

        #region Public Methods

        /// <summary>
        /// Registers a token category.
        /// </summary>
        /// <param name="category">The token category.</param>
        public void Register(PopupListTokenCategory category)
        {
            // Registering the same category again keeps its existing dictionaries.
            if (!mInverseTokenDictionaries.ContainsKey(category))
            {
                mInverseTokenDictionaries.Add(category, new InverseTokenDictionary());
            }
            if (!mTokenDictionaries.ContainsKey(category))
            {
                mTokenDictionaries.Add(category, new Dictionary<string, string>());
            }
        }

        /// <summary>
        /// Adds the specified item to the manager.
        /// </summary>
        /// <param name="item">The item.</param>
        public void AddItem(PopupListItem item)
        {
            if (item == null) { throw new ArgumentNullException("item"); }
            // Items without a token category are silently skipped.
            if (item.TokenCategory == null) { return; }

            AddItem(item, item.TokenCategory);
        }

        /// <summary>
        /// Adds the specified item to the manager.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="category">The token category.</param>
        public void AddItem(PopupListItem item, PopupListTokenCategory category)
        {
            if (item == null) { throw new ArgumentNullException("item"); }
            if (category == null) { throw new ArgumentNullException("category"); }

            string text = item.Text;

            // The category must be registered first, otherwise the indexer throws
            // KeyNotFoundException.
            Dictionary<string, string> tokenDictionary = mTokenDictionaries[category];
            // Items with the same text are counted only once, so duplicates do not inflate the
            // counts in the token tree.
            if (tokenDictionary.ContainsKey(text)) { return; }
            tokenDictionary.Add(text, string.Empty);

            InverseTokenDictionary inverseDictionary = mInverseTokenDictionaries[category];
            // Only the item's tokens go into the tree; the value stored above is unused filler.
            inverseDictionary.Add(item.Tokens);
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            // Registrations are dropped as well, so categories must be registered again before
            // adding items; filter items in mFilterItems survive.
            mTokenDictionaries.Clear();
            mInverseTokenDictionaries.Clear();
        }

        /// <summary>
        /// Gets the unique name for the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>The unique name or null if non can be generated.</returns>
        public string GetUniqueName(PopupListItem item)
        {
            if (item == null) { throw new ArgumentNullException("item"); }
            // Throws if the item's category was never registered or is null.
            return mInverseTokenDictionaries[item.TokenCategory].GetUniqueName(item);
        }


        /// <summary>
        /// Returns the number of filter items stored in this instance.
        /// </summary>
        /// <param name="category">Token category of the filter items.</param>
        /// <returns></returns>
        public int GetFilterItemCount(PopupListTokenCategory category)
        {
            if (category == null) { throw new ArgumentNullException("category"); }

            if (!mFilterItems.ContainsKey(category)) { return 0; }

            return mFilterItems[category].Count;
        }


        /// <summary>
        /// Returns the stored filter items.
        /// </summary>
        /// <param name="category">Token category of the filter items.</param>
        /// <returns></returns>
        public IEnumerable<PopupListItem> GetFilterItems(PopupListTokenCategory category)
        {
            if (category == null) { throw new ArgumentNullException("category"); }

            // Returns null, not an empty sequence, for a category without filter items.
            if (!mFilterItems.ContainsKey(category)) { return null;} ;

            return mFilterItems[category].Values;
        }


        /// <summary>
        /// Adds a filter item to the filter items addigned to the specified token category.
        /// </summary>
        /// <param name="text">The text of the item the filter item is derived from.</param>
        /// <param name="imageIndex">Index of the image.</param>
        /// <param name="category">The token category of the filter item.</param>
        public void AddFilterItem(string text, SymbolListImageIndex imageIndex, PopupListTokenCategory category)
        {
            if (text == null) { throw new ArgumentNullException("name"); }
            if (category == null) { throw new ArgumentNullException("category"); }

            // Every character of Separator splits on its own, while LastIndexOf below looks for
            // the whole separator string.
            var tokens = text.Split(category.Separator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            // The prefix up to and including the last separator, e.g. "A.B.C" with "." gives
            // "A.B.". Without a separator, LastIndexOf is -1 and the text becomes just the first
            // Separator.Length characters.
            var nonLeafText = text.Substring(0, text.LastIndexOf(category.Separator, StringComparison.OrdinalIgnoreCase) + category.Separator.Length);

            if (!mFilterItems.ContainsKey(category))
            {
                mFilterItems.Add(category, new Dictionary<string, NamespaceFilterItem>());
            }

            // Do not add duplicates AND do not add Filter Items representing the leaves in the tree, because this implicitly adds an artificial group header
            if (!mFilterItems[category].ContainsKey(nonLeafText) && tokens != null && tokens.Length > 1)
            {
                // The filter item is keyed by its prefix, so all leaves that share a parent
                // produce one entry.
                NamespaceFilterItem filterItem = new NamespaceFilterItem(nonLeafText, (int)imageIndex, category);
                mFilterItems[category].Add(nonLeafText, filterItem);
            }
        }


        /// <summary>
        /// Clears all filter items stored in this manager instance.
        /// </summary>
        /// <param name="category">Token category of the filter items.</param>
        /// <returns></returns>
        public void ClearFilterItems(PopupListTokenCategory category)
        {
            if (category == null) { throw new ArgumentNullException("category"); }

            if (!mFilterItems.ContainsKey(category)) { return; }

            mFilterItems[category].Clear();
        }
        #endregion


        #region Public Static Methods

        /// <summary>
        /// Splits the specified text into tokens.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="separator">The separator.</param>
        /// <returns>The tokens the were found in the text.</returns>
        public static List<string> Tokenize(string text, string separator)
        {
            // Empty tokens from leading, trailing or doubled separators are dropped, e.g. ".A..B"
            // with "." gives A and B.
            string[] tokens = text.Split(separator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            return tokens.ToList();
        }

        #endregion
    }
}
