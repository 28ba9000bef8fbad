using System;
using BusinessModels;
using Common;
using Common.Enumerations;
using WeldeNor;
using ViewModelSupport;

namespace Aurora.Models
{
    /// <summary>
    /// The device connection as the main view model sees it. It hands BusinessManager's device
    /// events on under its own names and keeps the connection state.
    /// </summary>
    public class ConnectionModel : ViewModelBase
    {
        private EConnectionStatus connectionStatus = EConnectionStatus.Disconnected;

        public ConnectionModel()
        {
            BusinessManager.Manager.DeviceChanged += BusinessManager_DeviceChanged;
            BusinessManager.Manager.LiveFileReady += BusinessManager_LiveFileReady;
            BusinessManager.Manager.DeviceDisconnected += BusinessManager_DeviceDisconnected;
            BusinessManager.Manager.LiveValuesReceivedChanged += BusinessManager_LiveValuesReceivedChanged;
        }

        /// <summary>A device arrived or left (discovery).</summary>
        public event DeviceChangeEventHandler IncomingDeviceEvent;

        /// <summary>The live values of the connected device have been received.</summary>
        public event EventHandler LiveValuesReceivedChanged;

        /// <summary>The project of the connected device is ready.</summary>
        public event LiveFileReadyEventHandler LiveFileReadyEvent;

        /// <summary>The connected device is gone.</summary>
        public event DisconnectedEventHandler DeviceConnectionLostEvent;

        public EConnectionStatus ConnectionStatus
        {
            get => connectionStatus;
            private set
            {
                connectionStatus = value;
                RaisePropertyChanged(nameof(ConnectionStatus));
            }
        }

        /// <summary>
        /// Connects to the device; any failure of BusinessManager is reported as ConnectFailed.
        /// </summary>
        public EErrorCode ConnectToDevice(CVTableDevice device)
        {
            ConnectionStatus = EConnectionStatus.Connecting;
            EErrorCode result = BusinessManager.Manager.ConnectToDevice(device);
            ConnectionStatus = result == EErrorCode.Success ? EConnectionStatus.Connected : EConnectionStatus.Disconnected;
            return result == EErrorCode.Success ? result : EErrorCode.ConnectFailed;
        }

        public void DisconnectFromActiveDevice()
        {
            BusinessManager.Manager.DisconnectFromDevice();
            ConnectionStatus = EConnectionStatus.Disconnected;
        }

        /// <summary>
        /// Cancels the device operation the progress belongs to (firmware update or project push).
        /// </summary>
        public EErrorCode CancelOperation(ProgressEventArgs progress)
        {
            return BusinessManager.Manager.CancelProcess(progress.ProgressReason);
        }

        private void BusinessManager_DeviceChanged(object sender, DeviceArrivalEventArgs e)
        {
            IncomingDeviceEvent?.Invoke(sender, e);
        }

        private void BusinessManager_LiveFileReady(object sender, LiveFileReadyEventArgs e)
        {
            LiveFileReadyEvent?.Invoke(sender, e);
        }

        private void BusinessManager_DeviceDisconnected(object sender, DisconnectedEventArgs e)
        {
            ConnectionStatus = EConnectionStatus.Disconnected;
            DeviceConnectionLostEvent?.Invoke(sender, e);
        }

        private void BusinessManager_LiveValuesReceivedChanged(object sender, EventArgs e)
        {
            LiveValuesReceivedChanged?.Invoke(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            BusinessManager.Manager.DeviceChanged -= BusinessManager_DeviceChanged;
            BusinessManager.Manager.LiveFileReady -= BusinessManager_LiveFileReady;
            BusinessManager.Manager.DeviceDisconnected -= BusinessManager_DeviceDisconnected;
            BusinessManager.Manager.LiveValuesReceivedChanged -= BusinessManager_LiveValuesReceivedChanged;
            // On exit while connected: 007's foreground threads run until the device is disconnected.
            if (BusinessManager.Manager.IsConnected())
            {
                DisconnectFromActiveDevice();
            }
            base.Dispose(disposing);
        }
    }
}
