/*
 * Filter entry in the popup list, built with no symbol selection item, true for the base flag and
 * a token category chosen by the caller. Clone carries the category over.
 */
using System.Windows.Forms;
using Vector.CANalyzer;

namespace Vector.PopupList.Data
{
    internal class NamespaceFilterItem : SymbolListItem
    {
        internal NamespaceFilterItem(string text, int imageIndex, PopupListTokenCategory tokenCategory)
            : base(text, imageIndex, true, tokenCategory, null)
        {
        }

        public override PopupListItem Clone()
        {
            return new NamespaceFilterItem(Text, ImageIndex, TokenCategory);
        }
    }
}
