using BusinessModels;
using Common.Enumerations;
using Common.Helpers;
using WeldeNor;

namespace Kanab.Models
{
    /// <summary>
    /// The device actions of the admin tab, sent to the connected Kanab through BusinessManager.
    /// </summary>
    public static class KanabModel
    {
        /// <summary>
        /// Pushes a project file to the device; the device handler reports the progress and
        /// echoes the command back when done.
        /// </summary>
        public static void SendProjectFile(string fileName)
        {
            BusinessManager.Manager.SendCommand(new CSetSystemFileCmd { BinaryFilename = fileName });
        }

        /// <summary>
        /// Saves the device's project (as the program holds it) to a project file.
        /// </summary>
        public static EErrorCode SaveDocument(string fileName)
        {
            return BusinessManager.Manager.SaveProject(fileName, AdminUtils.GetMainExecutableVersion());
        }

        public static void ExecuteRebootSequence()
        {
            // The USB expander's reset reboots the accessory; its answer disconnects as DeviceRebooted.
            BusinessManager.Manager.SendCommand(new CSystemResetCmd { LocationID = new CLocationID(new CKanab().KUSBExpanderDeviceProps.LocationID) });
        }

        public static void ExecuteFactoryDefaultSequence()
        {
            BusinessManager.Manager.SendCommand(new CSystemDefaultCmd());
        }
    }
}
