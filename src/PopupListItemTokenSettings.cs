/*
 * Plain holder for one item's token category, its token list (empty at start, not null) and its
 * counts of visible and invisible tokens.
 */
using System.Collections.Generic;

namespace Vector.PopupList.Data
{
    internal class PopupListItemTokenSettings
    {
        #region Construction

        public PopupListItemTokenSettings()
        {
            Tokens = new List<string>();
        }

        #endregion


        #region Public Properties

        public PopupListTokenCategory TokenCategory { get; set; }

        public List<string> Tokens { get; set; }

        public int NumberOfVisibleTokens { get; set; }

        public int NumberOfInvisibleTokens { get; set; }

        #endregion
    }
}
