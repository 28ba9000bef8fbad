/*
 * Read-only access to an object's CAGC settings, together with its location and room location.
 */
namespace WeldeNor
{
	public interface IHaveAGC
	{
		CAGC AGC { get; }
        CLocationID LocationID { get; }
        CLocationID RoomLocationID { get; }
	}
}
