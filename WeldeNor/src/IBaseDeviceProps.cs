/*
 * Minimal device properties with change notification: a read-only data type plus a settable serial
 * number, version and location.
 */
namespace WeldeNor
{
	using System;
    using System.Net.NetworkInformation;

    public interface IBaseDeviceProps : System.ComponentModel.INotifyPropertyChanged
	{
		Constants.EDataType DataType { get; }

		string SerialNumber { get; set; }

		string Version { get; set; }

        CLocationID LocationID {get; set; }
	}
}
