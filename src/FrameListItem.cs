/*
 * Wraps a frame from the symbol selection as a popup list item whose shown text is the last token
 * from tokenizing the full text on "::". The icon depends on the communication cycle: Static and
 * Dynamic switch to the FlexRay static or dynamic frame icon, and any other value falls back to
 * the base index. Clone keeps the cycle by using the private constructor.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using Vector.CANalyzer;
using Vector.PopupList.Data.Services;
using Vector.SymbolAccess;

namespace Vector.PopupList.Data
{
    internal class FrameListItem : SymbolListItem
    {
        private CommunicationCycle mCommunicationCycle;
        internal FrameListItem(string text, int imageIndex, SymbolSelectionItem item)
            : base(text, imageIndex, item)
        {
            DisplayText = PopupListTokenCategoryManager.Tokenize(text, "::").LastOrDefault();
        }

        private FrameListItem(string text, int imageIndex, SymbolSelectionItem item, CommunicationCycle communicationCycle)
            : base(text, imageIndex, item)
        {
            DisplayText = PopupListTokenCategoryManager.Tokenize(text, "::").LastOrDefault();
            mCommunicationCycle = communicationCycle;
        }

        public override int ImageIndex
        {
            get
            {
                if (CommunicationCycle == CommunicationCycle.Static)
                    return (int)SymbolListImageIndex.StaticFrameFlexRay;
                if (CommunicationCycle == CommunicationCycle.Dynamic)
                    return (int)SymbolListImageIndex.DynamicFrameFlexRay;
                return base.ImageIndex;
            }
        }
        public CommunicationCycle CommunicationCycle
        {
            get { return mCommunicationCycle; }
            set { mCommunicationCycle = value; }
        }

        public override PopupListItem Clone()
        {
            // Passes base.ImageIndex rather than the overridden value, so the clone stores the
            // original icon and works out the cycle icon again from the copied CommunicationCycle.
            return new FrameListItem(Text, base.ImageIndex, SymbolSelectionItem, CommunicationCycle);
        }

        public override bool ShowItem(string input, bool openExplicit)
        {
            if (input == null)
                throw new ArgumentNullException("input");
            if (openExplicit)
                return true;

            // When the list was opened explicitly, the item is shown whatever the input is.
            // Otherwise the input has to occur somewhere in the short display text, ignoring case,
            // and not in the full text.
            return (DisplayText.IndexOf(input, StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }
}
