using System.Drawing;

namespace Vector.PopupList.Data
{
    /// <summary>
    /// Represents an action in the PopupListControl that processes user data or other actions.
    /// </summary>
    public class PopupListItemSelectionCommand
    {
        #region Construction

        /// <summary>
        /// Defaults to an empty text and no image.
        /// </summary>
        public PopupListItemSelectionCommand()
            : this(string.Empty, null)
        { }

        public PopupListItemSelectionCommand(string text, Image image)
        {
            mText = text;
            mImage = image;
        }

        #endregion


        #region Internal Fields

        private string mText;

        private Image mImage;

        #endregion


        #region Public Properties

        /// <summary>
        /// Gets or sets the Item Text.
        /// </summary>
        /// <value>The text.</value>
        public virtual string Text
        {
            get { return mText; }
            set { mText = value; }
        }

        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        public virtual Image Image
        {
            get { return mImage; }
            set { mImage = value; }
        }

        #endregion
    }
}
