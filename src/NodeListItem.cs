/*
 * Node entry in the popup list that shows only the last "::" token of its text as display text.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using Vector.CANalyzer;
using Vector.PopupList.Data.Services;
using Vector.SymbolAccess;

namespace Vector.PopupList.Data
{
    internal class NodeListItem : SymbolListItem
    {
        internal NodeListItem(string text, int imageIndex, SymbolSelectionItem item)
            : base(text, imageIndex, item)
        {
            DisplayText = PopupListTokenCategoryManager.Tokenize(text, "::").LastOrDefault();
        }

        public override PopupListItem Clone()
        {
            return new NodeListItem(Text, ImageIndex, SymbolSelectionItem);
        }

        public override bool ShowItem(string input, bool openExplicit)
        {
            if (input == null)
                throw new ArgumentNullException("input");
            if (openExplicit)
                return true;

            // Shown when the list was opened explicitly. Otherwise the input has to occur in the
            // short display text, ignoring case.
            return (DisplayText.IndexOf(input, StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }
}
