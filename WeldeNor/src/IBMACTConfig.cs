/*
 * Extends IBMAZones with a CT beamforming mode and the LED settings for muted and unmuted states.
 * The PoE switch position and LocateTimeout are read-only here.
 */
namespace WeldeNor
{
	public interface IBMACTConfig : System.ComponentModel.INotifyPropertyChanged, IBMAZones
    {
        byte CTBFMode { get; set; }
        byte MuteLedBlinkMode { get; set; }
        byte UnMuteLedBlinkMode { get; set; }
        byte MuteBrightness { get; set; }
        byte UnMuteBrightness { get; set; }
        byte MuteColor { get; set; }
        byte UnmuteColor { get; set; }
        byte PoeSwitchPosition { get; }
        uint LocateTimeout { get; }
	}
}
