/*
 * Physical network entry in the popup list that passes its text, icon and selection item straight
 * to the base class. Clone copies those three values.
 */
using System.Windows.Forms;
using Vector.CANalyzer;
using Vector.PopupList.Data.Services;
using Vector.SymbolAccess;

namespace Vector.PopupList.Data
{
    internal class PhysicalNetworkListItem : SymbolListItem
    {
        internal PhysicalNetworkListItem(string text, int imageIndex, SymbolSelectionItem item)
            : base(text, imageIndex, item)
        {
        }

        public override PopupListItem Clone()
        {
            return new PhysicalNetworkListItem(Text, ImageIndex, SymbolSelectionItem);
        }
    }
}
