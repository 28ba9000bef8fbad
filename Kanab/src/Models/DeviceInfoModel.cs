using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using BusinessModels;
using WeldeNor;
using ViewModelSupport;

namespace Kanab.Models
{
    /// <summary>
    /// The parts of the connected Kanab with their firmware versions, read from the device's
    /// project whenever its live values arrive.
    /// </summary>
    public class DeviceInfoModel : ViewModelBase
    {
        public DeviceInfoModel()
        {
            BusinessManager.Manager.LiveValuesReceivedChanged += BusinessManager_LiveValuesReceivedChanged;
            RefreshHardwareInfo();
        }

        /// <summary>
        /// Raised with PropertyChanged, for the firmware check of the main view model.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChangedEvent;

        public ObservableCollection<HardwareInfo> HardwareInfo { get; } = new ObservableCollection<HardwareInfo>();

        private void BusinessManager_LiveValuesReceivedChanged(object sender, EventArgs e)
        {
            // Live values arrive on the device's thread; the list is bound, so it changes on the
            // UI thread.
            Application.Current.Dispatcher.BeginInvoke(new Action(RefreshHardwareInfo));
        }

        private void RefreshHardwareInfo()
        {
            HardwareInfo.Clear();
            CDeviceProperties properties = BusinessManager.Manager.KrnlManager?.GetKernel()?.DeviceProperties;
            if (properties != null && MainModel.IsDeviceConnected)
            {
                foreach (CKUSBExpanderDeviceProps props in properties.USBExpanderDevProps)
                {
                    HardwareInfo.Add(new HardwareInfo(ExConstants.VERSAUSBFIRMWARETYPENAME, props.Version, props.DataType));
                }

                foreach (CKBluetoothDeviceProps props in properties.BluetoothDevProps)
                {
                    HardwareInfo.Add(new HardwareInfo(ExConstants.BTFIRMWARETYPENAME, props.Version, props.DataType));
                }

                // The beamformer's firmware is addressed by its microphone's type.
                foreach (CCTKBeamForm2DeviceProps props in properties.CTKBeamForm2DevProps)
                {
                    HardwareInfo.Add(new HardwareInfo(ExConstants.BMACTFIRMWARETYPENAME, props.Version, Constants.EDataType.CTKBeamFormingMicrophone));
                }
            }

            RaisePropertyChanged(nameof(HardwareInfo));
            PropertyChangedEvent?.Invoke(this, new PropertyChangedEventArgs(nameof(HardwareInfo)));
        }

        protected override void Dispose(bool disposing)
        {
            BusinessManager.Manager.LiveValuesReceivedChanged -= BusinessManager_LiveValuesReceivedChanged;
            base.Dispose(disposing);
        }
    }
}
