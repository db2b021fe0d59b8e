/*
 * Popup list item for a Function Bus port. It uses the Function Bus namespace token category, and
 * Clone copies its text, icon and selection item.
 */
using System.Windows.Forms;
using Vector.CANalyzer;

namespace Vector.PopupList.Data
{
    internal class FunctionBusPortListItem : SymbolListItem
    {
        internal FunctionBusPortListItem(string text, int imageIndex, SymbolSelectionItem item)
            : base(text, imageIndex, false, SymbolListItem.FunctionBusNamespaceListItemTokenCategory, item)
        {
        }

        public override PopupListItem Clone()
        {
            return new FunctionBusPortListItem(Text, ImageIndex, SymbolSelectionItem);
        }
    }
}
