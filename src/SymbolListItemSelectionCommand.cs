/*
 * A popup-list selection command that, besides the text and image passed to its base, carries a
 * settable mask of the symbol types it may select.
 */
using Vector.SymbolSelection.Controls;

namespace Vector.PopupList.Data {
	using System.Drawing;

	public class SymbolListItemSelectionCommand : PopupListItemSelectionCommand {
		private Vector.SymbolSelection.Controls.SymbolTypes mSelectableSymbolTypes;

		/// <summary>
		/// Chains to the full constructor with empty text, no image and a zero mask, meaning no
		/// SymbolTypes flag is set.
		/// </summary>
		public SymbolListItemSelectionCommand()
			: this(string.Empty, null, 0) {
		}

		public SymbolListItemSelectionCommand(string text, Image image, Vector.SymbolSelection.Controls.SymbolTypes selectableSymbolTypes)
			: base(text, image) {
			mSelectableSymbolTypes = selectableSymbolTypes;
		}

		public virtual Vector.SymbolSelection.Controls.SymbolTypes SelectableSymbolTypes {
			get { return mSelectableSymbolTypes; }
			set { mSelectableSymbolTypes = value; }
		}
	}

}
