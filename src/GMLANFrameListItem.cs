using System;
using System.Windows.Forms;
using System.Linq;
using Vector.CANalyzer;
using Vector.PopupList.Data.Services;
using Vector.SymbolAccess;

namespace Vector.PopupList.Data
{
    /// <summary>
    /// List item for a GMLAN frame. It keeps its own FullName built from the database, node and
    /// message names.
    /// </summary>
    internal class GMLANFrameListItem : SymbolListItem
    {
        private string mFullName = string.Empty;
        internal GMLANFrameListItem(string text, int imageIndex, SymbolSelectionItem item)
            : base(text, imageIndex, item)
        {
            // Only the last "::" segment is displayed and searched.
            DisplayText = PopupListTokenCategoryManager.Tokenize(text, "::").LastOrDefault();

            // Because the FullName of GMLANSA symbols returned from the symbol selection
            // does not follow the convention, we need to do it explicitly in this case.
            if (string.IsNullOrEmpty(item.NodeName))
                mFullName = item.FullName; // Fallback, although this should never happen - just don't want to throw an exception in the constructor.
            else
                mFullName = item.DatabaseName + "::" + item.NodeName + "::" + item.MessageName;

        }

        /// <summary>
        /// Built as "database::node::message", for example "Db::Ecu::Msg". It falls back to the
        /// item's FullName when no node name is present.
        /// </summary>
        public string FullName
        {
            get { return mFullName; }
        }

        public override PopupListItem Clone()
        {
            // FullName is rebuilt from the symbol selection item, so the copy gets the same value.
            return new GMLANFrameListItem(Text, ImageIndex, SymbolSelectionItem);
        }

        /// <summary>
        /// An explicit open shows every item. Otherwise this is a case-insensitive substring match
        /// on the display text.
        /// </summary>
        public override bool ShowItem(string input, bool openExplicit)
        {
            if (input == null)
                throw new ArgumentNullException("input");
            if (openExplicit)
                return true;

            return (DisplayText.IndexOf(input, StringComparison.OrdinalIgnoreCase) >= 0);
        }

    }
}
