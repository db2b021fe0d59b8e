/*
 * Network entry in the popup list, built through the base constructor that takes only the text and
 * the symbol selection item.
 */
using System.Windows.Forms;
using Vector.CANalyzer;

namespace Vector.PopupList.Data
{
    internal class NetworkListItem : SymbolListItem
    {
        internal NetworkListItem(string text, int imageIndex, SymbolSelectionItem item)
            : base(text, item)
        {
        }

        public override PopupListItem Clone()
        {
            return new NetworkListItem(Text, ImageIndex, SymbolSelectionItem);
        }
    }
}
