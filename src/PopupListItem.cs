/*
 * Represents one entry of a popup list: its fixed text, an image index, filter flags and, when a
 * token category is given, the text split into tokens by the category's separator. For each new
 * input, Preprocess sets flags about how the input matches the text and name. It then works out
 * how many leading tokens are hidden and what display text is left. ShowItem and AcceptItem decide
 * visibility and acceptance from the raw text, and GetTruncatedDisplayText shortens the display
 * text for drawing. Changes to IsFiltered and requests for tooltip text go through the owning item
 * collection to its data provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vector.PopupList.Data.Util;

namespace Vector.PopupList.Data
{
    public class PopupListItem
    {
        #region ItemState  Bitvector

        /// <summary>
        /// Text given at construction; it never changes, and Clone and the matching code read it.
        /// </summary>
        private readonly string mText;

        /// <summary>
        /// Text to show; Preprocess resets it to the full text and then may drop leading tokens.
        /// </summary>
        private string mDisplayText;

        /// <summary>
        /// Each flag is a distinct bit within mItemState.
        /// </summary>
        private const int ITEMSTATE_isFiltered = 0x0001;
        private const int ITEMSTATE_isInstantFilter = 0x0002;
        private const int ITEMSTATE_textStartsWithInput = 0x0004;
        private const int ITEMSTATE_nameStartsWithInput = 0x0008;
        private const int ITEMSTATE_nameContainsInput = 0x0010;
        private const int ITEMSTATE_mruHasBeenFiltered = 0x0020;

        #endregion

        /// <summary>
        /// Collection that holds this item; it is null until the item is attached.
        /// </summary>
        private PopupListItemCollectionBase mOwner;

        private readonly int mImageIndex;

        /// <summary>
        /// Created only once a token-related value other than the default is stored, so items
        /// without a category keep this null.
        /// </summary>
        private PopupListItemTokenSettings mTokenSettings;

        private BitVector8 mItemState;

        public PopupListItem(string text)
            : this(text, -1)
        {
        }

        public PopupListItem(string text, int imageIndex)
            : this(text, imageIndex, false)
        {
        }
        
        public PopupListItem(string text, int imageIndex, bool isInstantFilter)
            : this(text, imageIndex, isInstantFilter, null)
        {
        }

        public PopupListItem(string text, int imageIndex, bool isInstantFilter, PopupListTokenCategory tokenCategory)
        {
            mText = text;

            mDisplayText = text;
            
            mItemState = new BitVector8(0);
            mImageIndex = imageIndex;
            // Only the instant-filter bit can be set at construction; the other flags are filled
            // in by Preprocess and IsFiltered.
            mItemState[ITEMSTATE_isInstantFilter] = isInstantFilter;

            // The category must be set before Tokenize, because Tokenize reads it to decide
            // whether to split the text.
            TokenCategory = tokenCategory;

            Tokenize(text);
        }

        public virtual PopupListItem Clone()
        {
            // Builds a new item from the original text, so the clone has no owner and its display
            // text, token counts and filter flags start fresh.
            return new PopupListItem(mText, mImageIndex, IsInstantFilter, TokenCategory);
        }

        #region Owner management

        internal PopupListItemCollectionBase Owner
        {
            get
            {
                return mOwner;
            }
            set
            {
                if (mOwner == value)
                {
                    return;
                }

                mOwner = value;
                // A change of owner resets the MRU flag, so the item counts as unfiltered in its
                // new collection.
                MRUHasBeenFiltered = false;
            }
        }

        #endregion

        #region MRU state
        
        internal bool MRUHasBeenFiltered
        {
            get
            {
                return mItemState[ITEMSTATE_mruHasBeenFiltered];
            }
            set
            {
                mItemState[ITEMSTATE_mruHasBeenFiltered] = value;
            }
        }

        #endregion
        
        #region PropSet  TokenCategory

        public PopupListTokenCategory TokenCategory
        {
            get
            {
                return mTokenSettings == null ? null : mTokenSettings.TokenCategory;
            }
            private set
            {
                // With no settings object, the getter returns null, so storing null returns early
                // and no settings object is created.
                if (mTokenSettings == null)
                {
                    if (TokenCategory == value)
                    {
                        return;
                    }

                    mTokenSettings = new PopupListItemTokenSettings();
                }

                mTokenSettings.TokenCategory = value;
            }
        }

        #endregion

        public virtual string Text
        {
            get
            {
                return mText;
            }
        }

        public virtual string Name
        {
            get
            {
                // Tokens exist whenever a category is set, because the constructor tokenizes after
                // setting it.
                if (TokenCategory != null)
                {
                    //The name is the last token.
                    return Tokens.Last();
                }

                return mDisplayText;
            }
        }

        public string DisplayText
        {
            get
            {
                return mDisplayText;
            }
            protected set
            {
                if (mDisplayText == value)
                {
                    return;
                }

                // Null or whitespace-only values are stored as an empty string.
                mDisplayText = string.IsNullOrWhiteSpace(value) ? string.Empty : value;
            }
        }

        public virtual string ToolTipText
        {
            get
            {
                return GetToolTipText();
            }
        }

        internal List<string> Tokens
        {
            get
            {
                return mTokenSettings == null ? null : mTokenSettings.Tokens;
            }
            private set
            {
                if (mTokenSettings == null)
                {
                    if (Tokens == value)
                    {
                        return;
                    }

                    mTokenSettings = new PopupListItemTokenSettings();
                }

                mTokenSettings.Tokens = value;
            }
        }

        public virtual int ImageIndex
        {
            get
            {
                return mImageIndex;
            }
        }

        public bool IsFiltered
        {
            get
            {
                return mItemState[ITEMSTATE_isFiltered];
            }
            set
            {
                if (mItemState[ITEMSTATE_isFiltered] == value)
                {
                    return;
                }

                mItemState[ITEMSTATE_isFiltered] = value;
                OnDataChanged();
            }
        }

        public bool IsInstantFilter
        {
            get
            {
                return mItemState[ITEMSTATE_isInstantFilter];
            }
        }

        internal bool TextStartsWithInput
        {
            get
            {
                return mItemState[ITEMSTATE_textStartsWithInput];
            }
        }

        internal bool NameStartsWithInput
        {
            get
            {
                return mItemState[ITEMSTATE_nameStartsWithInput];
            }
        }

        internal bool NameContainsInput
        {
            get
            {
                return mItemState[ITEMSTATE_nameContainsInput];
            }
        }

        internal int NumberOfVisibleTokens
        {
            get
            {
                // Items without settings report one visible token and no invisible ones.
                return mTokenSettings == null ? 1 : mTokenSettings.NumberOfVisibleTokens;
            }
            private set
            {
                if (mTokenSettings == null)
                {
                    if (NumberOfVisibleTokens == value)
                    {
                        return;
                    }

                    mTokenSettings = new PopupListItemTokenSettings();
                }

                mTokenSettings.NumberOfVisibleTokens = value;
            }
        }

        private int NumberOfInvisibleTokens
        {
            get
            {
                return mTokenSettings == null ? 0 : mTokenSettings.NumberOfInvisibleTokens;
            }
            set
            {
                if (mTokenSettings == null)
                {
                    if (NumberOfInvisibleTokens == value)
                    {
                        return;
                    }

                    mTokenSettings = new PopupListItemTokenSettings();
                }

                mTokenSettings.NumberOfInvisibleTokens = value;
            }
        }

        public virtual bool ShowItem(string input, bool openExplicit)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }

            // An explicitly opened list shows every item whatever the input is.
            if (openExplicit)
            {
                return true;
            }

            if (TokenCategory == null)
            {
                return Text.IndexOf(input, StringComparison.OrdinalIgnoreCase) >= 0;
            }
            
            // Input that is exactly the separator shows only instant-filter items.
            if (TokenCategory.Separator.Equals(input, StringComparison.OrdinalIgnoreCase))
            {
                return IsInstantFilter;
            }

            // An instant filter whose text equals the input is hidden, since it would add nothing
            // to what is already typed.
            if (IsInstantFilter && Text.Equals(input, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return Text.IndexOf(input, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public virtual bool AcceptItem(string input)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }

            if (TokenCategory == null)
            {
                return string.Compare(input, Name, true) == 0;
            }
            
            // Accepts an exact match of the full text, or a match of the trailing segment.
            // Example: with separator ".", text "a.b.c" and input "c", the text ends with ".c" and
            // is accepted.
            return (string.Compare(input, Text, true) == 0) || Text.EndsWith(TokenCategory.Separator + input, StringComparison.OrdinalIgnoreCase);
        }

        public virtual void Preprocess(string input)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            
            //Update the item state.
            mItemState[ITEMSTATE_textStartsWithInput] = mText.StartsWith(input, StringComparison.OrdinalIgnoreCase);
            // Name is read after the token-based Name logic, so for categorized items these two
            // flags test the last token, not the whole text.
            mItemState[ITEMSTATE_nameStartsWithInput] = this.Name.StartsWith(input, StringComparison.OrdinalIgnoreCase);
            mItemState[ITEMSTATE_nameContainsInput] = this.Name.IndexOf(input, StringComparison.OrdinalIgnoreCase) >= 0;

            if (IsInstantFilter)
            {
                PreprocessFilter(input);
            }
            else
            {
                PreprocessItem(input);
            }
        }

        private void PreprocessFilter(string input)
        {
            // Without a category there is nothing to hide, so the counts are reset to one visible
            // token and no invisible ones.
            if (TokenCategory == null)
            {
                NumberOfInvisibleTokens = 0;
                NumberOfVisibleTokens = 1;
                return;
            }

            //Set the default values.
            mDisplayText = Text;

            //Calculate the number of equal tokens.
            NumberOfInvisibleTokens = GetNumberOfEqualTokens(input, TokenCategory.Separator);

            //Calculate the number of visible tokens.
            NumberOfVisibleTokens = Tokens.Count - NumberOfInvisibleTokens;

            // Only when the input fully matches some leading tokens is the display text replaced,
            // using StringUtil.Box_GetNameWithoutNS for that count.
            if (NumberOfInvisibleTokens > 0)
            {
                mDisplayText = StringUtil.Box_GetNameWithoutNS(NumberOfInvisibleTokens, mText, TokenCategory.Separator);
            }
        }

        private void PreprocessItem(string input)
        {
            if (TokenCategory == null)
            {
                NumberOfInvisibleTokens = 0;
                NumberOfVisibleTokens = 1;
                return;
            }

            //Set the default values.
            mDisplayText = Text;

            // When the name matches the input, display text is chosen by uniqueness, not by how
            // much of the input prefix matches.
            if (NameContainsInput)
            {
                if (Tokens.Count > 1)
                {
                    // Without an owner there is no provider to ask, so the display text stays the
                    // full text.
                    if (mOwner != null)
                    {
                        mDisplayText = mOwner.DataProvider.TokenCategoryManager.GetUniqueName(this);
                    }

                    // The visible count comes from counting separators in the chosen display text,
                    // and the invisible count is the rest of the tokens.
                    NumberOfVisibleTokens = StringUtil.CountOccurrences(mDisplayText, TokenCategory.Separator);
                    NumberOfInvisibleTokens = Tokens.Count - NumberOfVisibleTokens;
                }
                else
                {
                    NumberOfInvisibleTokens = 0;
                    NumberOfVisibleTokens = 1;
                }
            }
            else
            {
                //Calculate the number of equal tokens.
                NumberOfInvisibleTokens = GetNumberOfEqualTokens(input, TokenCategory.Separator);

                //Calculate the number of visible tokens.
                NumberOfVisibleTokens = Tokens.Count - NumberOfInvisibleTokens;

                if (NumberOfInvisibleTokens > 0)
                {
                    mDisplayText = StringUtil.Box_GetNameWithoutNS(NumberOfInvisibleTokens, mText, TokenCategory.Separator);
                }
            }
        }

        public virtual string GetTruncatedDisplayText(string input, System.Drawing.Font font, int width)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }

            // Items without a category, a missing font or a negative width get the display text
            // unchanged.
            if (TokenCategory == null || font == null || width < 0)
            {
                return mDisplayText;
            }

            //Get the suffix of the name.
            int index = mDisplayText.IndexOf(input, StringComparison.OrdinalIgnoreCase);
            // If the input does not occur in the display text, the whole display text is used as
            // the suffix.
            if (index < 0)
            {
                index = 0;
            }

            //Shorten the name.
            return StringUtil.Box_GetShortenedName(width, font, input, mDisplayText, Name, mDisplayText.Substring(index));
        }

        private void Tokenize(string text)
        {
            if (TokenCategory == null)
            {
                Tokens = null;
                return;
            }

            Tokens = PopupListTokenCategoryManager.Tokenize(text, TokenCategory.Separator);
        }

        /// <summary>
        /// Counts how many leading tokens of the input match this item's tokens, ignoring case. The
        /// final input token counts only when the input ends with the separator, so a segment still
        /// being typed is never treated as complete. Example: if the input splits into two tokens,
        /// does not end with the separator, and the first two tokens match, the result is 1.
        /// </summary>
        private int GetNumberOfEqualTokens(string input, string separator)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            if (separator == null)
            {
                throw new ArgumentNullException("separator");
            }

            //No visible tokens.
            if (input.IndexOf(separator, StringComparison.OrdinalIgnoreCase) < 0)
            {
                // Input without any separator cannot complete a token, so nothing is hidden.
                return 0;
            }

            int tokenCount = 0;
            bool inputEndsWithSepartor = input.EndsWith(separator, StringComparison.OrdinalIgnoreCase);

            List<string> inputTokens = PopupListTokenCategoryManager.Tokenize(input, separator);

            // The loop stops at the shorter of the two token lists, so the result never exceeds
            // either count.
            for (int index = 0 ; index < inputTokens.Count && index < Tokens.Count ; index++)
            {
                if (!string.Equals(inputTokens[index], Tokens[index], StringComparison.OrdinalIgnoreCase) || (index == inputTokens.Count - 1 && !inputEndsWithSepartor))
                {
                    break;
                }

                ++tokenCount;
            }

            return tokenCount;
        }

        private void OnDataChanged()
        {
            RaiseDataChanged();
        }

        private void RaiseDataChanged()
        {
            if (mOwner == null)
            {
                return;
            }

            // The MRU flag is cleared before the owner is told, so the item counts as unfiltered
            // again after its IsFiltered state changes.
            MRUHasBeenFiltered = false;
            mOwner.RaiseDataChanged();
        }

        private string GetToolTipText()
        {
            string toolTipText = Text;

            // Detached items, or owners without a provider, use the plain text as the tooltip.
            if (Owner == null || Owner.DataProvider == null)
            {
                return toolTipText;
            }

            PopupListItemToolTipTextNeededEventArgs e = new PopupListItemToolTipTextNeededEventArgs(this, toolTipText);
            // Handlers of the provider's event may replace ToolTipText on the event args, and
            // whatever value it holds afterwards is returned.
            Owner.DataProvider.OnItemToolTipTextNeeded(e);
            return e.ToolTipText;
        }
    }
}
