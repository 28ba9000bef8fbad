/*
 * Holds a device's name, ID and a checked flag that starts true, and raises PropertyChanged on
 * every assignment to the flag so bound views can react. The copy constructor clones another
 * filter's values, including its current flag.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CommonUI.Helpers.ChannelFilters
{
    public class DeviceViewFilter : INotifyPropertyChanged
    {
        private bool _deviceIsChecked;

        public DeviceViewFilter(string deviceName, uint idOfDevice)
        {
            DeviceName = deviceName;
            IDofDevice = idOfDevice;
            _deviceIsChecked = true;
        }

        /// <summary>
        /// The new object starts with no PropertyChanged handlers, since only the three values are
        /// copied.
        /// </summary>
        public DeviceViewFilter(DeviceViewFilter devObj)
        {
            DeviceName = devObj.DeviceName;
            IDofDevice = devObj.IDofDevice;
            _deviceIsChecked = devObj.DeviceIsChecked;
        }

        public string DeviceName{ get; }

        public bool DeviceIsChecked
        {
            get => _deviceIsChecked;
            set
            {
                _deviceIsChecked = value;
                // Fires even when the assigned value equals the old one.
                RaisePropertyChanged();
            }
        }

        public uint IDofDevice { get; }

        #region // Property Changed  ------------------------------------------------
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the caller's name, so the DeviceIsChecked setter reports
        /// "DeviceIsChecked" without passing it.
        /// </summary>
        protected void RaisePropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion // Property Changed  //////////////////////////////////////////////
    }
}
