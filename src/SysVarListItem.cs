/*
 * A system variable entry of the symbol popup list whose icon comes from a custom index or the
 * default image.
 */
using Vector.CANalyzer;

namespace Vector.PopupList.Data
{
  internal class SysVarListItem : SymbolListItem
  {
    protected readonly int mCustomIconIndex;

    /// <summary>
    /// An index of -1 selects the SysVar image; any other index counts from CustomSysVarIcon, so 2
    /// gives CustomSysVarIcon + 2.
    /// </summary>
    internal SysVarListItem(string text, SymbolSelectionItem item, int customIconIndex)
    : base(text, customIconIndex != -1 ? (int)SymbolListImageIndex.CustomSysVarIcon + customIconIndex : (int)SymbolListImageIndex.SysVar, false, SymbolListItem.SysVarListItemTokenCategory, item)
    {
      mCustomIconIndex = customIconIndex;
    }

    #region PopupListItem implementation

    /// <summary>
    /// Clones a PopupListItem object.
    /// </summary>
    /// <returns>A clone of the PopupListItem object.</returns>
    public override PopupListItem Clone()
    {
      return new SysVarListItem(Text, SymbolSelectionItem, mCustomIconIndex);
    }

    #endregion
  }
}
