using Vector.CANalyzer;

namespace Vector.PopupList.Data
{
  /// <summary>
  /// Class representing a namespace list item.
  /// </summary>
  internal class SysVarNamespaceListItem : SymbolListItem
  {
    /// <summary>
    /// Create <see cref="SysVarNamespaceListItem"/> instance.
    /// </summary>
    /// <param name="text">The <see cref="PopupListItem.Text"/> of the <see cref="PopupListItem"/>.</param>
    /// <param name="item">The <see cref="Item"/> of the <see cref="PopupListItem"/>.</param>
    internal SysVarNamespaceListItem(string text, Vector.CANalyzer.SymbolSelectionItem item)
    : base(text, (int)SymbolListImageIndex.SysVarNamespace, false, SymbolListItem.SysVarNamespaceListItemTokenCategory, item)
    {
    }

    #region PopupListItem implementation

    /// <summary>
    /// Clones a PopupListItem object.
    /// </summary>
    /// <returns>A clone of the PopupListItem object.</returns>
    public override PopupListItem Clone()
    {
      // The clone keeps the fixed namespace icon 37 and the namespace token category.
      return new SysVarNamespaceListItem(Text, SymbolSelectionItem);
    }

    #endregion
  }
}
