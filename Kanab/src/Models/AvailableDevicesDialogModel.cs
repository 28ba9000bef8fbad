using System.ComponentModel;
using System.Linq;
using BusinessModels;
using WeldeNor;
using ViewModelSupport;

namespace Kanab.Models
{
    /// <summary>
    /// The accessories of the connected Kanab: its Bluetooth part, which can be switched on and
    /// off, and a ceiling microphone.
    /// </summary>
    public class AvailableDevicesDialogModel : ViewModelBase
    {
        private readonly CKBluetoothDeviceProps bluetooth;

        public AvailableDevicesDialogModel()
        {
            CDeviceProperties properties = BusinessManager.Manager.KrnlManager?.GetKernel()?.DeviceProperties;
            bluetooth = properties?.BluetoothDevProps.FirstOrDefault();
            IsCTHAvailable = properties != null && properties.CTKBeamForm2DevProps.Any();
            if (bluetooth != null)
            {
                bluetooth.PropertyChanged += Bluetooth_PropertyChanged;
            }
        }

        /// <summary>
        /// Bluetooth is switched on; setting it sends the change to the device, and the value
        /// follows once the device has taken it.
        /// </summary>
        public bool IsBluetoothAvailable
        {
            get => bluetooth != null && !bluetooth.Disable;
            set
            {
                if (bluetooth != null)
                {
                    BusinessManager.Manager.SendCommand(CommandHelpers.PropertyToSetValueCommand(string.Empty, bluetooth.LocationID, CKBluetoothDeviceProps.DisablePropertyID, !value));
                }
            }
        }

        /// <summary>The device has a Bluetooth part that can be switched.</summary>
        public bool IsBluetoothEnabled => bluetooth != null && IsConnected;

        public bool IsCTHAvailable { get; }

        public bool IsConnected => BusinessManager.Manager.IsConnected();

        private void Bluetooth_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CKBluetoothDeviceProps.Disable))
            {
                RaisePropertyChanged(nameof(IsBluetoothAvailable));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (bluetooth != null)
            {
                bluetooth.PropertyChanged -= Bluetooth_PropertyChanged;
            }

            base.Dispose(disposing);
        }
    }
}
