using System;
using System.Text.RegularExpressions;

namespace Vector.PopupList.Data
{
  /// <summary>
  /// A system variable array element. Its Text is the base name with the index appended, for
  /// example "XYZ" with index 3 gives "XYZ[3]".
  /// </summary>
  internal class SysVarArrayListItem : SysVarListItem
  {
    #region PopupListItem implementation

    private string mBaseText;

    private int mIndex;

    internal SysVarArrayListItem(string text, Vector.CANalyzer.SymbolSelectionItem item, int index, int customIconIndex)
      : base(text + "[" + index + "]", item, customIconIndex)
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
      // The clone is built from BaseText, not Text, so the index suffix is not appended a second
      // time.
      return new SysVarArrayListItem(BaseText, SymbolSelectionItem, mIndex, mCustomIconIndex);
    }

        public override bool ShowItem(string input, bool openExplicit)
        {
            // In the MRU list the item is filtered like any other item, without the bracket rule
            // below.
            if (Owner.IsMRUList)
            {
                return base.ShowItem(input, openExplicit);
            }
            if (openExplicit)
            {
                // Array elements are never listed when the list is opened explicitly.
                return false;
            }

            // Check whether the item shall be visible or hidden depending on the text input.
            // In detail we show array items, if the user enters text followed by [, [0-9] or
            // [0-9]+]. In this case we must take ShowItem out of its strict Text-based
            // operation, because the [ and ] characters are delimiters in a symbol name and 
            // would therefore always result in a filtered item (because no node displayed in
            // the symbol combo box has a .DisplayText value that contains those characters).
            //
            // Examples for an array node of a parent node XYZ:
            //  User input given               Item should be shown
            //    XYZ[                                 yes
            //    XYZ[0                                yes
            //    XYZ[0]                               yes
            //    XYZ[XYZ[0]]                          yes
            //    XYZ                                  none
            //    XYZ[0]XYZ                            none
            //    XYZ[0]x]                             none
            //    XYZ[0][0]                            none
            //    X[0]YZ[0]Y]                          none

            String arrayIndexInputPattern = "\\[$|\\[\\d*$|\\[\\d*\\]$";

            // Only input that ends in "[", "[digits" or "[digits]" can show an element. Any other
            // input, including a bare "XYZ", hides it.
            if (System.Text.RegularExpressions.Regex.IsMatch(input, arrayIndexInputPattern))
            {
                // The first "[" marks where the base name ends.
                int pos = input.IndexOf("[", StringComparison.OrdinalIgnoreCase);
                if (pos > 0)
                {
                    // Whitespace directly before the first bracket is dropped, so "XYZ [0" is
                    // filtered as "XYZ[0".
                    input = input.Substring(0, pos).TrimEnd() + input.Substring(pos);
                }
                return base.ShowItem(input, openExplicit);
            }
            return false;
        }

        #endregion
    }
}
