using System;
using System.Drawing;

namespace Vector.PopupList.Data.Util
{
  /// <summary>
  /// Class StringUtil.
  /// </summary>
  internal class StringUtil
  {
    /// <summary>
    /// Determines whether a string with path to a symbol brunch (name + additional information) fits to a maximum width.
    /// </summary>
    /// <param name="name">The name of the string</param>
    /// <param name="maxWidth">Maximum width.</param>
    /// <param name="additionalInfo">The additional info.</param>
    /// <param name="prefix">The prefix.</param>
    /// <param name="font">The font.</param>
    /// <returns>
    ///   <c>true</c> if [is string width fits] [the specified name]; otherwise, <c>false</c>.
    /// </returns>
    public static bool StringWidthFits(string name, int maxWidth, string additionalInfo, string prefix, Font font)
    {
      string measuredText = prefix;
      measuredText += name;
      measuredText += additionalInfo;

      // The width is measured with the font as it would be drawn, so the result depends on the
      // font and not on the character count.
      Size textSize = System.Windows.Forms.TextRenderer.MeasureText(measuredText, font);

      return (textSize.Width <= maxWidth);
    }

    /// <summary>
    /// shortens the name
    /// </summary>
    public static string ShortenName(string originalName, bool shortenLeft, int charsCut)
    {
      string ellipsis = "...";
      // If charsCut is larger than the name, nothing of the name remains. For example, "ABCDEF"
      // with a cut of 2 keeps 4 characters.
      int shortenedNameLength = (charsCut <= originalName.Length) ? (originalName.Length - charsCut) : 0;

      // Shortening left keeps the tail of the name, shortening right keeps the head. "ABCDEF" with
      // a cut of 2 gives "...CDEF" or "ABCD...".
      string shortenedName = shortenLeft ? originalName.Substring(originalName.Length - shortenedNameLength) :
        originalName.Substring(0, shortenedNameLength);

      return shortenLeft ? ellipsis + shortenedName : shortenedName + ellipsis;
    }

    /// <summary>
    /// Finds the longest name that fits to the constraints.
    /// </summary>
    /// <param name="originalName">Original name.</param>
    /// <param name="shortenLeft">if set to <c>true</c> [shorten left].</param>
    /// <param name="maxCharsCut">The max chars cut.</param>
    /// <param name="font">The font.</param>
    /// <param name="maxWidth">Maximum width.</param>
    /// <param name="additionalInfo">The additional info.</param>
    /// <param name="prefix">The prefix.</param>
    public static string FindLongestFittingName(string originalName, bool shortenLeft, int maxCharsCut, Font font, int maxWidth, string additionalInfo, string prefix)
    {
      // Binary search on the number of cut characters, starting at the largest cut. Each step adds
      // to the cut when the text does not fit and subtracts when it does. The result is the
      // smallest cut that fits.
      int charsCut = maxCharsCut;
      int step = charsCut;
      bool fits = true;
      string shortenedName = ShortenName(originalName, shortenLeft, charsCut);

      while (true)
      {
        // An odd step above 1 is rounded up when halved, so no count is skipped. For example, 7
        // becomes 4.
        if (((step % 2) == 1) && (step != 1))	
        {
          step = (step / 2) + 1;
        }
        else
        {
          step = step / 2;
        }

        if (0 == step)
        {
          // If the last try was too wide, the search ended one character short, so one more
          // character is cut.
          if (!fits)
          {
            charsCut ++;
            shortenedName = ShortenName(originalName, shortenLeft, charsCut);
          }

          // If step halves to 0 on the first pass (maxCharsCut of 0 or 1), the name with the
          // largest cut, which the caller found to fit, is returned.
          return prefix + shortenedName + additionalInfo;
        }

        charsCut = fits ? charsCut - step : charsCut + step;

        shortenedName = ShortenName(originalName, shortenLeft, charsCut);

        fits = StringWidthFits(shortenedName, maxWidth, additionalInfo, prefix, font);
      }
    }

    /// <summary>
    /// Gets the shortened name.
    /// </summary>
    /// <param name="originalName">Name of the original.</param>
    /// <param name="objectName">Name of the object.</param>
    /// <param name="font">The font.</param>
    /// <param name="maxWidth">Maximum width.</param>
    /// <param name="shortenLeft">if set to <c>true</c> [shorten left].</param>
    /// <returns> The shortened name</returns>
    public static string GetShortenedName(string originalName, string objectName, Font font, int maxWidth, bool shortenLeft)
    {
      string shortenPath = originalName;
      int maxCharsCut = 0;
      bool fits = false;

      // handle the case of a fitting string
      if (StringWidthFits(shortenPath, maxWidth, string.Empty, string.Empty, font))
      {
        return shortenPath;
      }

      // A text that does not end with the object name, such as "...Speed" for "EngineSpeed" when the
      // filter text lies inside the name, has no path of its own and is shortened as a whole.
      if (!originalName.EndsWith(objectName, StringComparison.Ordinal))
      {
        objectName = originalName;
      }

      // shorten the path first
      bool objectNameEqualsOriginalName = (objectName == shortenPath);
      string originalPath; 

      if (!objectNameEqualsOriginalName)
      {
        // originalName ends with objectName. The path is the leading part, which keeps its
        // trailing delimiter.
        originalPath = originalName.Substring(0, originalName.Length - objectName.Length);
        maxCharsCut = originalPath.Length;
        shortenPath = ShortenName(originalPath, shortenLeft, maxCharsCut);
        // Probes the fully cut path, "..." followed by the object name. If even that fits, the
        // search can find a longer path.
        fits = StringWidthFits(shortenPath, maxWidth, objectName, string.Empty, font);

        if (fits)
        {
          return FindLongestFittingName(originalPath, shortenLeft, maxCharsCut, font, maxWidth, objectName, string.Empty);
        }
      }

      string originalSymbolFullPath;
      if (!objectNameEqualsOriginalName)
      {
        // shortenPath here is the fully cut path "...", so only "..." plus the object name are
        // shortened next.
        originalSymbolFullPath = shortenPath; // including last used delimiter
        originalSymbolFullPath += objectName;
      }
      else
      {
        originalSymbolFullPath = objectName;
      }

      // Three or fewer characters are returned as they are, because the ellipsis alone would be as
      // long.
      if (originalSymbolFullPath.Length <= 3)
      {
        return originalSymbolFullPath;
      }
 
      // The largest cut leaves 3 characters before the ellipsis. When the text already starts with
      // "...", 3 fewer are cut so that 3 characters of the object name stay, or none is cut when the
      // object name is shorter.
      maxCharsCut = originalSymbolFullPath.Length - 3;
      // try to trunkate more of the path, since the object name does not fit
      if (originalSymbolFullPath != originalName)
      {
        maxCharsCut = Math.Max(0, maxCharsCut - 3);
      }

      // The name is now cut from the right.
      shortenPath = StringUtil.ShortenName(originalSymbolFullPath, false, maxCharsCut);
      fits = StringWidthFits(shortenPath, maxWidth, string.Empty, string.Empty, font);

      if (fits)
      {
        // find longest string which fits
        return FindLongestFittingName(originalSymbolFullPath, false, maxCharsCut, font, maxWidth, string.Empty, string.Empty);
      }
      else
      {
        // If even the shortest form does not fit, it is returned anyway.
        return shortenPath;
      }
    }

    /// <summary>
    /// Gets the shortened name according to the Box layout specification.
    /// </summary>
    /// <param name="columnWidth">Width of the column.</param>
    /// <param name="font">The font.</param>
    /// <param name="filterText">The filter text.</param>
    /// <param name="originalLongPath">Original name.</param>
    /// <param name="fixedObjectName">Name of the fixed object.</param>
    /// <param name="rightPathInclText">Right path including text.</param>
    /// <returns>The shortened name</returns>
    public static string Box_GetShortenedName(int columnWidth,
        Font font, string filterText, string originalLongPath, string fixedObjectName, string rightPathInclText)
    {
      // left item
      string shortenedName = GetShortenedName(originalLongPath, fixedObjectName, font, columnWidth, true);

      // leftmost alignment if match string is displayed
      if (shortenedName.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
      {
        // A left-shortened name that still contains the filter text is preferred.
        return shortenedName;
      }

      // right-aligned item
      if (originalLongPath.Length == rightPathInclText.Length)
      {
        shortenedName = GetShortenedName(rightPathInclText, fixedObjectName, font, columnWidth, false);
      }
      else
      {
        // The part in front of rightPathInclText is cut completely, leaving "..." followed by the
        // right part.
        string originalSymbolPath = originalLongPath.Substring(0, (originalLongPath.Length - rightPathInclText.Length));
        string original = StringUtil.ShortenName(originalSymbolPath, true, originalSymbolPath.Length);
        original += rightPathInclText;
        shortenedName = GetShortenedName(original, fixedObjectName, font, columnWidth, false);

        /*
         * Prefer the right-most name shortening compared to a more left shortened name (with more information)
         * if it still uses truncation on right portion of display string. This rule concerns messages of new bus systems that have
         * namespaces which are longer then the string defined by < namespace + symbol > 
        */
        if (shortenedName.Length > 3 && "...." == shortenedName.Substring(0,4))
        {
          shortenedName = GetShortenedName(rightPathInclText, fixedObjectName, font, columnWidth, true);
        }
      }
      return shortenedName;
    }

    /// <summary>
    /// Name the without NS.
    /// </summary>
    /// <param name="removeNSCount">The remove N SCount.</param>
    /// <param name="path">The path.</param>
    /// <param name="separator">The separator.</param>
    /// <returns>
    /// the path without the namespace
    /// </returns>
    public static string Box_GetNameWithoutNS(int removeNSCount, string path, string separator)
    {
      if (string.IsNullOrEmpty(path))
      {
        return string.Empty;
      }

      if (string.IsNullOrEmpty(separator))
      {
        // An empty separator would match at every position, so the path is returned unchanged.
        return path;
      }

      if (removeNSCount == 0)
      {
        return path;
      }

      int startPosition = 0;
      int pos = 0;
      int counter = 0;

      // Skips the first removeNSCount separators and stops at the next one, so the result starts
      // after the last separator skipped. "A::B::C" with a count of 1 gives "B::C". If there are
      // fewer separators than the count, everything after the last separator is returned.
      while (pos != -1)
      {
        pos = path.IndexOf(separator, startPosition);
        if (pos != -1)
        {
          counter++;
          if (counter > removeNSCount)
          {
            break;
          }

          startPosition = pos + separator.Length;
        }
      }

      return path.Substring(startPosition);
    }

    /// <summary>
    /// Gets the number of occurrences of a certain pattern in a string.
    /// </summary>
    /// <param name="text">The text.</param>
    /// <param name="pattern">The pattern.</param>
    /// <returns>number of occurrences</returns>
    public static int CountOccurrences(string text, string pattern)
    {
      // The count starts at 1, so the result is the number of segments, not matches: "a.b.c" with
      // "." gives 3. An empty pattern would never advance start and loop forever.
      int count = 1;
      int start = 0;
      while ((start = text.IndexOf(pattern, start)) >= 0)
      {
        start += pattern.Length;
        count++;
      }
      return count;
    }
  }
}
