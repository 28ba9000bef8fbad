/*
 * Declares the operations a device handler offers: starting, pausing, resuming and stopping device
 * discovery, connecting to and disconnecting from a device, and sending commands.
 */
using Common.Enumerations;
using WeldeNor;

namespace DeviceManagers
{
    internal interface IDeviceHandler
    {
        void StartDiscoveringDevices();
        void PauseDiscoveringDevices();
        void ResumeDiscoveringDevices();
        void StopDiscoveringDevices();
        EErrorCode ConnectToDevice(CVTableDevice device);
        void DisconnectFromDevice(EDisconnectReason reason = EDisconnectReason.UserDisconnect);
        EErrorCode SendCommand(ICmd command);
    }
}
