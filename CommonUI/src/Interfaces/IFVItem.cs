using CommonUI.Enumerations;
using WeldeNor;
using static WeldeNor.Constants;

namespace CommonUI.Interfaces
{
    /// <summary>
    /// A flow view item standing for a protocol object of the room.
    /// </summary>
    public interface IFVItem : IFVIDAble
    {
        EDataType DataType { get; }

        CLocationID RoomLocationID { get; }
    }
}
