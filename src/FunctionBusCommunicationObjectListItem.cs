/*
 * Popup list item for a Function Bus communication object. It passes false and the Function Bus
 * namespace token category to the base class, and Clone rebuilds it from the same text, icon and
 * selection item.
 */
using System.Windows.Forms;
using Vector.CANalyzer;

namespace Vector.PopupList.Data
{
    internal class FunctionBusCommunicationObjectListItem : SymbolListItem
    {
        internal FunctionBusCommunicationObjectListItem(string text, int imageIndex, SymbolSelectionItem item)
            : base(text, imageIndex, false, SymbolListItem.FunctionBusNamespaceListItemTokenCategory, item)
        {
        }

        public override PopupListItem Clone()
        {
            return new FunctionBusCommunicationObjectListItem(Text, ImageIndex, SymbolSelectionItem);
        }
    }
}
