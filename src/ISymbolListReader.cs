namespace Vector.PopupList.Data
{
  /// <summary>
  /// Marks a reader that collects the list items of one kind of symbol source.
  /// </summary>
  internal interface ISymbolListReader
  {
  }
}
