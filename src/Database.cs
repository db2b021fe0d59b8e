using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Security;

namespace Vector.PopupList.Data
{
  /// <summary>
  /// Specialized database definition for CANdela Studio ODX databases
  /// </summary>
  public class CANdelaDatabase : INotifyPropertyChanged, IDatabase
  {
    /// <summary>
    /// The parameterless constructor is required by the binding framework and starts with an empty
    /// path, not null.
    /// </summary>
    public CANdelaDatabase() : this(string.Empty) { }
    #region fields

    /// <summary>
    /// New entries start enabled, so a freshly added database is used without a further step.
    /// </summary>
    private bool   mEnabled          = true;
    private string mPath             = string.Empty;
    private string mEcuQualifier     = string.Empty;
    private string mVariantQualifier = string.Empty;
    private string mLanguage = string.Empty;

    #endregion

    #region constructors

    public CANdelaDatabase(string path)
    {
      mPath = path;
    }

    #endregion

    #region properties

    /// <summary>
    /// Indicator shows whether database will be used for PopupList (if the service is active)
    /// </summary>
    public bool              Enabled
    {
      get { return mEnabled; }
      set
      {
        // Change notifications are raised only when the value actually differs, so assigning the
        // same value again does not make bound editors refresh.
        if (mEnabled != value)
        {
          mEnabled = value;
          this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Enabled"));
        }
      }
    }

    /// <summary>
    /// Path to database indicates the file (including path) for the database to be used for communication (tool) names
    /// </summary>
    public string            Path
    {
      get { return mPath; }
      set
      {
        // Comparison is ordinal string equality, so a change in letter case alone counts as a
        // change and raises PropertyChanged.
        if (mPath != value)
        {
          mPath = value;
          this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Path"));
        }
      }
    }

    /// <summary>
    /// ECU qualifier indicates the name or shortname of the ECU that shall be used for communication (tool) names
    /// </summary>
    public string            EcuQualifier
    {
      get { return mEcuQualifier; }
      set
      {
        if (mEcuQualifier != value)
        {
          mEcuQualifier = value;
          this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("EcuQualifier"));
        }
      }
    }
    /// <summary>
    /// Variant qualifier indicates the name or shortname of the variant that shall be used for communication (tool) names
    /// </summary>
    public string            VariantQualifier
    {
      get { return mVariantQualifier; }
      set
      {
        if (mVariantQualifier != value)
        {
          mVariantQualifier = value;
          this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("VariantQualifier"));
        }
      }
    }

    /// <summary>
    /// Language indicates what language the communication (tool) names shall be in
    /// </summary>
    public string Language
    {
        get { return mLanguage; }
        set
        {
            if (mLanguage != value)
            {
                mLanguage = value;
                this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Language"));
            }
        }
    }
    #endregion

    #region methods

    /// <summary>
    /// Raises PropertyChanged for the given property; with no subscriber nothing happens.
    /// </summary>
    protected void OnPropertyChanged(PropertyChangedEventArgs e)
    {
      // The handler is read twice, so a subscriber removed on another thread between the check and
      // the call can leave it null here; the editors bound to it are expected to run on the UI
      // thread.
      if (this.PropertyChanged != null)
      {
        this.PropertyChanged(this, e);
      }
    }

    #endregion

    #region PropertyChangedImplementation

    public event PropertyChangedEventHandler PropertyChanged;

    #endregion
  }

  /// <summary>
  /// Specialized database definition for CANdb++ Editor databases and the COMDB version
  /// 
  /// </summary>
  public class COMdbLibDatabase : INotifyPropertyChanged, IDatabase
  {
    ///<summary>
    ///Default c'tor (needed for binding framework)
    ///</summary>
    public COMdbLibDatabase() : this(string.Empty) 
    {
    }

    #region fields
    /// <summary>
    /// Every field starts non-null, so bound editors never receive null from a freshly created
    /// entry.
    /// </summary>
    private bool                     mEnabled      = true;
    private string                   mPath         = string.Empty;
    private string                   mName         = string.Empty;
    private string                   mAlias        = string.Empty;
    /// <summary>
    /// One list instance is kept for the lifetime of the object and exposed without a setter, so
    /// editors edit it in place and its ListChanged event is the only change signal.
    /// </summary>
    private BindingList<string>      mNetworkNames = new BindingList<string>();
    #endregion

    #region constructor

    /// <summary>
    /// Only this constructor attaches the list handler; the parameterless one chains here, so every
    /// instance reports list edits.
    /// </summary>
    public COMdbLibDatabase(string path) 
    {
      mPath = path;
      // Without this subscription, adding or removing a network name would not raise
      // PropertyChanged and bound editors would not refresh.
      mNetworkNames.ListChanged += NetworkNames_ListChanged;
    }

    #endregion

    #region properties

    ///<summary>
    ///Enable or disable this database entry
    ///</summary>
    public bool                            Enabled
    {
      get { return mEnabled; }
      set
      {
        if (mEnabled != value)
        {
          mEnabled = value;
          this.OnPropertyChanged(new PropertyChangedEventArgs("Enabled"));
        }
      }
    }

    ///<summary>
    ///Path of COMdb (flash format) or DBC file.
    ///</summary>
    public string Path
    {
      get { return mPath; }
      set
      {
        if (mPath != value)
        {
          mPath = value;
          this.OnPropertyChanged(new PropertyChangedEventArgs("Path"));
        }
      }
    }

    ///<summary>
    ///Nickname used for this database. Specifying a nickname helps resolving conflicts
    ///in case more than one database is passed (and contains messages) of the same name.
    ///</summary>
    public string                          Name
    {
      get { return mName; }
      set
      {
        if (mName != value)
        {
          mName = value;
          this.OnPropertyChanged(new PropertyChangedEventArgs("Name"));
        }
      }
    }

    ///<summary>
    ///Alias name that will be used or preferred when resolving a name conflict.
    ///Conflicts are detected if the same message name existing several times.
    ///</summary>
    public string                          Alias
    {
      get { return mAlias; }
      set
      {
        if (mAlias != value)
        {
          mAlias = value;
          this.OnPropertyChanged(new PropertyChangedEventArgs("Alias"));
        }
      }
    }

    ///<summary>
    ///Filter for messages in this database. All messages with CAN network designation in this list are accepted.
    ///</summary>
    public IList<string>                       NetworkNames
    {
      // Returned as IList so callers can add and remove names but cannot replace the list and lose
      // the change subscription.
      get { return mNetworkNames; }
    }
    #endregion

    #region methods

    protected void OnPropertyChanged(PropertyChangedEventArgs e)
    {
      if (this.PropertyChanged != null)
      {
        this.PropertyChanged(this, e);
      }
    }

    /// <summary>
    /// Turns any edit of the network name list (add, remove, replace or reset) into a single
    /// PropertyChanged for NetworkNames, so listeners need to watch only one event.
    /// </summary>
    private void NetworkNames_ListChanged(object sender, ListChangedEventArgs e)
    {
      if (sender == null)
      {
        return;
      }

      OnPropertyChanged(new PropertyChangedEventArgs("NetworkNames"));
    }

    #endregion

    #region INotifyPropertyChanged Members

    public event PropertyChangedEventHandler PropertyChanged;

    #endregion
  }
}
