/*
 * Bindable description of a physical network: name, bus type, channel number and an enabled flag
 * that starts as true. Each setter stores the value and raises PropertyChanged with the property's
 * name only when the value differs, so assigning the same value again sends no notification.
 * OnPropertyChanged does nothing while no handler is attached.
 */
using Vector.CANalyzer;

namespace Vector.PopupList.Data
{
    /// <remarks/>
    public class PhysicalNetwork : System.ComponentModel.INotifyPropertyChanged
    {
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <remarks/>
        public PhysicalNetwork() : this(string.Empty)
        {
        }

        private bool mEnabled = true;

        /// <remarks/>
        public PhysicalNetwork(string name)
        {
            // Only the name is set here. BusType and ChannelNumber keep their default values until
            // they are assigned, and the parameterless constructor passes string.Empty.
            mName = name;
        }

        /// <remarks/>
        public bool Enabled
        {
            get { return mEnabled; }
            set { if (mEnabled == value) return; mEnabled = value; this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Enabled")); }
        }
        private string mName;
        /// <remarks/>
        public string Name
        {
            get { return mName; }
            // Names are compared with string equality, which is case-sensitive, so changing "Can1"
            // to "CAN1" does raise a notification.
            set { if (mName == value) return; mName = value; this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Name")); }
        }

        private BusType mBusType;
        /// <remarks/>
        public BusType BusType
        {
            get { return mBusType; }
            set { if (mBusType == value) return; mBusType = value; this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("BusType")); }
        }

        private short mChannelNumber;
        /// <remarks/>
        public short ChannelNumber
        {
            get { return mChannelNumber; }
            set { if (mChannelNumber == value) return; mChannelNumber = value; this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ChannelNumber")); }
        }

        /// <remarks/>
        protected void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Protected, so derived classes can raise notifications for their own properties
            // through the same path.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, e);
        }
    }
}
