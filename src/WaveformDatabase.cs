using System.ComponentModel;

namespace Vector.PopupList.Data
{
  /// <summary>
  /// Class WaveformDatabase.
  /// </summary>
  public class WaveformDatabase : INotifyPropertyChanged, IDatabase
  {
    #region Constructor / Destructor

    /// <summary>
    /// Initializes members of the <see cref="WaveformDatabase"/> class.
    /// </summary>
    public WaveformDatabase()
      : this(string.Empty)
    {
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Flag, if the datbase shall be used.
    /// </summary>
    private bool mEnabled = true;

    /// <summary>
    /// Initializes an instance of the <see cref="WaveformDatabase"/> class.
    /// </summary>
    /// <param name="path">The path of the database.</param>
    public WaveformDatabase(string path)
    {
      // A null path is stored as given; only the field initializer defaults to the empty string.
      mPath = path;
    }

    /// <summary>
    /// Flag, if the datbase shall be used.
    /// </summary>
    public bool Enabled
    {
      get
      {
        return mEnabled;
      }

      set
      {
        // Assigning the current value raises no event.
        if (mEnabled == value)
        {
          return;
        }

        mEnabled = value;
        OnPropertyChanged(new PropertyChangedEventArgs("Enabled"));
      }
    }

    /// <summary>
    /// Path of the database.
    /// </summary>
    private string mPath = string.Empty;

    /// <summary>
    /// Path of the database.
    /// </summary>
    public string Path
    {
      get
      {
        return mPath;
      }

      set
      {
        // Uses string equality, so the same text in a different instance raises no event.
        if (mPath == value)
        {
          return;
        }

        mPath = value;
        OnPropertyChanged(new PropertyChangedEventArgs("Path"));
      }
    }

    #endregion

    #region INotifyPropertyChanged implementation

    /// <summary>
    /// Notify clients that a property has changed.
    /// </summary>
    /// <param name="e">Arguments for PropertyChanged event.</param>
    protected void OnPropertyChanged(PropertyChangedEventArgs e)
    {
      // The handler is copied to a local first, so a subscriber removed between the null check and
      // the call cannot cause a null invocation.
      PropertyChangedEventHandler propertyChanged = PropertyChanged;
      if (propertyChanged != null)
      {
        propertyChanged(this, e);
      }
    }

    /// <summary>
    /// Event raised when a property has changed.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    #endregion
  }
}
