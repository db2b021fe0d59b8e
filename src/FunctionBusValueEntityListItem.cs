/*
 * Popup list item for a Function Bus value entity with the fixed FunctionBusValueEntity icon and
 * the Function Bus namespace token category. Clone copies its text and selection item.
 */
using System.Windows.Forms;
using Vector.CANalyzer;

namespace Vector.PopupList.Data
{
    internal class FunctionBusValueEntityListItem : SymbolListItem
    {
        internal FunctionBusValueEntityListItem(string text, SymbolSelectionItem item)
            : base(text, (int)SymbolListImageIndex.FunctionBusValueEntity, false, SymbolListItem.FunctionBusNamespaceListItemTokenCategory, item)
        {
        }

        public override PopupListItem Clone()
        {
            return new FunctionBusValueEntityListItem(Text, SymbolSelectionItem);
        }
    }
}
