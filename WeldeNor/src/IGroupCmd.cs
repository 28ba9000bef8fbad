/*
 * A command that also names a group and carries both its own location and its room's location.
 */
namespace WeldeNor
{
    public interface IGroupCmd : ICmd
    {
        string GroupName { get; set; }

        CLocationID LocationID { get; set; }
        CLocationID RoomLocationID { get; set; }

    }
}
