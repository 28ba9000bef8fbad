/*
 * Combines the zone collections of IBMAZones with the channel contract of IChannel, and adds LED,
 * beam, coverage, filter and gating settings. The members with only a getter can be read but not
 * set through this interface: the PoE switch and injector values, LocateTimeout, CoveragePattern
 * and CoverageSize. Both base interfaces carry INotifyPropertyChanged, so a single PropertyChanged
 * event satisfies both.
 */
namespace WeldeNor
{
	public interface IBMA360Config : IBMAZones, IChannel
    {
        byte MuteLedBlinkMode { get; set; }
        byte UnMuteLedBlinkMode { get; set; }
        byte MuteBrightness { get; set; }
        byte UnMuteBrightness { get; set; }
        byte MuteColor { get; set; }
        byte UnmuteColor { get; set; }
        byte PoeSwitchPosition { get; }
        ushort BeamPattern { get; set; }
        decimal CeilingHeight { get; set; }
        short BeamRotation { get; set; }
        byte MeasurementUnits { get; set; }
        byte BuzzCut { get; set; }
        bool Bridge { get; set; }
        byte SetHighPass { get; set; }
        byte SetLowPass { get; set; }
        byte SetHumFilter { get; set; }
        decimal OffAttenuation { get; set; }
        byte Sensitivity { get; set; }
        ushort HoldTime { get; set; }
        bool PoeSwitchError { get; }
        bool PoeInjectorError { get; }
        byte PoeInjectorPower { get; }
        bool LastBeamOn { get; set; }
        byte MaxActiveBeams { get; set; }
        bool CustomBeam { get; set; }
        uint AllocatedCustomBeams { get; set; }
        uint EnabledCustomBeams { get; set; }
        uint LocateTimeout { get; }
        ushort CoveragePattern { get; }
        byte CoverageSize { get; }
    }
}
