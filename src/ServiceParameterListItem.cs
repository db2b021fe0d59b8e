using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Vector.CANalyzer;

namespace Vector.PopupList.Data
{
    /// <summary>
    /// This item is used for parameters from (diag) services that are non-array parameters but have dynamic length, all other service signal types are represented by the symbol list item.
    /// </summary>
    internal class ServiceParameterListItem : SymbolListItem
    {
        /// <summary>
        /// The text with the array indexes the user actually entered. The base text has every index
        /// set to [0].
        /// </summary>
        private string mText;
        /// <summary>
        /// The base text is normalized, for example "Svc::Resp[3].Val[12]" becomes
        /// "Svc::Resp[0].Val[0]", so matching ignores concrete indexes.
        /// </summary>
        internal ServiceParameterListItem(string text, int imageIndex, SymbolSelectionItem item)
            : base(Regex.Replace(text, @"\[\d+\]", "[0]"), imageIndex, item)
        {
            mText = text;
        }

        // return the full name including [] array indexes
        public override string Text
        {
            get { return mText; }
        }
        // return the full name including [] array indexes
        public override string Name
        {
            get { return mText; }
        }

        public override PopupListItem Clone()
        {
            // Text returns the text with indexes, and the constructor normalizes it again for the
            // base. Passing the base symbol item keeps the original symbol.
            return new ServiceParameterListItem(Text, ImageIndex, base.SymbolSelectionItem);
        }

        /// <summary>
        /// Returns an item with updated array index
        /// </summary>
        public override SymbolSelectionItem SymbolSelectionItem
        {
            get 
            {
                // When no concrete index differs from the original full name, the stored item is
                // returned unchanged.
                if (mText == base.SymbolSelectionItem.FullName)
                    return base.SymbolSelectionItem;
                SymbolSelectionItem item = new SymbolSelectionItem();
                item.ItemType = base.SymbolSelectionItem.ItemType;
                item.BusType = base.SymbolSelectionItem.BusType;
                item.ID = base.SymbolSelectionItem.ID;
                item.DatabaseName = base.SymbolSelectionItem.DatabaseName;
                item.MessageName = base.SymbolSelectionItem.MessageName;
                item.SignalName = base.SymbolSelectionItem.SignalName;
                item.EnvVarName = base.SymbolSelectionItem.EnvVarName;
                // NodeName and Name become the tail of the indexed text, starting where the node
                // name begins in it. For example, FullName "Diag::Resp[0]" with NodeName "Resp[0]"
                // and text "Diag::Resp[4]" gives "Resp[4]"; with FullName "A[0]::Resp[0]" and text
                // "A[12]::Resp[4]" the indexes in front are matched with any digits, also "Resp[4]".
                int index = base.SymbolSelectionItem.FullName.LastIndexOf(base.SymbolSelectionItem.NodeName);
                if (index >= 0)
                    index = Regex.Match(mText, "^" + Regex.Replace(Regex.Escape(base.SymbolSelectionItem.FullName.Substring(0, index)), @"\\\[\d+]", @"\[\d+]")).Length;
                item.NodeName = (index >= 0) ? mText.Substring(index) : base.SymbolSelectionItem.NodeName;
                item.Name = (index >= 0) ? mText.Substring(index) : base.SymbolSelectionItem.NodeName;
                item.FullName = mText;
                
                return item;
            }
        }

        /// <summary>
        /// Matching is done against the normalized base text. The indexes chosen before are
        /// dropped.
        /// </summary>
        public override bool ShowItem(string input, bool openExplicit)
        {
            if (input == null)
                throw new ArgumentNullException("input");

            // remove array indices from item text
            mText = base.Text;
            // Full or partial indexes in the input are turned into [0]. For example, "Resp[4"
            // becomes "Resp[0]" and "2].Val" becomes "[0].Val".
            input = Regex.Replace(input, @"^\d+\]|\[\d+\]|\[\d+$", @"[0]");
            return base.ShowItem(input, openExplicit);
        }

        /// <summary>
        /// An item is accepted only when the input equals the indexed text exactly, ignoring case.
        /// </summary>
        public override bool AcceptItem(string input)
        {
            if (input == null)
                throw new ArgumentNullException("input");

            return (string.Compare(input, Text, true) == 0);
        }

        /// <summary>
        /// Copies the concrete indexes the user typed into the matching part of the normalized
        /// text, and stores the result in mText.
        /// </summary>
        public override void Preprocess(string input)
        {
            base.Preprocess(input);

            if (string.IsNullOrEmpty(input))
                return;

            // Turns the input into a regex in which every index, including a partial one at either
            // end, matches the literal "[0]". For example, "Resp[4].Val[7]" becomes
            // "Resp\[0\].Val\[0\]".
            string inputPattern = Regex.Replace(input, @"^\d*\]|\[\d+\]|\[\d*$", @"\[0\]");
            Match match = null;
            try 
            {
                // The rest of the user's text stays regex syntax, so an invalid pattern throws
                // ArgumentException. In that case mText is left unchanged.
                match = Regex.Match(base.Text, inputPattern, RegexOptions.IgnoreCase);
            }
            catch (ArgumentException)
            {
                return;
            }

            if (match == null || !match.Success)
                return;

            // Partial brackets at the ends are completed so the input splits like the matched
            // text. "]x" becomes "[0]x", "x[" becomes "x[0]", "3]x" becomes "[3]x", and "x[3"
            // becomes "x[3]".
            if (input.StartsWith("]"))
                input = "[0" + input;
            if (input.EndsWith("["))
                input = input + "0]";
            input = Regex.Replace(input, @"(^\d+\])", "[$1");
            input = Regex.Replace(input, @"(\[\d+$)", "$1]");

            // Splitting with a capture group keeps each index as its own element. For example,
            // "Resp[4].Val[7]" gives "Resp", "[4]", ".Val", "[7]", "".
            string[] inputParts = Regex.Split(input, @"(\[\d+\])");
            string[] matchedTextParts = Regex.Split(base.Text.Substring(match.Index, match.Length), @"(\[\d+\])");
            
            // If the input and the matched text split into a different number of parts, nothing is
            // replaced.
            if (inputParts.Length != matchedTextParts.Length)
                return;

            string replace = string.Empty;
            for (int i = 0; (i < inputParts.Length) && (i < matchedTextParts.Length); i++)
            {
                // Only positions that are "[0]" in the text take the user's element. All other
                // parts keep the item's own text.
                if (matchedTextParts[i] == @"[0]")
                    replace += inputParts[i];
                else
                    replace += matchedTextParts[i];
            }
            // Example: base "Diag::Resp[0].Val[0]" with input "Resp[4].Val[7]" matches at index 6,
            // so mText becomes "Diag::Resp[4].Val[7]".
            mText = base.Text.Substring(0, match.Index) + replace + base.Text.Substring(match.Index + match.Length);
        }
    }
}
