/*
 * Parameter namespace entry with the fixed ParameterNamespace icon and the parameter namespace
 * token category. Clone needs only the text and the selection item.
 */
using System.Windows.Forms;
using Vector.CANalyzer;

namespace Vector.PopupList.Data
{
    internal class ParameterNamespaceListItem : SymbolListItem
    {
        internal ParameterNamespaceListItem(string text, SymbolSelectionItem item)
            : base(text, (int)SymbolListImageIndex.ParameterNamespace, false, SymbolListItem.ParameterNamespaceListItemTokenCategory, item)
        {
        }

        public override PopupListItem Clone()
        {
            return new ParameterNamespaceListItem(Text, SymbolSelectionItem);
        }
    }
}
