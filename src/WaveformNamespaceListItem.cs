using Vector.CANalyzer;

namespace Vector.PopupList.Data
{
  /// <summary>
  /// Class representing a waveform namespace list item.
  /// </summary>
  internal class WaveformNamespaceListItem : SymbolListItem
  {
    /// <summary>
    /// Create <see cref="WaveformNamespaceListItem"/> instance.
    /// </summary>
    /// <param name="text">The <see cref="PopupListItem.Text"/> of the <see cref="PopupListItem"/>.</param>
    /// <param name="item">The <see cref="Item"/> of the <see cref="PopupListItem"/>.</param>
    internal WaveformNamespaceListItem(string text, Vector.CANalyzer.SymbolSelectionItem item)
    : base(text, (int)SymbolListImageIndex.WaveformNamespace, false, SymbolListItem.WaveformNamespaceListItemTokenCategory, item)
    {
    }

    #region PopupListItem implementation

    /// <summary>
    /// Clones a PopupListItem object.
    /// </summary>
    /// <returns>A clone of the PopupListItem object.</returns>
    public override PopupListItem Clone()
    {
      // The clone keeps the fixed icon 67 and the waveform namespace token category.
      return new WaveformNamespaceListItem(Text, SymbolSelectionItem);
    }

    #endregion
  }
}
