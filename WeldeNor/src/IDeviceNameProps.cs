/*
 * Adds a settable Name to IBaseDeviceProps, which already brings INotifyPropertyChanged.
 */
namespace WeldeNor
{
	public interface IDeviceNameProps : IBaseDeviceProps, System.ComponentModel.INotifyPropertyChanged
	{
		string Name { get; set; }
	}
}
