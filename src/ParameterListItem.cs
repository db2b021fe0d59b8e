/*
 * Parameter symbol in the popup list, tagged with the parameter token category and false for the
 * base flag. Clone rebuilds it from text, icon and selection item.
 */
using System.Windows.Forms;
using Vector.CANalyzer;

namespace Vector.PopupList.Data
{
    internal class ParameterListItem : SymbolListItem
    {
        internal ParameterListItem(string text, int imageIndex, SymbolSelectionItem item)
            : base(text, imageIndex, false, SymbolListItem.ParameterListItemTokenCategory, item)
        {
        }

        public override PopupListItem Clone()
        {
            return new ParameterListItem(Text, ImageIndex, SymbolSelectionItem);
        }
    }
}
