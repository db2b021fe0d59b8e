/*
 * PDU entry in the popup list that shows only the last "::" token of its text as display text.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using Vector.CANalyzer;
using Vector.PopupList.Data.Services;
using Vector.SymbolAccess;

namespace Vector.PopupList.Data
{
    internal class PDUListItem : SymbolListItem
    {
        internal PDUListItem(string text, int imageIndex, SymbolSelectionItem item)
            : base(text, imageIndex, item)
        {
            DisplayText = PopupListTokenCategoryManager.Tokenize(text, "::").LastOrDefault();
        }

        public override PopupListItem Clone()
        {
            return new PDUListItem(Text, ImageIndex, SymbolSelectionItem);
        }

        public override bool ShowItem(string input, bool openExplicit)
        {
            if (input == null)
                throw new ArgumentNullException("input");
            if (openExplicit)
                return true;

            // Opening explicitly shows the item regardless of input. Otherwise matching is a
            // case-insensitive substring test on the short display text.
            return (DisplayText.IndexOf(input, StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }
}
