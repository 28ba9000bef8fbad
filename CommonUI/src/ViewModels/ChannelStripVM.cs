using System.Windows.Input;
using CommonUI.Helpers;
using CommonUI.Models;
using CommonUI.Views;
using WeldeNor;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// View model of a channel strip whose channel type has no view model of its own: it runs the
    /// type's channel model, and StripModel gives the strip's view that model's own values.
    /// </summary>
    public class ChannelStripVM<TModel> : ChannelBaseVM
        where TModel : ChannelBaseModel, new()
    {
        public ChannelStripVM()
        {
            Model = new TModel();
            Model.PropertyChanged += Model_PropertyChanged;
        }

        public TModel StripModel => (TModel)Model;

        /// <summary>
        /// The settings of the device a stand-alone channel belongs to open from its strip: the
        /// telephone line of a telco receive, the Kanab Bluetooth device, the USB expander.
        /// </summary>
        public bool AreDevicePropsAvailable => ChannelType == ChannelBaseModel.EChannelType.StandAlone &&
            (SelectedChannel is CTelcoReceive || SelectedChannel is CKBluetoothReceive || SelectedChannel is CKBluetoothTransmit || SelectedChannel is CUsbReceiveExp);

        private RelayCommand _DevicePropsCommand;

        public ICommand DevicePropsCommand => _DevicePropsCommand ??= new RelayCommand(param =>
        {
            switch (StripModel)
            {
                case TelcoReceiveModel telco:
                    var telcoProps = new TelcoPropsModel();
                    telcoProps.SetDataModelObjects(telco.DeviceProps);
                    ShowDialog(telcoProps, new TelcoPropsUC(), Properties.Resources.TelcoDeviceProperties);
                    break;
                case KBluetoothReceiveModel receive:
                    var receiveProps = new KBluetoothDevicePropsModel();
                    receiveProps.SetDataModelObjects(receive.DeviceProps);
                    ShowDialog(receiveProps, new KBluetoothDevicePropsUC(), Properties.Resources.BluetoothDeviceProperties);
                    break;
                case KBluetoothTransmitModel transmit:
                    var transmitProps = new KBluetoothDevicePropsModel();
                    transmitProps.SetDataModelObjects(transmit.DeviceProps);
                    ShowDialog(transmitProps, new KBluetoothDevicePropsUC(), Properties.Resources.BluetoothDeviceProperties);
                    break;
                case UsbReceiveExpModel usb:
                    var usbProps = new USBExpanderDevicePropsModel();
                    usbProps.SetDataModelObjects(usb.DeviceProps);
                    ShowDialog(usbProps, new UsbExpanderDevicePropertiesUC(), Properties.Resources.UsbExpDeviceProperties);
                    break;
            }
        }, param => AreDevicePropsAvailable);

        protected override void Dispose(bool disposing)
        {
            Model.PropertyChanged -= Model_PropertyChanged;
            base.Dispose(disposing);
        }

        private void Model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }
    }
}
