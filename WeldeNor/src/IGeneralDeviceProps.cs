/*
 * Device-level identity, network addresses, temperatures and fan speed (as strings), Telnet and
 * SSH switches, an array of Ethernet values, a location and DID, all with change notification.
 * DataType is the only read-only member.
 */
namespace WeldeNor
{
	public interface IGeneralDeviceProps : System.ComponentModel.INotifyPropertyChanged
	{
		Constants.EDataType DataType { get; }

		string Name { get; set; }
		
		string HostName { get; set; }

		string SerialNumber { get; set; }

		string MacAddress { get; set; }

		uint LocateTimeout { get; set; }

		string CpuTemp { get; set; }

		string FanSpeed { get; set; }

		bool TelnetEnable { get; set; }

		bool SSHEnable { get; set; }

		string PowerSupplyTemp { get; set; }

		CEthernetValues[] EthernetValues { get; set; }

        CLocationID LocationID { get; set; }

		uint DID { get; set; }

	}
}
