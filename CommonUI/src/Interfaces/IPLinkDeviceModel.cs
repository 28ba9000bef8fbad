using WeldeNor;
using static WeldeNor.Constants;

namespace CommonUI.Interfaces
{
    /// <summary>
    /// A PLink device attached to a project device.
    /// </summary>
    public interface IPLinkDeviceModel
    {
        string Name { get; set; }

        string DefaultName { get; }

        string ModelName { get; }

        CLocationID DeviceLocation { get; }

        EDataType DataType { get; }
    }
}
