namespace Vector.PopupList.Data
{
    /// <summary>
    /// Describes information for a single XML parameter database.
    /// </summary>
    public class ParameterDatabase : System.ComponentModel.INotifyPropertyChanged, IDatabase
    {
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Creates a new instance of the ParameterDatabase class.
        /// </summary>
        public ParameterDatabase() : this(string.Empty)
        {
        }

        /// <summary>
        /// A database is enabled by default, and both paths start out empty.
        /// </summary>
        private bool mEnabled = true;
        private string mPath = string.Empty;
        private string mReplacementPath = string.Empty;

        /// <summary>
        /// Creates a new instance of the ParameterDatabase class.
        /// </summary>
        public ParameterDatabase(string path)
        {
            // The path is stored as given. It is not checked for null or existence.
            mPath = path;
        }

        /// <summary>
        /// Determines whether this database should be considered in popup-lists or if it should be ignored.
        /// </summary>
        public bool Enabled
        {
            get { return mEnabled; }
            // PropertyChanged is raised only when the value really changes. Setting the same value
            // again is ignored.
            set { if (mEnabled == value) return; mEnabled = value; this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Enabled")); }
        }

        /// <summary>
        /// This is the database path.
        /// </summary>
        public string Path
        {
            get { return mPath; }
            // The comparison is ordinal string equality, so a change in letter case counts as a
            // change and raises the event.
            set { if (mPath == value) return; mPath = value; this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Path")); }
        }

        /// <summary>
        /// [EXPERIMENTAL] This is an alternative database path, that is relative to CANoe.
        /// This path is used if it is set and if it has an absolute path and if an item is deserialized that has no symbol selection information. This feature is used
        /// if CANoe users store workspaces on network file servers and if multiple CANoe users are working with the same workspace.
        /// </summary>
        public string ReplacementPath
        {
            get { return mReplacementPath; }
            // Raises PropertyChanged only on a real change, like the other setters.
            set { if (mReplacementPath == value) return; mReplacementPath = value; this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ReplacementPath")); }
        }

        /// <remarks/>
        protected void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Listeners are optional. With no subscriber, nothing happens.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, e);
        }
    }
}
