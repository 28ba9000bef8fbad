/*
 * List of table devices whose membership check matches by MAC address, not by reference.
 */
using System.Collections.Generic;

namespace Common
{
    public class VTableDeviceList : List<WeldeNor.CVTableDevice>
    {
        public bool ContainsDevice(WeldeNor.CVTableDevice vTableDevice)
        {
            foreach (WeldeNor.CVTableDevice device in this)
            {
                // Stops at the first match; a null argument throws here once the list is
                // non-empty.
                if (device.MacAddress == vTableDevice.MacAddress)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
