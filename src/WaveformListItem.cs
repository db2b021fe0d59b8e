using Vector.CANalyzer;

namespace Vector.PopupList.Data
{
  /// <summary>
  /// Class representing a waveform list item.
  /// </summary>
  internal class WaveformListItem : SymbolListItem
  {
    /// <summary>
    /// Create <see cref="WaveformListItem"/> instance.
    /// </summary>
    /// <param name="text">The <see cref="SymbolListItem.Text"/> of the <see cref="PopupListItem"/>.</param>
    /// <param name="item">The <see cref="Item"/> of the <see cref="PopupListItem"/>.</param>
    internal WaveformListItem(string text, Vector.CANalyzer.SymbolSelectionItem item)
    : base(text, (int)SymbolListImageIndex.Waveform, false, SymbolListItem.WaveformListItemTokenCategory, item)
    {
    }

    #region PopupListItem implementation

    /// <summary>
    /// Clones a PopupListItem object.
    /// </summary>
    /// <returns>A clone of the PopupListItem object.</returns>
    public override PopupListItem Clone()
    {
      // The clone keeps the fixed waveform icon 66 and the waveform token category.
      return new WaveformListItem(Text, SymbolSelectionItem);
    }

    #endregion
  }
}
