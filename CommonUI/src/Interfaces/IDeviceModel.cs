using System.Collections.Generic;
using WeldeNor;
using static WeldeNor.Constants;

namespace CommonUI.Interfaces
{
    /// <summary>
    /// A device of the project as the device allocation lists it, with its PLink devices.
    /// </summary>
    public interface IDeviceModel
    {
        string Name { get; set; }

        string DefaultName { get; }

        string ModelName { get; }

        uint ObjectID { get; }

        CLocationID DeviceLocation { get; }

        EDevice DeviceDataType { get; }

        EDataType DevicePropDataType { get; }

        IList<IPLinkDeviceModel> PlinkModels { get; }
    }
}
