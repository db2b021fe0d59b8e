/*
 * Carries an item and a tool tip text to handlers of the provider's ItemToolTipTextNeeded event.
 * Handlers can read the item and overwrite ToolTipText on the same instance the raiser passed in.
 * The constructor is internal, so only this assembly creates them.
 */
using System;

namespace Vector.PopupList.Data
{
    public class PopupListItemToolTipTextNeededEventArgs : EventArgs
    {
        #region Constructions

        internal PopupListItemToolTipTextNeededEventArgs(PopupListItem item, string toolTipText)
        {
            mItem = item;
            mToolTipText = toolTipText;
        }

        #endregion


        #region Internal Fields

        private PopupListItem mItem;

        /// <summary>
        /// Starts as the text given by the raiser and can be replaced by any handler.
        /// </summary>
        private string mToolTipText;

        #endregion


        #region Public Properties

        public PopupListItem Item
        {
            get { return mItem; }
        }

        public string ToolTipText
        {
            get { return mToolTipText; }
            set { mToolTipText = value; }
        }

        #endregion
    }
}
