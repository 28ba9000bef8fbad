/*
 * Exposes the same kind of beamforming zones both as an observable collection and as an array.
 */
namespace WeldeNor
{
	using System.Collections.ObjectModel;
	public interface IBMAZones : System.ComponentModel.INotifyPropertyChanged
	{
		ObservableCollection<CBFZone> BFZones { get; }

		CBFZone[] BFZone { get; }
    }
}
