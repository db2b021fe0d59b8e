using System;
using System.Collections.Generic;
using System.Linq;
using Vector.CANalyzer;

namespace Vector.PopupList.Data
{
    /// <summary>
    /// List item class to present signals in the PopupList control.
    /// </summary>
    internal class SignalListItem : SymbolListItem
    {
        /// <summary>
        /// The display text keeps only the part after the last "::", so "Ns::Sub::Speed" is shown
        /// and matched as "Speed". If Tokenize yields no tokens, DisplayText becomes empty.
        /// </summary>
        internal SignalListItem(string text, int imageIndex, SymbolSelectionItem item)
            : base(text, imageIndex, item)
        {
            // remove namespaces from the signal display text
            DisplayText = PopupListTokenCategoryManager.Tokenize(text, "::").LastOrDefault();
        }

        public override PopupListItem Clone()
        {
            // The full Text with namespaces is passed on, so the copy strips the namespaces again
            // and ends up with the same DisplayText.
            return new SignalListItem(Text, ImageIndex, SymbolSelectionItem);
        }

        public override bool ShowItem(string input, bool openExplicit)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }

            // An explicitly opened list shows all items whatever has been typed.
            if (openExplicit)
            {
                return true;
            }

            // Typed text matches anywhere in the display text, ignoring case. An empty input
            // returns index 0 and so shows every item. Namespace parts never match because they
            // are not in DisplayText.
            return DisplayText.IndexOf(input, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
