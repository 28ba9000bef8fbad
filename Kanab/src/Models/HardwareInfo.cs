using WeldeNor;

namespace Kanab.Models
{
    /// <summary>
    /// One part of the connected Kanab that runs its own firmware.
    /// </summary>
    public class HardwareInfo
    {
        public HardwareInfo(string name, string firmware, Constants.EDataType deviceType)
        {
            Name = name;
            Firmware = firmware;
            DeviceType = deviceType;
        }

        public string Name { get; }

        /// <summary>The firmware version the part reports.</summary>
        public string Firmware { get; }

        /// <summary>The data type of the part's device properties; firmware files carry the same type.</summary>
        public Constants.EDataType DeviceType { get; }
    }
}
