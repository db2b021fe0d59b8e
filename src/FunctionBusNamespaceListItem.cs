/*
 * Popup list item for a Function Bus namespace with the fixed FunctionBusNamespace icon and the
 * namespace token category, so callers supply only the text and selection item.
 */
using System.Windows.Forms;
using Vector.CANalyzer;

namespace Vector.PopupList.Data
{
    internal class FunctionBusNamespaceListItem : SymbolListItem
    {
        internal FunctionBusNamespaceListItem(string text, SymbolSelectionItem item)
            : base(text, (int)SymbolListImageIndex.FunctionBusNamespace, false, SymbolListItem.FunctionBusNamespaceListItemTokenCategory,  item)
        {
        }

        public override PopupListItem Clone()
        {
            return new FunctionBusNamespaceListItem(Text, SymbolSelectionItem);
        }
    }
}
