/*
 * A system variable entry for the latest value of a value sequence, shown as the base name plus
 * ".Latest". Outside the MRU list, the filter lists it only once the typed text contains the
 * separator.
 */
using Vector.CANalyzer;
using System;

namespace Vector.PopupList.Data
{
  internal class SysVarValueSequenceLatestListItem : SysVarListItem
  {
    #region Public properties
    public static readonly string Separator = ".";
    #endregion

    #region Private fields
    private string mBaseText;

    private int mIndex;

    #endregion

    #region PopupListItem implementation

    internal SysVarValueSequenceLatestListItem(string text, SymbolSelectionItem item, int index, int customIconIndex)
      : base(text + Separator + "Latest", item, customIconIndex)
    {
      mBaseText = text;
      mIndex = index;
    }

    public int Index
    {
      get { return mIndex; }
    }

    public string BaseText
    {
      get { return mBaseText; }
    }

    /// <summary>
    /// Clones a PopupListItem object.
    /// </summary>
    /// <returns>A clone of the PopupListItem object.</returns>
    public override PopupListItem Clone()
    {
      // BaseText is passed rather than Text, since the constructor appends the suffix again and
      // Text would give "X.Latest.Latest".
      return new SysVarValueSequenceLatestListItem(BaseText, SymbolSelectionItem, mIndex, mCustomIconIndex);
    }

        public override bool ShowItem(string input, bool openExplicit)
        {
            if (Owner.IsMRUList)
            {
                return base.ShowItem(input, openExplicit);
            }
            // Outside the MRU list, an explicit open never lists this entry.
            if (openExplicit)
            {
                return false;
            }

            // Any "." in the input qualifies, such as "Ns.Se"; the base filter then decides on the
            // text itself.
            int pos = input.IndexOf(Separator, StringComparison.OrdinalIgnoreCase);
            return (pos >= 0) && base.ShowItem(input, openExplicit);
        }

        #endregion
    }
}
