/*
 * Declares read-only values (data type, room resource ID, device index and ID, hardware address
 * string), a settable allocation flag and three settable CLocationID values.
 */
namespace DataModels.Interfaces
{
    public interface IAllocatableResource
    {
        WeldeNor.Constants.EDataType DataType { get; }
        uint RoomResourceID { get; }
        uint IndexInDevice { get; }
        uint IDofDevice { get; }
        string HardwareAddressString { get; }

        bool IsAllocated { get; set; }
        WeldeNor.CLocationID StackLocationID { get; set; }
        WeldeNor.CLocationID RoomLocationID { get; set; }
        WeldeNor.CLocationID LocationID { get; set; }

    }
}
