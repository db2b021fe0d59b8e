/*
 * Represents a frame-or-PDU symbol in the popup list. It shows only the last "::" token of its
 * text and filters on that short name.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using Vector.CANalyzer;
using Vector.PopupList.Data.Services;
using Vector.SymbolAccess;

namespace Vector.PopupList.Data
{
    internal class FrameOrPDUListItem : SymbolListItem
    {
        internal FrameOrPDUListItem(string text, int imageIndex, SymbolSelectionItem item)
            : base(text, imageIndex, item)
        {
            DisplayText = PopupListTokenCategoryManager.Tokenize(text, "::").LastOrDefault();
        }


        public override PopupListItem Clone()
        {
            return new FrameOrPDUListItem(Text, ImageIndex, SymbolSelectionItem);
        }

        public override bool ShowItem(string input, bool openExplicit)
        {
            if (input == null)
                throw new ArgumentNullException("input");
            if (openExplicit)
                return true;

            // Shown whenever the list was opened explicitly. Otherwise shown only if the input is
            // a case-insensitive substring of the short display text.
            return (DisplayText.IndexOf(input, StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }
}
