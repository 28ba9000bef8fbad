/*
 * Extends IBMAZones with mode, LED, beam and mute-command settings; only LocateTimeout is
 * read-only.
 */
namespace WeldeNor
{
	public interface IBMA2Config : IBMAZones
	{
		byte BFMode { get; set; }
		byte LedBlinkMode { get; set; }
		short BeamConfiguration { get; set; }
		string MuteOffCommand { get; set; }
		string MuteOnCommand { get; set; }
		uint LocateTimeout { get; }
	}
}
