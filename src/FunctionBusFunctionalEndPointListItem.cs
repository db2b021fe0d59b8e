/*
 * Popup list item for a Function Bus functional end point. It passes false and the Function Bus
 * namespace token category to the base class, and Clone copies text, icon and selection item.
 */
using System.Windows.Forms;
using Vector.CANalyzer;

namespace Vector.PopupList.Data
{
    internal class FunctionBusFunctionalEndPointListItem : SymbolListItem
    {
        internal FunctionBusFunctionalEndPointListItem(string text, int imageIndex, SymbolSelectionItem item)
            : base(text, imageIndex, false, SymbolListItem.FunctionBusNamespaceListItemTokenCategory, item)
        {
        }

        public override PopupListItem Clone()
        {
            return new FunctionBusFunctionalEndPointListItem(Text, ImageIndex, SymbolSelectionItem);
        }
    }
}
