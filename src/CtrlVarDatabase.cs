using System.ComponentModel;

namespace Vector.PopupList.Data
{
	/// <summary>
	/// Container class for information about symbol files
	/// </summary>
	public class CtrlVarDatabase : INotifyPropertyChanged, IDatabase
	{
        /// <summary>
		/// Default constructor
		/// </summary>
		public CtrlVarDatabase()
            : this(string.Empty)
		{
		}

		/// <summary>
		/// Enabled
		/// </summary>
		private bool mEnabled = true;

        /// <summary>
		/// Path
		/// </summary>
		private string mPath = string.Empty;

		/// <summary>
		/// Constructor with path initialization
		/// </summary>
		/// <param name="path">File name</param>
	    public CtrlVarDatabase(string path)
		{
			// The path is stored as given, with no null check and no change event, since nothing
			// can be listening yet during construction.
			mPath = path;
		}

		/// <summary>
		/// Enabled
		/// </summary>
	    public bool Enabled 
		{ 
			get
			{ 
				return mEnabled; 
			}
		    set
			{
				// Assigning the current value again raises no event, so listeners see only real
				// changes.
				if (mEnabled == value)
					return;
				mEnabled = value;
				// The property name in the event must match "Enabled" exactly, or bound views will
				// not refresh.
				OnPropertyChanged(new PropertyChangedEventArgs("Enabled"));
			} 
		}

		/// <summary>
		/// Path
		/// </summary>
	    public string Path 
		{ 
			get
			{ 
				return mPath; 
			}
		    set
			{
				// Plain string equality: a path differing only in letter case counts as a change
				// and raises the event.
				if (mPath == value)
					return;
				mPath = value;
				OnPropertyChanged(new PropertyChangedEventArgs("Path"));
			} 
		}

		#region INotifyPropertyChanged Members

		/// <summary>
		/// Property changed event handler
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
		/// Raises the event <see cref="PropertyChanged"/>
		/// </summary>
		/// <param name="e">PropertyChangedEventArgs</param>
        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            //raise the event if somebody is listening
            if (PropertyChanged != null)
            { //raise the event passing the component and the event args
                // The delegate is read twice, so a handler removed on another thread between the
                // check and the call could leave it null here.
                PropertyChanged(this, e);
            }
        }

		#endregion
	}
}
