using Vector.CANalyzer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Vector.PopupList.Data
{
  internal class ValueTableEntryListItem : SymbolListItem
  {
    private string mInstantFilterPattern;

    #region PopupListItem implementation

    internal ValueTableEntryListItem(string text, SymbolSelectionItem item)
      : base(text, (int)SymbolListImageIndex.ValueTableEntry, item)
    {
        // Text is split at "."; the first token becomes the display text.
        List<string> tokens = PopupListTokenCategoryManager.Tokenize(text, ".");
        DisplayText = tokens.FirstOrDefault();
        // The pattern is the last "::"-separated part of the last "."-token, with "::" appended
        // back. For "A.B::C" the display text is "A" and the pattern is "C::".
        mInstantFilterPattern = PopupListTokenCategoryManager.Tokenize(tokens.LastOrDefault(), "::").LastOrDefault() + "::";
    }

    public override PopupListItem Clone()
    {
      return new ValueTableEntryListItem(Text, SymbolSelectionItem);
    }

    /// <summary>
    /// Returns whether a Item shall be shown depending on the current input.
    /// (Overridden for ValueTableEntryListItem. It shows it when the input
    /// starts with mInstantFilterPattern).
    /// </summary>
    /// <param name="input">The current input.</param>
    /// <param name="openExplicit">True if explicit item filtering shall be used.</param>
    public override bool ShowItem(string input, bool openExplicit)
    {
      if (input == null)
      {
        throw new ArgumentNullException("input");
      }

      if (openExplicit)
      {
        // Explicit opening shows every entry, unlike the system variable items, which hide
        // themselves.
        return true;
      }

      // Input that starts with the pattern is matched by prefix on the remainder. Any other input
      // is matched as a substring of the display text.
      if (input.StartsWith(mInstantFilterPattern, StringComparison.OrdinalIgnoreCase))
      {
        input = input.Substring(mInstantFilterPattern.Length);
        if (input.Length == 0)
        {
          // The pattern alone, such as "C::", shows all entries of that table.
          return true;
        }
        return DisplayText.StartsWith(input, StringComparison.OrdinalIgnoreCase);
      }
      else
      {
        return DisplayText.IndexOf(input, StringComparison.OrdinalIgnoreCase) >= 0;
      }
		}
		#endregion
	}
}
