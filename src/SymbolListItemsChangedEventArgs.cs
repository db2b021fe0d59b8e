/*
 * An EventArgs subtype that adds no members and carries no data.
 */
using System;

namespace Vector.PopupList.Data {

	public class SymbolListItemsChangedEventArgs : EventArgs {
	}

}
