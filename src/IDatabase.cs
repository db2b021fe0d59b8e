namespace Vector.PopupList.Data
{
  /// <summary>
  /// Marks a database of one of the data source lists, so it can be refreshed through
  /// <see cref="SymbolListDataSources.RefreshDatabase"/>.
  /// </summary>
  public interface IDatabase
  {
  }
}
