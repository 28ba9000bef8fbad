/*
 * Settable name, serial number, PLink ordering, locate timeout and location of a device, with
 * change notification.
 */
namespace WeldeNor
{
	public interface IBMACTDeviceProps : System.ComponentModel.INotifyPropertyChanged
	{
		string Name { get; set; }
		string SerialNumber { get; set; }
		byte PLinkOrder { get; set; }
		byte OnlinePLinkOrder { get; set; }
		uint LocateTimeout { get; set; }
		CLocationID LocationID { get; set; }
	}
}
