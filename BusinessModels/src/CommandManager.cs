/*
 * Sits between the BusinessManager and a DeviceManager that it creates and owns. Each call is
 * passed on to that DeviceManager, with debug logging on connect, disconnect and send. The
 * DeviceManager's five events are raised again with their original sender, so the BusinessManager
 * only needs to subscribe to this object. SendCommand is the one place where the path changes:
 * with no device connected, the command is raised straight back as CommandReceived on the sending
 * thread instead of being sent. Dispose disconnects, stops discovery of all device types and then
 * disposes the DeviceManager.
 */
using System;
using System.Collections.Generic;
using Common;
using C1Logger;
using Common.Enumerations;
using DeviceManagers;
using WeldeNor;

namespace BusinessModels
{
    /// <summary>
    /// Thin wrapper over the DeviceManager that logs and re-raises its events under its own
    /// sender-preserving handlers.
    /// </summary>
    internal class CommandManager : IDisposable
    {
        #region Reasource declarations

        readonly DeviceManager _CommunicationManager = new DeviceManager();
        /// <summary>
        /// Serializes offline echoes, so two threads sending while disconnected never run the
        /// CommandReceived handlers, and the project updates behind them, at the same time.
        /// </summary>
        readonly object _EchoLock = new object();

        #endregion
        private readonly Logger _Logger = Logger.Log;

        /// <summary>
        /// The subscriptions are made once, here, so each DeviceManager event reaches this object's
        /// events from construction onward.
        /// </summary>
        public CommandManager()
        {
            _CommunicationManager.DeviceChanged += CommunicationManager_DeviceChanged;
            _CommunicationManager.CommandReceived += CommunicationManager_CommandReceived;
            _CommunicationManager.Progress += CommunicationManager_Progress;
            _CommunicationManager.DeviceDisconnected += CommunicationManager_DeviceDisconnected;
            _CommunicationManager.FirmwareFinishedUpdate += CommunicationManager_FirmwareFinishedUpdate;
        }

        #region Implementation of IDisposable

        bool disposedValue;
        /// <summary>
        /// The body runs once, because disposedValue guards repeated calls. Disconnecting first
        /// raises DeviceDisconnected with OnPurpose while subscribers are still attached; discovery
        /// then stops before the DeviceManager is released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    DisconnectFromDevice();
                    StopDiscoveringDevices(EDeviceTypes.All);

                    _CommunicationManager.DeviceChanged -= CommunicationManager_DeviceChanged;
                    _CommunicationManager.CommandReceived -= CommunicationManager_CommandReceived;
                    _CommunicationManager.Dispose();
                }
                disposedValue = true;
            }
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Functions

        #region Implementation of ICommManager

        /// <param name="devsToDiscover">The types of devices wanted tob e found</param>
        public void StartDiscoveringDevices(EDeviceTypes devsToDiscover) 
            => _CommunicationManager.StartDiscoveringDevices(devsToDiscover);

        public void StopDiscoveringDevices(EDeviceTypes devsToStopDiscovering) 
            => _CommunicationManager.StopDiscoveringDevices(devsToStopDiscovering);

        public void PauseDiscovery()
            => _CommunicationManager.PauseDiscovery();

        public void ResumeDiscovery()
            => _CommunicationManager.ResumeDiscovery();

        public IEnumerable<CVTableDevice> GetFoundDevices(EDeviceTypes devs)
            => _CommunicationManager.GetFoundDevices(devs);

        public EErrorCode CancelFirmareUpdate()
            => _CommunicationManager.CancelFirmwareUpdate();

        public EErrorCode CancelSetSystemFile()
            => _CommunicationManager.CancelSetSystemFile();

        public EErrorCode ConnectToDevice(CVTableDevice device)
        {
            if (device != null)
                _Logger.LogIt(ELogLevels.Debug, "Connecting to " + device.DevicePath);

            // A null device is still passed on, so the DeviceManager decides the result for it.
            return _CommunicationManager.ConnectToDevice(device);
        }

        public void DisconnectFromDevice()
        {
            _Logger.LogIt(ELogLevels.Debug, $"Disconnecting from device when IsConnected = {_CommunicationManager.IsConnected}");
            _CommunicationManager.DisconnectFromDevice();
            // This object raises the OnPurpose event itself after the DeviceManager call returns,
            // whether or not a device was connected.
            DeviceDisconnected?.Invoke(this, new DisconnectedEventArgs(EDisconnectReason.OnPurpose));
        }

        public EErrorCode SendCommand(ICmd cmd)
        {
            if (cmd != null)
                _Logger.LogIt(ELogLevels.Debug, $"Sending Command {cmd.PayloadType}");

            // With no device connected nothing answers, so the command comes back at once as
            // received, marked Boomeranged; the open project then takes it as it takes a reply,
            // one command at a time, as from the device manager's queue, whatever thread sent it.
            if (cmd != null && !_CommunicationManager.IsConnected)
            {
                // The flag is set on the caller's own command object before the echo is raised.
                cmd.Boomeranged = true;
                lock (_EchoLock)
                    CommandReceived?.Invoke(this, new CommandReceivedEventArgs(cmd));
                // Success here only means the echo was raised. The handlers have already run when
                // this returns, which SendCommandSynchronous in BusinessManager relies on when no
                // device is connected.
                return EErrorCode.Success;
            }

            // A null command also reaches this line, so the DeviceManager decides the result for
            // it.
            return _CommunicationManager.SendCommand(cmd);
        }

        /// <summary>
        /// Reads the DeviceManager's property on each call, so the offline branch of SendCommand
        /// follows the current connection state.
        /// </summary>
        public bool IsConnected() => _CommunicationManager.IsConnected;

        #endregion

        #endregion

        #region EventHandlers
        /// <summary>
        /// The DeviceManager's sender is passed on unchanged; only echoed commands carry this
        /// object as sender.
        /// </summary>
        void CommunicationManager_CommandReceived(object sender, CommandReceivedEventArgs e)
        {
            CommandReceived?.Invoke(sender, e);
        }

        void CommunicationManager_DeviceChanged(object sender, DeviceArrivalEventArgs e)
        {
            DeviceChanged?.Invoke(sender, e);
        }

        void CommunicationManager_DeviceDisconnected(object sender, DisconnectedEventArgs e)
        {
            DeviceDisconnected?.Invoke(sender, e);
        }

        void CommunicationManager_FirmwareFinishedUpdate(object sender, FirmwareUpdateEventArgs e)
        {
            FirmwareFinishedUpdate?.Invoke(sender, e);
        }

        void CommunicationManager_Progress(object sender, ProgressEventArgs e)
        {
            Progress?.Invoke(sender, e);
        }
        #endregion
        #region Notifiers
        public event DeviceChangeEventHandler DeviceChanged;
        public event CommandReceivedEventHandler CommandReceived;
        public event DisconnectedEventHandler DeviceDisconnected;
        public event ProgressEventHandler Progress;
        public event FirmwareUpdateEventHandler FirmwareFinishedUpdate;
        #endregion
    }
}
