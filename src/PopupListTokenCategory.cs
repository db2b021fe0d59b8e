/*
 * Immutable pair of a category name and the separator string used with that category's tokens. The
 * class does not override Equals, so dictionaries in the token manager key categories by
 * reference.
 */
namespace Vector.PopupList.Data
{
    /// <summary>
    /// Represents a category of item tokens with a uniform separator.
    /// </summary>
    public class PopupListTokenCategory
    {
        #region Construction

        public PopupListTokenCategory(string name, string separator)
        {
            mName = name;
            mSeparator = separator;
        }

        #endregion


        #region Private Members

        private string mName;
        private string mSeparator;

        #endregion


        #region Public Members

        public virtual string Name
        {
            get { return mName; }
        }

        /// <summary>
        /// InverseTokenDictionary joins unique-name tokens with this whole string, while Tokenize
        /// and AddFilterItem split on each of its characters.
        /// </summary>
        public virtual string Separator
        {
            get { return mSeparator; }
        }

        #endregion
    }
}
